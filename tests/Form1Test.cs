/*
 * Checks the error reply for an unknown serial number. It then logs in with the store certificate
 * whose subject name is TorvaRo, signs one document and verifies the result with that certificate.
 */
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Web.Script.Serialization;
using System.Xml;
using TorvaRo;
using Xunit;

public class Form1Test
{
    [Fact]
    public void SignsInvoicesAfterLogin()
    {
        var store = new X509Store("My");
        store.Open(OpenFlags.ReadOnly);
        var certificate = store.Certificates.Find(X509FindType.FindBySubjectName, "TorvaRo", false)[0];
        var form = new Form1();
        Assert.Contains("error\":\"", form.Reply("{\"sn\":\"00\"}"));
        form.Reply("{\"sn\":\"" + certificate.SerialNumber + "\"}");
        var document = new XmlDocument();
        document.LoadXml(new JavaScriptSerializer().Deserialize<SignedXML[]>(form.Reply("[{\"Id\":7,\"signdate\":\"2026-12-13\",\"xml\":\"<HDon><DLHDon/></HDon>\"}]"))[0].signedxml);
        var signedXml = new SignedXml(document);
        signedXml.LoadXml((XmlElement)document.DocumentElement.LastChild);
        // Passing true skips chain building, so only the signature value is checked against the
        // certificate's public key.
        Assert.True(signedXml.CheckSignature(certificate, true));
    }
}
