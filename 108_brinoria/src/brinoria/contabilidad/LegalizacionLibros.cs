/*
 * Holds one book-legalization document: a header row in table C_LEGLBR keyed by company and a
 * year-based number, plus a collection of detail lines. Each public property maps to a column
 * through its FieldName attribute and reads or writes it with _Campo, converting to the property's
 * type. Session values such as company, year, flags and period are read from global variables when
 * an instance is created. Every constructor picks a year (the given one or the session's), stores
 * it as the padded number, which also fills the company, and then loads the lines. For a normal
 * company the navigation filter is set to the session company and a maintenance state-change
 * handler is attached; printing, read-only rules and line error notification are also exposed
 * here.
 */
using Brinoria.contabilidad.DataAccess.Clases;
using Brinoria.contabilidad.DataAccess.Interfaz;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.ewbase.DataAccess.Interfaz;
using brinoria.formul;
using brinoria.interficies;
using brinoria.reports;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using static brinoria.ewbase.ewMante;
using CallaBex.ERP.SEPA;
using System.IO.Compression;

namespace brinoria.contabilidad
{
    public partial class LegalizacionLibros : DocumentoBase, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        /// <summary>
        /// The _Error_Message_Linea setter raises this event, passing the newly stored message text
        /// as its only argument.
        /// </summary>
        public delegate void _Error_Message_Linea_After_Handler(string tcMessage);
        public event _Error_Message_Linea_After_Handler _Error_Message_Linea_After;

        public TipoImpresion _TipoImpresion;

        /// <summary>
        /// Typed view of the base data-access object. The 'as' cast gives null instead of throwing
        /// when the stored object does not implement ILegalizacionLibrosDA.
        /// </summary>
        private ILegalizacionLibrosDA _dataAccessLegalizacionLibros => _dataAccessDocumentoBase as ILegalizacionLibrosDA;
        /// <summary>
        /// Session values, captured once per instance from global variables; field initializers run
        /// before the base constructor, so they are already set while it runs. Convert turns a null
        /// value into 0, false or DateTime.MinValue, but text that is not a valid number, boolean
        /// or date throws. _lcAny holds the same year as text and drives both _Nombre and the
        /// default document number.
        /// </summary>
        private int _lnAny = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
        private string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        private bool _llEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        /// <summary>
        /// The session period bounds, read the same way as the other session values; a null value
        /// becomes DateTime.MinValue.
        /// </summary>
        private DateTime _dFechaIniEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _dFechaFinEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        [FieldName("Empresa")]
        [DisplayName("EMPRESA")]
        [ReportProperty("Empresa", "", "Empresa::")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Empresa
        {
            get
            {
                // Convert.ToString turns a null value into an empty string, which
                // AsignarValoresClave treats as no company yet.
                return Convert.ToString(_Campo(GetFieldName("_Empresa")));
            }
            set
            {
                _Campo(GetFieldName("_Empresa"), value);
            }
        }

        [FieldName("Numero")]
        [DisplayName("Ejercicio:")]
        [ReportProperty("Numero", "", "Número::")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Numero
        {
            get
            {
                // The stored number is trimmed and padded to eight characters. For example, a
                // stored '2024' comes back as '2024    '. A stored '0', with any padding, comes
                // back as an empty string, so a zero number reads as no number. An empty value is
                // padded to eight spaces and returned that way.
                string lcValue = Convert.ToString(_Campo(GetFieldName("_Numero"))).Trim().PadRight(8, ' ');
                if (lcValue.Trim() == "0")
                {
                    lcValue = "";
                }
                return lcValue;
            }
            set
            {
                // AsignarValoresClave runs before the number is written, so the company half of
                // the EMPRESA,NUMERO key is filled from the session whenever it is still blank.
                // PadRight(8) leaves values of eight or more characters unchanged and throws if
                // value is null.
                AsignarValoresClave();
                value = value.PadRight(8);
                _Campo(GetFieldName("_Numero"), value);
            }
        }

        [FieldName("Fecha")]
        [DisplayName("Fecha solicitud:")]
        [ReportProperty("Fecha", "dd/MM/yyyy", "Fecha::")]
        [DataType(DataType.DateTime)]
        public DateTime _Fecha
        {
            get
            {
                return Convert.ToDateTime(_Campo(GetFieldName("_Fecha")));
            }
            set
            {
                // Unlike the other setters, this one upper-cases the field name before passing it
                // to _Campo.
                String lcReg = GetFieldName("_Fecha").ToUpper();
                _Campo(lcReg, value);
            }
        }

        [FieldName("Retencion")]
        [DisplayName("Solicita retención:")]
        [ReportProperty("Solicita retención", "", "Solicita retención::")]
        [DefaultValue(false)]
        public Boolean _SolicitaRetencion
        {
            get
            {
                // Convert.ToBoolean maps a null value to false, the same as the declared default.
                return Convert.ToBoolean(_Campo(GetFieldName("_SolicitaRetencion")));
            }
            set
            {
                _Campo(GetFieldName("_SolicitaRetencion"), value);
            }
        }

        /// <summary>
        /// Destination path column. It carries no DisplayName or ReportProperty, so unlike the
        /// surrounding fields it gets no caption or report label.
        /// </summary>
        [FieldName("Ruta_dest")]
        [DefaultValue("")]
        public string _RutaGeneracion
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_RutaGeneracion")));
            }
            set
            {
                _Campo(GetFieldName("_RutaGeneracion"), value);
            }
        }

