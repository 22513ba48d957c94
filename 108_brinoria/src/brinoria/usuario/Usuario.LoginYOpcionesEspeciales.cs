/*
 * Handles a user's login, special options, screen access, saved report settings and password
 * changes. Each special option goes through _OpcespCons, which asks DataAccess for the option's
 * rows and drops every row whose condition or checksum fails. _Opcesp, _TryGetOpcesp and
 * _OpcespExiste then read the first row left, and the permission properties cache those answers.
 * _Acceso combines licence state, the ACCESOS table and read-only overrides. The login and
 * password dialogs end by reloading and saving the user, or by copying the password to other group
 * databases. Every lookup trims and uses _Codigo, so the code must be set first.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using brinoria.usuario.DataAccess;
using brinoria.usuario.Forms;
using CallaBex.S50.TalteTix.Negocio;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace brinoria.usuario
{
    /// <summary>
    /// Usuario.cs
    /// EWMantenimiento 'Usuarios' (Lógica de negocio)
    /// </summary>
    public partial class Usuario : ewMante, IManteEntidadComunicados, IUsuario
    {
        // Data Access Layer
        protected IUsuarioDA DataAccess = DependencyInjector.Instance.Retrieve<IUsuarioDA>();

        /// <summary>
        /// Read once, when the object is built, from the global variable wl_sage50; it is false
        /// when the variable is absent.
        /// </summary>
        private readonly bool _lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50", false));
        private Criptografia _oCifrado = new Criptografia();
        private readonly string _cClaveCifrado = "<ENCRYPTION_KEY_PLACEHOLDER>";
        /// <summary>
        /// Readonly, but given its real value in the main constructor: the CONNECT table in the
        /// database named by wc_ComunesPripal, or in COMUNES when that variable is blank.
        /// </summary>
        private readonly string _cTablaConnect = ""; //Indica en que BBDD y tabla se encuentran los usuarios en modo trial
        private readonly string _cOpespGestionUsuarioso = "0049"; //Opcion especial que indica si un Usuario es usuracio de Gestion externa(SAGEX50)
        public string _MsgErrorAcceso = string.Empty;  //Almacenance mensajes de error en caso de que no se pueda logar

        /// <summary>
        /// Usuario integrador
        /// </summary>
        public string _UsuarioBase = "";

        #region Opciones Especiales Usuario
        /// <summary>
        /// Computed on first read and cached in the nullable backing field, so the option is
        /// queried at most once for each instance. The result is the negation of _Opcesp: an active
        /// option 0021 denies the change. A row with valor true gives false here. For the
        /// supervisor, _Opcesp returns false for 0021, because it is not in OpcEspPositivos, so
        /// this gives true.
        /// </summary>
        [DefaultValue(typeof(bool?), null)]
        public bool _Modificar_Linea_Pedido_Planificada
        {
            [ExcludeFromCodeCoverage]
            get
            {
                if (!_lModificar_Linea_Pedido_Planificada.HasValue)
                    _lModificar_Linea_Pedido_Planificada = !_Opcesp("0021"); //Permiso para modificar pedidos planificados
                return (bool)_lModificar_Linea_Pedido_Planificada;
            }
        }

        /// <summary>
        /// Same lazy, inverted pattern as _Modificar_Linea_Pedido_Planificada, keyed on option
        /// 0020.
        /// </summary>
        [DefaultValue(typeof(bool?), null)]
        public bool _Modificar_Precios_Dtos
        {
            [ExcludeFromCodeCoverage]
            get
            {
                if (!_lModificar_Precios_Dtos.HasValue)
                    _lModificar_Precios_Dtos = !_Opcesp("0020"); //Permiso para modificar precios y descuentos en documentos
                return (bool)_lModificar_Precios_Dtos;
            }
        }

        /// <summary>
        /// Same lazy, inverted pattern, keyed on option 0044.
        /// </summary>
        [DefaultValue(typeof(bool?), null)]
        public bool _ModificarCamposAdicionalesCliente
        {
            [ExcludeFromCodeCoverage]
            get
            {
                if (!_lModificarCamposAdicionalesCliente.HasValue)
                    _lModificarCamposAdicionalesCliente = !_Opcesp("0044"); //Permiso para modificar campos adicionales cliente
                return (bool)_lModificarCamposAdicionalesCliente;
            }
        }

        /// <summary>
        /// Not inverted, and built on _TryGetOpcesp instead of _Opcesp. The stored value is used
        /// only when a valid row exists. A non-supervisor with no surviving row for 5003 falls into
        /// the else branch and gets true. The supervisor gets true because 5003 is in
        /// OpcEspPositivos.
        /// </summary>
        [DefaultValue(typeof(bool?), null)]
        public bool _AccesoAlEscritorioBase
        {
            [ExcludeFromCodeCoverage]
            get
            {
                if (!_lAccesoAlEscritorioBase.HasValue)
                {
                    if (_TryGetOpcesp("5003", out bool tlValorOpcEsp))
                    {
                        _lAccesoAlEscritorioBase = tlValorOpcEsp;
                    }
                    else
                    {
                        //Si en la variable no viene el opcesp rellenamos a Si
                        _lAccesoAlEscritorioBase = true; //Permiso acceder a escritorio base de la empresa
                    }
                }
                return (bool)_lAccesoAlEscritorioBase;
            }
        }

        /// <summary>
        /// Same lazy, inverted pattern, keyed on option 0045.
        /// </summary>
        [DefaultValue(typeof(bool?), null)]
        public bool _ModificarInfFacturacionCliente
        {
            [ExcludeFromCodeCoverage]
            get
            {
                if (!_lModificarInfFacturacionCliente.HasValue)
                    _lModificarInfFacturacionCliente = !_Opcesp("0045"); //Permiso para modificar la información de facturación del cliente
                return (bool)_lModificarInfFacturacionCliente;
            }
        }

        /// <summary>
        /// Same lazy, inverted pattern, keyed on option 0046. The backing field keeps its own
        /// spelling.
        /// </summary>
        [DefaultValue(typeof(bool?), null)]
        public bool _ModificarDescuentosCliente
        {
            [ExcludeFromCodeCoverage]
            get
            {
                if (!_lModificarDecuentosCliente.HasValue)
                    _lModificarDecuentosCliente = !_Opcesp("0046"); //Permiso para modificar comisión y descuento por línea del cliente
                return (bool)_lModificarDecuentosCliente;
            }
        }
        #endregion

        /// <summary>
        /// Se usa en Hestion
        /// </summary>
        private readonly string _cTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal_server"));

        public string _EmpresaBase = "";
        public string _GrupoCambiadoEnFrmLogin = "";

        /// <summary>
        /// Option codes that count as granted when no row at all was found for a non-supervisor, in
        /// _Opcesp only. The supervisor is granted them in both _Opcesp and _TryGetOpcesp. Any
        /// other code is false for the supervisor.
        /// </summary>
        private List<string> OpcEspPositivos =
            new List<string>() { "0055", "0057", "0083", "5003" };

        /// <summary>
        /// Main constructor; every other constructor chains here before running its own body. It
        /// fixes the key column, database, table and screen, and sets the maintenance form type.
        /// The browser filter keeps only rows where visible equals the data layer's SQL true
        /// literal. Navegacion gets the same filter, so navigation and browsing agree.
        /// </summary>
        public Usuario(IUsuarioDA usuarioDA) : base(usuarioDA)
        {
            DataAccess = usuarioDA;
            _Clave = "codigo";
            _DataBase = "comunes";
            _Tabla = "usuarios";

            _Pantalla = "USUARIOS";
            _FormManteBaseType = typeof(frmUsuarioMante);
            //Se quitan los usuarios del Sage System de 50 base (Sage System y ..).
            _Browser_Condicion = "visible   = " + DataAccess?.SQLTrue();
            Navegacion._Condicion = _Browser_Condicion; //PREV: wp_browser_extra


            // Only when running as the executable does the code default to the global wc_usuario.
            // Otherwise _Codigo keeps whatever value it had before.
            if (EW_GLOBAL._EsEjecutable)
            {
                _Codigo = EW_GLOBAL._GetVariable("wc_usuario").ToString().Trim();
            }

            // A non-blank wc_ComunesPripal goes through SQLDatabaseReal and is used as is.
            // Otherwise the logical COMUNES database name is resolved.
            var wc_comunespripal = Convert.ToString(EW_GLOBAL._GetVariable("wc_ComunesPripal"));
            if (!string.IsNullOrWhiteSpace(wc_comunespripal))
            {
                _cTablaConnect = DataAccess?.SQLDatabaseReal(wc_comunespripal, "CONNECT");
            }
            else
            {
                _cTablaConnect = DataAccess?.SQLDatabase("COMUNES", "CONNECT");
            }
        }


        /// <summary>
        /// Resolves the data layer from the injector and then records the static flag. The chained
        /// constructor has already set _Codigo from wc_usuario when running as the executable.
        /// </summary>
        public Usuario(bool tbStatica = false) : this(DependencyInjector.Instance.Retrieve<IUsuarioDA>())
        {
            _bStatica = tbStatica;
        }
        /// <summary>
        /// Runs after the main constructor, so the explicit code replaces any value taken from
        /// wc_usuario. Passing "" leaves the code empty.
        /// </summary>
        public Usuario(string tcUsuario) : this(DependencyInjector.Instance.Retrieve<IUsuarioDA>())
        {
            _Codigo = tcUsuario;
        }

        public Usuario(string usuario, IUsuarioDA usuarioDA) : this(usuarioDA)
        {
            _Codigo = usuario;
        }

        /// <summary>
        /// Chains through the code and data-layer constructor, then keeps the supplied business
        /// object in _osxpUsuarioBU.
        /// </summary>
        public Usuario(string usuario, IUsuarioDA usuarioDA, ISXPUsuarioBU sxpUsuarioBU) : this(usuario, usuarioDA)
        {
            this._osxpUsuarioBU = sxpUsuarioBU;
        }

        // bCargarAplicacionConfig: the user is one of the program's own (SAGESYSTEM, not visible),
        // so it is loaded ignoring the visible filter.
        public Usuario(string tcUsuario, bool bCargarAplicacionConfig) : this(DependencyInjector.Instance.Retrieve<IUsuarioDA>())
        {
            // The flag is assigned before _Codigo, in the same order as the other constructors
            // that set a code after chaining.
            _bIgnorarVisible = bCargarAplicacionConfig;
            _Codigo = tcUsuario;
        }

        /// <summary>
        /// All four outputs start as empty strings, so callers get empty values when the data layer
        /// returns null or no rows. Only the first row is read, and each field is trimmed. The
        /// table is handed to the dispose helper on both paths.
        /// </summary>
        public void _GetUsuarioAdminCtaServiciosCloud(out string codigo, out string nombre, out string email, out string emailCuentaSage)
        {
            codigo = string.Empty;
            nombre = string.Empty;
            email = string.Empty;
            emailCuentaSage = string.Empty;
            DataTable rsUsuario = DataAccess.GetUsuarioAdminCtaServiciosCloud();
            if (rsUsuario != null && rsUsuario.Rows.Count > 0)
            {
                codigo = Convert.ToString(rsUsuario.Rows[0]["codigo"]).Trim();
                nombre = Convert.ToString(rsUsuario.Rows[0]["nombre"]).Trim();
                email = Convert.ToString(rsUsuario.Rows[0]["mail"]).Trim();
                emailCuentaSage = Convert.ToString(rsUsuario.Rows[0]["emailctasage"]).Trim();
            }
            FUNCTIONS._DisposeDatatable(rsUsuario);
        }

        /// <summary>
        /// Obtiene si el usuario tiene activa una opción. El usuario "SUPERVISOR" tiene todas
        /// las opciones de forma implícita
        /// </summary>
        /// <param name="tcCodigo"> Código de la opción especial</param>
        /// <returns></returns>
        public bool _Opcesp(string tcCodigo)
        {
            // Works out the result case by case. A blank option code gives false. A non-supervisor
            // gets the valor of the first valid row when one survives. When the query found no
            // rows at all, the user gets true only for codes in OpcEspPositivos. When rows existed
            // but all failed validation, the user gets false, even for positive codes. For the
            // supervisor, no query runs and only positive codes are true. For example, 5003 with
            // no rows gives true, but 5003 whose only row fails the checksum gives false.
            bool result = false;
            var codigoUsuario = _Codigo.Trim();
            if (string.IsNullOrWhiteSpace(tcCodigo))
                return result;

            if (codigoUsuario != _CodigoUsuarioSupervisor)
            {
                DataTable loRs = new DataTable();

                bool optSpecFound = _OpcespCons(tcCodigo, ref loRs);
                if (optSpecFound && loRs.Rows.Count > 0)
                {
                    result = Convert.ToBoolean(loRs.Rows[0]["valor"]);
                }
                else if (!optSpecFound && OpcEspPositivos.Contains(tcCodigo))
                {
                    result = true;
                }

                loRs = null;
            }
            else if (OpcEspPositivos.Contains(tcCodigo))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Obtiene el valor opcional de una opcion especial del usuario, true si existe,false si no.
        /// El usuario "SUPERVISOR" no da valor a la opcion especial.
        /// </summary>
        /// <param name="tcCodigo">Código de la opción especial</param>
        /// <param name="tlValorOpcEsp"></param>
        /// <returns></returns>
        public bool _TryGetOpcesp(string tcCodigo, out bool tlValorOpcEsp)
        {
            // The return value says whether a value could be determined, and tlValorOpcEsp carries
            // that value. A non-supervisor returns true only when a row survives validation, and
            // the value comes from that row's valor. The supervisor always returns true, with the
            // value true only for positive codes. A blank code returns false with the value false.
            tlValorOpcEsp = false;
            bool rslt = false;
            var codigousu = _Codigo.Trim();
            if (string.IsNullOrWhiteSpace(tcCodigo))
                return rslt;

            if (codigousu != _CodigoUsuarioSupervisor)
            {
                DataTable dtOpcespers = new DataTable();

                if (_OpcespCons(tcCodigo, ref dtOpcespers) && dtOpcespers.Rows.Count > 0)
                {
                    rslt = true;
                    tlValorOpcEsp = Convert.ToBoolean(dtOpcespers.Rows[0]["valor"]);
                }

                dtOpcespers = null;
            }
            else
            {
                if (OpcEspPositivos.Contains(tcCodigo))
                {
                    tlValorOpcEsp = true;
                }
                rslt = true;
            }

            return rslt;
        }

        /// <summary>
        /// True only for a non-supervisor with at least one row that passes validation, whatever
        /// its valor is. The supervisor and blank codes always give false.
        /// </summary>
        public bool _OpcespExiste(string tcCodigo)
        {
            var codigousu = _Codigo.Trim();

            if (!string.IsNullOrWhiteSpace(tcCodigo) && codigousu != _CodigoUsuarioSupervisor)
            {
                DataTable dtOpcespers = new DataTable();

                if (_OpcespCons(tcCodigo, ref dtOpcespers) && dtOpcespers.Rows.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Método privado. Comprueba los opcesps implícitos.
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <param name="toDataTable"></param>
        /// <returns></returns>
        private bool _OpcespCons(string tcCodigo, ref DataTable toDataTable)
        {
            // Returns true whenever the data layer returned at least one row, even if every row is
            // later removed. Callers must therefore also check Rows.Count. A row is kept only when
            // its condicion evaluates true and its checksum matches the trimmed opcesp and
            // condicion. Deleted rows are dropped by AcceptChanges, so afterwards Rows[0] is the
            // first row that passed both checks.
            var codigousu = _Codigo.Trim();
            if (string.IsNullOrWhiteSpace(tcCodigo))
                return false;

            toDataTable = DataAccess.GetOpcEsp(codigousu, tcCodigo);

            if (toDataTable == null || toDataTable.Rows.Count == 0)
                return false;

            for (int i = 0; i < toDataTable.Rows.Count; i++)
            {
                DataRow lrRow = toDataTable.Rows[i];
                bool tlRespetarOpciones = true;

                if (!FUNCTIONS._EvaluarCondicionFinal(Convert.ToString(lrRow["condicion"]), tlRespetarOpciones, "")
                    || !Criptografia.ChecksumValidoOpcion(Convert.ToString(lrRow["opcesp"]).Trim(), Convert.ToString(lrRow["condicion"]).Trim(), Convert.ToString(lrRow["checksum"])))
                {
                    lrRow.Delete();
                }
            }

            toDataTable.AcceptChanges();

            return true;
        }

        /// <summary>
        /// Checks run in a fixed order. A non-executable run or a licence grace period grants full
        /// access. An expired or outdated licence, or a screen blocked by subscription, gives
        /// BajaSuscripcion. The supervisor, the system user under _lSageSystem64, or a blank screen
        /// name get full access. Otherwise the ACCESOS row for the company group, user and module
        /// decides. Last, full access can be lowered to read-only.
        /// </summary>
        public _TiposAccesosPantalla _Acceso(string tcNombrePantalla, bool tbIgnorarTorbetro = false)
        {

            var tccodigogrupo = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            var codigousu = _Codigo.Trim();
            string tccodigopantalla = tcNombrePantalla.ToUpper().Trim();
            var TiposAccesosPantalla = _TiposAccesosPantalla.Denegado;

            if (!EW_GLOBAL._EsEjecutable || LICENCIAS._LicenciaCarenciaVigente)
                return _TiposAccesosPantalla.Completo;

            //Comprobamos licencia caducada.
            if (LICENCIAS._LicenciaCaducada
                || LICENCIAS._LicenciaNoActualizada)
            {
                return _TiposAccesosPantalla.BajaSuscripcion;
            }
            //Licencias Acceso Restringido
            else if (LICENCIAS._BajaSuscripcionForm(tccodigopantalla))
            {
                return _TiposAccesosPantalla.BajaSuscripcion;
            }

            // The lookup result stays Denegado if the query fails. In that case, when wl_prueva is
            // true, a message box shows the user, company and module.
            DataTable rsTest = new DataTable();
            if (codigousu == "SUPERVISOR" || (codigousu == "SAGESYSTEM" && EW_GLOBAL._lSageSystem64) || string.IsNullOrWhiteSpace(tccodigopantalla))
            {
                TiposAccesosPantalla = _TiposAccesosPantalla.Completo;
            }
            else
            {
                rsTest = new DataTable();
                var lSqlExec = DB.SQLExec(" SELECT nivel FROM " + DB.SQLDatabase("GESTION", "ACCESOS")
                                            + " WHERE empresa = " + DB.SQLString(tccodigogrupo) + " AND usuario = " + DB.SQLString(codigousu, 15)
                                            + " AND modulo = " + DB.SQLString(tccodigopantalla, 12) + " ", ref rsTest);
                if (lSqlExec)
                {
                    if (rsTest.Rows.Count == 0)
                    {
                        // No ACCESOS row: a screen that has no name in MODULOS is not under access
                        // control and gets full access. A registered screen without a row is
                        // denied.
                        if (string.IsNullOrWhiteSpace(DB.SQLValor("MODULOS", "NOMBRE", tccodigopantalla.ToUpper().Trim(), "NOMBRE", "GESTION").ToString()))
                        {
                            TiposAccesosPantalla = _TiposAccesosPantalla.Completo;
                        }
                        else
                        {
                            TiposAccesosPantalla = _TiposAccesosPantalla.Denegado;
                        }
                    }
                    else
                    {
                        // nivel is converted to int and parsed as a numeric string, so the level
                        // maps by its number. For example, 2 becomes "2", the enum member whose
                        // value is 2.
                        TiposAccesosPantalla = (_TiposAccesosPantalla)Enum.Parse(typeof(_TiposAccesosPantalla), Convert.ToInt32(rsTest.Rows[0]["nivel"]).ToString());
                    }
                }
                rsTest = null;
                //Para depurar el control de acceso de las pantallas
                if (!lSqlExec && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")))
                {
                    FUNCTIONS._MessageBox(
                        "USUARIO: " + codigousu + Environment.NewLine +
                        "EMPRESA: " + tccodigogrupo + Environment.NewLine +
                        "MODULO: " + tccodigopantalla, "Control de acceso",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            //TORBETRO
            if (TiposAccesosPantalla == _TiposAccesosPantalla.Completo && !tbIgnorarTorbetro)
            {
                // Runs only for full access and only when tbIgnorarTorbetro is false. The torbetro
                // flag 1 makes the screen read-only. In demo mode, the group and user screens
                // listed below are also read-only.
                if (EW_GLOBAL._GetFomsTorbetro(tccodigopantalla) == 1)
                {
                    return _TiposAccesosPantalla.SoloLectura;
                }

                if (tcNombrePantalla == "GRUPOSEMP" || tcNombrePantalla == "USUARIOS" || tcNombrePantalla == "CENTRO_USUARIOS" ||
                    tcNombrePantalla == "UNI_USUARIOS" || tcNombrePantalla == "WZRD_NEW_USER")
                {
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")))
                    {
                        return _TiposAccesosPantalla.SoloLectura;
                    }
                }
            }

            return TiposAccesosPantalla;
        }

        /// <summary>
        /// The 3 is only the initial capacity; a Queue grows past it, so any limit on kept
        /// passwords depends on the code that enqueues.
        /// </summary>
        private Queue<string> _oOldPasswords = new Queue<string>(3);


        /// <summary>
        /// Metodo Clone de los datos
        /// </summary>
        public virtual Usuario _Clonar()
        {
            // The copy is built through the parameterless constructor and then has its key, code,
            // database, table and field list copied over. _Load is called only after all of these
            // are set.
            Usuario loNewCls = new Usuario();

            loNewCls.Navegacion = Navegacion;

            loNewCls._Clave = _Clave;
            loNewCls._Codigo = _Codigo;
            loNewCls._DataBase = _DataBase;
            loNewCls._lTodos = _lTodos;
            loNewCls._Tabla = _Tabla;
            loNewCls._lisCampos = _lisCampos;

            loNewCls._Load();
            return loNewCls;
        }

        private string EmailCuentaSage = "";

        /// <summary>
        /// Metodo para guardar la impresion del report de la opcion del CR9(Inform)
        /// </summary>
        /// <param name="tcNombreReport"></param>
        /// <param name="tnTipo"></param>
        /// <param name="tcNombreFichero"></param>
        /// <param name="tcNombreImpresora"></param>
        /// <returns>Booleano</returns>
        public virtual bool SageReportSave(string tcNombreReport, short tnTipo, string tcNombreFichero, string tcNombreImpresora)
        {
            // Upsert keyed by user and report name: UPDATE when a row exists, otherwise INSERT. A
            // failed SELECT also leads to INSERT. FECHA always comes from the server's
            // CURRENT_TIMESTAMP. The result is that of the final write.
            DataTable loRs = new DataTable();

            var SQLExec = string.Format("SELECT * FROM {0} WHERE USUARIO = {1} AND REPORT = {2} ",
                                         DB.SQLDatabase("COMUNES", "SAGEREPORTS"),
                                         DB.SQLString(_Codigo), DB.SQLString(tcNombreReport));

            if (DB.SQLExec(SQLExec, ref loRs) && loRs.Rows.Count > 0)
            {
                SQLExec = string.Format(" UPDATE {0} SET TIPO = {1}, FICHERO = {2} , FECHA = CURRENT_TIMESTAMP , IMPRESORA = {3} WHERE USUARIO = {4} AND REPORT = {5}",
                                             DB.SQLDatabase("COMUNES", "SAGEREPORTS"), tnTipo, DB.SQLString(tcNombreFichero), DB.SQLString(tcNombreImpresora), DB.SQLString(_Codigo), DB.SQLString(tcNombreReport));
            }
            else
            {
                SQLExec = string.Format(" INSERT INTO  {0} (TIPO, FICHERO, FECHA, IMPRESORA, USUARIO, REPORT)  VALUES ({1},{2},CURRENT_TIMESTAMP,{3}, {4}, {5});",
                                         DB.SQLDatabase("COMUNES", "SAGEREPORTS"), tnTipo, DB.SQLString(tcNombreFichero), DB.SQLString(tcNombreImpresora), DB.SQLString(_Codigo), DB.SQLString(tcNombreReport));
            }

            return DB.SQLExec(SQLExec);
        }

        /// <summary>
        /// Metodo para guardar la impresion del report de cada tipo de documento por idioma que tenia
        /// el cliente o la delegacion la opcion del CR9(Inform)
        /// </summary>
        /// <param name="tcNombreReport"></param>
        /// <param name="tnTipo"></param>
        /// <param name="tcNombreFichero"></param>
        /// <param name="tcNombreImpresora"></param>
        /// <returns>Booleano</returns>
        public virtual bool SageReportSaveByTemplate(int tnTipoDoc, string tcNombreReport, short tnTipo, string tcNombreFichero,
                                                    string tcNombreImpresora, string tcIdioma, int tnTemplate)
        {
            // Same as the database-aware overload, with the database fixed to COMUNES.
            return SageReportSaveByTemplate("COMUNES", tnTipoDoc, tcNombreReport, tnTipo, tcNombreFichero, tcNombreImpresora, tcIdioma, tnTemplate);
        }


        /// <summary>
        /// Upsert keyed by user, document type, language, template id and the company group from
        /// wc_empresa. A document type of zero or less returns false without touching the database.
        /// The UPDATE leaves REPORT as it is; only the INSERT writes it.
        /// </summary>
        public virtual bool SageReportSaveByTemplate(string tcDataBase, int tnTipoDoc, string tcNombreReport, short tnTipo, string tcNombreFichero,
                                                   string tcNombreImpresora, string tcIdioma, int tnTemplate)
        {
            string SQLExec;

            DataTable loRs = new DataTable();

            if (tnTipoDoc > 0)
            {
                var codigoGrupo = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                SQLExec = string.Format("SELECT * FROM {0} WHERE USUARIO = {1} AND TIPO_DOC = {2} AND IDIOMA = {3} AND ID_REPLAN = {4} AND EMPRESA = {5}",
                                                        DB.SQLDatabase(tcDataBase, "SAGEREPORTS"), DB.SQLString(_Codigo), tnTipoDoc, DB.SQLString(tcIdioma?.Trim()), tnTemplate, DB.SQLString(codigoGrupo));

                if (DB.SQLExec(SQLExec, ref loRs) && loRs.Rows.Count > 0)
                {

                    SQLExec = string.Format(" UPDATE {0} SET TIPO = {1}, FICHERO = {2}, FECHA = CURRENT_TIMESTAMP , IMPRESORA = {3}" +
                                            "  WHERE USUARIO = {4} AND TIPO_DOC = {5} AND IDIOMA = {6} AND ID_REPLAN = {7} AND EMPRESA = {8} ",
                                             DB.SQLDatabase(tcDataBase, "SAGEREPORTS"), tnTipo, DB.SQLString(tcNombreFichero), DB.SQLString(tcNombreImpresora), DB.SQLString(_Codigo), tnTipoDoc, DB.SQLString(tcIdioma), tnTemplate,
                                                DB.SQLString(codigoGrupo));
                }
                else
                {
                    SQLExec = string.Format(" INSERT INTO  {0} (TIPO, FICHERO, FECHA, IMPRESORA, USUARIO, REPORT, TIPO_DOC, IDIOMA, ID_REPLAN, EMPRESA)" +
                                            "  VALUES ({1},{2},CURRENT_TIMESTAMP,{3}, {4}, {5}, {6}, {7}, {8}, {9});",
                                             DB.SQLDatabase(tcDataBase, "SAGEREPORTS"), tnTipo, DB.SQLString(tcNombreFichero), DB.SQLString(tcNombreImpresora), DB.SQLString(_Codigo), DB.SQLString(tcNombreReport), tnTipoDoc,
                                            DB.SQLString(tcIdioma), tnTemplate, DB.SQLString(codigoGrupo));
                }

                return DB.SQLExec(SQLExec);

            }

            return false;
        }

        /// <summary>
        /// Metodo para cargar la impresion del report de la opcion del CR9(Inform)
        /// </summary>
        public virtual bool SageReportLoad(string tcNombreReport, ref short tnTipo, ref string tcNombreFichero, ref string tcNombreImpresora)

        {
            // Reads the first row for this user and report and fills the ref arguments; with no
            // row, or a failed query, it returns false and leaves them unchanged.
            DataTable loRs = new DataTable();

            string tcSQLExec = " SELECT * FROM " + DB.SQLDatabase("COMUNES", "SAGEREPORTS") + " WHERE "
                 + " USUARIO = " + DB.SQLString(_Codigo) + " AND REPORT = " + DB.SQLString(tcNombreReport) + " ";

            if (DB.SQLExec(tcSQLExec, ref loRs) && loRs.Rows.Count > 0)
            {

                tnTipo = Convert.ToInt16(loRs.Rows[0]["TIPO"]);
                tcNombreFichero = Convert.ToString(loRs.Rows[0]["FICHERO"]).TrimEnd();
                // A stored path whose folder does not exist is cleared, both in the output and in
                // the table, unless it starts with \OneDrive. A bare file name such as report.pdf
                // has an empty directory part, which Directory.Exists treats as missing, so it is
                // cleared too.
                if (!string.IsNullOrWhiteSpace(tcNombreFichero) && !tcNombreFichero.StartsWith("\\OneDrive") && !System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(tcNombreFichero)))
                {
                    tcNombreFichero = "";
                    DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "SAGEREPORTS") + " SET FICHERO = '" + "" + "' WHERE "
                                   + " USUARIO = " + DB.SQLString(_Codigo) + " AND REPORT = " + DB.SQLString(tcNombreReport) + " ");
                }

                // The stored printer is used only when the caller passed a blank one, so a printer
                // chosen by the caller wins.
                if (string.IsNullOrWhiteSpace(tcNombreImpresora))
                {
                    tcNombreImpresora = Convert.ToString(loRs.Rows[0]["IMPRESORA"]);
                }

                return true;

            }

            return false;
        }

        /// <summary>
        /// Metodo para cargar la impresion del report de cada tipo de documento por idioma que tenia
        /// el cliente o la delegacion la opcion del CR9(Inform)
        /// </summary>
        public virtual bool SageReportLoadByTemplate(int tnTipoDoc, ref short tnTipo, ref string tcNombreFichero, ref string tcNombreImpresora,
                                                        ref string tcIdioma, ref int tnTemplate, bool tbCargaInicial = false)
        {
            // Same as the database-aware overload, with the database fixed to COMUNES.
            return SageReportLoadByTemplate("COMUNES", tnTipoDoc, ref tnTipo, ref tcNombreFichero, ref tcNombreImpresora,
                                                        ref tcIdioma, ref tnTemplate, tbCargaInicial);
        }

        /// <summary>
        /// Picks the newest row (ORDER BY FECHA DESC) for this user, company group, document type
        /// and language. tcIdioma is trimmed without a null check, so it must not be null. When
        /// tbCargaInicial is false, the template is filtered on only when tnTemplate is above 0. A
        /// document type of zero or less returns false.
        /// </summary>
        public virtual bool SageReportLoadByTemplate(string tcDataBase, int tnTipoDoc, ref short tnTipo, ref string tcNombreFichero, ref string tcNombreImpresora,
                                                        ref string tcIdioma, ref int tnTemplate, bool tbCargaInicial = false)

        {
            DataTable loRs = new DataTable();
            string SQLExec;
            string gcCodigoGrupoEmpresa;

            if (tnTipoDoc > 0)
            {
                gcCodigoGrupoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                if (tbCargaInicial)
                {

                    // The initial load ignores the template. Here placeholder {4} is the company;
                    // in the other query {4} is the optional ID_REPLAN clause and {5} is the
                    // company.
                    SQLExec = string.Format("SELECT * FROM {0} WHERE USUARIO = {1} AND EMPRESA = {4} AND TIPO_DOC = {2} AND IDIOMA = {3} ORDER BY FECHA DESC " ,
                                                DB.SQLDatabase(tcDataBase, "SAGEREPORTS"), DB.SQLString(_Codigo), tnTipoDoc, DB.SQLString(tcIdioma.Trim()), DB.SQLString(gcCodigoGrupoEmpresa));
                    
                } else
                {
                    SQLExec = string.Format("SELECT * FROM {0} WHERE USUARIO = {1} AND EMPRESA = {5} AND TIPO_DOC = {2} AND IDIOMA = {3} {4} ORDER BY FECHA DESC ",
                                                DB.SQLDatabase(tcDataBase, "SAGEREPORTS"), DB.SQLString(_Codigo), tnTipoDoc, DB.SQLString(tcIdioma.Trim()), tnTemplate > 0 ? $" AND ID_REPLAN = {tnTemplate} " : string.Empty,
                                                        DB.SQLString(gcCodigoGrupoEmpresa));
                }
               
                

                if (DB.SQLExec(SQLExec, ref loRs) && loRs.Rows.Count > 0)
                {
                    tnTipo = Convert.ToInt16(loRs.Rows[0]["TIPO"]);
                    tcNombreFichero = Convert.ToString(loRs.Rows[0]["FICHERO"]);

                    if (string.IsNullOrWhiteSpace(tcNombreImpresora))
                    {
                        tcNombreImpresora = Convert.ToString(loRs.Rows[0]["IMPRESORA"]);
                    }

                    // Language and template are overwritten from the chosen row, so the caller
                    // learns which template matched. This matters most after an initial load,
                    // where the template was not filtered.
                    tcIdioma = Convert.ToString(loRs.Rows[0]["IDIOMA"]).Trim();
                    tnTemplate = Convert.ToInt32(loRs.Rows[0]["ID_REPLAN"]);


                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lanza los asistentes posteriores al login
        /// </summary>
        public void LanzarAsistentePostLogin()
        {
            // Runs the account assistant first and then the add-ons assistant.
            LanzarAsistenteCuentaSagePostLogin();
            LanzarAsistenteAddonsPostLogin();
        }

        /// <summary>
        /// Muestra frmLoginSAGEID o frmLogin
        /// </summary>
        /// <param name="toWindowOwner">Puntero que apunta a la ventana padre modal (Owner)</param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public bool _Show_Login(IWin32Window toWindowOwner = null)
        {
            // The cloud-identity form is used only when cloud id is active, the run is not a demo,
            // the STUDENT subscription check passes and the internet is reachable. Otherwise the
            // fallback frmLogin opens, after a warning whenever the internet check fails. After a
            // successful login, the user is reloaded, stamped and saved. _This is set on every
            // path. Onboarding is evaluated only after a successful login once the global
            // login-finished flag is set.
            bool tlResult = true;

            //Si CloudId esta activo y no es DEMO => lanzamos el frm de autenticacion
            if (FUNCTIONS.CloudIdActivo() && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")) && LICENCIAS._BajaSuscripcion("STUDENT") && FUNCTIONS.InternetOk())
            {
                var frmLogin = new frmLoginSageID(this, toWindowOwner);

                tlResult = frmLogin.ShowDialog(toWindowOwner) == DialogResult.OK;

                //si el login es correcto guardamos que el usuario ha logado con SageID
                if (tlResult)
                {
                    // Keeps whether the identity login went all the way through, as reported by
                    // the form.
                    this._LoggedInWithSageID = frmLogin._LoginSageIDCompleto;
                }
            }
            //Si no esta activo CloudId o es DEMO => lanzamos el frmLogin que existia por defecto
            else
            {
                if (!FUNCTIONS.InternetOk())
                {
                    FUNCTIONS._MessageBox("No hay conexión a Internet" + Environment.NewLine + Environment.NewLine +
                   "Para acceder a Sage 50 debes iniciar sesión con tu usuario y contraseña de seguridad.", "Error de conexión",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                var frmLogin = new frmLogin(this, toWindowOwner) { _LoginFallBack = true };

                tlResult = frmLogin.ShowDialog(toWindowOwner) == DialogResult.OK;
            }

            if (tlResult)
            {
                updateLastLoginUsuario(this);
            }
            _This = this;
            if (tlResult && EW_GLOBAL._lLoginFinalizado)
            {
                SXPOnboardingNcaBU.Instance.EvaluarEscenario();
            }
            return tlResult;
        }

        /// <summary>
        /// Muestra el formulario Login cuando se ha cambiado el grupo de empresas
        /// </summary>
        public bool _ShowLoginCambioGrupoEmpresas(ref string tcEmpresa, ref bool tlrefrescar, IWin32Window toWindowOwner = null)
        {
            // If a visible frmLogin is already open, it is reused: its constructor actions run
            // again with a fresh user, it comes to the front, and the method returns true at once.
            // That path sets tlrefrescar to false and stamps no login. Otherwise a new modal form
            // opens and tlrefrescar is true whatever the result.
            var tlResult = true;
            Usuario user = new Usuario(_Codigo);
            frmLogin frm = frmLoginOpenedAndVisible();

            if (frm == null)
            {
                frm = new frmLogin(user);
                tlResult = frm.ShowDialog(toWindowOwner) == DialogResult.OK;
                tlrefrescar = true;
            }
            else
            {
                tlrefrescar = false;
                frm._LoginInicial = false;
                frm._AccionesConstructor(user);
                frm.BringToFront();
                return true;
            }

            if (tlResult)
            {
                // tcEmpresa takes the form's company only when a different user logged in; the
                // last-login stamp goes to the form's user.
                if (_Codigo != frm._Usuario._Codigo)
                {
                    tcEmpresa = frm._Empresa;
                }

                updateLastLoginUsuario(frm._Usuario);
            }

            return tlResult;

        }

        /// <summary>
        /// Returns the first visible frmLogin in EW_GLOBAL._OpenForms, or null. An exception while
        /// walking the list is logged and also gives null, so the caller opens a new form.
        /// </summary>
        private frmLogin frmLoginOpenedAndVisible()
        {

            frmLogin frmL = null;
            try
            {
                foreach (Form item in EW_GLOBAL._OpenForms)
                {
                    if (item is frmLogin && item.Visible)
                    {
                        frmL = (frmLogin)item;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                frmL = null;
            }
            return frmL;
        }
        /// <summary>
        /// Keeps the code, discards the loaded data, sets _Codigo to empty and back to the same
        /// code, then loads again. updateLastLoginUsuario therefore stamps the login on freshly
        /// loaded data.
        /// </summary>
        private void recargarUsuario(Usuario toUser)
        {
            string lsUser = toUser._Codigo;

            toUser._DescargarDatos();
            toUser._Codigo = "";
            toUser._Codigo = lsUser;

            toUser._Load();
        }

        private void updateLastLoginUsuario(Usuario toUser)
        {
            this.recargarUsuario(toUser);

            // Stamps the current local time and the machine name, then saves the user.
            toUser._Ult_Fecha = DateTime.Now;
            string machinename = System.Environment.MachineName;
            // -1 from _GetMaxLength leaves _Terminal unchanged. Otherwise the length is raised by
            // one before the cut. With a reported length of 15, names of up to 16 characters are
            // kept, and longer ones are cut to their first 16 characters.
            int iColLength = _GetMaxLength("TERMINAL");

            if (iColLength != -1)
            {
                iColLength++;
                toUser._Terminal = machinename.Length < iColLength + 1 ? machinename : machinename.Substring(0, iColLength);
            }


            toUser._Save();
        }


        /// <summary>
        /// Comprobación de que el usuario tiene password ya que este puede estar en blanco.
        /// </summary>
        /// <returns></returns>
        public bool _Verificar_Password()
        {
            // Always returns true. A blank password, or one equal to the literal compared here,
            // shows a notice and opens the reset dialog. The dialog's outcome does not change the
            // return value.
            bool tlResult = true;

            if (string.IsNullOrWhiteSpace(_Password) || _Password == "NEKEMJOA")
            {
                FUNCTIONS._MessageBox($"Por motivos de seguridad debe asignar una clave al usuario " + _Codigo + ". ",
                                                 "Clave usuario", MessageBoxButtons.OK, MessageBoxIcon.Information);
                new frmNuevoUsuario(this, ePasswordOperationsMode.Restablecer)._ShowDialog();
            }
            return tlResult;
        }

        /// <summary>
        /// Método que rellena con la fecha del sistema el campo 'Created' y el campo 'Modified'. Con la fecha indicada en tdFechaCreated(Opcional) 
        /// rellena el campo 'Created' y con la fecha indicada en tdFechaModified(Opcional) rellena el campo 'Modified'.
        /// Este método se ejecuta con el ADMIN al añadir un usuario nuevo al grupo, añadir usuario a un grupo existente,
        /// al añadir un nuevo usuario a un grupo existente o al transferir un grupo.
        /// </summary>
        /// <param name="tdFechaCreated"></param>
        /// <param name="tdFechaModified"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public bool _ActualizarCreatedModifiedEnTodosGrupos(DateTime? tdFechaCreated = null, DateTime? tdFechaModified = null)
        {
            // An empty code returns false without calling the data layer.
            if (string.IsNullOrWhiteSpace(_Codigo))
                return false;

            return DataAccess.ActualizarCreatedModifiedEnTodosGrupos(_Codigo, tdFechaCreated, tdFechaModified);
        }

        /// <summary>
        /// The result reflects only the dialog. On OK, with cloud id active and a unified user, the
        /// new password is copied from the current comunes database to every other group database.
        /// A failed copy is recorded in _Error_Message, not in the return value.
        /// </summary>
        public virtual bool _Show_Establecer_Password()
        {
            var _frmNuevoUsuario = new frmNuevoUsuario(this, ePasswordOperationsMode.Establecer);
            _frmNuevoUsuario._ShowDialog();
            var bolResul = _frmNuevoUsuario.DialogResult.Equals(DialogResult.OK);
            if (bolResul && CloudIdActivo() && EsUnUsuarioUnificado())
            {
                string cDBCOMUNESORIGEN = DB.DbComunes;
                List<string> gruposUsuarioACambiarPassword = GrupoEmpresa._DbComunesRealTodosGrupos();

                RestablecerPasswordMultigrupo(cDBCOMUNESORIGEN, gruposUsuarioACambiarPassword, _Codigo);
            }

            return bolResul;
        }

        /// <summary>
        /// The default "" builds a user with an empty code, because the string constructor
        /// overrides wc_usuario. The multigroup copy uses the reset user's code, not this
        /// instance's.
        /// </summary>
        public virtual bool _Show_Restablecer_Password(string tcCodUsuario = "")
        {
            var loUsuario = new Usuario(tcCodUsuario);

            var _frmNuevoUsuario = new frmNuevoUsuario(loUsuario, ePasswordOperationsMode.Restablecer);
            _frmNuevoUsuario._ShowDialog();
            var bolResul = _frmNuevoUsuario.DialogResult.Equals(DialogResult.OK);

            if (bolResul && CloudIdActivo() && loUsuario.EsUnUsuarioUnificado())
            {
                string cDBCOMUNESORIGEN = DB.DbComunes;
                List<string> gruposUsuarioACambiarPassword = GrupoEmpresa._DbComunesRealTodosGrupos();

                RestablecerPasswordMultigrupo(cDBCOMUNESORIGEN, gruposUsuarioACambiarPassword, loUsuario._Codigo);
            }

            return bolResul;
        }

        /// <summary>
        /// Restablece la contraseña en los grupos de un usuario unificado
        /// </summary>
        /// <param name="toUsuario"></param>
        /// <returns></returns>
        public virtual bool _Show_Restablecer_Password(Usuario toUsuario)
        {
            // Same flow as the code-based overload, but it uses the given instance directly
            // instead of loading one by code.
            var _frmNuevoUsuario = new frmNuevoUsuario(toUsuario, ePasswordOperationsMode.Restablecer);
            _frmNuevoUsuario._ShowDialog();
            var bolResul = _frmNuevoUsuario.DialogResult.Equals(DialogResult.OK);

            if (bolResul && CloudIdActivo() && toUsuario.EsUnUsuarioUnificado())
            {
                string cDBCOMUNESORIGEN = DB.DbComunes;
                List<string> gruposUsuarioACambiarPassword = GrupoEmpresa._DbComunesRealTodosGrupos();

                RestablecerPasswordMultigrupo(cDBCOMUNESORIGEN, gruposUsuarioACambiarPassword, toUsuario._Codigo);
            }

            return bolResul;
        }

        /// <summary>
        /// Actualiza la contraseña del usuario en todos los grupos dónde está dado de alta
        /// </summary>
        /// <param name="comunesOrigen">DB donde se dará de alta la contraseña en tábla oCONEXIO</param>
        /// <param name="lstGrupos">Todos los grupos en los que se encuentra el usuario</param>
        /// <param name="codigoUsuario">Código de usuario que actualizará la contraseña</param>
        /// <returns></returns>
        private bool RestablecerPasswordMultigrupo(string comunesOrigen, List<string> lstGrupos, string codigoUsuario)
        {
            // A blank origin returns false. Except removes the origin and also drops duplicate
            // names, using case-sensitive ordinal equality. For example, {A, B, A, C} with origin
            // A leaves B and C. lstGrupos must not be null. Each remaining group adds its own copy
            // query, and all of them run in one SQLExec call. With nothing left to update, the
            // method returns true.
            if (string.IsNullOrWhiteSpace(comunesOrigen))
                return false;

            IEnumerable<string> lstDBGruposAUpdatear = lstGrupos.Except(new List<string> { comunesOrigen });

            if (lstDBGruposAUpdatear.Any())
            {
                string query = string.Empty;

                foreach (var dbDestino in lstDBGruposAUpdatear)
                {
                    query += GetQueryCopiarPasswordEntreGrupos(comunesOrigen, dbDestino, codigoUsuario);
                }

                // If the combined statement fails, the message is kept in _Error_Message and false
                // is returned.
                if (!DB.SQLExec(query))
                {
                    _Error_Message = "Se ha producido un error actualizando el password en el resto de grupos de empresa";
                    return false;

                }
            }

            return true;

        }
    }
}
