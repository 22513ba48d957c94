using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using CallaBex.ERP.SEPA;
using Xunit;

namespace Tests.CallaBexERPSEPA
{
    /// <summary>
    /// The part's jobs through its COM entry point Document: a SEPA direct debit and credit
    /// transfer file written, checked against the schema and read back, and a bank status file
    /// read into its return header.
    /// </summary>
    public class SepaDocumentTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "sepa092_" + Guid.NewGuid().ToString("N"));

        public SepaDocumentTests() { Directory.CreateDirectory(_dir); }

        public void Dispose() { try { Directory.Delete(_dir, true); } catch (IOException) { } }

        private static GroupHeader DirectDebitHeader(string debtorIban)
        {
            var transaction = new DirectDebitTransactionInformation
            {
                EndToEndIdentification = "FRA 2024/0001",
                InstructedAmount = 150.5m,
                InstructedAmountCcy = "EUR",
                MandateIdentification = "MANDATO-0001",
                DebtorName = "Cliente Ejemplo SL",
                DebtorIBAN = debtorIban,
                DebtorAgentBICFI = "DEUTDEFFXXX",
                DateOfSignature = new DateTime(2024, 1, 10),
                RemmittanceInformation = new RemmittanceInformation { RemittanceInformation = "NEST", RemittanceInformationUnstructured = "Factura 1" }
            };
            var payment = new PaymentInformation
            {
                PaymentInformationIdentification = "PMT-0001",
                PaymentMethod = "DD",
                SequenceType = "RCUR",
                PaymentCode = "SEPA",
                LocalInstrumentCode = "CORE",
                RequestCollectionDate = new DateTime(2024, 3, 15),
                CreditorName = "Empresa Acreedora SA",
                CreditorAccountIBAN = "ES9121000418450200051332",
                CreditorAgentBICFI = "CAIXESBBXXX",
                CredSchIdentOtherId = "ES98ZZZ12345678",
                CredSchIdentOtherOwner = "SEPA",
                TwnNm = "Madrid",
                Ctry = "ES"
            };
            payment.DirectDebitTransactionInformationList.Add(transaction);
            var header = new GroupHeader
            {
                MessageIdentification = "MSG-DD-0001",
                CreationDateTime = new DateTime(2024, 3, 1, 10, 30, 0),
                InitiatingPartyName = "Empresa Acreedora SA",
                InitiatingPartyIdentification = "PJ",
                Identification = "ES98ZZZ12345678"
            };
            header.PaymentInformationList.Add(payment);
            return header;
        }

        private static CTGroupHeader CreditTransferHeader()
        {
            var transfer = new CreditorTransferInformation
            {
                EndToEndIdentification = "PAGO-0001",
                InstructedAmount = 1200m,
                InstructedAmountCcy = "EUR",
                CreditorName = "Proveedor Ejemplo SL",
                CreditorAccountIBAN = "DE89370400440532013000",
                CreditorAgentBIC = "DEUTDEFFXXX",
                CTRemmittanceInformation = new CTRemmittanceInformation { RemittanceInformation = "NEST", RemittanceInformationUnstructured = new[] { "Factura 77" } }
            };
            var payment = new CTPaymentInformation
            {
                PaymentInformationIdentification = "PMT-CT-0001",
                PaymentMethod = "TRF",
                RequestedExecutionDate = new DateTime(2024, 3, 20),
                DebtorName = "Empresa Ordenante SA",
                DebtorAccountIBAN = "ES9121000418450200051332",
                DebtorAgentBICFI = "CAIXESBBXXX",
                TwnNm = "Madrid",
                Ctry = "ES"
            };
            payment.CreditorTransferInformationList.Add(transfer);
            var header = new CTGroupHeader
            {
                MessageIdentification = "MSG-CT-0001",
                CreationDateTime = new DateTime(2024, 3, 1, 9, 0, 0),
                InitiatingPartyName = "Empresa Ordenante SA",
                InitiatingPartyIdentification = "PJ",
                OtherInformation = new OtherInformation { Identification = "B12345678" }
            };
            header.CTPaymentInformationList.Add(payment);
            return header;
        }

        private static XmlNamespaceManager Ns(XmlDocument doc)
        {
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("p", doc.DocumentElement.NamespaceURI);
            return ns;
        }

        [Theory]
        [InlineData("9", "urn:iso:std:iso:20022:tech:xsd:pain.008.001.08")]
        [InlineData("7", "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
        public void DirectDebit_is_written_validated_and_read_back(string version, string xmlns)
        {
            string file = Path.Combine(_dir, "dd" + version + ".xml");
            var doc = new Document { DocumentType = DocumentTypeEnum.DirectDebit_SEPA, Version = version, UriXML = file };
            doc.Header = DirectDebitHeader("DE89370400440532013000");

            Assert.True(doc.GenerateFileAndValidate(), string.Join("\n", doc.GetLoggingArray()));

            var xml = new XmlDocument();
            xml.Load(file);
            var ns = Ns(xml);
            Assert.Equal(xmlns, xml.DocumentElement.NamespaceURI);
            Assert.Equal("MSG-DD-0001", xml.SelectSingleNode("//p:GrpHdr/p:MsgId", ns).InnerText);
            Assert.Equal("1", xml.SelectSingleNode("//p:GrpHdr/p:NbOfTxs", ns).InnerText);
            Assert.Equal("2024-03-15", xml.SelectSingleNode("//p:PmtInf/p:ReqdColltnDt", ns).InnerText);
            Assert.Equal("RCUR", xml.SelectSingleNode("//p:PmtInf/p:PmtTpInf/p:SeqTp", ns).InnerText);
            var amount = (XmlElement)xml.SelectSingleNode("//p:DrctDbtTxInf/p:InstdAmt", ns);
            Assert.Equal("150.50", amount.InnerText);
            Assert.Equal("EUR", amount.GetAttribute("Ccy"));
            Assert.Equal("MANDATO-0001", xml.SelectSingleNode("//p:DrctDbtTxInf/p:DrctDbtTx/p:MndtRltdInf/p:MndtId", ns).InnerText);
            Assert.Equal("DE89370400440532013000", xml.SelectSingleNode("//p:DrctDbtTxInf/p:DbtrAcct/p:Id/p:IBAN", ns).InnerText);
            Assert.Equal("ES9121000418450200051332", xml.SelectSingleNode("//p:PmtInf/p:CdtrAcct/p:Id/p:IBAN", ns).InnerText);
            Assert.Equal("Factura 1", xml.SelectSingleNode("//p:DrctDbtTxInf/p:RmtInf/p:Ustrd", ns).InnerText);

            var reader = new Document { DocumentType = DocumentTypeEnum.DirectDebit_SEPA, Version = version, UriXML = file };
            Assert.True(reader.LoadFileAndValidate(), string.Join("\n", reader.GetLoggingArray()));
        }

        [Theory]
        [InlineData("9", "urn:iso:std:iso:20022:tech:xsd:pain.001.001.09")]
        [InlineData("7", "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
        public void CreditTransfer_is_written_validated_and_read_back(string version, string xmlns)
        {
            string file = Path.Combine(_dir, "ct" + version + ".xml");
            var doc = new Document { DocumentType = DocumentTypeEnum.CreditTransfer_SEPA, Version = version, UriXML = file };
            doc.CTHeader = CreditTransferHeader();

            Assert.True(doc.GenerateFileAndValidate(), string.Join("\n", doc.GetLoggingArray()));

            var xml = new XmlDocument();
            xml.Load(file);
            var ns = Ns(xml);
            Assert.Equal(xmlns, xml.DocumentElement.NamespaceURI);
            Assert.Equal("MSG-CT-0001", xml.SelectSingleNode("//p:GrpHdr/p:MsgId", ns).InnerText);
            Assert.Equal("1200.00", xml.SelectSingleNode("//p:GrpHdr/p:CtrlSum", ns).InnerText);
            Assert.Equal("TRF", xml.SelectSingleNode("//p:PmtInf/p:PmtMtd", ns).InnerText);
            Assert.Equal("ES9121000418450200051332", xml.SelectSingleNode("//p:PmtInf/p:DbtrAcct/p:Id/p:IBAN", ns).InnerText);
            var amount = (XmlElement)xml.SelectSingleNode("//p:CdtTrfTxInf/p:Amt/p:InstdAmt", ns);
            Assert.Equal("1200.00", amount.InnerText);
            Assert.Equal("EUR", amount.GetAttribute("Ccy"));
            Assert.Equal("Proveedor Ejemplo SL", xml.SelectSingleNode("//p:CdtTrfTxInf/p:Cdtr/p:Nm", ns).InnerText);
            Assert.Equal("DEUTDEFFXXX", xml.SelectSingleNode("//p:CdtTrfTxInf/p:CdtrAgt/p:FinInstnId/*", ns).InnerText);
            Assert.Equal("Factura 77", xml.SelectSingleNode("//p:CdtTrfTxInf/p:RmtInf/p:Ustrd", ns).InnerText);

            var reader = new Document { DocumentType = DocumentTypeEnum.CreditTransfer_SEPA, Version = version, UriXML = file };
            Assert.True(reader.LoadFileAndValidate(), string.Join("\n", reader.GetLoggingArray()));
        }

        [Fact]
        public void Validate_reports_a_file_that_breaks_the_schema()
        {
            string file = Path.Combine(_dir, "bad.xml");
            var doc = new Document { DocumentType = DocumentTypeEnum.CreditTransfer_SEPA, Version = "9", UriXML = file };
            doc.CTHeader = CreditTransferHeader();
            Assert.True(doc.GenerateFile());
            // An element the schema does not know where the creditor name belongs.
            File.WriteAllText(file, File.ReadAllText(file).Replace("<Nm>Proveedor Ejemplo SL</Nm>", "<Nombre>Proveedor Ejemplo SL</Nombre>"));

            var reader = new Document { DocumentType = DocumentTypeEnum.CreditTransfer_SEPA, Version = "9", UriXML = file };
            Assert.False(reader.LoadFileAndValidate());
            Assert.Contains(reader.GetLoggingArray(), l => l.Contains("|error|") && l.Contains(";Line:"));
        }

        [Theory]
        [InlineData(DocumentTypeEnum.DirectDebit_SEPA, "9", "//p:DrctDbtTxInf/p:InstdAmt")]
        [InlineData(DocumentTypeEnum.DirectDebit_SEPA, "7", "//p:GrpHdr/p:MsgId")]
        [InlineData(DocumentTypeEnum.CreditTransfer_SEPA, "9", "//p:CdtTrfTxInf/p:PmtId/p:EndToEndId")]
        [InlineData(DocumentTypeEnum.CreditTransfer_SEPA, "7", "//p:PmtInf/p:DbtrAcct/p:Id/p:IBAN")]
        public void Validate_refuses_a_file_without_an_element_ISO_20022_requires(DocumentTypeEnum type, string version, string required)
        {
            string file = Path.Combine(_dir, "missing" + version + ".xml");
            var doc = new Document { DocumentType = type, Version = version, UriXML = file };
            if (type == DocumentTypeEnum.DirectDebit_SEPA)
                doc.Header = DirectDebitHeader("DE89370400440532013000");
            else
                doc.CTHeader = CreditTransferHeader();
            Assert.True(doc.GenerateFile());
            var xml = new XmlDocument();
            xml.Load(file);
            XmlNode node = xml.SelectSingleNode(required, Ns(xml));
            node.ParentNode.RemoveChild(node);
            xml.Save(file);

            var reader = new Document { DocumentType = type, Version = version, UriXML = file };
            Assert.False(reader.LoadFileAndValidate());
            Assert.Contains(reader.GetLoggingArray(), l => l.Contains("|error|"));
        }

        [Fact]
        public void PreValidate_rejects_a_debtor_IBAN_with_a_wrong_control_digit()
        {
            var doc = new Document { DocumentType = DocumentTypeEnum.DirectDebit_SEPA, Version = "9" };
            doc.Header = DirectDebitHeader("DE88370400440532013000");
            Assert.False(doc.PreValidate());
            Assert.Contains(doc.GetLoggingArray(), l => l.Contains("|error|") && l.Contains("<EndToEndId>"));

            var good = new Document { DocumentType = DocumentTypeEnum.DirectDebit_SEPA, Version = "9" };
            good.Header = DirectDebitHeader("DE89370400440532013000");
            Assert.True(good.PreValidate(), string.Join("\n", good.GetLoggingArray()));
        }

        [Fact]
        public void DirectDebit_text_file_carries_the_book_code_with_its_check_digit()
        {
            string file = Path.Combine(_dir, "dd.txt");
            var doc = new Document { DocumentType = DocumentTypeEnum.DirectDebit_ES, Version = "9", IsTxt = true, UriTxt = file };
            doc.Header = DirectDebitHeader("DE89370400440532013000");

            Assert.True(doc.GenerateFile(), string.Join("\n", doc.GetLoggingArray()));

            string[] lines = File.ReadAllLines(file);
            // File header record: "01", the CORE book code 1914 and its check digit 3, record 001.
            Assert.StartsWith("0119143001", lines[0]);
            Assert.Contains("MANDATO-0001", string.Join("\n", lines));
        }

        [Fact]
        public void Bank_status_report_is_read_into_the_return_header()
        {
            string file = Path.Combine(_dir, "pain002.xml");
            File.WriteAllText(file,
@"<?xml version=""1.0"" encoding=""UTF-8""?>
<Document xmlns=""urn:iso:std:iso:20022:tech:xsd:pain.002.001.03"">
  <CstmrPmtStsRpt>
    <GrpHdr><MsgId>BANCO-0001</MsgId><CreDtTm>2024-03-16T08:00:00</CreDtTm>
      <CdtrAgt><FinInstnId><BIC>CAIXESBBXXX</BIC></FinInstnId></CdtrAgt></GrpHdr>
    <OrgnlGrpInfAndSts><OrgnlMsgId>MSG-DD-0001</OrgnlMsgId><OrgnlMsgNmId>pain.008.001.02</OrgnlMsgNmId>
      <OrgnlNbOfTxs>1</OrgnlNbOfTxs><OrgnlCtrlSum>150.50</OrgnlCtrlSum><GrpSts>PART</GrpSts></OrgnlGrpInfAndSts>
    <OrgnlPmtInfAndSts><OrgnlPmtInfId>PMT-0001</OrgnlPmtInfId><PmtInfSts>PART</PmtInfSts>
      <TxInfAndSts><StsId>ST-1</StsId><OrgnlEndToEndId>FRA2024/0001</OrgnlEndToEndId><TxSts>RJCT</TxSts>
        <StsRsnInf><Rsn><Cd>AC04</Cd></Rsn></StsRsnInf>
        <OrgnlTxRef><Amt><InstdAmt Ccy=""EUR"">150.50</InstdAmt></Amt><ReqdColltnDt>2024-03-15</ReqdColltnDt>
          <Dbtr><Nm>Cliente Ejemplo SL</Nm></Dbtr><DbtrAcct><Id><IBAN>DE89370400440532013000</IBAN></Id></DbtrAcct>
          <UltmtCdtr><Nm>Acreedor Final SA</Nm><Id><OrgId><BICOrBEI>BSCHESMMXXX</BICOrBEI></OrgId></Id></UltmtCdtr></OrgnlTxRef>
      </TxInfAndSts>
    </OrgnlPmtInfAndSts>
  </CstmrPmtStsRpt>
</Document>");
            var doc = new Document { UriXML = file };
            IReturnHeader header = doc.LoadFileReturn();

            Assert.NotNull(header);
            Assert.Equal("BANCO-0001", header.MessageIdentification);
            Assert.Equal("CAIXESBBXXX", header.RootBIC);
            Assert.Equal("MSG-DD-0001", header.OriginalGroupInformation.OriginalMessageIdentification);
            Assert.Equal("PART", header.OriginalGroupInformation.GroupStatus);
            var payment = header.OriginalPaymentInformationAndStatusList.Single();
            Assert.Equal("PMT-0001", payment.OriginalPaymentInformationIdentification);
            var transaction = payment.TransactionInformationAndStatusArray.Single();
            Assert.Equal("RJCT", transaction.TransactionStatus);
            Assert.Equal("FRA2024/0001", transaction.InformationEndToEndIdentification);
            Assert.Equal("AC04", transaction.ReturnStatusReasonList.Single().ReasonCode);
            // An ultimate creditor identified as an organisation keeps both its kind and its BIC.
            Assert.Equal("PJ", transaction.OriginalTransactionReference.UltimateCreditorIdentification);
            Assert.Equal("BSCHESMMXXX", transaction.OriginalTransactionReference.UltimateCreditorBIC);
        }

        [Theory]
        [InlineData("7")]
        [InlineData("9")]
        public void CreditTransfer_to_a_creditor_known_only_by_an_other_id_writes_that_id(string version)
        {
            string file = Path.Combine(_dir, "other" + version + ".xml");
            var header = CreditTransferHeader();
            var payment = header.CTPaymentInformationList[0];
            payment.CreditorTransferInformationList.Clear();
            payment.CreditorTransferInformationList.Add(new CreditorTransferInformation
            {
                EndToEndIdentification = "PAGO-0002",
                InstructedAmount = 300m,
                InstructedAmountCcy = "EUR",
                CreditorName = "Proveedor Sin IBAN SL",
                CrdAcctOtherId = "CUENTA-123",
                CreditorAgentBIC = "DEUTDEFFXXX"
            });
            var doc = new Document { DocumentType = DocumentTypeEnum.CreditTransfer_SEPA, Version = version, UriXML = file, CTHeader = header };

            Assert.True(doc.GenerateFile(), string.Join("\n", doc.GetLoggingArray()));

            var xml = new XmlDocument();
            xml.Load(file);
            var ns = Ns(xml);
            Assert.Equal("CUENTA-123", xml.SelectSingleNode("//p:CdtTrfTxInf/p:CdtrAcct/p:Id/p:Othr/p:Id", ns)?.InnerText);
        }

        [Theory]
        [InlineData(DocumentTypeEnum.DirectDebit_SEPA, "7", "//p:PmtInf/p:CdtrAgt/p:FinInstnId")]
        [InlineData(DocumentTypeEnum.DirectDebit_SEPA, "9", "//p:PmtInf/p:CdtrAgt/p:FinInstnId")]
        [InlineData(DocumentTypeEnum.CreditTransfer_SEPA, "7", "//p:PmtInf/p:DbtrAgt/p:FinInstnId")]
        [InlineData(DocumentTypeEnum.CreditTransfer_SEPA, "9", "//p:PmtInf/p:DbtrAgt/p:FinInstnId")]
        public void Spanish_agent_without_a_BIC_is_written_as_not_provided(DocumentTypeEnum type, string version, string agent)
        {
            string file = Path.Combine(_dir, "nobic" + version + ".xml");
            var doc = new Document { DocumentType = type, Version = version, UriXML = file };
            if (type == DocumentTypeEnum.DirectDebit_SEPA)
            {
                doc.Header = DirectDebitHeader("DE89370400440532013000");
                doc.Header.PaymentInformationList[0].CreditorAgentBICFI = " ";
            }
            else
            {
                doc.CTHeader = CreditTransferHeader();
                doc.CTHeader.CTPaymentInformationList[0].DebtorAgentBICFI = " ";
            }

            Assert.True(doc.GenerateFile(), string.Join("\n", doc.GetLoggingArray()));

            var xml = new XmlDocument();
            xml.Load(file);
            var ns = Ns(xml);
            Assert.Equal("NOTPROVIDED", xml.SelectSingleNode(agent + "/p:Othr/p:Id", ns)?.InnerText);
            Assert.Null(xml.SelectSingleNode(agent + "/p:BIC | " + agent + "/p:BICFI", ns));
        }

        [Theory]
        [InlineData("539007547034", "RF18539007547034")]
        [InlineData("FACTURA2024A", "RF21FACTURA2024A")]
        public void CreditTransfer_structured_reference_gets_its_RF_check_digits(string reference, string expected)
        {
            string file = Path.Combine(_dir, "rf.xml");
            var header = CreditTransferHeader();
            header.CTPaymentInformationList[0].CreditorTransferInformationList[0].CTRemmittanceInformation =
                new CTRemmittanceInformation { RemittanceInformation = "EST", RemittanceInfStructuredReference = reference };
            var doc = new Document { DocumentType = DocumentTypeEnum.CreditTransfer_SEPA, Version = "9", UriXML = file, CTHeader = header };

            Assert.True(doc.GenerateFile(), string.Join("\n", doc.GetLoggingArray()));

            var xml = new XmlDocument();
            xml.Load(file);
            Assert.Equal(expected, xml.SelectSingleNode("//p:CdtTrfTxInf/p:RmtInf/p:Strd/p:CdtrRefInf/p:Ref", Ns(xml))?.InnerText);
        }

        [Fact]
        public void DirectDebit_structured_reference_of_one_character_gets_its_RF_check_digits()
        {
            string file = Path.Combine(_dir, "rfdd.xml");
            var header = DirectDebitHeader("DE89370400440532013000");
            header.PaymentInformationList[0].DirectDebitTransactionInformationList[0].RemmittanceInformation =
                new RemmittanceInformation { RemittanceInformation = "EST", RemittanceInfStructuredReference = "7" };
            var doc = new Document { DocumentType = DocumentTypeEnum.DirectDebit_SEPA, Version = "9", UriXML = file, Header = header };

            Assert.True(doc.GenerateFile(), string.Join("\n", doc.GetLoggingArray()));

            var xml = new XmlDocument();
            xml.Load(file);
            Assert.Equal("RF097", xml.SelectSingleNode("//p:DrctDbtTxInf/p:RmtInf/p:Strd/p:CdtrRefInf/p:Ref", Ns(xml))?.InnerText);
        }

        [Fact]
        public void DirectDebit_text_record_003_keeps_its_layout_for_each_debtor_identification()
        {
            string file = Path.Combine(_dir, "dd003.txt");
            var header = DirectDebitHeader("DE89370400440532013000");
            var first = header.PaymentInformationList[0].DirectDebitTransactionInformationList[0];
            first.DebtorInitiatingPartyId = "PJ";
            first.DebIdentOthIdentification = "B12345678";
            var second = new DirectDebitTransactionInformation
            {
                EndToEndIdentification = "FRA 2024/0002",
                InstructedAmount = 10m,
                InstructedAmountCcy = "EUR",
                MandateIdentification = "MANDATO-0002",
                DebtorName = "Otro Cliente SL",
                DebtorIBAN = "ES9121000418450200051332",
                DebtorAgentBICFI = "CAIXESBBXXX",
                DateOfSignature = new DateTime(2024, 1, 10)
            };
            header.PaymentInformationList[0].DirectDebitTransactionInformationList.Add(second);
            var doc = new Document { DocumentType = DocumentTypeEnum.DirectDebit_ES, Version = "9", IsTxt = true, UriTxt = file, Header = header };

            Assert.True(doc.GenerateFile(), string.Join("\n", doc.GetLoggingArray()));

            string[] records = File.ReadAllLines(file).Where(l => l.StartsWith("03") && l.Substring(7, 3) == "003").ToArray();
            Assert.Equal(2, records.Length);
            // A legal person carries the same "I" prefix as in record 004.
            Assert.Equal("1IB12345678", records[0].Substring(330, 11));
            // Whatever the identification, the debtor account follows at the same place.
            Assert.Equal("ADE89370400440532013000", records[0].Substring(402, 23));
            Assert.Equal("0", records[1].Substring(330, 1));
            Assert.Equal("AES9121000418450200051332", records[1].Substring(402, 25));
        }

        [Fact]
        public void CreditTransfer_text_detail_without_remittance_text_keeps_its_layout()
        {
            string file = Path.Combine(_dir, "ct.txt");
            var header = CreditTransferHeader();
            var transfer = header.CTPaymentInformationList[0].CreditorTransferInformationList[0];
            transfer.CTRemmittanceInformation = new CTRemmittanceInformation();
            transfer.PurposeCode = "SUPP";
            var doc = new Document { DocumentType = DocumentTypeEnum.CreditTransfer_SEPA, Version = "7", IsTxt = true, UriTxt = file, CTHeader = header };

            Assert.True(doc.GenerateFile(), string.Join("\n", doc.GetLoggingArray()));

            string detail = File.ReadAllLines(file).Single(l => l.StartsWith("03SCT34145002"));
            // 318 positions of creditor data, the 140 of the concept, 35 free and 4 of category.
            Assert.Equal("SUPP", detail.Substring(497, 4));
        }

        [Fact]
        public void Text_amounts_are_written_in_whole_cents()
        {
            string file = Path.Combine(_dir, "amount.txt");
            var generation = new FileGeneration(file);
            generation.PutOnAmount(10.125m, 11);
            generation.PutOnAmount(1234.56m, 11);
            generation.PutEOF();
            generation.SaveFile();

            Assert.StartsWith("00000001013" + "00000123456", File.ReadAllLines(file)[0]);
        }

        [Fact]
        public void Header_totals_follow_payment_blocks_added_after_a_read()
        {
            var header = DirectDebitHeader("DE89370400440532013000");
            Assert.Equal("1", header.NumberOfTransactions);
            Assert.Equal(150.5m, header.ControlSum);
            var more = DirectDebitHeader("DE89370400440532013000").PaymentInformationList[0];
            header.PaymentInformationList.Add(more);
            Assert.Equal("2", header.NumberOfTransactions);
            Assert.Equal(301m, header.ControlSum);

            var ctHeader = CreditTransferHeader();
            Assert.Equal(1200m, ctHeader.ControlSum);
            ctHeader.CTPaymentInformationList.Add(CreditTransferHeader().CTPaymentInformationList[0]);
            Assert.Equal(2400m, ctHeader.ControlSum);
        }

        [Theory]
        [InlineData("7")]
        [InlineData("9")]
        public void PreValidate_refuses_an_amount_over_the_limit_and_a_BIC_with_extra_characters(string version)
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
                var tooMuch = new Document { DocumentType = DocumentTypeEnum.DirectDebit_SEPA, Version = version };
                tooMuch.Header = DirectDebitHeader("DE89370400440532013000");
                tooMuch.Header.PaymentInformationList[0].DirectDebitTransactionInformationList[0].InstructedAmount = 1000000000m;
                Assert.False(tooMuch.PreValidate());

                var badBic = new Document { DocumentType = DocumentTypeEnum.DirectDebit_SEPA, Version = version };
                badBic.Header = DirectDebitHeader("DE89370400440532013000");
                badBic.Header.PaymentInformationList[0].DirectDebitTransactionInformationList[0].DebtorAgentBICFI = "DEUTDEFFXXXX";
                Assert.False(badBic.PreValidate());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
