/*
 * Builds one SEPA XML file for a bank remittance, either direct debits (when _SEPA_Type is
 * Adeudos) or credit transfers and cheques (any other value). _Generate runs four steps in a fixed
 * order: Prepare_Structures creates empty DataTables shaped for the chosen type, and Obtain_Data
 * loads the company, the remittance bank and the remittance's due items from the database.
 * Fill_Structures then turns each due item into header, payment-group, transaction and concept
 * rows, reading per-item overrides from the _DatosPlantilla template. Generate_XML maps those rows
 * onto the SEPA library's object model, then writes and validates the file. Sequence type, local
 * instrument code, charge date and payment counters live in private fields shared between these
 * steps, and the debit path also writes end-to-end ids, sequence types and mandate counters back
 * to the database.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Collections.Generic;
using CallaBex.ERP.SEPA;
using System.Text.RegularExpressions;

namespace brinoria.sepa
{
    /// <summary>
    /// Callers set the public _EW_ fields, _SEPA_Type and _DatosPlantilla, call _Generate, and on
    /// success may call _View_Incidents. _Generate does not reset lnPaymentCount or the mandate
    /// counters, so a second run on the same instance carries those values forward.
    /// </summary>
    public class clsSepa
    {
        /// <summary>
        /// Empty until a step fails. It then holds the database layer's error text, a fixed
        /// validation message from Obtain_Data, or the full exception text built in _Generate.
        /// </summary>
        public string _Error_Message = "";
        // Common Variables
        public string _EW_year = "";
        /// <summary>
        /// Company code. It filters every due-item query, the REMESA lookup and the single company
        /// row whose name, address, country and cif fill the creditor or debtor party.
        /// </summary>
        public string _EW_Company = "";
        /// <summary>
        /// Code of the bank that presents the remittance. Obtain_Data stops with an error when it
        /// is blank, and its row supplies the IBAN, the swift code and the cif and suffix columns
        /// used for the identifications.
        /// </summary>
        public string _EW_Remittance_Bank = "";
        /// <summary>
        /// Selects the branch taken in every step. Adeudos builds direct debits grouped into
        /// several payment blocks, and any other value builds a single transfer payment block.
        /// </summary>
        public GenerationTypeEnum _SEPA_Type;
        /// <summary>
        /// Full output path handed to the SEPA library as UriXML. Its file name without extension
        /// also becomes the prefix of generated instruction ids, and _View_Incidents passes the
        /// path to the incidents form.
        /// </summary>
        public string _EW_File_Sepa = "";
        /// <summary>
        /// These four paths are only used at the end of Generate_XML, where they are deleted when
        /// llMySql is set.
        /// </summary>
        public string _EW_Xml_Company_Path = "";
        public string _EW_Xml_Bank_Path = "";
        public string _EW_Xml_ForeCast_Path = "";
        public string _EW_Xml_MandateSource_Path = "";
        /// <summary>
        /// Defaults to the moment the object is created. It feeds the header creation time, the
        /// timestamp inside generated instruction ids and the text hashed into end-to-end ids, so
        /// changing it changes every id produced for items without a stored one.
        /// </summary>
        public DateTime _EW_Presentation_Date = DateTime.Now;
        /// <summary>
        /// Only the exact value "SEPA58" changes behaviour. It selects the *58 suffix columns of
        /// the bank row and the pain008_001_02 schema, and any other value selects the *19 columns
        /// and pain008_001_04.
        /// </summary>
        public string _EW_SepaType = "";
        /// <summary>
        /// Inserted verbatim inside a NOT IN (...) clause, so it must already be a valid SQL list
        /// of quoted strings. Each string is compared with the concatenated key columns built in
        /// Obtain_Data, which differ between debits and transfers.
        /// </summary>
        public string _Excluded = "";

        // Remittance Variables
        public TransferTypeEnum _EW_Remittance_Type;
        /// <summary>
        /// Remittance number. It filters the due items of PREVI_CL or PREVIS and the REMESA row
        /// whose date closes a completed mandate.
        /// </summary>
        public int _EW_Remittance_Number;
        /// <summary>
        /// Charge date for every debit unless _EW_Use_Expiration_Date is set, and always the
        /// requested execution date of the transfer payment block.
        /// </summary>
        public DateTime _EW_Date_Charge;
        /// <summary>
        /// When true, each debit is charged on its own due date (vencim), so items with different
        /// due dates fall into different payment groups.
        /// </summary>
        public bool _EW_Use_Expiration_Date = false;

        // Generacion XML plantilla SEPA
        public XmlDocument _DatosPlantilla;

        // Variables locales
        private DataTable ldtGroupHeader;
        /// <summary>
        /// Running totals per debit payment group, keyed by sequence type + local instrument +
        /// charge date. Fill_PaymentInformation increments them and Generate_XML looks them up
        /// again by rebuilding the same key.
        /// </summary>
        private DataTable ldtPaymentAux;
        /// <summary>
        /// One row per debit payment group, or a single row for transfers. Generate_XML reads these
        /// rows in place of the due items.
        /// </summary>
        private DataTable ldtPaymentInformation;
        /// <summary>
        /// One row per direct debit. Generate_XML selects the rows of each payment group with a
        /// string RowFilter on SequenceType, LocalInstrumentCode and RequestCollectionDate.
        /// </summary>
        private DataTable ldtDirectDebit;
        /// <summary>
        /// One row per transfer or cheque. All of them go into the single transfer payment block.
        /// </summary>
        private DataTable ldtTransfer;
        private DataTable ldtRegulatoryReporting;
        /// <summary>
        /// Concept rows linked to transactions only by EndToEndIdentification. An item with no
        /// concept values in the template gets no row here.
        /// </summary>
        private DataTable ldtConcept;
        /// <summary>
        /// Due items of the remittance. Obtain_Data fills it and, for transfers, merges in extra
        /// rows before Fill_Structures walks it in order.
        /// </summary>
        private DataTable ldtForecast;
        private DataTable ldtCompany;
        private DataTable ldtRemittanceBank;
        /// <summary>
        /// Number of mandate effects processed including the current one, that is the stored
        /// numefpro + 1. Fill_PaymentInformation compares it with lnNumEfectos to choose the
        /// sequence type and writes it back to MANDATOS.
        /// </summary>
        private int lnNumEfectosProcesados = 0;
        /// <summary>
        /// Total effects allowed by the mandate (numefe). The sequence switch treats 0 as
        /// open-ended and 1 as one-off.
        /// </summary>
        private int lnNumEfectos = 0;
        /// <summary>
        /// Decimal places used to round instructed amounts in Generate_XML.
        /// </summary>
        private int lnDecimals = 2;
        /// <summary>
        /// Count of payment-information rows created so far. Its three-digit padded value ends
        /// every generated instruction id, so debits get the count reached at the moment they are
        /// processed.
        /// </summary>
        private int lnPaymentCount = 0;
        /// <summary>
        /// Transfer totals. They start from the first due item and grow with every later one in
        /// Fill_PaymentInformation.
        /// </summary>
        private int lnNumberOfTransactions = 0;
        private decimal lnControlSum = 0;
        /// <summary>
        /// Set by Schema_Type, and forced to true for debits without a mandate.
        /// </summary>
        private bool llCORE = false;
        /// <summary>
        /// Shared with the rest of the class: lcLocalCode, lcSequenceType and lcChargeDate are set
        /// by Fill_PaymentInformation for the current item and read by Fill_DirectDebit for that
        /// same item. Generate_XML later overwrites them while it walks the payment groups.
        /// </summary>
        private string lcLocalCode = "";
        private string lcSequenceType = "";
        private string lcChargeDate = "";
        /// <summary>
        /// File name of _EW_File_Sepa without extension. Fill_DirectDebit requires it to be
        /// non-empty, because it cuts Math.Min(18, length) - 1 characters from it.
        /// </summary>
        private string lcFile = "";
        /// <summary>
        /// Fixed signature date given to debits whose due item has no mandate.
        /// </summary>
        private DateTime ldtDateWithoutSign = new DateTime(2009, 10, 31);
        /// <summary>
        /// Set only at the end of Generate_XML from the library's logging array, so _View_Incidents
        /// needs a completed generation first.
        /// </summary>
        private string[] lcIncidents;
        /// <summary>
        /// When true, database writes are skipped, mandate counters are read from the due-item row
        /// instead of MANDATOS, original mandates are not looked up, and the XML source paths are
        /// deleted after generation.
        /// </summary>
        private bool llMySql = false;

        /// <summary>
        /// Returns true only when all four steps succeed. Each later step runs only if the previous
        /// ones returned true, and any exception is caught and stored in _Error_Message with its
        /// source and stack trace.
        /// </summary>
        public bool _Generate()
        {
            bool llReturn = false;
            try
            {
                // Must run first: it allocates every DataTable the later steps fill, and the
                // column set depends on _SEPA_Type.
                Prepare_Structures();
                llReturn = Obtain_Data();
                llReturn = llReturn && Fill_Structures();
                llReturn = llReturn && Generate_XML();
            }
            catch (Exception lError)
            {
                // Message, source and stack trace are joined with new lines, so the caller sees
                // where the failure happened as well as what it was.
                _Error_Message = lError.Message + Environment.NewLine + lError.Source + Environment.NewLine + lError.StackTrace;
                llReturn = false;
            }
            return llReturn;
        }

        /// <summary>
        /// Requires a completed generation, because lcIncidents is only set at the end of
        /// Generate_XML. The incidents form opens only if the user answers Yes, but every incident
        /// is written to the error log as a warning whatever the answer.
        /// </summary>
        public void _View_Incidents()
        {
            if (lcIncidents.Length > 0)
            {
                if (functions.FUNCTIONS._MessageBox("En la generación del fichero SEPA se han detectado incidencias.\n" + "¿Desea verlas?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.Yes, true, "") == System.Windows.Forms.DialogResult.Yes)
                {
                    // The array is passed by reference together with the output path, so the form
                    // can show the file the incidents belong to.
                    new brinoria.sepa.Forms.frmIncid(ref lcIncidents) { _FilePath = _EW_File_Sepa }.ShowDialog();
                }
                foreach (object lcIncidencia in lcIncidents)
                {
                    string windowTitle = "SEPA: " + lcIncidencia;
                    // Each incident is logged with the "SEPA: " prefix in Aviso mode, one log
                    // entry per incident.
                    brinoria.db.DB.Escribir_En_Log_Error(db.DB.Modo_Registro.Aviso, null, windowTitle);
                }
            }
        }

        /// <summary>
        /// Classifies a fiscal number by its first character only: a digit gives "PF" and anything
        /// else gives "PJ". An empty value also gives "PF". For example "12345678Z" gives PF and
        /// "B1234567" gives PJ.
        /// </summary>
        private string PartyIdentification(string tcNif)
        {
            string lcPartyIdentification = "PF";
            int lnTest = 0;
            if (tcNif.Length > 0)
            {
                // Only the first character is parsed, so the rest of the number never affects the
                // result.
                if (int.TryParse(tcNif.Substring(0, 1), out lnTest))
                {
                    lcPartyIdentification = "PF";
                }
                else
                {
                    lcPartyIdentification = "PJ";
                }
            }
            return lcPartyIdentification;
        }

        /// <summary>
        /// Maps the mandate type to the local instrument code: 2 gives B2B, 3 gives COR1, and
        /// anything else gives CORE. llCORE ends up false only for COR1.
        /// </summary>
        private void Schema_Type(int tnType)
        {
            llCORE = false;
            switch (tnType)
            {
                case 2:
                    lcLocalCode = "B2B";
                    llCORE = true;
                    break;
                case 3:
                    lcLocalCode = "COR1";
                    llCORE = false;
                    break;
                default:
                    lcLocalCode = "CORE";
                    llCORE = true;
                    break;
            }
        }

        /// <summary>
        /// Creates fresh, empty tables on every call, so rows from an earlier run are dropped. The
        /// debit branch builds the aux, payment, direct-debit, regulatory and concept tables. The
        /// transfer branch builds the header, payment, transfer, regulatory and concept tables and
        /// leaves ldtPaymentAux and ldtDirectDebit untouched.
        /// </summary>
        private void Prepare_Structures()
        {
            // DataTable Grupo Colección - GroupHeader
            if (_SEPA_Type == GenerationTypeEnum.Adeudos)
            {
                // Debit header table. It gets a single row, written by Fill_GroupHeader and read
                // back as Rows[0] by Fill_PaymentInformation, Fill_DirectDebit and Generate_XML.
                ldtGroupHeader = new DataTable();
                ldtGroupHeader.Columns.Add("MessageIdentification", typeof(string));
                ldtGroupHeader.Columns.Add("CreationDateTime", typeof(string));
                ldtGroupHeader.Columns.Add("AuthoritationCode", typeof(string));
                ldtGroupHeader.Columns.Add("AuthoritationOwner", typeof(string));
                ldtGroupHeader.Columns.Add("NumberOfTransactions", typeof(Int64));
                ldtGroupHeader.Columns.Add("ControlSum", typeof(Double));
                ldtGroupHeader.Columns.Add("InitiatingPartyName", typeof(string));
                ldtGroupHeader.Columns.Add("InitiatingPartyIdentification", typeof(string));
                ldtGroupHeader.Columns.Add("BICOrBEI", typeof(string));
                ldtGroupHeader.Columns.Add("Identification", typeof(string));
                ldtGroupHeader.Columns.Add("Code", typeof(string));
                ldtGroupHeader.Columns.Add("Owner", typeof(string));
                ldtGroupHeader.Columns.Add("Issuer", typeof(string));
                ldtGroupHeader.Columns.Add("BirthOfDate", typeof(DateTime));
                ldtGroupHeader.Columns.Add("Province", typeof(string));
                ldtGroupHeader.Columns.Add("CityOfBirth", typeof(string));
                ldtGroupHeader.Columns.Add("Country", typeof(string));
                ldtGroupHeader.Columns.Add("CountryOfResidence", typeof(string));
                ldtGroupHeader.Columns.Add("LocalInstrumentCode", typeof(string));

                // Aux totals table. It exists only on the debit path, because transfers keep their
                // totals in fields.
                ldtPaymentAux = new DataTable();
                ldtPaymentAux.Columns.Add("Ident", typeof(string));
                ldtPaymentAux.Columns.Add("NumberOfTransactions", typeof(Int64));
                ldtPaymentAux.Columns.Add("ControlSum", typeof(Double));
                // The primary key is looked up as "ident", and DataTable column names match
                // case-insensitively, so it binds to the Ident column. Without the key, Rows.Find
                // in Fill_PaymentInformation and Generate_XML would throw.
                DataColumn[] lcfieldsAux = new DataColumn[1];
                lcfieldsAux[0] = ldtPaymentAux.Columns["ident"];
                ldtPaymentAux.PrimaryKey = lcfieldsAux;

                // DataTable Información del lote - PaymentInformation
                ldtPaymentInformation = new DataTable();
                // Debit payment block. NumberOfTransactions and ControlSum exist here, but the
                // per-group totals are kept in ldtPaymentAux.
                ldtPaymentInformation.Columns.Add("PaymentInformationIdentification", typeof(string));
                ldtPaymentInformation.Columns.Add("PaymentMethod", typeof(string));
                ldtPaymentInformation.Columns.Add("BatchBooking", typeof(Int32));
                ldtPaymentInformation.Columns.Add("NumberOfTransactions", typeof(Int64));
                ldtPaymentInformation.Columns.Add("ControlSum", typeof(Double));
                ldtPaymentInformation.Columns.Add("PaymentCode", typeof(string));
                ldtPaymentInformation.Columns.Add("PaymentOwner", typeof(string));
                ldtPaymentInformation.Columns.Add("LocalInstrumentCode", typeof(string));
                ldtPaymentInformation.Columns.Add("LocalInstrumentOwner", typeof(string));
                ldtPaymentInformation.Columns.Add("SequenceType", typeof(string));
                ldtPaymentInformation.Columns.Add("PurposeCode", typeof(string));
                ldtPaymentInformation.Columns.Add("PurposeOwner", typeof(string));
                // Declared as DateTime, yet it receives the "YYYY-MM-DD" text of lcChargeDate.
                // Generate_XML formats it back to the same text to rebuild the aux key.
                ldtPaymentInformation.Columns.Add("RequestCollectionDate", typeof(DateTime));
                ldtPaymentInformation.Columns.Add("CreditorName", typeof(string));
                ldtPaymentInformation.Columns.Add("CreditorCountry", typeof(string));
                ldtPaymentInformation.Columns.Add("CreditorAddressLine", typeof(string));
                ldtPaymentInformation.Columns.Add("CreditorAddressLine2", typeof(string));
                ldtPaymentInformation.Columns.Add("CreditorCodPos", typeof(string));
                ldtPaymentInformation.Columns.Add("CreditorPoblacion", typeof(string));
                ldtPaymentInformation.Columns.Add("CreditorAccountIBAN", typeof(string));
                ldtPaymentInformation.Columns.Add("Currency", typeof(string));
                ldtPaymentInformation.Columns.Add("CreditorAgentBIC", typeof(string));
                ldtPaymentInformation.Columns.Add("ChargeBearer", typeof(string));
                ldtPaymentInformation.Columns.Add("CredSchIdentOtherId", typeof(string));
                ldtPaymentInformation.Columns.Add("CredSchIdentOtherOwner", typeof(string));

                // DataTable Instrucción de adeudo - DirectDebit
                ldtDirectDebit = new DataTable();
                // One row per debit. RequestCollectionDate here is a string column, so the
                // RowFilter in Generate_XML compares exact "YYYY-MM-DD" text.
                ldtDirectDebit.Columns.Add("InstructionIdentification", typeof(string));
                ldtDirectDebit.Columns.Add("EndToEndIdentification", typeof(string));
                ldtDirectDebit.Columns.Add("InstructedAmount", typeof(Double));
                ldtDirectDebit.Columns.Add("InstructedAmountCcy", typeof(string));
                ldtDirectDebit.Columns.Add("ChargeBearer", typeof(string));
                ldtDirectDebit.Columns.Add("MandateIdentification", typeof(string));
                ldtDirectDebit.Columns.Add("DateOfSignature", typeof(DateTime));
                ldtDirectDebit.Columns.Add("AmendmentIndicator", typeof(Int32));
                ldtDirectDebit.Columns.Add("OriginalMandateIdentification", typeof(string));
                ldtDirectDebit.Columns.Add("OrigCredSchIdentName", typeof(string));
                ldtDirectDebit.Columns.Add("OrigCredSchIdOtherIdent", typeof(string));
                ldtDirectDebit.Columns.Add("OrigCredSchIdOtherOwner", typeof(string));
                ldtDirectDebit.Columns.Add("OriginalDebtorAccountIBAN", typeof(string));
                ldtDirectDebit.Columns.Add("OriDebtAcctOthIdentification", typeof(string));
                ldtDirectDebit.Columns.Add("OrgnlDbtrAgtBIC", typeof(string));
                ldtDirectDebit.Columns.Add("OriDebtAgOthIdentification", typeof(string));
                ldtDirectDebit.Columns.Add("ElectronicSignature", typeof(string));
                ldtDirectDebit.Columns.Add("CredSchdentOthIdentification", typeof(string));
                ldtDirectDebit.Columns.Add("CredSchdentOthOwner", typeof(string));
                ldtDirectDebit.Columns.Add("DebtorAgentBIC", typeof(string));
                ldtDirectDebit.Columns.Add("DebtorName", typeof(string));
                ldtDirectDebit.Columns.Add("DebtorCountry", typeof(string));
                ldtDirectDebit.Columns.Add("DebtorAddressLine", typeof(string));
                ldtDirectDebit.Columns.Add("DebtorAddressLine2", typeof(string));
                ldtDirectDebit.Columns.Add("DebtorCodPos", typeof(string));
                ldtDirectDebit.Columns.Add("DebtorPoblacion", typeof(string));
                ldtDirectDebit.Columns.Add("DebtorInitiatingPartyId", typeof(string));
                ldtDirectDebit.Columns.Add("DebtorBIC", typeof(string));
                ldtDirectDebit.Columns.Add("DebIdentOthIdentification", typeof(string));
                ldtDirectDebit.Columns.Add("DebIdentOthCode", typeof(string));
                ldtDirectDebit.Columns.Add("DebIdentOthOwner", typeof(string));
                ldtDirectDebit.Columns.Add("DebIdentOthIssuer", typeof(string));
                // String column that only ever receives DBNull, so the debtor birth-date branch in
                // Generate_XML finds it blank.
                ldtDirectDebit.Columns.Add("DebtorDateOfBirth", typeof(string));
                ldtDirectDebit.Columns.Add("DebtorProvince", typeof(string));
                ldtDirectDebit.Columns.Add("DebtorCityOfBirth", typeof(string));
                ldtDirectDebit.Columns.Add("DebtorCountryOfBirth", typeof(string));
                ldtDirectDebit.Columns.Add("DebtorIBAN", typeof(string));
                ldtDirectDebit.Columns.Add("UltimateDebtorName", typeof(string));
                ldtDirectDebit.Columns.Add("UltimateInitiatingPartyId", typeof(string));
                ldtDirectDebit.Columns.Add("UltimateDebtorBIC", typeof(string));
                ldtDirectDebit.Columns.Add("UltimateDebtorIdentification", typeof(string));
                ldtDirectDebit.Columns.Add("UltimateDebtorCode", typeof(string));
                ldtDirectDebit.Columns.Add("UltimateDebtorOwner", typeof(string));
                ldtDirectDebit.Columns.Add("UltimateDebtorIssuer", typeof(string));
                ldtDirectDebit.Columns.Add("UltDebtorDateOfBirth", typeof(DateTime));
                ldtDirectDebit.Columns.Add("UltDebtorProvince", typeof(string));
                ldtDirectDebit.Columns.Add("UltDebtorCityOfBirth", typeof(string));
                ldtDirectDebit.Columns.Add("UltDebtorCountryOfBirth", typeof(string));
                ldtDirectDebit.Columns.Add("UltDebtorOtherIdentification", typeof(string));
                ldtDirectDebit.Columns.Add("UltDebtorOtherCode", typeof(string));
                ldtDirectDebit.Columns.Add("UltDebtorOtherOwner", typeof(string));
                ldtDirectDebit.Columns.Add("UltDebtorOtherIssuer", typeof(string));
                ldtDirectDebit.Columns.Add("UltDebtorPurposeCode", typeof(string));
                ldtDirectDebit.Columns.Add("SequenceType", typeof(string));
                ldtDirectDebit.Columns.Add("LocalInstrumentCode", typeof(string));
                ldtDirectDebit.Columns.Add("RequestCollectionDate", typeof(string));

                // DataTable Información de notificación regulatoria (Formato SEPA GENERAL) - RegulatoryReportingInformation
                // ó Información SCT sujeta a notificación (Versión OLD)- RegulatoryReporting
                ldtRegulatoryReporting = new DataTable();
                // Regulatory reporting table, created on both paths.
                ldtRegulatoryReporting.Columns.Add("DebitCreditReportingIndicator", typeof(string));
                ldtRegulatoryReporting.Columns.Add("RegulatoryReportingDetailsCode", typeof(string));
                ldtRegulatoryReporting.Columns.Add("RegulatoryReportingDetailsAmount", typeof(Double));
                ldtRegulatoryReporting.Columns.Add("RegulatoryReportingDetailsAmountCcy", typeof(string));
                ldtRegulatoryReporting.Columns.Add("RegulatoryReportingDetailsInf", typeof(string));
                ldtRegulatoryReporting.Columns.Add("EndToEndIdentification", typeof(string));

                // DataTable Remesa conceptos - RemittanceInformation
                ldtConcept = new DataTable();
                // Debit concepts. There is either one unstructured text or a structured code,
                // issuer and reference, linked to a debit by EndToEndIdentification.
                ldtConcept.Columns.Add("RemittanceInformation", typeof(string));
                ldtConcept.Columns.Add("RemittanceInformationUnstructured", typeof(string));
                ldtConcept.Columns.Add("RemittanceInfStructuredCode", typeof(string));
                ldtConcept.Columns.Add("RemittanceInfStructuredIssuer", typeof(string));
                ldtConcept.Columns.Add("RemittanceInfStructuredReference", typeof(string));
                ldtConcept.Columns.Add("EndToEndIdentification", typeof(string));

            }
            else
            {
                // DataTable Grupo Colección - GroupHeader
                ldtGroupHeader = new DataTable();
                // Transfer header, with no authorisation or residence columns. Code is never
                // filled on this path, so Generate_XML falls back to Owner wherever it tests Code.
                ldtGroupHeader.Columns.Add("MessageIdentification", typeof(string));
                ldtGroupHeader.Columns.Add("CreationDateTime", typeof(string));
                ldtGroupHeader.Columns.Add("NumberOfTransactions", typeof(Int64));
                ldtGroupHeader.Columns.Add("ControlSum", typeof(Double));
                ldtGroupHeader.Columns.Add("InitiatingPartyName", typeof(string));
                ldtGroupHeader.Columns.Add("InitiatingPartyIdentification", typeof(string));
                ldtGroupHeader.Columns.Add("BICOrBEI", typeof(string));
                ldtGroupHeader.Columns.Add("Identification", typeof(string));
                ldtGroupHeader.Columns.Add("Code", typeof(string));
                ldtGroupHeader.Columns.Add("Owner", typeof(string));
                ldtGroupHeader.Columns.Add("Issuer", typeof(string));
                ldtGroupHeader.Columns.Add("BirthOfDate", typeof(DateTime));
                ldtGroupHeader.Columns.Add("Province", typeof(string));
                ldtGroupHeader.Columns.Add("CityOfBirth", typeof(string));
                ldtGroupHeader.Columns.Add("Country", typeof(string));

                // DataTable Información del lote - PaymentInformation
                ldtPaymentInformation = new DataTable();
                // Transfer payment block, filled once from the first due item. It describes the
                // company as the debtor paying every transfer.
                ldtPaymentInformation.Columns.Add("PaymentInformationIdentification", typeof(string));
                ldtPaymentInformation.Columns.Add("PaymentMethod", typeof(string));
                ldtPaymentInformation.Columns.Add("BatchBooking", typeof(Int32));
                ldtPaymentInformation.Columns.Add("NumberOfTransactions", typeof(Int64));
                ldtPaymentInformation.Columns.Add("ControlSum", typeof(Double));
                ldtPaymentInformation.Columns.Add("InstructionPriority", typeof(string));
                ldtPaymentInformation.Columns.Add("InstPriorityCode", typeof(string));
                ldtPaymentInformation.Columns.Add("InstPriorityOwner", typeof(string));
                ldtPaymentInformation.Columns.Add("InstPriorLocalInstrumentCode", typeof(string));
                ldtPaymentInformation.Columns.Add("InstPriorLocalInstrumentOwner", typeof(string));
                ldtPaymentInformation.Columns.Add("CategoryPurposeCode", typeof(string));
                ldtPaymentInformation.Columns.Add("CategoryPurposeOwner", typeof(string));
                ldtPaymentInformation.Columns.Add("RequestedExecutionDate", typeof(DateTime));
                ldtPaymentInformation.Columns.Add("DebtorName", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorCountry", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorAddressLine", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorAddressLine2", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorCodPos", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorPoblacion", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorInitiatingPartyId", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorBIC", typeof(string));
                ldtPaymentInformation.Columns.Add("DebIdentOthIdentification", typeof(string));
                ldtPaymentInformation.Columns.Add("DebIdentOthCode", typeof(string));
                ldtPaymentInformation.Columns.Add("DebIdentOthOwner", typeof(string));
                ldtPaymentInformation.Columns.Add("DebIdentOthIssuer", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorDateOfBirth", typeof(DateTime));
                ldtPaymentInformation.Columns.Add("DebtorProvince", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorCityOfBirth", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorCountryOfBirth", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorOtherIdent", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorOtherCode", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorOtherOwner", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorOtherIssuer", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorAccountIBAN", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorAccountCcy", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorAgentBIC", typeof(string));
                ldtPaymentInformation.Columns.Add("DebtorAgentChargeBearer", typeof(string));

                // DataTable Detalle de las operaciones - CreditTransferInformation
                ldtTransfer = new DataTable();
                // One row per transfer or cheque. The cheque columns are filled only when
                // _EW_Remittance_Type is Cheques.
                ldtTransfer.Columns.Add("InstructionIdentification", typeof(string));
                ldtTransfer.Columns.Add("EndToEndIdentification", typeof(string));
                ldtTransfer.Columns.Add("TransferInstPriority", typeof(string));
                ldtTransfer.Columns.Add("PaymentCode", typeof(string));
                ldtTransfer.Columns.Add("LocalInstrumentCode", typeof(string));
                ldtTransfer.Columns.Add("LocalInstrumentOwner", typeof(string));
                ldtTransfer.Columns.Add("CategoryPurposeCode", typeof(string));
                ldtTransfer.Columns.Add("InstructedAmount", typeof(Double));
                ldtTransfer.Columns.Add("InstructedAmountCcy", typeof(string));
                ldtTransfer.Columns.Add("ChargeBearer", typeof(string));
                ldtTransfer.Columns.Add("CreditorAgentBIC", typeof(string));
                ldtTransfer.Columns.Add("CreditorName", typeof(string));
                ldtTransfer.Columns.Add("CreditorCountry", typeof(string));
                ldtTransfer.Columns.Add("CreditorAddressLine", typeof(string));
                ldtTransfer.Columns.Add("CreditorAddressLine2", typeof(string));
                ldtTransfer.Columns.Add("CreditorCodPos", typeof(string));
                ldtTransfer.Columns.Add("CreditorPoblacion", typeof(string));
                ldtTransfer.Columns.Add("CreditorBIC", typeof(string));
                ldtTransfer.Columns.Add("CreditorOtherId", typeof(string));
                ldtTransfer.Columns.Add("CreditorOtherCode", typeof(string));
                ldtTransfer.Columns.Add("CreditorOtherOwner", typeof(string));
                ldtTransfer.Columns.Add("CreditorOtherIssuer", typeof(string));
                ldtTransfer.Columns.Add("CreditorBirthDate", typeof(DateTime));
                ldtTransfer.Columns.Add("CreditorBirthProvince", typeof(string));
                ldtTransfer.Columns.Add("CreditorBirthCity", typeof(string));
                ldtTransfer.Columns.Add("CreditorBirthCountry", typeof(string));
                ldtTransfer.Columns.Add("CreditorAccountIBAN", typeof(string));
                ldtTransfer.Columns.Add("CrdAcctOtherId", typeof(string));
                ldtTransfer.Columns.Add("PurposeCode", typeof(string));
                ldtTransfer.Columns.Add("ChequeType", typeof(string));
                ldtTransfer.Columns.Add("DeliveryMethodCode", typeof(string));
                ldtTransfer.Columns.Add("ChequeInstructionPriority", typeof(string));
                ldtTransfer.Columns.Add("PrintLocation", typeof(string));
                // Holds the payee's cif. Generate_XML classifies the payee with
                // PartyIdentification on this column and uses it as the fiscal number in the
                // creditor's other identification.
                ldtTransfer.Columns.Add("CifZallavia", typeof(string));

                // DataTable Información de notificación regulatoria (Formato SEPA GENERAL) - RegulatoryReportingInformation
                // ó Información SCT sujeta a notificación (Versión OLD)- RegulatoryReporting
                ldtRegulatoryReporting = new DataTable();
                ldtRegulatoryReporting.Columns.Add("DebitCreditReportingIndicator", typeof(string));
                ldtRegulatoryReporting.Columns.Add("RegulatoryReportingDetailsCode", typeof(string));
                ldtRegulatoryReporting.Columns.Add("RegulatoryReportingDetailsAmount", typeof(Double));
                ldtRegulatoryReporting.Columns.Add("RegulatoryReportingDetailsAmountCcy", typeof(string));
                ldtRegulatoryReporting.Columns.Add("RegulatoryReportingDetailsInf", typeof(string));
                ldtRegulatoryReporting.Columns.Add("EndToEndIdentification", typeof(string));

                // DataTable Remesa conceptos - RemittanceInformation
                ldtConcept = new DataTable();
                // Transfer concepts add three more unstructured lines. Cheques use all four lines,
                // and other transfers use only the first one or the structured fields.
                ldtConcept.Columns.Add("RemittanceInformation", typeof(string));
                ldtConcept.Columns.Add("RemittanceInformationUnstructured", typeof(string));
                ldtConcept.Columns.Add("RemittanceInformationUnstructured2", typeof(string));
                ldtConcept.Columns.Add("RemittanceInformationUnstructured3", typeof(string));
                ldtConcept.Columns.Add("RemittanceInformationUnstructured4", typeof(string));
                ldtConcept.Columns.Add("RemittanceInfStructuredCode", typeof(string));
                ldtConcept.Columns.Add("RemittanceInfStructuredIssuer", typeof(string));
                ldtConcept.Columns.Add("RemittanceInfStructuredReference", typeof(string));
                ldtConcept.Columns.Add("EndToEndIdentification", typeof(string));
            }

        }
        /// <summary>
        /// Loads everything the later steps read: the company row, the remittance bank row and the
        /// due items of the remittance. It returns false with a message when the bank is blank,
        /// when any query fails, or when no due items are found. On success it leaves lcFile set,
        /// and for transfers it also sets lcLocalCode to CORE.
        /// </summary>
        private bool Obtain_Data()
        {
            string sql = "";
            if (String.IsNullOrWhiteSpace(_EW_Remittance_Bank))
            {
                _Error_Message = "No se ha especificado el banco.";
                return false;
            }

            ldtCompany = new DataTable();
            // Country letter and currency come from the company's country through two LEFT JOINs,
            // defaulting to 'ES' and 'EUR' when missing. Later steps read only Rows[0], so a
            // missing company makes Fill_Structures throw.
            sql = "SELECT e.*, ISNULL(p.letra, 'ES') as siglapais, ISNULL(m.abrev,'EUR') as sigladiv " + "FROM " + db.DB.SQLDatabase("GESTION", "EMPRESA") + " e " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "CODIGOS") + " c ON e.codigo = c.empresa " + "LEFT JOIN " + db.DB.SQLDatabase("COMUNES", "PAISES") + " p ON c.pais = p.codigo " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "MONEDA") + " m ON p.moneda = m.codigo " + "WHERE e.codigo = " + db.DB.SQLString(_EW_Company);
            if (!db.DB.SQLExec(sql, ref ldtCompany))
            {
                _Error_Message = db.DB.Error_Message;
                return false;
            }

            // ENTIDAD EMISORA
            ldtRemittanceBank = new DataTable();
            // Remittance bank row. Rows[0] supplies the IBAN, swift, cif19, cif58 and suffix
            // columns, so an unknown bank code also leads to an exception later.
            sql = "SELECT b.* " + "FROM " + db.DB.SQLDatabase("GESTION", "BANCOS") + " b " + "WHERE b.codigo = " + db.DB.SQLString(_EW_Remittance_Bank);
            if (!db.DB.SQLExec(sql, ref ldtRemittanceBank))
            {
                _Error_Message = db.DB.Error_Message;
                return false;
            }

            string lcExisted = "";
            // VENCIMIENTOS
            ldtForecast = new DataTable();
            if (_SEPA_Type == GenerationTypeEnum.Adeudos)
            {
                if (!String.IsNullOrWhiteSpace(_Excluded))
                {
                    // The excluded key is the trimmed concatenation of empresa, periodo, factura,
                    // orden, impagado and pendiente. It is not padded like the key built in
                    // Fill_Structures, so the strings in _Excluded must follow this unpadded form.
                    lcExisted = "And RTRIM(p.empresa) + RTRIM(p.PERIODO) + RTRIM(LTRIM(p.factura)) + LTRIM(STR(p.orden)) + " + "LTRIM(STR(p.impagado)) + LTRIM(STR(p.pendiente )) not in (" + _Excluded + ") ";
                }
                // Debit due items with their mandate, client, shipping address of tipo 4, bank,
                // currency and country. SQLNvl takes the bank chosen on the item (num_banco) first
                // and the client's orden 1 bank as a fallback, and the shipping address takes
                // precedence over the client address. Rows come ordered by client, mandate line,
                // due date, invoice and order.
                sql = "SELECT p.*, c.*, m.*, ISNULL(mon.abrev, 'EUR') as sigladiv, ISNULL(pa.letra, 'ES') as clisiglapa, " + db.DB.SQLNvl("bs.iban", "bp.iban") + " as b_iban, " + db.DB.SQLNvl("bs.cuentaiban", "bp.cuentaiban") + " as b_cuentaiban, " + db.DB.SQLNvl("bs.swift", "bp.swift") + " as b_swift, " + db.DB.SQLNvl("e.direccion", "c.direccion") + " as new_direccion, " + db.DB.SQLNvl("e.codpos", "c.codpost") + " as new_codpost, " + db.DB.SQLNvl("e.poblacion", "c.poblacion") + " as new_poblacion " + "FROM " + db.DB.SQLDatabase("COMUNES", "PREVI_CL") + " p " + "LEFT JOIN " + db.DB.SQLDatabase("COMUNES", "MANDATOS") + " m ON p.mandato = m.mandato AND p.cliente = m.cliente " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "CLIENTES") + " c ON p.cliente = c.codigo " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "ENV_CLI") + " e ON p.cliente = e.cliente and e.tipo = 4 " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "BANC_CLI") + " bs ON p.cliente = bs.cliente and p.num_banco = bs.codigo " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "BANC_CLI") + " bp ON p.cliente = bp.cliente and bp.orden = 1 " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "MONEDA") + " mon ON p.divisa = mon.codigo " + "LEFT JOIN " + db.DB.SQLDatabase("COMUNES", "PAISES") + " pa ON c.pais = pa.codigo " + "WHERE p.empresa = " + db.DB.SQLString(_EW_Company) + " and p.remesa =" + db.DB.SQLString(_EW_Remittance_Number) + " " + lcExisted + "ORDER BY m.cliente, m.linia, p.vencim, p.factura, p.orden";
                if (!db.DB.SQLExec(sql, ref ldtForecast))
                {
                    _Error_Message = db.DB.Error_Message;
                    return false;
                }
                // Replaces the client address columns with the shipping-first values, so later
                // steps can read direccion, codpost and poblacion without knowing which source
                // won.
                foreach (DataRow ldrForeCast in ldtForecast.Rows)
                {
                    ldrForeCast["poblacion"] = ldrForeCast["new_poblacion"];
                    ldrForeCast["codpost"] = ldrForeCast["new_codpost"];
                    ldrForeCast["direccion"] = ldrForeCast["new_direccion"];
                }

            }
            else
            {
                // Obtenemos los datos del digitos_cuenta_anticipo_trabajador desde las variables del sistema
                string lcDigitosCuentaAnticipoTrabajador = contabilidad.CONTABILIDAD._DigitosNivel3CuentaAnticipoTrabajador();
                if (!String.IsNullOrWhiteSpace(_Excluded))
                {
                    // Transfer exclusion key: empresa, proveedor, factura, numereb and pendiente,
                    // plus the due date in yyyymmdd form through CONVERT style 112.
                    lcExisted = "And RTRIM(p.empresa) + RTRIM(p.proveedor) + RTRIM(LTRIM(p.factura)) + " + "LTRIM(STR(p.numereb)) + LTRIM(STR(p.pendiente)) + CONVERT(VARCHAR(10), p.vencim, 112) not in (" + _Excluded + ") ";
                }
                // Supplier due items, with the same address and bank fallbacks as the debit query.
                // The open parenthesis starts a condition that excludes codes beginning with 465;
                // the loop below adds more exclusions and then closes it.
                sql = "SELECT p.*, pro.*,  ISNULL(mon.abrev, 'EUR') as sigladiv, ISNULL(pa.letra, 'ES') as prosiglapa, " + db.DB.SQLNvl("bs.iban", "bp.iban") + " as b_iban, " + db.DB.SQLNvl("bs.cuentaiban", "bp.cuentaiban") + " as b_cuentaiban, " + db.DB.SQLNvl("bs.swift", "bp.swift") + " as b_swift, " + db.DB.SQLNvl("e.direccion", "pro.direccion") + " as new_direccion, " + db.DB.SQLNvl("e.codpos", "pro.codpost") + " as new_codpost, " + db.DB.SQLNvl("e.poblacion", "pro.poblacion") + " as new_poblacion " + "FROM " + db.DB.SQLDatabase("COMUNES", "PREVIS") + " p " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "PROVEED") + " pro ON p.proveedor = pro.codigo " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "ENV_PRO") + " e ON p.proveedor = e.proveedor and e.linea = 1 " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "BANC_PRO") + " bs ON p.proveedor = bs.proveedor and p.num_banco = bs.codigo " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "BANC_PRO") + " bp ON p.proveedor = bp.proveedor and bp.orden = 1 " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "MONEDA") + " mon ON p.divisa = mon.codigo " + "LEFT JOIN " + db.DB.SQLDatabase("COMUNES", "PAISES") + " pa ON pro.pais = pa.codigo " + "WHERE p.empresa = " + db.DB.SQLString(_EW_Company) + " and p.remesa =" + db.DB.SQLString(_EW_Remittance_Number) + " and (substring(p.PROVEEDOR,1,3) !='465' ";

                // Filtramos la cuenta anticipos trabajadores
                // Obtenemos el valor de la cuenta
                DataTable ldtCue = contabilidad.CONTABILIDAD._CuentasDeudaCortoLargoPlazo();
                // Each short- or long-term debt account code from accounting is excluded by
                // prefix. A trimmed code "5230" has length 4 and adds "AND
                // substring(p.PROVEEDOR,1,4) != '5230'".
                foreach (DataRow ldrCuenta in ldtCue.Rows)
                {
                    int lnLongitudCuenta = System.Convert.ToString(ldrCuenta["codigo"]).TrimEnd().Length;
                    sql = sql + " AND substring(p.PROVEEDOR,1,"+ lnLongitudCuenta.ToString() +") != '"+ System.Convert.ToString(ldrCuenta["codigo"]).TrimEnd().Substring(0, lnLongitudCuenta) +"' ";
                }
                // Closes the parenthesised exclusion group opened in the query text.
                sql += ")";

                // Se filtra en caso de encontrar alguna cuenta asociada en la configuración
                if (!string.IsNullOrWhiteSpace(lcDigitosCuentaAnticipoTrabajador))
                {
                    // Due items whose first three characters equal the configured advance-account
                    // digits are left out here and picked up by
                    // Obtain_DataCuentaAnticiposTrabajadores instead.
                    sql = sql + " AND (substring(p.proveedor, 1, 3)) != "+ db.DB.SQLString(lcDigitosCuentaAnticipoTrabajador) +" ";
                }

                
                // Se filtra además en caso de excluir alguna factura manual
                sql = sql + lcExisted + "ORDER BY p.proveedor, p.vencim, p.factura, p.numereb";
                // Transfers always carry CORE as their local code. Fill_Structures and the
                // transfer path never call Schema_Type.
                lcLocalCode = "CORE";
                if (!db.DB.SQLExec(sql, ref ldtForecast))
                {
                    _Error_Message = db.DB.Error_Message;
                    return false;
                }

                // Same address substitution as for debits. The helper columns are then dropped
                // before rows from the account queries are merged in.
                foreach (DataRow ldrForeCast in ldtForecast.Rows)
                {
                    ldrForeCast["poblacion"] = ldrForeCast["new_poblacion"];
                    ldrForeCast["codpost"] = ldrForeCast["new_codpost"];
                    ldrForeCast["direccion"] = ldrForeCast["new_direccion"];
                }
                ldtForecast.Columns.Remove("new_poblacion");
                ldtForecast.Columns.Remove("new_codpost");
                ldtForecast.Columns.Remove("new_direccion");

                // Se pudieran haber provisiones a cuenta <<465>>, por lo que accedemos a otro SQL para obtenerlas
                // Hay que hacer también el filtro de las cuentas anticipo trabajador para evitar conflictos
                sql = "SELECT p.*, cue.nombre as NOMBRE, '' as DIRECCION, '' as CODPOST, '' as POBLACION, cue.CIF,  ISNULL(mon.abrev, 'EUR') as sigladiv, 'ES' as prosiglapa, " + db.DB.SQLNvl("bs.iban", db.DB.SQLNvl("bp.iban", db.DB.SQLNvl("bs2.iban", "bp2.iban"))) + " as b_iban, " + db.DB.SQLNvl("bs.cuentaiban", db.DB.SQLNvl("bp.cuentaiban", db.DB.SQLNvl("bs2.cuentaiban", "bp2.cuentaiban"))) + " as b_cuentaiban, " + db.DB.SQLNvl("bs.swift", db.DB.SQLNvl("bp.swift", db.DB.SQLNvl("bs2.swift", "bp2.swift"))) + " as b_swift " + "FROM " + db.DB.SQLDatabase("COMUNES", "PREVIS") + " p " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "CUENTAS") + " cue ON p.proveedor = cue.codigo " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "BANC_CUE") + " bs ON p.proveedor = bs.cuenta and p.num_banco = bs.codigo " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "BANC_CUE") + " bp ON p.proveedor = bp.cuenta and bp.orden = 1 " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "BANC_PRO") + " bs2 ON p.proveedor = bs2.proveedor and p.num_banco = bs2.codigo " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "BANC_PRO") + " bp2 ON p.proveedor = bp2.proveedor and bp2.orden = 1 " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "MONEDA") + " mon ON p.divisa = mon.codigo " + "WHERE p.empresa = " + db.DB.SQLString(_EW_Company) + " and p.remesa =" + db.DB.SQLString(_EW_Remittance_Number) + " and (substring(p.PROVEEDOR,1,3) = '465' ";
                // Second query for items posted to accounts rather than suppliers: codes starting
                // with 465 or with any debt account code. Name and cif come from CUENTAS, the
                // address is blank, the country is fixed to 'ES', and the bank falls back through
                // four sources in order: item bank and first bank of the account, then item bank
                // and first bank of a supplier with the same code.
                foreach (DataRow ldrCuenta in ldtCue.Rows)
                {
                    sql = sql + " OR p.PROVEEDOR LIKE '"+ System.Convert.ToString(ldrCuenta["codigo"]).TrimEnd() +"%' ";
                }
                sql += ")";

                // Se filtra en caso de encontrar alguna cuenta asociada en la configuración
                if (!string.IsNullOrWhiteSpace(lcDigitosCuentaAnticipoTrabajador))
                {
                    // The configured advance-account prefix is excluded here too, so those items
                    // are not loaded twice.
                    sql = sql + " AND substring(p.PROVEEDOR,1,3) != "+ db.DB.SQLString(lcDigitosCuentaAnticipoTrabajador) +" ";
                }

                // Se filtra además en caso de excluir alguna factura manual
                sql = sql + lcExisted + "ORDER BY p.proveedor, p.vencim, p.factura, p.numereb";
                // Fetched into a separate table and merged only when it has rows, so an empty
                // result leaves ldtForecast unchanged.
                DataTable ldtForecast465 = new DataTable();
                if (!db.DB.SQLExec(sql, ref ldtForecast465))
                {
                    _Error_Message = db.DB.Error_Message;
                    return false;
                }
                if (ldtForecast465 != null && ldtForecast465.Rows.Count > 0) ldtForecast.Merge(ldtForecast465);

                // Añadimos las facturas de la cuenta anticipo trabajadores si parametrizado
                if (!String.IsNullOrWhiteSpace(lcDigitosCuentaAnticipoTrabajador)) Obtain_DataCuentaAnticiposTrabajadores(ref ldtForecast, lcExisted, lcDigitosCuentaAnticipoTrabajador);
            }

            // Applies to both paths, after every merge, so a remittance whose items were all
            // excluded stops here with a message.
            if (ldtForecast.Rows.Count <= 0)
            {
                _Error_Message = "No se han encontrado datos para la generación del fichero.";
                return false;
            }

            // Extension stripped. Only the name part is used, to build instruction ids.
            lcFile = System.IO.Path.GetFileNameWithoutExtension(_EW_File_Sepa);
            return true;
        }


        /// <summary>
        /// Adds due items posted to the configured advance account. A due item qualifies only when
        /// its supplier code equals the anticiprem value of exactly one account (HAVING Count(*) =
        /// 1). That account supplies the name, cif and bank, and missing bank fields become empty
        /// strings. The result of SQLExec is not checked, so a failed query adds nothing without
        /// reporting an error.
        /// </summary>
        private void Obtain_DataCuentaAnticiposTrabajadores(ref DataTable tdtForecast, string tcExcluded, string tcDigitosCuentaAnticipoTrabajador)
        {
            DataTable ldtForecast465 = new DataTable();

            // Obtener los datos de las facturas de las cuentas de anticipos trabajadores
            db.DB.SQLExec("SELECT p.*, cue.nombre, '' As direccion, '' AS codpost, '' AS poblacion, cue.cif,  ISNULL(mon.abrev, 'EUR') as sigladiv, 'ES' As prosiglapa, " + db.DB.SQLNvl("bst.iban", "''") + " AS b_iban, " + db.DB.SQLNvl("bst.cuentaiban", "''") + " AS b_cuentaiban, " + db.DB.SQLNvl("bst.swift", "''") + " AS b_swift " + "FROM " + db.DB.SQLDatabase("COMUNES", "PREVIS") + " p " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "CUENTAS") + " cue ON p.proveedor = cue.anticiprem " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "BANC_CUE") + " bst ON cue.codigo = bst.cuenta " + "LEFT JOIN " + db.DB.SQLDatabase("GESTION", "MONEDA") + " mon ON p.divisa = mon.codigo " + "WHERE p.empresa = " + db.DB.SQLString(_EW_Company) + " AND p.remesa =" + db.DB.SQLString(_EW_Remittance_Number) + " AND substring(p.proveedor,1,3) = " + db.DB.SQLString(tcDigitosCuentaAnticipoTrabajador) + " AND cue.anticiprem != ''  AND p.proveedor IN (SELECT " + "anticiprem FROM " + db.DB.SQLDatabase("GESTION", "CUENTAS") + " WHERE anticiprem != '' GROUP BY " + "anticiprem HAVING Count(*) = 1) " + tcExcluded + " ORDER BY p.proveedor, p.vencim, p.factura, p.numereb", ref ldtForecast465);
            // Merged only when rows came back. The temporary table is then released through the
            // shared helper.
            if (ldtForecast465 != null && ldtForecast465.Rows.Count > 0) tdtForecast.Merge(ldtForecast465);
            functions.FUNCTIONS._DisposeDatatable(ref ldtForecast465);
        }


        /// <summary>
        /// Fills the header once, then walks the due items in query order. For each item it builds
        /// the template key and the end-to-end id, then fills payment information, transaction,
        /// regulatory and concept rows in that order. Fill_PaymentInformation has to run before
        /// Fill_DirectDebit, because it sets the shared sequence type, local code, charge date and
        /// payment count that Fill_DirectDebit copies. The first false result stops further
        /// filling.
        /// </summary>
        private bool Fill_Structures()
        {
            bool llReturn = false;
            int lnRow = 0;
            string lcKey = "";
            string lcIdentification = "";
            string lcEndToEndIdentification = "";
            string lcSql = "";
            string lcPresentation = "";

            // Rellenamos la cabecera del documento
            llReturn = Fill_GroupHeader(lcIdentification);

            // Rellenamos informaciones de operaciones
            lnRow = 1;
            // lnRow counts from 1, and the transfer path builds its single payment block only when
            // lnRow is 1.
            foreach (DataRow ldrForeCast in ldtForecast.Rows)
            {
                if (_SEPA_Type == GenerationTypeEnum.Adeudos)
                {
                    // Template key for debits. The invoice is padded with spaces to 10 characters
                    // and the counters with zeros to 3. For example empresa "E1", periodo "P1",
                    // factura "123", orden 1, impagado 0 and pendiente 0 give "E1P1
                    // 123001000000". It must match the key elements written in the template.
                    lcKey = ldrForeCast["empresa"].ToString().Trim()
                        + ldrForeCast["periodo"].ToString().Trim()
                        + ldrForeCast["factura"].ToString().Trim().PadLeft(10, ' ')
                        + ldrForeCast["orden"].ToString().Trim().PadLeft(3, '0')
                        + ldrForeCast["impagado"].ToString().PadLeft(3, '0')
                        + ldrForeCast["pendiente"].ToString().PadLeft(3, '0');
                    // A previously stored end-to-end id is reused, so regenerating a remittance
                    // keeps the same ids for items already processed.
                    lcEndToEndIdentification = ldrForeCast["endidsepa"].ToString().Trim();
                    lcPresentation = _EW_Presentation_Date.ToString();
                }
                else
                {
                    // Template key for transfers: the invoice padded with spaces to 20 characters,
                    // numereb and pendiente padded with zeros to 3, and the issue date as eight
                    // digits. Transfers never reuse a stored id.
                    lcKey = ldrForeCast["empresa"].ToString().Trim()
                        + ldrForeCast["proveedor"].ToString().Trim()
                        + ldrForeCast["factura"].ToString().Trim().PadLeft(20, ' ')
                        + ldrForeCast["numereb"].ToString().Trim().PadLeft(3, '0')
                        + ldrForeCast["pendiente"].ToString().PadLeft(3, '0')
                        + this.Format_Date(System.Convert.ToDateTime(ldrForeCast["emision"]), "YYYYMMDD");
                    lcEndToEndIdentification = "";
                    lcPresentation = _EW_Presentation_Date.ToString();
                }

                // Buscamos en la plantilla XML la información referente a la operación, para poder agruparrlas

                // En caso de generación de SEPA
                if (String.IsNullOrWhiteSpace(lcEndToEndIdentification))
                {
                    // Si no se ha el MD5 en la plantilla se calcula, no si, se utiliza el de la plantilla
                    lcEndToEndIdentification = Get_Md5(lcKey + lcPresentation);

                    // Cuando es un adeudo, se actualiza en la previsión el MD5 calculado para agruparlos
                    if (_SEPA_Type == GenerationTypeEnum.Adeudos && !llMySql)
                    {
                        // Stores the new id on the exact due item through its six key columns, so
                        // the next run reuses it. A failed update aborts filling with the database
                        // error.
                        lcSql = "UPDATE " + db.DB.SQLDatabase("COMUNES", "PREVI_CL") + " " + "SET endidsepa = " + db.DB.SQLString(lcEndToEndIdentification) + " " + "WHERE empresa = " + db.DB.SQLString((ldrForeCast["empresa"])) + " and periodo = " + db.DB.SQLString((ldrForeCast["periodo"])) + " and factura = " + db.DB.SQLString((ldrForeCast["factura"])) + " and orden = " + db.DB.SQLString((ldrForeCast["orden"])) + " and impagado = " + db.DB.SQLString((ldrForeCast["impagado"])) + " and pendiente = " + db.DB.SQLString((ldrForeCast["pendiente"]));
                        if (!db.DB.SQLExec(lcSql))
                        {
                            _Error_Message = db.DB.Error_Message;
                            return false;
                        }
                    }
                }

                // Llenamos los datos del bloque de información del lote
                llReturn = llReturn && this.Fill_PaymentInformation(ldrForeCast, lcKey, lcEndToEndIdentification, lnRow, lcIdentification);

                // Llemanos la instrucción de pago
                llReturn = llReturn && this.Fill_DirectDebit(ldrForeCast, lcKey, lcEndToEndIdentification, lnRow);

                // Procesamos la notificación regulatoria
                llReturn = llReturn && this.Fill_RegulatoryReporting(ldrForeCast, lcKey, lcEndToEndIdentification, lnRow);

                // Conceptos
                llReturn = llReturn && this.Fill_Concept(ldrForeCast, lcKey, lcEndToEndIdentification, lnRow);

                // Advanced after every item, whatever the fill results.
                lnRow++;
            }

            return llReturn;

        }

        /// <summary>
        /// Always returns true. For debits, the local instrument comes from the first due item's
        /// mandate type, where a null type counts as 0 and gives CORE. The initiating party is
        /// forced to PJ, so the company's own classification is used only for transfers.
        /// </summary>
        private bool Fill_GroupHeader(string tcIdentification)
        {

            string lcNif = "", lcPartyIdentification = "";
            DataRow ldrWorkRow;

            // Reading Rows[0] requires the company query to have returned a row, otherwise this
            // throws and _Generate reports the failure.
            lcNif = ldtCompany.Rows[0]["cif"].ToString().Trim();
            // Obtenemos la información de Presentadopor
            lcPartyIdentification = PartyIdentification(lcNif);

            // GROUPHEADER
            if (_SEPA_Type == GenerationTypeEnum.Adeudos)
            {
                // Sets lcLocalCode and llCORE from the first due item only.
                // Fill_PaymentInformation later resets them item by item.
                Schema_Type(ldtForecast.Rows[0]["tipo"] == DBNull.Value ? 0 : System.Convert.ToInt32(ldtForecast.Rows[0]["tipo"]));

                ldrWorkRow = ldtGroupHeader.NewRow();
                ldrWorkRow["CreationDateTime"] = this.Format_Date(_EW_Presentation_Date, "YYYY-MM-DDThh:mm:ss");
                ldrWorkRow["AuthoritationCode"] = "";
                ldrWorkRow["AuthoritationOwner"] = "";
                ldrWorkRow["InitiatingPartyName"] = ldtCompany.Rows[0]["nombre"].ToString().Trim();
                // Because this is fixed to "PJ", the else branch below never runs for debits, and
                // the bank swift always becomes the BIC.
                ldrWorkRow["InitiatingPartyIdentification"] = "PJ";
                if (ldrWorkRow["InitiatingPartyIdentification"].ToString() == "PJ")
                {
                    ldrWorkRow["BICOrBEI"] = ldtRemittanceBank.Rows[0]["swift"].ToString().Trim();
                }
                else
                {
                    ldrWorkRow["BirthOfDate"] = DBNull.Value;
                    ldrWorkRow["Province"] = "";
                    ldrWorkRow["CityOfBirth"] = "";
                    ldrWorkRow["Country"] = "";
                }
                // Receives the caller's lcIdentification, which Fill_Structures passes as an empty
                // string. Fill_PaymentInformation copies this value into CredSchIdentOtherId.
                ldrWorkRow["Identification"] = tcIdentification;
                ldrWorkRow["Owner"] = "SEPA";
                ldrWorkRow["Issuer"] = "ISO";

                ldrWorkRow["CountryOfResidence"] = "";
                ldtGroupHeader.Rows.Add(ldrWorkRow);
            }
            // Transferencias
            else
            {
                ldrWorkRow = ldtGroupHeader.NewRow();
                ldrWorkRow["CreationDateTime"] = this.Format_Date(_EW_Presentation_Date, "YYYY-MM-DDThh:mm:ss");
                ldrWorkRow["InitiatingPartyName"] = ldtCompany.Rows[0]["nombre"].ToString().Trim();
                // Transfers classify the company by the first character of its cif, and only PJ
                // carries the bank swift as BIC.
                ldrWorkRow["InitiatingPartyIdentification"] = lcPartyIdentification;
                if (ldrWorkRow["InitiatingPartyIdentification"].ToString() == "PJ")
                {
                    ldrWorkRow["BICOrBEI"] = ldtRemittanceBank.Rows[0]["swift"].ToString().Trim();
                }
                else
                {
                    ldrWorkRow["BirthOfDate"] = DBNull.Value;
                    ldrWorkRow["Province"] = "";
                    ldrWorkRow["CityOfBirth"] = "";
                    ldrWorkRow["Country"] = "";
                }
                ldrWorkRow["Identification"] = tcIdentification;
                ldrWorkRow["Owner"] = "SEPA";
                ldrWorkRow["Issuer"] = "ISO";
                ldtGroupHeader.Rows.Add(ldrWorkRow);
            }
            return true;
        }

        /// <summary>
        /// Debits: works out the item's sequence type and local instrument, then adds it to the
        /// payment group keyed by sequence + local code + charge date, creating the group's row the
        /// first time. Unless llMySql is set, it also stores the sequence type on the due item and
        /// advances the mandate's counters. Transfers: the first item creates the single payment
        /// block and later items only add to the count and sum. Returns false only when a database
        /// update fails.
        /// </summary>
        private bool Fill_PaymentInformation(DataRow tdrForeCast, string tcKey, string tcEndToEndIdentification, int tnRow, string tcIdentification)
        {

            string lcMadeOriginal = "", lcKey = "", lcSql = "";
            string lcIban = "", lcIbanOriginal = "";
            bool llResult = false, llEstpro = false, llShipping = false;
            DataTable ldtMadeOriginal;
            DataRow ldrWorkRow;

            // Los registros se agruparán por la clave: empresa + secuencia + localinstrument + fecha vencimiento
            if (_SEPA_Type == GenerationTypeEnum.Adeudos)
            {
                // A sequence type already stored on the due item wins. llShipping and llResult
                // both record that none was stored, and they gate the write-backs below.
                lcSequenceType = tdrForeCast["tipade19"].ToString().Trim();
                llShipping = (string.IsNullOrWhiteSpace(lcSequenceType)) ? true : false;
                llResult = string.IsNullOrWhiteSpace(lcSequenceType);
                // Items without a mandate skip the counter logic and are treated as CORE recurring
                // debits.
                if (!String.IsNullOrWhiteSpace(tdrForeCast["mandato"].ToString()))
                {
                    // Sets lcLocalCode and llCORE per item, overriding the value Fill_GroupHeader
                    // took from the first item.
                    Schema_Type(System.Convert.ToInt32(tdrForeCast["tipo"]));

                    if (!llMySql)
                    {
                        // Reads numefpro, numefe and estpro from the mandate row identified by
                        // client and line.
                        Dictionary<string, object> ldcRegistro = db.DB.SQLREGValor("MANDATOS", new string[2]{ "cliente","linia" }, new object[2] { tdrForeCast["cliente"], tdrForeCast["linia"] }, "COMUNES");
                        lnNumEfectosProcesados = System.Convert.ToInt32(ldcRegistro["numefpro"]) + 1;
                        lnNumEfectos = System.Convert.ToInt32(ldcRegistro["numefe"]);
                        llEstpro = System.Convert.ToBoolean(ldcRegistro["estpro"]);
                    }
                    else
                    {
                        lnNumEfectosProcesados = System.Convert.ToInt32(tdrForeCast["numefpro"]) + 1;
                        lnNumEfectos = System.Convert.ToInt32(tdrForeCast["numefe"]);
                        llEstpro = System.Convert.ToBoolean(tdrForeCast["estpro"]);
                    }

                    // For mandates that are not one-off, a bank change compared with the root
                    // original mandate forces a first debit (FRST), but only when that original is
                    // marked completed (estpro).
                    if (lnNumEfectos != 1)
                    {
                        lcIban = tdrForeCast["b_iban"].ToString().Trim() + tdrForeCast["b_cuentaiban"].ToString().Trim();
                        if (lcIban.Length > 7)
                        {
                            // Compares only the country code and the four characters after the
                            // check digits. For example "ES12" + "3456" + rest gives "ES3456". The
                            // Length > 7 test keeps Substring(4, 4) in range.
                            lcIban = lcIban.Substring(0, 2) + lcIban.Substring(4, 4);
                            lcMadeOriginal = tdrForeCast["mandatorig"].ToString().Trim();
                            if (!String.IsNullOrWhiteSpace(lcMadeOriginal))
                            {
                                ldtMadeOriginal = new DataTable();
                                // With llMySql set, the empty table stays in place, so the
                                // comparison is skipped.
                                if (!llMySql) ldtMadeOriginal = this._GetMandatoOriginal(lcMadeOriginal, Convert.ToString(tdrForeCast["cliente"]).Trim());
                                
                                if (ldtMadeOriginal.Rows.Count > 0 && System.Convert.ToBoolean(ldtMadeOriginal.Rows[0]["estpro"]))
                                {
                                    lcIbanOriginal = ldtMadeOriginal.Rows[0]["cli_iban"].ToString().Trim();
                                    if (lcIbanOriginal.Length > 7)
                                    {
                                        lcIbanOriginal = lcIbanOriginal.Substring(0, 2) + lcIbanOriginal.Substring(4, 4);
                                        // An ordinal, case-sensitive comparison. Any difference in
                                        // the bank part switches the item to FRST.
                                        if (String.Compare(lcIban, lcIbanOriginal) != 0)
                                        {
                                            lcSequenceType = "2-FRST";
                                        }
                                    }
                                }
                            }
                        }
                    }

					// Revisamos si el tipo de secuencia ha sido establecido con anterioridad
					// En este caso, la plantilla ya ha establecido un tipo de secuencia, no tiene que sobrescribirse
					if (String.IsNullOrWhiteSpace(lcSequenceType))
					{
                        // Example: numefe 3 with stored numefpro 2 gives processed 3, which equals
                        // the total, so FNAL. numefe 0 with stored numefpro 4 gives 5, so RCUR.
                        // The numeric prefixes make the payment groups sort OOFF, FRST, RCUR, FNAL
                        // in Generate_XML.
                        switch (lnNumEfectos)
                        {
                            case 0:
                                if (lnNumEfectosProcesados == 1)
                                {
                                    lcSequenceType = "2-FRST";
                                }
                                else
                                {
                                    lcSequenceType = "3-RCUR";
                                }
                                break;
                            case 1:
                                lcSequenceType = "1-OOFF";
                                break;
                            default:
                                if (lnNumEfectosProcesados == 1)
                                {
                                    lcSequenceType = "2-FRST";
                                }
                                else if (lnNumEfectosProcesados == lnNumEfectos)
                                {
                                    lcSequenceType = "4-FNAL";
                                }
                                else
                                {
                                    lcSequenceType = "3-RCUR";
                                }
                                break;
                        }
					}

                }
                else
                {
                    // Without a mandate, the item is always CORE and RCUR, whatever the first
                    // item's mandate type was.
                    llCORE = true;
                    lcLocalCode = "CORE";
                    lcSequenceType = "3-RCUR";
                }

				// Revisamos si el tipo de secuencia ha sido establecido con anterioridad
				// En este caso, la plantilla ha establecido manualmente un tipo de secuencia, sobrescribimos el valor
				if (Get_Template_Value(tcKey, "clsPaymentInfo", "Secuencia") == "RCUR") {
					// A template value of exactly "RCUR" overrides both the stored and the
					// computed sequence types.
					lcSequenceType = "3-RCUR";
				}

                // Fecha Cargo
                lcChargeDate = Format_Date((_EW_Use_Expiration_Date ? System.Convert.ToDateTime(tdrForeCast["vencim"]) : _EW_Date_Charge), "YYYY-MM-DD");

                // Le añadimos el tipo de secuencia, el local instrumento y la fecha de vencimiento
                lcKey = lcSequenceType + lcLocalCode + lcChargeDate;

                // Agrupamos los registros
                DataRow ldrPaymentTotal = null;
                // An existing group only accumulates. For example three RCUR CORE debits on the
                // same date for 10, 20 and 30 leave one payment row, with 3 transactions and 60 in
                // the aux row.
                ldrPaymentTotal = ldtPaymentAux.Rows.Find(lcKey);
                if (ldrPaymentTotal == null)
                {
                    // First item of a new group: it creates both the aux totals row and the
                    // payment-information row. Template values are read with the key of this first
                    // item only, so later items in the group cannot change them.
                    ldrWorkRow = ldtPaymentAux.NewRow();
                    ldrWorkRow["Ident"] = lcKey;
                    ldrWorkRow["NumberOfTransactions"] = 1;
                    ldrWorkRow["ControlSum"] = System.Convert.ToDouble(tdrForeCast["Importe"]);
                    ldtPaymentAux.Rows.Add(ldrWorkRow);

                    bool llBatchBooking = false;
                    string lcBatchBooking = this.Get_Template_Value(tcKey, "clsPaymentInfo", "IndicadorApunte").ToString().Trim();
                    // Only "si" in any letter case turns batch booking on. Any other text leaves
                    // it off.
                    if (!string.IsNullOrWhiteSpace(lcBatchBooking) && (lcBatchBooking.ToLower().Trim() == "si"))
                    {
                        llBatchBooking = true;
                    }

                    string lcPaymentCode = this.Get_Template_Value(tcKey, "clsPaymentInfo", "CodigoProposito").ToString();
                    string lcPurposeOwner = this.Get_Template_Value(tcKey, "clsPaymentInfo", "PropietarioSepa").ToString();
                    string lcChargeBearer = this.Get_Template_Value(tcKey, "clsPaymentInfo", "ClausulaGastos").ToString();
                    // SLEV is the default charge clause. Since the group's clause is never blank,
                    // Generate_XML never copies the per-debit clause.
                    if (string.IsNullOrWhiteSpace(lcChargeBearer))
                    {
                        lcChargeBearer = "SLEV";
                    }


                    ldrWorkRow = ldtPaymentInformation.NewRow();
                    // Counted before the row is added. Debits processed after this point use the
                    // new count in their instruction ids.
                    lnPaymentCount = lnPaymentCount + 1;
                    ldrWorkRow["PaymentMethod"] = "DD";
                    // A bool stored through the Int32 column. Generate_XML reads it back with
                    // Convert.ToBoolean.
                    ldrWorkRow["BatchBooking"] = llBatchBooking;
                    ldrWorkRow["PaymentCode"] = "";
                    ldrWorkRow["PaymentOwner"] = "SEPA";
                    ldrWorkRow["LocalInstrumentCode"] = lcLocalCode;
                    ldrWorkRow["LocalInstrumentOwner"] = "";
                    ldrWorkRow["SequenceType"] = lcSequenceType;
                    ldrWorkRow["PurposeCode"] = lcPaymentCode;
                    ldrWorkRow["PurposeOwner"] = lcPurposeOwner;
                    ldrWorkRow["RequestCollectionDate"] = lcChargeDate;
                    ldrWorkRow["CreditorName"] = ldtCompany.Rows[0]["nombre"].ToString().Trim();
                    ldrWorkRow["CreditorCountry"] = ldtCompany.Rows[0]["siglapais"].ToString().Trim();
                    ldrWorkRow["CreditorAddressLine"] = ldtCompany.Rows[0]["direccion"].ToString().Trim();
                    ldrWorkRow["CreditorAddressLine2"] = ldtCompany.Rows[0]["codpos"].ToString().Trim() + " " + ldtCompany.Rows[0]["poblacion"].ToString().Trim();
                    ldrWorkRow["CreditorCodPos"] = ldtCompany.Rows[0]["codpos"].ToString().Trim();
                    ldrWorkRow["CreditorPoblacion"] = ldtCompany.Rows[0]["poblacion"].ToString().Trim();
                    ldrWorkRow["CreditorAccountIBAN"] = ldtRemittanceBank.Rows[0]["iban"].ToString().Trim() + ldtRemittanceBank.Rows[0]["cuentaiban"].ToString().Trim();
                    ldrWorkRow["CreditorAgentBIC"] = ldtRemittanceBank.Rows[0]["swift"].ToString().Trim();
                    ldrWorkRow["ChargeBearer"] = lcChargeBearer;
                    // Copies the header Identification, which Fill_Structures leaves empty.
                    // Generate_XML attaches the bank-based identification object separately.
                    ldrWorkRow["CredSchIdentOtherId"] = ldtGroupHeader.Rows[0]["identification"].ToString();
                    ldrWorkRow["CredSchIdentOtherOwner"] = "SEPA";

                    ldtPaymentInformation.Rows.Add(ldrWorkRow);
                }
                else
                {
                    // Convert.ToInt32 is enough for the count. ControlSum adds amounts as double,
                    // so the sum can pick up binary rounding residue.
                    ldrPaymentTotal["NumberOfTransactions"] = System.Convert.ToInt32(ldrPaymentTotal["NumberOfTransactions"]) + 1;
                    ldrPaymentTotal["ControlSum"] = System.Convert.ToDouble(ldrPaymentTotal["ControlSum"]) + System.Convert.ToDouble(tdrForeCast["Importe"]);
                }


                // Only when the item had no stored sequence type: the computed one is saved, so
                // the next generation reuses it instead of recomputing it from the counters.
                if (llResult && !llMySql)
                {
                    lcSql = "UPDATE " + db.DB.SQLDatabase("COMUNES", "PREVI_CL") + " " + "SET tipade19 = " + db.DB.SQLString(lcSequenceType) + " " + "WHERE empresa = " + db.DB.SQLString((tdrForeCast["empresa"])) + " and periodo = " + db.DB.SQLString((tdrForeCast["periodo"])) + " and factura = " + db.DB.SQLString((tdrForeCast["factura"])) + " and orden = " + db.DB.SQLString((tdrForeCast["orden"])) + " and impagado = " + db.DB.SQLString((tdrForeCast["impagado"])) + " and pendiente = " + db.DB.SQLString((tdrForeCast["pendiente"]));
                    if (!db.DB.SQLExec(lcSql))
                    {
                        _Error_Message = db.DB.Error_Message;
                        return false;
                    }

                }

                // Advances the mandate's processed counter only for items without a stored
                // sequence type and mandates not yet completed. Rerunning a remittance therefore
                // does not count the same effects twice.
                if (!llEstpro & llShipping && !llMySql)
                {
                    lcSql = "UPDATE " + db.DB.SQLDatabase("COMUNES", "MANDATOS") + " SET numefpro = " + db.DB.SQLString(lnNumEfectosProcesados) + " ";
                    // Reaching the total closes the mandate: estpro is set and fecha_fin takes the
                    // remittance date, or the server date when REMESA has no row or an empty date.
                    if (lnNumEfectosProcesados == lnNumEfectos)
                    {
                        DataTable ldtRem = new DataTable();
                        string lcDate="";
                        string lcSqlRem = "SELECT fecha FROM "+ db.DB.SQLDatabase("REMESA") + " WHERE empresa= "+ db.DB.SQLString(_EW_Company) + " AND numero = "+ db.DB.SQLString(_EW_Remittance_Number);
                        if (db.DB.SQLExec(lcSqlRem, ref ldtRem) && ldtRem!=null && ldtRem.Rows.Count>0) {
                            lcDate = ldtRem.Rows[0]["fecha"].ToString().Trim();
                        }
                        if (string.IsNullOrWhiteSpace(lcDate)) {
                            lcDate = db.DB.SQLGetDate().ToString().Trim();
                        }
                        lcSql += ", estpro = " + db.DB.SQLTrue() + ", fecha_fin = " + db.DB.SQLString(lcDate) + " ";
                    }
                    lcSql += "WHERE cliente = " + db.DB.SQLString((tdrForeCast["cliente"])) + " and linia = " + db.DB.SQLString((tdrForeCast["linia"]));
                    if (!db.DB.SQLExec(lcSql))
                    {
                        _Error_Message = db.DB.Error_Message;
                        return false;
                    }
                }
            }
            else
            {
                // Generamos el registro cabecera en la primera pasada
                if (tnRow == 1)
                {
                    // Built from the first item only. Every later transfer just adds one to the
                    // count and its amount to the sum.
                    lnNumberOfTransactions = 1;
                    lnControlSum = System.Convert.ToDecimal(tdrForeCast["importe"]);

                    bool llBatchBooking = false;
                    // Transfers read their own template fields (IndicadorApunteTr,
                    // ClausulaGastosTRF, and so on), with the same "si" rule for batch booking.
                    // There is no SLEV default here.
                    string lcBatchBooking = this.Get_Template_Value(tcKey, "clsPaymentInfo", "IndicadorApunteTr").ToString().Trim();
                    if (!string.IsNullOrWhiteSpace(lcBatchBooking) && (lcBatchBooking.ToLower().Trim() == "si"))
                    {
                        llBatchBooking = true;
                    }

                    string lcPaymentMethod = this.Get_Template_Value(tcKey, "clsPaymentInfo", "MetodoPago").ToString();
                    string lcInstructionPriority = this.Get_Template_Value(tcKey, "clsPaymentInfo", "PrioridadPago").ToString();
                    string lcInstPriorLocalInstrumentCode = this.Get_Template_Value(tcKey, "clsPaymentInfo", "CodigoLocal").ToString();
                    string lcInstPriorLocalInstrumentOwner = this.Get_Template_Value(tcKey, "clsPaymentInfo", "PropietarioLocal").ToString();
                    string lcCategoryPurposeCode = this.Get_Template_Value(tcKey, "clsPaymentInfo", "TipoTransferencia").ToString();
                    string lcCategoryPurposeOwner = this.Get_Template_Value(tcKey, "clsPaymentInfo", "PropietarioTransferencia").ToString();
                    string lcChargeBearer = this.Get_Template_Value(tcKey, "clsPaymentInfo", "ClausulaGastosTRF").ToString();

                    ldrWorkRow = ldtPaymentInformation.NewRow();
                    lnPaymentCount = lnPaymentCount + 1;
                    ldrWorkRow["PaymentMethod"] = lcPaymentMethod;
                    ldrWorkRow["BatchBooking"] = llBatchBooking;
                    ldrWorkRow["InstructionPriority"] = lcInstructionPriority;
                    ldrWorkRow["InstPriorityCode"] = "";
                    ldrWorkRow["InstPriorityOwner"] = "SEPA";
                    ldrWorkRow["InstPriorLocalInstrumentCode"] = lcInstPriorLocalInstrumentCode;
                    ldrWorkRow["InstPriorLocalInstrumentOwner"] = lcInstPriorLocalInstrumentOwner;
                    ldrWorkRow["CategoryPurposeCode"] = lcCategoryPurposeCode;
                    ldrWorkRow["CategoryPurposeOwner"] = lcCategoryPurposeOwner;
                    // The requested execution date is always _EW_Date_Charge. Due dates never
                    // split transfers into separate blocks.
                    ldrWorkRow["RequestedExecutionDate"] = this.Format_Date(_EW_Date_Charge, "YYYY-MM-DD");
                    ldrWorkRow["DebtorName"] = ldtCompany.Rows[0]["nombre"].ToString().Trim();
                    ldrWorkRow["DebtorCountry"] = ldtCompany.Rows[0]["siglapais"].ToString().Trim();
                    ldrWorkRow["DebtorAddressLine"] = ldtCompany.Rows[0]["direccion"].ToString().Trim();
                    ldrWorkRow["DebtorAddressLine2"] = ldtCompany.Rows[0]["codpos"].ToString().Trim() + " " + ldtCompany.Rows[0]["poblacion"].ToString().Trim();
                    ldrWorkRow["DebtorCodPos"] = ldtCompany.Rows[0]["codpos"].ToString().Trim();
                    ldrWorkRow["DebtorPoblacion"] = ldtCompany.Rows[0]["poblacion"].ToString().Trim();
                    // The company is the debtor here: a PJ cif carries the bank swift and the
                    // identification, otherwise the birth and other-identification columns are
                    // filled with blanks.
                    string lcPartyIdentification = PartyIdentification(ldtCompany.Rows[0]["cif"].ToString().Trim());
                    ldrWorkRow["DebtorInitiatingPartyId"] = lcPartyIdentification;
                    if (lcPartyIdentification == "PJ")
                    {
                        ldrWorkRow["DebtorBIC"] = ldtRemittanceBank.Rows[0]["swift"].ToString().Trim();
                        ldrWorkRow["DebIdentOthIdentification"] = tcIdentification;
                        ldrWorkRow["DebIdentOthCode"] = "";
                        ldrWorkRow["DebIdentOthOwner"] = "SEPA";
                        ldrWorkRow["DebIdentOthIssuer"] = "ISO";
                    }
                    else
                    {
                        ldrWorkRow["DebtorDateOfBirth"] = DBNull.Value;
                        ldrWorkRow["DebtorProvince"] = "";
                        ldrWorkRow["DebtorCityOfBirth"] = "";
                        ldrWorkRow["DebtorCountryOfBirth"] = "";
                        ldrWorkRow["DebtorOtherIdent"] = tcIdentification;
                        ldrWorkRow["DebtorOtherCode"] = "";
                        ldrWorkRow["DebtorOtherOwner"] = "SEPA";
                        ldrWorkRow["DebtorOtherIssuer"] = "ISO";
                    }
                    ldrWorkRow["DebtorAccountIBAN"] = ldtRemittanceBank.Rows[0]["iban"].ToString().Trim() + ldtRemittanceBank.Rows[0]["cuentaiban"].ToString().Trim();
                    ldrWorkRow["DebtorAgentBIC"] = ldtRemittanceBank.Rows[0]["swift"].ToString().Trim();
                    ldrWorkRow["DebtorAgentChargeBearer"] = lcChargeBearer;
                    ldtPaymentInformation.Rows.Add(ldrWorkRow);
                }
                else
                {
                    // Decimal accumulation, unlike the double sums of the debit groups.
                    lnNumberOfTransactions = lnNumberOfTransactions + 1;
                    lnControlSum += System.Convert.ToDecimal(tdrForeCast["importe"]);
                }
            }

            return true;

        }

        /// <summary>
        /// Adds one transaction row for the item. Debits copy the shared sequence type, local code
        /// and charge date set for this item by Fill_PaymentInformation, so both must run as a pair
        /// in that order. Transfers take their codes from the template. Always returns true.
        /// </summary>
        private bool Fill_DirectDebit(DataRow tdrForeCast, string tcKey, string tcEndToEndIdentification, int tnRow)
        {

            DataTable ldtMadeOriginal = new DataTable();
            string lcIdInstruccion = "", lcMadeType = "", lcMadeOriginal = "", lcIban = "", lcIbanOriginal = "";
            string lcIbanEmpresa = "", lcNumBank = "", lcPurposeCode = "", lcCurrency="";
            DataRow ldrWorkRow;

            // DirectDebit
            if (_SEPA_Type == GenerationTypeEnum.Adeudos)
            {
                // Si en la plantilla no se ha indicado un identificador de certificado de instrucción, se genera uno a partir
                // de la fecha
                lcIdInstruccion = Get_Template_Value(tcKey, "clsDirectDebit", "IdInstruccion").ToString();
                if (String.IsNullOrWhiteSpace(lcIdInstruccion))
                {
                    // Generated when the template has none: the first Math.Min(18, length) - 1
                    // characters of the file name, then a 14-digit timestamp, then the payment
                    // count padded to 3. For example file "REMESA_ABC" gives "REMESA_AB" +
                    // timestamp + "001".
                    lcIdInstruccion = lcFile.Trim().Substring(0, Math.Min(18, lcFile.Trim().Length) - 1) + this.Format_Date(_EW_Presentation_Date, "YYYYMMDDhhmmss") + lnPaymentCount.ToString().PadLeft(3, '0');
                }

                // Obtenemos los datos del propósito del adeudo
                lcPurposeCode = Get_Template_Value(tcKey, "clsDirectDebit", "CodigoPropositoAdeudo").ToString();

                ldrWorkRow = ldtDirectDebit.NewRow();
                ldrWorkRow["InstructionIdentification"] = lcIdInstruccion;
                ldrWorkRow["EndToEndIdentification"] = tcEndToEndIdentification;
                ldrWorkRow["InstructedAmount"] = System.Convert.ToDouble(tdrForeCast["importe"]);
                // Normalises the currency, turning "€" into "EUR" and upper-casing anything else.
                lcCurrency = this.Verify_Currency(tdrForeCast["sigladiv"].ToString().Trim());
				ldrWorkRow["InstructedAmountCcy"] = lcCurrency;
                ldrWorkRow["ChargeBearer"] = "";
                // Stays false unless the original mandate lookup below finds a row.
                ldrWorkRow["AmendmentIndicator"] = false;

                lcMadeType = tdrForeCast["mandato"].ToString().Trim();
                lcMadeOriginal = tdrForeCast["mandatorig"].ToString().Trim();
                if (String.IsNullOrWhiteSpace(lcMadeType))
                {
                    // Without a mandate, the client code serves as the mandate id and the fixed
                    // ldtDateWithoutSign as the signature date.
                    ldrWorkRow["MandateIdentification"] = tdrForeCast["cliente"].ToString().Trim();
                    ldrWorkRow["DateOfSignature"] = ldtDateWithoutSign;
                }
                else
                {
                    ldrWorkRow["MandateIdentification"] = lcMadeType;
                    // A blank signature date leaves the cell null, and Generate_XML then skips
                    // DateOfSignature.
                    if (!String.IsNullOrWhiteSpace(tdrForeCast["fecha_fir"].ToString()))
                    {
                        ldrWorkRow["DateOfSignature"] = System.Convert.ToDateTime(tdrForeCast["fecha_fir"]);
                    }

                    // Comprobamos si el mandato es una modificación
                    if (!String.IsNullOrWhiteSpace(lcMadeOriginal) && (lcMadeType != lcMadeOriginal))
                    {
                        // Walks the mandate chain back to its root. With llMySql set, the empty
                        // table means no amendment is reported.
                        if (!llMySql) ldtMadeOriginal = this._GetMandatoOriginal(lcMadeOriginal, Convert.ToString(tdrForeCast["cliente"]).Trim());
                        if (ldtMadeOriginal.Rows.Count > 0)
                        {
                            // The amendment carries the id written on the due item (mandatorig),
                            // not the root id found by the lookup.
                            ldrWorkRow["AmendmentIndicator"] = true;
                            ldrWorkRow["OriginalMandateIdentification"] = lcMadeOriginal;

                            // Comprobamos si ha habido cambios en el nombre del creditor
                            if (ldrWorkRow["OrigCredSchIdentName"].ToString().Trim() != ldtMadeOriginal.Rows[0]["cli_nomb"].ToString().Trim())
                            {
                                // The cell starts empty, so the root mandate's non-blank client
                                // name is always copied.
                                ldrWorkRow["OrigCredSchIdentName"] = ldtMadeOriginal.Rows[0]["cli_nomb"].ToString().Trim();
                            }

                            // The original creditor identification is the header Identification,
                            // which is empty as filled by Fill_Structures.
                            ldrWorkRow["OrigCredSchIdOtherIdent"] = ldtGroupHeader.Rows[0]["identification"].ToString().Trim();
                            ldrWorkRow["OrigCredSchIdOtherOwner"] = "SEPA";

                            // Comprobamos si ha habido un cambio en la cuenta bancaria
                            lcIbanEmpresa = Convert.ToString(ldtMadeOriginal.Rows[0]["cli_iban"]).Trim();
                            lcIban = tdrForeCast["cli_iban"].ToString().Trim();
                            // * El código de la entidad de ambas cuentas es distinto, y el código SMNDA es null: error
                            // * El contenido de las cuentas anterior y posterior es distinto: el de la posterior sustituye al de la anterior
                            // En este caso, se compara el contenido de ambas cuentas
                            lcIbanOriginal = lcIbanEmpresa;
                            // Both IBANs need at least 8 characters. Otherwise no account-change
                            // element is set at all.
                            if (lcIban.Length > 7 && lcIbanOriginal.Length > 7)
                            {
                                // lcMadeOriginal is reused here to hold the original's bank part,
                                // country plus the four characters after the check digits, for
                                // comparison with lcNumBank.
                                lcNumBank = lcIban.Substring(0, 2) + lcIban.Substring(4, 4);
                                lcMadeOriginal = lcIbanOriginal.Substring(0, 2) + lcIbanOriginal.Substring(4, 4);

								// Comprobamos si esta entidad admite el código SMNDA en caso de cambio de banco
								if (Get_Template_Value(tcKey, "clsDirectDebit", "SMNDAMismaEntidad") == "")
								{
									// Si son distintos, se rellena el código SMNDA
									if (string.Compare(lcNumBank, lcMadeOriginal) != 0)
										ldrWorkRow["OriDebtAgOthIdentification"] = "SMNDA";
									else if (string.Compare(lcIban, lcIbanEmpresa) != 0)
										ldrWorkRow["OriginalDebtorAccountIBAN"] = lcIbanEmpresa;
								}
								else {
									// Comprobamos si se ha realizado un cambio en la cuenta bancaria
									if (System.Convert.ToString(tdrForeCast["cli_iban"]).Trim() != lcIbanEmpresa) {
										// En caso de ser cuentas de la misma entidad bancaria
										if (lcNumBank == lcMadeOriginal)
										{
											// Si de admite el código SMNDA y el acreedor lo quiere utilizar
											if (Get_Template_Value(tcKey, "clsDirectDebit", "SMNDAMismaEntidad") == "SI")
											{
												// Same bank, new account, and the template value
												// "SI": the account change is flagged with SMNDA
												// instead of sending the old IBAN.
												ldrWorkRow["OriDebtAcctOthIdentification"] = "SMNDA";
											}
											// Si no (por defecto), se informa la cuenta original y el BIC
											else
											{
												// Same bank without "SI": the old IBAN and the
												// original mandate's BIC are sent.
												ldrWorkRow["OriginalDebtorAccountIBAN"] = lcIbanEmpresa;
												ldrWorkRow["OrgnlDbtrAgtBIC"] = Convert.ToString(ldtMadeOriginal.Rows[0]["cli_bic"]).Trim();
											}
										}
										// Si no son distintas, se informa la cuenta original y el BIC
										else
										{
											// A different bank with a non-empty template value:
											// SMNDA goes in the account element, whereas an empty
											// template puts it in the agent element.
											ldrWorkRow["OriDebtAcctOthIdentification"] = "SMNDA";
										}
									}
									// Si no se ha modificado el IBAN, se informa el BIC (por defecto)
									else
									{
										// Unchanged IBAN: only the original BIC is sent.
										ldrWorkRow["OrgnlDbtrAgtBIC"] = Convert.ToString(ldtMadeOriginal.Rows[0]["cli_bic"]).Trim();
									}
								}
							}
						}
					}
				}
                ldrWorkRow["ElectronicSignature"] = "";
                ldrWorkRow["CredSchdentOthIdentification"] = "";
                ldrWorkRow["CredSchdentOthOwner"] = "";
                // The debtor agent BIC is the item's bank swift, after the item bank and first
                // bank fallback done in Obtain_Data.
                ldrWorkRow["DebtorAgentBIC"] = tdrForeCast["b_swift"].ToString().Trim();
                ldrWorkRow["DebtorName"] = tdrForeCast["nombre"].ToString().Trim();
                ldrWorkRow["DebtorCountry"] = tdrForeCast["clisiglapa"].ToString().Trim();
                ldrWorkRow["DebtorAddressLine"] = tdrForeCast["direccion"].ToString().Trim();
                ldrWorkRow["DebtorAddressLine2"] = tdrForeCast["codpost"].ToString().Trim() + " " + tdrForeCast["poblacion"].ToString().Trim();
                ldrWorkRow["DebtorCodPos"] = tdrForeCast["codpost"].ToString().Trim();
                ldrWorkRow["DebtorPoblacion"] = tdrForeCast["poblacion"].ToString().Trim();
                // Classified by the client's cif. PJ fills BIC, owner and issuer; PF fills blank
                // birth fields. Both keep the cif as the other identification.
                ldrWorkRow["DebtorInitiatingPartyId"] = PartyIdentification(tdrForeCast["cif"].ToString().Trim());

                if (ldrWorkRow["DebtorInitiatingPartyId"].ToString().Trim() == "PJ")
                {
                    ldrWorkRow["DebtorBIC"] = tdrForeCast["b_swift"].ToString().Trim();
                    ldrWorkRow["DebIdentOthIdentification"] = tdrForeCast["cif"].ToString().Trim();
                    ldrWorkRow["DebIdentOthCode"] = "";
                    ldrWorkRow["DebIdentOthOwner"] = "SEPA";
                    ldrWorkRow["DebIdentOthIssuer"] = "ISO";
                }
                else
                {
                    ldrWorkRow["DebtorDateOfBirth"] = DBNull.Value;
                    ldrWorkRow["DebtorProvince"] = "";
                    ldrWorkRow["DebtorCityOfBirth"] = "";
                    ldrWorkRow["DebtorCountryOfBirth"] = "";
                    ldrWorkRow["DebIdentOthIdentification"] = tdrForeCast["cif"].ToString().Trim();
                }
                // The full debtor IBAN joins the two bank columns (iban and cuentaiban).
                ldrWorkRow["DebtorIBAN"] = tdrForeCast["b_iban"].ToString().Trim() + tdrForeCast["b_cuentaiban"].ToString().Trim();
                // No ultimate debtor is ever sent, except for the purpose code, which comes from
                // the template.
                ldrWorkRow["UltimateDebtorName"] = DBNull.Value;
                ldrWorkRow["UltimateInitiatingPartyId"] = DBNull.Value;
                ldrWorkRow["UltimateDebtorBIC"] = DBNull.Value;
                ldrWorkRow["UltimateDebtorIdentification"] = DBNull.Value;
                ldrWorkRow["UltimateDebtorCode"] = DBNull.Value;
                ldrWorkRow["UltimateDebtorOwner"] = DBNull.Value;
                ldrWorkRow["UltimateDebtorIssuer"] = DBNull.Value;
                ldrWorkRow["UltDebtorDateOfBirth"] = DBNull.Value;
                ldrWorkRow["UltDebtorProvince"] = DBNull.Value;
                ldrWorkRow["UltDebtorCityOfBirth"] = DBNull.Value;
                ldrWorkRow["UltDebtorCountryOfBirth"] = DBNull.Value;
                ldrWorkRow["UltDebtorOtherIdentification"] = DBNull.Value;
                ldrWorkRow["UltDebtorOtherCode"] = DBNull.Value;
                ldrWorkRow["UltDebtorOtherOwner"] = DBNull.Value;
                ldrWorkRow["UltDebtorOtherIssuer"] = DBNull.Value;
                ldrWorkRow["UltDebtorPurposeCode"] = lcPurposeCode;
                // These three values must equal the group's values exactly, because Generate_XML
                // finds this row by filtering on them.
                ldrWorkRow["SequenceType"] = lcSequenceType;
                ldrWorkRow["LocalInstrumentCode"] = lcLocalCode;
                ldrWorkRow["RequestCollectionDate"] = lcChargeDate;
                ldtDirectDebit.Rows.Add(ldrWorkRow);
            }
            // CreditTransfer
            else
            {
                // Transfer ids follow the same pattern as debit ids. Since lnPaymentCount stays 1
                // for transfers, every generated id ends in "001" and differs only by timestamp.
                lcIdInstruccion = Get_Template_Value(tcKey, "clsTransfer", "IdInstruccionTr").ToString();
                if (string.IsNullOrWhiteSpace(lcIdInstruccion))
                {
                    lcIdInstruccion = lcFile.Trim().Substring(0, Math.Min(18, lcFile.Trim().Length) - 1) + this.Format_Date(_EW_Presentation_Date, "YYYYMMDDhhmmss") + lnPaymentCount.ToString().PadLeft(3, '0');
                }

                // Obtenemos los datos del detalle de la operación
                string lcTransferInstPriority = Get_Template_Value(tcKey, "clsTransfer", "PrioridadPagoInd").ToString();
                // This value is read but not placed in any column.
                string lcCheck = Get_Template_Value(tcKey, "clsTransfer", "Cheque").ToString();
                string lcDeliveryMethodCode = Get_Template_Value(tcKey, "clsTransfer", "CodigoFormaEntrega").ToString();
                string lcChequeInstructionPriority = Get_Template_Value(tcKey, "clsTransfer", "PrioridadCheque").ToString();
                string lcChequeType = Get_Template_Value(tcKey, "clsTransfer", "TipoCheque").ToString();
                string lcTypeOfDocument = Get_Template_Value(tcKey, "clsTransfer", "TipoDocumento").ToString();
                string lcCrossedDocument = Get_Template_Value(tcKey, "clsTransfer", "DocumentoCruzado").ToString();
                string lcLetterEmisision = Get_Template_Value(tcKey, "clsTransfer", "EmisionCarta").ToString();
                string lcPaymentCode = Get_Template_Value(tcKey, "clsTransfer", "CodigoTransferencia").ToString();
                string lcCategoryPurposeCode = Get_Template_Value(tcKey, "clsTransfer", "TipoTransferenciaTRF").ToString();
                lcPurposeCode = Get_Template_Value(tcKey, "clsTransfer", "CodigoPropositoTRF").ToString();
                string lcInstrCodeTransfer = Get_Template_Value(tcKey, "clsTransfer", "CodigoLocalTr").ToString();
                string lcInstrOwnerTransfer = Get_Template_Value(tcKey, "clsTransfer", "PropietarioLocalTr").ToString();
                
                ldrWorkRow = ldtTransfer.NewRow();
                ldrWorkRow["InstructionIdentification"] = lcIdInstruccion;
                ldrWorkRow["EndToEndIdentification"] = tcEndToEndIdentification;
                ldrWorkRow["TransferInstPriority"] = lcTransferInstPriority;
                ldrWorkRow["PaymentCode"] = lcPaymentCode;
                ldrWorkRow["LocalInstrumentCode"] = lcInstrCodeTransfer;
                ldrWorkRow["LocalInstrumentOwner"] = lcInstrOwnerTransfer;
                ldrWorkRow["CategoryPurposeCode"] = lcCategoryPurposeCode;
                ldrWorkRow["InstructedAmount"] = System.Convert.ToDouble(tdrForeCast["importe"]);
                lcCurrency = this.Verify_Currency(tdrForeCast["sigladiv"].ToString().Trim());
                ldrWorkRow["InstructedAmountCcy"] = lcCurrency;
                ldrWorkRow["ChargeBearer"] = "";
                ldrWorkRow["CreditorAgentBIC"] = tdrForeCast["b_swift"].ToString().Trim();
                ldrWorkRow["CreditorName"] = tdrForeCast["nombre"].ToString().Trim();
                ldrWorkRow["CreditorCountry"] = tdrForeCast["prosiglapa"].ToString().Trim();
                ldrWorkRow["CreditorAddressLine"] = tdrForeCast["direccion"].ToString().Trim();
                ldrWorkRow["CreditorAddressLine2"] = tdrForeCast["codpost"].ToString().Trim() + " " + tdrForeCast["poblacion"].ToString().Trim();
                ldrWorkRow["CreditorCodPos"] = tdrForeCast["codpost"].ToString().Trim();
                ldrWorkRow["CreditorPoblacion"] = tdrForeCast["poblacion"].ToString().Trim();
                ldrWorkRow["CreditorBIC"] = tdrForeCast["b_swift"].ToString().Trim();
                ldrWorkRow["CreditorOtherId"] = tdrForeCast["cif"].ToString().Trim();
                ldrWorkRow["CreditorOtherCode"] = "";
                ldrWorkRow["CreditorOtherOwner"] = "SEPA";
                ldrWorkRow["CreditorOtherIssuer"] = "ISO";
                ldrWorkRow["CreditorBirthDate"] = DBNull.Value;
                ldrWorkRow["CreditorBirthProvince"] = "";
                ldrWorkRow["CreditorBirthCity"] = "";
                ldrWorkRow["CreditorBirthCountry"] = "";
                ldrWorkRow["CreditorAccountIBAN"] = tdrForeCast["b_iban"].ToString().Trim() + tdrForeCast["b_cuentaiban"].ToString().Trim();
                ldrWorkRow["PurposeCode"] = lcPurposeCode;

                // Cheque fields are filled only for cheque remittances. PrintLocation joins
                // document type, crossed flag and letter emission without separators.
                if (_EW_Remittance_Type == TransferTypeEnum.Cheques)
                {
                    ldrWorkRow["ChequeType"] = lcChequeType;
                    ldrWorkRow["DeliveryMethodCode"] = lcDeliveryMethodCode;
                    ldrWorkRow["ChequeInstructionPriority"] = lcChequeInstructionPriority;
                    ldrWorkRow["PrintLocation"] = lcTypeOfDocument + lcCrossedDocument + lcLetterEmisision;
                }

                // Duplicates the cif so Generate_XML can classify the payee.
                ldrWorkRow["CifZallavia"] = tdrForeCast["cif"].ToString().Trim();

                ldtTransfer.Rows.Add(ldrWorkRow);
            }
            return true;
        }

        /// <summary>
        /// Loads all mandates of the client and resolves the chain from the given mandate. Errors
        /// from SQLExec are not checked, so a failed query simply yields an empty table.
        /// </summary>
        private DataTable _GetMandatoOriginal(string tcMandateOri, string tcCliente)
        {
            DataTable ldtMadeOri = new DataTable();

            db.DB.SQLExec("SELECT m.* " + "FROM " + db.DB.SQLDatabase("COMUNES", "MANDATOS") + " m " + "WHERE m.cliente = " + db.DB.SQLString(tcCliente), ref ldtMadeOri);

            return _FindMandato(tcMandateOri, ldtMadeOri);
        }

        /// <summary>
        /// Follows MANDATORIG links until it reaches a mandate whose origin is empty or itself
        /// (case-insensitive), and returns a one-row clone holding that mandate. For example M3
        /// pointing to M2, M2 pointing to M1, and M1 with no origin returns M1. An id not found
        /// anywhere in the chain returns an empty table.
        /// </summary>
        private DataTable _FindMandato(string tcMandateOri, DataTable tdtMandOri)
        {
            // Only the first matching row is followed, so duplicate mandate ids do not change the
            // result.
            DataRow[] ldrAux = tdtMandOri.Select(string.Format("MANDATO = '{0}'", tcMandateOri));
            DataTable ldtMadeOritem = new DataTable();

            if (ldrAux.Length > 0)
            {
                string lcMandOri = Convert.ToString(ldrAux[0]["MANDATORIG"]).Trim();

                // Comprobamos si el mandato anterior es el propio origen o hay que buscar el primer mandato
                if (string.IsNullOrEmpty(lcMandOri) || string.Compare(tcMandateOri, lcMandOri, true) == 0)
                {
                    // Clone copies only the schema. ImportRow then adds the row, so the result has
                    // the same columns as MANDATOS.
                    ldtMadeOritem = tdtMandOri.Clone();
                    ldtMadeOritem.ImportRow(ldrAux[0]);
                }
                else
                {
                    return _FindMandato(lcMandOri, tdtMandOri);
                }
            }

            // Empty when the id was not found, and callers test Rows.Count for that case.
            return ldtMadeOritem;
        }

        private bool Fill_RegulatoryReporting(DataRow tdrForeCast, string tcKey, string tcEndToEndIdentification, int tnRow)
        {
            return true;
        }

        /// <summary>
        /// Reads concept values from the template for the item and adds at most one concept row
        /// keyed by end-to-end id. When every relevant value is blank no row is added, and
        /// Generate_XML then sends no remittance information for that transaction. Always returns
        /// true.
        /// </summary>
        private bool Fill_Concept(DataRow tdrForeCast, string tcKey, string tcEndToEndIdentification, int tnRow)
        {

            DataRow ldrWorkRow;

            // Remittance Information
            if (_SEPA_Type == GenerationTypeEnum.Adeudos)
            {
                string lcUnstructured = Get_Template_Value(tcKey, "clsConcept", "NoEstructurado").ToString();
                string lcCode = Get_Template_Value(tcKey, "clsConcept", "CodigoConceptoSEPA").ToString();
                string lcIssuer = Get_Template_Value(tcKey, "clsConcept", "EmisorConcepto").ToString();
                string lcReference = Get_Template_Value(tcKey, "clsConcept", "ReferenciaConcepto").ToString();
                // The structured code alone is not enough for a row: an unstructured text, an
                // issuer or a reference must be present.
                if (string.IsNullOrWhiteSpace(lcUnstructured) && (string.IsNullOrWhiteSpace(lcIssuer)) && (string.IsNullOrWhiteSpace(lcReference)))
                {
                    return true;
                }

                ldrWorkRow = ldtConcept.NewRow();
                // Unstructured text wins, and structured values are ignored when both are set.
                if (!String.IsNullOrWhiteSpace(lcUnstructured))
                {
                    // Información no estructurada
                    ldrWorkRow["RemittanceInformation"] = "NEST";
                    ldrWorkRow["RemittanceInformationUnstructured"] = lcUnstructured;
                }
                else
                {
                    // Información estructurada
                    ldrWorkRow["RemittanceInformation"] = "EST";
                    ldrWorkRow["RemittanceInfStructuredCode"] = lcCode;
                    ldrWorkRow["RemittanceInfStructuredIssuer"] = lcIssuer;
                    ldrWorkRow["RemittanceInfStructuredReference"] = lcReference;
                }
                ldrWorkRow["EndToEndIdentification"] = tcEndToEndIdentification;
                ldtConcept.Rows.Add(ldrWorkRow);
            }
            else
            {

                // The payment method comes from the clsPaymentInfo template group. "CHK" selects
                // the four concept lines.
                string lcPaymentCode = Get_Template_Value(tcKey, "clsPaymentInfo", "MetodoPago").ToString();
                string lcRemittanceInformationUnstructured = Get_Template_Value(tcKey, "clsConcept", "Concepto1").ToString();
                string lcRemittanceInformationUnstructured2 = Get_Template_Value(tcKey, "clsConcept", "Concepto2").ToString();
                string lcRemittanceInformationUnstructured3 = Get_Template_Value(tcKey, "clsConcept", "Concepto3").ToString();
                string lcRemittanceInformationUnstructured4 = Get_Template_Value(tcKey, "clsConcept", "Concepto4").ToString();
                string lcUnstructured = Get_Template_Value(tcKey, "clsConcept", "NoEstructurado").ToString();
                string lcCode = Get_Template_Value(tcKey, "clsConcept", "CodigoConceptoSEPA").ToString();
                string lcIssuer = Get_Template_Value(tcKey, "clsConcept", "EmisorConcepto").ToString();
                string lcReference = Get_Template_Value(tcKey, "clsConcept", "ReferenciaConcepto").ToString();

                // Skipped only when all seven values are blank. As with debits, the structured
                // code alone does not count.
                if (string.IsNullOrWhiteSpace(lcRemittanceInformationUnstructured) && string.IsNullOrWhiteSpace(lcRemittanceInformationUnstructured2) && string.IsNullOrWhiteSpace(lcRemittanceInformationUnstructured3) && string.IsNullOrWhiteSpace(lcRemittanceInformationUnstructured4) && string.IsNullOrWhiteSpace(lcUnstructured) && (string.IsNullOrWhiteSpace(lcIssuer)) && (string.IsNullOrWhiteSpace(lcReference)))
                {
                    return true;
                }
                ldrWorkRow = ldtConcept.NewRow();
                // Cheques always take the four Concepto lines, even blank ones, and ignore the
                // other values.
                if (lcPaymentCode == "CHK")
                {
                    // Información no estructurada
                    ldrWorkRow["RemittanceInformation"] = "NEST";
                    ldrWorkRow["RemittanceInformationUnstructured"] = lcRemittanceInformationUnstructured;
                    ldrWorkRow["RemittanceInformationUnstructured2"] = lcRemittanceInformationUnstructured2;
                    ldrWorkRow["RemittanceInformationUnstructured3"] = lcRemittanceInformationUnstructured3;
                    ldrWorkRow["RemittanceInformationUnstructured4"] = lcRemittanceInformationUnstructured4;
                }
                else if (!String.IsNullOrWhiteSpace(lcUnstructured))
                {
                    // Información no estructurada
                    ldrWorkRow["RemittanceInformation"] = "NEST";
                    ldrWorkRow["RemittanceInformationUnstructured"] = lcUnstructured;
                }
                else if (string.IsNullOrWhiteSpace(lcIssuer) && (string.IsNullOrWhiteSpace(lcReference)))
                {
                    // Reached when, for example, only the structured code is set: the row is
                    // marked NEST with no text, and Generate_XML adds no unstructured line for it.
                    ldrWorkRow["RemittanceInformation"] = "NEST";
                }
                else
                {
                    // Información estructurada
                    ldrWorkRow["RemittanceInformation"] = "EST";
                    ldrWorkRow["RemittanceInfStructuredCode"] = lcCode;
                    ldrWorkRow["RemittanceInfStructuredIssuer"] = lcIssuer;
                    ldrWorkRow["RemittanceInfStructuredReference"] = lcReference;
                }
                ldrWorkRow["EndToEndIdentification"] = tcEndToEndIdentification;
                ldtConcept.Rows.Add(ldrWorkRow);
            }

            return true;

        }

        /// <summary>
        /// Translates the filled tables into the SEPA library's objects. Debits produce one header
        /// and one payment block per aux group, each holding its filtered debits. Transfers produce
        /// one header, one payment block and all transfer rows. It then prevalidates, writes and
        /// validates the file, collects the incidents and returns true. Library exceptions
        /// propagate to _Generate.
        /// </summary>
        private bool Generate_XML()
        {
            Document sepa = new Document();
            string lcPre = "";
            // The country code is the first two characters of the bank's iban column, defaulting
            // to "ES" when that column is blank.
            lcPre = ldtRemittanceBank.Rows[0]["iban"].ToString().Trim();
            if (lcPre.Length > 1)
            {
                lcPre = lcPre.Substring(0, 2);
            }
            if (string.IsNullOrWhiteSpace(lcPre))
            {
                lcPre = "ES";
            }

            // INICIALIZAR CONTENIDO DE LOS OBJETOS
            // Datos del acreedor	
            IIdentification loIdentification = new Identification(_SEPA_Type == GenerationTypeEnum.Transferencias);
            // Creditor identification built from the bank row's cif58 and a suffix. The
            // constructor flag is true for transfers.
            loIdentification.CountryCode = lcPre;
            loIdentification.FiscalNumber = ldtRemittanceBank.Rows[0]["cif58"].ToString().Trim();
            // "SEPA58" selects pre_suf58 and any other type selects pre_suf19. The same choice
            // repeats for the ordering identification below.
            if (_EW_SepaType == "SEPA58")
            {
                loIdentification.Suffix = ldtRemittanceBank.Rows[0]["pre_suf58"].ToString().Trim();
            }
            else
            {
                loIdentification.Suffix = ldtRemittanceBank.Rows[0]["pre_suf19"].ToString().Trim();
            }

            // Datos del ordenante
            IIdentification loIdentificationOrden = new Identification(_SEPA_Type == GenerationTypeEnum.Transferencias);
            loIdentificationOrden.CountryCode = lcPre;
            // Ordering-party identification taken from cif19. It is used on the transfer path
            // only, as the debtor's identification.
            loIdentificationOrden.FiscalNumber = ldtRemittanceBank.Rows[0]["cif19"].ToString().Trim();
            if (_EW_SepaType == "SEPA58")
            {
                loIdentificationOrden.Suffix = ldtRemittanceBank.Rows[0]["or_suf58"].ToString().Trim();
            }
            else
            {
                loIdentificationOrden.Suffix = ldtRemittanceBank.Rows[0]["or_suf19"].ToString().Trim();
            }


            // Inicializamos los objetos comunes para todas las generaciones de fichero SEPA
            // Estos datos generales se completarán en caso de que se estén generando adeudos o transferencias.
            if (_SEPA_Type == GenerationTypeEnum.Adeudos)
            {
                string lcKey = "";
                int nRows = 0;

                // Definimos el tipo de documento SEPA a generar (CORE or B2B goes in the local instrument code)
                sepa.DocumentType = DocumentTypeEnum.DirectDebit_SEPA;

                // *** CABECERA
                IGroupHeader groupHeaderObject = new GroupHeader();
                sepa.Header = groupHeaderObject;
                sepa.UriXML = _EW_File_Sepa;

                // Schema version follows _EW_SepaType: SEPA58 gives pain.008.001.02, anything else
                // .04.
                if (_EW_SepaType == "SEPA58")
                {
                    sepa.sepaType = SEPATypeEnum.pain008_001_02;
                }
                else
                {
                    sepa.sepaType = SEPATypeEnum.pain008_001_04;
                }

                // Cabecera
                if (!String.IsNullOrWhiteSpace(ldtGroupHeader.Rows[0]["CreationDateTime"].ToString()))
                {
                    // The stored text is "YYYY-MM-DDThh:mm:ss", which Convert.ToDateTime parses
                    // back.
                    groupHeaderObject.CreationDateTime = System.Convert.ToDateTime(ldtGroupHeader.Rows[0]["CreationDateTime"]);
                }
                // Only one of the two is passed, with the code preferred. Both are empty as
                // filled, so neither is set.
                if (!String.IsNullOrWhiteSpace(ldtGroupHeader.Rows[0]["AuthoritationCode"].ToString()))
                {
                    groupHeaderObject.setAuthoritationCode(ldtGroupHeader.Rows[0]["AuthoritationCode"].ToString());
                }
                else if (!String.IsNullOrWhiteSpace(ldtGroupHeader.Rows[0]["AuthoritationOwner"].ToString()))
                {
                    groupHeaderObject.setAuthoritationOwner(ldtGroupHeader.Rows[0]["AuthoritationOwner"].ToString());
                }

                // Iniciador de la colección
                groupHeaderObject.InitiatingPartyName = ldtGroupHeader.Rows[0]["InitiatingPartyName"].ToString();
                groupHeaderObject.InitiatingPartyIdentification = ldtGroupHeader.Rows[0]["InitiatingPartyIdentification"].ToString();
                // Always PJ for debits, so only AnyBIC is set and the birth fields are skipped.
                if (groupHeaderObject.InitiatingPartyIdentification == "PJ")
                {
                    groupHeaderObject.AnyBIC = ldtGroupHeader.Rows[0]["BICOrBEI"].ToString();
                }
                else
                {
                    if (!String.IsNullOrWhiteSpace(ldtGroupHeader.Rows[0]["BirthOfDate"].ToString()))
                    {
                        groupHeaderObject.BirthOfDate = System.Convert.ToDateTime(ldtGroupHeader.Rows[0]["BirthOfDate"]);
                    }
                    groupHeaderObject.Province = ldtGroupHeader.Rows[0]["Province"].ToString();
                    groupHeaderObject.CityOfBirth = ldtGroupHeader.Rows[0]["CityOfBirth"].ToString();
                    groupHeaderObject.Country = ldtGroupHeader.Rows[0]["Country"].ToString();
                }
                // The header also gets the bank-based identification object, independent of the
                // Identification column.
                groupHeaderObject.IdentificationObject = loIdentification;
                groupHeaderObject.Code = ldtGroupHeader.Rows[0]["Code"].ToString();
                groupHeaderObject.Owner = ldtGroupHeader.Rows[0]["Owner"].ToString();
                groupHeaderObject.Issuer = ldtGroupHeader.Rows[0]["Issuer"].ToString();

                groupHeaderObject.CountryOfResidence = ldtGroupHeader.Rows[0]["CountryOfResidence"].ToString();

                // INFORMACIÓN DEL LOTE - PAYMENTINFORMATION
                // Le damos el mismo orden de agrupación que en el registro de control
                ldtPaymentInformation.DefaultView.Sort = "LocalInstrumentCode ASC, SequenceType ASC";
                // Sorting by local instrument and then by the prefixed sequence type gives, for
                // each code, the order OOFF, FRST, RCUR, FNAL.
                ldtPaymentInformation = ldtPaymentInformation.DefaultView.ToTable();

                // Definimos el conjunto de información del lote
                IPaymentInformation[] payments = new PaymentInformation[ldtPaymentInformation.Rows.Count];
                int n = 0;
                // One payment block per group row. The array was sized from the same table, so n
                // never overruns it.
                foreach (DataRow ldrPaymentInformation in ldtPaymentInformation.Rows)
                {
                    // These fields are overwritten here, so they no longer hold the values of the
                    // last filled item.
                    lcLocalCode = ldrPaymentInformation["LocalInstrumentCode"].ToString();
                    lcSequenceType = ldrPaymentInformation["SequenceType"].ToString();
                    // RequestCollectionDate came back as DateTime and is formatted to the same
                    // "YYYY-MM-DD" text used when the aux key was built. Any other format would
                    // break the Find below.
                    lcChargeDate = this.Format_Date(System.Convert.ToDateTime(ldrPaymentInformation["RequestCollectionDate"]), "YYYY-MM-DD");

                    // Le añadimos el tipo de secuencia, el local instrumento y la fecha de vencimiento
                    lcKey = lcSequenceType + lcLocalCode + lcChargeDate;
                    // Rows.Find returns null when the key does not match, and the next line would
                    // then throw.
                    DataRow ldrPaymentTotal = ldtPaymentAux.Rows.Find(lcKey);
                    lnNumberOfTransactions = System.Convert.ToInt32(ldrPaymentTotal["NumberOfTransactions"]);
                    lnControlSum = System.Convert.ToDecimal(ldrPaymentTotal["ControlSum"]);

                    // Definimos el objeto información de pago
                    payments[n] = new PaymentInformation();
                    payments[n].FiscalNumber = loIdentification.FiscalNumber;

                    payments[n].PaymentMethod = ldrPaymentInformation["PaymentMethod"].ToString();
                    // The Int32 value stored by Fill_PaymentInformation becomes a bool again,
                    // where 0 means false.
                    payments[n].BatchBooking = System.Convert.ToBoolean(ldrPaymentInformation["BatchBooking"]);

                    // PaymentCode is always empty as filled, so the block gets PaymentOwner
                    // "SEPA".
                    if (!string.IsNullOrWhiteSpace(ldrPaymentInformation["PaymentCode"].ToString()))
                    {
                        payments[n].PaymentCode = ldrPaymentInformation["PaymentCode"].ToString();
                    }
                    else
                    {
                        payments[n].PaymentOwner = ldrPaymentInformation["PaymentOwner"].ToString();
                    }

                    if (!string.IsNullOrWhiteSpace(ldrPaymentInformation["LocalInstrumentCode"].ToString()))
                    {
                        payments[n].LocalInstrumentCode = ldrPaymentInformation["LocalInstrumentCode"].ToString();
                    }
                    else
                    {
                        payments[n].LocalInstrumentOwner = ldrPaymentInformation["LocalInstrumentOwner"].ToString();
                    }


                    // Drops the two-character ordering prefix, so "3-RCUR" becomes "RCUR". Values
                    // of two characters or fewer are not passed.
                    if (ldrPaymentInformation["SequenceType"].ToString().Length > 2)
                    {
                        payments[n].SequenceType = ldrPaymentInformation["SequenceType"].ToString().Substring(2);
                    }
                    payments[n].PurposeCode = ldrPaymentInformation["PurposeCode"].ToString();
                    payments[n].PurposeOwner = ldrPaymentInformation["PurposeOwner"].ToString();
                    if (!String.IsNullOrWhiteSpace(ldrPaymentInformation["RequestCollectionDate"].ToString()))
                    {
                        payments[n].RequestCollectionDate = System.Convert.ToDateTime(ldrPaymentInformation["RequestCollectionDate"]);
                    }
                    payments[n].CreditorName = ldrPaymentInformation["CreditorName"].ToString();


                    // The town is always sent, upper-cased. Street, number and postcode are sent
                    // only when the address parses into both parts.
                    payments[n].TwnNm = ldrPaymentInformation["CreditorPoblacion"].ToString().ToUpper();
                    payments[n].Ctry = ldrPaymentInformation["CreditorCountry"].ToString();

                    var (strtNm, bldgNb) = ParsearDireccion(ldrPaymentInformation["CreditorAddressLine"].ToString());

                    // Both parts must be non-blank. An address starting with a comma or with a
                    // leading number, and no street text, sends no structured street.
                    if (!string.IsNullOrWhiteSpace(strtNm) && !string.IsNullOrWhiteSpace(bldgNb))
                    {
                        
                            payments[n].StrtNm = strtNm;
                            payments[n].BldgNb = bldgNb;
                            payments[n].PstCd = ldrPaymentInformation["CreditorCodPos"].ToString();
                        
                    }
      

                    payments[n].CreditorAccountIBAN = ldrPaymentInformation["CreditorAccountIBAN"].ToString();
                    if (!String.IsNullOrWhiteSpace(ldrPaymentInformation["Currency"].ToString()))
                    {
                        payments[n].Currency = ldrPaymentInformation["Currency"].ToString();
                    }
                    payments[n].CreditorAgentBICFI = ldrPaymentInformation["CreditorAgentBIC"].ToString();
                    payments[n].ChargeBearer = ldrPaymentInformation["ChargeBearer"].ToString();
                    payments[n].CredSchIdentOtherId = ldrPaymentInformation["CredSchIdentOtherId"].ToString();
                    payments[n].CredSchIdentOtherIdObject = loIdentification;
                    payments[n].CredSchIdentOtherOwner = ldrPaymentInformation["CredSchIdentOtherOwner"].ToString();


                    // Selects the debits of this group by exact string match on the three key
                    // fields.
                    ldtDirectDebit.DefaultView.RowFilter = "SequenceType = " + db.DB.SQLString(lcSequenceType) + " and LocalInstrumentCode = " + db.DB.SQLString(lcLocalCode) + " and RequestCollectionDate = " + db.DB.SQLString(lcChargeDate);
                    DataTable ldtDirectDebitTx = ldtDirectDebit.DefaultView.ToTable();

                    //Sub-Información del lote
                    // Definimos los documentos a generar
                    // Definimos el objeto información de pago, anidamos un objeto más por cada DirectDebit existente
                    IDirectDebitTransactionInformation[] directDebits = new DirectDebitTransactionInformation[ldtDirectDebitTx.Rows.Count];
                    nRows = 0;
                    // One transaction object per filtered debit, in the filtered view's order.
                    foreach (DataRow ldrDirectDebit in ldtDirectDebitTx.Rows)
                    {
                        // Obtenemos los datos de la información del pago
                        directDebits[nRows] = new DirectDebitTransactionInformation();
                        directDebits[nRows].InstructionIdentification = ldrDirectDebit["InstructionIdentification"].ToString();
                        directDebits[nRows].EndToEndIdentification = ldrDirectDebit["EndToEndIdentification"].ToString();
                        // Rounded to lnDecimals with .NET's default banker's rounding, then made
                        // positive. For example -12.345 becomes -12.34 and then 12.34.
                        directDebits[nRows].InstructedAmount = Math.Abs(Math.Round(System.Convert.ToDecimal(ldrDirectDebit["InstructedAmount"]), lnDecimals));
                        directDebits[nRows].InstructedAmountCcy = ldrDirectDebit["InstructedAmountCcy"].ToString().Trim();

                        // Si no se ha seleccionado una clausula de gastos común a toda la remesa, se informa la individual
                        if (string.IsNullOrWhiteSpace(ldrPaymentInformation["ChargeBearer"].ToString()))
                        {
                            // Only when the group has no charge clause. The group always holds
                            // SLEV or a template value, so the per-debit clause is not used.
                            directDebits[nRows].ChargeBearer = ldrDirectDebit["ChargeBearer"].ToString();
                        }
                        directDebits[nRows].MandateIdentification = ldrDirectDebit["MandateIdentification"].ToString();
                        // DateOfSignature is DBNull when a mandate has no signature date, and the
                        // property is then left unset.
                        if (!string.IsNullOrWhiteSpace(ldrDirectDebit["DateOfSignature"].ToString()))
                        {
                            directDebits[nRows].DateOfSignature = System.Convert.ToDateTime(ldrDirectDebit["DateOfSignature"]);
                        }
                        directDebits[nRows].AmendmentIndicator = System.Convert.ToBoolean(ldrDirectDebit["AmendmentIndicator"]);
                        directDebits[nRows].OriginalMandateIdentification = ldrDirectDebit["OriginalMandateIdentification"].ToString();
                        directDebits[nRows].OrigCredSchIdentName = ldrDirectDebit["OrigCredSchIdentName"].ToString();
                        directDebits[nRows].OrigCredSchIdOtherIdent = ldrDirectDebit["OrigCredSchIdOtherIdent"].ToString();
                        directDebits[nRows].OrigCredSchIdOtherOwner = ldrDirectDebit["OrigCredSchIdOtherOwner"].ToString();
                        directDebits[nRows].OriginalDebtorAccountIBAN = ldrDirectDebit["OriginalDebtorAccountIBAN"].ToString();
                        directDebits[nRows].OriDebtAgOthIdentification = ldrDirectDebit["OriDebtAgOthIdentification"].ToString();
                        directDebits[nRows].ElectronicSignature = ldrDirectDebit["ElectronicSignature"].ToString();
                        directDebits[nRows].OriDebtAcctOthIdentification = ldrDirectDebit["OriDebtAcctOthIdentification"].ToString();
                        directDebits[nRows].OrgnlDbtrAgtBIC = ldrDirectDebit["OrgnlDbtrAgtBIC"].ToString();
                        directDebits[nRows].CredSchdentOthIdentification = ldrDirectDebit["CredSchdentOthIdentification"].ToString();
                        directDebits[nRows].CredSchdentOthOwner = ldrDirectDebit["CredSchdentOthOwner"].ToString();

                        directDebits[nRows].DebtorAgentBICFI = ldrDirectDebit["DebtorAgentBIC"].ToString();
                        directDebits[nRows].DebtorName = ldrDirectDebit["DebtorName"].ToString();


                        directDebits[nRows].TwnNm = ldrDirectDebit["DebtorPoblacion"].ToString().ToUpper();
                        directDebits[nRows].Ctry = ldrDirectDebit["DebtorCountry"].ToString();

                        var (strtDNm, bldgDNb) = ParsearDireccion(ldrDirectDebit["DebtorAddressLine"].ToString());

                        if (!string.IsNullOrWhiteSpace(strtDNm) && !string.IsNullOrWhiteSpace(bldgDNb))
                        {
                            
                                directDebits[nRows].StrtNm = strtDNm;
                                directDebits[nRows].BldgNb = bldgDNb;
                                directDebits[nRows].PstCd = ldrDirectDebit["DebtorCodPos"].ToString();
                            
                        }
                      
                        directDebits[nRows].DebtorInitiatingPartyId = ldrDirectDebit["DebtorInitiatingPartyId"].ToString();
                        // Debtor identification is attached only when there is a cif. PJ adds code
                        // or owner and issuer, otherwise the blank birth details are passed.
                        if (!string.IsNullOrWhiteSpace(ldrDirectDebit["DebIdentOthIdentification"].ToString()))
                        {
                            directDebits[nRows].DebtorInitiatingPartyId = ldrDirectDebit["DebtorInitiatingPartyId"].ToString();
                            if (directDebits[nRows].DebtorInitiatingPartyId == "PJ")
                            {
                                IIdentification Dent_othident_obj = new Identification(false);
                                Dent_othident_obj.FiscalNumber = ldrDirectDebit["DebIdentOthIdentification"].ToString().Trim();
                                directDebits[nRows].DebIdentOthIdentificationObject = Dent_othident_obj;

                                if (!string.IsNullOrWhiteSpace(ldrDirectDebit["DebIdentOthCode"].ToString()))
                                {
                                    directDebits[nRows].DebIdentOthCode = ldrDirectDebit["DebIdentOthCode"].ToString();
                                }
                                else
                                {
                                    directDebits[nRows].DebIdentOthOwner = ldrDirectDebit["DebIdentOthOwner"].ToString();
                                }
                                directDebits[nRows].DebIdentOthIssuer = ldrDirectDebit["DebIdentOthIssuer"].ToString();
                            }
                            else
                            {
                                if (!string.IsNullOrWhiteSpace(ldrDirectDebit["DebtorDateOfBirth"].ToString()))
                                {
                                    directDebits[nRows].DebtorDateOfBirth = System.Convert.ToDateTime(ldrDirectDebit["DebtorDateOfBirth"]);
                                }
                                directDebits[nRows].DebtorProvince = ldrDirectDebit["DebtorProvince"].ToString();
                                directDebits[nRows].DebtorCityOfBirth = ldrDirectDebit["DebtorCityOfBirth"].ToString();
                                directDebits[nRows].DebtorCountryOfBirth = ldrDirectDebit["DebtorCountryOfBirth"].ToString();

                                IIdentification Dent_othident_obj = new Identification(false);
                                Dent_othident_obj.FiscalNumber = ldrDirectDebit["DebIdentOthIdentification"].ToString().Trim();
                                directDebits[nRows].DebIdentOthIdentificationObject = Dent_othident_obj;
                            }
                        }

                        directDebits[nRows].DebtorIBAN = ldrDirectDebit["DebtorIBAN"].ToString();
                        // The ultimate debtor columns are DBNull, which ToString turns into empty
                        // strings.
                        directDebits[nRows].UltimateDebtorName = ldrDirectDebit["UltimateDebtorName"].ToString();
                        directDebits[nRows].UltimateInitiatingPartyId = ldrDirectDebit["UltimateInitiatingPartyId"].ToString();
                        directDebits[nRows].UltimateDebtorAnyBIC = ldrDirectDebit["UltimateDebtorBIC"].ToString();
                        directDebits[nRows].UltimateDebtorIdentification = ldrDirectDebit["UltimateDebtorIdentification"].ToString();

                        if (!string.IsNullOrWhiteSpace(ldrDirectDebit["UltimateDebtorCode"].ToString()))
                        {
                            directDebits[nRows].UltimateDebtorCode = ldrDirectDebit["UltimateDebtorCode"].ToString();
                        }
                        else
                        {
                            directDebits[nRows].UltimateDebtorOwner = ldrDirectDebit["UltimateDebtorOwner"].ToString();
                        }
                        directDebits[nRows].UltimateDebtorIssuer = ldrDirectDebit["UltimateDebtorIssuer"].ToString();


                        if (!string.IsNullOrWhiteSpace(ldrDirectDebit["UltDebtorDateOfBirth"].ToString()))
                        {
                            directDebits[nRows].UltDebtorDateOfBirth = System.Convert.ToDateTime(ldrDirectDebit["UltDebtorDateOfBirth"]);
                        }
                        directDebits[nRows].UltDebtorProvince = ldrDirectDebit["UltDebtorProvince"].ToString();
                        directDebits[nRows].UltDebtorCityOfBirth = ldrDirectDebit["UltDebtorCityOfBirth"].ToString();
                        directDebits[nRows].UltDebtorCountryOfBirth = ldrDirectDebit["UltDebtorCountryOfBirth"].ToString();
                        directDebits[nRows].UltDebtorOtherIdentification = ldrDirectDebit["UltDebtorOtherIdentification"].ToString();

                        if (!string.IsNullOrWhiteSpace(ldrDirectDebit["UltDebtorOtherCode"].ToString()))
                        {
                            directDebits[nRows].UltDebtorOtherCode = ldrDirectDebit["UltDebtorOtherCode"].ToString();
                        }
                        else
                        {
                            directDebits[nRows].UltDebtorOtherOwner = ldrDirectDebit["UltDebtorOtherOwner"].ToString();
                        }
                        directDebits[nRows].UltDebtorOtherIssuer = ldrDirectDebit["UltDebtorOtherIssuer"].ToString();
                        directDebits[nRows].UltDebtorPurposeCode = ldrDirectDebit["UltDebtorPurposeCode"].ToString();


                        // Concepts are looked up by end-to-end id. Only the first matching row is
                        // used.
                        ldtConcept.DefaultView.RowFilter = "EndToEndIdentification =" + db.DB.SQLString(ldrDirectDebit["EndToEndIdentification"].ToString());
                        DataTable ldtConceptAux = ldtConcept.DefaultView.ToTable();
                        if (ldtConceptAux.Rows.Count > 0)
                        {
                            bool llInsert = false;
                            // NEST needs a non-empty unstructured text. Anything else is treated
                            // as structured and needs an issuer or a reference.
                            string lcInformation = ldtConceptAux.Rows[0]["RemittanceInformation"].ToString().ToUpper().Trim();
                            if (lcInformation == "NEST")
                            {
                                llInsert = (ldtConceptAux.Rows[0]["RemittanceInformationUnstructured"].ToString().Length > 0);
                            }
                            else
                            {
                                llInsert = (ldtConceptAux.Rows[0]["RemittanceInfStructuredReference"].ToString().Length > 0 || ldtConceptAux.Rows[0]["RemittanceInfStructuredIssuer"].ToString().Length > 0);
                            }
                            if (llInsert)
                            {
                                IRemmittanceInformation loRemittanceInformation = new RemmittanceInformation();
                                loRemittanceInformation.RemittanceInformation = lcInformation;
                                if (lcInformation == "NEST")
                                {
                                    // Format_String trims and cuts to the length limit: 140 for
                                    // unstructured text, 4 for the code and 35 for issuer and
                                    // reference.
                                    loRemittanceInformation.RemittanceInformationUnstructured = Format_String(ldtConceptAux.Rows[0]["RemittanceInformationUnstructured"], 140);
                                }
                                else
                                {
                                    loRemittanceInformation.RemittanceInfStructuredCode = Format_String(ldtConceptAux.Rows[0]["RemittanceInfStructuredCode"], 4);
                                    loRemittanceInformation.RemittanceInfStructuredIssuer = Format_String(ldtConceptAux.Rows[0]["RemittanceInfStructuredIssuer"], 35);
                                    loRemittanceInformation.RemittanceInfStructuredReference = Format_String(ldtConceptAux.Rows[0]["RemittanceInfStructuredReference"], 35);
                                }
                                directDebits[nRows].RemmittanceInformation = loRemittanceInformation;
                                loRemittanceInformation = null;
                            }
                        }

                        // Counter into directDebits. It is reset for each payment block.
                        nRows = nRows + 1;
                    }
                    // Incorporamos todos los documentos DirectDebit parseados
                    payments[n].DirectDebitTransactionInformationArray = directDebits;
                    n = n + 1;
                }

                // Incorporación de la información de lote al organizador principal
                groupHeaderObject.PaymentInformationArray = payments;

            }
            else
            {
                int nRows = 0;

                // CABECERA
                ICTGroupHeader groupHeaderObject = new CTGroupHeader();
                // Transfer header object. Document type and output path are set just as on the
                // debit path.
                sepa.CTHeader = groupHeaderObject;
                sepa.UriXML = _EW_File_Sepa;

                sepa.DocumentType = DocumentTypeEnum.CreditTransfer_SEPA;

                // Cabecera
                if (!String.IsNullOrWhiteSpace(ldtGroupHeader.Rows[0]["CreationDateTime"].ToString()))
                {
                    groupHeaderObject.CreationDateTime = System.Convert.ToDateTime(ldtGroupHeader.Rows[0]["CreationDateTime"]);
                }

                groupHeaderObject.InitiatingPartyName = ldtGroupHeader.Rows[0]["InitiatingPartyName"].ToString();
                groupHeaderObject.InitiatingPartyIdentification = ldtGroupHeader.Rows[0]["InitiatingPartyIdentification"].ToString();

                // A PJ header with a BIC gets only the identification object. Without a BIC it
                // also gets code or owner and issuer.
                if (groupHeaderObject.InitiatingPartyIdentification == "PJ")
                {
                    if (ldtGroupHeader.Rows[0]["BICOrBEI"].ToString().Length > 0)
                    {
                        IOtherInformation CTGH_Opartyid_OInfo_anybicobj = new OtherInformation(true) { IdentificationObject = loIdentification };
                        groupHeaderObject.OtherInformation = CTGH_Opartyid_OInfo_anybicobj;
                    }
                    else
                    {
                        IOtherInformation CTGH_Opartyid_OInfo_othid = new OtherInformation(true) { IdentificationObject = loIdentification };
                        if (!string.IsNullOrWhiteSpace(ldtGroupHeader.Rows[0]["code"].ToString()))
                        {
                            CTGH_Opartyid_OInfo_othid.Code = ldtGroupHeader.Rows[0]["Code"].ToString();
                        }
                        else
                        {
                            CTGH_Opartyid_OInfo_othid.Owner = ldtGroupHeader.Rows[0]["Owner"].ToString();
                        }
                        CTGH_Opartyid_OInfo_othid.Issuer = ldtGroupHeader.Rows[0]["Issuer"].ToString();
                        groupHeaderObject.OtherInformation = CTGH_Opartyid_OInfo_othid;
                    }
                }
                else if (!string.IsNullOrWhiteSpace(ldtGroupHeader.Rows[0]["BirthOfDate"].ToString()) || !string.IsNullOrWhiteSpace(ldtGroupHeader.Rows[0]["Province"].ToString()) || !string.IsNullOrWhiteSpace(ldtGroupHeader.Rows[0]["CityOfBirth"].ToString()) || !string.IsNullOrWhiteSpace(ldtGroupHeader.Rows[0]["Country"].ToString()))
                {
                    // Non-PJ header with any birth data. Fill_GroupHeader fills these fields with
                    // blanks and DBNull, so this branch is not reached as filled.
                    IDateAndPlaceOfBirth CTGH_DtAndPlcOfBirth = new DateAndPlaceOfBirth();
                    if (!string.IsNullOrWhiteSpace(ldtGroupHeader.Rows[0]["BirthOfDate"].ToString()))
                    {
                        CTGH_DtAndPlcOfBirth.BirthDate = System.Convert.ToDateTime(ldtGroupHeader.Rows[0]["BirthOfDate"]);
                    }
                    CTGH_DtAndPlcOfBirth.ProvinceOfBirth = ldtGroupHeader.Rows[0]["Province"].ToString();
                    CTGH_DtAndPlcOfBirth.CityOfBirth = ldtGroupHeader.Rows[0]["CityOfBirth"].ToString();
                    CTGH_DtAndPlcOfBirth.CountryOfBirth = ldtGroupHeader.Rows[0]["Country"].ToString();
                    groupHeaderObject.DateAndPlaceOfBirth = CTGH_DtAndPlcOfBirth;
                }
                else
                {
                    // Fallback identification. Code, owner and issuer are added only for cheque
                    // remittances.
                    IOtherInformation CTGH_IdOThMultiple = new OtherInformation(true) { IdentificationObject = loIdentification };
                    if (_EW_Remittance_Type == TransferTypeEnum.Cheques)
                    {
                        if (!string.IsNullOrWhiteSpace(ldtGroupHeader.Rows[0]["Code"].ToString()))
                        {
                            CTGH_IdOThMultiple.Code = ldtGroupHeader.Rows[0]["Code"].ToString();
                        }
                        else
                        {
                            CTGH_IdOThMultiple.Owner = ldtGroupHeader.Rows[0]["Owner"].ToString();
                        }
                        CTGH_IdOThMultiple.Issuer = ldtGroupHeader.Rows[0]["Issuer"].ToString();
                    }

                    groupHeaderObject.OtherInformation = CTGH_IdOThMultiple;
                }


                // CABECERA PAGO
                ICTPaymentInformation[] CTPaymentInformationArray = new CTPaymentInformation[1];
                // Transfers always have exactly one payment block, taken from row 0 of
                // ldtPaymentInformation.
                CTPaymentInformationArray[0] = new CTPaymentInformation();
                CTPaymentInformationArray[0].FiscalNumber = loIdentificationOrden.FiscalNumber;

                // Despite its name, this variable holds the template payment method from row 0,
                // and it drives the TRE and TRF branches below and in the transaction loop.
                string CTPI_DebtorOtherInfo_IdentificationObject_FiscalNumber = ldtPaymentInformation.Rows[0]["PaymentMethod"].ToString();

                // "TRE" is sent as "TRF", but the original value still chooses the TRE branches.
                if (CTPI_DebtorOtherInfo_IdentificationObject_FiscalNumber.ToUpper().Trim() == "TRE")
                {
                    CTPaymentInformationArray[0].PaymentMethod = "TRF";
                }
                else
                {
                    CTPaymentInformationArray[0].PaymentMethod = CTPI_DebtorOtherInfo_IdentificationObject_FiscalNumber;
                }

                CTPaymentInformationArray[0].BatchBooking = System.Convert.ToBoolean(ldtPaymentInformation.Rows[0]["BatchBooking"]);
                // Cheque remittances send no instruction priority, local instrument or category
                // purpose at block level.
                if (_EW_Remittance_Type != TransferTypeEnum.Cheques)
                {
                    CTPaymentInformationArray[0].InstructionPriority = ldtPaymentInformation.Rows[0]["InstructionPriority"].ToString();
                    if (CTPI_DebtorOtherInfo_IdentificationObject_FiscalNumber.ToUpper().Trim() == "TRF")
                    {
                        if (ldtPaymentInformation.Rows[0]["InstPriorityCode"].ToString().Length > 0)
                        {
                            CTPaymentInformationArray[0].InstPriorityCode = ldtPaymentInformation.Rows[0]["InstPriorityCode"].ToString();
                        }
                        else
                        {
                            CTPaymentInformationArray[0].InstPriorityOwner = ldtPaymentInformation.Rows[0]["InstPriorityOwner"].ToString();
                        }

                        if (ldtPaymentInformation.Rows[0]["InstPriorLocalInstrumentCode"].ToString().Length > 0)
                        {
                            CTPaymentInformationArray[0].InstPriorLocalInstrumentCode = ldtPaymentInformation.Rows[0]["InstPriorLocalInstrumentCode"].ToString();
                        }
                        else
                        {
                            CTPaymentInformationArray[0].InstPriorLocalInstrumentOwner = ldtPaymentInformation.Rows[0]["InstPriorLocalInstrumentOwner"].ToString();
                        }
                    }
                    // TRE sends the category purpose code or, when that is blank, its owner. Every
                    // other method sends the code as it is, even when blank.
                    if (CTPI_DebtorOtherInfo_IdentificationObject_FiscalNumber.ToUpper().Trim() == "TRE")
                    {
                        if (!string.IsNullOrWhiteSpace(ldtPaymentInformation.Rows[0]["CategoryPurposeCode"].ToString()))
                        {
                            CTPaymentInformationArray[0].CategoryPurposeCode = ldtPaymentInformation.Rows[0]["CategoryPurposeCode"].ToString();
                        }
                        else
                        {
                            CTPaymentInformationArray[0].CategoryPurposeOwner = ldtPaymentInformation.Rows[0]["CategoryPurposeOwner"].ToString();
                        }
                    }
                    else
                    {
                        CTPaymentInformationArray[0].CategoryPurposeCode = ldtPaymentInformation.Rows[0]["CategoryPurposeCode"].ToString();
                    }
                }
                if (!string.IsNullOrWhiteSpace(ldtPaymentInformation.Rows[0]["RequestedExecutionDate"].ToString()))
                {
                    CTPaymentInformationArray[0].RequestedExecutionDate = System.Convert.ToDateTime(ldtPaymentInformation.Rows[0]["RequestedExecutionDate"]);
                }

                CTPaymentInformationArray[0].DebtorName = ldtPaymentInformation.Rows[0]["DebtorName"].ToString();


                CTPaymentInformationArray[0].TwnNm = ldtPaymentInformation.Rows[0]["DebtorPoblacion"].ToString().ToUpper();
                CTPaymentInformationArray[0].Ctry = ldtPaymentInformation.Rows[0]["DebtorCountry"].ToString();


                // The company's address, parsed the same way as for debits, with the postcode
                // added only for a full street and number.
                var (lcStrtNm, lcBldgNb) = ParsearDireccion(ldtPaymentInformation.Rows[0]["DebtorAddressLine"].ToString());

                if (!string.IsNullOrWhiteSpace(lcStrtNm) && !string.IsNullOrWhiteSpace(lcBldgNb))
                {
                    
                        CTPaymentInformationArray[0].StrtNm = lcStrtNm;
                        CTPaymentInformationArray[0].BldgNb = lcBldgNb;
                        CTPaymentInformationArray[0].PstCd = ldtPaymentInformation.Rows[0]["DebtorCodPos"].ToString();
                }
                    

                CTPaymentInformationArray[0].DebtorInitiatingPartyId = ldtPaymentInformation.Rows[0]["DebtorInitiatingPartyId"].ToString();
                // PJ debtor: the other identification uses the ordering identification and is
                // added only when cif19 is not blank.
                if (CTPaymentInformationArray[0].DebtorInitiatingPartyId == "PJ")
                {
                    if (!(string.IsNullOrWhiteSpace(loIdentificationOrden.FiscalNumber)))
                    {
                        IOtherInformation Dententity_id_othid = new OtherInformation(true) { IdentificationObject = loIdentificationOrden };
                        if (!string.IsNullOrWhiteSpace(ldtPaymentInformation.Rows[0]["DebIdentOthCode"].ToString()))
                        {
                            Dententity_id_othid.Code = ldtPaymentInformation.Rows[0]["DebIdentOthCode"].ToString();
                        }
                        else
                        {
                            Dententity_id_othid.Owner = ldtPaymentInformation.Rows[0]["DebIdentOthOwner"].ToString();
                        }
                        Dententity_id_othid.Issuer = ldtPaymentInformation.Rows[0]["DebIdentOthIssuer"].ToString();
                        CTPaymentInformationArray[0].DebtorOtherInfo = Dententity_id_othid;
                    }
                }
                else if (!string.IsNullOrWhiteSpace(ldtPaymentInformation.Rows[0]["DebtorDateOfBirth"].ToString()) || !string.IsNullOrWhiteSpace(ldtPaymentInformation.Rows[0]["DebtorProvince"].ToString()) || !string.IsNullOrWhiteSpace(ldtPaymentInformation.Rows[0]["DebtorCityOfBirth"].ToString()) || !string.IsNullOrWhiteSpace(ldtPaymentInformation.Rows[0]["DebtorCountryOfBirth"].ToString()))
                {
                    IDateAndPlaceOfBirth Debtorentity_Pb_info = new DateAndPlaceOfBirth();
                    if (!string.IsNullOrWhiteSpace(ldtPaymentInformation.Rows[0]["DebtorDateOfBirth"].ToString()))
                    {
                        Debtorentity_Pb_info.BirthDate = System.Convert.ToDateTime(ldtPaymentInformation.Rows[0]["DebtorDateOfBirth"]);
                    }
                    Debtorentity_Pb_info.ProvinceOfBirth = ldtPaymentInformation.Rows[0]["DebtorProvince"].ToString();
                    Debtorentity_Pb_info.CityOfBirth = ldtPaymentInformation.Rows[0]["DebtorCityOfBirth"].ToString();
                    Debtorentity_Pb_info.CountryOfBirth = ldtPaymentInformation.Rows[0]["DebtorCountryOfBirth"].ToString();
                    CTPaymentInformationArray[0].DebtorDtAndPlcOfBirth = Debtorentity_Pb_info;
                }
                else
                {
                    // Fallback for a non-PJ debtor without birth data: other identification with
                    // code or owner and issuer.
                    IOtherInformation Debtorentity_Id_othid = new OtherInformation(true) { IdentificationObject = loIdentificationOrden };
                    if (!string.IsNullOrWhiteSpace(ldtPaymentInformation.Rows[0]["DebtorOtherCode"].ToString()))
                    {
                        Debtorentity_Id_othid.Code = ldtPaymentInformation.Rows[0]["DebtorOtherCode"].ToString();
                    }
                    else
                    {
                        Debtorentity_Id_othid.Owner = ldtPaymentInformation.Rows[0]["DebtorOtherOwner"].ToString();
                    }
                    Debtorentity_Id_othid.Issuer = ldtPaymentInformation.Rows[0]["DebtorOtherIssuer"].ToString();
                    CTPaymentInformationArray[0].DebtorOtherInfo = Debtorentity_Id_othid;
                }
                CTPaymentInformationArray[0].DebtorAccountIBAN = ldtPaymentInformation.Rows[0]["DebtorAccountIBAN"].ToString();
                if (!string.IsNullOrWhiteSpace(ldtPaymentInformation.Rows[0]["DebtorAccountCcy"].ToString()))
                {
                    CTPaymentInformationArray[0].DebtorAccountCcy = ldtPaymentInformation.Rows[0]["DebtorAccountCcy"].ToString().Trim();
                }
                CTPaymentInformationArray[0].DebtorAgentBICFI = ldtPaymentInformation.Rows[0]["DebtorAgentBIC"].ToString();
                CTPaymentInformationArray[0].DebtorAgentChargeBearer = ldtPaymentInformation.Rows[0]["DebtorAgentChargeBearer"].ToString();

                groupHeaderObject.CTPaymentInformationArray = CTPaymentInformationArray;
                // Sub-Información de las instrucciones de pago
                // Definimos los documentos a generar
                ICreditorTransferInformation[] loCreditorTransfer = new CreditorTransferInformation[ldtTransfer.Rows.Count];

                // One transfer object per transfer row, in due-item order.
                nRows = 0;
                foreach (DataRow ldrTransfer in ldtTransfer.Rows)
                {
                    loCreditorTransfer[nRows] = new CreditorTransferInformation();
                    loCreditorTransfer[nRows].InstructionIdentification = ldrTransfer["InstructionIdentification"].ToString();
                    loCreditorTransfer[nRows].EndToEndIdentification = ldrTransfer["EndToEndIdentification"].ToString();
                    // Outside cheques, TRE sends only the per-item priority, while other methods
                    // send code, local instrument and category purpose.
                    if (_EW_Remittance_Type != TransferTypeEnum.Cheques)
                    {
                        if (CTPI_DebtorOtherInfo_IdentificationObject_FiscalNumber.ToUpper().Trim() == "TRE")
                        {
                            loCreditorTransfer[nRows].PaymentInstructionPriority = ldrTransfer["TransferInstPriority"].ToString();
                        }
                        else
                        {
                            loCreditorTransfer[nRows].PaymentCode = ldrTransfer["PaymentCode"].ToString();
                            if (!string.IsNullOrWhiteSpace(ldrTransfer["LocalInstrumentCode"].ToString()))
                            {
                                loCreditorTransfer[nRows].LocalInstrumentCode = ldrTransfer["LocalInstrumentCode"].ToString();
                            }
                            else
                            {
                                loCreditorTransfer[nRows].LocalInstrumentOwner = ldrTransfer["LocalInstrumentOwner"].ToString();
                            }
                            loCreditorTransfer[nRows].CategoryPurposeCode = ldrTransfer["CategoryPurposeCode"].ToString();
                        }
                    }
                    // Same rounding rule as debits: two decimals, banker's rounding, absolute
                    // value.
                    loCreditorTransfer[nRows].InstructedAmount = Math.Abs(Math.Round(System.Convert.ToDecimal(ldrTransfer["InstructedAmount"]), lnDecimals));
                    loCreditorTransfer[nRows].InstructedAmountCcy = ldrTransfer["InstructedAmountCcy"].ToString().Trim();
                    if (_EW_Remittance_Type != TransferTypeEnum.Cheques)
                    {
                        loCreditorTransfer[nRows].ChargeBearer = ldrTransfer["ChargeBearer"].ToString();
                    }
                    else
                    {
                        loCreditorTransfer[nRows].ChequeType = ldrTransfer["ChequeType"].ToString();
                        loCreditorTransfer[nRows].DeliveryMethodCode = ldrTransfer["DeliveryMethodCode"].ToString();
                        loCreditorTransfer[nRows].ChequeInstructionPriority = ldrTransfer["ChequeInstructionPriority"].ToString();
                        loCreditorTransfer[nRows].PrintLocation = ldrTransfer["PrintLocation"].ToString();
                    }
                    // A blank BIC on a non-cheque transfer is sent as a single space rather than
                    // an empty string.
                    if (_EW_Remittance_Type != TransferTypeEnum.Cheques && string.IsNullOrWhiteSpace(ldrTransfer["CreditorAgentBIC"].ToString()))
                    {
                        loCreditorTransfer[nRows].CreditorAgentBIC = " ";
                    }
                    else
                    {
                        loCreditorTransfer[nRows].CreditorAgentBIC = ldrTransfer["CreditorAgentBIC"].ToString();
                    }
                    loCreditorTransfer[nRows].CreditorName = ldrTransfer["CreditorName"].ToString();


                    loCreditorTransfer[nRows].TwnNm = ldrTransfer["CreditorPoblacion"].ToString().ToUpper();
                    loCreditorTransfer[nRows].Ctry = ldrTransfer["CreditorCountry"].ToString();

                    var (lcStrtCNm, lcBldgCNb) = ParsearDireccion(ldrTransfer["CreditorAddressLine"].ToString());

                    if (!string.IsNullOrWhiteSpace(lcStrtCNm) && !string.IsNullOrWhiteSpace(lcBldgCNb))
                    {
                            loCreditorTransfer[nRows].StrtNm = lcStrtCNm;
                            loCreditorTransfer[nRows].BldgNb = lcBldgCNb;
                            loCreditorTransfer[nRows].PstCd = ldrTransfer["CreditorCodPos"].ToString();
                    }
                   

                    // Datos complementarios del organizador de pagos
                    if (PartyIdentification(ldrTransfer["CifZallavia"].ToString()) == "PF")
                    {
                        // PF payee: birth data when present (it is always blank as filled),
                        // otherwise an other identification carrying the cif when it is not blank.
                        if (!string.IsNullOrWhiteSpace(ldrTransfer["CreditorBirthDate"].ToString()) || !string.IsNullOrWhiteSpace(ldrTransfer["CreditorBirthProvince"].ToString()) || !string.IsNullOrWhiteSpace(ldrTransfer["CreditorBirthCity"].ToString()) || !string.IsNullOrWhiteSpace(ldrTransfer["CreditorBirthCountry"].ToString()))
                        {
                            IDateAndPlaceOfBirth CreditorBirth = new DateAndPlaceOfBirth();
                            if (!string.IsNullOrWhiteSpace(ldrTransfer["CreditorBirthDate"].ToString()))
                            {
                                CreditorBirth.BirthDate = System.Convert.ToDateTime(ldrTransfer["CreditorBirthDate"]);
                            }

                            CreditorBirth.ProvinceOfBirth = ldrTransfer["CreditorBirthProvince"].ToString();
                            CreditorBirth.CityOfBirth = ldrTransfer["CreditorBirthCity"].ToString();
                            CreditorBirth.CountryOfBirth = ldrTransfer["CreditorBirthCountry"].ToString();
                            loCreditorTransfer[nRows].DtAndPlcOfBirth = CreditorBirth;
                        }
                        else if (!string.IsNullOrWhiteSpace(ldrTransfer["CifZallavia"].ToString()))
                        {
                            // The identification object takes the cif as fiscal number. The owner
                            // "SEPA" and issuer "ISO" filled in Fill_DirectDebit complete it,
                            // because no code is set.
                            IOtherInformation CreditorOtherCif = new OtherInformation(true);
                            IIdentification CreditorIdentification = new Identification(true);
                            CreditorIdentification.FiscalNumber = ldrTransfer["CifZallavia"].ToString();
                            CreditorOtherCif.IdentificationObject = CreditorIdentification;
                            if (!string.IsNullOrWhiteSpace(ldrTransfer["CreditorOtherCode"].ToString()))
                            {
                                CreditorOtherCif.Code = ldrTransfer["CreditorOtherCode"].ToString();
                            }
                            else
                            {
                                CreditorOtherCif.Owner = ldrTransfer["CreditorOtherOwner"].ToString();
                            }

                            CreditorOtherCif.Issuer = ldrTransfer["CreditorOtherIssuer"].ToString();
                            loCreditorTransfer[nRows].CreditorOtherInfo = CreditorOtherCif;
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(ldrTransfer["CreditorOtherId"].ToString()) && !string.IsNullOrWhiteSpace(ldrTransfer["CifZallavia"].ToString()))
                    {
                        // PJ payee: needs both CreditorOtherId and the cif column, which hold the
                        // same cif.
                        IOtherInformation CreditorOtherId = new OtherInformation(true);
                        IIdentification CreditorIdentification = new Identification(true);
                        CreditorIdentification.FiscalNumber = ldrTransfer["CifZallavia"].ToString();
                        CreditorOtherId.IdentificationObject = CreditorIdentification;
                        if (!string.IsNullOrWhiteSpace(ldrTransfer["CreditorOtherCode"].ToString()))
                        {
                            CreditorOtherId.Code = ldrTransfer["CreditorOtherCode"].ToString();
                        }
                        else
                        {
                            CreditorOtherId.Owner = ldrTransfer["CreditorOtherOwner"].ToString();
                        }
                        CreditorOtherId.Issuer = ldrTransfer["CreditorOtherIssuer"].ToString();
                        loCreditorTransfer[nRows].CreditorOtherInfo = CreditorOtherId;
                    }

                    // Account, other account id and purpose code are sent only for non-cheque
                    // transfers.
                    if (_EW_Remittance_Type != TransferTypeEnum.Cheques)
                    {
                        loCreditorTransfer[nRows].CreditorAccountIBAN = ldrTransfer["CreditorAccountIBAN"].ToString();
                        loCreditorTransfer[nRows].CrdAcctOtherId = ldrTransfer["CrdAcctOtherId"].ToString();
                        loCreditorTransfer[nRows].PurposeCode = ldrTransfer["PurposeCode"].ToString();
                    }
                    // Concepts are found by end-to-end id, as for debits. Only the first row is
                    // used.
                    ldtConcept.DefaultView.RowFilter = "EndToEndIdentification =" + db.DB.SQLString(ldrTransfer["EndToEndIdentification"].ToString());
                    DataTable ldtConceptAux = ldtConcept.DefaultView.ToTable();
                    if (ldtConceptAux.Rows.Count > 0)
                    {
                        ICTRemmittanceInformation Transinf_Remin = new CTRemmittanceInformation();
                        Transinf_Remin.RemittanceInformation = ldtConceptAux.Rows[0]["RemittanceInformation"].ToString();
                        // Cheques get a four-slot array. Slots for blank lines stay null.
                        if (_EW_Remittance_Type == TransferTypeEnum.Cheques)
                        {
                            string[] instructionsArraycheque;
                            instructionsArraycheque = new string[4];
                            // Each non-blank line is trimmed and cut to 140 characters.
                            if (!string.IsNullOrWhiteSpace(ldtConceptAux.Rows[0]["RemittanceInformationUnstructured"].ToString()))
                            {
                                instructionsArraycheque[0] = Format_String(ldtConceptAux.Rows[0]["RemittanceInformationUnstructured"], 140);
                            }
                            if (!string.IsNullOrWhiteSpace(ldtConceptAux.Rows[0]["RemittanceInformationUnstructured2"].ToString()))
                            {
                                instructionsArraycheque[1] = Format_String(ldtConceptAux.Rows[0]["RemittanceInformationUnstructured2"], 140);
                            }
                            if (!string.IsNullOrWhiteSpace(ldtConceptAux.Rows[0]["RemittanceInformationUnstructured3"].ToString()))
                            {
                                instructionsArraycheque[2] = Format_String(ldtConceptAux.Rows[0]["RemittanceInformationUnstructured3"], 140);
                            }
                            if (!string.IsNullOrWhiteSpace(ldtConceptAux.Rows[0]["RemittanceInformationUnstructured4"].ToString()))
                            {
                                instructionsArraycheque[3] = Format_String(ldtConceptAux.Rows[0]["RemittanceInformationUnstructured4"], 140);
                            }
                            Transinf_Remin.RemittanceInformationUnstructured = instructionsArraycheque;
                        }
                        else if (Transinf_Remin.RemittanceInformation.ToString().ToUpper().Trim() == "EST")
                        {
                            // Structured concept: code cut to 4 characters, issuer and reference
                            // cut to 35.
                            Transinf_Remin.RemittanceInfStructuredCode = Format_String(ldtConceptAux.Rows[0]["RemittanceInfStructuredCode"], 4);
                            Transinf_Remin.RemittanceInfStructuredIssuer = Format_String(ldtConceptAux.Rows[0]["RemittanceInfStructuredIssuer"], 35);
                            Transinf_Remin.RemittanceInfStructuredReference = Format_String(ldtConceptAux.Rows[0]["RemittanceInfStructuredReference"], 35);
                        }
                        else if (!string.IsNullOrWhiteSpace(ldtConceptAux.Rows[0]["RemittanceInformationUnstructured"].ToString()))
                        {
                            // Other transfers send a single unstructured line when present. A NEST
                            // row with no text leaves the remittance information without lines.
                            string[] instructionsArrayTR;
                            instructionsArrayTR = new string[1];
                            instructionsArrayTR[0] = Format_String(ldtConceptAux.Rows[0]["RemittanceInformationUnstructured"], 140);
                            Transinf_Remin.RemittanceInformationUnstructured = instructionsArrayTR;
                        }

                        loCreditorTransfer[nRows].CTRemmittanceInformation = Transinf_Remin;
                        Transinf_Remin = null;
                    }
                    nRows = nRows + 1;
                }
                CTPaymentInformationArray[0].CreditorTransferInformationArray = loCreditorTransfer;
                groupHeaderObject.CTPaymentInformationArray = CTPaymentInformationArray;
                // ********* FIN TRANSFERENCIAS *******
            }

            // GENERAR EL XML
            sepa.PreValidate();
            // Writes the file to UriXML and validates it. Problems found end up in the logging
            // array rather than in the return value.
            sepa.GenerateFileAndValidate();
            // Stored for _View_Incidents. An empty array means no incidents were logged.
            lcIncidents = sepa.GetLoggingArray();

            // With llMySql set, the four source XML paths are deleted, and any error while
            // deleting is ignored.
            if (llMySql)
            {
                try
                {
                    File.Delete(_EW_Xml_Company_Path);
                    File.Delete(_EW_Xml_Bank_Path);
                    File.Delete(_EW_Xml_ForeCast_Path);
                    File.Delete(_EW_Xml_MandateSource_Path);
                }
                catch {; }
            }

            // Always true when reached: failures surface only as exceptions, which _Generate
            // catches.
            return true;
        }

        /// <summary>
        /// Trims the value's text and cuts it to at most tnLen characters. For example "ABCDE" with
        /// 4 gives "ABCD", "AB" with 4 stays "AB", and an empty or all-blank value gives "".
        /// </summary>
        private string Format_String(object toString, int tnLen)
        {
            string lcReturn = toString.ToString().Trim();
            if (lcReturn.Length < tnLen)
            {
                tnLen = lcReturn.Length;
            }
            if (tnLen <= 0)
            {
                return "";
            }
            lcReturn = lcReturn.Substring(0, tnLen);
            return lcReturn;
        }

        /// <summary>
        /// Builds the text from zero-padded parts rather than culture formatting, so the output is
        /// the same on every machine. For example hour 9 and minute 5 become "09" and "05". An
        /// unrecognised format string returns "".
        /// </summary>
        private string Format_Date(DateTime tdtTime, string tcFormat)
        {
            string lcReturn = "";
            string lcYear = tdtTime.Year.ToString();
            string lcMonth = tdtTime.Month.ToString().PadLeft(2, '0');
            string lcDay = tdtTime.Day.ToString().PadLeft(2, '0');
            string lcHour = tdtTime.Hour.ToString().PadLeft(2, '0');
            string lcMin = tdtTime.Minute.ToString().PadLeft(2, '0');
            string lcSec = tdtTime.Second.ToString().PadLeft(2, '0');
            // Only these four patterns are produced. "YYYY-MM-DD" strings are also matched
            // textually by the aux key and the direct-debit RowFilter.
            switch (tcFormat)
            {
                case "YYYYMMDDhhmmss":
                    lcReturn = lcYear + lcMonth + lcDay + lcHour + lcMin + lcSec;
                    break;
                case "YYYY-MM-DDThh:mm:ss":
                    lcReturn = lcYear + "-" + lcMonth + "-" + lcDay + "T" + lcHour + ":" + lcMin + ":" + lcSec;
                    break;
                case "YYYYMMDD":
                    lcReturn = lcYear + lcMonth + lcDay;
                    break;
                case "YYYY-MM-DD":
                    lcReturn = lcYear + "-" + lcMonth + "-" + lcDay;
                    break;
            }
            return lcReturn;
        }

        private string DC_Ident(string tcPais, string tcCodigo)
        {
            tcCodigo = tcCodigo.Trim();
            if (string.IsNullOrEmpty(tcPais))
            {
                tcPais = "ES";
            }
            char lcPais1 = System.Convert.ToChar(tcPais.Substring(0, 1));
            char lcPais2 = System.Convert.ToChar(tcPais.Substring(1, 1));
            string lcPaisNum1 = System.Convert.ToString(lcPais1 - 65 + 10).Trim();
            string lcPaisNum2 = System.Convert.ToString(lcPais2 - 65 + 10).Trim();
            string lcAux, lcChar, lcAux2;
            int i, ln, lnAux;
            lcAux = tcCodigo;
            ln = lcAux.Length;
            for (i = 0; i < ln; i++)
            {
                lcChar = lcAux.Substring(i, 1);
                lnAux = System.Convert.ToChar(lcChar);
                if ((lnAux >= 65) && (lnAux <= 90))
                {
                    lcAux2 = System.Convert.ToString(lnAux - 55).Trim();
                    lcAux = lcAux.Replace(lcChar, lcAux2);
                    i = i + 1;
                    ln = ln + 1;
                }
            }
            lcAux = lcAux + lcPaisNum1 + lcPaisNum2 + "00";
            lnAux = System.Convert.ToInt32(System.Convert.ToDouble(lcAux) % 97);
            return (System.Convert.ToString(98 - lnAux)).PadLeft(2, '0');
        }

        /// <summary>
        /// Returns the valor text of the first tag whose nodogrupo and campo match, inside the
        /// first prevision element whose key equals tcKey. Returns "" when nothing matches. Every
        /// caller turns "" into a default, so a missing override means the default.
        /// </summary>
        private string Get_Template_Value(string tcKey, string tcNodeGroup, string tcNode)
        {
            string lcReturn = "";
            XmlElement previKeyElement, previXmlElement, tagListElement, nodeGroupElement, nodeElement;

            // Buscamos la factura en el documento xml de la plantilla
            foreach (XmlElement loPrevi in _DatosPlantilla.GetElementsByTagName("prevision"))
            {
                // Obtenemso la clave de la factura
                previXmlElement = loPrevi;
                // Each prevision element is expected to contain key, and matching tags are
                // expected to contain valor. A missing child element makes InnerText throw.
                previKeyElement = previXmlElement["key"];

                // Si son iguales guardamos los datos
                if (previKeyElement.InnerText == tcKey)
                {
                    // Tratamos las etiquetas a reemplazar
                    foreach (XmlElement loTag in loPrevi.GetElementsByTagName("tag"))
                    {
                        // Obtenemos el tag
                        tagListElement = loTag;


                        // Obtenemos del TAG el nodogrupo y el nodo
                        nodeGroupElement = tagListElement["nodogrupo"];
                        nodeElement = tagListElement["campo"];
                        // Group and field names are trimmed before an exact, case-sensitive
                        // comparison. The tag value itself is returned untrimmed.
                        if (nodeGroupElement.InnerText.Trim() == tcNodeGroup && nodeElement.InnerText.Trim() == tcNode)
                        {
                            lcReturn = tagListElement["valor"].InnerText;
                            return lcReturn;
                        }
                    }
                }
            }

            return lcReturn;
        }

        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes as 32 lowercase hex characters. Each byte is written
        /// with "x2", so byte 10 becomes "0a". The output has a fixed length whatever the input
        /// length.
        /// </summary>
        private string Get_Md5(string tcCadena)
        {
            // Calcula el resumen MD5
            var loHasMessage = System.Security.Cryptography.MD5.Create();
            var loBytes = System.Text.Encoding.UTF8.GetBytes(tcCadena);
            var loHash = loHasMessage.ComputeHash(loBytes);
            var loSb = new System.Text.StringBuilder();

            for (var i = 0; i < loHash.Length; i++)
            {
                loSb.Append(loHash[i].ToString("x2"));
            }

            return loSb.ToString();
        }

        /// <summary>
        /// Maps the euro sign to "EUR", and otherwise trims and upper-cases the input. For example
        /// "eur" gives "EUR". Other codes are not checked.
        /// </summary>
        private string Verify_Currency(string tcCurrency)
        {
            if (tcCurrency == "€")
            {
                tcCurrency = "EUR";
            }
            else
            {
                tcCurrency = tcCurrency.Trim().ToUpper();
            }
            return tcCurrency;
        }

        /// <summary>
        /// Splits a one-line address into street and building number. A blank address, or one
        /// starting with a comma, gives two empty strings. With a comma, the street is the text
        /// before it, and the number is the first token after it that starts with a digit. Without
        /// a comma, digit runs followed by the word "de" are skipped. When no number is found the
        /// street is the whole text and the number is "S/N".
        /// </summary>
        internal (string StrtNm, string BldgNb) ParsearDireccion(string tcDireccion)
{
    // Si la dirección está vacía, devolvemos valores nulos
    if (string.IsNullOrWhiteSpace(tcDireccion))
        return (string.Empty, string.Empty);

    // The number defaults to "S/N", so a comma address with no digits after the comma still
    // returns a number.
    tcDireccion = tcDireccion.Trim();
    string vcStrtNm = string.Empty;
    string vcBldgNb = "S/N";

    // Buscar separación clara con comas
    int commaIndex = tcDireccion.IndexOf(',');
    // A leading comma means no street, and callers then skip the structured address.
    if (commaIndex == 0)
        return (string.Empty, string.Empty);

    if (commaIndex > 0)
    {
        // Example: "Calle Mayor, 12 3º" gives the street "Calle Mayor". After the º is removed,
        // the first digit token "12" is the number.
        vcStrtNm = tcDireccion.Substring(0, commaIndex).Trim();
        string postComma = tcDireccion.Substring(commaIndex + 1).Trim();
        
        if (!string.IsNullOrWhiteSpace(postComma))
        {
            // Extraer el primer número después de la coma
            // Ignoramos símbolos como º°ª y otros caracteres extraños al final
            var match = Regex.Match(Regex.Replace(postComma, @"[º°ª]", ""), @"\d[^\s,]*");
            if (match.Success)
            {
                vcBldgNb = match.Value;
            }
        }
    }
    else
    {
        // No hay coma, aplicamos heurística buscando por la derecha
        for (int i = tcDireccion.Length - 1; i >= 0; i--)
        {
            // Scanning from the right finds the last digit run first. For example "Avenida
            // Libertad 45A" finds "45", extends to the end of the token, and returns "45A" with
            // the street "Avenida Libertad".
            if (char.IsDigit(tcDireccion[i]))
            {
                int numEnd = i;
                int numStart = i;
                while (numStart > 0 && char.IsDigit(tcDireccion[numStart - 1])) numStart--;

                // Verificar que no sea centenar o prohibido (Edificios, etc.)
                bool isCentury = false;
                // A number followed by the word "de" is taken as part of the name. For example the
                // 2 in "Calle 2 de Mayo" is skipped, and that address ends as street "Calle 2 de
                // Mayo" with "S/N".
                if (numEnd + 1 < tcDireccion.Length)
                {
                    string rest = tcDireccion.Substring(numEnd + 1).TrimStart();
                    if (rest.StartsWith("de ", StringComparison.OrdinalIgnoreCase) || 
                        rest.Equals("de", StringComparison.OrdinalIgnoreCase))
                    {
                        isCentury = true;
                    }
                }

                if (!isCentury)
                {
                    int finNum = numEnd;
                    // Seguir hasta el final del token del número
                    while (finNum + 1 < tcDireccion.Length && !char.IsWhiteSpace(tcDireccion[finNum + 1])) finNum++;
                    
                    vcBldgNb = tcDireccion.Substring(numStart, finNum - numStart + 1);
                    // When the number starts the address, the street stays empty. For example "12
                    // Calle Mayor" gives street "" and number "12".
                    if (numStart > 0) vcStrtNm = tcDireccion.Substring(0, numStart).Trim();
                    return (vcStrtNm, vcBldgNb);
                }
                else
                {
                    // Jumps to the start of the skipped run. The loop's decrement then moves past
                    // it to the preceding character.
                    i = numStart; // Saltamos esta secuencia
                }
            }
        }

        // Heurística por la izquierda
        for (int i = 0; i < tcDireccion.Length; i++)
        {
            // Left-to-right scan with the same "de" test. Here a leading number takes the
            // following text as the street.
            if (char.IsDigit(tcDireccion[i]))
            {
                int numStart = i;
                int numEnd = i;
                while (numEnd + 1 < tcDireccion.Length && char.IsDigit(tcDireccion[numEnd + 1])) numEnd++;

                bool isCentury = false;
                if (numEnd + 1 < tcDireccion.Length)
                {
                    string rest = tcDireccion.Substring(numEnd + 1).TrimStart();
                    if (rest.StartsWith("de ", StringComparison.OrdinalIgnoreCase) || 
                        rest.Equals("de", StringComparison.OrdinalIgnoreCase))
                    {
                        isCentury = true;
                    }
                }

                if (!isCentury)
                {
                    vcBldgNb = tcDireccion.Substring(numStart, numEnd - numStart + 1);
                    if (numStart > 0) 
                        vcStrtNm = tcDireccion.Substring(0, numStart).Trim();
                    else if (numEnd + 1 < tcDireccion.Length)
                        vcStrtNm = tcDireccion.Substring(numEnd + 1).Trim();
                        
                    return (vcStrtNm, vcBldgNb);
                }
                else
                {
                    // Jumps past the skipped run and the character after it.
                    i = numEnd + 1; // Saltamos esta secuencia
                }
            }
        }
        // No hay números válidos: todo es la calle y el número es S/N
        vcStrtNm = tcDireccion;
        // No usable number: the whole trimmed address is the street.
        vcBldgNb = "S/N";
    }

    // Devolvemos el resultado
    return (vcStrtNm, vcBldgNb);
}



    }
}
