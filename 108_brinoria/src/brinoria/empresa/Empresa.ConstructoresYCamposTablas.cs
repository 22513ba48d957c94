/*
 * Keeps the editable state of a company record and the setup of its maintenance screen. Each
 * auxiliary table's columns sit in a dictionary from column name to ewCampo, and the typed
 * properties read and write the pending value of one column, falling back to a default when the
 * column isn't loaded. The constructors first apply fixed table, key and browser settings, then
 * assign the code when one is given. Static helpers list companies, resolve names through a
 * one-entry cache and tell whether a code is the session's current company. Other members pick the
 * next free numeric code, add prorrata history rows only when something changed, report progress
 * and rebuild the counter dictionaries.
 */
using System;
using System.Data;
using System.Collections.Generic;
using brinoria.interficies;
using System.Linq;
using brinoria.ewbase;
using brinoria.db;
using brinoria.functions;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.global;
using brinoria.empresa.Forms;
using brinoria.ewbase.Clases;
using brinoria.ewbase.Attributes;
using brinoria.nortatro.Validations;

using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.empresa
{
    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider, IEmpresa, IMante, IGestionTipoIVA
    {

        #region :: Variables privadas ::
        /// <summary>
        /// Each dictionary maps a column name of one auxiliary table to its ewCampo. The properties
        /// below read and write _NewVal, the pending value. A key that is absent means the column
        /// isn't available, so getters return a default and setters silently do nothing.
        /// </summary>
        private Dictionary<string, ewCampo> _lisCamposCONTADORES = new Dictionary<string, ewCampo>();
        private Dictionary<string, ewCampo> _lisCamposFACTUCNF = new Dictionary<string, ewCampo>();

        private Dictionary<string, ewCampo> _lisCamposFLAGS = new Dictionary<string, ewCampo>();
        private Dictionary<string, ewCampo> _lisCamposCODIGOS = new Dictionary<string, ewCampo>();
        private Dictionary<string, ewCampo> _lisCamposCFGFACT = new Dictionary<string, ewCampo>();
        private Dictionary<string, ewCampo> _lisCamposMODCONFI = new Dictionary<string, ewCampo>();
        private Dictionary<string, ewCampo> _lisCamposMODCANARIAS = new Dictionary<string, ewCampo>();
        private Dictionary<string, ewCampo> _lisCamposSOCIALFACEBOOK = new Dictionary<string, ewCampo>();
        private Dictionary<string, ewCampo> _lisCamposSOCIALTWITTER = new Dictionary<string, ewCampo>();
        private Dictionary<string, ewCampo> _lisCamposOTROSCFG = new Dictionary<string, ewCampo>();
        private Dictionary<string, ewCampo> _lisCamposCONTACNF = new Dictionary<string, ewCampo>();
        private Dictionary<string, ewCampo> _lisCamposCOMPRCNF = new Dictionary<string, ewCampo>();
        private Dictionary<string, ewCampo> _lisCamposCFGBABEL = new Dictionary<string, ewCampo>();
        private Dictionary<string, ewCampo> _lisCamposSOCIAL365 = new Dictionary<string, ewCampo>();
        private List<string> _oDefaultActiveOpcFlags = new List<string> { "WL_IBAN", "WL_INTERM", "WL_FACTSER", "WL_OPTMSTOCK", "WL_NUMASIREF"
                                                                        , "WL_ALMCOM", "WL_STOCKSDOCS", "WL_CTLHORA", "WL_COMPASI", "WL_COSTELIN"
                                                                        , "WL_VALFPAG", "WL_HORASORDEN", "WL_COMPRABAJA", "WL_VALAMPLIA", "WL_IMGART", "WL_CUOTAS", "WL_RESULPASIU" };
        private List<IManteTRel> _ManteTRelLista = new List<IManteTRel>();
        #endregion
        #region :: Variables públicas  ::

        /// <summary>
        /// The coded constructor fills this from _IdiomaDocumento once the code is set. Otherwise
        /// it stays empty.
        /// </summary>
        public string _Idioma = string.Empty;
        public string _ModuloSeleccionado = "";
        #endregion

        /// <summary>
        /// Read once per instance from the session variable when the instance is built. A null
        /// variable converts to false.
        /// </summary>
        private bool _Sage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));

        #region Overrides

        /// <summary>
        /// The representative's string properties share one pattern. The getter returns the
        /// column's pending value with trailing blanks trimmed, or an empty string when the key is
        /// missing. The setter writes only if the key exists.
        /// </summary>
        public string _NombreViaRepresentanteCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("R_NOMVIA"))
                    return string.Empty;
                return Convert.ToString(_lisCamposMODCANARIAS["R_NOMVIA"]._NewVal).TrimEnd();
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("R_NOMVIA")) _lisCamposMODCANARIAS["R_NOMVIA"]._NewVal = value; }
        }

        public string _NumeroRepresentanteCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("R_NUMERO"))
                    return string.Empty;
                return Convert.ToString(_lisCamposMODCANARIAS["R_NUMERO"]._NewVal).TrimEnd();
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("R_NUMERO")) _lisCamposMODCANARIAS["R_NUMERO"]._NewVal = value; }
        }

        public string _EscaleraRepresentanteCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("R_ESCALERA"))
                    return string.Empty;
                return Convert.ToString(_lisCamposMODCANARIAS["R_ESCALERA"]._NewVal).TrimEnd();
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("R_ESCALERA")) _lisCamposMODCANARIAS["R_ESCALERA"]._NewVal = value; }
        }

        public string _PisoRepresentanteCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("R_PISO"))
                    return string.Empty;
                return Convert.ToString(_lisCamposMODCANARIAS["R_PISO"]._NewVal).TrimEnd();
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("R_PISO")) _lisCamposMODCANARIAS["R_PISO"]._NewVal = value; }
        }

        public string _PuertaRepresentanteCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("R_PUERTA"))
                    return string.Empty;
                return Convert.ToString(_lisCamposMODCANARIAS["R_PUERTA"]._NewVal).TrimEnd();
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("R_PUERTA")) _lisCamposMODCANARIAS["R_PUERTA"]._NewVal = value; }
        }

        public string _CodigoPostalRepresentanteCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("R_CPOSTAL"))
                    return string.Empty;
                return Convert.ToString(_lisCamposMODCANARIAS["R_CPOSTAL"]._NewVal).TrimEnd();
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("R_CPOSTAL")) _lisCamposMODCANARIAS["R_CPOSTAL"]._NewVal = value; }
        }

        public string _CodigoMunicipioRepresentanteCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("R_CPOSTALM"))
                    return string.Empty;
                return Convert.ToString(_lisCamposMODCANARIAS["R_CPOSTALM"]._NewVal).TrimEnd();
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("R_CPOSTALM")) _lisCamposMODCANARIAS["R_CPOSTALM"]._NewVal = value; }
        }

        public string _MunicipioRepresentanteCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("R_MUNICI"))
                    return string.Empty;
                return Convert.ToString(_lisCamposMODCANARIAS["R_MUNICI"]._NewVal).TrimEnd();
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("R_MUNICI")) _lisCamposMODCANARIAS["R_MUNICI"]._NewVal = value; }
        }

        public string _ProvinciaRepresentanteCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("R_PROVIN"))
                    return string.Empty;
                return Convert.ToString(_lisCamposMODCANARIAS["R_PROVIN"]._NewVal).TrimEnd();
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("R_PROVIN")) _lisCamposMODCANARIAS["R_PROVIN"]._NewVal = value; }
        }

        public string _TelefonoRepresentanteCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("R_TELEFONO"))
                    return string.Empty;
                return Convert.ToString(_lisCamposMODCANARIAS["R_TELEFONO"]._NewVal).TrimEnd();
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("R_TELEFONO")) _lisCamposMODCANARIAS["R_TELEFONO"]._NewVal = value; }
        }

        public string _FaxRepresentanteCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("R_FAX"))
                    return string.Empty;
                return Convert.ToString(_lisCamposMODCANARIAS["R_FAX"]._NewVal).TrimEnd();
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("R_FAX")) _lisCamposMODCANARIAS["R_FAX"]._NewVal = value; }
        }

        /// <summary>
        /// The boolean flags convert _NewVal with Convert.ToBoolean without trimming, and return
        /// false when the column is missing.
        /// </summary>
        public bool _AcogidoRegimenEspecialCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("REPEP"))
                    return false;
                return Convert.ToBoolean(_lisCamposMODCANARIAS["REPEP"]._NewVal);
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("REPEP")) _lisCamposMODCANARIAS["REPEP"]._NewVal = value; }
        }

        public bool _OperacionesTercerasPersonasCanarias
        {
            get
            {
                if (!_lisCamposMODCANARIAS.ContainsKey("TERCERAS"))
                    return false;
                return Convert.ToBoolean(_lisCamposMODCANARIAS["TERCERAS"]._NewVal);
            }
            set { if (_lisCamposMODCANARIAS.ContainsKey("TERCERAS")) _lisCamposMODCANARIAS["TERCERAS"]._NewVal = value; }
        }

        public bool _FlagMostrarUnidadesPrevistas
        {
            get
            {
                if (!_lisCamposFLAGS.ContainsKey("UNI_PREVIS"))
                    return false;
                return Convert.ToBoolean(_lisCamposFLAGS["UNI_PREVIS"]._NewVal);
            }
            set { if (_lisCamposFLAGS.ContainsKey("UNI_PREVIS")) _lisCamposFLAGS["UNI_PREVIS"]._NewVal = value; }
        }


        /// <summary>
        /// A missing VALORA column yields 1 rather than 0. Callers therefore always see a valuation
        /// mode, even before the flags table is loaded.
        /// </summary>
        public int _StValoracion
        {
            get
            {
                if (!_lisCamposFLAGS.ContainsKey("VALORA"))
                    return 1;
                return Convert.ToInt32(_lisCamposFLAGS["VALORA"]._NewVal);
            }
            set { if (_lisCamposFLAGS.ContainsKey("VALORA")) _lisCamposFLAGS["VALORA"]._NewVal = value; }
        }



        /// <summary>
        /// Same default of 1 as _StValoracion, here for the IMPUTAR_AN column of the accounting
        /// configuration.
        /// </summary>
        public int _ImputarPor
        {
            get
            {
                if (!_lisCamposCONTACNF.ContainsKey("IMPUTAR_AN"))
                    return 1;
                return Convert.ToInt32(_lisCamposCONTACNF["IMPUTAR_AN"]._NewVal);
            }
            set { if (_lisCamposCONTACNF.ContainsKey("IMPUTAR_AN")) _lisCamposCONTACNF["IMPUTAR_AN"]._NewVal = value; }
        }


        /// <summary>
        /// The attribute names PLANANALITICO1, while both accessors use the PLAN1 key of the
        /// accounting configuration dictionary. Any change to one needs checking against the other.
        /// </summary>
        [FieldName("PLANANALITICO1")]
        [ImputarPlanAnalitico]
        [DefaultValue("")]
        public string _PlanAnalitico1
        {
            get
            {

                if (!_lisCamposCONTACNF.ContainsKey("PLAN1"))
                    return string.Empty;
                return Convert.ToString(_lisCamposCONTACNF["PLAN1"]._NewVal).TrimEnd();
            }
            set { if (_lisCamposCONTACNF.ContainsKey("PLAN1")) _lisCamposCONTACNF["PLAN1"]._NewVal = value; }
        }

        public string _PlanAnalitico2
        {
            get
            {
                if (!_lisCamposCONTACNF.ContainsKey("PLAN2"))
                    return string.Empty;
                return Convert.ToString(_lisCamposCONTACNF["PLAN2"]._NewVal).TrimEnd();
            }
            set { if (_lisCamposCONTACNF.ContainsKey("PLAN2")) _lisCamposCONTACNF["PLAN2"]._NewVal = value; }
        }

        public bool _AnaliticaCuenta
        {
            get
            {
                if (!_lisCamposCONTACNF.ContainsKey("NCAMBIARAN"))
                    return false;
                return (Convert.ToBoolean(_lisCamposCONTACNF["NCAMBIARAN"]._NewVal));
            }
            set { if (_lisCamposCONTACNF.ContainsKey("NCAMBIARAN")) _lisCamposCONTACNF["NCAMBIARAN"]._NewVal = value; }
        }

        /// <summary>
        /// This property is read-only and, unlike the others, reads the main table's _lisCampos.
        /// The coded constructor passes it to FUNCTIONS._RevisarOpcempRECC.
        /// </summary>
        public bool _Critcaja
        {
            get
            {
                if (!this._lisCampos.ContainsKey("CRITCAJA"))
                    return false;
                return Convert.ToBoolean(this._lisCampos["CRITCAJA"]._NewVal);
            }
        }

        /// <summary>
        /// The getter formats the stored value as a string and parses it with Enum.Parse, which
        /// accepts the member's numeric text. For example, a stored 2 becomes "2" and then the
        /// member whose value is 2. The setter stores the enum as an integer so that this
        /// round-trip holds. A missing column yields FechaAlbaran.
        /// </summary>
        public TipoOrdenGenerarFactura _OrdenGenerarFactura
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("ORDGENFACT"))
                    return TipoOrdenGenerarFactura.FechaAlbaran;
                else
                {
                    return (TipoOrdenGenerarFactura)Enum.Parse(typeof(TipoOrdenGenerarFactura), Convert.ToString(_lisCamposFACTUCNF["ORDGENFACT"]._NewVal));
                }
            }
            set { if (_lisCamposFACTUCNF.ContainsKey("ORDGENFACT")) _lisCamposFACTUCNF["ORDGENFACT"]._NewVal = Convert.ToInt32(value); }
        }

        /// <summary>
        /// Unlike the other string getters, this returns the stored text untrimmed, through
        /// ToString.
        /// </summary>
        public string _EFEmailCo
        {
            get
            {
                if (_lisCamposCFGFACT.ContainsKey("EF_EMAILCO"))
                {
                    return _lisCamposCFGFACT["EF_EMAILCO"]._NewVal.ToString();
                }
                return string.Empty;
            }
            set
            {
                if (_lisCamposCFGFACT.ContainsKey("EF_EMAILCO"))
                {
                    _lisCamposCFGFACT["EF_EMAILCO"]._NewVal = value;
                }
            }
        }

        public bool _EFEMailAut
        {
            get
            {
                if (!_lisCamposCFGFACT.ContainsKey("EF_ENVIAAU"))
                    return false;
                return Convert.ToBoolean(_lisCamposCFGFACT["EF_ENVIAAU"]._NewVal);
            }
            set { if (_lisCamposCFGFACT.ContainsKey("EF_ENVIAAU")) _lisCamposCFGFACT["EF_ENVIAAU"]._NewVal = value; }
        }

        #region :: Configuración de Autofactura en compras ::

        [ExcludeFromCodeCoverage]
        public bool _AutoFacturaComprasCrear
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("AUTOFACCOM"))
                    return false;
                return Convert.ToBoolean(_lisCamposFACTUCNF["AUTOFACCOM"]._NewVal);
            }
            set { if (_lisCamposFACTUCNF.ContainsKey("AUTOFACCOM")) _lisCamposFACTUCNF["AUTOFACCOM"]._NewVal = value; }
        }

        /// <summary>
        /// The series value is returned exactly as stored, without TrimEnd, so trailing blanks from
        /// the column reach the caller.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public string _AutoFacturaComprasSerie
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("LETRAAUTO"))
                    return string.Empty;
                else
                    return Convert.ToString(_lisCamposFACTUCNF["LETRAAUTO"]._NewVal);
            }
            set { if (_lisCamposFACTUCNF.ContainsKey("LETRAAUTO")) _lisCamposFACTUCNF["LETRAAUTO"]._NewVal = value; }
        }

        [ExcludeFromCodeCoverage]
        public string _AutoFacturaComprasCliente
        {
            get
            {
                if (!_lisCamposFACTUCNF.ContainsKey("CLIENTEAUT"))
                    return string.Empty;
                return Convert.ToString(_lisCamposFACTUCNF["CLIENTEAUT"]._NewVal);
            }
            set { if (_lisCamposFACTUCNF.ContainsKey("CLIENTEAUT")) _lisCamposFACTUCNF["CLIENTEAUT"]._NewVal = value; }
        }

        #endregion



        #endregion

        #region :: Constructores ::

        /// <summary>
        /// Builds the default data-access object and then goes through the injectable constructor,
        /// so both paths run the same setup.
        /// </summary>
        public Empresa()
            : this(new EmpresaDA())
        {

        }
        /// <summary>
        /// Takes any IEmpresaDA implementation and applies the fixed maintenance settings without
        /// loading a code.
        /// </summary>
        public Empresa(IEmpresaDA empresaDA)
            : base(empresaDA)
        {
            _Constructor_Privado();
        }

        public Empresa(string codigo)
            : this(codigo, new EmpresaDA())
        {
        }
        /// <summary>
        /// The settings in _Constructor_Privado are applied before the code is assigned. _Idioma
        /// and the RECC check are only evaluated after _Codigo is set.
        /// </summary>
        public Empresa(string tcCodigo, IEmpresaDA empresaDA)
            : base(empresaDA)
        {
            this._Constructor_Privado();
            this._Codigo = tcCodigo;
            this._Idioma = this._IdiomaDocumento;
            // _Critcaja is read at this point. If CRITCAJA is not in _lisCampos, false is passed.
            FUNCTIONS._RevisarOpcempRECC(this._Codigo, this._Critcaja);
        }

        /// <summary>
        /// Pauta para configurar el mantenimiento de empresas codificado
        /// </summary>
        private void _Constructor_Privado()
        {
            // Key column, database and table that the base maintenance uses to locate the record.
            // The screen and the form type follow.
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "EMPRESA";

            _Pantalla = "EMPRESA";

            _TituloMantenimiento = "Mantenimiento de empresa";
            _FormManteBaseType = typeof(frmEmpresa);

            _Browser_Titulo = "Selección de empresas";
            _Browser_Campo_Predet = "CODIGO";
            // The last column converts TIPO into a bit. 'Normal' gives 0 and any other value gives
            // 1, which is shown under the title "Consolidada".
            _Browser_Campos = "e.CODIGO,e.NOMBRE,e.CIF, e.ACRONIMO, e.NOMBRE2,e.CODPOS,e.DIRECCION,e.POBLACION,e.PROVINCIA,e.TELEFONO,e.MOBIL,e.EMAIL,f.EMP_STOCK,cast((CASE WHEN TIPO = 'Normal' THEN 0 ELSE 1 END) as bit) AS consolidada ";
            _Browser_Clave = "CODIGO";
            // Titles are matched by position to _Browser_Campos, 14 each, so adding or removing a
            // field means editing both lists in step.
            _Browser_Titulos_Campos = "Código, Nombre, NIF, Identificador, Razón social, Código postal, Dirección, Población, Provincia, Teléfono, Móvil, Email, Empresa stock, Consolidada";
            _Browser_Tabla = "empresa e ";
            // The left join keeps companies without a factucnf row in the list, with EMP_STOCK
            // left null.
            _Browser_Tabla = _Browser_Tabla + "Left Join " + DB.SQLDatabase("factucnf") + " f on e.codigo = f.empresa ";
            // Runs before the coded constructor assigns _Codigo, so at this point the filter
            // depends on whatever _Codigo already holds.
            _SetFiltrosBrowser();

            // The query runs only when a connection string is set. It reads pcostes for the
            // session company (wc_empresa), not for this instance's code.
            if (!String.IsNullOrWhiteSpace(DB.Conexion))
            {
                //PERMITIR COSTES E INGRESOS A CERO
                this.bPCostes = Convert.ToBoolean(DB.SQLValor("empresa", "codigo", EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim(), "pcostes", "GESTION"));
            }
        }

        /// <summary>
        /// Builds the filter that hides password-protected companies. Rows with an empty PASWORD
        /// always pass. A protected row passes only if its code is tcCodigo (or _Codigo when
        /// tcCodigo is empty) or the session company. For example, tcCodigo "05" with session
        /// company "01" lets protected 05 and 01 through. When both tcCodigo and _Codigo are empty,
        /// only unprotected rows pass.
        /// </summary>
        private void _SetFiltrosBrowser(string tcCodigo = "")
        {
            string lcCondicion = "PASWORD = '' ";
            if (!string.IsNullOrEmpty(_Codigo) || !string.IsNullOrEmpty(tcCodigo))
            {
                lcCondicion = string.Format("PASWORD = '' OR (CODIGO = {0} AND PASWORD <> '' ) OR (CODIGO = {1} AND PASWORD <> '' )"
                    , DB.SQLString(!string.IsNullOrEmpty(tcCodigo) ? tcCodigo : _Codigo)
                    , DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")));
            }

            // The same condition goes to the browser and to Navegacion, so selecting and stepping
            // through records cover the same set of companies.
            _Browser_Condicion = lcCondicion;
            Navegacion._Condicion = lcCondicion;
        }

        #endregion

        #region :: Métodos públicos ::

        /// <summary>
        /// Both arguments are inserted verbatim into the SQL, so they must be valid SQL fragments.
        /// An empty filter returns every row of EMPRESA.
        /// </summary>
        public static DataTable _GetEmpresas(string lcFiltro = "", string tcCampos = "*")
        {
            string lcSQL;
            DataTable loTabla = new DataTable();
            lcSQL = string.Format("SELECT {1} FROM {0} ", DB.SQLDatabase("GESTION", "EMPRESA"), tcCampos);
            if (!string.IsNullOrEmpty(lcFiltro))
                lcSQL = string.Format("{0} WHERE {1} ", lcSQL, lcFiltro);
            DB.SQLExec(lcSQL, ref loTabla);
            return loTabla;
        }

        /// <summary>
        /// A blank code, or one equal to the loaded global company's code, is answered from
        /// EW_GLOBAL._Empresa without a query. Any other code is trimmed and checked against
        /// ultimaSolicitudNombre, which holds only the last code looked up and its name. For
        /// example, asking for "02" twice in a row queries once. Asking for "02", "03" and then
        /// "02" again queries three times.
        /// </summary>
        public static string _GetNombreEmpresa(string tcCodigoEmpresa = "")
        {
            string Retorno = string.Empty;
            if (string.IsNullOrWhiteSpace(tcCodigoEmpresa) || string.Compare(tcCodigoEmpresa.Trim(), EW_GLOBAL._Empresa._Codigo) == 0)
            {
                Retorno = EW_GLOBAL._Empresa._Nombre;
            }
            else
            {
                tcCodigoEmpresa = tcCodigoEmpresa.Trim();
                if (tcCodigoEmpresa.CompareTo(ultimaSolicitudNombre.Key) == 0)
                {
                    Retorno = ultimaSolicitudNombre.Value;
                }
                else
                {
                    Retorno = Convert.ToString(DB.SQLValor("EMPRESA", "CODIGO", tcCodigoEmpresa, "NOMBRE", "GESTION"));
                    // Replaces the cached pair, so only the most recent lookup is remembered.
                    ultimaSolicitudNombre = new KeyValuePair<string, string>(tcCodigoEmpresa, Retorno);
                    return Retorno;
                }
            }

            return Retorno;

        }

        /// <summary>
        /// Trailing blanks are trimmed on both sides before the comparison, which is
        /// case-sensitive. The argument must not be null, because TrimEnd is called on it.
        /// </summary>
        public static bool _EsLaEmpresaActual(string tcCodigoEmpresa)
        {
            return (string.Compare(tcCodigoEmpresa.TrimEnd(), _GetCodigoEmpresaActual()) == 0);
        }

        public static string _GetCodigoEmpresaActual()
        {
            return Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa", "")).TrimEnd();
        }

        /// <summary>
        /// For the current company, this returns the shared global instance rather than a copy, so
        /// changes through the result affect EW_GLOBAL._Empresa. Any other code builds a new
        /// instance through the coded constructor.
        /// </summary>
        public static Empresa _NewEmpresa(string tcCodigoEmpresa)
        {
            if (_EsLaEmpresaActual(tcCodigoEmpresa))
            {
                return EW_GLOBAL._Empresa;
            }
            else
            {
                return new Empresa(tcCodigoEmpresa);
            }
        }

        #endregion

        /// <summary>
        /// Proposes the next free company code from the highest all-digit code. The LIKE pattern
        /// skips any code that contains a non-digit. No such code gives "00". Otherwise up to 21
        /// candidates are tried, each one step away from the previous, and the first one that
        /// _Existe_Registro reports absent is returned. If none is free, the result is an empty
        /// string.
        /// </summary>
        public string _ObtenerNuevoCodigo()
        {
            DataTable loTa = new DataTable();
            // A separate instance probes candidate codes, so this instance's _Codigo is left
            // unchanged.
            Empresa loEmpresa = new Empresa();
            string lcResul = "";
            string lcMayor = "";
            bool lbFind = false;
            DB.SQLExec("select max(codigo) as maximo from " + DB.SQLDatabase("gestion", "empresa")
                + " where codigo not like '%[^0-9]%' ", ref loTa);
            if (loTa.Rows.Count > 0)
            {
                lcMayor = Convert.ToString(loTa.Rows[0]["maximo"]);
            }
            if (string.IsNullOrWhiteSpace(lcMayor))
            {
                return "00";
            }
            string lcCeroTest = "99";
            int lnVelocidadBusqueda = 1;
            // When the highest code is exactly "99", the search runs downward: 98, 97 and so on.
            if (lcMayor == lcCeroTest)
                lnVelocidadBusqueda = -1;

            for (int i = 0; i <= 20; i++)
            {
                // The candidate is padded to at least two digits. For example, a highest code of
                // "07" first tries "08", and if that exists it continues from "08" to "09". A
                // result above 99 keeps three digits.
                lcResul = Convert.ToString(Convert.ToInt64(lcMayor) + (lnVelocidadBusqueda)).PadLeft(2, '0');
                loEmpresa._Codigo = lcResul;
                if (!loEmpresa._Existe_Registro())
                {
                    lbFind = true;
                    break;
                }
                lcMayor = lcResul;
            }
            if (lbFind == false)
            {
                lcResul = "";
            }

            return lcResul;
        }

        /// <summary>
        /// S50-2158 Pantalla Empresa.- Lentitud en la generación de facturas plantillas de prorrata
        /// </summary>
        private void actualizarHistoricoPrcProrrata()
        {
            // Reads this company's most recent history row dated today or earlier, ordered by date
            // and then time. It compares that row with the current prorrata properties and inserts
            // a new row only if any of them differs.
            string lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            DataTable loTProrraHisto = new DataTable();
            decimal lnPorcProrrata = 0;
            bool lbAplicarProrrata = false;
            bool lbBajaProrrata = false;
            int lnTipoProrrata = 1;
            bool lbCambioFechaFinProrrata = false;
            bool lbCambioFechaFinProrrBaja = false;
            DateTime ldFechaActual = DateTime.Now;
            string lcFechaActual = ldFechaActual.ToString(EW_GLOBAL._CustomFormatDate);
            string lcHora = ldFechaActual.ToString("HH:mm:ss");

            string lcSql = "select aplprorrat, finprorrat, bajprorrat, ffiprorrat, tipprorrat, prcprorrat" +
                " from " + DB.SQLDatabase("comunes", "histprtprc") + " where empresa=" + DB.SQLString(this._Codigo) +
                " and fecha<=" + DB.SQLString(ldFechaActual.Date) + " order by fecha desc, hora desc";

            DB.SQLExec(lcSql, ref loTProrraHisto);

            // With no history, the defaults are set and both date-change flags are raised, so the
            // comparison below always fails and a first row is inserted.
            if (loTProrraHisto.Rows.Count == 0)
            {
                lnPorcProrrata = 0;
                lbAplicarProrrata = false;
                lbBajaProrrata = false;
                lnTipoProrrata = 1;
                lbCambioFechaFinProrrBaja = true;
                lbCambioFechaFinProrrata = true;
            }
            else
            {
                lbAplicarProrrata = Convert.ToBoolean(loTProrraHisto.Rows[0]["aplprorrat"]);
                lbBajaProrrata = Convert.ToBoolean(loTProrraHisto.Rows[0]["bajprorrat"]);

                var ldtFinProrrata = loTProrraHisto.Rows[0]["finprorrat"];
                // && binds tighter than ||. The date counts as changed when the stored date is
                // null and the current one isn't, or when the stored date is present and differs.
                // A null stored date with a null current date counts as unchanged.
                if ((ldtFinProrrata == DBNull.Value || ldtFinProrrata == null) && this._Prorrata_Fini != null || (ldtFinProrrata != DBNull.Value && ldtFinProrrata != null && this._Prorrata_Fini != Convert.ToDateTime(ldtFinProrrata)))
                {
                    lbCambioFechaFinProrrata = true;
                }

                var ldtFfinProrrata = loTProrraHisto.Rows[0]["ffiprorrat"];
                // The same rule is applied to the end date of the prorrata removal.
                if ((ldtFfinProrrata == DBNull.Value || ldtFfinProrrata == null) && this._Prorrata_Ffin != null || (ldtFfinProrrata != DBNull.Value && ldtFfinProrrata != null && this._Prorrata_Ffin != Convert.ToDateTime(ldtFfinProrrata)))
                {
                    lbCambioFechaFinProrrBaja = true;
                }

                lnTipoProrrata = Convert.ToInt32(loTProrraHisto.Rows[0]["tipprorrat"]);
                lnPorcProrrata = Convert.ToDecimal(loTProrraHisto.Rows[0]["prcprorrat"]);
            }
            //si no ha habido cambios en el último registro guardado en el histórico para las modificaones de datos de prorrata, salimos y no guardamos un registro nuevo.
            if ((lbAplicarProrrata == this._Prorrata_Aplicar) && !lbCambioFechaFinProrrata && (lbBajaProrrata == this._Prorrata_Baja)
                && !lbCambioFechaFinProrrBaja && lnTipoProrrata == this._Prorrata_Tipo && lnPorcProrrata == this._Prorrata_Prc)
            {
                return;
            }

            // The time is stored separately as HH:mm:ss. It lets the query's "hora desc" pick the
            // latest of several rows saved on the same day.
            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("COMUNES", "HISTPRTPRC") +
                "(empresa, ejercicio, fecha, hora, aplprorrat, finprorrat, bajprorrat, ffiprorrat, tipprorrat, prcprorrat) VALUES(" +
                DB.SQLString(this._Codigo) + ", " +
                DB.SQLString(lcEjercicio) + ", " +
                DB.SQLString(ldFechaActual.Date) + ", " +
                DB.SQLString(lcHora) + ", " +
                DB.SQLString(this._Prorrata_Aplicar) + ", " +
                DB.SQLString(this._Prorrata_Fini) + ", " +
                DB.SQLString(this._Prorrata_Baja) + ", " +
                DB.SQLString(this._Prorrata_Ffin) + ", " +
                DB.SQLString(this._Prorrata_Tipo) + ", " +
                DB.SQLString(this._Prorrata_Prc) + ")");
        }

        /// <summary>
        /// Advances one step and reports the percentage with integer arithmetic, capped at 100. For
        /// example, step 3 of 8 reports 300/8 = 37. Nothing happens without a worker or with a
        /// total of zero, which also avoids dividing by zero.
        /// </summary>
        private void ActualizarBarraProgreso()
        {
            if (_Worker != null && _TotalPasosProgreso > 0)
            {
                _PasoProgreso++;
                int a = ((_PasoProgreso * 100) / _TotalPasosProgreso);
                if (a > 100)
                {
                    a = 100;
                }
                _Worker.ReportProgress(a);
            }
        }

        #region :: Realizamos todas las validaciones necesarias para los contadores ::

        /// <summary>
        /// New dictionaries are created on each call, so earlier entries are discarded and Add
        /// can't meet a duplicate key. _ContadoresDT starts empty. Each counter key is paired with
        /// the current value of its property.
        /// </summary>
        private void _InicializarValoresValidacionContadores()
        {
            _Contadores = new Dictionary<string, int>();
            _ContadoresDT = new Dictionary<string, DataTable>();

            _Contadores.Add("TRASPASO", this._Traspaso);
            _Contadores.Add("REGULARIZA", this._Regulariza);
            // The key IVASOPOR takes the value of _FacturasRectificativas.
            _Contadores.Add("IVASOPOR", this._FacturasRectificativas);
            _Contadores.Add("COMUNICA", this._Comunicados);

            _Contadores.Add("TRANSFORM", this._Transform);
            _Contadores.Add("PRODUCCION", this._Produccion);
            // The last three counters are read through _ConfigTPV, which must already be set when
            // this method is called.
            _Contadores.Add("ARQUEO", this._ConfigTPV._ContadorArqueo);
            _Contadores.Add("FACTICK", this._ConfigTPV._ContadorFRATickets);
            _Contadores.Add("PEDINT", this._ConfigTPV._ContadorPedInt);
        }
        #endregion
    }
}
