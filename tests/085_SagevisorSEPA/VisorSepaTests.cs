using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sage.visorSEPA;
using Xunit;

namespace Tests.SagevisorSEPA
{
    /// <summary>
    /// The SEPA viewer's jobs: telling a direct debit from a credit transfer, opening a file on a
    /// working copy (with the original kept as .bak), checking it through 092 and placing the errors
    /// on their field, saving it back, cleaning the XML handed to the page, and its main window.
    /// </summary>
    public class VisorSepaTests : IDisposable
    {
        internal const string DirectDebit = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<Document xmlns=""urn:iso:std:iso:20022:tech:xsd:pain.008.001.02"">
  <CstmrDrctDbtInitn>
    <GrpHdr>
      <MsgId>MSG-DD-0001</MsgId>
      <CreDtTm>2024-03-01T10:30:00</CreDtTm>
      <NbOfTxs>1</NbOfTxs>
      <CtrlSum>150.50</CtrlSum>
      <InitgPty><Nm>Empresa Acreedora SA</Nm><Id><OrgId><Othr><Id>ES98ZZZ12345678</Id></Othr></OrgId></Id></InitgPty>
    </GrpHdr>
    <PmtInf>
      <PmtInfId>PMT-0001</PmtInfId>
      <PmtMtd>DD</PmtMtd>
      <NbOfTxs>1</NbOfTxs>
      <CtrlSum>150.50</CtrlSum>
      <PmtTpInf><SvcLvl><Cd>SEPA</Cd></SvcLvl><LclInstrm><Cd>CORE</Cd></LclInstrm><SeqTp>RCUR</SeqTp></PmtTpInf>
      <ReqdColltnDt>2024-03-15</ReqdColltnDt>
      <Cdtr><Nm>Empresa Acreedora SA</Nm></Cdtr>
      <CdtrAcct><Id><IBAN>ES9121000418450200051332</IBAN></Id></CdtrAcct>
      <CdtrAgt><FinInstnId><BIC>CAIXESBBXXX</BIC></FinInstnId></CdtrAgt>
      <CdtrSchmeId><Id><PrvtId><Othr><Id>ES98ZZZ12345678</Id><SchmeNm><Prtry>SEPA</Prtry></SchmeNm></Othr></PrvtId></Id></CdtrSchmeId>
      <DrctDbtTxInf>
        <PmtId><EndToEndId>FRA 2024/0001</EndToEndId></PmtId>
        <InstdAmt Ccy=""EUR"">150.50</InstdAmt>
        <DrctDbtTx><MndtRltdInf><MndtId>MANDATO-0001</MndtId><DtOfSgntr>2024-01-10</DtOfSgntr></MndtRltdInf></DrctDbtTx>
        <DbtrAgt><FinInstnId><BIC>DEUTDEFFXXX</BIC></FinInstnId></DbtrAgt>
        <Dbtr><Nm>Cliente Ejemplo SL</Nm></Dbtr>
        <DbtrAcct><Id><IBAN>DE89370400440532013000</IBAN></Id></DbtrAcct>
        <RmtInf><Ustrd>Factura 1</Ustrd></RmtInf>
      </DrctDbtTxInf>
    </PmtInf>
  </CstmrDrctDbtInitn>
</Document>";

        internal const string CreditTransfer = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<Document xmlns=""urn:iso:std:iso:20022:tech:xsd:pain.001.001.03"">
  <CstmrCdtTrfInitn>
    <GrpHdr>
      <MsgId>MSG-CT-0001</MsgId>
      <CreDtTm>2024-03-01T09:00:00</CreDtTm>
      <NbOfTxs>1</NbOfTxs>
      <CtrlSum>1200.00</CtrlSum>
      <InitgPty><Nm>Empresa Ordenante SA</Nm><Id><OrgId><Othr><Id>B12345678</Id></Othr></OrgId></Id></InitgPty>
    </GrpHdr>
    <PmtInf>
      <PmtInfId>PMT-CT-0001</PmtInfId>
      <PmtMtd>TRF</PmtMtd>
      <NbOfTxs>1</NbOfTxs>
      <CtrlSum>1200.00</CtrlSum>
      <ReqdExctnDt>2024-03-20</ReqdExctnDt>
      <Dbtr><Nm>Empresa Ordenante SA</Nm></Dbtr>
      <DbtrAcct><Id><IBAN>ES9121000418450200051332</IBAN></Id></DbtrAcct>
      <DbtrAgt><FinInstnId><BIC>CAIXESBBXXX</BIC></FinInstnId></DbtrAgt>
      <CdtTrfTxInf>
        <PmtId><EndToEndId>PAGO-0001</EndToEndId></PmtId>
        <Amt><InstdAmt Ccy=""EUR"">1200.00</InstdAmt></Amt>
        <CdtrAgt><FinInstnId><BIC>DEUTDEFFXXX</BIC></FinInstnId></CdtrAgt>
        <Cdtr><Nm>Proveedor Ejemplo SL</Nm></Cdtr>
        <CdtrAcct><Id><IBAN>DE89370400440532013000</IBAN></Id></CdtrAcct>
        <RmtInf><Ustrd>Factura 77</Ustrd></RmtInf>
      </CdtTrfTxInf>
    </PmtInf>
  </CstmrCdtTrfInitn>
</Document>";

