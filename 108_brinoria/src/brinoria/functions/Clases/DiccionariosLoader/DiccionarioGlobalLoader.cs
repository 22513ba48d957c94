/*
 * Fills a shared global variable dictionary for one company and can later merge extra variables
 * from an XML file. LoadData first builds one loader per configuration table, then writes option
 * flags, fixed defaults, the tables' contents, database lookups, executable version data and
 * config.ini settings into the global dictionary, in that order. Table load errors reach an event
 * handler that records HuboError and MensajeError; those handlers are detached when the load ends.
 * LoadExtra reads typed name/type/value entries from an XML file, stores them in the same
 * dictionary and then deletes the file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using brinoria.functions;
using brinoria.global;
using brinoria.global.DependencyInjection;
using brinoria.global.Diccionarios;
using brinoria.interficies;
using brinoria.interficies.Diccionario;
using Microsoft.VisualBasic;
using static brinoria.global.Diccionarios.DiccionarioTablaFactory;

namespace brinoria.functions.Clases.DiccionariosLoader {
    /// <summary>
    /// Exposes both the full company load and the XML merge. Both write into the IDiccionarioGlobal
    /// passed to the public constructor.
    /// </summary>
    public class DiccionarioGlobalLoader : IDiccionarioGlobalLoader, IDiccionarioLoadByCompany {

        /// <summary>
        /// Target of every write in this class; set once by the public constructor.
        /// </summary>
        private IDiccionarioGlobal _diccionarioGlobal;
        /// <summary>
        /// Data access used for flags, database variables and field widths; resolved from the
        /// dependency injector when the object is built.
        /// </summary>
        private readonly IDiccionariosLoaderDA _diccionariosLoaderDA;
        /// <summary>
        /// Company code of the current LoadData call; AddDictionaries and the option-flag queries
        /// read it.
        /// </summary>
        private string _empresa {
            get;
            set;
        }

        /// <summary>
        /// Set to true by the catch in Internal_LoadData or by any table loader's Error event.
        /// </summary>
        public bool HuboError {
            get;
            private set;
        }

        /// <summary>
        /// Text of the last error recorded by either error path.
        /// </summary>
        public string MensajeError {
            get;
            private set;
        }

        /// <summary>
        /// One loader per table key, filled by AddDictionaries; later passes (Moneda lookup,
        /// Unsubscribe, LoadInGlobalDiccionarioTablas) go through it.
        /// </summary>
        private Dictionary<KeyDiccionarioTabla, IDiccionarioTablaLoader> _diccionariosTablaLoader = new Dictionary<KeyDiccionarioTabla, IDiccionarioTablaLoader>();

        /// <summary>
        /// Private so that every instance passes through the public constructor, which chains here
        /// to obtain the data access object.
        /// </summary>
        private DiccionarioGlobalLoader() {
            _diccionariosLoaderDA = DependencyInjector.Instance.Retrieve<IDiccionariosLoaderDA>();
        }

        public DiccionarioGlobalLoader(IDiccionarioGlobal diccionarioGlobal)
            : this() {
            _diccionarioGlobal = diccionarioGlobal;
        }

        /// <summary>
        /// Returns true only when every step of the company load finished without throwing.
        /// </summary>
        public bool LoadData( string empresa ) {
            return Internal_LoadData( empresa );
        }
        /// <summary>
        /// Returns false if the file cannot be read or any value fails to convert; the file is
        /// deleted in either case.
        /// </summary>
        public bool LoadExtra( string rutaXml ) {
            return Internal_LoadExtra( rutaXml );
        }

        private bool Internal_LoadData( string empresa ) {
            // Stays false unless the try block reaches its end.
            bool lbRetorno = false;
            _empresa = empresa;
            // Runs before the try block. A table loader's own failure is reported through the
            // Error event, not by an exception here.
            AddDictionaries();

            // When the flag is false, wn_TipoProd is set to 2 before any option flag is loaded.
            if ( !Convert.ToBoolean( _diccionarioGlobal.GetValue( "wl_sage50" ) ) ) {
                _diccionarioGlobal.SetValueNoChange( "wn_TipoProd", 2 );
            }

            try {

                //OPTIMIZACION
                LoadDefaultOrValueOpcFlag();
                // Runs after the option flags, so a same-named variable from this query replaces
                // the flag value.
                LoadValuesNotInEMP();
                // Needs the flags above, because it reads wl_divisacompra and wl_divisaventa.
                LoadMultidivisasComprasVentas();

                _diccionarioGlobal.SetValue( "wc_empresa", _empresa );
                if (!Convert.ToBoolean(_diccionarioGlobal.GetValue("wl_sage50")))
                {
                    _diccionarioGlobal.SetValue("wc_usuario", "SUPERVISOR_NET"); // wc_usuario
                }                
                // The returned year is trimmed before storing. The stock-calculation branch
                // further down converts this wc_any value to an integer.
                String lcAnyEjercicioPredeterminado = _diccionariosLoaderDA.GetAnyEjercicioPredeterminado();
                _diccionarioGlobal.SetValueNoChange( "wc_any", lcAnyEjercicioPredeterminado.Trim() );
                _diccionarioGlobal.SetValue( "wl_netoffline", false );
                bool lbTorbetro = _diccionariosLoaderDA.IsTorbetro( _empresa );
                _diccionarioGlobal.SetValueNoChange( "wl_torbetro", lbTorbetro );
                _diccionarioGlobal.SetValue( "wl_standalone", false );
                _diccionarioGlobal.SetValue( "wc_nameproducto", "Sage 50" );
                _diccionarioGlobal.SetValue( "wl_tactil", false );
                _diccionarioGlobal.SetValue( "wl_ListIVAInc", false );
                _diccionarioGlobal.SetValue( "wc_PrinterTickets", string.Empty );
                _diccionarioGlobal.SetValue( "wc_congestion", "" );
                _diccionarioGlobal.SetValue( "wc_grupo", "" );
                _diccionarioGlobal.SetValue( "wc_version", "" );
                _diccionarioGlobal.SetValue( "wl_prueva", false );
                _diccionarioGlobal.SetValue( "wc_sql_log", "" );
                _diccionarioGlobal.SetValue( "wc_comunesfotos", "\\COMUNES\\FOTOS\\" );
                _diccionarioGlobal.SetValue( "wc_almacen_config", "" );
                _diccionarioGlobal.SetValue( "wl_EsEjecutable", false );
                _diccionarioGlobal.SetValue( "wl_designmode", false );
                _diccionarioGlobal.SetValue( "wa_stock", "" );
                // Uses the trimmed current value of wc_modulo, or an empty string when it is
                // unset.
                String lcModulo = EW_GLOBAL._GetVariable("wc_modulo") != null ? EW_GLOBAL._GetVariable("wc_modulo").ToString().Trim() : "";
                _diccionarioGlobal.SetValue( "wc_modulo", lcModulo );
                _diccionarioGlobal.SetValueNoChange( "wl_demo", false );
                _diccionarioGlobal.SetValueNoChange( "wn_TipoProd", 2 );
                _diccionarioGlobal.SetValueNoChange( "wl_MenuDatos", true );

                // Copies each table loader's contents into the global dictionary. Runs after the
                // fixed defaults above and before the values set below.
                LoadInGlobalDiccionarioTablas();

                // Defaults apply when offline mode is not installed: central type true, all other
                // offline flags false. The terminal-security check is made only for a non-central
                // installation.
                bool lbTipoOfflineCentral = true;
                bool lbTerminalSeguridad = false;
                bool lbComunicaOfflinenet = false;
                bool lbOfflineMigrado = false;
                if (_diccionariosLoaderDA.IsOfflineInstalado()) {
                    lbTipoOfflineCentral = _diccionariosLoaderDA.IsTipoOfflineCentral();
                    if (!lbTipoOfflineCentral) {
                        lbTerminalSeguridad = _diccionariosLoaderDA.IsOfflineTerminalSeguridad();
                    }
                    lbComunicaOfflinenet = _diccionariosLoaderDA.IsComunicaOfflineNet();
                    lbOfflineMigrado = _diccionariosLoaderDA.IsOfflineMigrado();
                }
                _diccionarioGlobal.SetValue("wl_TipoOffline", lbTipoOfflineCentral);
                _diccionarioGlobal.SetValue("wl_ComunicaOffline", lbComunicaOfflinenet);
                _diccionarioGlobal.SetValue("wl_OfflineMigrado", lbOfflineMigrado);
                _diccionarioGlobal.SetValue("wl_TerminalSeguridad", lbTerminalSeguridad);
                _diccionarioGlobal.SetValue("wo_meses", null); // Variable de clase Meses para calculo de fechas

                // Builds a key from a random number below 1,000,000 followed by the whole seconds
                // since midnight. Example: 4821 and 3605 give "48213605", which is padded to
                // "00000048213605". At most 6 + 5 digits are produced, so the padding to 14 always
                // adds zeros on the left.
                String lcKeyCopy = string.Empty;
                Random lrRandom = new Random();
                int lnRandom = lrRandom.Next(0, 1000000);
                int lnRandom2 = Convert.ToInt32(Microsoft.VisualBasic.DateAndTime.Timer);
                lcKeyCopy = lnRandom.ToString().Trim() + lnRandom2.ToString().Trim();
                lcKeyCopy = lcKeyCopy.PadLeft(14, '0');
                _diccionarioGlobal.SetValue( "wc_keycopy", lcKeyCopy );

                _diccionarioGlobal.SetValue( "wl_golf", false );
                _diccionarioGlobal.SetValue( "wl_medidas", false );
                _diccionarioGlobal.SetValue( "wl_muebles", false );
                _diccionarioGlobal.SetValue( "wl_bebidas", false );
                _diccionarioGlobal.SetValue( "wl_pack", false );
                _diccionarioGlobal.SetValue( "wl_caoticos", false );
                _diccionarioGlobal.SetValue( "wl_vodafone", false );
                _diccionarioGlobal.SetValue( "wl_recanvis", false );
                _diccionarioGlobal.SetValue( "wl_modlotes", false );
                _diccionarioGlobal.SetValue( "wl_mueblesdim", false );
                _diccionarioGlobal.SetValue( "wl_tpvjac", false );
                _diccionarioGlobal.SetValue( "wd_perstoini", false );
                _diccionarioGlobal.SetValue( "wd_perstofin", false );
                _diccionarioGlobal.SetValue( "wl_numubica", false );
                _diccionarioGlobal.SetValue( "wl_trti", false );
                _diccionarioGlobal.SetValue( "wl_regnouticapar", false );
                // The font face depends on the global flag read through EW_GLOBAL; the size is 9.5
                // points.
                _diccionarioGlobal.SetValue( "wfnt_fuente", new Font( Convert.ToBoolean( EW_GLOBAL._GetVariable( "wl_sage50" ) ) ? "Segoe UI" : "Arial", 9.5F ) );

                // Labels follow wl_estilista only when that key exists; otherwise the plain labels
                // are used.
                if ( _diccionarioGlobal.ContainsKey( "wl_estilista" ) ) {
                    _diccionarioGlobal.SetValue( "wc_titolmesa", Convert.ToBoolean( _diccionarioGlobal.GetValue( "wl_estilista" ) ) ? "Ocupación" : "Mesa" );
                    _diccionarioGlobal.SetValue( "wc_titoloperario", Convert.ToBoolean( _diccionarioGlobal.GetValue( "wl_estilista" ) ) ? "Estilista" : "Operario" );
                } else {
                    _diccionarioGlobal.SetValue( "wc_titolmesa", "Mesa" );
                    _diccionarioGlobal.SetValue( "wc_titoloperario", "Operario" );
                }

                // CLIENTNAME holds the client machine's name in a remote desktop session, so the
                // terminal is the user's machine there and the local machine otherwise. Example: a
                // session from PC01 on server SRV gives "PC01" and "SRV".
                _diccionarioGlobal.SetValue( "wc_terminal", ( !string.IsNullOrWhiteSpace( Environment.GetEnvironmentVariable("CLIENTNAME") ) ? Environment.GetEnvironmentVariable("CLIENTNAME") : Environment.MachineName ) ); //TERMINAL ACTUAL
                _diccionarioGlobal.SetValue( "wc_terminal_server", Environment.MachineName ); //TERMINAL SERVER
                _diccionarioGlobal.SetValue( "wc_deflote", "lote" );
                _diccionarioGlobal.SetValue( "wl_classdoclot", false );
                _diccionarioGlobal.SetValue( "wc_desdimension3", "" );
                _diccionarioGlobal.SetValue( "wn_dimension", 0 );
                _diccionarioGlobal.SetValue( "wl_promotel", false );
                _diccionarioGlobal.SetValue( "wc_clivarios", _diccionariosLoaderDA.GetClientesVarios() );
                _diccionarioGlobal.SetValue( "wl_colorgrupem", _diccionariosLoaderDA.IsColorGrupo() );
                _diccionarioGlobal.SetValue( "wl_reservas", false );
                // Taken from the current culture. For example, es-ES yields "." for grouping and
                // "," for decimals.
                _diccionarioGlobal.SetValue( "wc_separator", NumberFormatInfo.CurrentInfo.NumberGroupSeparator );
                _diccionarioGlobal.SetValue( "wc_point", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator );
                _diccionarioGlobal.SetValue( "wd_fechaultimoasiento", DateTime.Today );
                _diccionarioGlobal.SetValue( "wl_sitef", false );
                _diccionarioGlobal.SetValue( "wc_iva", Convert.ToBoolean( EW_GLOBAL._GetVariable( "wl_igic" ) ) ? "IGIC" : "IVA" );
                _diccionarioGlobal.SetValue( "wl_almacen", _diccionariosLoaderDA.IsMultiAlmacen() );
                _diccionarioGlobal.SetValue( "wl_vendedor", _diccionariosLoaderDA.IsMultiVendedor() );
                _diccionarioGlobal.SetValue( "wc_repreccuota", "" );
                _diccionarioGlobal.SetValue( "wc_reprecibo", "" );
                _diccionarioGlobal.SetValue( "wc_reprec_espe", "" );
                _diccionarioGlobal.SetValue( "wc_repletracnv", "" );
                _diccionarioGlobal.SetValue( "wc_reppediven", "" );
                _diccionarioGlobal.SetValue( "wc_repalbaven", "" );
                _diccionarioGlobal.SetValue( "wc_repticket", "" );
                _diccionarioGlobal.SetValue( "wc_repentrega", "" );
                _diccionarioGlobal.SetValue( "wc_repvale", "" );
                _diccionarioGlobal.SetValue( "wc_repfactuven", "" );
                _diccionarioGlobal.SetValue( "wc_rnvioeti", "" );
                _diccionarioGlobal.SetValue( "wc_rnvio2eti", "" );
                _diccionarioGlobal.SetValue( "wc_repprepven", "" );
                _diccionarioGlobal.SetValue( "wc_repprepven2", "" );
                _diccionarioGlobal.SetValue( "wc_repdepven", "" );
                _diccionarioGlobal.SetValue( "wc_reppedicom", "" );
                _diccionarioGlobal.SetValue( "wc_repdepocom", "" );
                _diccionarioGlobal.SetValue( "wc_repprecom", "" );
                _diccionarioGlobal.SetValue( "wc_repalbacom", "" );
                _diccionarioGlobal.SetValue( "wc_repfactucom", "" );
                _diccionarioGlobal.SetValue( "wl_desingmode", false );
                _diccionarioGlobal.SetValue( "wc_NumeroBorrando", string.Empty );
                // Existing comment aside, the value here is fixed at 0.
                _diccionarioGlobal.SetValueNoChange( "wn_connect", 0 ); //Valor que corresponde al parametro pasado como @ en la cadena de conexión.
                _diccionarioGlobal.SetValue( "wl_ContaPlusIntegrado", false );
                // The loaded lot configuration object is stored itself, not a copy of its values.
                LotesConfig lotescfg = new LotesConfig();
                lotescfg._Load();
                _diccionarioGlobal.SetValue( "wo_lotesconfig", lotescfg );

                if (lotescfg != null) {
                    EW_GLOBAL.ValorEnClave_VarGlob( "wl_modlotes", true );
                }

                _diccionarioGlobal.SetValueNoChange( "wo_ControladorDesktop", null );

                if (EW_GLOBAL._ModuloActivo("tuefid")) {
                    _diccionarioGlobal.SetValue( "wl_puntos", true );
                }

                // Stores the column width of the code field of each level table, and of the
                // accounts table, read from the gestion database.
                _diccionarioGlobal.SetValueNoChange("wn_digito1", _diccionariosLoaderDA.SQLAnchuraCampo("gestion", "nivel1", "codigo"));
                _diccionarioGlobal.SetValueNoChange("wn_digito2", _diccionariosLoaderDA.SQLAnchuraCampo("gestion", "nivel2", "codigo"));
                _diccionarioGlobal.SetValueNoChange("wn_digito3", _diccionariosLoaderDA.SQLAnchuraCampo("gestion", "nivel3", "codigo"));
                _diccionarioGlobal.SetValueNoChange("wn_digito4", _diccionariosLoaderDA.SQLAnchuraCampo("gestion", "nivel4", "codigo"));
                _diccionarioGlobal.SetValueNoChange("wn_digitos", _diccionariosLoaderDA.SQLAnchuraCampo("gestion", "cuentas", "codigo"));

                // Folder of the running assembly, taken from its CodeBase URI converted to a local
                // path.
                DirectoryInfo di = new DirectoryInfo(Path.GetDirectoryName(new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath));
                _diccionarioGlobal.SetValue( "wc_ficheroexe", Convert.ToBoolean( _diccionarioGlobal.GetValue( "wl_sage50" ) ) ? "sage50.exe" : "zallavia.exe" );
                // The executable is looked for first in the parent folder, then in the assembly's
                // own folder. If neither exists, both version values are empty strings.
                String path = Path.Combine( di.Parent.FullName, Convert.ToString( _diccionarioGlobal.GetValue( "wc_ficheroexe" ) ) );
                String path2 = Path.Combine( di.FullName, Convert.ToString( _diccionarioGlobal.GetValue( "wc_ficheroexe" ) ) );
                
            if (File.Exists(path)) {
                _diccionarioGlobal.SetValue( "wc_versionexe", FileVersionInfo.GetVersionInfo( path ).FileVersion );
                _diccionarioGlobal.SetValue( "wc_versionbuildexe", Convert.ToString( FileVersionInfo.GetVersionInfo(path).FileBuildPart ) );
            }else if(File.Exists(path2)){
                _diccionarioGlobal.SetValue("wc_versionexe", FileVersionInfo.GetVersionInfo(path2).FileVersion);
                _diccionarioGlobal.SetValue( "wc_versionbuildexe", Convert.ToString( FileVersionInfo.GetVersionInfo(path2).FileBuildPart ) );
            }
            else {
                _diccionarioGlobal.SetValue("wc_versionexe", string.Empty);
                _diccionarioGlobal.SetValue("wc_versionbuildexe", string.Empty);
            }
                
                string lcServicesSage50 = FUNCTIONS._GetEntornoServices();
                _diccionarioGlobal.SetValue("wc_ServicesSage50", lcServicesSage50);
                // The web-service address is the services base with "WS/" appended.
                string lcServicesSage50_WS = lcServicesSage50 + "WS/";
                _diccionarioGlobal.SetValue( "wc_ServicesSage50_WS", lcServicesSage50_WS );

                string pathProductos = Convert.ToString(_diccionarioGlobal.GetValue("wc_pathinicio"));
                _diccionarioGlobal.SetValue("wc_DescargasSage50", "http://descargas.example/Sage50/");

                // Each database variable starts from a default and is passed by reference.
                // GetDbVariable may replace it, and the value is converted when stored.
                object value = false;
                _diccionariosLoaderDA.GetDbVariable( "WL_SOLOFACTU", ref value, "" );
                _diccionarioGlobal.SetValue( "WL_SOLOFACTU", Convert.ToBoolean( value ) );

                object valueAyuda = "";
                _diccionariosLoaderDA.GetDbVariable( "wc_ayuda", ref valueAyuda, "" );
                _diccionarioGlobal.SetValue( "wc_ayuda", Convert.ToString( valueAyuda ) );

                 object valuePaMListados = false;
                _diccionariosLoaderDA.GetDbVariable( "wl_PaMListadosS50", ref valuePaMListados, "" );
                _diccionarioGlobal.SetValue( "wl_PaMListadosS50", Convert.ToBoolean( valuePaMListados ) );

                 // Starts as null; only a bool result is used, and anything else becomes false.
                 object valueShowBabel = null;
                _diccionariosLoaderDA.GetDbVariable( "wl_showbabel", ref valueShowBabel, "" );
                _diccionarioGlobal.SetValue( "wl_showbabel", Convert.ToBoolean( valueShowBabel is bool ? Convert.ToBoolean( valueShowBabel ) : false ) );//Si es null da igual el valor que ponga!

                 object valueFeedBAnk = false;
                _diccionariosLoaderDA.GetDbVariable( "wl_sagebankfeeds", ref valueFeedBAnk, "" );
                _diccionarioGlobal.SetValue("wl_sagebankfeeds", Convert.ToBoolean(valueFeedBAnk));

                object valueAzureEnvironment = false;
                _diccionariosLoaderDA.GetDbVariable("wl_Azure_Environment", ref valueAzureEnvironment, "");
                _diccionarioGlobal.SetValue("wl_Azure_Environment", Convert.ToBoolean(valueAzureEnvironment));

                object valueProgramFiles = false;
                _diccionariosLoaderDA.GetDbVariable("wl_ProgramFiles", ref valueProgramFiles, "");
                _diccionarioGlobal.SetValue("wl_ProgramFiles", Convert.ToBoolean(valueProgramFiles));				
				
                object valueo365 = false;
                // When the variable cannot be read, a value is computed by the login check and
                // saved to the database as a logical ("L") variable. The global still receives the
                // converted valueo365.
                if(!_diccionariosLoaderDA.GetDbVariable( "wl_o365", ref valueo365, "" )){
                    Overdrive o365 = new Overdrive("", false);
                    EW_GLOBAL._SaveDbVariable( "wl_o365", o365.CheckLoginOverDrive(), "L", "" );
                }
                _diccionarioGlobal.SetValue( "wl_o365", Convert.ToBoolean( valueo365 ) );
                
                _diccionarioGlobal.SetValue("wc_ComunesPripal", GetComunesPrincipal());
                _diccionarioGlobal.SetValue("wc_ComunesActual", "");

                _diccionarioGlobal.SetValue( "wl_ewgestdoc", _diccionariosLoaderDA.ModuloExiste( "EWGESTDOC" ) );

                _diccionarioGlobal.SetValue("wc_RegMercantil", string.Empty); //wc_RegMercantil
                object lbConceptosFacturables = false;
                _diccionariosLoaderDA.GetDbVariable("wl_ConceptosFacturables", ref lbConceptosFacturables, "");
                _diccionarioGlobal.SetValue("wl_ConceptosFacturables", Convert.ToBoolean(lbConceptosFacturables));

                // These calls are made for their effects only; their results are not used here.
                FUNCTIONS.CloudIdActivo();
                FUNCTIONS.FeatureSageNetworkActiva();
                FUNCTIONS.FeatureSageExpensesActiva();
                
                // The initial true is replaced immediately by the data access result.
                object lbUsuariosUnificados = true;
                lbUsuariosUnificados = GetUsuariosUnificados();
                _diccionarioGlobal.SetValue("wl_unificado", Convert.ToBoolean(lbUsuariosUnificados));

                _diccionarioGlobal.SetValue("wl_googlemaps", false);

                // Read again from the dictionary just before the config.ini lookups.
                pathProductos = Convert.ToString(_diccionarioGlobal.GetValue("wc_pathinicio"));
            // The first match wins: "SI" in config.ini, then ".T." from the database (compared
            // after trim and upper-casing), then a year rule. Example: wc_any "2024" gives true
            // and "2023" gives false; a non-numeric year throws and ends the load with false.
            if(FUNCTIONS.LeerConfigIni("[NUEVOCALCULO]", pathProductos, "config.ini") == "SI") {
                    _diccionarioGlobal.SetValue("wl_nuevoCalculoStock", true);
                }else if( _diccionariosLoaderDA.GetNuevoCalculoStock().Trim().ToUpper() == ".T.") {
                    _diccionarioGlobal.SetValue("wl_nuevoCalculoStock", true);
                } else {
                    _diccionarioGlobal.SetValue("wl_nuevoCalculoStock", Convert.ToInt32(_diccionarioGlobal.GetValue("wc_any")) > 2023);
                }

                string timeoutAdd = FUNCTIONS.LeerConfigIni("[TIMEOUT_ADDONS]", pathProductos, "config.ini");
                int timeout;

                // A blank setting gives 50000. Otherwise the text is converted, so "30000" gives
                // 30000, and non-numeric text throws into the catch below.
                if(String.IsNullOrWhiteSpace(timeoutAdd)) {
                    timeout = 50000;
                }else {
                    timeout = Convert.ToInt32(timeoutAdd);
                }

                _diccionarioGlobal.SetValue("wn_TimeoutAddons", timeout);


                lbRetorno = true;
                } catch ( Exception ex ) {
                HuboError = true;
                MensajeError = "Error en la carga de los diccionarios de variables de empresa.\n\n" + ex.Message.Trim();
                if ( EW_GLOBAL._lMostrarMensajes ) {
                    MessageBox.Show( MensajeError, "Mensaje de carga de diccionario de vbles globales", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
                lbRetorno = false;
            } finally {
                // Runs on success and failure, detaching this object from every table loader
                // created by AddDictionaries.
                Unsubscribe();
            }
            return lbRetorno;
        }

        private bool Internal_LoadExtra( string rutaXml )
        {
            // Starts true and turns false only in the catch.
            bool bRetorno = true;
            string cNodo = String.Empty;
            string cVariable = String.Empty;
            string cTipo = String.Empty;
            string cValor = String.Empty;
            object value = null;

            try
            {
                // Whitespace is preserved, so a value's InnerText keeps its spaces. A null
                // resolver stops external DTDs and entities from being fetched.
                XmlDocument xmlGlobalVariables = new XmlDocument
                {
                    PreserveWhitespace = true,
                    XmlResolver = null
                };
                xmlGlobalVariables.Load( rutaXml );
                
                // Each "variables" element describes one variable through its nombre, tipo and
                // valor children; the name and type are lower-cased and trimmed.
                foreach ( XmlElement xmlNode in xmlGlobalVariables.GetElementsByTagName( "variables" ) )
                {
                    if( xmlNode.HasChildNodes )
                    {
                        for ( int i = 0; i < xmlNode.ChildNodes.Count; i++ )
                        {
                            // cVariable, cTipo and cValor are declared outside the loop, so an
                            // element that lacks a child keeps the value from the previous
                            // element.
                            cNodo = xmlNode.ChildNodes[i].Name.ToLower().Trim();
                            switch ( cNodo )
                            {
                                case "nombre":
                                    cVariable = xmlNode.ChildNodes[i].InnerText.ToLower().Trim();
                                    break;
                                case "tipo":
                                    cTipo = xmlNode.ChildNodes[i].InnerText.ToLower().Trim();
                                    break;
                                case "valor":
                                    cValor = xmlNode.ChildNodes[i].InnerText;
                                    break;
                            }
                        }

                        // Type codes: c text, i Int32, n decimal, l boolean, d and t DateTime,
                        // converted with the current culture. Example: tipo "n" with valor "1.5"
                        // becomes a decimal. An unknown code keeps the previous value, and a
                        // failed conversion stops all remaining elements.
                        switch ( cTipo )
                        {
                            case "c":
                                value = cValor;
                                break;
                            case "i":
                                value = Convert.ToInt32( cValor );
                                break;
                            case "n":
                                value = Convert.ToDecimal( cValor );
                                break;
                            case "l":
                                value = Convert.ToBoolean( cValor );
                                break;
                            case "d":
                            case "t":
                                value = Convert.ToDateTime( cValor );
                                break;
                        }
                        _diccionarioGlobal.SetValue( cVariable, value );
                    }
                }
            }
            catch ( Exception oExcep )
            {
                if ( EW_GLOBAL._lMostrarMensajes )
                {
                    MessageBox.Show( oExcep.Message );
                }
                bRetorno = false;
            }
            finally 
            {
                try
                {
                    // The file is deleted whether or not loading succeeded; an error while
                    // deleting is ignored.
                    File.Delete( rutaXml );
                }
                catch ( Exception ) 
                { }            
            }
            return bRetorno;
        }

        private bool GetUsuariosUnificados() {
            return _diccionariosLoaderDA.GetUsuariosUnificados();
        }

        /// <summary>
        /// Example: group code "01" gives "COMU01". If the data access code is blank, the first
        /// multi-company group row matching the "pripal" filter supplies its trimmed codigo. If
        /// neither source gives a code, the result is empty.
        /// </summary>
        private string GetComunesPrincipal() {
            string comunesPrincipal = "";
            comunesPrincipal = _diccionariosLoaderDA.GetCodigoGrupoPrincipal();
            if(!string.IsNullOrEmpty(comunesPrincipal.Trim())) {
                comunesPrincipal = "COMU" + comunesPrincipal;                
            } else {
                DataTable datatable = new DataTable();
                if (FUNCTIONS._Obtener_Grupos_Multiempresa( out datatable ) ) {

                    // The filter expression is the column name alone, so it selects rows whose
                    // pripal column is true.
                    DataRow[] listGruposP = datatable.Select( "pripal" );
                    if(listGruposP != null && listGruposP.Length > 0 ) {
                        comunesPrincipal = "COMU" + Convert.ToString( listGruposP[0]["codigo"] ).Trim();
                    }
                }
            }
            return comunesPrincipal;
        }

        #region "IDiccionarioGlobalLoader"
        private void AddDictionaries() {
            // Cleared first because Add throws on a duplicate key if LoadData runs again on the
            // same instance.
            _diccionariosTablaLoader.Clear();

            AddDictionary( KeyDiccionarioTabla.Flags, _empresa );
            AddDictionary( KeyDiccionarioTabla.FactuCnf, _empresa );
            AddDictionary( KeyDiccionarioTabla.ContaCnf, _empresa );
            AddDictionary( KeyDiccionarioTabla.Empresa, _empresa );
            AddDictionary( KeyDiccionarioTabla.CfgFact, _empresa );
            AddDictionary( KeyDiccionarioTabla.Codigos, _empresa );

            // Moneda is keyed by the company table's "moneda" field, so the Empresa loader must be
            // added and loaded before this line.
            AddDictionary( KeyDiccionarioTabla.Moneda, _diccionariosTablaLoader[KeyDiccionarioTabla.Empresa].DiccionarioTabla.GetValue( "moneda" ).ToString() );

            AddDictionary( KeyDiccionarioTabla.Contador, _empresa );
            // The CodCom loader is created with a null key, not the company code.
            AddDictionary( KeyDiccionarioTabla.CodCom, null );
            AddDictionary( KeyDiccionarioTabla.ModConfi, _empresa );
            AddDictionary( KeyDiccionarioTabla.OtrosCfg, _empresa );
            AddDictionary( KeyDiccionarioTabla.ConfTpv, _empresa );
        }

        /// <summary>
        /// The Error handler is attached before LoadData so that failures during this table's load
        /// are recorded.
        /// </summary>
        private void AddDictionary( KeyDiccionarioTabla keyDiccionarioTabla, string key ) {
            IDiccionarioTablaLoader diccionarioLoader = DiccionarioTablaLoaderFactory.CreateDiccionarioLoader( keyDiccionarioTabla, key );
            diccionarioLoader.DiccionarioTabla.Error += new EventHandler( _diccionario_OnError );
            _diccionariosTablaLoader.Add( keyDiccionarioTabla, diccionarioLoader );
            diccionarioLoader.DiccionarioTabla.LoadData();
        }

        /// <summary>
        /// Casts each loader to the concrete DiccionarioTablaLoader to reach the event it detaches
        /// from.
        /// </summary>
        private void Unsubscribe() {
            foreach ( IDiccionarioTablaLoader diccionarioTablaLoader in _diccionariosTablaLoader.Values ) {
                (( DiccionarioTablaLoader ) diccionarioTablaLoader).DiccionarioTabla.Error -= _diccionario_OnError;
            }
        }

        /// <summary>
        /// Records the message carried by the loader's ErrorEventArgs and, when enabled, shows it.
        /// The load itself continues.
        /// </summary>
        private void _diccionario_OnError( object sender, EventArgs e ) {
            brinoria.global.Diccionarios.ErrorEventArgs err = e as brinoria.global.Diccionarios.ErrorEventArgs;
            HuboError = true;
            MensajeError = err.Message;
            if ( EW_GLOBAL._lMostrarMensajes ) {
                MessageBox.Show( MensajeError, "Mensaje de carga de Diccionarios", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// A row takes its "estado" value only when its condition evaluates true and the checksum
        /// of variable plus condition matches. Otherwise it takes "defecto". Variable names are
        /// lower-cased and trimmed.
        /// </summary>
        private void LoadDefaultOrValueOpcFlag() {
            DataTable datatable = _diccionariosLoaderDA.GetOpcFlags(_empresa);
            for ( int i = 0; i < datatable.Rows.Count; ++i ) {
                DataRow rowOpcFlag = datatable.Rows[i];
                bool lbTienecondicion = true;
                if ( !FUNCTIONS._EvaluarCondicionFinal( Convert.ToString( rowOpcFlag["condicion"] ), lbTienecondicion, "" ) || !Criptografia.ChecksumValidoOpcion( Convert.ToString( rowOpcFlag["variable"] ).Trim(), Convert.ToString( rowOpcFlag["condicion"] ).Trim(), Convert.ToString( rowOpcFlag["checksum"] ) ) ) {
                    _diccionarioGlobal.SetValue( datatable.Rows[i]["variable"].ToString().ToLower().Trim(), Convert.ToBoolean( datatable.Rows[i]["defecto"] ) );
                } else {
                    _diccionarioGlobal.SetValue( datatable.Rows[i]["variable"].ToString().ToLower().Trim(), Convert.ToBoolean( datatable.Rows[i]["estado"] ) );
                }
            }
            // Forces wl_factser to true under option code 9003.
            ValidaOPCFlag( 9003, "wl_factser", true );
        }
        /// <summary>
        /// Only acts when the variable exists and differs from tbValor. In that case it updates
        /// both the global dictionary and the stored company option; a missing variable is left
        /// absent.
        /// </summary>
        private void ValidaOPCFlag( int lnCodigo, string lcCodigo, bool tbValor ) // Indica la variable a validar
        {    // Indica el valor a validar
            object loValue;
            if ( _diccionarioGlobal.TryGetValue( lcCodigo, out loValue ) && Convert.ToBoolean( loValue ) != tbValor ) {
                _diccionarioGlobal.SetValue( lcCodigo, tbValor );
                FUNCTIONS._ModificarOpcemp( lnCodigo, lcCodigo, _empresa, tbValor );
            }
        }

        /// <summary>
        /// Each row's "valor" is stored as a boolean under its lower-cased, trimmed "variable"
        /// name.
        /// </summary>
        private void LoadValuesNotInEMP() {
            foreach ( DataRow r in _diccionariosLoaderDA.GetOpcFlagNotInEMP(_empresa).Rows ) {
                _diccionarioGlobal.SetValue( r["variable"].ToString().ToLower().Trim(), Convert.ToBoolean( r["valor"] ) );
            }
        }

        private void LoadMultidivisasComprasVentas() {
            // With the flag on, all three currency options are true. Otherwise accounting follows
            // the other two: purchases true and sales false give true, both false give false, and
            // a missing key counts as false.
            if ( Convert.ToBoolean( _diccionarioGlobal.GetValue( "wl_sage50" ) ) ) {
                _diccionarioGlobal.SetValue( "wl_divisacompra", true );
                _diccionarioGlobal.SetValue( "wl_divisaventa", true );
                _diccionarioGlobal.SetValue( "wl_divisaconta", true );
            } else {
                bool lbMultidivisaCompras = Convert.ToBoolean( _diccionarioGlobal.GetValue( "wl_divisacompra", false ) );
                bool lbMultidivisaVentas = Convert.ToBoolean( _diccionarioGlobal.GetValue( "wl_divisaventa", false ) );
                bool lbMultidivisaConta = ( lbMultidivisaCompras || lbMultidivisaVentas );
                _diccionarioGlobal.SetValue( "wl_divisaconta", lbMultidivisaConta );
            }
        }

        /// <summary>
        /// Each loader writes its own table into the global dictionary; the order follows the
        /// dictionary's enumeration.
        /// </summary>
        private void LoadInGlobalDiccionarioTablas() {
            foreach ( IDiccionarioTablaLoader diccionarioLoader in _diccionariosTablaLoader.Values ) {
                (( DiccionarioTablaLoader ) diccionarioLoader).LoadInGlobal();
            }
        }
        #endregion
    }
}
