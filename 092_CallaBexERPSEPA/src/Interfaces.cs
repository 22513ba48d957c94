using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
    // The COM interfaces of the SEPA classes (the first commit held none of them): each holds
    // the members that the code reaches through it.

    [ComVisible(true)]
    public interface ICTGroupHeader
    {
        // Reached by 108's SEPA file builder (clsSepa).
        ICTPaymentInformation[] CTPaymentInformationArray { get; set; }
        string AnyBIC { get; set; }
        List<ICTPaymentInformation> CTPaymentInformationList { get; set; }
        decimal ControlSum { get; set; }
        DateTime CreationDateTime { get; set; }
        IDateAndPlaceOfBirth DateAndPlaceOfBirth { get; set; }
        string InitiatingPartyIdentification { get; set; }
        string InitiatingPartyName { get; set; }
        string LEI { get; set; }
        string MessageIdentification { get; set; }
        string NumberOfTransactions { get; set; }
        IOtherInformation OtherInformation { get; set; }
        byte PaymentMethod { get; set; }
    }

    [ComVisible(true)]
    public interface ICTPaymentInformation
    {
        // Reached by 108's SEPA file builder (clsSepa).
        ICreditorTransferInformation[] CreditorTransferInformationArray { get; set; }
        string FiscalNumber { get; set; }
        bool BatchBooking { get; set; }
        string BldgNb { get; set; }
        string BldgNm { get; set; }
        ICTGroupHeader CTGroupHeaderParent { get; set; }
        string CategoryPurposeCode { get; set; }
        string CategoryPurposeOwner { get; set; }
        decimal ControlSum { get; set; }
        List<ICreditorTransferInformation> CreditorTransferInformationList { get; set; }
        string Ctry { get; set; }
        string CtrySubDvsn { get; set; }
        string DebtorAccountCcy { get; set; }
        string DebtorAccountIBAN { get; set; }
        string[] DebtorAddressLine { get; set; }
        string DebtorAgentBICFI { get; set; }
        string DebtorAgentChargeBearer { get; set; }
        string DebtorAgentLEI { get; set; }
        IOtherBICFI DebtorAgentOtherBICFI { get; set; }
        string DebtorAnyBIC { get; set; }
        IDateAndPlaceOfBirth DebtorDtAndPlcOfBirth { get; set; }
        string DebtorInitiatingPartyId { get; set; }
        string DebtorLEI { get; set; }
        string DebtorName { get; set; }
        IOtherInformation DebtorOtherInfo { get; set; }
        string Dept { get; set; }
        string DstrctNm { get; set; }
        string Flr { get; set; }
        string InstPriorLocalInstrumentCode { get; set; }
        string InstPriorLocalInstrumentOwner { get; set; }
        string InstPriorityCode { get; set; }
        string InstPriorityOwner { get; set; }
        string InstructionPriority { get; set; }
        string NumberOfTransactions { get; set; }
        string PaymentInformationIdentification { get; set; }
        string PaymentMethod { get; set; }
        string PstBx { get; set; }
        string PstCd { get; set; }
        DateTime RequestedExecutionDate { get; set; }
        string Room { get; set; }
        string StrtNm { get; set; }
        string SubDept { get; set; }
        string TwnLctnNm { get; set; }
        string TwnNm { get; set; }
        string[] UltDebtorAddressLine { get; set; }
        string UltDebtorAnyBIC { get; set; }
        string UltDebtorCountry { get; set; }
        IDateAndPlaceOfBirth UltDebtorDtAndPlcOfBirth { get; set; }
        string UltDebtorInitiatingPartyId { get; set; }
        string UltDebtorLEI { get; set; }
        string UltDebtorName { get; set; }
        IOtherInformation UltDebtorOtherInfo { get; set; }
        string prxCd { get; set; }
        string prxID { get; set; }
        string prxItemElementName { get; set; }
        string prxPrtry { get; set; }
    }

    [ComVisible(true)]
    public interface ICTRegulatoryReporting
    {
        string DebitCreditReportingIndicator { get; set; }
        decimal RegulatoryReportingDetailsAmount { get; set; }
        string RegulatoryReportingDetailsAmountCcy { get; set; }
        string RegulatoryReportingDetailsCode { get; set; }
        string[] RegulatoryReportingDetailsInf { get; set; }
    }

    [ComVisible(true)]
    public interface ICTRemmittanceInformation
    {
        string RemittanceInfStructuredCode { get; set; }
        string RemittanceInfStructuredIssuer { get; set; }
        string RemittanceInfStructuredReference { get; set; }
        string RemittanceInformation { get; set; }
        string[] RemittanceInformationUnstructured { get; set; }
    }

    [ComVisible(true)]
    public interface ICreditorTransferInformation
    {
        string BldgNb { get; set; }
        string BldgNm { get; set; }
        ICTPaymentInformation CTPaymentInfomationParent { get; set; }
        ICTRegulatoryReporting[] CTRegulatoryReportingArray { get; set; }
        ICTRemmittanceInformation CTRemmittanceInformation { get; set; }
        string CategoryPurposeCode { get; set; }
        string ChargeBearer { get; set; }
        string ChequeInstructionPriority { get; set; }
        string ChequeType { get; set; }
        string CountryOfResidence { get; set; }
        string CrdAcctOtherId { get; set; }
        string CreditorAccountIBAN { get; set; }
        string[] CreditorAddressLine { get; set; }
        string CreditorAgentBIC { get; set; }
        string CreditorAgentLEI { get; set; }
        IOtherBICFI CreditorAgentOtherBIC { get; set; }
        string CreditorAnyBIC { get; set; }
        string CreditorInitiatingPartyId { get; set; }
        string CreditorLEI { get; set; }
        string CreditorName { get; set; }
        IOtherInformation CreditorOtherInfo { get; set; }
        string Ctry { get; set; }
        string CtrySubDvsn { get; set; }
        string DeliveryMethodCode { get; set; }
        string Dept { get; set; }
        string DstrctNm { get; set; }
        IDateAndPlaceOfBirth DtAndPlcOfBirth { get; set; }
        string EndToEndIdentification { get; set; }
        string Flr { get; set; }
        decimal InstructedAmount { get; set; }
        string InstructedAmountCcy { get; set; }
        string InstructionIdentification { get; set; }
        string LocalInstrumentCode { get; set; }
        string LocalInstrumentOwner { get; set; }
        string PaymentCode { get; set; }
        string PaymentInstructionPriority { get; set; }
        string PrintLocation { get; set; }
        string PstBx { get; set; }
        string PstCd { get; set; }
        string PurposeCode { get; set; }
        string Room { get; set; }
        string StrtNm { get; set; }
        string SubDept { get; set; }
        string TwnLctnNm { get; set; }
        string TwnNm { get; set; }
        string UltCreditorAnyBIC { get; set; }
        string UltCreditorCountry { get; set; }
        IDateAndPlaceOfBirth UltCreditorDtAndPlcOfBirth { get; set; }
        string UltCreditorInitiatingPartyId { get; set; }
        string UltCreditorLEI { get; set; }
        string UltCreditorName { get; set; }
        IOtherInformation UltCreditorOtherInfo { get; set; }
        string[] UltDebtorAddressLine { get; set; }
        string UltDebtorAnyBIC { get; set; }
        string UltDebtorCountry { get; set; }
        IDateAndPlaceOfBirth UltDebtorDtAndPlcOfBirth { get; set; }
        string UltDebtorInitiatingPartyId { get; set; }
        string UltDebtorLEI { get; set; }
        string UltDebtorName { get; set; }
        IOtherInformation UltDebtorOtherInfo { get; set; }
    }

    [ComVisible(true)]
    public interface IDateAndPlaceOfBirth
    {
        DateTime BirthDate { get; set; }
        string CityOfBirth { get; set; }
        string CountryOfBirth { get; set; }
        bool IsNullDateAndPlaceOfBirth();
        string ProvinceOfBirth { get; set; }
    }

    [ComVisible(true)]
    public interface IDirectDebitTransactionInformation
    {
        // Reached by 108's SEPA file builder (clsSepa).
        IIdentification DebIdentOthIdentificationObject { get; set; }
        bool AmendmentIndicator { get; set; }
        string BldgNb { get; set; }
        string BldgNm { get; set; }
        string ChargeBearer { get; set; }
        string CredSchdentOthIdentification { get; set; }
        string CredSchdentOthOwner { get; set; }
        string Ctry { get; set; }
        string CtrySubDvsn { get; set; }
        System.DateTime DateOfSignature { get; set; }
        string DebIdentOthCode { get; set; }
        string DebIdentOthIdentification { get; set; }
        string DebIdentOthIssuer { get; set; }
        string DebIdentOthOwner { get; set; }
        string[] DebtorAddressLine { get; set; }
        string DebtorAgentBICFI { get; set; }
        IOtherBICFI DebtorAgentOtherBICFI { get; set; }
        string DebtorAnyBIC { get; set; }
        string DebtorCityOfBirth { get; set; }
        string DebtorCountryOfBirth { get; set; }
        System.DateTime DebtorDateOfBirth { get; set; }
        string DebtorIBAN { get; set; }
        string DebtorInitiatingPartyId { get; set; }
        string DebtorLEI { get; set; }
        string DebtorName { get; set; }
        string DebtorProvince { get; set; }
        string Dept { get; set; }
        string DstrctNm { get; set; }
        string ElectronicSignature { get; set; }
        string EndToEndIdentification { get; set; }
        string Flr { get; set; }
        decimal InstructedAmount { get; set; }
        string InstructedAmountCcy { get; set; }
        string InstructionIdentification { get; set; }
        string MandateIdentification { get; set; }
        string OrgnlDbtrAgtBIC { get; set; }
        string OriDebtAcctOthIdentification { get; set; }
        string OriDebtAgOthIdentification { get; set; }
        string OrigCredSchIdOtherIdent { get; set; }
        string OrigCredSchIdOtherOwner { get; set; }
        string OrigCredSchIdentName { get; set; }
        string OriginalDebtorAccountIBAN { get; set; }
        string OriginalMandateIdentification { get; set; }
        string PstBx { get; set; }
        string PstCd { get; set; }
        IRemmittanceInformation RemmittanceInformation { get; set; }
        string Room { get; set; }
        string StrtNm { get; set; }
        string SubDept { get; set; }
        string TwnLctnNm { get; set; }
        string TwnNm { get; set; }
        string UltDebtorCityOfBirth { get; set; }
        string UltDebtorCountryOfBirth { get; set; }
        System.DateTime UltDebtorDateOfBirth { get; set; }
        string UltDebtorOtherCode { get; set; }
        string UltDebtorOtherIdentification { get; set; }
        string UltDebtorOtherIssuer { get; set; }
        string UltDebtorOtherOwner { get; set; }
        string UltDebtorProvince { get; set; }
        string UltDebtorPurposeCode { get; set; }
        string UltimateDebtorAnyBIC { get; set; }
        string UltimateDebtorCode { get; set; }
        string UltimateDebtorIdentification { get; set; }
        string UltimateDebtorIssuer { get; set; }
        string UltimateDebtorName { get; set; }
        string UltimateDebtorOwner { get; set; }
        string UltimateInitiatingPartyId { get; set; }
    }

    [ComVisible(true)]
    public interface IDocument
    {
    }

    [ComVisible(true)]
    public interface IGroupHeader
    {
        // Reached by 108's SEPA file builder (clsSepa).
        IIdentification IdentificationObject { get; set; }
        IPaymentInformation[] PaymentInformationArray { get; set; }
        void setAuthoritationCode(Object _ObjAuthoritationCode);
        void setAuthoritationOwner(Object _ObjAuthoritationOwner);
        String AnyBIC { get; set; }
        DateTime BirthOfDate { get; set; }
        String CityOfBirth { get; set; }
        String Code { get; set; }
        Decimal ControlSum { get; set; }
        String Country { get; set; }
        String CountryOfResidence { get; set; }
        DateTime CreationDateTime { get; set; }
        String Identification { get; set; }
        String InitiatingPartyIdentification { get; set; }
        String InitiatingPartyName { get; set; }
        String Issuer { get; set; }
        String LEI { get; set; }
        String MessageIdentification { get; set; }
        String NumberOfTransactions { get; set; }
        String Owner { get; set; }
        List<IPaymentInformation> PaymentInformationList { get; set; }
        String Province { get; set; }
    }

    [ComVisible(true)]
    public interface IIBAN
    {
        string AccountNumber { get; set; }
        string ControlDigit { get; set; }
        string CountryCode { get; set; }
        bool IsAllValuesInformed();
    }

    [ComVisible(true)]
    public interface IIdentification
    {
        string ControlDigit { get; set; }
        string CountryCode { get; set; }
        string FiscalNumber { get; set; }
        bool IsAllValuesInformed();
        bool IsTransfer { get; set; }
        string Suffix { get; set; }
        bool IsNullIdentification();
    }

    [ComVisible(true)]
    public interface IInformationReasonStatus
    {
        IOtherInformation OrganisationIdentificationOtherInfo { get; set; }
        IOtherInformation PrivateIdentificationOtherInfo { get; set; }
        IDateAndPlaceOfBirth TransactionDateAndPlaceOfBirth { get; set; }
        string TransactionInformationBIC { get; set; }
        string TransactionInformationOriginatorIdentification { get; set; }
        string TransactionInformationOriginatorName { get; set; }
        string TransactionInformationReasonCode { get; set; }
    }

    [ComVisible(true)]
    public interface IOriginalGroupInformation
    {
        string GroupStatus { get; set; }
        decimal OriginalControlSum { get; set; }
        string OriginalMessageIdentification { get; set; }
        string OriginalMessageName { get; set; }
        string OriginalNumberOfTransactions { get; set; }
        System.Collections.Generic.List<IStatusReasonInformation> StatusReasonInformationList { get; set; }
    }

    [ComVisible(true)]
    public interface IOriginalPaymentInformationAndStatus
    {
        System.Collections.Generic.List<IInformationReasonStatus> InformationReasonStatusList { get; set; }
        decimal OriginalControlSum { get; set; }
        string OriginalNumberOfTransactions { get; set; }
        string OriginalPaymentInformationIdentification { get; set; }
        string PaymentInformationStatus { get; set; }
        System.Collections.Generic.List<ITransactionInformationAndStatus> TransactionInformationAndStatusList { get; set; }
        ITransactionInformationAndStatus[] TransactionInformationAndStatusArray { get; set; }
    }

    [ComVisible(true)]
    public interface IOriginalTransactionReference
    {
        string[] AddressLine { get; set; }
        bool AmendmentIndicator { get; set; }
        string CategoryPurposeCode { get; set; }
        string CategoryPurposeOwner { get; set; }
        string CodeOrOwnerCode { get; set; }
        string CreditorAccountIBAN { get; set; }
        string CreditorName { get; set; }
        string CreditorPostalAddressCountry { get; set; }
        string[] CreditorPostalAddressLine { get; set; }
        IOtherInformation CreditorPrivateOtherInfo { get; set; }
        System.DateTime DateOfSignature { get; set; }
        string DebtorAgentBIC { get; set; }
        string DebtorBIC { get; set; }
        IDateAndPlaceOfBirth DebtorDateAndPlaceOfBirth { get; set; }
        string DebtorIdentification { get; set; }
        string DebtorName { get; set; }
        IOtherInformation DebtorOrganisationOtherInfo { get; set; }
        IOtherInformation DebtorPrivateIdentificationOtherInfo { get; set; }
        string ElectronicSignature { get; set; }
        string FinancialInstitutionIdentificationBIC { get; set; }
        string LocalInstrumentCode { get; set; }
        string MandateIdentification { get; set; }
        IOtherInformation OriginalCreditorPrivateOtherInf { get; set; }
        string OriginalMandateIdentification { get; set; }
        string PostalAddressCountry { get; set; }
        string Reference { get; set; }
        System.DateTime RequestedCollectionDate { get; set; }
        string SequenceType { get; set; }
        string ServiceLevelCode { get; set; }
        string StructuredIssuer { get; set; }
        decimal TransactionInstructedAmount { get; set; }
        IDateAndPlaceOfBirth UltCreditorDtAndPlOfBirth { get; set; }
        string UltimateCreditorBIC { get; set; }
        string UltimateCreditorIdentification { get; set; }
        string UltimateCreditorName { get; set; }
        IOtherInformation UltimateCreditorOrgOtherInfo { get; set; }
        IOtherInformation UltimateCreditorPrvOtherInfo { get; set; }
        string UltimateDebtorBIC { get; set; }
        IDateAndPlaceOfBirth UltimateDebtorDtAndPlOfBirth { get; set; }
        string UltimateDebtorIdentification { get; set; }
        string UltimateDebtorName { get; set; }
        IOtherInformation UltimateDebtorOrgOtherInfo { get; set; }
        IOtherInformation UltimateDebtorPrvOtherInfo { get; set; }
        string Unstructured { get; set; }
    }

    [ComVisible(true)]
    public interface IOtherBICFI
    {
        string OtherId { get; set; }
    }

    [ComVisible(true)]
    public interface IOtherInformation
    {
        string Code { get; set; }
        string Identification { get; set; }
        IIdentification IdentificationObject { get; set; }
        string Issuer { get; set; }
        string Owner { get; set; }
        bool IsnullOtherInformation();
    }

    [ComVisible(true)]
    public interface IPaymentInformation
    {
        // Reached by 108's SEPA file builder (clsSepa).
        bool BatchBooking { get; set; }
        string ChargeBearer { get; set; }
        IIdentification CredSchIdentOtherIdObject { get; set; }
        IDirectDebitTransactionInformation[] DirectDebitTransactionInformationArray { get; set; }
        string FiscalNumber { get; set; }
        string PaymentMethod { get; set; }
        string BldgNb { get; set; }
        string BldgNm { get; set; }
        decimal ControlSum { get; set; }
        string CredSchIdentOtherId { get; set; }
        string CredSchIdentOtherOwner { get; set; }
        string CreditorAccountIBAN { get; set; }
        string[] CreditorAddressLine { get; set; }
        string CreditorAgentBICFI { get; set; }
        IOtherBICFI CreditorAgentOtherBICFI { get; set; }
        string CreditorName { get; set; }
        string Ctry { get; set; }
        string CtrySubDvsn { get; set; }
        string Currency { get; set; }
        string Dept { get; set; }
        List<IDirectDebitTransactionInformation> DirectDebitTransactionInformationList { get; set; }
        string DstrctNm { get; set; }
        string Flr { get; set; }
        string LocalInstrumentCode { get; set; }
        string LocalInstrumentOwner { get; set; }
        string NumberOfTransactions { get; set; }
        string PaymentCode { get; set; }
        string PaymentOwner { get; set; }
        string PstBx { get; set; }
        string PstCd { get; set; }
        string PurposeCode { get; set; }
        string PurposeOwner { get; set; }
        string Room { get; set; }
        string SequenceType { get; set; }
        string StrtNm { get; set; }
        string SubDept { get; set; }
        string TwnLctnNm { get; set; }
        string TwnNm { get; set; }
        DateTime RequestCollectionDate { get; set; }
    }

    [ComVisible(true)]
    public interface IRegulatoryReporting
    {
    }

    [ComVisible(true)]
    public interface IRemmittanceInformation
    {
        string RemittanceInfStructuredCode { get; set; }
        string RemittanceInfStructuredIssuer { get; set; }
        string RemittanceInfStructuredReference { get; set; }
        string RemittanceInformation { get; set; }
        string RemittanceInformationUnstructured { get; set; }
    }

    [ComVisible(true)]
    public interface IReturnHeader
    {
        System.DateTime DateHourCreation { get; set; }
        string MessageIdentification { get; set; }
        IOriginalGroupInformation OriginalGroupInformation { get; set; }
        List<IOriginalPaymentInformationAndStatus> OriginalPaymentInformationAndStatusList { get; set; }
        string RootBIC { get; set; }
    }

    [ComVisible(true)]
    public interface IReturnStatusReason
    {
        IDateAndPlaceOfBirth OriginatorDateAndPlaceOfBirth { get; set; }
        IOtherInformation OriginatorOrganisationOtherInfo { get; set; }
        IOtherInformation OriginatorPrivateIdOtherInfo { get; set; }
        string OriginatorReasonBIC { get; set; }
        string OriginatorReasonIdentification { get; set; }
        string OriginatorReasonStatusName { get; set; }
        string ReasonCode { get; set; }
    }

    [ComVisible(true)]
    public interface IStatusReasonInformation
    {
        string OriginatorBIC { get; set; }
        string OriginatorBirthCity { get; set; }
        string OriginatorBirthCountry { get; set; }
        string OriginatorBirthProvince { get; set; }
        System.DateTime OriginatorBithDate { get; set; }
        string OriginatorIdentification { get; set; }
        string OriginatorName { get; set; }
        string OriginatorOtherCode { get; set; }
        string OriginatorOtherIdentification { get; set; }
        string OriginatorOtherIssuer { get; set; }
        string OriginatorOtherPrivateIssuer { get; set; }
        string OriginatorOtherPropietary { get; set; }
        string OriginatorOtherSchemaCode { get; set; }
        string OriginatorOtherSchemaPropietary { get; set; }
        string OriginatorPrivateIdentification { get; set; }
        string ReasonCode { get; set; }
    }

    [ComVisible(true)]
    public interface ITransactionInformationAndStatus
    {
        string InformationEndToEndIdentification { get; set; }
        string InformationOriginalInstruction { get; set; }
        IOriginalTransactionReference OriginalTransactionReference { get; set; }
        List<IReturnStatusReason> ReturnStatusReasonList { get; set; }
        string StatusIdentification { get; set; }
        string TransactionStatus { get; set; }
    }
}
