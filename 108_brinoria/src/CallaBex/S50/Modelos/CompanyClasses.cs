/*
 * Plain data models for accounts, activities, addresses, businesses and headers, a holder for a
 * list of fiscal records, and a hierarchy of button configurations that each open a form. The data
 * classes only store values and do no validation. Each concrete button passes a new fiscal-books
 * model to FormModeloContainerButton. That model feeds both the prevalidation check and the form
 * that the _Form property builds. FormContainerButton._GetForm builds that form once and caches
 * it, and Dispose closes it and clears the cache so the next _GetForm builds a new one.
 */
namespace CallaBex.S50.Modelos
{
    /// <summary>
    /// Auto-properties only, so unset strings stay null and unset ints stay 0 until a caller
    /// assigns them.
    /// </summary>
    public class Account : Modelos.Interficies.IAccount
    {
        #region IAccount members

        public int _VatNumberType { get; set; }
        public string _VatNumber { get; set; }
        public string _CompanyName { get; set; }
        public string _PersonName { get; set; }
        public string _PersonSurname { get; set; }
        public string _AddressType { get; set; }
        public string _Address { get; set; }
        public string _Number { get; set; }
        public string _Municipality { get; set; }
        public string _Province { get; set; }
        public int _Zip { get; set; }
        public string _City { get; set; }
        public string _NIF14 { get; set; }
        public string _CountryCode { get; set; }
        #endregion
    }

    public class AccountEntry : Modelos.Interficies.IAccountEntry
    {
        #region IAccountEntry members

        public string _VatNumber { get; set; }
        #endregion
    }
    
    /// <summary>
    /// Unlike the other models, the constructor starts every string at empty, so a fresh instance
    /// returns "" rather than null until a caller assigns null.
    /// </summary>
    public class Activity : Modelos.Interficies.IActivity
    {
        private string _cActivityKey;
        public Activity()
        {
            _cActivityKey = string.Empty;
            _cActivityCode = string.Empty;
            _cApplicableLaw = string.Empty;
        }

        #region IActivity members

        /// <summary>
        /// Reads and writes the backing field set in the constructor; assigning null is stored as
        /// given.
        /// </summary>
        public string _ActivityKey
        {
            get { return _cActivityKey; }
            set { _cActivityKey = value; }
        }

        private string _cActivityCode;
        public string _ActivityCode
        {
            get { return _cActivityCode; }
            set { _cActivityCode = value; }
        }

        private string _cApplicableLaw;
        public string _ApplicableLaw
        {
            get { return _cApplicableLaw; }
            set { _cApplicableLaw = value; }
        }

        #endregion
    }

    /// <summary>
    /// Same property-bag pattern as Account, with no defaults beyond null and 0.
    /// </summary>
    public class Address : Modelos.Interficies.IAddress
    {
        #region IAddress members

        public string _AddressType { get; set; }
        public string _Address { get; set; }
        public string _NumberType { get; set; }
        public string _Number { get; set; }
        public string _NumberQualifier { get; set; }
        public string _Block { get; set; }
        public string _Stair { get; set; }
        public int _Floor { get; set; }
        public string _Door { get; set; }
        public int _Portal { get; set; }
        public string _Complement { get; set; }
        public string _PhoneNumber { get; set; }
        public string _MobileNumber { get; set; }
        public string _Fax { get; set; }
        public string _Email { get; set; }
        public string _Zip { get; set; }
        public string _Province { get; set; }
        public string _City { get; set; }
        public string _Municipality { get; set; }
        public int _MunicipalityCode { get; set; }
        public string _Country { get; set; }
        public string _CountryCode { get; set; }
        public string _Type { get; set; }
        #endregion
    }

    public class Business : Modelos.Interficies.IBusiness
    {
        /// <summary>
        /// Creates all four lists empty, so callers can Add to them straight away without a null
        /// check, unless a setter later replaces a list with null.
        /// </summary>
        public Business()
        {
            _Addresses = new System.Collections.Generic.List<Interficies.IAddress>();
            _Activities = new System.Collections.Generic.List<Interficies.IActivity>();
            _Prorrata = new System.Collections.Generic.List<Interficies.IProrrata>();
            _Representatives = new System.Collections.Generic.List<Interficies.IRepresentative>();
        }
        
        #region IBusiness members

        public string _CompanyName { get; set; }
        public string _PersonName { get; set; }
        public string _PersonSurname { get; set; }
        public string _Iban { get; set; }
        public string _Currency { get; set; }
        public int _VatNumberType { get; set; }
        public string _VatNumber { get; set; }

        public bool _Redeme { get; set; }
        public bool _Submit347 { get; set; }

        public bool _Exonerated390_425 { get; set; }

