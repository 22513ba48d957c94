using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using CallaBex.ERP.SignXAdES;
using Xunit;

namespace Tests.CallaBexERPSignXAdES
{
    public class SignXAdESTests : IDisposable
    {
        // A self-signed test certificate "CN=Firma Prueba, O=Pruebas" with its RSA key, password 1234.
        internal const string Pfx = "MIIJeQIBAzCCCT8GCSqGSIb3DQEHAaCCCTAEggksMIIJKDCCA98GCSqGSIb3DQEHBqCCA9AwggPMAgEAMIIDxQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQIdZsCuCI45tECAggAgIIDmBTtloTwroPi6XcX3IW7E1Tz0Pidi9zK2MndpYtYGLEhNCoNrLbLZPkYxEQ4eztqyW5LJQkzr+DnXtzSQIHAjfw/5DxSoGFopmyZQMrc0QzibsEnxO19VfgmBAIuUZgOqEIrjj5WX4qrOFA+CvS6dJQo1sbXmHJdZPy1D2/PJVnL5ZvkRdV3VbEkeEdeIVkLAeVJp+Xvgde4NE7GRFlOW+Jp10hik/Aena0JYKqomfz7MQKfeAZZSaqFWBl1DAPShnopoejomEeiyL+APKIWWZPy5Ps+s8UTVzXuJBvJOnBdswN22PPDjk0YRDE6VBQrCJXSG70lEYotLOp4xxb8l6cISxN/wx7PecJgmSP4rbiyoatZcflt3vgCw4DzPy1lkLjXNg5mt9u/db5wzu3GV0QXbJDbJxfWQfwidabC4ipa5GesH+13/8GOzVQftrdCIrOMU0jNJ93ZyfqpjsO7bNDRTPsJtmxeoCVAXRK1n+lIkEhLgg+d5edQ9UFQamryuuCOmNcAaIaH34sI5FaSXvSJWxrouGA9n1bkM2sIqZIvTxCDh4/hJ+kob2vTLAhvssxM7BbBSK2zGBj7eKIH2UrhnoQh/JUmpWW/nm/65LfZH0CHAtmgoyrEEVoFwrXUIeLWkOS4+BSaLGBlCcsu6fWZjwAifYTniNwbinVkHGvh/rzXes/EAVLeEk7gAvWVsoO4QWXBGuuOyQSu0/80Bzvr/MXXDn1/C5HtQS5Sh46XiwoTUzRv2d6d+2tgmc7SzhsyYlPULaYkTjlcWHxhLy+CHSf3Lt/pqEsYdnckC140gETjzghuj+YM5wBbkE0TWW2sAFthEAUqXQAfgWkGxvpQUkPVX7e1pAFrSDsPX8t0FQd6ciIlUwDfrGPEtR/vs4qLmQI3RUmaPpVXWJQmaXaB64cEGGlOdZcPAolj8meYiBlE/yGO3KGZiK2tE2IO58aUMprxfaylqQIxq3ln0Wbus8Rej3POQTKNv9zeyzQRVHNmXeDMrjJgY/wb4O74crV4RpHCSQIOP0KvlU8ZbGGWYiOD4ng1yXjyOOziwIyyXhrrEtwsxt2uGndmip+V0IZSJY5WN9NEwqhtiSpuB5cG4vrKrni7gSZC3+dT8qk9FDrqapIUsgkRUaXlO3y/5uDnMSFudKpqzYLWElays2qFDZi/lXK8syBBSXCGRJxOE3eU414oCa0EMc4OTuFShN74PfDlu80hMIIFQQYJKoZIhvcNAQcBoIIFMgSCBS4wggUqMIIFJgYLKoZIhvcNAQwKAQKgggTuMIIE6jAcBgoqhkiG9w0BDAEDMA4ECMN4iPwb3Vv1AgIIAASCBMgf1/yEsuScf0adqnrblYO+08SQzgvuE2+HhD98c4km+BOvuiPLwV91A0+99s74q7iY/lwVbMjjSzkoDCI6z70Y/tWidUVYc7ifYyIKKxbxu+FJp07UyGGFM4jy7cLuCcJkMRdSDD4WzNTVtViSacC55pLiSsPVkBN0wBnBijT4k6hZ5ex2N1I1T/eHS3U/abUDrAjN7IaeOgPBgZevhb9AmEjEPFNH685m/kOqqSQ29B5Po0Fiyr1k7wu5+3VsA370ME+Z2z3xMtDxq19hBc+DBcTjlvIFEnC2/gnB37q86gu33nFKi1XTmqIdswkt0HOdDng+GWbPk0/q4S+v+II+3xO+Oc3Pxq2ZhFE+ABxlRuL1MzkQVRM3AnVpSi65kkWYiJV81mKrShoEUK7B7a6e/7X1gHNOpgzrjIdkAiCLiiMVmIj2v5FDldIBUTP8anuU8xqLIIymVSkFKvmtLH+khkaK5VmLqTdAe5+09dowrAg3rMiaZqwMqw29P7y0awBuWTRaNkolIWpekOzNSC1q1k+VWKID9EEP6adUF1AJx9nWbpi5J105sA3+9bZ2BzG4L+4veW/PHpCS7fRIciHNQpSZjeBs3x/3KayRLYhn3zhYKw8vEgz7bVEpz4Mc3OlGT17wL28y1C2AQoJmyJodyYgGyC3j0d16iZIn0ZZY+h8SRDVGVGfhIJbjJeLbza+nTv57Pa2ICpQM9yNkEiTD6l2urWkGjFiYt7ph3pbhs1zr+vvT8cfwuoD8/CEw1ZlXu5IQdUVSRPlgOWYFIwlZopp+pHS6e7PkAxVsWDawSu5/lKplhDfgoF6CYLn9draXkdrU+z9OHIL4Wk3QDXNc9aHVXhvpve4q91KgTgrOdwtXb0PGxiX4+X9HXQyf7H93VTmq7ECT0r0ucjFi00o0EwJdlFUtEtt9T2qXydYflCs8nG+mfsYkPqenxW8C7eTxO2iiM9/7bat90mCoQIfkFJm1sWv5oezpPuz44GNWaBHNvWEwqAzq1evJ20LWk3gCJflZQg9bq5qV1vJ6x2uEyXNHSqoGgDnpnUZthhUbULBZxF/Hg1T9qz2LFTaq1pgQFmk4FtA9irCcrGl3VdaAnrz2RaHRyET8Ra38TmC5onY+Rj+xSPIDbxrB3Z6BVlW+yFUYF3/J8tw1SvjUtcF+YPgIzzes45P9dg9bfr5LDhmWtMXaHBuz9iGKYMktMDEJFvFE3uQoJyFBgJCfu/r470HhcEoonByriI8ZPVLNuDvyZpOXqHosCoR0yBbLlmmTf9o/DHICzfiDFhnGYaVmrk1VGHoNjWZooFkKNiu2Nb/eMw2ZR6wZv4SvJ4AIzV44hAw6lqAjVsiXMK9lJ95yV/WZKc9JsbVWWl4TjmF4xm8FKUjlPrJERhvjmIHoSdij+78io1R08kTQm6Nnby7hxw3WLp1UHJl9D7Ti3SUt8KRJBMaI0vgWq0qpBuG1/Jx7I2KTTw24MhAEE7a2tNtr7dbznyvSpQrqnQll1ySmKP/N7925k/2pZVZ4v17CwiqbBXE/7CdcIgWwDmlI7OqX8F7df/uErud/vAGApjftUy4/Vb3MOLR6C3PZ+SRBsWZULDDlmG5NMIqyoXRM2K7cLCdbZNeIAU0xJTAjBgkqhkiG9w0BCRUxFgQUBi2iyIVV5b2UdNdXL0RLhmz+NRcwMTAhMAkGBSsOAwIaBQAEFGRQxJzYKz0vLlRy0YTpue+DkLK+BAgZbHmuybOXZgICCAA=";

