/*
 * Loads the program's shared dictionaries for a company (field masks, field lengths and the global
 * variable dictionary) and, optionally, the variables of a point-of-sale till. It does this
 * through a lazily created singleton whose public static methods forward to private Internal_
 * methods. The two-argument load runs the company load first, then the till load when the
 * data-access object reports the TPV installed, and then stores lot configuration and derived
 * defaults in the global dictionary. Validation failures and caught exceptions set the static
 * error text, optionally show a message box and make the method return false. ReCargarDiccionarios
 * saves a fixed set of global variables, reloads, and writes them back. The two
 * DiccionarioTablaLoader subclasses copy till and billing-configuration values into the global
 * dictionary after the base load.
 */
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using brinoria.interficies.Diccionario;
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.functions.Clases.DiccionariosLoader
{
    /// <summary>
    /// Clase principal que se encarga de cargar todos los diccionarios.
    /// </summary>
    public class DiccionariosLoader
    {
        /// <summary>
        /// Text of the last failure. Both Internal_CargarDiccionarios overloads reset it to empty
        /// at the start, but the till load only overwrites it when something fails, so after a
        /// successful till load it keeps whatever the company load left.
        /// </summary>
        private static string _cMensajeError = string.Empty;
        /// <summary>
        /// Created on the first GetInstance call and never reset by this class, so every static
        /// entry point shares one instance and its loaded flag.
        /// </summary>
        private static DiccionariosLoader _instance = null;
        /// <summary>
        /// Resolved once in the private constructor and used for the company existence check, the
        /// TPV check, delegation lookups, printer lines and the version update.
        /// </summary>
        private readonly IDiccionariosLoaderDA _diccionariosLoaderDA = null;
        private bool _CargadosDiccionarios { get; set; }
        /// <summary>
        /// Reading this creates the singleton if needed, which resolves the data-access dependency,
        /// so a read before any load returns false instead of failing.
        /// </summary>
        public static bool CargadosDiccionarios { get { return DiccionariosLoader.GetInstance()._CargadosDiccionarios; } }


        internal static DiccionariosLoader GetInstance()
        {
            if(_instance == null)
            {
                _instance = new DiccionariosLoader();
            }
            return _instance;
        }

        /// <summary>
        /// This field initializer runs before the constructor body, so the global dictionary is
        /// fetched once and every load writes into that same object.
        /// </summary>
        IDiccionarioGlobal _diccionarioGlobal = DiccionarioFactory.GetDiccionarioGlobal();

        private DiccionariosLoader()
        {
            this._diccionariosLoaderDA = DependencyInjector.Instance.Retrieve<IDiccionariosLoaderDA>();
        }


        /// <summary>
        /// Carga los diccionarios, todas las variables de sistema, de empresa y de caja
        /// </summary>
        /// <param name="tcempresa">Código de la empresa a cargar</param>
        /// <param name="tcCajaTpv">Código del la caja tpv a cargar</param>
        /// <returns>true si ha ido todo OK. false en caso contrario.</returns>
        public static bool CargarDiccionarios(string tcempresa, string tcCajaTpv)
        {
            // The till code may be null or blank: it is normalised to empty before the till load.
            return GetInstance().Internal_CargarDiccionarios(tcempresa, tcCajaTpv);
        }
        /// <summary>
        /// Carga los diccionarios, todas las variables de sistema y de empresa
        /// </summary>
        /// <param name="tcempresa">Código de la empresa a cargar</param>
        /// <returns>true si cue ha ido todo OK. false en caso contrario.</returns>
        public static bool CargarDiccionarios(string tcempresa)
        {
            return GetInstance().Internal_CargarDiccionarios(tcempresa);
        }

        /// <summary>
        /// Carga las variables de caja tpv
        /// </summary>
        /// <param name="tcCajaTpv"></param>
        /// <returns></returns>
        public static bool CargarVarCajaTpv(string tcCajaTpv)
        {
            return GetInstance().Internal_CargarVarCajaTpv(tcCajaTpv);
        }

        /// <summary>
        /// The company load must succeed first, or no till values are touched. When the TPV is
        /// installed, lotOK is replaced by the till result, so the return value reports the till
        /// load and not the earlier company result.
        /// </summary>
        private bool Internal_CargarDiccionarios(string tcempresa, string tcCajaTpv)
        {
            bool lotOK = true;
            _cMensajeError = "";

            lotOK = this.Internal_CargarDiccionarios(tcempresa);
            if (!lotOK)
                return false;

            // Null becomes empty because Internal_CargarVarCajaTpv calls Trim on the code without
            // a null check.
            if (string.IsNullOrWhiteSpace(tcCajaTpv))
                tcCajaTpv = string.Empty;

            // This goes back through the static wrapper to the same singleton instance. When no
            // TPV is installed, lotOK keeps the company-load result and the till variables stay as
            // they were.
            if (this.TPVInstalado())
                lotOK = CargarVarCajaTpv(tcCajaTpv);

            // CARGAMOS LOS LOTES CONFIG
            LotesConfig lotesConfig = new LotesConfig();
            // Runs only after the company dictionaries are loaded. The loaded object is stored
            // under wo_lotesconfig, and wc_defescandallo is then set to "lote" or "escandallo"
            // depending on wl_torbetro.
            lotesConfig._Load();
            this._diccionarioGlobal.SetValue("wo_lotesconfig", lotesConfig);

            // CARGAMOS LA VARIABLE DE DEFECTO DE ESCANDALLOS
            if (Convert.ToBoolean(this._diccionarioGlobal.GetValue("wl_torbetro")))
                this._diccionarioGlobal.SetValue("wc_defescandallo", "lote");
            else
                this._diccionarioGlobal.SetValue("wc_defescandallo", "escandallo");

            // SETVALUENOCHANGE PARA NO FORZAR EL LOAD DEL DICCIONARIO PRINCIPAL
            this._diccionarioGlobal.SetValueNoChange("wo_ControladorDesktop", null);

            // Both flags become true even when the till load returned false; only the returned
            // lotOK reports that failure.
            EW_GLOBAL._Cargados_Diccionarios = true;                                                          ///Variable antigua para pasar entre vfp y csharp
            _CargadosDiccionarios = true;

            return lotOK;
        }

        /// <summary>
        /// Company load. It validates the code, marks the dictionaries as not loaded, clears
        /// _ConsolidaEmp, then loads masks, field lengths and the global dictionary. The &amp;=
        /// operator always evaluates its right side, so all three loaders run even after one fails.
        /// For example, masks false, lengths true and global true give lotOK false, yet the lengths
        /// and global dictionaries are still loaded.
        /// </summary>
        private bool Internal_CargarDiccionarios(string tcempresa)
        {
            bool lotOK = true;
            _cMensajeError = "";

            if (!ValidarParametros(tcempresa))
                return false;

            // Both flags are cleared during the load, so code that reads CargadosDiccionarios in
            // the meantime sees false.
            EW_GLOBAL._Cargados_Diccionarios = false;                                                          ///Variable antigua para pasar entre vfp y csharp
            _CargadosDiccionarios = false;

            // Emptied before the new load, so entries from a previous load are not kept.
            EW_GLOBAL._ConsolidaEmp.Clear();

            lotOK &= this.LoadDiccionarioMascaras(tcempresa);
            lotOK &= LoadDiccionarioLenCampo();
            lotOK &= this.LoadDiccionarioGlobal(tcempresa);

            // Runs after LoadDiccionarioGlobal and outside the try, so an exception from the
            // currency setup reaches the caller instead of becoming a false result.
            EW_GLOBAL._Moneda = FUNCTIONS._InicializarMoneda();
            try
            {
                // Addon company options and table data are initialised only after the global
                // variables exist. Any exception from either call is turned into the error text
                // and a false result.
                CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.AddonsOpcEmp();

                EW_GLOBAL.InicializarDatosTablas();
            }
            catch (Exception error)
            {
                _cMensajeError = "Error en la carga de los diccionarios de variables de empresa.\n\n" + error.Message.Trim();

                if (EW_GLOBAL._lMostrarMensajes)
                    MessageBox.Show(_cMensajeError, "Mensaje de EW_GLOBAL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lotOK = false;
            }

            // The flags are set back to true whatever lotOK is, so they mean the load ran, not
            // that it succeeded.
            EW_GLOBAL._Cargados_Diccionarios = true;                                                          ///Variable antigua para pasar entre vfp y csharp
            _CargadosDiccionarios = true;

            // Guardamos la version del programa
            // Esto se hace porque si solo cargamos los diccionarios de la empresa, al igual que en FUNCTIONS._InicializarMoneda, no se actualiza la versión porque no existe la variable wc_privolia por lo que no puede inicializarse.
            this._diccionariosLoaderDA.SetSage50Version();

            return lotOK;
        }


        /// <summary>
        /// Till load. A code of "NO" in any case and with surrounding spaces, or a blank code,
        /// becomes empty. A missing wc_empresa records an error and sets the result to false, but
        /// loading carries on with a two-space company code. The ConfigERP, Cajas and Terminal
        /// objects are created before the try, so exceptions while building them are not caught
        /// here.
        /// </summary>
        private bool Internal_CargarVarCajaTpv(string tcCajaTpv)
        {
            bool lotOK = true;
            int lnPantalla;
            string lcNombre;
            int lnPos = 0;

            if (tcCajaTpv.Trim().ToUpper() == "NO")
                tcCajaTpv = string.Empty;
            if (string.IsNullOrWhiteSpace(tcCajaTpv))
                tcCajaTpv = string.Empty;

            string empresa;

            // The error is only recorded here; the later steps still run and may overwrite
            // _cMensajeError with another message.
            if (!this._diccionarioGlobal.ContainsKey("wc_empresa"))
            {
                _cMensajeError = "Error en la carga de las variables de configuración de la caja " + tcCajaTpv + ".\n\nNo se encuentra cargada ninguna empresa ...";
                if (EW_GLOBAL._lMostrarMensajes)
                    MessageBox.Show(_cMensajeError, "Mensaje de EW_GLOBAL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lotOK = false;
                empresa = "  ";

            }
            else
            {
                empresa = this._diccionarioGlobal.GetValue("wc_empresa").ToString();
            }

            string lcRetPais;

            //Diccionario Tabla ConfigERP
            IDiccionarioTabla diccionarioTablaConfigERP = DiccionarioTablaFactory.CreateDiccionarioTabla(DiccionarioTablaFactory.KeyDiccionarioTabla.ConfigERP, empresa);
            // ConfigERP is loaded now so that the visibilidadclientes check further down can read
            // it.
            diccionarioTablaConfigERP.LoadData();

            IDiccionarioTablaLoader diccionarioTablaLoader = DiccionarioTablaLoaderFactory.CreateDiccionarioLoader(DiccionarioTablaFactory.KeyDiccionarioTabla.Cajas, tcCajaTpv);
            // The terminal table is keyed by the current wc_terminal global, while the Cajas
            // loader is keyed by the till code.
            IDiccionarioTabla diccionarioTerminalTabla = DiccionarioTablaFactory.CreateDiccionarioTabla(DiccionarioTablaFactory.KeyDiccionarioTabla.Terminal, this._diccionarioGlobal.GetValue("wc_terminal").ToString());

            try
            {
                // wc_cajatpv and wc_delegacion are written before LoadInGlobal. The
                // Internal_LoadInGlobal of DiccionarioTablaCajaLoader reads wc_delegacion, so it
                // sees the delegation for this till.
                this._diccionarioGlobal.SetValue("wc_cajatpv", tcCajaTpv);

                string pcDelegaAbi = this._diccionariosLoaderDA.GetDelegacion(empresa, tcCajaTpv);
                this._diccionarioGlobal.SetValue("wc_delegacion", pcDelegaAbi);

                diccionarioTablaLoader.LoadInGlobal();

                this._diccionarioGlobal.SetValue("wl_ejertpv", false);
                // The till table is taken from the loader after LoadInGlobal, so it holds the
                // loaded till row.
                IDiccionarioTabla diccionarioTablaCaja = diccionarioTablaLoader.DiccionarioTabla;

                //VARIABLES DE TERMINAL PARA CONFIG.TPV
                if (!string.IsNullOrWhiteSpace(diccionarioTerminalTabla.GetValue("codigo").ToString()) &&
                    Convert.ToBoolean(diccionarioTerminalTabla.GetValue("herconftpv")))
                {
                    // Terminal values take precedence when the terminal has a non-blank codigo and
                    // herconftpv is true; otherwise the till's values are used. A blank pdisplay
                    // gives 0, and a non-numeric value throws and ends up in the catch.
                    if (string.IsNullOrWhiteSpace(diccionarioTerminalTabla.GetValue("pdisplay").ToString()))
                        lnPantalla = 0;
                    else
                        lnPantalla = Convert.ToInt32(diccionarioTerminalTabla.GetValue("pdisplay").ToString());
                    if (!string.IsNullOrWhiteSpace(diccionarioTerminalTabla.GetValue("pcaja").ToString()))
                        lnPos = Convert.ToInt32(diccionarioTerminalTabla.GetValue("pcaja").ToString());
                    lcNombre = diccionarioTerminalTabla.GetValue("nompdisp").ToString();
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(diccionarioTablaCaja.GetValue("pdisplay").ToString()))
                        lnPantalla = 0;
                    else
                        lnPantalla = Convert.ToInt32(diccionarioTablaCaja.GetValue("pdisplay").ToString());
                    if (!string.IsNullOrWhiteSpace(diccionarioTablaCaja.GetValue("pcaja").ToString()))
                        lnPos = Convert.ToInt32(diccionarioTablaCaja.GetValue("pcaja").ToString());
                    lcNombre = diccionarioTablaCaja.GetValue("nompdisp").ToString();
                }
                // The display type can come from the terminal or from the till, but the ticket
                // printer value below always comes from the till table.
                this._diccionarioGlobal.SetValue("wn_pdisplay", lnPantalla);

                // lnPos is reused for the ticket printer. For example, ptickets "2" gives
                // wn_ptickets 2, and a blank value gives 0.
                lnPos = 0;
                if (!string.IsNullOrWhiteSpace(diccionarioTablaCaja.GetValue("ptickets").ToString()))
                    lnPos = Convert.ToInt32(diccionarioTablaCaja.GetValue("ptickets").ToString());
                _diccionarioGlobal.SetValue("wn_ptickets", lnPos);

                //VARIABLES DISPLAY
                if (Convert.ToInt32(this._diccionarioGlobal.GetValue("wn_pdisplay")) == 1)

                {
                    //Busca el número de líneas mediante el nombre del LPT
                    lcRetPais = this._diccionariosLoaderDA.GetSaltLinImpresora(lcNombre);
                    // Only when wn_pdisplay is 1 is the display length looked up by printer name.
                    // A blank result gives 0. Any other display type gets 20, so pdisplay 0 gives
                    // wn_lendisplay 20.
                    if (!string.IsNullOrWhiteSpace(lcRetPais))
                        this._diccionarioGlobal.SetValue("wn_lendisplay", Convert.ToInt32(lcRetPais));
                    else
                        this._diccionarioGlobal.SetValue("wn_lendisplay", 0);
                }
                else
                    this._diccionarioGlobal.SetValue("wn_lendisplay", 20);


                // ------ [I] DELEGACIONES DE CLIENTES [I] ------
                this._diccionarioGlobal.SetValue("wc_delegcli", "");
                // Both values are cleared first, so they stay empty unless the client-visibility
                // restriction below applies.
                this._diccionarioGlobal.SetValue("wc_delegcli_list", "");
                // The restriction applies only when ConfigERP holds visibilidadclientes as the
                // exact string "-1" and the till has a delegation. If no delegations come back,
                // both values stay empty.
                if (diccionarioTablaConfigERP.ContainsKey("visibilidadclientes") && diccionarioTablaConfigERP.GetValue("visibilidadclientes").ToString() == "-1" && !string.IsNullOrEmpty(pcDelegaAbi))
                {
                    string lcWhere = string.Empty;
                    DataTable ltDelegaciones = this._diccionariosLoaderDA.GetDelegaciones(empresa, pcDelegaAbi);
                    if (ltDelegaciones != null && ltDelegaciones.Rows.Count > 0)
                    {
                        foreach (DataRow ldrDelega in ltDelegaciones.Rows)
                        {
                            lcWhere += !string.IsNullOrEmpty(lcWhere) ? " OR " : "";
                            // Builds OR-joined terms. If SQLString returned 'A' and 'B' for two
                            // rows, lcWhere would be "DELEGERP = 'A' OR DELEGERP = 'B'".
                            lcWhere += "DELEGERP = " + this._diccionariosLoaderDA.SQLString(ldrDelega["deleg_sec"].ToString());
                        }
                    }
                    ltDelegaciones = null;
                    if (!string.IsNullOrEmpty(lcWhere))
                    {
                        string lcListString = string.Empty;
                        // Turns the OR expression into a list. With the example above, " OR "
                        // becomes " , ", each "DELEGERP = " becomes a space, and the result is "(
                        // 'A' ,  'B')".
                        lcListString = "(" + lcWhere.Replace(" OR ", " , ").Replace("DELEGERP = ", " ") + ")";
                        this._diccionarioGlobal.SetValue("wc_delegcli_list", lcListString);
                    }
                    if (!string.IsNullOrEmpty(lcWhere))
                    {
                        // With the same example, wc_delegcli becomes "(DELEGERP = 'A' OR DELEGERP
                        // = 'B')".
                        lcWhere = "(" + lcWhere + ")";
                    }
                    this._diccionarioGlobal.SetValue("wc_delegcli", lcWhere);
                }
                // ------ [F] DELEGACIONES DE CLIENTES [F] ------
            }
            catch (Exception error)
            {
                // Values written before the exception, such as wc_cajatpv and wc_delegacion, stay
                // in the global dictionary.
                _cMensajeError = "Error en la carga de las variables de configuración de la caja " + tcCajaTpv + ".\n\n" + error.Message.Trim();
                if (EW_GLOBAL._lMostrarMensajes)
                    MessageBox.Show(_cMensajeError, "Mensaje de EW_GLOBAL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lotOK = false;
            }

            return lotOK;
        }

        /// <summary>
        /// Carga los diccionarios globales, los que contienen las variables globales necesarias para 
        /// conectarnos con la base de datos y con el "mundo exterior"
        /// </summary>
        /// <returns></returns>
        private bool LoadDiccionarioGlobal(string empresa)
        {
            // A new DiccionarioGlobalLoader is attached on every load before LoadData, so each
            // reload uses a fresh loader bound to the same global dictionary.
            this._diccionarioGlobal.SetLoader(new DiccionarioGlobalLoader(this._diccionarioGlobal));

            return this._diccionarioGlobal.LoadData(empresa);
        }
        /// <summary>
        /// Carga el diccionario de longitudes de campos.
        /// </summary>
        /// <returns></returns>
        private bool LoadDiccionarioLenCampo()
        {
            // Field lengths take no company code, unlike masks and global variables.
            return DiccionarioFactory.GetDiccionarioLenCampos().LoadData();
        }
        private bool LoadDiccionarioMascaras(string empresa)
        {
            // The mask dictionary is company-specific, so it is cast to DiccionarioMascaras to
            // reach the LoadData overload that takes a company.
            return (DiccionarioFactory.GetDiccionarioMascaras() as DiccionarioMascaras).LoadData(empresa);
        }

        /// <summary>
        /// Valida los parámetros pasados como parámetros.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <returns></returns>
        private bool ValidarParametros(string tcEmpresa)
        {
            // The blank check runs first, so the data-access lookup is never asked about an empty
            // code. The second message tells the user to check CONFIG.INI.
            if (string.IsNullOrWhiteSpace(tcEmpresa))
            {
                _cMensajeError = "Error en la carga de los diccionarios de configuración de empresa.\n\nNo ha pasado como parámetro ningun código de empresa.";
                if (EW_GLOBAL._lMostrarMensajes)
                    MessageBox.Show(_cMensajeError, "Mensaje de EW_GLOBAL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!this._diccionariosLoaderDA.ExisteEmpresa(tcEmpresa))
            {
                _cMensajeError = "Error en la carga de los diccionarios de configuración de empresa.\n\nLa empresa " + tcEmpresa + " pasada como parámetro no existe." + System.Environment.NewLine + "Revise el fichero CONFIG.INI del terminal.";
                if (EW_GLOBAL._lMostrarMensajes)
                    MessageBox.Show(_cMensajeError, "Mensaje de EW_GLOBAL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private bool TPVInstalado()
        {
            return this._diccionariosLoaderDA.TPVInstalado();
        }

        /// <summary>
        /// Recarga los diccionarios, actualizando toda la información referente a los diccionarios
        /// </summary>
        /// <returns></returns>
        public static bool ReCargarDiccionarios()
        {
            // Message boxes are turned off during the reload and the previous setting is restored
            // at the end. Each listed variable is saved trimmed, with a missing one saved as "" or
            // false. The reload takes the till path only when the saved wc_cajatpv is not blank.
            bool lotOK = true;

            //Guardamos variables globales de los programas ...
            bool mostrarMensajes = EW_GLOBAL._lMostrarMensajes;
            EW_GLOBAL._lMostrarMensajes = false;
            // Each variable is read twice: once for the null test and once for the value.
            string liblibreria = (EW_GLOBAL._GetVariable("libreria") != null ? EW_GLOBAL._GetVariable("libreria").ToString().Trim() : "");
            string libformulario = (EW_GLOBAL._GetVariable("formulario") != null ? EW_GLOBAL._GetVariable("formulario").ToString().Trim() : "");
            string libopcion = (EW_GLOBAL._GetVariable("opcion") != null ? EW_GLOBAL._GetVariable("opcion").ToString().Trim() : "");
            string libpropiedad = (EW_GLOBAL._GetVariable("propiedad") != null ? EW_GLOBAL._GetVariable("propiedad").ToString().Trim() : "");
            string libformvfp = (EW_GLOBAL._GetVariable("formvfp") != null ? EW_GLOBAL._GetVariable("formvfp").ToString().Trim() : "");
            string libwc_cajatpv = (EW_GLOBAL._GetVariable("wc_cajatpv") != null ? EW_GLOBAL._GetVariable("wc_cajatpv").ToString().Trim() : "");
            string libwc_usuario = (EW_GLOBAL._GetVariable("wc_usuario") != null ? EW_GLOBAL._GetVariable("wc_usuario").ToString().Trim() : "");

            // The saved company code is the one the reload uses, so a blank or missing wc_empresa
            // makes ValidarParametros fail.
            string libwc_empresa = (EW_GLOBAL._GetVariable("wc_empresa") != null ? EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim() : "");
            string libwc_concomunes = (EW_GLOBAL._GetVariable("wc_concomunes") != null ? EW_GLOBAL._GetVariable("wc_concomunes").ToString().Trim() : "");
            string libserver = (EW_GLOBAL._GetVariable("server") != null ? EW_GLOBAL._GetVariable("server").ToString().Trim() : "");
            string libuser = (EW_GLOBAL._GetVariable("user") != null ? EW_GLOBAL._GetVariable("user").ToString().Trim() : "");
            string libpassword = (EW_GLOBAL._GetVariable("password") != null ? EW_GLOBAL._GetVariable("password").ToString().Trim() : "");
            string libwc_iniservidor = (EW_GLOBAL._GetVariable("wc_iniservidor") != null ? EW_GLOBAL._GetVariable("wc_iniservidor").ToString().Trim() : "");
            string libwc_usergraf = (EW_GLOBAL._GetVariable("wc_usergraf") != null ? EW_GLOBAL._GetVariable("wc_usergraf").ToString().Trim() : "");
            string libwc_ewlicencia = (EW_GLOBAL._GetVariable("wc_ewlicencia") != null ? EW_GLOBAL._GetVariable("wc_ewlicencia").ToString().Trim() : "");
            string libwc_pathinicio = (EW_GLOBAL._GetVariable("wc_pathinicio") != null ? EW_GLOBAL._GetVariable("wc_pathinicio").ToString().Trim() : "");

            string libwc_letra = (EW_GLOBAL._GetVariable("wc_letra") != null ? EW_GLOBAL._GetVariable("wc_letra").ToString().Trim() : "");

            // Boolean variables go through Convert.ToBoolean, so a stored value that cannot be
            // converted throws here, before anything is reloaded.
            bool libwl_torbetro = (EW_GLOBAL._GetVariable("wl_torbetro") != null ? Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) : false);
            string libwc_delegacion = (EW_GLOBAL._GetVariable("wc_delegacion") != null ? EW_GLOBAL._GetVariable("wc_delegacion").ToString().Trim() : "");
            bool libwl_standalone = (EW_GLOBAL._GetVariable("wl_standalone") != null ? Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_standalone")) : false);
            bool libwl_esejecutable = (EW_GLOBAL._GetVariable("wl_esejecutable") != null ? Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_esejecutable")) : false);
            string libwc_any = (EW_GLOBAL._GetVariable("wc_any") != null ? EW_GLOBAL._GetVariable("wc_any").ToString().Trim() : "");
            string libwc_sql_log = (EW_GLOBAL._GetVariable("wc_sql_log") != null ? EW_GLOBAL._GetVariable("wc_sql_log").ToString().Trim() : "");
            bool libwl_prueva = (EW_GLOBAL._GetVariable("wl_prueva") != null ? Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) : false);
            string libwc_modulo = (EW_GLOBAL._GetVariable("wc_modulo") != null ? EW_GLOBAL._GetVariable("wc_modulo").ToString().Trim() : "");

            //Recargamos los diccionarios...
            if (!string.IsNullOrWhiteSpace(libwc_cajatpv))
                lotOK = DiccionariosLoader.CargarDiccionarios(libwc_empresa, libwc_cajatpv);
            else
                lotOK = DiccionariosLoader.CargarDiccionarios(libwc_empresa);

            //Restablecemos las variables globales de los programas ...
            EW_GLOBAL._SetVariable("libreria", liblibreria);
            // These writes come after the reload, so values the load rewrote, such as wc_cajatpv
            // or wc_empresa, go back to the saved trimmed values. Variables that were missing
            // before are now created as "" or false.
            EW_GLOBAL._SetVariable("formulario", libformulario);
            EW_GLOBAL._SetVariable("opcion", libopcion);
            EW_GLOBAL._SetVariable("propiedad", libpropiedad);
            EW_GLOBAL._SetVariable("formvfp", libformvfp);
            EW_GLOBAL._SetVariable("wc_cajatpv", libwc_cajatpv);
            EW_GLOBAL._SetVariable("wc_usuario", libwc_usuario);

            EW_GLOBAL._SetVariable("wc_empresa", libwc_empresa);
            EW_GLOBAL._SetVariable("wc_concomunes", libwc_concomunes);
            EW_GLOBAL._SetVariable("server", libserver);
            EW_GLOBAL._SetVariable("user", libuser);
            EW_GLOBAL._SetVariable("password", libpassword);

            EW_GLOBAL._SetVariable("wc_iniservidor", libwc_iniservidor);
            EW_GLOBAL._SetVariable("wc_usergraf", libwc_usergraf);
            EW_GLOBAL._SetVariable("wc_ewlicencia", libwc_ewlicencia);
            EW_GLOBAL._SetVariable("wc_pathinicio", libwc_pathinicio);

            EW_GLOBAL._SetVariable("wl_torbetro", libwl_torbetro);
            // The delegation is restored only when wl_torbetro was set; otherwise it is cleared,
            // overwriting the one the till load just derived.
            EW_GLOBAL._SetVariable("wc_delegacion", libwl_torbetro ? libwc_delegacion : string.Empty);
            EW_GLOBAL._SetVariable("wl_standalone", libwl_standalone);
            EW_GLOBAL._SetVariable("wl_esejecutable", libwl_esejecutable);
            EW_GLOBAL._SetVariable("wc_any", libwc_any);
            EW_GLOBAL._SetVariable("wc_sql_log", libwc_sql_log);
            EW_GLOBAL._SetVariable("wl_prueva", libwl_prueva);
            EW_GLOBAL._SetVariable("wc_modulo", libwc_modulo);

            // The message setting is restored only after all variables have been written back.
            EW_GLOBAL._lMostrarMensajes = mostrarMensajes;

            return lotOK;
        }

    }

    /// <summary>
    /// Cajas loader. The base constructor gets the given code, and the key is set afterwards so the
    /// base load targets the Cajas table.
    /// </summary>
    public class DiccionarioTablaCajaLoader : DiccionarioTablaLoader
    {
        public DiccionarioTablaCajaLoader(string empresa): base(empresa)
        {
            this._keyTabla = DiccionarioTablaFactory.KeyDiccionarioTabla.Cajas;
        }


        public void SetpDisplay()
        {
        }

        /// <summary>
        /// The base load runs first, so the values below are read from the loaded till row.
        /// </summary>
        protected override void Internal_LoadInGlobal()
        {
            base.Internal_LoadInGlobal();

            // wc_delegacion is set by Internal_CargarVarCajaTpv before it calls LoadInGlobal.
            string pcDelegaAbi = this._diccionarioGlobal.GetValue("wc_delegacion").ToString();

            //En caso de que tenga ABICOM debemos asignar el almacen de la cuenta bancaria de caja
            if ((Convert.ToBoolean(this._diccionarioGlobal.GetValue("wl_torbetro")))
                && (!string.IsNullOrWhiteSpace(pcDelegaAbi))
                && string.IsNullOrWhiteSpace(Convert.ToString(this._diccionarioGlobal.GetValue("wc_almacen_config")))
                )
            {
                // The till's almacen replaces wc_almacen only when wl_torbetro is true, a
                // delegation exists and wc_almacen_config is blank; otherwise wc_almacen is left
                // as it is.
                this._diccionarioGlobal.SetValue("wc_almacen", Convert.ToString(this._diccionarioTabla.GetValue("almacen")));
            }
            this._diccionarioGlobal.SetValue("wc_letratpv", this._diccionarioTabla.GetValue("letra").ToString());
            this._diccionarioGlobal.SetValue("wc_operariotpv", this._diccionarioTabla.GetValue("operario").ToString());
            this._diccionarioGlobal.SetValue("wc_vendedortpv", this._diccionarioTabla.GetValue("vendedor").ToString());

            // sala and letrarect are optional and default to "" when the column is missing. The
            // other columns are read without that check and have ToString called on them directly.
            this._diccionarioGlobal.SetValue("wc_salatpv", this._diccionarioTabla.ContainsKey("sala") ? this._diccionarioTabla.GetValue("sala").ToString() : "");
            this._diccionarioGlobal.SetValue("wc_ctacajatpv", this._diccionarioTabla.GetValue("cuenta").ToString());

            // Only the invoice language is trimmed; the other till values keep their spacing.
            this._diccionarioGlobal.SetValue("wc_idiomacajatpv", this._diccionarioTabla.GetValue("idi_fact").ToString().Trim());
            this._diccionarioGlobal.SetValue("wc_letrarecttpv", this._diccionarioTabla.ContainsKey("letrarect") ? this._diccionarioTabla.GetValue("letrarect").ToString() : "");
        }
    }

    /// <summary>
    /// Billing-configuration loader keyed to the CfgFact table.
    /// </summary>
    public class DiccionarioTablaCfgFactLoader : DiccionarioTablaLoader
    {
        public DiccionarioTablaCfgFactLoader(string empresa) : base(empresa)
        {
            this._keyTabla = DiccionarioTablaFactory.KeyDiccionarioTabla.CfgFact;
        }

        protected override void Internal_LoadInGlobal()
        {
            base.Internal_LoadInGlobal();

            // After the base load, the loaded table dictionary is made available through
            // EW_GLOBAL._diccionarioCfgFact.
            EW_GLOBAL._diccionarioCfgFact = this._diccionarioTabla;

            // Convert.ToString turns a null ef_pathven into "", so the Trim never runs on null.
            this._diccionarioGlobal.SetValue("wc_rutafactventa", Convert.ToString(this._diccionarioTabla.GetValue("ef_pathven")).Trim());
        }
    }
}