        public bool _Booksubmission { get; set; }
        public bool _BigCompany { get; set; }
        public bool _ThirdPartyAnnualSubmission { get; set; }
        public bool _SpecialRegimeSmallCompaniesandSelfemployees { get; set; }
        public bool _Operations { get; set; }

        public int _TaxDelegation { get; set; }
	    public string _TaxAdministration { get; set; }

        public bool _Complementary { get; set; }
        public bool _Substitute { get; set; }
        public bool _ReSubmission { get; set; }
        public bool _SpecialRegimeMonthlyReturn { get; set; }
        public string _PreviousSubmissionNumber { get; set; }
        public decimal _TaxAmountRegularizationBeforeActivity { get; set; }
        public decimal _TaxAmountRegularization { get; set; }
        public decimal _TaxAmountToCompensatePreviousPeriods { get; set; }
        /// <summary>
        /// The nullable amounts can hold no value at all, which stays distinct from 0; the
        /// non-nullable amounts default to 0.
        /// </summary>
        public decimal? _PreviousPeriodsTotalPaymentsMinusLoanPayments { get; set; }
        public decimal? _PreviousPeriodsResultsWithSign { get; set; }
        public decimal _TotalPaymentsFY { get; set; }
        public decimal _ToDeductComplementarySubmissions { get; set; }
        public decimal? _ReSubmissionTotalPayments { get; set; }
        public string _NonEditableObject { get; set; }
        /// <summary>
        /// Setters replace the whole list, so any references to the old list no longer see later
        /// additions.
        /// </summary>
        public System.Collections.Generic.List<Modelos.Interficies.IAddress> _Addresses { get; set; }
        public System.Collections.Generic.List<Modelos.Interficies.IActivity> _Activities { get; set; }
        public System.Collections.Generic.List<Modelos.Interficies.IProrrata> _Prorrata { get; set; }
        public System.Collections.Generic.List<Modelos.Interficies.IRepresentative> _Representatives { get; set; }
        #endregion
    }
    
    /// <summary>
    /// Plain holder; the DateTime members default to DateTime.MinValue when not set.
    /// </summary>
    public class Header : Modelos.Interficies.IHeader
    {
        public string _TransactionID { get; set; }
        public System.DateTime _TransactionDate { get; set; }
        public System.DateTime _OperationDate { get; set; }
        public System.DateTime _FiscalDate { get; set; }
        public bool _IsCorrection { get; set; }
        public int _YearCorrection { get; set; }
        public string _PeriodCorrection { get; set; }
        public bool _FullNonDeductible { get; set; }
    }

    public class DetalleHistorico 
    {
       /// <summary>
       /// The field initializer creates a list, and the constructor then replaces it with another
       /// empty list, so a new instance always starts empty.
       /// </summary>
       private System.Collections.Generic.List<RegistroFiscal> _lstRegistrosFiscales = new System.Collections.Generic.List<RegistroFiscal>();
        public DetalleHistorico()
        {
            _lstRegistrosFiscales = (new System.Collections.Generic.List<RegistroFiscal>());
        }
        /// <summary>
        /// Returns the live list, so changes made through it change this object's contents.
        /// </summary>
        public System.Collections.Generic.List<RegistroFiscal> _RegistrosFiscales
        {
            get { return _lstRegistrosFiscales; }
            set { _lstRegistrosFiscales = value; }
        }
        /// <summary>
        /// Replaces the stored records with the given ones and always returns true; the list object
        /// itself is kept, only its contents change.
        /// </summary>
        public bool _AddRegistrosFiscales(System.Collections.Generic.List<Modelos.Interficies.IRegistroFiscal> toRegistrosFiscales)
        {

            // Clearing first means the call replaces earlier records rather than appending to
            // them.
            _lstRegistrosFiscales.Clear();
            // The typed foreach casts each element to RegistroFiscal, so every element must be a
            // RegistroFiscal or the cast throws InvalidCastException; a null argument throws when
            // the loop starts.
            foreach (RegistroFiscal oRegistro in toRegistrosFiscales)
            {
                _lstRegistrosFiscales.Add(oRegistro);
            }
            return true;
        }

        /// <summary>
        /// Periodo o trimestre fiscal asociado al registro.
        /// </summary>
        public string _PeriodoFiscal { get; set; }

        /// <summary>
        /// Determina si el periodo fiscal es mensual o trimestral
        /// </summary>
        public bool _Mensual { get; set; }

        /// <summary>
        /// Año Fiscal asociado al registro
        /// </summary>
        public string _Any { get; set; }
    }

