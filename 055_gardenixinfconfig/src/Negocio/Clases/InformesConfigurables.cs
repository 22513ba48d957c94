/*
 * Manages configurable reports: saved setups of a listing screen, stored in IAOPCFORM of the
 * INFORAUT database, that can later be run to export, print, or run an action or a process, and
 * then mail the outcome. Each report keeps its fields in the inherited _lisCampos map and owns two
 * child collections, date filters and mail recipients, which are built lazily from the report's
 * current keys and are saved or deleted after the report row. A run goes through _Procesar, which
 * marks the row as running, calls _Ejecutar and records the result code. _Ejecutar rebuilds the
 * listing from the stored filter text, overlays the computed date filters, produces the output and
 * sends the mail. The field setters call _Exportar_Null, which also blanks EXPORTAR.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Xml;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;
using brinoria.formul.UserControls;
using brinoria.usuario;
using static gardenix.infconfig.Negocio.Clases.InformesConfigurables.FiltrosFechasInforme;

namespace gardenix.infconfig.Negocio.Clases
{

    public partial class InformesConfigurables : ewMante
    {
        /// <summary>
        /// Date-filter template rows (objeto, descripcion, valorinicial and so on) that
        /// _AddFiltrosFecha copies into the date-filter collection; _Load replaces the template
        /// with the stored rows whenever there are any.
        /// </summary>
        public DataTable _FiltrosFechas = null;
        /// <summary>
        /// When set, the cancellation checks in saving and running stop early and return false once
        /// cancellation has been requested.
        /// </summary>
        public BackgroundWorker _BackgroundWorker = null;
        /// <summary>
        /// Backing fields for the lazily built child collections; null means the collection is
        /// built on the next access, using the keys current at that moment.
        /// </summary>
        private FiltrosFechasInforme _oFiltrosFechas = null;
        private DestinatariosInforme _oDestinatarios = null;
        public int _FormSelectedIndex = 0;
        /// <summary>
        /// Values stored in EXPORTA; each output property below compares against one member, so a
        /// report has a single output kind at a time.
        /// </summary>
        internal enum TiposExportacionInformesConfigurables
        {
            Pdf = 1,
            Excel = 2,
            Html = 3,
            Xml = 4,
            Impresora = 5,
            Proceso = 6,
            Txt = 7,
            Csv = 8
        }

        //Control variables login
        public static List<object> _ListaComboFechaIni = new List<object>() { "Día inicial mes", "Fecha listado", "Fecha sistema", "Periodo inicial" };
        /// <summary>
        /// Choice lists shared with the date-filter grid columns and the row getters; the same
        /// texts are the case labels of _GetDateTimeFiltroFecha, so the three must change together.
        /// </summary>
        public static List<object> _ListaComboFechaFin = new List<object>() { "Día final mes", "Fecha listado", "Fecha sistema", "Periodo final" };
        public static List<object> _ListaTipos = new List<object>() { "Días", "Meses" };
        /// <summary>
        /// Session values are read once, when the object is built; _New and _NewInformePantalla
        /// copy them into the company, user and group fields.
        /// </summary>
        internal string _lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim();
        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
        internal string _lcGrupo = EW_GLOBAL._GetVariable("wc_Grupo").ToString().Trim();
        /// <summary>
        /// When wl_fecha_env is set, the send time is appended to the mail subject.
        /// </summary>
        internal bool _llFechaEnv = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fecha_env"));
        internal bool _llCargarPredet = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_conf_preia"));

        //Control variables generales
        public int _LineaRegistro = -1;

        /// <summary>
        /// The field accessors share one pattern: a read returns the column's _NewVal from
        /// _lisCampos, or a fallback when the column is absent; a write sets the column only if it
        /// is present and then calls _Exportar_Null. Company, group and user fall back to the
        /// session values.
        /// </summary>
        private string Empresa { get { return _lisCampos.ContainsKey("EMPRESA") ? Convert.ToString(_lisCampos["EMPRESA"]._NewVal) : _lcEmpresa; } set { if (_lisCampos.ContainsKey("EMPRESA")) _lisCampos["EMPRESA"]._NewVal = value; _Exportar_Null(); } }
        private string Grupo { get { return _lisCampos.ContainsKey("GRUPO") ? Convert.ToString(_lisCampos["GRUPO"]._NewVal) : _lcGrupo; } set { if (_lisCampos.ContainsKey("GRUPO")) _lisCampos["GRUPO"]._NewVal = value; _Exportar_Null(); } }
        public string User { get { return _lisCampos.ContainsKey("USUARIO") ? Convert.ToString(_lisCampos["USUARIO"]._NewVal) : _lcUsuario; } set { if (_lisCampos.ContainsKey("USUARIO")) _lisCampos["USUARIO"]._NewVal = value; _Exportar_Null(); } }
        public string Pantalla { get { return _lisCampos.ContainsKey("PANTALLA") ? Convert.ToString(_lisCampos["PANTALLA"]._NewVal) : ""; } set { if (_lisCampos.ContainsKey("PANTALLA")) _lisCampos["PANTALLA"]._NewVal = value; _Exportar_Null(); } }
        /// <summary>
        /// Key of the listing action that runs when the output kind is Proceso on a report that is
        /// not itself a process.
        /// </summary>
        public string _Accion { get { return _lisCampos.ContainsKey("ACCION") ? Convert.ToString(_lisCampos["ACCION"]._NewVal) : ""; } set { if (_lisCampos.ContainsKey("ACCION")) _lisCampos["ACCION"]._NewVal = value; _Exportar_Null(); } }
        public string PantallaOriginal { get; set; }
        /// <summary>
        /// Decrypts the stored SMTP password when _Ejecutar reads the mail account.
        /// </summary>
        private Criptografia _oCifrado = new Criptografia();

        /// <summary>
        /// Display name: the NOMBRE of the screen in the common LISTADOS table, or the screen code
        /// when that is blank, prefixed with "@" and passed through the two FUNCTIONS formatters.
        /// </summary>
        public string NomPantalla
        {
            get
            {
                string lcNompantalla = string.Empty;
                if (!string.IsNullOrWhiteSpace(Pantalla))
                    lcNompantalla = DB.SQLValor("LISTADOS", "PANTALLA", Pantalla, "NOMBRE",
                        "COMUNES").ToString().Trim();
                if (string.IsNullOrWhiteSpace(lcNompantalla))
                    lcNompantalla = Pantalla;
                lcNompantalla =
                    FUNCTIONS._FormatearStringEspecial("@" + FUNCTIONS._Revisar_Descripcio(lcNompantalla));
                return lcNompantalla;
            }
        }

        public string Asi { get { return _lisCampos.ContainsKey("ASI") ? Convert.ToString(_lisCampos["ASI"]._NewVal) : ""; } set { if (_lisCampos.ContainsKey("ASI")) _lisCampos["ASI"]._NewVal = value; _Exportar_Null(); } }
        /// <summary>
        /// The name is written only when _ValidarNombre accepts it; a rejected name keeps the old
        /// one and sets _Error_Message, while EXPORTAR is still cleared.
        /// </summary>
        public override string _Nombre { get { return _lisCampos.ContainsKey("DEFINICION") ? Convert.ToString(_lisCampos["DEFINICION"]._NewVal) : ""; } set { if (_lisCampos.ContainsKey("DEFINICION") && _ValidarNombre(value)) _lisCampos["DEFINICION"]._NewVal = value; _Exportar_Null(); } }

        public override string _Codigo
        {
            get => base._Codigo;
            // Codes are stored right-aligned in 20 characters; see Format_Codigo.
            set => base._Codigo = Format_Codigo(value);
        }

        /// <summary>
        /// Reads true when the column is missing; the queries in this class only look at rows whose
        /// SAGE50 flag is true.
        /// </summary>
        public bool _Sage50 { get { return _lisCampos.ContainsKey("SAGE50") ? Convert.ToBoolean(_lisCampos["SAGE50"]._NewVal) : true; } set { if (_lisCampos.ContainsKey("SAGE50")) _lisCampos["SAGE50"]._NewVal = value; _Exportar_Null(); } }
        public string _Defi2 { get { return _lisCampos.ContainsKey("DEFI2") ? Convert.ToString(_lisCampos["DEFI2"]._NewVal) : ""; } set { if (_lisCampos.ContainsKey("DEFI2")) _lisCampos["DEFI2"]._NewVal = value; _Exportar_Null(); } }
        public bool _Predet { get { return _lisCampos.ContainsKey("PREDET") ? Convert.ToBoolean(_lisCampos["PREDET"]._NewVal) : false; } set { if (_lisCampos.ContainsKey("PREDET")) _lisCampos["PREDET"]._NewVal = value; _Exportar_Null(); } }
        public string _Config { get { return _lisCampos.ContainsKey("CONFIG") ? Convert.ToString(_lisCampos["CONFIG"]._NewVal) : ""; } set { if (_lisCampos.ContainsKey("CONFIG")) _lisCampos["CONFIG"]._NewVal = value; _Exportar_Null(); } }
        public string _Asunto { get { return _lisCampos.ContainsKey("ASUNTO") ? Convert.ToString(_lisCampos["ASUNTO"]._NewVal) : ""; } set { if (_lisCampos.ContainsKey("ASUNTO")) _lisCampos["ASUNTO"]._NewVal = value; _Exportar_Null(); } }

        public string _Cuerpo { get { return _lisCampos.ContainsKey("CUERPO") ? Convert.ToString(_lisCampos["CUERPO"]._NewVal) : ""; } set { if (_lisCampos.ContainsKey("CUERPO")) _lisCampos["CUERPO"]._NewVal = value; _Exportar_Null(); } }

        /// <summary>
        /// Without an EXPORTA column the report reads as 2, the Excel output.
        /// </summary>
        public int _Exporta { get { return _lisCampos.ContainsKey("EXPORTA") ? Convert.ToInt32(_lisCampos["EXPORTA"]._NewVal) : 2; } set { if (_lisCampos.ContainsKey("EXPORTA")) _lisCampos["EXPORTA"]._NewVal = value; _Exportar_Null(); } }

        [DefaultValue(null)]
        public DateTime? UltimaEjecucion
        {
            get
            {
                // A database null, or no value at all, reads as no previous run.
                var value = _Campo("FECHA_ULT");
                if (value != DBNull.Value && value != null)
                    return Convert.ToDateTime(value);
                return null;
            }
            set
            {
                _Campo("FECHA_ULT", value);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Each output flag reads true only when EXPORTA equals its member. Setting a flag true
        /// switches EXPORTA, while setting it false changes nothing, so an output is turned off
        /// only by turning another one on.
        /// </summary>
        public bool Pdf
        {
            get { return (_Exporta.Equals(Convert.ToInt32(TiposExportacionInformesConfigurables.Pdf))); }
            set
            {
                if (value.Equals(true))
                    _Exporta = Convert.ToInt32(TiposExportacionInformesConfigurables.Pdf);
            }
        }

        public bool Excel
        {
            get { return (_Exporta.Equals(Convert.ToInt32(TiposExportacionInformesConfigurables.Excel))); }
            set
            {
                if (value.Equals(true))
                    _Exporta = Convert.ToInt32(TiposExportacionInformesConfigurables.Excel);
            }
        }

        public bool Html
        {
            get { return (_Exporta.Equals(Convert.ToInt32(TiposExportacionInformesConfigurables.Html))); }
            set
            {
                if (value.Equals(true))
                    _Exporta = Convert.ToInt32(TiposExportacionInformesConfigurables.Html);
            }
        }

        public bool Xml
        {
            get { return (_Exporta.Equals(Convert.ToInt32(TiposExportacionInformesConfigurables.Xml))); }
            set
            {
                if (value.Equals(true))
                    _Exporta = Convert.ToInt32(TiposExportacionInformesConfigurables.Xml);
            }
        }

        public bool Impresora
        {
            get { return (_Exporta.Equals(Convert.ToInt32(TiposExportacionInformesConfigurables.Impresora))); }
            set
            {
                if (value.Equals(true))
                    _Exporta = Convert.ToInt32(TiposExportacionInformesConfigurables.Impresora);
            }
        }

        public bool Proceso
        {
            get { return (_Exporta.Equals(Convert.ToInt32(TiposExportacionInformesConfigurables.Proceso))); }
            set
            {
                if (value.Equals(true))
                    _Exporta = Convert.ToInt32(TiposExportacionInformesConfigurables.Proceso);
            }
        }

        public bool Txt
        {
            get { return (_Exporta.Equals(Convert.ToInt32(TiposExportacionInformesConfigurables.Txt))); }
            set
            {
                if (value.Equals(true))
                    _Exporta = Convert.ToInt32(TiposExportacionInformesConfigurables.Txt);
            }
        }

        public bool Csv
        {
            get { return (_Exporta.Equals(Convert.ToInt32(TiposExportacionInformesConfigurables.Csv))); }
            set
            {
                if (value.Equals(true))
                    _Exporta = Convert.ToInt32(TiposExportacionInformesConfigurables.Csv);
            }
        }

        /// <summary>
        /// Writing the schedule text also passes it to _TareaProgramacion, keeping the task object
        /// in step with the stored field.
        /// </summary>
        public string _Programacion { get { return _lisCampos.ContainsKey("PROGRAMA") ? Convert.ToString(_lisCampos["PROGRAMA"]._NewVal) : ""; } set { if (_lisCampos.ContainsKey("PROGRAMA")) { _lisCampos["PROGRAMA"]._NewVal = value; _TareaProgramacion._Configuracion = value; } _Exportar_Null(); } }
        public bool Activo { get { return _lisCampos.ContainsKey("ACTIVA") ? Convert.ToBoolean(_lisCampos["ACTIVA"]._NewVal) : false; } set { if (_lisCampos.ContainsKey("ACTIVA")) _lisCampos["ACTIVA"]._NewVal = value; _Exportar_Null(); } }
        /// <summary>
        /// Marking a report as a process also selects the Proceso output; clearing the mark leaves
        /// EXPORTA unchanged, and nothing happens at all when the column is missing.
        /// </summary>
        public bool _EsProceso { get { return _lisCampos.ContainsKey("ESPROCESO") ? Convert.ToBoolean(_lisCampos["ESPROCESO"]._NewVal) : false; } set { if (_lisCampos.ContainsKey("ESPROCESO")) { _lisCampos["ESPROCESO"]._NewVal = value; Proceso = value; _Exportar_Null(); } } }

        /// <summary>
        /// Run status: a run writes 1 while it is running, 0 on success and -2 on a failure with a
        /// message; -3 is read when the column is absent.
        /// </summary>
        public int Correcto { get { return _lisCampos.ContainsKey("CORRECTO") ? Convert.ToInt32(_lisCampos["CORRECTO"]._NewVal) : -3; } set { if (_lisCampos.ContainsKey("CORRECTO")) _lisCampos["CORRECTO"]._NewVal = value; _Exportar_Null(); } }

        /// <summary>
        /// Built and loaded on first access from the report's current keys; later key changes have
        /// no effect until _Load reloads or drops the collection.
        /// </summary>
        public FiltrosFechasInforme _TRelFiltrosFechas
        {
            get
            {
                if (_oFiltrosFechas == null)
                {
                    _oFiltrosFechas = new FiltrosFechasInforme(Empresa, Grupo, Asi, Pantalla, User);
                    _oFiltrosFechas._Load();
                }
                return _oFiltrosFechas;
            }
        }

        public DestinatariosInforme _TRelDestinatarios
        {
            get
            {
                if (_oDestinatarios == null)
                {
                    _oDestinatarios = new DestinatariosInforme(Empresa, Grupo, Asi, Pantalla, User);
                    _oDestinatarios._Load();
                }
                return _oDestinatarios;
            }
        }

        /// <summary>
        /// Replaced by a fresh Tarea on every _Load, configured from the stored schedule.
        /// </summary>
        public Tarea _TareaProgramacion = new Tarea();

        public InformesConfigurables()
        {
            _Init();
        }

        public InformesConfigurables(string lcCodigo)
        {
            // _Init must run first, so that the table and key names are set before the code is
            // assigned and the row is loaded.
            this._Init();
            this._Codigo = lcCodigo;
            this._Load();
        }

        /// <summary>
        /// Procedimento para inicializar todos las variables e las propiedades.
        /// </summary>
        private void _Init()
        {
            // ASI is the key column; the table, the screen code and the name column are the same
            // for every report.
            this._Clave = "ASI";
            this._DataBase = "INFORAUT";
            this._Tabla = "IAOPCFORM";
            this._Pantalla = "IAPROPI";
            this._Campo_Nombre = "DEFINICION";
            // Company and group start from the current session; _New later overrides them with the
            // login values.
            this.Empresa = EW_GLOBAL._Empresa._Codigo;
            this.Grupo = Convert.ToString(EW_GLOBAL._GetVariable("wc_ComunesActual")).Trim();

            this._Browser_Titulo = "Informes configurables";
            this._Browser_Campos = "a.PANTALLA, a.ASI, a.DEFINICION";
            this._Browser_Titulos_Campos = "Pantalla, Código, Nombre";
            this._Browser_Campo_Predet = "ASI";
            this._Browser_Clave = "ASI";
            this._Browser_Tabla = "IAOPCFORM as A";
            // The browser and the navigation only list reports of the current company.
            this._Browser_Condicion = "EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"));
            this.Navegacion._Condicion = " EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"));

            // Ordinary users also see only their own reports; super users see every user's
            // reports.
            if (!Usuario._This._IsSuperUser)
            {
                this._Browser_Condicion += " AND USUARIO = " + DB.SQLString(Usuario._This._Codigo);
                this.Navegacion._Condicion += " AND USUARIO = " + DB.SQLString(Usuario._This._Codigo);
            }

            this._FormManteBaseType = typeof(gardenix.infconfig.Visual.Forms.frmInformesConfigurables);
        }

        /// <summary>
        /// Procedimento para añadir un destinatario genérico de correo al informe.
        /// </summary>
        public void _AddRegistrosEmailGenerico(string lcCodigo)
        {
            // Looks up the generic recipient by its line code in IAEMADEF; nothing is added when
            // it does not exist.
            DataRow loRow = this.GetRegistrosEmailGenerico(lcCodigo);
            if (loRow != null)
            {
                // The new row goes into the recipient collection and is saved with the report;
                // because it is marked "CC", _Ejecutar puts it on the copy line.
                DestinatariosInforme.Destinatario loDestinatario = _TRelDestinatarios._NewItem(-1);
                loDestinatario._Pantalla = Pantalla;
                loDestinatario._Usuario = Usuario._This._Codigo;
                loDestinatario._Asi = Asi;
                loDestinatario._Definicion = loRow["definicion"].ToString().Trim();
                loDestinatario._Email = loRow["email"].ToString().Trim();
                loDestinatario._Tipo = "CC";
            }
        }

        /// <summary>
        /// Lists the current user's reports for one screen, the report's own screen when none is
        /// given, default report first and then by name; when both the argument and the report's
        /// screen are blank, every screen is listed.
        /// </summary>
        public DataTable GetRegistrosOpcForm(string tcPantalla = "")
        {
            if (string.IsNullOrWhiteSpace(tcPantalla) && !string.IsNullOrWhiteSpace(this.Pantalla))
                tcPantalla = this.Pantalla;
            DataTable loDt = new DataTable();
            string lcSQLSentence = "SELECT EMPRESA,GRUPO,USUARIO,PANTALLA,CONFIG,PREDET,RTRIM(LTRIM(DEFINICION)) AS DEFINICION,ASI,DEFI2,TIPO_PROG,EXPORTA,ACTIVA,ASUNTO,CORRECTO, FECHA_ULT,CONDICION,FECHA_INI,CUERPO,F_C,EXPORTAR,CAMPOS,GUID_ID,CREATED,MODIFIED,SAGE50,programa,esproceso FROM " + DB.SQLDatabase("INFORAUT", "IAOPCFORM") + " WHERE sage50 = " + DB.SQLTrue() + " AND grupo = " + DB.SQLString(Grupo) + " AND empresa = " + DB.SQLString(Empresa) + " AND usuario = " + DB.SQLString(Usuario._This._Codigo);
            if (!string.IsNullOrWhiteSpace(tcPantalla))
                lcSQLSentence += " AND pantalla = " + DB.SQLString(tcPantalla);
            lcSQLSentence += " ORDER BY predet desc, definicion";
            DB.SQLExec(lcSQLSentence, ref loDt);
            return loDt;
        }

        public DataRow GetRegistrosEmailGenerico(string tcCodigo)
        {
            DataTable loData = new DataTable();
            // Returns the first matching row, or null when the query fails or finds nothing.
            if (DB.SQLExec("SELECT definicion, email, linea FROM " + DB.SQLDatabase("INFORAUT", "IAEMADEF") + " WHERE empresa = " + DB.SQLString(Empresa) + " AND grupo = " + DB.SQLString(Grupo) + " AND linea = " + DB.SQLString(tcCodigo), ref loData) && loData.Rows.Count > 0)
                return loData.Rows[0];
            return null;
        }

        /// <summary>
        /// Reads recipients straight from IAEMAPR for this report's company, group, screen and
        /// code, without the user filter that the recipient collection applies.
        /// </summary>
        public DataTable GetRegistrosEmailEspecificos()
        {
            DataTable loData = new DataTable();
            DB.SQLExec("SELECT sel, definicion, email, linea, tipo FROM " + DB.SQLDatabase("INFORAUT", "IAEMAPR") + " WHERE empresa = " + DB.SQLString(Empresa) + " AND grupo = " + DB.SQLString(Grupo) + " AND pantalla = " + DB.SQLString(Pantalla) + " AND asi = " + DB.SQLString(Asi), ref loData);
            return loData;
        }

        /// <summary>
        /// Reads this report's run log from IAREGISTRO.
        /// </summary>
        public DataTable GetRegistrosLog()
        {
            DataTable loData = new DataTable();
            DB.SQLExec("SELECT HORAINI, HORAFIN, CORRECTO, PROCESO  FROM " + DB.SQLDatabase("INFORAUT", "IAREGISTRO") + " WHERE empresa = " + DB.SQLString(Empresa) + " AND grupo = " + DB.SQLString(Grupo) + " AND pantalla = " + DB.SQLString(Pantalla) + " AND asi = " + DB.SQLString(Asi), ref loData);
            return loData;
        }

        /// <summary>
        /// Procedimiento para mostrar el formulario de regisgtros del informe configurable seleccionado.
        /// </summary>
        public void _ShowRegistro(FormBase loForm)
        {
            // Forces the form to open as a dialog before showing it.
            _ForzarShowDialog = true;
            _FormSelectedIndex = 5;
            this._Show();
        }

        public override void _New(string tcCodigo = "")
        {
            // New reports start with the Sage50 flag on, in the login company, user and group.
            _Sage50 = true;
            Empresa = _lcEmpresa;
            User = _lcUsuario;
            this.Grupo = this._lcGrupo;
            base._New(tcCodigo);
        }

        /// <summary>
        /// Takes the highest stored code, steps it with FUNCTIONS._SumarCarRecursivo and stops at
        /// the first code whose loaded report has a blank name, trying at most ten times; after ten
        /// misses the tenth candidate is returned anyway.
        /// </summary>
        public string _NuevoCodigoInforme()
        {
            DataTable loData = new DataTable();
            DB.SQLExec(" SELECT MAX(RTRIM(ASI)) FROM " + DB.SQLDatabase("INFORAUT", "IAOPCFORM") + " ", ref loData);
            string lcCodigo = loData.Rows.Count > 0 ? Convert.ToString(loData.Rows[0][0]) : "0";
            for (int i = 0; i < 10; i++)
            {
                lcCodigo = FUNCTIONS._SumarCarRecursivo(lcCodigo);
                // Each attempt builds and loads a full report just to test whether the code is
                // free.
                if (string.IsNullOrWhiteSpace((new InformesConfigurables(lcCodigo))._Nombre))
                {
                    break;
                }
            }
            return lcCodigo;
        }

        public void _NewInformePantalla(string tcPantalla = "", string tcConfig = "", DataTable toFiltrosFecha = null, bool tlEsProceso = false)
        {
            // Order matters: the state is set to entering-new and base._New runs before the code
            // and fields are filled, and the date filters are added while the state still reads
            // new, so _AddFiltrosFecha does not skip them.
            _ForzarShowDialog = true;
            this._Estado = ewMante._EstadosMantenimiento.EntrandoNuevo;
            base._New();
            this._Codigo = this._NuevoCodigoInforme();
            this._Sage50 = true;
            Empresa = _lcEmpresa;
            User = _lcUsuario;
            this.Grupo = this._lcGrupo;

            if (!string.IsNullOrWhiteSpace(tcPantalla))
                this.Pantalla = tcPantalla;
            if (!string.IsNullOrWhiteSpace(tcConfig))
                this._Config = tcConfig;
            this._AddFiltrosFecha(toFiltrosFecha);
            this._EsProceso = tlEsProceso;

            // The default output is 2 (Excel); a process report switches to the Proceso output.
            this._Exporta = 2;
            if (this._EsProceso)
                this._Exporta = Convert.ToInt32(TiposExportacionInformesConfigurables.Proceso);

            this._Show(this._Codigo);
        }

        /// <summary>
        /// Procedimiento para añadir los filtros de fecha  manuales que se desean añadir al informe configurable.
        /// </summary>
        public void _AddFiltrosFecha(DataTable toFiltrosFechas = null)
        {
            // Only a non-empty table replaces the stored template; a null or empty argument keeps
            // the previous one.
            if (toFiltrosFechas != null && toFiltrosFechas.Rows.Count > 0)
                this._FiltrosFechas = toFiltrosFechas;

            if (this._FiltrosFechas != null)
            {
                // On an existing report whose date-filter collection is empty, nothing is added;
                // filters are seeded only into new reports or into ones that already have some.
                if (this._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && _TRelFiltrosFechas._Items.Count <= 0)
                    return;

                bool llAñadir = false;
                // Lines are numbered by their position in the template, starting at 1, whether or
                // not each row ends up added.
                int lnLinea = 1;
                foreach (DataRow loItem in _FiltrosFechas.Rows)
                {
                    llAñadir = true;
                    foreach (var loItem2 in _TRelFiltrosFechas._Items)
                    {
                        if (loItem2._Objeto == loItem["objeto"].ToString().Trim() && loItem2._Linea == lnLinea)
                        {
                            llAñadir = false;
                            break;
                        }
                    }
                    if (llAñadir)
                    {
                        FiltroFechaInforme loTrel = this._TRelFiltrosFechas._NewItem(-1);
                        loTrel._Linea = lnLinea;
                        loTrel._Objeto = loItem["objeto"].ToString();
                        loTrel._Descrip = loItem["descripcion"].ToString();
                        loTrel._ValorIni = loItem["valorinicial"].ToString();
                        loTrel._DesIni = loItem["valorinicialadd"].ToString();
                        loTrel._ValorFin = loItem["valorfinal"].ToString();
                        loTrel._DesFin = loItem["valorfinaladd"].ToString();
                        loTrel._TipoIni = loItem["valorinicialtipo"].ToString();
                        loTrel._TipoFin = loItem["valorfinaltipo"].ToString();

                        loTrel._Todos = Convert.ToBoolean(loItem["todos"]);
                        // The default dates keep only the day and month; one that falls on today's
                        // day and month is stored as "today", so later runs use the run date
                        // instead.
                        loTrel._ObjIni = Convert.ToDateTime(loItem["valorinicialdefecto"]).ToString("dd/MM");
                        if (loTrel._ObjIni.Equals(DateTime.Today.ToString("dd/MM")))
                            loTrel._ObjIni = "today";
                        loTrel._ObjFin = Convert.ToDateTime(loItem["valorfinaldefecto"]).ToString("dd/MM");
                        if (loTrel._ObjFin.Equals(DateTime.Today.ToString("dd/MM")))
                            loTrel._ObjFin = "today";
                    }
                    lnLinea++;
                }
            }
        }

        /// <summary>
        /// Besides the base behaviour, blanks the EXPORTAR column; the field setters all pass
        /// through here.
        /// </summary>
        protected override void _Exportar_Null()
        {
            base._Exportar_Null();
            if (_lisCampos.ContainsKey("EXPORTAR"))
                _lisCampos["EXPORTAR"]._NewVal = "";
        }

        /// <summary>
        /// Saves a new status code through the full _Save, with validation and child saves, while
        /// temporarily in editing state; the previous state is then restored.
        /// </summary>
        public bool _CambiarEstado(int tnEstado = 0)
        {
            ewMante._EstadosMantenimiento lnEstado;
            lnEstado = this._Estado;
            this._Estado = ewMante._EstadosMantenimiento.EditandoRegistro;
            this.Correcto = tnEstado;

            bool llReturn = _Save();
            this._Estado = lnEstado;
            return llReturn;
        }

        /// <summary>
        /// Procedimiento que realiza el envio de email desde el informe.
        /// </summary>
        public bool _Procesar(DateTime toDate, bool tlForzar = false)
        {
            // Runs in editing state so the saves inside count as edits of the existing row; the
            // caller's state is restored on every exit path.
            _EstadosMantenimiento loEstado = this._Estado;
            this._Estado = _EstadosMantenimiento.EditandoRegistro;

            bool llActivoForzado = false;
            try
            {
                // The run date and status 1 are saved before running, so the row shows that the
                // run started even if it fails later.
                this.UltimaEjecucion = toDate;
                this.Correcto = 1;

                // A forced run of an inactive report switches it on for this run only, because
                // _Ejecutar refuses inactive reports; the flag is switched back off afterwards.
                if (tlForzar && !this.Activo)
                {
                    llActivoForzado = true;
                    this.Activo = true;
                }
                this._Save();

                if (_Ejecutar())
                {
                    // Success stores 0 and restores the active flag; if that save fails, control
                    // falls through to the failure path.
                    this.Correcto = 0;
                    if (llActivoForzado)
                        this.Activo = false;

                    if (this._Save())
                    {
                        this._Estado = loEstado;
                        return true;
                    }
                }
                // A failure with a message stores -2; a failure without a message, such as a
                // cancellation, keeps status 1.
                if (!string.IsNullOrWhiteSpace(this._Error_Message))
                {
                    this.Correcto = -2;
                }
            }
            catch (Exception ex)
            {
                // The exception text replaces any earlier message, and the status becomes -2.
                if (!string.IsNullOrWhiteSpace(ex.Message))
                    this._Error_Message = ex.Message;
                this.Correcto = -2;
            }
            if (llActivoForzado)
                this.Activo = false;
            // The final save records the failure status and the restored active flag.
            this._Save();
            this._Estado = loEstado;
            return false;
        }

        /// <summary>
        /// Reloads the report, then rebuilds the listing form in a fixed order: the stored filter
        /// and option text first, then the computed date filters that overwrite the stored dates,
        /// then currency, default config and VAT flag, and finally the values are pushed into the
        /// controls and read back into the listing.
        /// </summary>
        public void _LoadFiltrosOpcionesParaEjecucion(FormListado toForm)
        {
            if (toForm != null && toForm._Listado != null)
            {
                string lcFiltros = "";
                string lcOpciones = "";
                string lcDivisa = "";

                bool llAplicarIva = false;

                //lorecargar los datos antes de realizar la ejecucuin automatica
                this._Load();

                _LoadFiltrosOpciones(ref lcFiltros, ref lcOpciones, ref lcDivisa, ref llAplicarIva);
                toForm._Listado._DeserializeFiltrosOpciones(lcFiltros, lcOpciones);
                _RefrescaFiltrosFecha(toForm);

                _RefrescarDivisa(toForm, lcDivisa);
                _RefrescarConfiguracion(toForm);
                _RefrescarAplicarIva(toForm, llAplicarIva);
                toForm._Listado._SetListUserValues(toForm._Filtros, toForm._Opciones);
                toForm._Listado._ReadDataBindings(toForm._Filtros, toForm._Opciones);
            }
        }

        private void _RefrescarConfiguracion(FormListado toForm)
        {
            if (toForm._Listado != null)
                toForm._Listado._LoadDefaultConfig();
        }

        /// <summary>
        /// Written from its callers: applies the stored currency setting (the listing's own JSON
        /// form of DivisaConfiguracion) to the listing and its currency option, as FormListado does
        /// for a saved search. Blank leaves the listing's currency as it is.
        /// </summary>
        private void _RefrescarDivisa(FormListado toForm, string tcDivisa)
        {
            if (toForm._Listado != null && !string.IsNullOrWhiteSpace(tcDivisa))
            {
                toForm._Listado._DivisaConfig._FromJson(tcDivisa);
                if (toForm._Opciones.ContainsKey("cmbdivisa") && toForm._Opciones["cmbdivisa"] is brinoria.txtbox.txtDivisaBase)
                    ((brinoria.txtbox.txtDivisaBase)toForm._Opciones["cmbdivisa"])._Codigo = toForm._Listado._DivisaConfig._DivisaEspecifica ? toForm._Listado._DivisaConfig._DivisaCodigo : string.Empty;
            }
        }

        /// <summary>
        /// Sets the VAT-included flag on the listing and, when the options hold a txtSelIva
        /// control, on that control as well.
        /// </summary>
        private void _RefrescarAplicarIva(FormListado toForm, bool tlAplicarIva)
        {
            if (toForm._Listado != null)
            {
                toForm._Listado._AplicarIVAIncluido = tlAplicarIva;
                if (toForm._Opciones.ContainsKey("txtSelIva"))
                    ((txtSelIva)toForm._Opciones["txtSelIva"])._lIvaIncluido = tlAplicarIva;
            }
        }

        private void _RefrescaFiltrosFecha(FormListado toForm)
        {
            // For each stored date filter, removes the listing's "Lista" and "Unico" variants of
            // that filter and sets its "Desde" and "Hasta" values as dd/MM/yyyy text computed by
            // _GetDateTimeFiltroFecha.
            if (_TRelFiltrosFechas._Items.Count() > 0)
            {
                foreach (FiltroFechaInforme loTrel in _TRelFiltrosFechas._Items)
                {
                    if (toForm._Listado._Filtros.ContainsKey(loTrel._Objeto + "Lista"))
                        toForm._Listado._Filtros.Remove(loTrel._Objeto + "Lista");
                    if (toForm._Listado._Filtros.ContainsKey(loTrel._Objeto + "Unico"))
                        toForm._Listado._Filtros.Remove(loTrel._Objeto + "Unico");

                    // Starting from the period start means a "Fecha listado" row without a stored
                    // day keeps that date; the same reset happens before the end date is computed.
                    DateTime ldFecha = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                    if (!loTrel._Todos && _GetDateTimeFiltroFecha(ref ldFecha, loTrel._ValorIni, loTrel._TipoIni, loTrel._DesIni, loTrel._ObjIni))
                    {
                        if (toForm._Listado._Filtros.ContainsKey(loTrel._Objeto + "Desde"))
                            toForm._Listado._Filtros[loTrel._Objeto + "Desde"] = ldFecha.ToString("dd/MM/yyyy");
                        else
                            toForm._Listado._Filtros.Add(loTrel._Objeto + "Desde", ldFecha.ToString("dd/MM/yyyy"));
                    }
                    else if (loTrel._Todos && _GetDateTimeFiltroFecha(ref ldFecha, loTrel._ValorIni, loTrel._TipoIni, loTrel._DesIni, loTrel._ObjIni))
                    {
                        if (toForm._Listado._Filtros.ContainsKey(loTrel._Objeto + "Desde"))
                            toForm._Listado._Filtros.Remove(loTrel._Objeto + "Desde");

                        ActualizarTodosFecha(toForm, loTrel);
                    }

                    ldFecha = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));

                    if (!loTrel._Todos && _GetDateTimeFiltroFecha(ref ldFecha, loTrel._ValorFin, loTrel._TipoFin, loTrel._DesFin, loTrel._ObjFin))
                    {
                        if (toForm._Listado._Filtros.ContainsKey(loTrel._Objeto + "Hasta"))
                            toForm._Listado._Filtros[loTrel._Objeto + "Hasta"] = ldFecha.ToString("dd/MM/yyyy");
                        else
                            toForm._Listado._Filtros.Add(loTrel._Objeto + "Hasta", ldFecha.ToString("dd/MM/yyyy"));
                    }
                    else if (loTrel._Todos && _GetDateTimeFiltroFecha(ref ldFecha, loTrel._ValorFin, loTrel._TipoFin, loTrel._DesFin, loTrel._ObjFin))
                    {
                        if (toForm._Listado._Filtros.ContainsKey(loTrel._Objeto + "Hasta"))
                            toForm._Listado._Filtros.Remove(loTrel._Objeto + "Hasta");

                        ActualizarTodosFecha(toForm, loTrel);
                    }
                }
            }
        }

        /// <summary>
        /// Maps the filter object to its date control: "Fecha" goes to txtFechaDesdeHasta, while a
        /// longer name starting with "Fecha" uses its sixth character as a suffix, so "FechaV" goes
        /// to txtFechaDesdeHastaV; controls that are not present are ignored.
        /// </summary>
        private void ActualizarTodosFecha(FormListado toForm, FiltrosFechasInforme.FiltroFechaInforme loItem)
        {
            if (loItem != null && loItem._Objeto.Length == 5 && loItem._Objeto == "Fecha")
            {
                if (toForm._Filtros.ContainsKey("txtFechaDesdeHasta"))
                {
                    ((txtFechaDesdeHasta)toForm._Filtros["txtFechaDesdeHasta"])._Todos = loItem._Todos;
                }
            }
            else if (loItem != null && loItem._Objeto.Length > 5 && loItem._Objeto.Substring(0, 5) == "Fecha")
            {
                var lcKey = "txtFechaDesdeHasta" + loItem._Objeto.Substring(5, 1);
                var IsKKey = toForm._Filtros.ContainsKey(lcKey);
                if (IsKKey)
                {
                    ((txtFechaDesdeHasta)toForm._Filtros[lcKey])._Todos = loItem._Todos;
                }
            }
        }

        /// <summary>
        /// Sets toFecha from the base value and then shifts it by the offset, in days or months.
        /// Returns false for an unknown base value, or for a "Fecha listado" with no usable day,
        /// and in that case no shift is applied.
        /// </summary>
        protected internal static bool _GetDateTimeFiltroFecha(ref DateTime toFecha, string tcFiltro, string tcTipo = "Días", string tcModificador = "", string tcValor = "")
        {
            bool llReturn = true;

            switch (tcFiltro)
            {
                case "Día inicial mes":
                    // First day of the current month.
                    toFecha = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    break;

                case "Día final mes":
                    // Last day of the current month: the first of this month, plus one month,
                    // minus one day; in February of a non-leap year that gives the 28th.
                    toFecha = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    toFecha = toFecha.AddMonths(1);
                    toFecha = toFecha.AddDays(-1);
                    break;

                case "Fecha sistema":
                    toFecha = DateTime.Now;
                    break;

                case "Periodo inicial":
                    toFecha = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                    break;

                case "Periodo final":
                    toFecha = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                    break;

                case "Fecha listado":
                    // A stored day of "today" gives the run date; any other stored value keeps
                    // only its day and month and is parsed back, so the year of the run is
                    // supplied. Example: a stored 15/03 becomes 15 March of the current year.
                    if (!string.IsNullOrWhiteSpace(tcValor))
                    {
                        if (tcValor.Trim() == "today")
                            toFecha = DateTime.Today;
                        else
                        {
                            DateTime ldFecha = Convert.ToDateTime(tcValor);
                            var key = DateTime.TryParse(ldFecha.ToString("dd/MM"), out toFecha);
                        }
                    }
                    //no hay else porque si no hay registrada una fecha en el variable toFecha sera la pasada por daefecto en el GetDate de ewFiltro
                    if (toFecha == DateTime.MinValue)
                    {
                        llReturn = false;
                    }
                    break;

                default:
                    llReturn = false;
                    break;
            }
            // Example: offset "-1" with unit "Meses" moves 31 May to 30 April, since AddMonths
            // clamps to the month's last day; with "Días" it moves 31 May to 30 May.
            if (llReturn && Convert.ToInt16(tcModificador) != 0)
            {
                if (tcTipo == "Meses")
                    toFecha = toFecha.AddMonths(Convert.ToInt16(tcModificador));
                else
                    toFecha = toFecha.AddDays(Convert.ToInt16(tcModificador));
            }
            return llReturn;
        }

        /// <summary>
        /// Only FACTUVEN reports are checked; returns the text that blocks the run, or an empty
        /// string when the run may go ahead.
        /// </summary>
        private string _RevisarFiltrosOpciones(string tcFiltros, string tcOpciones)
        {
            Dictionary<string, string> loOpcionesXml = new Dictionary<string, string>();
            if (this.Pantalla == "FACTUVEN")
            {
                loOpcionesXml = _ParseDataItemXml(tcOpciones);

                // When invoice series are in use and the stored series is blank, the session
                // letter fills it; with no letter either, the run is refused.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact")))
                    if (loOpcionesXml.ContainsKey("ctxtSerie"))
                        if (string.IsNullOrWhiteSpace(loOpcionesXml["ctxtSerie"]))
                        {
                            string lcSerie = EW_GLOBAL._GetVariable("wc_letra").ToString();
                            if (!string.IsNullOrWhiteSpace(lcSerie))
                                loOpcionesXml["ctxtSerie"] = lcSerie;
                            else
                                return "Imposible realizar la tarea programada." + Environment.NewLine + "No está informada la serie de facturación.";

                        }
                // A report set to ask for the invoice number at run time cannot run unattended.
                if (loOpcionesXml.ContainsKey("lSolicitarnumerodef") && loOpcionesXml["lSolicitarnumerodef"] == "True")
                {
                    return "Imposible realizar la tarea programada." + Environment.NewLine + "Tiene seleccionado el campo: Solicitar número de factura.";
                }
                // With the certified-invoice module active and its add-on loaded, creating
                // invoices without posting is refused when nipofacturacrear is "1" and NO_CERT is
                // off, or when it is "2" and NO_CERT is on.
                if (EW_GLOBAL._ModuloActivo("FACTUCERT"))
                {
                    if (CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.IsLoaded("FACTUCERT"))
                    {
                        if (loOpcionesXml.ContainsKey("lContabilizarfactur") && loOpcionesXml["lContabilizarfactur"] == "False")
                        {
                            bool llNoCert = Convert.ToBoolean(DB.SQLValor("CFG_ADDON", "EMPRESA", Empresa, "NO_CERT", "FACTUCERT"));

                            if (!llNoCert && loOpcionesXml.ContainsKey("nipofacturacrear") && loOpcionesXml["nipofacturacrear"] == "1")
                            {
                                return "Imposible realizar la tarea programada." + Environment.NewLine + "Para crear facturas certificadas debe marcar la opción Contabilizar factura.";
                            }
                            else if (llNoCert && loOpcionesXml.ContainsKey("nipofacturacrear") && loOpcionesXml["nipofacturacrear"] == "2")
                            {
                                return "Imposible realizar la tarea programada." + Environment.NewLine + "Para crear facturas certificadas debe marcar la opción Contabilizar factura.";
                            }
                        }

                    }

                }
            }
            return "";
        }


        /// <summary>
        /// Produces the report output and mails it; returns true only when _Error_Message ends up
        /// blank. Checks run in order: the report must be active, must have recipients unless it
        /// runs a listing action, and its stored filters must pass _RevisarFiltrosOpciones; only
        /// then are the listing, the mail and the output built.
        /// </summary>
        private bool _Ejecutar()
        {
            try
            {
                string lcDate = string.Empty;

                if (Activo == false)
                {
                    this._Error_Message = "El informe no tiene destinatarios de correo configurados.";
                    return false;
                }

                // Recipients may be missing only for an action report, that is, the Proceso output
                // on a report that is not itself a process.
                if (_TRelDestinatarios._Items.Count <= 0 && !(Proceso && !_EsProceso))
                {
                    this._Error_Message = "El informe no tiene destinatarios de correo configurados.";
                    return false;
                }

                // Cancellation is checked between the slow steps; a cancelled run returns false
                // without setting a message.
                if (_BackgroundWorker != null && _BackgroundWorker.CancellationPending)
                {
                    return false;
                }

                //******************filtros******************** 

                string lcFiltros = "";
                string lcOpciones = "";
                string lcDivisa = "";
                bool llAplicarIva = false;

                this._LoadFiltrosOpciones(ref lcFiltros, ref lcOpciones, ref lcDivisa, ref llAplicarIva);

                this._Error_Message = this._RevisarFiltrosOpciones(lcFiltros, lcOpciones);

                if (!string.IsNullOrWhiteSpace(this._Error_Message))
                {
                    return false;
                }

                FormListado loListado = new FormListado(this.Pantalla, lcFiltros, lcOpciones, true);
                //Reseteamos el estado Ejecuciontareaprogramada para que pueda usarlo el proceso
                loListado._Listado._EjecucionTareaProgramada = true;

                this._RefrescarDivisa(loListado, lcDivisa);
                this._RefrescarAplicarIva(loListado, llAplicarIva);
          

                if (_BackgroundWorker != null && _BackgroundWorker.CancellationPending)
                {
                    return false;
                }

                // The mail goes straight out through the account read below, with no form shown
                // and without copying the current user.
                SendMail loSendMail = new SendMail();
                loSendMail._ShowEmailForm = false;
                loSendMail._EnvioDirecto = true;
                loSendMail._CCOUsuarioActivo = false;
                loSendMail._CCUsuarioActivo = false;
              
                // The account comes from the company's IACONFIG row; without one the run stops.
                Dictionary<string, object> loRow = DB.SQLREGValor("IACONFIG", "EMPRESA", _lcEmpresa, "INFORAUT");
                if (loRow == null || loRow.Count <= 0)
                {
                    this._Error_Message = "Debe configurar una cuenta de correo en la configuración para el envío.";
                    return false;
                }

                // Signature files are looked up under email\inforaut\ inside the server path held
                // in wc_iniservidor.
                string firmaName = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "email\\inforaut\\");

                // The stored password is decrypted with _oCifrado, and tokens are kept per company
                // under "InforAut_" plus the company code.
                loSendMail._ConfigDirectEmail = new Dictionary<string, object>()
                {
                   {"email", loRow["mail"] },
                    { "nombremail", Convert.ToString(loRow["nombremail"]).Trim() },
                      {   "smtp", loRow["smtp"] },
                      {   "usuariosmtp", loRow["usermail"] },
                      {   "passwordsmtp", _oCifrado.DesencriptaSimetricaAES(System.Convert.ToString(loRow["password"]).Trim()) },
                      {   "puertosmtp", loRow["serverport"] },
                      {   "ssl", loRow["cifradossl"] },
                      {   "firma", loRow["firma"] },
                      {   "rutafirma", firmaName },
                      {   "tipoconexion", Convert.ToInt32(loRow["tipomail"]) },
                    {   "almacentokens", "InforAut_" + Empresa }
                };

                string lcError = "";
                // The account is checked only when there are recipients and the connection type is
                // above zero.
                if (_TRelDestinatarios._Items.Count > 0 && Convert.ToInt32(loRow["tipomail"]) > 0 && loSendMail._ComprobarConfigCuentaDirectEmail(ref lcError))
                    if (!string.IsNullOrWhiteSpace(lcError))
                    {
                        this._Error_Message = lcError;
                        return false;
                    }

                lcDate = "";
                // With wl_fecha_env set, the subject gets a space and the current time in the
                // global date format.
                if (_llFechaEnv)
                    lcDate = " " + System.DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate);

                loSendMail._Subject = this._Asunto + lcDate;                
                loSendMail._Body = this._Cuerpo;
                

                // Aplicamos los datos de filtros y opciones por si se han modificado entre el load y el ejecutar
                this._LoadFiltrosOpcionesParaEjecucion(loListado);


                if (_BackgroundWorker != null && _BackgroundWorker.CancellationPending)
                {
                    return false;
                }


                // The file name is the report name, or "informe" when the name is blank, plus the
                // time as yyyyMMdd_HHmmss. The file goes to the temp folder unless the account
                // sets a folder, which is created when missing.
                string lcNombreArchivo = (string.IsNullOrWhiteSpace(_Nombre) ? "informe" : _Nombre.Trim()) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                string lcRutaLocalSalida = Path.Combine(Path.GetTempPath(), lcNombreArchivo);
                string ruta = Convert.ToString(loRow["ruta"]).Trim();
                if (!string.IsNullOrEmpty(ruta))
                {
                    if (!Directory.Exists(ruta))
                    {
                        Directory.CreateDirectory(ruta);
                    }
                    lcRutaLocalSalida = Path.Combine(ruta, lcNombreArchivo);
                }
                if (Excel || Pdf || Html || Txt || Xml || Csv)
                {
                    // EXPORTA holds one value, so only one flag can be true here; the chain maps
                    // it to the export type, with PDF as the starting value.
                    Listados.ExportType loExportar = Listados.ExportType.pdf;
                    if (Xml)
                        loExportar = Listados.ExportType.xml;
                    else if (Html)
                        loExportar = Listados.ExportType.html;
                    else if (Excel)
                        loExportar = Listados.ExportType.xls;
                    else if (Txt)
                        loExportar = Listados.ExportType.txt;
                    else if (Csv)
                        loExportar = Listados.ExportType.csv;

                    {
                        // The extension is the enum member name, for example
                        // "Ventas_20240503_090530.xls".
                        string lcExtension = loExportar.ToString();
                        lcRutaLocalSalida += "." + lcExtension;
                        // The visual filter and option values are turned into objects right before
                        // exporting, so the export sees the refreshed dates.
                        loListado._Listado._ConvertVisualFiltersOptionsToObjects(loListado._Filtros, loListado._Opciones);
                        // A written file is attached to the mail. A failed export ends the run
                        // with a timeout message when cancellation was requested, or with the
                        // listing's error text; a failure without error text goes on and sends the
                        // mail without an attachment.
                        if (loListado._Listado._Exportar(loExportar, lcRutaLocalSalida, false, Pantalla))
                        {
                            loSendMail._AddAttachment(lcRutaLocalSalida);
                        }
                        else
                        {
                            if (_BackgroundWorker != null && _BackgroundWorker.CancellationPending)
                            {
                                this._Error_Message += (!string.IsNullOrWhiteSpace(this._Error_Message) ? Environment.NewLine : "") + "El proceso ha superado el tiempo de espera";
                                return false;
                            }
                            else if (!string.IsNullOrWhiteSpace(loListado._Listado._Error_Message))
                            {
                                this._Error_Message += (!string.IsNullOrWhiteSpace(this._Error_Message) ? Environment.NewLine : "") + _RevisarErroresIngles(loListado._Listado._Error_Message);
                                return false;
                            }
                        }
                    }
                }
                else if (Impresora)
                {
                    var llCorrecto = false;
                    string lcImpresoraActual = string.Empty;

                    // The printer is the one set in ConfiguracionInformes, or else the user's
                    // default printer; it must be installed and valid before anything is printed.
                    gardenix.infconfig.Negocio.Clases.ConfiguracionInformes loConfig = new ConfiguracionInformes();
                    if (loConfig._Load())
                    {
                        lcImpresoraActual = loConfig._Impresora;
                    }

                    //Imprimir con impresora por defecto del usuario
                    if (string.IsNullOrWhiteSpace(lcImpresoraActual))
                    {
                            lcImpresoraActual = new PrinterSettings().PrinterName;
                    }



                    if (!string.IsNullOrWhiteSpace(lcImpresoraActual))
                    {
                        if (this._CheckPrinterExists(lcImpresoraActual))
                        {
                            llCorrecto = loListado._Listado._Print(lcImpresoraActual, Pantalla);
                        }
                        else
                        {
                            loListado._Listado._Error_Message = "La impresora \"" + lcImpresoraActual + "\" no existe o el usuario actual no tiene permisos para enviar informes configurables";
                        }
                    }
                    else
                    {
                        loListado._Listado._Error_Message = "No se ha podido recuperar una impresora valida a la que enviar informes configurables.";
                    }
                    // The print result is reported in the mail body; a failure also goes into
                    // _Error_Message through _EstableceError, so the run fails but the mail is
                    // still sent.
                    if (llCorrecto)
                    {
                        loSendMail._Body += "<br><br>Se ha enviado el informes a la impresora correctamente.";
                    }
                    else
                    {
                        _EstableceError(loSendMail, "Se ha producido un error enviando el informe a la impresora.", loListado._Listado._Error_Message);
                    }
                }
                else if (Proceso && !_EsProceso)
                {
                    string lcErrorMessage;
                    string lcResultMessage = "";
                    // The action must be among the listing's navigation buttons and be active; its
                    // display name is used in the mail when it is found.
                    if (!string.IsNullOrEmpty(this._Accion))
                    {
                        if (loListado._Listado._NavigateButtonsActions.Any(f => f._Key == _Accion && f._Active))
                        {
                            var lcAction = loListado._Listado._NavigateButtonsActions.Where(f => f._Key == _Accion).FirstOrDefault();
                            var lcNameAction = (lcAction != null) ? lcAction._Name : _Accion;
                            if (loListado._Listado._ActionExecute(_Accion, out lcResultMessage))
                            {
                                loSendMail._Body += "<br><br>Acción (" + lcNameAction + ") ejecutada correctamente. " + lcResultMessage;
                            }
                            else
                            {
                                // The error text joins the listing error and the action result
                                // when both exist and differ; otherwise it takes whichever one is
                                // present.
                                if (!string.IsNullOrEmpty(loListado._Listado._Error_Message) && !string.IsNullOrEmpty(lcResultMessage) && loListado._Listado._Error_Message != lcResultMessage)
                                {
                                    lcErrorMessage = loListado._Listado._Error_Message + "<br><br>" + lcResultMessage;
                                }
                                else if (!string.IsNullOrEmpty(loListado._Listado._Error_Message))
                                {
                                    lcErrorMessage = loListado._Listado._Error_Message;
                                }
                                else
                                {
                                    lcErrorMessage = lcResultMessage;
                                }
                                _EstableceError(loSendMail, "Se ha producido un error ejecutando la acción (" + lcNameAction + ").", lcErrorMessage);
                            }
                        }
                        else
                        {
                            // An unknown or inactive action only sets _Error_Message; the mail is
                            // still sent afterwards, and the run returns false.
                            this._Error_Message = "La acción " + _Accion + " no existe.";

                        }
                    }
                    else
                    {
                        this._Error_Message = "La acción no puede estar vacia.";
                    }
                }
                else if (Proceso)
                {
                    // A process report runs the listing's process and reports the outcome in the
                    // mail body.
                    if (loListado._Listado._Process())
                    {
                        loSendMail._Body += "<br><br>Proceso ejecutado correctamente.";
                    }
                    else
                    {
                        _EstableceError(loSendMail, "Se ha producido un error ejecutando el proceso.", loListado._Listado._Error_Message);
                    }
                }


                if (_BackgroundWorker != null && _BackgroundWorker.CancellationPending)
                {
                    return false;
                }

                // Rows whose trimmed Tipo is "CC" become copies; the rest become main recipients.
                if (_TRelDestinatarios._Items.Count > 0)
                {
                    foreach (DestinatariosInforme.Destinatario loItem in _TRelDestinatarios._Items)
                    {
                        if (loItem._Tipo.Trim() == "CC")
                            loSendMail._AddEmailCC(loItem._Email);
                        else
                            loSendMail._AddEmail(loItem._Email);
                    }

                    // A send failure adds the mail error to _Error_Message, so the return value
                    // then reports failure.
                    if (!loSendMail._Send(""))
                    {
                        if (!string.IsNullOrWhiteSpace(loSendMail._Error_Message))
                            this._Error_Message += (!string.IsNullOrWhiteSpace(this._Error_Message) ? Environment.NewLine : "") + loSendMail._Error_Message;
                    }
                }
                return string.IsNullOrWhiteSpace(this._Error_Message);
            }
            catch (Exception ex)
            {
                // An exception becomes a run error, with the English no-data message translated.
                this._Error_Message = "Se ha producido un error al intentar procesar el informe configurable :" + _RevisarErroresIngles(ex.Message) + " ";
            }
            return false;
        }

        /// <summary>
        /// Appends the title and, when there is one, the error to the mail body as HTML; the same
        /// error, with &lt;br&gt; turned into line breaks, is added to _Error_Message.
        /// </summary>
        private void _EstableceError(SendMail toSendMail, string tcTitulo, string tcErrorMessage)
        {
            string lcErrorBuscador = _RevisarErroresIngles(tcErrorMessage);
            toSendMail._Body += "<br><br>" + tcTitulo;
            if (!string.IsNullOrWhiteSpace(tcErrorMessage))
            {
                toSendMail._Body += "<br>" + lcErrorBuscador;
                lcErrorBuscador = lcErrorBuscador.Replace("<br>", Environment.NewLine);
                this._Error_Message += ((string.IsNullOrWhiteSpace(this._Error_Message)) ? "" : Environment.NewLine) + lcErrorBuscador;
            }
        }

        /// <summary>
        /// Requires an exact, case-sensitive match among the installed printer names, and
        /// PrinterSettings.IsValid for the match.
        /// </summary>
        private bool _CheckPrinterExists(string tcPrinterName)
        {
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                if (printer == tcPrinterName)
                {
                    PrinterSettings settings = new PrinterSettings { PrinterName = printer };
                    if (settings.IsValid)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces the whole text with a Spanish message when it contains the English no-data
        /// message; anything else passes through unchanged.
        /// </summary>
        private string _RevisarErroresIngles(string lcError)
        {
            if (lcError.IndexOf("No data was returned for this Report.") >= 0)
                lcError = "No se ha exportado el informe configurable ya que no tiene datos que mostrar.";

            return lcError;
        }

        /// <summary>
        /// Reads DataItem elements with Key and Value children into a dictionary; empty keys are
        /// skipped, and the first value of a repeated key wins. Example: a DataItem with Key
        /// ctxtSerie and Value A gives ctxtSerie → "A". A parse error sets _Error_Message and
        /// returns whatever was collected.
        /// </summary>
        private Dictionary<string, string> _ParseDataItemXml(string xmlContent)
        {
            Dictionary<string, string> parsedData = new Dictionary<string, string>();

            if (string.IsNullOrWhiteSpace(xmlContent))
            {
                return parsedData;
            }
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, DTDs or external entities named in the text are not fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlContent);
                XmlNodeList dataItemNodes = xmlDoc.GetElementsByTagName("DataItem");

                foreach (XmlNode dataItemNode in dataItemNodes)
                {
                    string key = string.Empty;
                    string value = string.Empty;

                    foreach (XmlNode childNode in dataItemNode.ChildNodes)
                    {
                        if (childNode.Name == "Key")
                        {
                            key = childNode.InnerText;
                        }
                        else if (childNode.Name == "Value")
                        {
                            value = childNode.InnerText;
                        }
                    }
                    if (!String.IsNullOrEmpty(key))
                    {
                        if (!parsedData.ContainsKey(key))
                        {
                            parsedData.Add(key, value);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                this._Error_Message = "Error al parsear XML: " + ex.Message;
            }

            return parsedData;
        }

        /// <summary>
        /// Saves in order: cancellation check, validation, clearing the other defaults, the base
        /// row, then recipients and date filters; the children are saved only after the report row
        /// succeeds.
        /// </summary>
        public override bool _Save()
        {
            if (_BackgroundWorker != null && _BackgroundWorker.CancellationPending)
            {
                return false;
            }

            bool llValidado = this._Validar();
            if (llValidado)
            {
                // Keeps one default per screen, company, group and user: the other reports lose
                // their PREDET flag before this row is written.
                if (_Predet)
                    DB.SQLExec("UPDATE " + DB.SQLDatabase("INFORAUT", "IAOPCFORM") + " SET predet = " + DB.SQLFalse()
                        + " WHERE sage50 = " + DB.SQLTrue() + " AND pantalla = " + DB.SQLString(Pantalla)
                        + " AND empresa = " + DB.SQLString(Empresa) + " AND grupo = " + DB.SQLString(Grupo)
                        + " AND usuario = " + DB.SQLString(Usuario._This._Codigo));
                // ASI takes the padded code before the row is written.
                this.Asi = _Codigo;

                llValidado = base._Save();
                if (llValidado)
                {
                    this._TRelDestinatarios._Save();
                    this._TRelFiltrosFechas._Save();
                }
            }
            return llValidado;
        }

        /// <summary>
        /// Writes only the status code through the base save, skipping this class's validation and
        /// child saves, and does nothing when the row does not exist yet.
        /// </summary>
        public bool _GuardarEstado(int tnEstado = 0)
        {
            bool llCorrecto = false;
            if (this._Existe_Registro())
            {
                ewMante._EstadosMantenimiento lnEstado;
                lnEstado = this._Estado;
                this._Estado = ewMante._EstadosMantenimiento.EditandoRegistro;
                this.Correcto = tnEstado;
                llCorrecto = base._Save();
                this._Estado = lnEstado;
            }
            return llCorrecto;
        }

        /// <summary>
        /// The children and the run log are removed only after the report row is deleted; log rows
        /// are matched by code alone.
        /// </summary>
        public override bool _Delete()
        {
            bool llValidado = base._Delete();
            if (llValidado)
            {
                _TRelDestinatarios._Delete();
                _TRelFiltrosFechas._Delete();
                DB.SQLExec(" DELETE FROM " + DB.SQLDatabase("INFORAUT", "IAREGISTRO") + " WHERE asi = " + DB.SQLString(Asi));
            }

            return llValidado;
        }


        /// <summary>
        /// Trims the code, then right-aligns it to 20 characters: "  42" becomes 18 spaces followed
        /// by "42", and a code longer than 20 characters stays as it is.
        /// </summary>
        private string Format_Codigo(string codigo)
        {
            int lcLength = 20;
            codigo = codigo.Trim().PadLeft(lcLength);
            return codigo;
        }

        /// <summary>
        /// A blank name is refused, and so is a name already stored for a report with a non-blank
        /// code and the Sage50 flag in the same screen, company, group and user.
        /// </summary>
        private bool _ValidarNombre(string tcNombre)
        {
            string lcMensaje = string.Empty;
            if (string.IsNullOrWhiteSpace(tcNombre))
            {
                lcMensaje = "Es obligatorio cumplimentar el campo nombre.";
            }
            else
            {
                DataTable loData = new DataTable();
                if (DB.SQLExec("SELECT asi FROM " + DB.SQLDatabase("INFORAUT", "IAOPCFORM") + " WHERE sage50 = " +
                               DB.SQLTrue() + " AND pantalla = " + DB.SQLString(Pantalla) + " AND empresa = " +
                               DB.SQLString(Empresa) + " AND ASI <> '' " + " AND grupo = " + DB.SQLString(Grupo) +
                               " AND usuario = " + DB.SQLString(Usuario._This._Codigo) + " AND definicion = " +
                               DB.SQLString(tcNombre), ref loData) && loData.Rows.Count > 0)
                    lcMensaje =
                        "No pueden existir 2 informes configurables con el mismo nombre para la misma pantalla.";
            }

            if (!string.IsNullOrWhiteSpace(lcMensaje))
            {
                base._Error_Message = lcMensaje;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates only while entering or editing, collecting every message, joined by new lines,
        /// into _Error_Message. A deletion passes when the code and the screen are filled; any
        /// other state fails.
        /// </summary>
        private bool _Validar()
        {
            string lcMensaje = string.Empty;
            if (this._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo || this._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                if (string.IsNullOrWhiteSpace(this._Nombre))
                    lcMensaje += (!string.IsNullOrWhiteSpace(lcMensaje) ? Environment.NewLine : "") + "Es obligatorio cumplimentar el campo nombre.";
                if (string.IsNullOrWhiteSpace(this.Pantalla))
                    lcMensaje += (!string.IsNullOrWhiteSpace(lcMensaje) ? Environment.NewLine : "") + "Es obligatorio cumplimentar el campo pantalla.";

                if (Proceso && !_EsProceso)
                {
                    if (string.IsNullOrEmpty(this._Accion))
                    {
                        lcMensaje += (!string.IsNullOrWhiteSpace(lcMensaje) ? Environment.NewLine : "") + "Es obligatorio  especificar la acción a realizar.";
                    }
                }
                // With scheduling enabled, mail reports need both recipients and a subject.
                if (_TareaProgramacion._Habilitado)
                {
                    if (Proceso && !_EsProceso)
                    {
                        if (string.IsNullOrWhiteSpace(_Asunto) && _TRelDestinatarios._Items.Count() > 0)
                            lcMensaje += (!string.IsNullOrWhiteSpace(lcMensaje) ? Environment.NewLine : "") + "Es obligatorio especificar la acción a realizar.";
                    }
                    else
                    {
                        if (_TRelDestinatarios._Items.Count() <= 0)
                            lcMensaje += (!string.IsNullOrWhiteSpace(lcMensaje) ? Environment.NewLine : "") + "Es obligatorio especificar la direcciones de correo electrónico de los destinatarios.";
                        if (string.IsNullOrWhiteSpace(_Asunto))
                            lcMensaje += (!string.IsNullOrWhiteSpace(lcMensaje) ? Environment.NewLine : "") + "Es obligatorio especificar el asunto del email.";
                    }
                }
                // Recipient rows are checked in turn, and checking stops at the first blank or
                // malformed one, so at most one recipient message is added.
                if (_TRelDestinatarios._Items.Count() > 0)
                {

                    foreach (DestinatariosInforme.Destinatario loItem in _TRelDestinatarios)
                    {
                        if (string.IsNullOrWhiteSpace(loItem._Definicion) || string.IsNullOrWhiteSpace(loItem._Email))
                        {
                            lcMensaje += (!string.IsNullOrWhiteSpace(lcMensaje) ? Environment.NewLine : "") + "El campo descripción y el campo email de los destinatario del informe, no se pueden dejar en blanco.";
                            break;
                        }
                        else if (!FUNCTIONS._Validar_Email(loItem._Email))
                        {
                            lcMensaje += (!string.IsNullOrWhiteSpace(lcMensaje) ? Environment.NewLine : "") + "La dirección de correo introducida para uno de los destinatario del informe, no es correcta.";
                            break;
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(lcMensaje))
                {
                    this._Error_Message = lcMensaje;
                    return false;
                }
                return true;
            }
            else if (this._Estado == ewMante._EstadosMantenimiento.Borrado && !string.IsNullOrWhiteSpace(this._Codigo) && !string.IsNullOrWhiteSpace(this.Pantalla))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the config text into this report's row; blank text is not written, and false is
        /// returned.
        /// </summary>
        public bool _SaveFiltrosOpciones(string tcConfiguracion)
        {
            bool llCorrecto = false;
            if (!string.IsNullOrWhiteSpace(tcConfiguracion))
            {
                llCorrecto = DB.SQLExec("UPDATE " + DB.SQLDatabase("INFORAUT", "IAOPCFORM") + " SET  config = " + DB.SQLString(tcConfiguracion) + " WHERE sage50 = " + DB.SQLTrue() + " AND pantalla = " + DB.SQLString(Pantalla) + " AND empresa = " + DB.SQLString(Empresa) + " AND ASI = " + DB.SQLString(Asi) + " AND grupo = " + DB.SQLString(Grupo) + " AND usuario = " + DB.SQLString(Usuario._This._Codigo));
            }
            return llCorrecto;
        }

        /// <summary>
        /// After the base load, rebuilds the schedule task and refreshes any child collections
        /// already built: one with a grid is re-keyed to the new code and reloaded, and one without
        /// a grid is dropped so it is rebuilt on the next access.
        /// </summary>
        public override void _Load()
        {
            base._Load();
            Tarea loTarea = new Tarea();
            loTarea._Configuracion = _Programacion;
            _TareaProgramacion = loTarea;
            if (this._oDestinatarios != null)
            {
                if (this._oDestinatarios._Grid != null)
                {
                    this._oDestinatarios._Claves._Asi._Valor = this._Codigo;
                    this._oDestinatarios._Load();
                }
                else
                {
                    this._oDestinatarios = null;
                }
            }

            if (this._oFiltrosFechas != null)
            {
                if (this._oFiltrosFechas._Grid != null)
                {
                    this._oFiltrosFechas._Claves._Asi._Valor = this._Codigo;
                    this._oFiltrosFechas._Load();
                    // When there are stored date filters, they also become the template in
                    // _FiltrosFechas.
                    DataTable loData2 = _GetFiltrosFecha();
                    if (loData2 != null)
                        this._FiltrosFechas = loData2;
                }
                else
                {
                    this._oFiltrosFechas = null;
                }
            }
        }

        /// <summary>
        /// Reads the stored date filters under the column names _AddFiltrosFecha expects; returns
        /// null when there are none or the query fails.
        /// </summary>
        private DataTable _GetFiltrosFecha()
        {
            DataTable loData = new DataTable();
            if (DB.SQLExec("SELECT objeto, descrip as descripcion, valor_ini as valorinicial, des_ini as valorinicialadd, obj_ini as valorinicialdefecto,  valor_fin as valorfinal, des_fin as valorfinaladd, obj_fin as valorfinaldefecto, tipo_ini as valorinicialtipo, tipo_fin as valorfinaltipo FROM " + DB.SQLDatabase("INFORAUT", "IAFECHA") + " WHERE pantalla = " + DB.SQLString(Pantalla) + " AND empresa = " + DB.SQLString(Empresa) + " AND ASI = " + DB.SQLString(Asi) + " AND grupo = " + DB.SQLString(Grupo) + " AND usuario = " + DB.SQLString(User), ref loData) && loData.Rows.Count > 0)
            {
                return loData;
            }
            return null;
        }

        /// <summary>
        /// Reads this report's config text for the current user and splits it; returns false when
        /// there is no row or the text cannot be split.
        /// </summary>
        public bool _LoadFiltrosOpciones(ref string tcFiltros, ref string tcOpciones, ref string tcDivisa, ref bool tlAplicarIva)
        {
            DataTable loData = new DataTable();
            return (DB.SQLExec("SELECT config FROM " + DB.SQLDatabase("INFORAUT", "IAOPCFORM") + " WHERE sage50 = " + DB.SQLTrue() + " AND pantalla = " + DB.SQLString(Pantalla) + " AND empresa = " + DB.SQLString(Empresa) + " AND ASI = " + DB.SQLString(Asi) + " AND grupo = " + DB.SQLString(Grupo) + " AND usuario = " + DB.SQLString(Usuario._This._Codigo), ref loData) && loData.Rows.Count > 0 && this._ParseFiltrosOpciones(Convert.ToString(loData.Rows[0]["config"]), ref tcFiltros, ref tcOpciones, ref tcDivisa, ref tlAplicarIva));
        }

        /// <summary>
        /// Splits the config text on "||" into filters, options, currency and VAT flag; each part
        /// after the options is optional. Example: "F||O||D||True" gives filters "F", options "O",
        /// currency "D" and VAT true, while "F||O" leaves currency and VAT unchanged. A separator
        /// at position 0, meaning an empty filter part, makes the split fail.
        /// </summary>
        public bool _ParseFiltrosOpciones(string tcConfig, ref string tcFiltros, ref string tcOpciones, ref string tcDivisa, ref bool tlAplicarIva)
        {
            if (!string.IsNullOrWhiteSpace(tcConfig) && tcConfig.IndexOf("||") > 0)
            {
                tcFiltros = tcConfig.Substring(0, tcConfig.IndexOf("||"));
                tcOpciones = tcConfig.Substring(tcConfig.IndexOf("||") + 2);
                //comprobar si existe divisa
                if (tcOpciones.IndexOf("||") > 0)
                {
                    tcDivisa = tcOpciones.Substring(tcOpciones.IndexOf("||") + 2);
                    tcOpciones = tcOpciones.Substring(0, tcOpciones.IndexOf("||"));
                }
                //consultar si existe aplicarIVA 
                if (!string.IsNullOrWhiteSpace(tcDivisa) && tcDivisa.IndexOf("||") > 0)
                {
                    tlAplicarIva = Convert.ToBoolean(tcDivisa.Substring(tcDivisa.IndexOf("||") + 2));
                    tcDivisa = tcDivisa.Substring(0, tcDivisa.IndexOf("||"));
                }
                return true;
            }
            return false;
        }
    }
}
