//------------------------------------------------------------------------------
// Strongly typed access to the messages in Resources.resx (the first commit held neither).
//------------------------------------------------------------------------------

namespace CallaBex.ERP.SEPA.Properties {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CallaBex.ERP.SEPA.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string EmptyOrNullCtry {
            get {
                return ResourceManager.GetString("EmptyOrNullCtry", resourceCulture);
            }
        }

        internal static string EmptyOrNullTwnNm {
            get {
                return ResourceManager.GetString("EmptyOrNullTwnNm", resourceCulture);
            }
        }

        internal static string IncorrectCreditorReference {
            get {
                return ResourceManager.GetString("IncorrectCreditorReference", resourceCulture);
            }
        }

        internal static string IncorrectDebtorInitiatingPartyId {
            get {
                return ResourceManager.GetString("IncorrectDebtorInitiatingPartyId", resourceCulture);
            }
        }

        internal static string IncorrectInitiatingPartyIdentification {
            get {
                return ResourceManager.GetString("IncorrectInitiatingPartyIdentification", resourceCulture);
            }
        }

        internal static string IncorrectRemittanceInformation {
            get {
                return ResourceManager.GetString("IncorrectRemittanceInformation", resourceCulture);
            }
        }

        internal static string IncorrectUltimateInitiatingPartyId {
            get {
                return ResourceManager.GetString("IncorrectUltimateInitiatingPartyId", resourceCulture);
            }
        }

        internal static string LogFinishFunction {
            get {
                return ResourceManager.GetString("LogFinishFunction", resourceCulture);
            }
        }

        internal static string LogStartFunction {
            get {
                return ResourceManager.GetString("LogStartFunction", resourceCulture);
            }
        }

        internal static string MsgCategoryPurposeCodeOrOwner {
            get {
                return ResourceManager.GetString("MsgCategoryPurposeCodeOrOwner", resourceCulture);
            }
        }

        internal static string MsgCodeOrOwner {
            get {
                return ResourceManager.GetString("MsgCodeOrOwner", resourceCulture);
            }
        }

        internal static string MsgCreditorAccountOtherOrIBAN {
            get {
                return ResourceManager.GetString("MsgCreditorAccountOtherOrIBAN", resourceCulture);
            }
        }

        internal static string MsgInstPriorLocalInstrumentCodeOrPropietary {
            get {
                return ResourceManager.GetString("MsgInstPriorLocalInstrumentCodeOrPropietary", resourceCulture);
            }
        }

        internal static string MsgInstPriorityCodeOrOwner {
            get {
                return ResourceManager.GetString("MsgInstPriorityCodeOrOwner", resourceCulture);
            }
        }

        internal static string MsgLocalInstrumentCodeOrPropietary {
            get {
                return ResourceManager.GetString("MsgLocalInstrumentCodeOrPropietary", resourceCulture);
            }
        }

        internal static string MsgPaymentCodeOrOwner {
            get {
                return ResourceManager.GetString("MsgPaymentCodeOrOwner", resourceCulture);
            }
        }

        internal static string MsgPurposeCodeOrOwner {
            get {
                return ResourceManager.GetString("MsgPurposeCodeOrOwner", resourceCulture);
            }
        }

        internal static string MsgUltCodeOrOwner {
            get {
                return ResourceManager.GetString("MsgUltCodeOrOwner", resourceCulture);
            }
        }

        internal static string NoDocumentType {
            get {
                return ResourceManager.GetString("NoDocumentType", resourceCulture);
            }
        }

        internal static string NoHeader {
            get {
                return ResourceManager.GetString("NoHeader", resourceCulture);
            }
        }

        internal static string NoUriTxt {
            get {
                return ResourceManager.GetString("NoUriTxt", resourceCulture);
            }
        }

        internal static string NoUriXML {
            get {
                return ResourceManager.GetString("NoUriXML", resourceCulture);
            }
        }

        internal static string PreIncorrectCTControlDigitCreditorIBAN {
            get {
                return ResourceManager.GetString("PreIncorrectCTControlDigitCreditorIBAN", resourceCulture);
            }
        }

        internal static string PreIncorrectCTControlDigitDebtorIBAN {
            get {
                return ResourceManager.GetString("PreIncorrectCTControlDigitDebtorIBAN", resourceCulture);
            }
        }

        internal static string PreIncorrectCTCreditorAccountIBAN {
            get {
                return ResourceManager.GetString("PreIncorrectCTCreditorAccountIBAN", resourceCulture);
            }
        }

        internal static string PreIncorrectCTCreditorAgentBIC {
            get {
                return ResourceManager.GetString("PreIncorrectCTCreditorAgentBIC", resourceCulture);
            }
        }

        internal static string PreIncorrectCTCreditorAgentBICPattern {
            get {
                return ResourceManager.GetString("PreIncorrectCTCreditorAgentBICPattern", resourceCulture);
            }
        }

        internal static string PreIncorrectCTCreditorName {
            get {
                return ResourceManager.GetString("PreIncorrectCTCreditorName", resourceCulture);
            }
        }

        internal static string PreIncorrectCTDebtorAgentBIC {
            get {
                return ResourceManager.GetString("PreIncorrectCTDebtorAgentBIC", resourceCulture);
            }
        }

        internal static string PreIncorrectCTDebtorAgentBICPattern {
            get {
                return ResourceManager.GetString("PreIncorrectCTDebtorAgentBICPattern", resourceCulture);
            }
        }

