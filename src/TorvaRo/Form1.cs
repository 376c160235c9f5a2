/*
 * Runs a loopback WebSocket endpoint that answers each text message with JSON. A login message
 * picks a signing certificate from the current user's personal store, and a JSON array of
 * documents is then signed with it as enveloped XML-DSig. The certificate sits in a field, so a
 * login must precede any signing, and a later successful login replaces it.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Web.Script.Serialization;
using System.Xml;
using Fleck;

namespace TorvaRo
{
    public class Form1 : System.Windows.Forms.Form
    {
        X509Certificate2 certificate;
        JavaScriptSerializer serializer = new JavaScriptSerializer();

        public Form1()
        {
            Text = "TorvaRo";
            // Every message is answered on the same socket with Reply's result.
            new WebSocketServer("ws://127.0.0.1:8181").Start(socket => socket.OnMessage = message => socket.Send(Reply(message)));
        }

        /// <summary>
        /// Signs a SignXML list, or logs in with a loginObj.
        /// </summary>
        public string Reply(string message)
        {
            try
            {
                // A leading bracket marks a signing batch. One failing item turns the whole batch
                // into a single error reply.
                if (message.StartsWith("["))
                {
                    return serializer.Serialize(Array.ConvertAll(serializer.Deserialize<SignXML[]>(message), Sign));
                }
                var store = new X509Store("My");
                store.Open(OpenFlags.ReadOnly);
                // Indexing an empty match throws before the assignment, so a failed login returns
                // an error and keeps the previous certificate.
                certificate = store.Certificates.Find(X509FindType.FindBySerialNumber, serializer.Deserialize<loginObj>(message).sn, false)[0];
                // An ErrorResponse without its error set is the success reply.
                return serializer.Serialize(new ErrorResponse());
            }
            catch (Exception e)
            {
                // Signing before any login hits a null certificate and also ends here.
                return serializer.Serialize(new ErrorResponse { error = e.Message });
            }
        }

        /// <summary>
        /// Signs the item's document (XML-DSig).
        /// </summary>
        SignedXML Sign(SignXML item)
        {
            // tag and code are not set here, so they come from the model's own initial values.
            var model = new SignXmlAttributeModel { xmlstring = item.xml, signid = item.Id, signingtime = DateTime.Parse(item.signdate), Id = "data", signatureid = "seller", signaturepropertyid = "SigningTime" };
            // Whitespace is kept so that a verifier computes the same digest over the document.
            var document = new XmlDocument { PreserveWhitespace = true };
            document.LoadXml(model.xmlstring);
            ((XmlElement)document.GetElementsByTagName(model.tag)[0]).SetAttribute("Id", model.Id);
            var signedXml = new SignedXml(document) { SigningKey = certificate.PrivateKey, Signature = { Id = model.signatureid } };
            signedXml.KeyInfo.AddClause(new KeyInfoX509Data(certificate));
            signedXml.AddReference(new Reference("#" + model.Id));
            // The second reference covers the DataObject below, whose SigningTime property targets
            // the Signature through its Id seller.
            signedXml.AddReference(new Reference("#" + model.signaturepropertyid));
            var properties = new XmlDocument();
            properties.LoadXml("<SignatureProperties xmlns='" + SignedXml.XmlDsigNamespaceUrl + "'><SignatureProperty Target='#" + model.signatureid + "'><SigningTime>" + model.signingtime.ToString("s") + "</SigningTime></SignatureProperty></SignatureProperties>");
            signedXml.AddObject(new DataObject { Id = model.signaturepropertyid, Data = properties.ChildNodes });
            signedXml.ComputeSignature();
            // The Signature is appended inside the first element named by code, after the
            // signature has been computed.
            document.GetElementsByTagName(model.code)[0].AppendChild(document.ImportNode(signedXml.GetXml(), true));
            return new SignedXML { id = item.Id, signedxml = document.OuterXml };
        }
    }
}