        private const string Invoice =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
            "<fe:Facturae xmlns:fe=\"http://www.facturae.es/Facturae/2014/v3.2.1/Facturae\" xmlns:ds=\"http://www.w3.org/2000/09/xmldsig#\">" +
            "<FileHeader><SchemaVersion>3.2.1</SchemaVersion></FileHeader>" +
            "<Invoices><Invoice><InvoiceNumber>A-1</InvoiceNumber><TotalAmount>121.00</TotalAmount><Notes>Año 2024</Notes></Invoice></Invoices>" +
            "</fe:Facturae>";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "t014_" + Guid.NewGuid().ToString("N"));
        private readonly string _pfx;

        public SignXAdESTests()
        {
            Directory.CreateDirectory(_folder);
            _pfx = Path.Combine(_folder, "firma.pfx");
            File.WriteAllBytes(_pfx, Convert.FromBase64String(Pfx));
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private string Signed(bool verifactu = false, ISignXAdES signer = null)
        {
            string xml = Path.Combine(_folder, "factura.xml");
            File.WriteAllText(xml, Invoice);
            signer = signer ?? new SignXAdES();
            signer.InputFile = xml;
            signer.CertificateFileName = _pfx;
            signer.CertificatePassword = "1234";
            signer.Charset = "UTF-8";
            signer.IsVerifactu = verifactu;
            if (verifactu)
                signer.SignatureAlgorithm = "SHA256";

            Assert.True(signer.Signature(), signer.ErrorDescription);
            Assert.Equal(string.Empty, signer.ErrorDescription);
            return signer.OutputFile;
        }

        private static XmlDocument Load(string file)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.Load(file);
            return doc;
        }

