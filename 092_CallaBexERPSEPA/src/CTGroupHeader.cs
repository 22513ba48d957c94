using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Clase que contiene la cabecera del fichero SEPA de Transferencias. Aquí se espicifican los datos comunes que servirán para identificar al presentador del fichero
    /// Como mínimo, se debe grabar un registro de CTInformation
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICTGroupHeader))]
    [ComVisible(true)]
    [ProgId("CallaBex_ERP_SEPA.CTGroupHeader")]
    [Guid("e6ebd5c9-9348-4a74-a3f8-168598c1b113")]
    public class CTGroupHeader : ICTGroupHeader
    {

        /// <summary>
        /// Identificación del mensaje. Si no se informa, se genera a partir de CreationDateTime.
        /// </summary>
        private string _MessageIdentification;
        /// <summary>
        /// The generated identifier reads CreationDateTime, so reading this first also fixes the
        /// creation time if it was still unset. Once generated it is cached, so later changes to
        /// CreationDateTime do not change it.
        /// </summary>
        public string MessageIdentification { get { if (string.IsNullOrEmpty(_MessageIdentification)) { _MessageIdentification = Common.RemoveWhiteSpaces(Common.EncodeString(GenericValues.GenerateMessageIdentification(CreationDateTime))); } return _MessageIdentification; } set { if (!string.IsNullOrEmpty(value)) { _MessageIdentification = Common.RemoveWhiteSpaces(Common.EncodeString(value)); } } }

        /// <summary>
        /// Fecha del fichero. Al no ser obligatoria, 
        /// si no se rellena este campo con el valor DateTime.MinValue, se informará la fecha y hora actual (sin milisegundos) al consultarla
        /// </summary>
        private DateTime _CreationDateTime = DateTime.MinValue;
        /// <summary>
        /// DateTime.MinValue marks "not set". The first read fixes the current time with
        /// milliseconds dropped and keeps it, so repeated reads return the same value.
        /// </summary>
        public DateTime CreationDateTime { get { if (_CreationDateTime == DateTime.MinValue) { DateTime dtNow = DateTime.Now; _CreationDateTime = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, dtNow.Hour, dtNow.Minute, dtNow.Second); } return _CreationDateTime; } set { _CreationDateTime = value; } }

        private string _NumberOfTransactions;
        /// <summary>
        /// Like ControlSum, the computed count is never cached, so it follows later changes to
        /// the blocks. Each block adds its own NumberOfTransactions when that parses as an integer,
        /// otherwise its list count. For example, blocks reporting "3" and "x" with 2 transfers
        /// give "5". With no blocks the result is an empty string, not "0".
        /// </summary>
        public string NumberOfTransactions { get { if (string.IsNullOrEmpty(_NumberOfTransactions)) { if (CTPaymentInformationList.Count > 0) { int iTransactions = 0; foreach (ICTPaymentInformation ctPaymentInformation in this.CTPaymentInformationList) { int iAux; if (int.TryParse(ctPaymentInformation.NumberOfTransactions, out iAux)) { iTransactions += iAux; } else { iTransactions += ctPaymentInformation.CreditorTransferInformationList.Count; } } return iTransactions.ToString(); } else { return string.Empty; } } return _NumberOfTransactions; } set { if (!string.IsNullOrEmpty(value)) { _NumberOfTransactions = Common.EncodeString(value); } } }

        /// <summary>
        /// Suma de control. Si no se informa, o vale cero, se calcula como la suma de las sumas de control de los bloques de información de pago.
        /// </summary>
        private decimal _ControlSum = decimal.MinValue;
        /// <summary>
        /// MinValue and zero both mean "recompute", so an explicit zero cannot be kept. The
        /// computed total is not cached and is recomputed on every read.
        /// </summary>
        public decimal ControlSum { get { if (_ControlSum == decimal.MinValue || _ControlSum == 0M) { decimal dSum = 0M; foreach (ICTPaymentInformation ctPaymentInfo in this.CTPaymentInformationList) { dSum += ctPaymentInfo.ControlSum; } return dSum; } return _ControlSum; } set { _ControlSum = value; } }

        /// <summary>
        /// Nombre del presentador
        /// </summary>
        private string _InitiatingPartyName;
        /// <summary>
        /// Null or empty values are ignored, so once set, this value cannot be cleared through the
        /// setter. The same applies to the other string setters in this class.
        /// </summary>
        public string InitiatingPartyName { get { return _InitiatingPartyName; } set { if (!string.IsNullOrEmpty(value)) { _InitiatingPartyName = Common.EncodeString(value); } } }

        /// <summary>
        /// Identificación del presentador
        /// </summary>
        private string _InitiatingPartyIdentification;
        public string InitiatingPartyIdentification { get { return _InitiatingPartyIdentification; } set { if (!string.IsNullOrEmpty(value)) { _InitiatingPartyIdentification = Common.EncodeString(value); } } }

        /// <summary>
        /// BIC o BEI del presentador
        /// </summary>
        private string _BICOrBEI;
        public string BICOrBEI { get { return _BICOrBEI; } set { if (!string.IsNullOrEmpty(value)) { _BICOrBEI = Common.EncodeString(value); } } }

        /// <summary>
        /// Otra identificación del presentador
        /// </summary>
        private IOtherInformation _OtherInformation;
        [XmlIgnore]
        public IOtherInformation OtherInformation { get { if (_OtherInformation == null) { _OtherInformation = new OtherInformation(); } return _OtherInformation; } set { if (value != null) { _OtherInformation = value; } } }
        /// <summary>
        /// This is the XML-serialized view of OtherInformation. The cast fails unless the stored
        /// instance is the concrete OtherInformation class.
        /// </summary>
        public OtherInformation OtherSerialized { get { return (OtherInformation)this.OtherInformation; } set { this.OtherInformation = value; } }

        /// <summary>
        /// Fecha y lugar de nacimiento del presentador
        /// </summary>
        private IDateAndPlaceOfBirth _DateAndPlaceOfBirth;
        [XmlIgnore]
        public IDateAndPlaceOfBirth DateAndPlaceOfBirth { get { if (_DateAndPlaceOfBirth == null) { _DateAndPlaceOfBirth = new DateAndPlaceOfBirth(); } return _DateAndPlaceOfBirth; } set { if (value != null) { _DateAndPlaceOfBirth = value; } } }
        /// <summary>
        /// This is the XML-serialized view of DateAndPlaceOfBirth. It requires the concrete
        /// DateAndPlaceOfBirth class.
        /// </summary>
        public DateAndPlaceOfBirth DateAndPlaceSerialized { get { return (DateAndPlaceOfBirth)this.DateAndPlaceOfBirth; } set { this.DateAndPlaceOfBirth = value; } }

        /// <summary>
        /// Bloques de información de pago del fichero
        /// </summary>
        private List<ICTPaymentInformation> _CTPaymentInformationList;
        [XmlIgnore]
        public List<ICTPaymentInformation> CTPaymentInformationList { get { if (_CTPaymentInformationList == null) { _CTPaymentInformationList = new List<ICTPaymentInformation>(); } else { foreach (ICTPaymentInformation ctPayIn in _CTPaymentInformationList) { if (ctPayIn.CTGroupHeaderParent == null) { ctPayIn.CTGroupHeaderParent = this; } } } return _CTPaymentInformationList; } set { if (value != null) { _CTPaymentInformationList = value; } } }
        /// <summary>
        /// XmlSerializer uses this property. The getter requires every block to be the concrete
        /// CTPaymentInformation class. The setter appends to the existing list rather than
        /// replacing it, and it throws on a null array.
        /// </summary>
        public CTPaymentInformation[] CTPaymentInformationSerialize { get { if (CTPaymentInformationList.Count > 0) { List<CTPaymentInformation> ctPaymentInformationSerializeList = new List<CTPaymentInformation>(); foreach (ICTPaymentInformation ctPaymentInformation in CTPaymentInformationList) { ctPaymentInformationSerializeList.Add((CTPaymentInformation)ctPaymentInformation); } return ctPaymentInformationSerializeList.ToArray(); } else { return new CTPaymentInformation[] { }; } } set { if (value.Length > 0) { CTPaymentInformationList.AddRange(value); } } }

        [XmlIgnore]
        public ICTPaymentInformation[] CTPaymentInformationArray { get { return this.CTPaymentInformationList.ToArray(); } set { if (value != null) { _CTPaymentInformationList = new List<ICTPaymentInformation>(value); } } }
        /// <summary>
        /// Este método es utilizado para sobrecargar el array
        /// </summary>
        public void setCTPaymentInformationArray(object _CTPaymentInformationArray) { if (_CTPaymentInformationArray.GetType() == typeof(object[])) { foreach (object ctinfo in (object[])_CTPaymentInformationArray) { this.CTPaymentInformationList.Add((CTPaymentInformation)ctinfo); } } }

        /// <summary>
        /// Método de pago
        /// </summary>
        private byte _PaymentMethod = 0;
        public byte PaymentMethod { get { return _PaymentMethod; } set { _PaymentMethod = value; } }

        /// <summary>
        /// AnyBic of Initiating Party. AnyBIC of the Initiating Party has to be the full 11-character BIC code (-XXX terminator code is mandatory).
        /// </summary>
        private string _AnyBIC;
        public string AnyBIC { get { return _AnyBIC; } set { if (!string.IsNullOrEmpty(value)) { _AnyBIC = Common.EncodeString(value); } } }

        /// <summary>
        /// LEI of Initiating Party. LEI of the Initiating Party has to be the full 20-character LEI code.
        /// </summary>
        private string _LEI;
        public string LEI { get { return _LEI; } set { if (!string.IsNullOrEmpty(value)) { _LEI = Common.EncodeString(value); } } }

    }
}