    /// <summary>
    /// Configuración del botón 'Libros' encima de facturación emitida
    /// </summary>
    public class FormModeloContainerButtonSII : FormModeloContainerButton
    {
        /// <summary>
        /// Texto del botón 'Libros'
        /// </summary>
        public override string _Text
        {
            get
            {
                // Fixed text, the same for every instance of this button.
                return "Libros periódicos";
            }
        }

        /// <summary>
        /// Constructor del botón 'Libros'
        /// </summary>
        public FormModeloContainerButtonSII() : base(new ModeloFiscalSII()){}
    }

    /// <summary>
    /// Configuración del botón 'Libros' encima de facturación emitida
    /// </summary>
    public class FormModeloContainerButtonSIIAnual : FormModeloContainerButton
    {
        /// <summary>
        /// Texto del botón 'Libros'
        /// </summary>
        public override string _Text
        {
            get
            {
                // Same as the periodic button, but the base is given a ModeloFiscalSIIAnual model
                // instead.
                return "Libros anuales";
            }
        }

        /// <summary>
        /// Constructor del botón 'Libros'
        /// </summary>
        public FormModeloContainerButtonSIIAnual() : base(new ModeloFiscalSIIAnual()) { }
    }

    /// <summary>
    /// Configuración del formulario de libros a mostrar
    /// </summary>
    public abstract class FormModeloContainerButton : FormContainerButton
    {
        /// <summary>
        /// Set once by the constructor; shared by _Prevalidate and the _Form getter.
        /// </summary>
        protected Interficies.IModeloFiscalLibros _oModelo;

        /// <summary>
        /// Instancia del formulario de configuración de libros
        /// </summary>
        protected override brinoria.formul.FormBase _Form
        {
            get
            {                
                // Builds a new form on each read; FormContainerButton._GetForm caches the first
                // one, so callers should use _GetForm to get a single shared instance.
                return new Forms.FormModeloLibros(_oModelo);
            }
        }
        /// <summary>
        /// Returns true only when _ErrorMessage ends up null or empty. The method never clears it,
        /// so a message left by an earlier call or set by a caller keeps the result false. When
        /// _oModelo is null, the result depends on the current _ErrorMessage alone.
        /// </summary>
        public override bool _Prevalidate()
        {
            // Passes tlMensaje as true, so the model shows its own message. An
            // empty result leaves _ErrorMessage unchanged.
            if (_oModelo != null && _oModelo._PreValidateConfiguracion(true).Count > 0)
            {
                // Takes the model's own error text once the prevalidation list reports at least
                // one entry.
                _ErrorMessage = _oModelo._Mensaje_Error;
            }
            return string.IsNullOrEmpty(_ErrorMessage);
        }


        /// <summary>
        /// Constructor de los libros
        /// </summary>
        /// <param name="toModelo"></param>
        public FormModeloContainerButton(Interficies.IModeloFiscalLibros toModelo)
        {
            // Stores the model as passed; a null model makes _Prevalidate skip the model check.
            _oModelo = toModelo;
        }
    }

    /// <summary>
    /// Configuración de un botón que despliegue un formulario asociado
    /// </summary>
    public abstract class FormContainerButton : System.IDisposable 
    {
        /// <summary>
        /// Cache for _GetForm; stays null until the first call and again after Dispose.
        /// </summary>
        private brinoria.formul.FormBase _oForm;

        /// <summary>
        /// Texto que deberá mostrar el botón
        /// </summary>
        public abstract string _Text { get; }

        /// <summary>
        /// Formulario asociado al botón
        /// </summary>
        protected abstract brinoria.formul.FormBase _Form { get; }

        /// <summary>
        /// Implementations decide whether the button may open its form; the result is reported as a
        /// bool, with details left in _ErrorMessage.
        /// </summary>
        public abstract bool _Prevalidate();

        /// <summary>
        /// Mensaje de error  de prevalidación.
        /// </summary>
        public string _ErrorMessage { get;  set; }

        /// <summary>
        /// Obtiene la clase del formulario de tipo FormBase 
        /// </summary>
        /// <returns></returns>
        public brinoria.formul.FormBase _GetForm()
        {
            // Reads the abstract _Form only on the first call. For FormModeloContainerButton, each
            // read builds a new form, so later calls return that same cached instance instead.
            if (_oForm == null)
            {
                _oForm = _Form;
            }
            return _oForm;
        }

        public void Dispose()
        {
            // Skips Close and Dispose when the form was already disposed elsewhere, and does
            // nothing if no form was ever built.
            if (_oForm != null && !_oForm.IsDisposed)
            {
                _oForm.Close();
                _oForm.Dispose();
            }
            // Clearing the cache lets a later _GetForm build a new form instead of returning a
            // disposed one.
            _oForm = null; 
        }
    }
}