        internal static string PreIncorrectCTDebtorIBAN {
            get {
                return ResourceManager.GetString("PreIncorrectCTDebtorIBAN", resourceCulture);
            }
        }

        internal static string PreIncorrectCTDebtorName {
            get {
                return ResourceManager.GetString("PreIncorrectCTDebtorName", resourceCulture);
            }
        }

        internal static string PreIncorrectCTEndToEndIdentification {
            get {
                return ResourceManager.GetString("PreIncorrectCTEndToEndIdentification", resourceCulture);
            }
        }

        internal static string PreIncorrectCTInstructedAmountHigh {
            get {
                return ResourceManager.GetString("PreIncorrectCTInstructedAmountHigh", resourceCulture);
            }
        }

        internal static string PreIncorrectCTInstructedAmountLessEqualZero {
            get {
                return ResourceManager.GetString("PreIncorrectCTInstructedAmountLessEqualZero", resourceCulture);
            }
        }

        internal static string PreIncorrectCTPatternCreditorIBAN {
            get {
                return ResourceManager.GetString("PreIncorrectCTPatternCreditorIBAN", resourceCulture);
            }
        }

        internal static string PreIncorrectCTPatternDebtorIBAN {
            get {
                return ResourceManager.GetString("PreIncorrectCTPatternDebtorIBAN", resourceCulture);
            }
        }

        internal static string PreIncorrectControlDigitCreditorIBAN {
            get {
                return ResourceManager.GetString("PreIncorrectControlDigitCreditorIBAN", resourceCulture);
            }
        }

        internal static string PreIncorrectControlDigitDebtorIBAN {
            get {
                return ResourceManager.GetString("PreIncorrectControlDigitDebtorIBAN", resourceCulture);
            }
        }

        internal static string PreIncorrectControlSumEqualZero {
            get {
                return ResourceManager.GetString("PreIncorrectControlSumEqualZero", resourceCulture);
            }
        }

        internal static string PreIncorrectCreditorAccountIBAN {
            get {
                return ResourceManager.GetString("PreIncorrectCreditorAccountIBAN", resourceCulture);
            }
        }

        internal static string PreIncorrectCreditorAgentBIC {
            get {
                return ResourceManager.GetString("PreIncorrectCreditorAgentBIC", resourceCulture);
            }
        }

        internal static string PreIncorrectCreditorAgentBICPattern {
            get {
                return ResourceManager.GetString("PreIncorrectCreditorAgentBICPattern", resourceCulture);
            }
        }

        internal static string PreIncorrectDebtorAgentBIC {
            get {
                return ResourceManager.GetString("PreIncorrectDebtorAgentBIC", resourceCulture);
            }
        }

        internal static string PreIncorrectDebtorAgentBICPattern {
            get {
                return ResourceManager.GetString("PreIncorrectDebtorAgentBICPattern", resourceCulture);
            }
        }

        internal static string PreIncorrectDebtorIBAN {
            get {
                return ResourceManager.GetString("PreIncorrectDebtorIBAN", resourceCulture);
            }
        }

        internal static string PreIncorrectDirtDebTraDateOfSignatureNotInformed {
            get {
                return ResourceManager.GetString("PreIncorrectDirtDebTraDateOfSignatureNotInformed", resourceCulture);
            }
        }

        internal static string PreIncorrectDirtDebTraDebtorNameNotInformed {
            get {
                return ResourceManager.GetString("PreIncorrectDirtDebTraDebtorNameNotInformed", resourceCulture);
            }
        }

        internal static string PreIncorrectDirtDebTraMandateIdentificationNotInformed {
            get {
                return ResourceManager.GetString("PreIncorrectDirtDebTraMandateIdentificationNotInformed", resourceCulture);
            }
        }

        internal static string PreIncorrectEndToEndIdentification {
            get {
                return ResourceManager.GetString("PreIncorrectEndToEndIdentification", resourceCulture);
            }
        }

        internal static string PreIncorrectInstructedAmountHigh {
            get {
                return ResourceManager.GetString("PreIncorrectInstructedAmountHigh", resourceCulture);
            }
        }

        internal static string PreIncorrectInstructedAmountLessEqualZero {
            get {
                return ResourceManager.GetString("PreIncorrectInstructedAmountLessEqualZero", resourceCulture);
            }
        }

        internal static string PreIncorrectNumberOfTransactionsEqualZero {
            get {
                return ResourceManager.GetString("PreIncorrectNumberOfTransactionsEqualZero", resourceCulture);
            }
        }

        internal static string PreIncorrectPatternCreditorIBAN {
            get {
                return ResourceManager.GetString("PreIncorrectPatternCreditorIBAN", resourceCulture);
            }
        }

        internal static string PreIncorrectPatternDebtorIBAN {
            get {
                return ResourceManager.GetString("PreIncorrectPatternDebtorIBAN", resourceCulture);
            }
        }

        internal static string PreIncorrectPayInfControlSumEqualZero {
            get {
                return ResourceManager.GetString("PreIncorrectPayInfControlSumEqualZero", resourceCulture);
            }
        }

        internal static string PreIncorrectPayInfCredSchIdentOtherIdNotInformed {
            get {
                return ResourceManager.GetString("PreIncorrectPayInfCredSchIdentOtherIdNotInformed", resourceCulture);
            }
        }

        internal static string PreIncorrectPayInfCreditorNameNotInformed {
            get {
                return ResourceManager.GetString("PreIncorrectPayInfCreditorNameNotInformed", resourceCulture);
            }
        }
    }
}
