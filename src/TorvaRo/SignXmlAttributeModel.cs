/*
 * Plain data classes for XML signing: a request model with preset defaults, records pairing an id
 * with raw or signed XML, and an error holder.
 */
using System;

namespace TorvaRo
{
    public class SignXmlAttributeModel
    {
        public String code { get; set; }
        public String Id { get; set; }
        public String xmlstring { get; set; }
        public String tag { get; set; }
        public String signatureid { get; set; }
        public long signid { get; set; }
        public String signaturepropertyid { get; set; }
        public DateTime signingtime { get; set; }
        public int signnew { get; set; }


        /// <summary>
        /// Presets every string except xmlstring and sets signnew to 1; signid and signingtime stay
        /// at 0 and DateTime.MinValue unless assigned.
        /// </summary>
        public SignXmlAttributeModel()
        {
            code = "HDon";
            tag = "DLHDon";
            Id = "NNT";
            signatureid = "NNT";
            signaturepropertyid = "NNT";
            signnew = 1;
        }
    }
    public class SignXML
    {
        public long Id { get; set; }
        public string signdate { get; set; }
        public string xml { get; set; }
        public bool release { get; set; }
    }
    public class SignedXML
    {
        public long id { get; set; }
        public string signedxml { get; set; }
    }
    public class ErrorResponse
    {
        public String error { get; set; }
    }
}