        /// <summary>
        /// The string fields from here to the fax describe the business owner: name, two surnames,
        /// tax id, address, postal code, city, province, phone and fax.
        /// </summary>
        [FieldName("Emp_nom")]
        [DisplayName("Nombre empresario:")]
        [ReportProperty("Nombre empresario", "", "Nombre empresario::")]
        [DefaultValue("")]
        public string _NombreEmpresario
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_NombreEmpresario")));
            }
            set
            {
                _Campo(GetFieldName("_NombreEmpresario"), value);
            }
        }

        [FieldName("Emp_ap1")]
        [DisplayName("Apellido 1 empresario:")]
        [ReportProperty("Apellido 1 empresario", "", "Apellido 1 empresario::")]
        [DefaultValue("")]
        public string _Apellido1Empresario
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_Apellido1Empresario")));
            }
            set
            {
                _Campo(GetFieldName("_Apellido1Empresario"), value);
            }
        }

        [FieldName("Emp_ap2")]
        [DisplayName("Apellido 2 empresario:")]
        [ReportProperty("Apellido 2 empresario", "", "Apellido 2 empresario::")]
        [DefaultValue("")]
        public string _Apellido2Empresario
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_Apellido2Empresario")));
            }
            set
            {
                _Campo(GetFieldName("_Apellido2Empresario"), value);
            }
        }

        [FieldName("Emp_cif")]
        [DisplayName("Cif empresario:")]
        [ReportProperty("Cif empresario", "", "Cif empresario::")]
        [DefaultValue("")]
        public string _CifEmpresario
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_CifEmpresario")));
            }
            set
            {
                _Campo(GetFieldName("_CifEmpresario"), value);
            }
        }

        [FieldName("Emp_direc")]
        [DisplayName("Dirección empresario:")]
        [ReportProperty("Dirección empresario", "", "Dirección empresario::")]
        [DefaultValue("")]
        public string _DireccionEmpresario
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_DireccionEmpresario")));
            }
            set
            {
                _Campo(GetFieldName("_DireccionEmpresario"), value);
            }
        }

        [FieldName("Emp_codpos")]
        [DisplayName("Código postal empresario:")]
        [ReportProperty("Código postal empresario", "", "Código postal empresario::")]
        [DefaultValue("")]
        public string _CodposEmpresario
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_CodposEmpresario")));
            }
            set
            {
                _Campo(GetFieldName("_CodposEmpresario"), value);
            }
        }

        [FieldName("Emp_ciudad")]
        [DisplayName("Ciudad empresario:")]
        [ReportProperty("Ciudad empresario", "", "Ciudad empresario::")]
        [DefaultValue("")]
        public string _CiudadEmpresario
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_CiudadEmpresario")));
            }
            set
            {
                _Campo(GetFieldName("_CiudadEmpresario"), value);
            }
        }

        [FieldName("Emp_provin")]
        [DisplayName("Provincia empresario:")]
        [ReportProperty("Provincia empresario", "", "Provincia empresario::")]
        [DefaultValue("")]
        public string _ProvinciaEmpresario
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_ProvinciaEmpresario")));
            }
            set
            {
                _Campo(GetFieldName("_ProvinciaEmpresario"), value);
            }
        }

        [FieldName("Emp_tel")]
        [DisplayName("Teléfono empresario:")]
        [ReportProperty("Teléfono empresario", "", "Teléfono empresario::")]
        [DefaultValue("")]
        public string _TelefonoEmpresario
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_TelefonoEmpresario")));
            }
            set
            {
                _Campo(GetFieldName("_TelefonoEmpresario"), value);
            }
        }

        [FieldName("Emp_fax")]
        [DisplayName("Fax empresario:")]
        [ReportProperty("Fax empresario", "", "Fax empresario::")]
        [DefaultValue("")]
        public string _FaxEmpresario
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_FaxEmpresario")));
            }
            set
            {
                _Campo(GetFieldName("_FaxEmpresario"), value);
            }
        }

        /// <summary>
        /// The string fields from here to the email describe the person presenting the books, in
        /// the same layout as the owner fields plus an email column.
        /// </summary>
        [FieldName("Prs_nom")]
        [DisplayName("Nombre presentador:")]
        [ReportProperty("Nombre presentador", "", "Nombre presentador::")]
        [DefaultValue("")]
        public string _NombrePresentador
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_NombrePresentador")));
            }
            set
            {
                _Campo(GetFieldName("_NombrePresentador"), value);
            }
        }

        [FieldName("Prs_ap1")]
        [DisplayName("Apellido 1 presentador:")]
        [ReportProperty("Apellido 1 presentador", "", "Apellido 1 presentador::")]
        [DefaultValue("")]
        public string _Apellido1Presentador
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_Apellido1Presentador")));
            }
            set
            {
                _Campo(GetFieldName("_Apellido1Presentador"), value);
            }
        }

        [FieldName("Prs_ap2")]
        [DisplayName("Apellido 2 presentador:")]
        [ReportProperty("Apellido 2 presentador", "", "Apellido 2 presentador::")]
        [DefaultValue("")]
        public string _Apellido2Presentador
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_Apellido2Presentador")));
            }
            set
            {
                _Campo(GetFieldName("_Apellido2Presentador"), value);
            }
        }

        [FieldName("Prs_cif")]
        [DisplayName("Cif presentador:")]
        [ReportProperty("Cif presentador", "", "Cif presentador::")]
        [DefaultValue("")]
        public string _CifPresentador
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_CifPresentador")));
            }
            set
            {
                _Campo(GetFieldName("_CifPresentador"), value);
            }
        }

        [FieldName("Prs_direc")]
        [DisplayName("Dirección presentador:")]
        [ReportProperty("Dirección presentador", "", "Dirección presentador::")]
        [DefaultValue("")]
        public string _DireccionPresentador
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_DireccionPresentador")));
            }
            set
            {
                _Campo(GetFieldName("_DireccionPresentador"), value);
            }
        }

        [FieldName("Prs_codpos")]
        [DisplayName("Código postal presentador:")]
        [ReportProperty("Código postal presentador", "", "Código postal presentador::")]
        [DefaultValue("")]
        public string _CodposPresentador
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_CodposPresentador")));
            }
            set
            {
                _Campo(GetFieldName("_CodposPresentador"), value);
            }
        }

        [FieldName("Prs_ciudad")]
        [DisplayName("Ciudad presentador:")]
        [ReportProperty("Ciudad presentador", "", "Ciudad presentador::")]
        [DefaultValue("")]
        public string _CiudadPresentador
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_CiudadPresentador")));
            }
            set
            {
                _Campo(GetFieldName("_CiudadPresentador"), value);
            }
        }

        [FieldName("Prs_provin")]
        [DisplayName("Provincia presentador:")]
        [ReportProperty("Provincia presentador", "", "Provincia presentador::")]
        [DefaultValue("")]
        public string _ProvinciaPresentador
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_ProvinciaPresentador")));
            }
            set
            {
                _Campo(GetFieldName("_ProvinciaPresentador"), value);
            }
        }

        [FieldName("Prs_tel")]
        [DisplayName("Teléfono presentador:")]
        [ReportProperty("Teléfono presentador", "", "Teléfono presentador::")]
        [DefaultValue("")]
        public string _TelefonoPresentador
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_TelefonoPresentador")));
            }
            set
            {
                _Campo(GetFieldName("_TelefonoPresentador"), value);
            }
        }

        [FieldName("Prs_fax")]
        [DisplayName("Fax presentador:")]
        [ReportProperty("Fax presentador", "", "Fax presentador::")]
        [DefaultValue("")]
        public string _FaxPresentador
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_FaxPresentador")));
            }
            set
            {
                _Campo(GetFieldName("_FaxPresentador"), value);
            }
        }

        [FieldName("Prs_email")]
        [DisplayName("Email presentador:")]
        [ReportProperty("Email presentador", "", "Email presentador::")]
        [DefaultValue("")]
        public string _EmailPresentador
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_EmailPresentador")));
            }
            set
            {
                _Campo(GetFieldName("_EmailPresentador"), value);
            }
        }

        /// <summary>
        /// The string fields from here to _RegistroMercantil hold the commercial registry entry:
        /// code, volume, book, section, folio, sheet, unique identifier, registry type, other data
        /// and registry.
        /// </summary>
        [FieldName("Rgs_codigo")]
        [DisplayName("Código de Registro:")]
        [ReportProperty("Código de registro", "", "Código de registro::")]
        [DefaultValue("")]
        public string _CodigoRegistro
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_CodigoRegistro")));
            }
            set
            {
                _Campo(GetFieldName("_CodigoRegistro"), value);
            }
        }

        [FieldName("Rgs_tomo")]
        [DisplayName("Número de tomo registro:")]
        [ReportProperty("Número de tomo registro", "", "Número de tomo registro::")]
        [DefaultValue("")]
        public string _NumeroTomoRegistro
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_NumeroTomoRegistro")));
            }
            set
            {
                _Campo(GetFieldName("_NumeroTomoRegistro"), value);
            }
        }

        [FieldName("Rgs_libro")]
        [DisplayName("Número de libro registro:")]
        [ReportProperty("Número de libro registro", "", "Número de libro registro::")]
        [DefaultValue("")]
        public string _NumeroLibroRegistro
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_NumeroLibroRegistro")));
            }
            set
            {
                _Campo(GetFieldName("_NumeroLibroRegistro"), value);
            }
        }

        [FieldName("Rgs_sec")]
        [DisplayName("Número de sección registro:")]
        [ReportProperty("Número de sección registro", "", "Número de sección registro::")]
        [DefaultValue("")]
        public string _NumeroSeccionRegistro
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_NumeroSeccionRegistro")));
            }
            set
            {
                _Campo(GetFieldName("_NumeroSeccionRegistro"), value);
            }
        }

        [FieldName("Rgs_folio")]
        [DisplayName("Número de folio:")]
        [ReportProperty("Número de folio registro", "", "Número de folio registro::")]
        [DefaultValue("")]
        public string _NumeroFolioRegistro
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_NumeroFolioRegistro")));
            }
            set
            {
                _Campo(GetFieldName("_NumeroFolioRegistro"), value);
            }
        }

        [FieldName("Rgs_hoja")]
        [DisplayName("Número de hoja registro:")]
        [ReportProperty("Número de hoja registro", "", "Número de hoja registro::")]
        [DefaultValue("")]
        public string _NumeroHojaRegistro
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_NumeroHojaRegistro")));
            }
            set
            {
                _Campo(GetFieldName("_NumeroHojaRegistro"), value);
            }
        }

        [FieldName("Rgs_irus")]
        [DisplayName("Identificador registral único de la sociedad:")]
        [ReportProperty("Identificador registral único de la sociedad", "", "Identificador registral único de la sociedad::")]
        [DefaultValue("")]
        public string _IRUS
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_IRUS")));
            }
            set
            {
                _Campo(GetFieldName("_IRUS"), value);
            }
        }

        [FieldName("Rgs_trp")]
        [DisplayName("Tipo de registro mercantil:")]
        [ReportProperty("Tipo de registro mercantil", "", "Tipo de registro mercantil::")]
        [DefaultValue("")]
        public string _TipoRegistroMercantil
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_TipoRegistroMercantil")));
            }
            set
            {
                _Campo(GetFieldName("_TipoRegistroMercantil"), value);
            }
        }

        [FieldName("Rgs_otros")]
        [DisplayName("Otros:")]
        [ReportProperty("Otros", "", "Otros::")]
        [DefaultValue("")]
        public string _OtrosRegistroMercantil
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_OtrosRegistroMercantil")));
            }
            set
            {
                _Campo(GetFieldName("_OtrosRegistroMercantil"), value);
            }
        }

        [FieldName("Rgs_rm")]
        [DisplayName("Registro mercantil:")]
        [ReportProperty("Registro mercantil", "", "Registro mercantil::")]
        [DefaultValue("")]
        public string _RegistroMercantil
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_RegistroMercantil")));
            }
            set
            {
                _Campo(GetFieldName("_RegistroMercantil"), value);
            }
        }

        /// <summary>
        /// The stored count in column Tot_libr is written by whoever sets it. It is not derived
        /// from the lines the way _NumeroLibros is, so the two can differ.
        /// </summary>
        [FieldName("Tot_libr")]
        [DisplayName("Nº de libros presentados:")]
        [ReportProperty("Número libros presentados", "", "Nº libros presentados::")]
        [DefaultValue(0)]
        public int _NumeroLibrosPresentados
        {
            get
            {
                return Convert.ToInt32(_Campo(GetFieldName("_NumeroLibrosPresentados")));
            }
            set
            {
                _Campo(GetFieldName("_NumeroLibrosPresentados"), value);
            }
        }


        public override IDocPrint _DocPrint
        {
            get
            {
                // Created lazily on first read and kept in xok, so repeated reads return the same
                // print object bound to this document.
                if (xok == null)
                {
                    xok = new DocPrintLegalizacionLibros(this);
                }
                return xok;
            }
            set
            {
                // A value of any other type, including null, is ignored, and the current print
                // object is kept.
                if (value is DocPrintLegalizacionLibros)
                {
                    xok = (DocPrintLegalizacionLibros)value;
                }
            }
        }

        /// <summary>
        /// Counts only lines with a non-blank file path, recomputed on each read. For example,
        /// lines with paths 'a.pdf', '' and '  ' give 1.
        /// </summary>
        public int _NumeroLibros => _LineasLegalizacionLibros._Items.Where(x => !string.IsNullOrWhiteSpace(x._RutaArchivo)).Count();

        private string _cError_message = "";
        public string _Error_Message
        {
            get { return _cError_message; }
            set { _cError_message = value; }
        }

        private string _cWarning_Message = "";
        public string _Warning_Message
        {
            get { return _cWarning_Message; }
            set { _cWarning_Message = value; }
        }

        private string _cError_Message_Linea = "";
        public string _Error_Message_Linea
        {
            get { return _cError_Message_Linea; }
            // Storing a blank or whitespace message raises nothing, so clearing the message is
            // silent. A non-blank message is raised only when at least one handler is attached.
            set
            {
                _cError_Message_Linea = value;
                if (!string.IsNullOrWhiteSpace(_cError_Message_Linea) && _Error_Message_Linea_After != null)
                {
                    _Error_Message_Linea_After(_cError_Message_Linea);
                }
            }
        }

        /// <summary>
        /// Casts the base detail object. Inicializar registers LineasLegalizacionLibros as the
        /// detail type; a detail of any other type would make this cast throw InvalidCastException.
        /// </summary>
        public LineasLegalizacionLibros _LineasLegalizacionLibros => (LineasLegalizacionLibros)detalleDocumento;

        public override string _Nombre
        {
            get
            {
                // The name comes from the session year, not from _Numero. For example, wc_any
                // '2024 ' gives 'LegalizaciónLibros.2024'. The setter discards any assignment.
                return "LegalizaciónLibros." + _lcAny.Trim();
            }
            set
            {
            }
        }

        public override bool _Solo_Lectura
        {
            get
            {
                // A read-only state from the base always wins. Only when the base allows editing
                // are the in-use flag and the user's access to screen LEGALIBR checked, and either
                // Denegado or SoloLectura access makes the document read-only.
                bool llSoloLectura = base._Solo_Lectura;
                if (!llSoloLectura)
                {
                    _TiposAccesosPantalla liAccesoPantalla = _oUsuario._Acceso(_Pantalla);
                    llSoloLectura = _EnUso || liAccesoPantalla == _TiposAccesosPantalla.Denegado || liAccesoPantalla == _TiposAccesosPantalla.SoloLectura;
                }
                return llSoloLectura;
            }
        }

        /// <summary>
        /// The constructors chain so that any missing data-access object is created with its
        /// default type. Only the two-argument and three-argument forms do the actual setup.
        /// </summary>
        public LegalizacionLibros() : this(new LegalizacionLibrosDA())
        {
        }

        public LegalizacionLibros(ILegalizacionLibrosDA legalizacionLibrosDA) : this(legalizacionLibrosDA, new EnUsoDA())
        {
        }

        public LegalizacionLibros(IEnUsoDA enUsoDA) : this(new LegalizacionLibrosDA(), enUsoDA)
        {
        }

        public LegalizacionLibros(ILegalizacionLibrosDA legalizacionLibrosDA, IEnUsoDA enUsoDA) : base(legalizacionLibrosDA, enUsoDA)
        {
            // The handler and navigation filter are set up before the number is assigned and the
            // lines are loaded. For example, session year '2024' sets _Numero to '2024    ', and
            // the setter's own PadRight(8) then leaves it unchanged. With a blank session year, no
            // number is set and no lines are loaded.
            legalizacionLibrosConstructor();
            if (!string.IsNullOrWhiteSpace(_lcAny))
            {
                _Numero = _lcAny.Trim().PadRight(8, ' ');
                _LineasLegalizacionLibros._Load();
            }
        }

        public LegalizacionLibros(string tcEjercicio) : this(tcEjercicio, new LegalizacionLibrosDA(), new EnUsoDA())
        {
        }

        public LegalizacionLibros(string tcEjercicio, ILegalizacionLibrosDA legalizacionLibrosDA) : this(tcEjercicio, legalizacionLibrosDA, new EnUsoDA())
        {
        }

        public LegalizacionLibros(string tcEjercicio, IEnUsoDA enUsoDA) : this(tcEjercicio, new LegalizacionLibrosDA(), enUsoDA)
        {
        }

        public LegalizacionLibros(string tcEjercicio, ILegalizacionLibrosDA legalizacionLibrosDA, IEnUsoDA enUsoDA) : base(legalizacionLibrosDA, enUsoDA)
        {
            // A null data-access object is rejected with ArgumentNullException, which is raised
            // after the base constructor has already received it.
            if (legalizacionLibrosDA == null)
            {
                throw new ArgumentNullException("legalizacionLibrosDA", "El parámetro de acceso a datos legalizacionLibrosDA no puede tener valor null.");
            }

            legalizacionLibrosConstructor();
            // The given year takes the place of the session year. A blank tcEjercicio leaves the
            // document without a number or lines, even when wc_any is set.
            if (!string.IsNullOrWhiteSpace(tcEjercicio))
            {
                _Numero = tcEjercicio.Trim().PadRight(8, ' ');
                _LineasLegalizacionLibros._Load();
            }
        }

        private void legalizacionLibrosConstructor()
        {
            // When wl_normal is false, the method returns at once: no state-change handler is
            // attached, and the navigation condition stays as the base left it.
            if (!_lEmpresaNormal) return;

            // Each constructor path calls this method exactly once, so the handler is attached at
            // most once per instance.
            _Mantenimiento_Estado_Change += new _Mantenimiento_Estado_Change_Handler(legalizacionLibros_Actualizar_Estado_Documento);

            // Limits navigation to rows whose EMPRESA equals the session company, formatted
            // through the data-access SQLString.
            Navegacion._Condicion = "EMPRESA=" + _dataAccessLegalizacionLibros.SQLString(_cEmpresa);
        }

        protected override void Inicializar()
        {
            // Metadata for the base. The key EMPRESA,NUMERO matches the _Empresa and _Numero
            // properties, the header lives in table C_LEGLBR of database COMUNES, EMP_NOM is the
            // name field, and LEGALIBR is the screen code whose access _Solo_Lectura checks.
            _Clave = "EMPRESA,NUMERO";
            _DataBase = "COMUNES";
            _Tabla = "C_LEGLBR";
            _TituloMantenimiento = "Legalización de libros";
            _TituloCabecera = "Legalización de libros";
            _TituloMenu = "Legalizacion de libros";
            _Campo_Nombre = "EMP_NOM";
            _Browser_Campos = "";
            _Browser_Titulos_Campos = "";
            _Browser_Campo_Predet = "";
            _Pantalla = "LEGALIBR";
            // These types tell the base which form edits the document and which classes hold the
            // collection and each line. The _LineasLegalizacionLibros cast depends on the detail
            // type set here.
            _FormManteBaseType = typeof(Form.frmLegalizacionLibros);
            _DetalleDocumentoType = typeof(LineasLegalizacionLibros);
            _TypeLinea = typeof(LineasLegalizacionLibros.LineaLegalizacionLibros);
            _ReportTitlePreview = _TituloMantenimiento;
            _ReportBase = "DocumentoLegalizacion";
        }

        protected override void AsignarValoresClave()
        {
            // Only a blank company is replaced by the session company. A company that is already
            // set, for example one read from a loaded record, is kept.
            if (String.IsNullOrWhiteSpace(_Empresa))
            {
                _Empresa = _cEmpresa;
            }
        }
    }
}