        [Fact]
        public void SignsTheInvoiceWithAnEnvelopedXAdESSignature()
        {
            string xsig = Signed();

            Assert.Equal(Path.Combine(_folder, "factura.xsig"), xsig);
            XmlDocument doc = Load(xsig);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
            ns.AddNamespace("etsi", "http://uri.etsi.org/01903/v1.3.2#");
            XmlNode signature = doc.SelectSingleNode("/*/ds:Signature", ns);
            Assert.NotNull(signature);
            Assert.Equal("Año 2024", doc.SelectSingleNode("//Notes").InnerText);
            Assert.Equal("emisor", signature.SelectSingleNode(".//etsi:SignerRole/etsi:ClaimedRoles/etsi:ClaimedRole", ns).InnerText);
            Assert.Equal("Ohixl6upD6av8N7pEvDABhEL6hM=", signature.SelectSingleNode(".//etsi:SigPolicyHash/ds:DigestValue", ns).InnerText);
            string keyInfoId = signature.SelectSingleNode("ds:KeyInfo/@Id", ns).Value;
            Assert.NotNull(signature.SelectSingleNode("ds:SignedInfo/ds:Reference[@URI='#" + keyInfoId + "']", ns));
            Assert.NotNull(signature.SelectSingleNode("ds:SignedInfo/ds:Reference[@Type='http://uri.etsi.org/01903#SignedProperties']", ns));
        }

        [Fact]
        public void ValidateExtReportsTheSignerOfAValidSignature()
        {
            string xsig = Signed();
            var validator = new SignXAdES { InputFile = xsig, ValidateCA = false };

            var result = (ValidateSign)validator.ValidateExt();

            Assert.True(result.valido, result.validacion + validator.InfoDescription + validator.ErrorDescription);
            Assert.Equal("1.3.2", result.version);
            Assert.Contains("CN=Firma Prueba", result.nombreDescriptivo);
            Assert.True(File.Exists(Path.Combine(_folder, "factura_validado.xsig")));
        }

        [Fact]
        public void ValidatingTheSignedFileWithTheSignerKeepsTheSignedFile()
        {
            var signer = new SignXAdES();
            string xsig = Signed(signer: signer);
            signer.InputFile = xsig;
            signer.ValidateCA = false;

            Assert.True(signer.Validate(), signer.ErrorDescription);

            Assert.Equal("fe:Facturae", Load(xsig).DocumentElement.Name);
            Assert.Equal("Firma", Load(Path.Combine(_folder, "factura_validado.xsig")).DocumentElement.Name);
        }

        [Fact]
        public void ValidateWritesTheCertificateDataOfAVerifactuSignature()
        {
            string xsig = Signed(verifactu: true);
            XmlDocument doc = Load(xsig);
            Assert.Contains("rsa-sha256", doc.OuterXml);
            Assert.Contains("urn:oid:1.2.840.10003.5.109.10", doc.OuterXml);
            string output = Path.Combine(_folder, "salida.xml");
            var validator = new SignXAdES { InputFile = xsig, OutputFile = output, ValidateCA = false, IsVerifactu = true };

            Assert.True(validator.Validate(), validator.ErrorDescription);

            XmlDocument firma = Load(output);
            Assert.Equal("Firma", firma.DocumentElement.Name);
            Assert.Contains("CN=Firma Prueba", firma.SelectSingleNode("/Firma/Sujeto").InnerText);
        }

        [Fact]
        public void AChangedInvoiceIsNotValid()
        {
            string xsig = Signed();
            File.WriteAllText(xsig, File.ReadAllText(xsig).Replace("121.00", "12.10"));
            var validator = new SignXAdES { InputFile = xsig, ValidateCA = false };

            var result = (ValidateSign)validator.ValidateExt();

            Assert.False(result.valido);
            Assert.Contains("Refences are not valid.", validator.InfoDescription);
        }

        [Fact]
        public void ASelfSignedCertificateThatIsNotTrustedFailsTheCAValidation()
        {
            string xsig = Signed();
            var validator = new SignXAdES { InputFile = xsig };

            Assert.False(((ValidateSign)validator.ValidateExt()).valido);
            Assert.Contains("self-signed", validator.ErrorDescription);
        }

        [Fact]
        public void SigningWithoutACertificateIsRefused()
        {
            string xml = Path.Combine(_folder, "factura.xml");
            File.WriteAllText(xml, Invoice);
            ISignXAdES signer = new SignXAdES { InputFile = xml };

            Assert.False(signer.Signature());
            Assert.Equal("Certificate is required.", signer.ErrorDescription);
        }
    }
}