        private readonly string _dir = Path.Combine(Path.GetTempPath(), "sepa085_" + Guid.NewGuid().ToString("N"));

        public VisorSepaTests() { Directory.CreateDirectory(_dir); }

        public void Dispose() { try { Directory.Delete(_dir, true); } catch (IOException) { } }

        private string Write(string name, string content)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void GetTypePattern_tells_direct_debit_transfer_and_other_files_apart()
        {
            Assert.Equal(TypePattern.DirectDebit, Pattern.GetTypePattern(Write("dd.xml", DirectDebit)));
            Assert.Equal(TypePattern.CreditorTransfer, Pattern.GetTypePattern(Write("ct.xml", CreditTransfer)));
            Assert.Equal(TypePattern.Unkown, Pattern.GetTypePattern(Write("other.xml", "<Document xmlns=\"urn:other\"><A/></Document>")));
            Assert.Equal(TypePattern.Unkown, Pattern.GetTypePattern(Path.Combine(_dir, "missing.xml")));
        }

        [Fact]
        public void A_direct_debit_is_opened_on_a_copy_validated_and_saved_back()
        {
            string file = Write("remesa.xml", DirectDebit);
            var pattern = new PatternDirectDebit(file, true);

            Assert.False(File.Exists(file));
            Assert.True(File.Exists(Path.Combine(_dir, "remesa.bak")));
            Assert.Empty(pattern.Validate());

            // The page hands back the edited document without its declaration; SaveTemporal puts the original's back.
            var page = new System.Xml.XmlDocument();
            page.Load(pattern.fileNameXMLEdited);
            string edited = page.DocumentElement.OuterXml.Replace("Factura 1", "Factura 2");
            Assert.True(pattern.SaveTemporal(edited));
            Assert.Empty(pattern.Validate());
            Assert.True(pattern.Save());

            Assert.Contains("Factura 2", File.ReadAllText(file));
            Assert.StartsWith("<?xml", File.ReadAllText(file));
            Assert.False(File.Exists(Path.Combine(_dir, "remesa.bak")));
        }

        [Fact]
        public void Without_rename_the_original_stays_in_place()
        {
            string file = Write("remesa.xml", DirectDebit);
            new PatternDirectDebit(file, false);

            Assert.True(File.Exists(file));
            Assert.False(File.Exists(Path.Combine(_dir, "remesa.bak")));
        }

        [Fact]
        public void A_credit_transfer_is_validated_and_a_schema_error_is_placed_on_its_field()
        {
            var good = new PatternTransfer(Write("pago.xml", CreditTransfer), false);
            Assert.Empty(good.Validate());

            var bad = new PatternTransfer(Write("mal.xml", CreditTransfer.Replace("<Cdtr><Nm>Proveedor Ejemplo SL</Nm></Cdtr>", "<Cdtr><Nm>Proveedor Ejemplo SL</Nm></Cdtr>\n        <Nm>Sobra</Nm>")), false);
            string[] errors = bad.Validate();
            Assert.NotEmpty(errors);

            string placed = bad.ParseErrors(errors);
            Assert.StartsWith("PmtInf_CdtTrfTxInf_Nm#1#1#", placed);
            Assert.EndsWith(";", placed);
        }

        [Fact]
        public void An_error_that_no_field_holds_gives_the_generic_message()
        {
            var pattern = new PatternDirectDebit(Write("remesa.xml", DirectDebit), false);

            // Line 3 holds CstmrDrctDbtInitn, which is no field of the page.
            string placed = pattern.ParseErrors(new[] { "2024-01-01 10:00:00|error|SEPA|Mensaje;Line:3;Position:1" });

            Assert.StartsWith("Se han detectado incidencias", placed);
        }

        [Fact]
        public void SanityzeXml_drops_scripts_and_escapes_text()
        {
            string file = Write("s.xml", "<Document><Nm>A &amp; B</Nm><script>alert(1)</script><iframe src=\"x\"/></Document>");

            Assert.True(Tools.SanityzeXml(file));

            string text = File.ReadAllText(file);
            Assert.DoesNotContain("script", text);
            Assert.DoesNotContain("iframe", text);
            Assert.Contains("<Nm>A &amp; B</Nm>", text);
            // A second run leaves the text as it is.
            Assert.True(Tools.SanityzeXml(file));
            Assert.Equal(text, File.ReadAllText(file));
        }

        [Fact]
        public void The_main_window_with_no_file_offers_only_open_and_exit()
        {
            using (var form = new frmVisorSEPA(false, false, new string[0]))
            {
                var items = form.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).ToDictionary(i => i.Name);
                Assert.True(items["tsbAbrir"].Available);
                Assert.True(items["tsbSalir"].Enabled);
                Assert.False(items["tsbValidar"].Enabled);
                Assert.False(items["tsbGuardar"].Enabled);
                Assert.False(items["tsbCerrar"].Enabled);
            }
            using (var viewOnly = new frmVisorSEPA(false, true, new string[0]))
            {
                var items = viewOnly.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).ToDictionary(i => i.Name);
                Assert.False(items["tsbAbrir"].Available);
            }
        }
    }
}
