using CallaBex.S50.Comunicados.Negocio.Clases;
using CallaBex.S50.Comunicados.Visual.Forms;
using CallaBex.S50.Comunicados.Visual.UserControls;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase.Clases;
using brinoria.formul.Classes;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using TipoDestinatarioComunicados = CallaBex.S50.Comunicados.Negocio.Clases.TipoDestinatarios;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    /// <summary>
    /// Clase que gestiona la generación de un comunicado de tipo impreso o de correo electrónico.
    /// </summary>
    public class ComunicadosGenerar
    {
        #region Enums

        /// <summary>
        /// Enumera los tipos de figuras posibles a los que se puede enviar comunicados y que no se mostraban en el buzón del comunicado el palpante.
        /// </summary>
        public enum ComunicaTipoFigura
        {
            /// <summary>
            /// ConfigurarComunicado maps these values to the clients, suppliers and
            /// potential-clients recipient collections. A value outside these three leaves that
            /// method returning false.
            /// </summary>
            Cliente = 0,
            Proveedor = 1,
            ClientePotencial = 2
        }

        /// <summary>
        /// Enumera los tipos posibles para las etiquetas del cuerpo del comunicado.
        /// </summary>
        public enum ComunicaTipoLabel
        {
            /// <summary>
            /// GetTipoLabel in _ComunicadoLabel picks one of these values from the tag text. In
            /// this class, FuncionSqlValor and FuncionSqlExec are the values tested, in
            /// ChangeLabelsTablaCampo, where they force the direct table lookup.
            /// </summary>
            Nodefinido = 0,
            Funcion = 1,
            TablaCampo = 2,
            Campo = 3,
            FuncionSqlValor = 4,
            FuncionSqlExec = 5
        }

        /// <summary>
        /// Enumera los tipos posibles del estado de una etiqueta del cuerpo del comunicado.
        /// </summary>
        public enum ComunicaEstadoLabel
        {
            /// <summary>
            /// A label starts as NoEncontrado and is reset to it for each new recipient. Lookups
            /// that find a property or data row move it to EncontradoSinValor, and the _Valor
            /// setter moves it to EncontradoConValor when the value is non-blank.
            /// ChangeLabelsResult groups labels by this state to build its warnings.
            /// </summary>
            NoEncontrado = 0,
            EncontradoSinValor = 1,
            EncontradoConValor = 2,
            ConError = 3
        }

        #endregion

        #region Atributos

        /// <summary>
        /// Código comunicado.
        /// </summary>
        private string _CodigoComunicado = "";

        /// <summary>
        /// Comunicado.
        /// </summary>
        private Comunicados _Comunicado;

        /// <summary>
        /// Cuerpo del comunicado.
        /// </summary>
        private string _Cuerpo = "";

        /// <summary>
        /// Datos que se cargarán conforme se analizan las etiquetas y se van obteniendo los datos de los destinatarios.
        /// </summary>
        private DataTable _datos = new DataTable();

        /// <summary>
        /// Datos con los campos adicionales que se cargarán conforme se analizan las etiquetas y se van obteniendo los datos de los destinatarios.
        /// </summary>
        private DataTable _datosCamposAdi = new DataTable();

        /// <summary>
        /// Código empresa en proceso.
        /// </summary>
        private string _EmpresaCodigo = string.Empty;

        /// <summary>
        /// Controla si se ha producido un error.
        /// </summary>
        private bool _ExisteError = true;

        /// <summary>
        /// Configuración del usuario.
        /// </summary>
        private ConfigUserForm loConfigUser;

        /// <summary>
        /// Configuración del usuario para la pantalla de impresión.
        /// </summary>
        private ConfigUserForm _ConfigUser
        {
            // The configuration is built on first read and loaded once for the current user, under
            // the print-options screen key and configuration name. LoadUserConfig and
            // SaveUserConfig then share this single instance, so a save writes over the same
            // record that was read.
            get
            {
                if (loConfigUser == null)
                {
                    loConfigUser = new ConfigUserForm();
                    loConfigUser._Load(Usuario._This._Codigo, _cPantallaImp, _ConfigImp);
                }

                return loConfigUser;
            }
        }

        /// <summary>
        /// Título de los mensajes.
        /// </summary>
        private String _TituloMsg = "Generación comunicado";

        /// <summary>
        /// Documento de la figura a la que se enviará el comunicado.
        /// </summary>
        private string _DocumentoFigura = string.Empty;

        /// <summary>
        /// Lista de las etiquetas que no se ha encontrado valor pero no aportan nada al destinatario. 
        /// Son los tipos condicionales y argumentos de informes que se dejan en el cuerpo del comunicado y el programa interpreta.
        /// </summary>
        private List<string> _EtiquetasOmitir = new List<string>(new string[]{ "[CARTA500.METALICO]", "[CARTA500.EJERCICIO]", "[CARTA500.IMPORTEISP]", "[CARTA500.T1ISP]", "[CARTA500.T2ISP]", "[CARTA500.T3ISP]", "[CARTA500.T4ISP]" });

        /// <summary>
        /// Tipo destinatarios del documento figura. (Clientes, Proveedores, etc)
        /// </summary>
        private int _TipoDestinatariosDocumento = 0;

        /// <summary>
        /// Datos de la empresa.
        /// </summary>
        private PropertyInfo[] _propsEmpresa;

        /// <summary>
        /// Datos del destinatario.
        /// </summary>
        private PropertyInfo[] _propsDestinatario;

        /// <summary>
        /// Número del envio (un comunicado puede ser enviado por etapas).
        /// </summary>
        private int _NumEnvio;

        /// <summary>
        /// Guarda el nombre del fichero con todos los ficheros adjuntos del comunicado.
        /// </summary>
        private List<string> _listaFicheros;

        /// <summary>
        /// Títulos de los campos clave de los destinatarios del fichero externo.
        /// </summary>
        private Dictionary<string, string> _dicFicheroExternoTitulos;

        /// <summary>
        /// Carpeta de archivos temporales y logs.
        /// </summary>
        private string _FolderTmp = "";

        /// <summary>
        /// Log de buzón de proceso.
        /// </summary>
        private string _LogFile = "";

        /// <summary>
        /// Datos de las etiquetas del cuerpo del comunicado.
        /// </summary>
        private Dictionary<string, _ComunicadoLabel> _dicLabels;

        /// <summary>
        /// Total de destinatarios.
        /// </summary>
        private int _MaxDestinatarios;

        /// <summary>
        /// Contador destinatario en proceso.
        /// </summary>
        private int _ContDestinatarios;

        /// <summary>
        /// Lista de las tablas destino para los destinatarios.
        /// </summary>
        private List<_ComunicadoTablasDestino> _listTablasDestino;

        /// <summary>
        /// Destinatario en proceso.
        /// </summary>
        private IDestinatario _oDestinatario;

        /// <summary>
        /// Procesa barra.
        /// </summary>
        private ProcessBar _oProcessBar;

        /// <summary>
        /// Controla si se graba en log de buzón de proceso.
        /// </summary>
        private bool _Visual;

        /// <summary>
        /// Controla si se está en la pantalla de previsualización.
        /// </summary>
        private bool _Preview;

        /// <summary>
        /// Controla si se está en la pantalla de correo de previsualización.
        /// </summary>
        private bool _PreviewMail;

        /// <summary>
        /// Tamaño del margen del comunicado.
        /// </summary>
        private int _Margen;

        /// <summary>
        /// Datos de los destinatarios.
        /// </summary>
        private List<IDestinatario> _listaDestinatarios;

        /// <summary>
        /// Datos del resultado de la impresión.
        /// </summary>
        private _ComunicadoResultado _oResultado;

        /// <summary>
        /// Impresora predeterminida del usuario.
        /// </summary>
        private string _PrinterPredet = string.Empty;

        /// <summary>
        /// Tiempo de pausa del envío, para la limitación de no superar el número máximo de correos permitidos.
        /// </summary>
        private double _TiempoEspera;

        /// <summary>
        /// Clave de configuación para guardar las opcions de impresión.
        /// </summary>
        private string _cPantallaImp = "OPCIMP_COMUNICA";

        /// <summary>
        /// Configuración de opciones de impresión.
        /// </summary>
        private string _ConfigImp = "Última configuración";

        /// <summary>
        /// Habilita la impresión asíncrona de los documentos.
        /// </summary>
        public bool PrintAsync { get; set; } = true;

        /// <summary>
        /// Estilos de cuerpo del comunicado para impresión y html.
        /// </summary>
        private string _cHtmlStyles = string.Empty;

        /// <summary>
        /// Estilos de cuerpo del comunicado para impresión y html.
        /// </summary>
        private string _HtmlStyles
        {
            get
            {
                // The editor stylesheet is fetched from FUNCTIONS only while the cached string is
                // blank, so later reads reuse what was fetched the first time.
                if (string.IsNullOrWhiteSpace(_cHtmlStyles))
                    _cHtmlStyles = FUNCTIONS._GetStylesCKEditor();

                _cHtmlStyles += Environment.NewLine + " body {  margin: 10px; font-family: \"Arial\"; font-weight: normal; font-style: normal;}";

                return _cHtmlStyles;
            }
        }

        /// <summary>
        /// Configuración de impresora.
        /// </summary>
        private PrinterSettings _oPrinterSettings;

        /// <summary>
        /// Configuración de impresora.
        /// </summary>
        private PrinterSettings _PrinterSettings
        {
            // The settings object is created lazily. A new PrinterSettings starts on the system
            // default printer, which GetPrinterPredet reads through PrinterName.
            get
            {
                if (_oPrinterSettings==null)
                    _oPrinterSettings = new PrinterSettings();

                return _oPrinterSettings;
            }
        }

        /// <summary>
        /// Tiempo en ms de espera entre la impresión de documentos.
        /// </summary>
        private int _TiempoEsperaImpreso
        {
            get
            {
                // -1 means the value has not been read yet. The first read loads it from the
                // database once, and later reads return the cached milliseconds.
                if (_nTiempoEsperaImpreso == -1)
                    ObtenerTiempoEsperaImpreso();

                return _nTiempoEsperaImpreso;
            }
        }

        /// <summary>
        /// Tiempo en ms de espera entre el envío de emails.
        /// </summary>
        private int _TiempoEsperaMail
        {
            get
            {
                // The same -1 sentinel is used here. The first email wait triggers the database
                // read, and every later email reuses that value.
                if (_nTiempoEsperaMail == -1)
                    ObtenerTiempoEsperaMail();

                return _nTiempoEsperaMail;
            }
        }

        /// <summary>
        /// Tabla de errores encontrados en el comunicado.
        /// </summary>
        private DataTable _oErrorsDataTable;

        /// <summary>
        /// Tabla de errores encontrados en el comunicado.
        /// </summary>
        public DataTable _ErrorsDataTable
        {
            get
            {
                // The table is created on first use with two columns, the tag text and the
                // message. ChangeLabelsResult appends one row per reported label, so the table
                // holds the warnings of the first recipient that was checked.
                if (_oErrorsDataTable == null)
                {
                    _oErrorsDataTable = new DataTable();
                    _oErrorsDataTable.Columns.Add("label").Caption = "Etíqueta";
                    _oErrorsDataTable.Columns.Add("error").Caption = "Error";
                }
                return _oErrorsDataTable;
            }
        }

        /// <summary>
        /// HTML del resultado con las etiquetas aplicadas.
        /// </summary>
        public string _ResultHtml
        {
            // ChangeLabelsPlantilla writes this value after each recipient's replacement, so after
            // a preview it holds the single simulated body.
            get { return _oResultado._ResultHtml; }
        }

        /// <summary>
        /// Datos de los resultados del comunicado.
        /// </summary>
        public _ComunicadoResultado _Resultado
        {
            get { return _oResultado; }
        }

        /// <summary>
        /// When this is true and direct email sending is enabled, StylesHtml leaves the body as a
        /// fragment and does not wrap it in an HTML document.
        /// </summary>
        public bool _EnvioDocumentoEmailPorPlantillaUnoAUno { get; set; }

        /// <summary>
        /// Mensaje de error.
        /// </summary>
        public string _MsgError = string.Empty;

        /// <summary>
        /// Mensaje resultado.
        /// </summary>
        public string _MsgResultado = string.Empty;

        /// <summary>
        /// Fecha inicio del proceso.
        /// </summary>
        private DateTime _IniProceso = DateTime.Now;

        /// <summary>
        /// Tiempo en ms de espera entre la impresión de documentos.
        /// </summary>
        private int _nTiempoEsperaImpreso = -1;

        /// <summary>
        /// Tiempo en ms de espera entre el envío de emails.
        /// </summary>
        private int _nTiempoEsperaMail = -1;

        /// <summary>
        /// Destinatarios de los resultados de impresión o mail de los comunicados.
        /// </summary>
        private List<IDestinatario>  _oDestinatarios = new List<IDestinatario>();

        /// <summary>
        /// Cuerpos finales de los comunicados procesados de los resultados de impresión o mail de los comunicados.
        /// </summary>
        private List<string> _oCuerpos = new List<string>();

        /// <summary>
        /// Habilita si el envío de mails debe realizarse directamente y no desde Outlook.
        /// </summary>
        private bool _lEnvioDirectoEmail = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_dirmail"));

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Inicializa instancias de la clase <see cref="ComunicadosGenerar"/>.
        /// Constructor completo de la clase 
        /// </summary>
        /// <param name="tlVisual">Parámetro si es una versión visual.</param>
        public ComunicadosGenerar(Boolean tlVisual = false)
        {
            // tlVisual controls whether ChangeLabelsResult reports unresolved tags and may ask the
            // user whether to continue.
            _Visual = tlVisual;

            ConstructorPrivado();
        }

        /// <summary>
        /// Inicializa instancias de la clase <see cref="ComunicadosGenerar"/>.
        /// Constructor completo de la clase 
        /// </summary>
        /// <param name="tcCodigo">Código comunicado.</param>
        /// <param name="tlVisual">Parámetro si es una versión visual.</param>
        public ComunicadosGenerar(String tcCodigo, Boolean tlVisual = false)
        {
            // Only the code is stored here. CheckComunicado later builds the Comunicados object
            // from it, once and on demand.
            _CodigoComunicado = tcCodigo;
            _Visual = tlVisual;

            ConstructorPrivado();
        }

        /// <summary>
        /// Inicializa instancias de la clar <see cref="ComunicadosGenerar"/>.
        /// Consturctor completo de la clase
        /// </summary>
        /// <param name="toComunicado">Comunicado</param>
        /// <param name="tlVisual">Parámetro si es una versión visual.</param>
        public ComunicadosGenerar(Comunicados toComunicado, Boolean tlVisual = false)
        {
            // With an object already supplied, CheckComunicado does not reload it, so any settings
            // changed on it before generation are kept.
            _Comunicado = toComunicado;
            _Visual = tlVisual;

            ConstructorPrivado();
        }

        /// <summary>
        /// Contructor privado de la clase.
        /// </summary>
        private void ConstructorPrivado()
        {
            // The company code is copied once. All queries, history rows and d_comuni updates made
            // by this instance use this copy.
            _EmpresaCodigo = EW_GLOBAL._Empresa._Codigo;
            // Zero means there is no override, so GetDestinatarios falls back to the recipient
            // type stored on the communication.
            _TipoDestinatariosDocumento = 0;

            _oResultado = new _ComunicadoResultado();
        }

        #endregion

        /// <summary>
        /// Método principal del proceso.
        /// </summary>
        /// <param name="toProcessBar">Barra proceso.</param>
        /// <returns>Resultado del proceso.</returns>
        public bool _Generar(ProcessBar toProcessBar = null)
        {
            // In the printed path, lRet holds the "print one by one" choice from the dialog, not
            // the method's result. The result comes from _ExisteError.
            bool lRet = false;
            bool lnCancelado = false;

            // A caller's bar is reused. Otherwise a private one is created so that progress and
            // cancellation checks still have an object to work with.
            if (toProcessBar!=null)
                _oProcessBar = toProcessBar;
            else
                _oProcessBar = new ProcessBar(false, "Generación comunicado");

            // When there is no communication object, CheckComunicado tries to build it from the
            // code. If that fails, the method returns at once with _MsgError set.
            if (_Comunicado == null && !CheckComunicado()) return false;

            if (_Comunicado._TipoEnvio == TipoEnvioComunicados.Impreso)
            {
                // This check runs again for printed communications because it also reads the
                // current default printer, which later printer switching needs.
                if (!CheckComunicado()) return false;

                // Recipients are loaded before the dialog so that the dialog is shown only when
                // there is more than one recipient.
                GetDestinatarios();

                // With a single recipient no options dialog is shown, and the printer and copies
                // stored on the communication are used as they are.
                if (_listaDestinatarios.Count > 1)
                {
                    using (frmReportAction loForm = new frmReportAction())
                    {
                        OpcionesImpresionComunicado loUserControl = new OpcionesImpresionComunicado();

                        loForm._ReportBase = "";
                        loForm._Nombre = "Impresión de " + _Comunicado._Nombre;
                        loForm._Printer = _Comunicado._Impresora;
                        loForm._UserControlAdicional = loUserControl;
                        loForm._PrinterCopies = 0;
                        loForm._MostrarExportacionCSV = false;
                        loForm._MostrarOpcionColores = false;
                        loForm._ShowExport = false;
                        loForm._ShowEditMode = false;
                        loForm._ShowVistaPreliminar = false;

                        // Previously saved "one by one" and margin options are placed in the user
                        // control before the dialog opens.
                        LoadUserConfig(loUserControl);
                        loForm._ShowDialog();

                        // On OK, the chosen printer, copies, margin and one-by-one flag are copied
                        // back and saved as the user's last values. On cancel nothing is
                        // generated, and the method returns false because _ExisteError still holds
                        // its initial true.
                        if (loForm.DialogResult == DialogResult.OK)
                        {
                            _Comunicado._Impresora = loForm._Printer;
                            _Comunicado._Copias = ((OpcionesImpresionComunicado)loForm._UserControlAdicional)._Copias;
                            lRet = ((OpcionesImpresionComunicado)loForm._UserControlAdicional)._ImprimirUnoXUno;
                            _Margen = ((OpcionesImpresionComunicado)loForm._UserControlAdicional)._Margen;

                            SaveUserConfig(loUserControl);
                        }
                        else
                            lnCancelado = true;
                    }
                }
            }

            if (!lnCancelado)
            {
                // Generation runs inline when each email is validated one by one, or when a
                // printed communication has one recipient or was set to print one by one. In that
                // case PrintAsync is cleared so every body is printed inside the loop. Otherwise
                // the ProcessBar worker runs generation, and emails are still sent inside its
                // loop.
                if (_Comunicado._EmailValidarUnoAUno || (_Comunicado._TipoEnvio == TipoEnvioComunicados.Impreso && (_listaDestinatarios.Count == 1 || lRet)))
                {
                    PrintAsync = false;
                    GenerarComunicado();
                }
                else
                {
                    // The worker runs the full generation, and on completion any bodies queued for
                    // asynchronous printing are printed together.
                    _oProcessBar._Delegar_Work += () => this._ExecuteRunWorkerGenerar();
                    _oProcessBar._Delegar_OnCompleteWork += () => this._RunWorkerGenerarCompleted();
                    _oProcessBar._CancelationAllowed = true;
                    _oProcessBar._SleepTime = 50;

                    _oProcessBar._Start();
                }
            }

            // _ExisteError turns false only when GenerarComunicado reaches its end, so this
            // returns false whenever generation stopped early on a failed check or had no
            // recipients.
            return !_ExisteError;
        }

        /// <summary>
        /// Simula el proceso.
        /// </summary>
        public bool _Simular()
        {
            // In preview mode nothing is sent or written to the database, and generation stops
            // after the first recipient, whose body can be read through _ResultHtml.
            _Preview = true;

            GenerarComunicado();

            return !_ExisteError;
        }

        /// <summary>
        /// Simula el proceso.
        /// </summary>
        public bool _Simular(String tcDocumentoFigura, ComunicaTipoFigura toTipoFigura, String tcCuerpo)
        {
            // _PreviewMail makes unresolved tags come out blank instead of marked in red, so the
            // simulated body looks like the email that would be sent.
            _Preview = true;
            _PreviewMail = true;
            _DocumentoFigura = tcDocumentoFigura;

            // Generation runs only if a one-recipient communication could be built for the given
            // figure. Otherwise _MsgError explains why and the result is false.
            if (ConfigurarComunicado(toTipoFigura, tcCuerpo))
                GenerarComunicado();

            return !_ExisteError;
        }

        /// <summary>
        /// Método para obtener el valor del campo para la etiquta de impresión. Se permite otros campos adicionales 
        /// añadiendo su introducción en este método.
        /// Este método se ejecutará después de los addón de comunicados, por lo que se podrán sobreescribir los posibles
        /// valores para las etiquetas o añadir etiquetas extras en el cuerpo del comunicado.
        /// </summary>
        /// <param name="toLabel">Datos del campo.</param>
        public bool _GetLabelValue(_ComunicadoLabel toLabel)
        {
            // A null label is accepted without any work, and the method always returns true.
            if (toLabel == null) return true;

            // Fixed functions such as [DATE()] are tried first. Only a tag that is not one of
            // those is looked up as a company, recipient or external-file property.
            if (!ChangeLabelsFuntion(toLabel))
                ChangeLabelsProperties(toLabel);

            // If the value is still blank and there is a current recipient code, a second-level
            // lookup reads the field directly from the tag's table.
            if (string.IsNullOrWhiteSpace(toLabel._Valor)
                && _oDestinatario!=null && !string.IsNullOrWhiteSpace(_oDestinatario._Codigo))
                ChangeLabelsTablaCampo(toLabel, _oDestinatario._Codigo);

            return true;
        }

        /// <summary>
        /// Configurar el comunicado en tiempo de ejecución para el tipo id figura indicaco.
        /// </summary>
        /// <param name="toTipoFigura">Tipo figura.</param>
        /// <returns>Resultado de la configuración.</returns>
        private bool ConfigurarComunicado(ComunicaTipoFigura toTipoFigura, string tcCuerpo)
        {
            bool lRet = false;

            // Without a figure code no communication is built, and the caller gets false with the
            // message set.
            if (string.IsNullOrWhiteSpace(_DocumentoFigura))
            {
                _MsgError = "El destinatario no existe.";

                return lRet;
            }

            // The new communication has no code. The GetDatosDestinatarios* methods use that blank
            // code to choose their preview query, which reads the master table directly instead of
            // d_comuni.
            _Comunicado = new Comunicados();
            _Comunicado._Cuerpo = tcCuerpo;

            // Any figure type not listed below leaves lRet false.
            switch (toTipoFigura)
            {
                case ComunicaTipoFigura.Cliente:
                    lRet = ConfigurarComunicadoCliente();
                    break;
                case ComunicaTipoFigura.ClientePotencial:
                    lRet = ConfigurarComunicadoClientePotencial();
                    break;
                case ComunicaTipoFigura.Proveedor:
                    lRet = ConfigurarComunicadoProveedor();
                    break;
            }

            return lRet;
        }

        /// <summary>
        /// Configura el comunicado para el tipo de figura CLIENTE.
        /// </summary>
        private bool ConfigurarComunicadoCliente()
        {
            // A single recipient line is added for the figure code. That collection becomes the
            // active one, and the type override makes GetDestinatarios cast it as a clients
            // collection.
            _Comunicado._DestinatariosClientes._NewItem(_DocumentoFigura);
            _Comunicado._ManteTRelDestinatarios = _Comunicado._DestinatariosClientes;
            _TipoDestinatariosDocumento = (int)TipoDestinatarioComunicados.Clientes;

            return true;
        }

        /// <summary>
        /// Configura el comunicado para el tipo de figura CLIENTE POTENCIAL.
        /// </summary>
        private bool ConfigurarComunicadoClientePotencial()
        {
            // This is the same single-recipient setup as for clients, applied to the
            // potential-clients collection.
            _Comunicado._DestinatariosClientesPotenciales._NewItem(_DocumentoFigura);
            _Comunicado._ManteTRelDestinatarios = _Comunicado._DestinatariosClientesPotenciales;
            _TipoDestinatariosDocumento = (int)TipoDestinatarioComunicados.ClientesPotenciales;

            return true;
        }

        /// <summary>
        /// Configura el comunicado para el tipo de figura PROVEEDOR.
        /// </summary>
        private bool ConfigurarComunicadoProveedor()
        {
            // This is the same single-recipient setup as for clients, applied to the suppliers
            // collection.
            _Comunicado._DestinatariosProveedores._NewItem(_DocumentoFigura);
            _Comunicado._ManteTRelDestinatarios = _Comunicado._DestinatariosProveedores;
            _TipoDestinatariosDocumento = (int)TipoDestinatarioComunicados.Proveedores;

            return true;
        }

        #region Private Methods

        /// <summary>
        /// Generar comunificado.
        /// </summary>
        private void _ExecuteRunWorkerGenerar()
        {
            GenerarComunicado();
        }

        /// <summary>
        /// Generar comunicado.
        /// </summary>
        private void GenerarComunicado()
        {
            // The check runs on every generation, including the worker path. For direct email it
            // also validates the user's SMTP settings before anything is sent.
            if (!CheckComunicado()) return;

            // The folder must exist before the log file name is built in it. The name records
            // whether this is a simulation or a real generation.
            CreateFolder();

            _LogFile = FunctionsComu._GetFileLog(_FolderTmp, _Preview ? "Simular" : "Generar");

            // Recipients and their data tables are loaded again here, even if _Generar already
            // loaded them, so _datos and _datosCamposAdi always match this run.
            GetDestinatarios();

            // When no recipient passes the filters, generation stops with a message and
            // _ExisteError stays true.
            if (_MaxDestinatarios == 0)
            {
                _MsgError = "No existen destinatarios en el comunicado.";

                return;
            }

            // Add-ons run before attachments, the run number and company data are gathered, so
            // they can prepare anything those steps read.
            _Comunicado._Addons_GenerarComunicado(TipoExecute.Before);
            GetFicherosAdjuntos();
            GetNumeroEnvio();
            GetDatosEmpresa();
            ActuaBarraProgreso(0, "Iniciando generación comunicado");
            // Counters, the start time used by GetTimeSpam and the asynchronous print queues are
            // reset, so a second run on the same instance starts clean.
            _ContDestinatarios = 0;
            _IniProceso = System.DateTime.Now;
            _oDestinatarios.Clear();
            _oCuerpos.Clear();

            foreach (IDestinatario loDestinatario in _listaDestinatarios)
            {
                // After a cancellation request the remaining recipients are skipped one by one
                // rather than by leaving the loop.
                if (_oProcessBar==null || _oProcessBar!=null && !_oProcessBar._CancellationPending)
                {
                    // The template is reloaded for each recipient because the previous iteration
                    // overwrote _Cuerpo with its resolved text.
                    GetCuerpo();

                    InicializarDestinatario(loDestinatario);
                    // FOREACH blocks are expanded before any tag replacement, because the tag
                    // replacements rewrite text that the block pattern must still match.
                    _Cuerpo = ChangeForEachs(loDestinatario._Codigo);
                    // ChangeLabels returns false only when the user answers No to the
                    // unresolved-tags warning. Leaving the loop this way still runs the After
                    // add-ons and the final log below.
                    if (!ChangeLabels(loDestinatario._Codigo)) break;
                    // A preview needs only the first recipient's body, so the loop ends once its
                    // tags are replaced.
                    if (_Preview) break;

                    // Emails, and prints when PrintAsync is off, are presented at once to the
                    // trimmed destination. Otherwise the recipient and its body are queued as a
                    // pair for _RunWorkerGenerarCompleted.
                    if (_Comunicado._TipoEnvio == TipoEnvioComunicados.EMail || !PrintAsync)
                        Presentar(new List<string>() { loDestinatario._Destino.Trim() });
                    else
                    {
                        _oDestinatarios.Add(loDestinatario);
                        _oCuerpos.Add(_Cuerpo);
                    }

                    FunctionsComu._SaveLog(_LogFile, "Finalizado comunicado para el destinatario", false, true);
                }
            }

            string lcMotivo = string.Empty;

            // A cancelled run skips the After add-ons and records the reason in the final log
            // line.
            if (_oProcessBar!=null && _oProcessBar._CancellationPending)
                lcMotivo = "a petición del usuario";
            else
                _Comunicado._Addons_GenerarComunicado(TipoExecute.After);

            FunctionsComu._SaveLog(_LogFile, "Finalizado proceso de generación " + lcMotivo, false, true);
            ActuaBarraProgreso(2);

            // Reaching this point marks the run as successful, whatever the individual recipients'
            // results were. Those results are counted in _oResultado.
            _ExisteError = false;
        }

        /// <summary>
        /// Cambiar las etiquetas para generar.
        /// </summary>
        private string ChangeForEachs(string tcCodigoDestinatario)
        {
            FunctionsComu._SaveLog(_LogFile, "Proceso cambio 'foreach'", false, true);

            // Tiene que ser al principio, después hay otros proceso que hacen replace campos y puede dar error
            foreach (Match loMatch in Regex.Matches(_Cuerpo, @"\[FOREACH\](?<content>.*)\[ENDFOREACH\]"))
            {
               // The listing configuration builds the expanded text for this recipient and returns
               // it in the label's _Valor.
               _ComunicadoLabel loItem = _Comunicado._ConfiguracionComunicadosListados._GetValueForEach(loMatch.Value, tcCodigoDestinatario, this);

                // The matched block is escaped so it is replaced literally, and every identical
                // occurrence is replaced. The value is a Regex replacement string, so any "$"
                // sequences in it are read as substitutions.
                _Cuerpo = Regex.Replace(_Cuerpo, Regex.Escape(loMatch.Value), loItem._Valor);
            }

            FunctionsComu._SaveLog(_LogFile, "Proceso cambio 'foreach' finalizado", false, true);

            return _Cuerpo;
        }

        /// <summary>
        /// Al finalizar el proceso en background.
        /// </summary>
        private void _RunWorkerGenerarCompleted()
        {
            // Only printed communications queue bodies. Emails were already sent inside the
            // generation loop, so nothing is left for them here.
            if (_Comunicado._TipoEnvio == TipoEnvioComunicados.Impreso && _oDestinatarios.Count()>0)
                Presentar(_oDestinatarios, _oCuerpos);
        }

        private bool CheckComunicado()
        {
            // Each check below runs only if the previous ones passed, and the first failure leaves
            // its text in _MsgError.
            bool lRet = true;
            
            if (!string.IsNullOrWhiteSpace(_CodigoComunicado) && _Comunicado == null)
            {
                // The letter is loaded from its code only once, so options chosen before
                // generation are kept.
                _Comunicado = new Comunicados(_CodigoComunicado);

                if (_Comunicado == null)
                {
                    _MsgError = "No existe el código de comunicado " + _CodigoComunicado + ".";
                    lRet = false;
                }
            }
            else if (_Comunicado == null)
            {
                // With neither a code nor an object there is nothing to generate.
                _MsgError = "No existe el comunicado.";
                lRet = false;
            }

            // A communication without a body fails here, before any recipients are read.
            if (lRet && string.IsNullOrWhiteSpace(_Comunicado._Cuerpo))
            {
                _MsgError = "No se ha definido el cuerpo del comunicado.";
                lRet = false;
            }

            // External-file recipients need the key-field titles before their objects can be
            // built, so a failed deserialization stops generation.
            if (lRet && ComunicadoDestExterno())
            {
                if (!Deserialize())
                    lRet = false;
            }

            // This fails only for real direct-email sends with incomplete user mail settings. See
            // ConfiguracionSmtp.
            if (lRet && !ConfiguracionSmtp())
            {
                lRet = false;
            }

            if (_Comunicado._TipoEnvio == TipoEnvioComunicados.Impreso)
            {
                // The current default printer is remembered so that it can be restored after each
                // switch to the communication's printer.
                _PrinterPredet = GetPrinterPredet();
            }

            return lRet;
        }

        /// <summary>
        /// Inicializar datos del destinatario.
        /// </summary>
        /// <param name="loDestinatario">Destinatario</param>
        private void InicializarDestinatario(IDestinatario loDestinatario)
        {
            FunctionsComu._SaveLog(_LogFile, "Iniciar comunicado para el destinatario " + loDestinatario._Nombre, false, true);

            // The counter is 1-based for the recipient being processed. It drives the progress bar
            // and is stored as the linia value of the history row.
            _ContDestinatarios++;
            _oDestinatario = loDestinatario;

            ActuaBarraProgreso(1, "Destinatario " + loDestinatario._Nombre);

            // Property metadata is read from the recipient's own runtime type, so property lookups
            // work for any IDestinatario implementation.
            _propsDestinatario = _oDestinatario.GetType().GetProperties();

            // Previews never touch d_comuni.
            if (_Preview) return;

            // Actualizar el destinatario para que se le mezcle el control de seleccion en el buzón de entrada.
            if (!DB.SQLExec(string.Format(@"
                            UPDATE {0} SET envio_in = {1}
                            WHERE empresa = {2} AND 
                                  codigo = {3} AND 
                                  linia = {4}",
                            DB.SQLDatabase("GESTION", "d_comuni"),
                            DB.SQLTrue(),
                            DB.SQLString(_EmpresaCodigo),
                            DB.SQLString(_Comunicado._Codigo),
                            loDestinatario._Linea)))
            {
                FunctionsComu._SaveLog(_LogFile, DB.Error_Message, true, true);
                DB.Registrar_Error(new Exception(DB.Error_Message));
            }
        }

        private bool Deserialize()
        {
            // The result stays false unless the titles JSON was present and parsed.
            bool lRet = false;
            JavaScriptSerializer oSerializer = new JavaScriptSerializer();

            _dicFicheroExternoTitulos = new Dictionary<string, string>();

            try
            {
                // The setting is a JSON object of string pairs. Text from "@@" onward is dropped,
                // together with the character just before it. For example, "Email @@x" gives
                // "Email". A value starting with "@@" is kept whole.
                if (!string.IsNullOrEmpty(_Comunicado._Imp_CamposEmailDireccion))
                {
                    var _dicAux = oSerializer.Deserialize<Dictionary<string, string>>(_Comunicado._Imp_CamposEmailDireccion);

                    foreach (var item in _dicAux)
                    {
                        int ln = item.Value.IndexOf("@@");

                        string auxV = ln > 0 ? item.Value.Substring(0, ln - 1).Trim() : item.Value;

                        _dicFicheroExternoTitulos.Add(item.Key, auxV);

                    }
                    lRet = true;
                }
                else
                    throw new Exception("No se ha definido los campos de los destinatarios.");
            }
            catch (Exception ex)
            {
                // The message combines a fixed explanation with the parser's error, and is also
                // written to the log as an error.
                _MsgError = "No se han podido obtener los títulos de los campos" + Environment.NewLine + ex.Message;
                FunctionsComu._SaveLog(_LogFile, _MsgError, true, true);
            }

            return lRet;
        }

        private bool ComunicadoDestExterno()
        {
            if (_Comunicado != null)
            {
                // Only the external-file recipient type counts. A missing communication counts as
                // not external.
                if (_Comunicado._nTipoDestinatarios == (int)TipoDestinatarioComunicados.FicheroExterno) return true;
            }

            return false;
        }

        private void GetFicherosAdjuntos()
        {
            // A fresh list is created on each run. Previews attach nothing.
            _listaFicheros = new List<string>();

            if (_Preview) return;

            FunctionsComu._SaveLog(_LogFile, "Obtener ficheros adjuntos", false, true);

            string lcFichero = string.Empty;

            // Attachment names are resolved under the server root in COMUNICADOS\DOCUMENTOS, and
            // only files that exist on disk are kept.
            foreach (FicherosAdjuntosComunicados.Linea loLinea in _Comunicado._FicherosAdjuntosComunicados._Items)
            {
                if (!string.IsNullOrWhiteSpace(loLinea._Fichero))
                    lcFichero = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "COMUNICADOS", "DOCUMENTOS", loLinea._Fichero.Trim());

                if (File.Exists(lcFichero)) _listaFicheros.Add(lcFichero);
            }

            // Add-ons may append further paths to the same list that the mail sends.
            _Comunicado._Addons_AdjuntarArchivosAdicionales(_listaFicheros);

            FunctionsComu._SaveLog(_LogFile, "Obtener ficheros adjuntos finalizado", false, true);
        }

        /// <summary>
        /// Obtiene los destinatarios en formato IDestinatario para poder interar por ellos y añadirlos al dataset.
        /// </summary>
        private void GetDestinatarios()
        {
            FunctionsComu._SaveLog(_LogFile, "Obtener destinatarios", false, true);

            _listaDestinatarios = new List<IDestinatario>();
            // The active recipient collection is cast below to the concrete type that matches the
            // chosen recipient type.
            IManteTRelDestinatarios lomanteRelDestinatarios = _Comunicado._ManteTRelDestinatarios;
            _listTablasDestino = new List<_ComunicadoTablasDestino>();

            // Siempre se añade la tabla Gestion.EMPRESA
            _listTablasDestino.Add(new _ComunicadoTablasDestino(new List<string>() { "EMPRESA" }, _EmpresaCodigo, "EMPRESA", "GESTION"));

            // An override set by ConfigurarComunicado wins. Otherwise the communication's stored
            // type is used.
            switch (_TipoDestinatariosDocumento > 0 ? _TipoDestinatariosDocumento : _Comunicado._nTipoDestinatarios)
            {
                // Lines with a blank destination or a send date are left out, except in preview.
                // Each destination entry lists the tag prefixes accepted for that type, for
                // example "CLIENTES" or "CLIENTE", plus the physical table and database.
                case (int)TipoDestinatarioComunicados.Clientes:
                    _listaDestinatarios = ((DestinatariosClientes)lomanteRelDestinatarios)._Items
                        .Where(x => DestinatarioCondicion(x._Destino, x._FechaEnvio))
                        .Cast<IDestinatario>().ToList();
                    _listTablasDestino.Add(new _ComunicadoTablasDestino(new List<string>() { "CLIENTES", "CLIENTE" }, "", "CLIENTES", "GESTION"));
                    GetDatosDestinatariosClientes();
                    break;
                // Suppliers accept the PROVEED or PROVEEDOR prefixes and load their data and
                // additional fields from the supplier tables.
                case (int)TipoDestinatarioComunicados.Proveedores:
                    _listaDestinatarios = ((DestinatariosProveedores)lomanteRelDestinatarios)._Items
                        .Where(x => DestinatarioCondicion(x._Destino, x._FechaEnvio))
                        .Cast<IDestinatario>().ToList();
                    _listTablasDestino.Add(new _ComunicadoTablasDestino(new List<string>() { "PROVEED", "PROVEEDOR" }, "", "PROVEED", "GESTION"));
                    GetDatosDestinatariosProveedores();
                    break;
                // Potential clients accept the PRCLIENT or CLIENTEPOTENCIAL prefixes. Their data
                // query has no additional-fields step.
                case (int)TipoDestinatarioComunicados.ClientesPotenciales:
                    _listaDestinatarios = ((DestinatariosClientesPotenciales)lomanteRelDestinatarios)._Items
                        .Where(x => DestinatarioCondicion(x._Destino, x._FechaEnvio))
                        .Cast<IDestinatario>().ToList();
                    _listTablasDestino.Add(new _ComunicadoTablasDestino(new List<string>() { "PRCLIENT", "CLIENTEPOTENCIAL" }, "", "PRCLIENT", "GESTION"));
                     GetDatosDestinatariosClientesPotenciales();
                    break;
                // External-file lines are turned into _ComunicadoExterno objects holding their
                // column values. No table or data set is added, so their tags are resolved from
                // those objects.
                case (int)TipoDestinatarioComunicados.FicheroExterno:
                    ((DestinatariosFicheroExterno)lomanteRelDestinatarios)._Items
                           .ToList()
                           .ForEach(x => { DestinatarioExterno(x, ref _listaDestinatarios); });
                    break;
                // Sellers get a destination table but no preloaded data, so their tags are
                // resolved from properties or by querying VENDEDOR directly.
                case (int)TipoDestinatarioComunicados.Vendedores:
                    _listaDestinatarios = ((DestinatariosVendedores)lomanteRelDestinatarios)._Items
                        .Where(x => DestinatarioCondicion(x._Destino, x._FechaEnvio))
                        .Cast<IDestinatario>().ToList();
                    _listTablasDestino.Add(new _ComunicadoTablasDestino(new List<string>() { "VENDEDOR" }, "", "VENDEDOR", "GESTION"));
                    break;
                // Account recipients load client and supplier data together into one table. See
                // GetDatosDestinatariosCuentas.
                case (int)TipoDestinatarioComunicados.CuentasContables:
                    _listaDestinatarios = ((DestinatariosCuentas)lomanteRelDestinatarios)._Items
                        .Where(x => DestinatarioCondicion(x._Destino, x._FechaEnvio))
                        .Cast<IDestinatario>().ToList();
                    _listTablasDestino.Add(new _ComunicadoTablasDestino(new List<string>() { "CUENTAS", "CUENTA" }, "", "CUENTAS", "GESTION"));
                    GetDatosDestinatariosCuentas();
                    break;
                // Users are looked up in the COMUNES database rather than GESTION.
                case (int)TipoDestinatarioComunicados.Usuarios:
                    _listaDestinatarios = ((DestinatariosUsuarios)lomanteRelDestinatarios)._Items
                        .Where(x => DestinatarioCondicion(x._Destino, x._FechaEnvio))
                        .Cast<IDestinatario>().ToList();
                    _listTablasDestino.Add(new _ComunicadoTablasDestino(new List<string>() { "USUARIOS", "USUARIO" }, "", "USUARIOS", "COMUNES"));
                    break;
                // An undefined type leaves the list empty, so GenerarComunicado stops with "no
                // recipients".
                case (int)TipoDestinatarioComunicados.NoDefinido:
                default:
                    break;
            }

            // Si es de tipo listado filtra los destinatarios que se ha seleccionado la condición foreach correspondiente
            if (_Comunicado._TipoPlantilla == TipoPlantillaComunicados.Listados
                && _listaDestinatarios != null)
            {
                List<IDestinatario> loTmp = new List<IDestinatario>();

                _listaDestinatarios.ForEach(f => 
                {
                    if (_Comunicado._ConfiguracionComunicadosListados._ExisteDestinatarioListado(f._Codigo))
                        loTmp.Add(f);
                });

                _listaDestinatarios = loTmp;
            }

            // The count is stored both for the progress gauge and for the caller's result summary.
            _MaxDestinatarios = _listaDestinatarios != null ? _listaDestinatarios.Count : 0;
            _oResultado._NumDestinatarios = _MaxDestinatarios;
            FunctionsComu._SaveLog(_LogFile, "Obtener destinatarios finalizado", false, true);
        }

        private void DestinatarioExterno(DestinatariosFicheroExterno.DestinatarioFicheroExterno toDestina, ref List<IDestinatario> lista)
        {
            // The same send filter as the other types applies, and accepted lines are appended to
            // the list passed in.
            if (DestinatarioCondicion(toDestina._Destino, toDestina._FechaEnvio))
            {
                lista.Add(new _ComunicadoExterno(_Comunicado, toDestina, _dicFicheroExternoTitulos));
            }
        }

        /// <summary>
        /// Controla si el destinatario cumple las condiciones para ser añadido a los datos para generar el comunicado.
        /// </summary>
        private bool DestinatarioCondicion(string tcDestino, DateTime? tdFechaEnvio)
        {
            // Previews accept every line, including already sent ones, so any figure can be
            // simulated.
            if (_Preview) return true;

            // A null date prints as empty, so only a line that has never been sent and has a
            // destination is accepted. Any stored date excludes the line.
            return !string.IsNullOrWhiteSpace(tcDestino) && string.IsNullOrWhiteSpace(tdFechaEnvio.ToString());
        }

        /// <summary>
        /// Obtiene el número de envio informado en la tabla h_comuni.
        /// </summary>
        private void GetNumeroEnvio()
        {
            // Previews do not use a run number, because they write no history.
            if (_Preview) return;

            FunctionsComu._SaveLog(_LogFile, "Obtener número de envio", false, true);

            string lcSql = string.Empty;
            int lnNumEnvio = 0;
            DataTable loTable = new DataTable();
            
            // The highest run number recorded for this company and communication is read, with 0
            // when none exist, so the first run gets 1.
            lcSql = $@"
                     SELECT coalesce(MAX(envio),0) AS envio FROM {DB.SQLDatabase("GESTION", "h_comuni")}
                        WHERE empresa = {DB.SQLString(_EmpresaCodigo)} AND codigo = {DB.SQLString(_Comunicado._Codigo)}";

            // If the query fails, the previous number stays 0 and this run is numbered 1.
            if (DB.SQLExec(lcSql, ref loTable, 0))
                if (loTable != null)
                    lnNumEnvio = Convert.ToInt32(loTable.Rows[0]["envio"]);

            // Every history row written during this run shares this number.
            _NumEnvio = lnNumEnvio + 1;

            // Limpiar los objetos no necesarios
            FUNCTIONS._DisposeDatatable(loTable);

            FunctionsComu._SaveLog(_LogFile, "Obtener número de envio finalizado", false, true);
        }

        private void GetDatosEmpresa()
        {
            // Company property metadata is read once per run. ChangeLabelsProperties uses it for
            // EMPRESA tags.
            _propsEmpresa = EW_GLOBAL._Empresa.GetType().GetProperties();
        }

        /// <summary>
        /// Obtiene los datos si existen del destinatario Cliente.
        /// </summary>
        private bool GetDatosDestinatariosClientes()
        {
            string lcFrom = string.Empty;
            string lcWhere = string.Empty;
            string lcEnvioField = string.Empty;

            FunctionsComu._SaveLog(_LogFile, "Obtener destinatarios clientes", false, true);

            // A communication with no code comes from ConfigurarComunicado. It reads the single
            // client directly, leaves the destination column blank, and stores the code in
            // _DocumentoFigura, which makes the additional-fields query target that one client.
            if (_Preview && _listaDestinatarios != null && _listaDestinatarios.Count > 0 && string.IsNullOrWhiteSpace(_Comunicado._Codigo))
            {
                lcEnvioField = " , SPACE(1) AS '" + GetCampoDestino() +"'";
                lcFrom = " " + DB.SQLDatabase("CLIENTES") + " C ";
                lcWhere = " c.codigo = " + DB.SQLString(_listaDestinatarios.First()._Codigo.Trim());
                _DocumentoFigura = _listaDestinatarios.First()._Codigo;
            }
            else
            {
                // Normal runs join this communication's d_comuni lines to CLIENTES, so only listed
                // clients are read, each with its destination.
                lcEnvioField = " , max(coalesce(D.destino,SPACE(1))) AS '" + GetCampoDestino() + "'";
                lcFrom = " " + DB.SQLDatabase("d_comuni") + @" D INNER JOIN 
                                  " + DB.SQLDatabase("CLIENTES") + " C on d.empresa = " + DB.SQLString(_EmpresaCodigo) + " and D.CLAVE = C.CODIGO ";
                lcWhere = @" d.empresa = " + DB.SQLString(_EmpresaCodigo) + @"  and
                              d.codigo = " + DB.SQLString(_Comunicado._Codigo);
            }

            // Column aliases equal the tag field names, for example 'F.PAGO' or 'RAZON SOCIAL', so
            // ChangeLabelsDatos can find a tag's value by column name. Grouping by code with max()
            // folds the contact, bank and activity joins into one row per client. The BANCO1 to
            // BANCO5 columns are blank placeholders filled afterwards.
            string lcSql = $@"
        	        SELECT C.CODIGO AS CODIGO,
                max(C.NOMBRE) as NOMBRE, 
                max(C.NOMBRE2) AS 'RAZON SOCIAL', 
                max(C.DIRECCION) as 'DIRECCION', 
                max(C.POBLACION) as POBLACION, 
                max(C.PROVINCIA) as PROVINCIA,
                max(C.CODPOST) as CODPOST, 
                max(C.CODPOST) as 'C.POSTAL', 
                max(C.CIF) as CIF,
                max(coalesce(LIN.NOMBRE,SPACE(30))) AS NOMBRE_LIN_DES,
                max(coalesce(PAI.NOMBRE,SPACE(30))) AS 'PAIS', 
                max(coalesce(RU.NOMBRE,SPACE(30))) AS 'RUTA', 
                max(coalesce(VE.NOMBRE,SPACE(30))) AS 'VENDEDOR', 
                max(coalesce(TA.NOMBRE,SPACE(30))) AS 'TARIFA', 
                max(coalesce(FP.NOMBRE,SPACE(30))) AS 'F.PAGO', 
                max(coalesce(TI.NOMBRE,SPACE(30))) AS 'TIPO IVA', 
                max(coalesce(AG.NOMBRE,SPACE(30))) AS 'AGENCIA', 
                max(coalesce(ZO.DESCRIPCIO,SPACE(30))) AS 'ZONA',
                max(coalesce(ACT.NOMBRE,SPACE(30))) AS 'ACTIVIDAD',
                max(coalesce(LIN.NOMBRE,space(10))) AS 'LINEA DTO.',
                max(C.PAIS) AS CODIGO_PAIS,
                max(C.RUTA) AS CODIGO_RUTA, 
                max(C.ZONA) AS CODIGO_ZONA,
                max(C.VENDEDOR) AS CODIGO_VENDEDOR, 
                max(C.TARIFA) AS CODIGO_TARIFA, 
                max(C.FPAG) AS CODIGO_FPAG,
                max(C.TIPO_IVA) AS CODIGO_TIPOIVA,
                max(C.AGENCIA) AS CODIGO_AGENCIA,
                max(coalesce(AC.ACTIVIDAD,SPACE(10))) AS CODIGO_ACTIVIDAD, 
                max(C.EMAIL) AS EMAIL,
                max(C.EMAIL_F) AS C_EMAIL_F,
                max(C.FECHA_BAJ) AS FECHA_BAJ,
                max(coalesce(CO.PERSONA,SPACE(15))) AS CONTACTO, 
                max(coalesce(CO.TELEFONO,SPACE(15))) AS 'TELEFONO', 
                max(coalesce(B1.TIPOCTA,SPACE(4))) AS TIPOCTA1, 
                max(coalesce(B1.IBAN,SPACE(4))) AS IBAN1,
                max(coalesce(B1.CUENTAIBAN,SPACE(20))) AS CUENTAIBAN1, 
                SPACE(50) AS BANCO1, 
                max(coalesce(B1.SWIFT,SPACE(11))) AS SWIFT1, 
                max(coalesce(B2.TIPOCTA,SPACE(4))) AS TIPOCTA2,
                max(coalesce(B2.IBAN,SPACE(4))) AS IBAN2, 
                max(coalesce(B2.CUENTAIBAN,SPACE(20))) AS CUENTAIBAN2, 
                SPACE(50) AS BANCO2, 
                max(coalesce(B2.SWIFT,SPACE(11))) AS SWIFT2, 
                max(coalesce(B3.TIPOCTA,SPACE(4))) AS TIPOCTA3, 
                max(coalesce(B3.IBAN,SPACE(4))) AS IBAN3, 
                max(coalesce(B3.CUENTAIBAN,SPACE(20))) AS CUENTAIBAN3, 
                SPACE(50) AS BANCO3,
                max(coalesce(B3.SWIFT,SPACE(11))) AS SWIFT3, 
                max(coalesce(B4.TIPOCTA,SPACE(4))) AS TIPOCTA4, 
                max(coalesce(B4.IBAN,SPACE(4))) AS IBAN4, 
                max(coalesce(B4.CUENTAIBAN,SPACE(20))) AS CUENTAIBAN4, 
                SPACE(50) AS BANCO4, 
                max(coalesce(B4.SWIFT,SPACE(11))) AS SWIFT4, 
                max(coalesce(B5.TIPOCTA,SPACE(4))) AS TIPOCTA5, 
                max(coalesce(B5.IBAN,SPACE(4))) AS IBAN5, 
                max(coalesce(B5.CUENTAIBAN,SPACE(20))) AS CUENTAIBAN5, 
                SPACE(50) AS BANCO5, 
                max(coalesce(B5.SWIFT,SPACE(11))) AS SWIFT5
                {lcEnvioField}
                FROM {lcFrom} 
                LEFT JOIN {DB.SQLDatabase("CONTLF_CLI")} CO ON C.CODIGO=CO.CLIENTE AND PREDET = {DB.SQLTrue()}
                LEFT JOIN {DB.SQLDatabase("BANC_CLI")} B1 ON C.CODIGO=B1.CLIENTE AND B1.CODIGO = 1 
                LEFT JOIN {DB.SQLDatabase("BANC_CLI")} B2 ON C.CODIGO=B2.CLIENTE AND B2.CODIGO = 2 
                LEFT JOIN {DB.SQLDatabase("BANC_CLI")} B3 ON C.CODIGO=B3.CLIENTE AND B3.CODIGO = 3 
                LEFT JOIN {DB.SQLDatabase("BANC_CLI")} B4 ON C.CODIGO=B4.CLIENTE AND B4.CODIGO = 4 
                LEFT JOIN {DB.SQLDatabase("BANC_CLI")} B5 ON C.CODIGO=B5.CLIENTE AND B5.CODIGO = 5 
       		    LEFT JOIN {DB.SQLDatabase("LINEAS")} LIN ON C.LIN_DES = LIN.CODIGO 
                LEFT JOIN {DB.SQLDatabase("COMUNES", "PAISES")} PAI ON C.PAIS=PAI.CODIGO 
                LEFT JOIN {DB.SQLDatabase("RUTAS")} RU ON C.RUTA=RU.CODIGO 
                LEFT JOIN {DB.SQLDatabase("VENDEDOR")} VE ON C.VENDEDOR=VE.CODIGO 
                LEFT JOIN {DB.SQLDatabase("TARIFAS")} TA ON C.TARIFA=TA.CODIGO 
                LEFT JOIN {DB.SQLDatabase("FPAG")} FP ON C.FPAG=FP.CODIGO 
                LEFT JOIN {DB.SQLDatabase("TIPO_IVA")} TI ON C.TIPO_IVA=TI.CODIGO 
                LEFT JOIN {DB.SQLDatabase("AGENCIA")} AG ON C.AGENCIA=AG.CODIGO 
                LEFT JOIN {DB.SQLDatabase("COMUNES", "ZONAS")} ZO ON C.ZONA=ZO.ZONA AND C.RUTA=ZO.RUTA 
                LEFT JOIN {DB.SQLDatabase("ACTI_CLI")} AC ON C.CODIGO=AC.CLIENTE 
                LEFT JOIN {DB.SQLDatabase("ACTIVI")} ACT ON AC.ACTIVIDAD=ACT.CODIGO
                where {lcWhere}
                group by c.codigo
                ORDER BY C.CODIGO 
                    ";

            _datos = new DataTable();

            // Each row's bank placeholders are filled from its IBAN and account columns.
            if (DB.SQLExec(lcSql, ref _datos, 0) && _datos != null)
            {
                // Aunque solo vaya a existri 1 registro es igual pasar la función
                _datos.AsEnumerable().ToList().ForEach(x => { FormatearBanco(x); });
            }

            // The additional fields stored under the CLIENTES file key are loaded for the same
            // recipients.
            GetDatosCamposAdiDestinatarios("CLIENTES");

            FunctionsComu._SaveLog(_LogFile, "Obtener destinatarios clientes finalizado", false, true);

            return true;
        }

        /// <summary>
        /// Obtiene los datos si existen del destinatario Proveedor.
        /// </summary>
        private bool GetDatosDestinatariosProveedores()
        {
            string lcFrom = string.Empty;
            string lcWhere = string.Empty;
            string lcEnvioField = string.Empty;

            FunctionsComu._SaveLog(_LogFile, "Obtener destinatarios proveedores", false, true);

            // The preview and normal branches work as in the clients query, using PROVEED instead.
            if (_Preview && _listaDestinatarios != null && _listaDestinatarios.Count > 0 && string.IsNullOrWhiteSpace(_Comunicado._Codigo))
            {
                lcEnvioField = " , SPACE(1) AS '" + GetCampoDestino() + "'";
                lcFrom = " " + DB.SQLDatabase("PROVEED") + " C ";
                lcWhere = " c.codigo = " + DB.SQLString(_listaDestinatarios.First()._Codigo.Trim());
                _DocumentoFigura = _listaDestinatarios.First()._Codigo;
            }
            else
            {
                lcEnvioField = " , max(coalesce(D.destino,SPACE(1))) AS '" + GetCampoDestino() + "'";
                lcFrom = " " + DB.SQLDatabase("d_comuni") + @" D INNER JOIN 
                                  " + DB.SQLDatabase("PROVEED") + " C on d.empresa = " + DB.SQLString(_EmpresaCodigo) + " and D.CLAVE = C.CODIGO ";
                lcWhere = @" d.empresa = " + DB.SQLString(_EmpresaCodigo) + @"  and
                              d.codigo = " + DB.SQLString(_Comunicado._Codigo);
            }

            // Suppliers have a single bank taken from CUENTAS, so no bank formatting step follows.
            string lcSql = $@"
        	        SELECT C.CODIGO AS CODIGO,
                max(C.NOMBRE) as NOMBRE, 
                max(C.NOMBRE2) AS 'RAZON SOCIAL', 
                max(C.DIRECCION) as 'DIRECCION', 
                max(C.POBLACION) as POBLACION, 
                max(C.PROVINCIA) as PROVINCIA,
                max(C.CODPOST) as CODPOST, 
                max(C.CODPOST) as 'C.POSTAL', 
                max(C.CIF) as CIF,
                max(coalesce(CU.NOMBRE, SPACE(30))) AS 'BANCO',
                max(coalesce(FP.NOMBRE,SPACE(30))) AS 'F.PAGO', 
                max(coalesce(TI.NOMBRE,SPACE(30))) AS 'TIPO IVA', 
                max(coalesce(IDI.NOMBRE, SPACE(30))) AS 'IDIOMA',
                max(coalesce(PAI.NOMBRE,SPACE(30))) AS 'PAIS', 
                max(C.PAIS) AS CODIGO_PAIS,
                max(C.FPAG) AS CODIGO_FPAG,
                max(C.TIPO_IVA) AS CODIGO_TIPOIVA,
                max(C.IDIOMA) AS CODIGO_IDIOMA, 
                max(C.EMAIL) as email,
                max(coalesce(CO.TELEFONO,SPACE(15))) AS 'TELEFONO' 
                {lcEnvioField}
                FROM {lcFrom} 
                LEFT JOIN {DB.SQLDatabase("CONTLF_PRO")} CO ON C.CODIGO = CO.PROVEEDOR AND PREDET = {DB.SQLTrue()}
                LEFT JOIN {DB.SQLDatabase("CUENTAS")} CU ON C.BANCO = CU.CODIGO 
                LEFT JOIN {DB.SQLDatabase("COMUNES", "PAISES")} PAI ON C.PAIS = PAI.CODIGO 
                LEFT JOIN {DB.SQLDatabase("FPAG FP")} ON C.FPAG = FP.CODIGO 
                LEFT JOIN {DB.SQLDatabase("TIPO_IVA")} TI ON C.TIPO_IVA=TI.CODIGO 
                LEFT JOIN {DB.SQLDatabase("IDIOMA")} IDI ON C.IDIOMA = IDI.CODIGO AND IDI.EMPRESA = {DB.SQLString(_EmpresaCodigo)}
                where {lcWhere}
                group by c.codigo
                ORDER BY C.CODIGO 
                    ";

            _datos = new DataTable();

            DB.SQLExec(lcSql, ref _datos, 0);

            // No hay función de conversión de datos
            GetDatosCamposAdiDestinatarios("PROVEEDO");

            FunctionsComu._SaveLog(_LogFile, "Obtener destinatarios proveedores finalizado", false, true);

            return true;
        }

        /// <summary>
        /// Obtiene los datos si existen del destinatario Cliente potencial.
        /// </summary>
        private bool GetDatosDestinatariosClientesPotenciales()
        {
            string lcFrom = string.Empty;
            string lcWhere = string.Empty;
            string lcEnvioField = string.Empty;

            FunctionsComu._SaveLog(_LogFile, "Obtener destinatarios clientes potenciales", false, true);

            // The preview branch compares the code unquoted, so it relies on potential-client
            // codes being numeric.
            if (_Preview && _listaDestinatarios != null && _listaDestinatarios.Count > 0 && string.IsNullOrWhiteSpace(_Comunicado._Codigo))
            {
                lcEnvioField = " , SPACE(1) AS '" + GetCampoDestino() + "'";
                lcFrom = " " + DB.SQLDatabase("PRCLIENT") + " C ";
                lcWhere = " c.codigo = " + _listaDestinatarios.First()._Codigo;
            }
            else
            {
                // The code is cast to varchar to match d_comuni.CLAVE. The selected code is also
                // cast, because ChangeLabelsDatos reads "codigo" as a string.
                lcEnvioField = " , coalesce(D.destino,SPACE(1)) AS '" + GetCampoDestino() + "'";
                lcFrom = " " + DB.SQLDatabase("d_comuni") + @" D 
                                  inner join " + DB.SQLDatabase("PRCLIENT") + " C on d.empresa = " + DB.SQLString(_EmpresaCodigo) + " and D.CLAVE = CAST(C.CODIGO AS VARCHAR)  ";
                lcWhere = @" d.empresa = " + DB.SQLString(_EmpresaCodigo) + @"  and
                              d.codigo = " + DB.SQLString(_Comunicado._Codigo);
            }

            // This query has no grouping, so a client listed on several lines of the communication
            // yields several rows. ChangeLabelsDatos then uses the first row found for each code.
            string lcSql = $@"
      	        SELECT CAST(C.CODIGO AS varchar) AS CODIGO,
                C.NOMBRE as NOMBRE, 
                C.DIRECCION as 'DIRECCION', 
                C.POBLACION as POBLACION, 
                C.PROVINCIA as PROVINCIA,
                C.CODPOST as CODPOST, 
                C.CODPOST as 'C.POSTAL', 
                C.CIF as CIF,
                C.TELEFONO as TELEFONO,
                C.EMAIL as EMAIL, 
                C.MOBIL as 'TEL_MOBIL',
                C.CONTACTO as 'CONTACTO',
                C.CARGO as 'CARGO',
                coalesce(IDI.NOMBRE, SPACE(30)) AS 'IDIOMA',
                coalesce(TA.NOMBRE,SPACE(30)) AS 'TARIFA', 
                coalesce(RU.NOMBRE,SPACE(30)) AS 'RUTA', 
                coalesce(VE.NOMBRE,SPACE(30)) AS 'VENDEDOR', 
                coalesce(ACT.NOMBRE,SPACE(30)) AS 'ACTIVIDAD',
                coalesce(PAI.NOMBRE,SPACE(30)) AS 'PAIS', 
                C.IDIOMA AS CODIGO_IDIOMA, 
                C.PAIS AS CODIGO_PAIS,
                C.RUTA AS CODIGO_RUTA, 
                C.VENDEDOR AS CODIGO_VENDEDOR, 
                C.TARIFA AS CODIGO_TARIFA
                {lcEnvioField}
                FROM {lcFrom} 
                LEFT JOIN {DB.SQLDatabase("RUTAS")} RU ON C.RUTA = RU.CODIGO 
                LEFT JOIN {DB.SQLDatabase("VENDEDOR")} VE ON C.VENDEDOR = VE.CODIGO 
                LEFT JOIN {DB.SQLDatabase("TARIFAS")} TA ON C.TARIFA = TA.CODIGO 
                LEFT JOIN {DB.SQLDatabase("ACTIVI")} ACT ON C.ACTIVI = ACT.CODIGO
                LEFT JOIN {DB.SQLDatabase("IDIOMA")} IDI ON C.IDIOMA = IDI.CODIGO AND IDI.EMPRESA = {DB.SQLString(_EmpresaCodigo)}
                LEFT JOIN {DB.SQLDatabase("COMUNES", "PAISES")} PAI ON C.PAIS=PAI.CODIGO 
                where {lcWhere}
                ORDER BY C.CODIGO 
                ";

            _datos = new DataTable();

            DB.SQLExec(lcSql, ref _datos, 0);

            FunctionsComu._SaveLog(_LogFile, "Obtener destinatarios clientes potenciales finalizado", false, true);

            return true;
        }

        private bool GetDatosDestinatariosCuentas()
        {
            FunctionsComu._SaveLog(_LogFile, "Obtener destinatarios cuentas", false, true);

            // Obtiene los datos de clientes
            GetDatosDestinatariosClientes();
            // A copy is taken because the supplier query that follows replaces _datos.
            DataTable loClientes = _datos.Copy();

            // Obtiene los datos de proveedores
            _datos = new DataTable();
            GetDatosDestinatariosProveedores();
            DataTable loProveedores = _datos.Copy();

            // Añade las columnas de los proveedores a la tabla de clientes
            foreach (DataColumn item in loProveedores.Columns)
            {
                if (!loClientes.Columns.Contains(item.ColumnName))
                    loClientes.Columns.Add(item.ColumnName, typeof(string), "");
            }

            // Añade los registros de proveedores a clientes
            foreach (DataRow item in loProveedores.Rows)
            {
                var row = loClientes.NewRow();

                foreach (DataColumn col in loProveedores.Columns)
                {
                    row[col.ColumnName] = Convert.ToString(item[col.ColumnName]);
                }
                loClientes.Rows.Add(row);
            }

            // Dejar el datatable obtenido en la variable de datos
            _datos = loClientes;

            FunctionsComu._SaveLog(_LogFile, "Obtener destinatarios cuentas finalizado", false, true);

            return true;
        }

        private void GetDatosCamposAdiDestinatarios(string tcFichero)
        {
            FunctionsComu._SaveLog(_LogFile, "Obtener campos adicionales de " + tcFichero, false, true);

            string lcSql = string.Empty;

            // Without a figure code, all additional fields of every recipient line in this
            // communication are read. With one, only that code's fields are read.
            // ChangeLabelsDatos matches rows by the field's "nombre".
            if(string.IsNullOrWhiteSpace(_DocumentoFigura))
                lcSql = $@"
                            select mul.codigo, mul.campo, mul.valor, mca.nombre from {DB.SQLDatabase("multicam")} mul
                            inner join {DB.SQLDatabase("d_comuni")} D on d.clave = mul.codigo
                            left join {DB.SQLDatabase("mcampos")} mca on mca.codigo = mul.campo
                            where d.empresa = {DB.SQLString(_EmpresaCodigo)} and 
                                  d.codigo = {DB.SQLString(_Comunicado._Codigo)} and 
                                  mul.FICHERO= {DB.SQLString(tcFichero)}";
             else
              lcSql = $@"
                            select mul.codigo, mul.campo, mul.valor, mca.nombre from {DB.SQLDatabase("multicam")} mul
                            left join {DB.SQLDatabase("mcampos")} mca on mca.codigo = mul.campo
                            where mul.FICHERO= {DB.SQLString(tcFichero)} and 
                                  mul.codigo= {DB.SQLString(_DocumentoFigura)}";

            _datosCamposAdi = new DataTable();

            DB.SQLExec(lcSql, ref _datosCamposAdi, 0);

            FunctionsComu._SaveLog(_LogFile, "Obtener campos adicionales de " + tcFichero + " finalizado.", false, true);
        }

        private string GetCampoDestino()
        {
            // The name matches the destination column alias in the data queries and the
            // external-file key, so a tag such as [EMAIL DESTINO] resolves to the line's
            // destination.
            if (_Comunicado._TipoEnvio == TipoEnvioComunicados.EMail)
                return "EMAIL DESTINO";
            else
                return "DIRECCION DESTINO";
        }

        private void FormatearBanco(DataRow dtRow)
        {
            {
                 // The loop covers the five bank slots, 1 to 5, and fills each BANCOn column from
                 // that slot's IBAN and account number.
                 for (int i = 1; i < 6; i++)
                    dtRow["BANCO" + i.ToString()] = FormatearBancoInd(Convert.ToString(dtRow["IBAN" + i.ToString()]), 
                                                                      Convert.ToString(dtRow["CUENTAIBAN" + i.ToString()]));
            }
        }

        private string FormatearBancoInd(string tcIban, string tcCuentaIban)
        {
            string lcCuenta = string.Empty;

            // A missing IBAN prefix or account yields an empty bank text.
            if (string.IsNullOrWhiteSpace(tcIban) || string.IsNullOrWhiteSpace(tcCuentaIban)) return "";
            tcCuentaIban = tcCuentaIban.Trim();

            // The account is cut into groups of four characters, each followed by a space. For
            // example, IBAN "ES12" with a 20-character account gives "ES12 1234 5678 9012 3456
            // 7890 ". A 10-character account gives "ES12 1234 5678 ", and an account shorter than
            // 4 characters gives "".
            lcCuenta = (tcCuentaIban.Length >= 4 ? tcIban + " " + tcCuentaIban.Substring(0, 4) + " " : "") +
                       (tcCuentaIban.Length >= 8 ? tcCuentaIban.Substring(4, 4) + " " : "") +
                       (tcCuentaIban.Length >= 12 ? tcCuentaIban.Substring(8, 4) + " " : "") +
                       (tcCuentaIban.Length >= 16 ? tcCuentaIban.Substring(12, 4) + " " : "") +
                       (tcCuentaIban.Length >= 20 ? tcCuentaIban.Substring(16, 4) + " " : "");

            return lcCuenta;
            
        }

        #region Cambiar etiquetas

        private bool ChangeLabels(string tcCodigo)
        {
            // The order matters. Labels are collected or reset, then filled from expressions, then
            // from functions, properties and data, then written into the body. The return value is
            // false only when the user declines to continue.
            GetLabels();

            ChangeLabelsExpresiones(tcCodigo);
            ChangeLabelsTipo();
            ChangeLabelsPlantilla();

            return ChangeLabelsResult();
        }

        private bool GetLabels()
        {
            FunctionsComu._SaveLog(_LogFile, "Obtener etiquetas", false, true);

            // The first recipient parses the template into the dictionary. Later recipients reuse
            // it, with values cleared, except for EMPRESA tags, whose company values do not change
            // between recipients.
            if (_dicLabels == null || _dicLabels.Count == 0)
            {
                GetLabelsPlantilla();

                string lcMsgInfo = string.Empty;
                foreach (KeyValuePair<string, _ComunicadoLabel> item in _dicLabels)
                    lcMsgInfo += (!string.IsNullOrWhiteSpace(lcMsgInfo) ? " " : "") + item.Value._Etiqueta;

                FunctionsComu._SaveLog(_LogFile, "Etiquetas: " + lcMsgInfo, false, true);
            }
            else
            {
                foreach (KeyValuePair<string, _ComunicadoLabel> item in _dicLabels)
                {
                    if (item.Value._Tabla.ToUpper() != "EMPRESA")
                    {
                        item.Value._Valor = "";
                        // The state is set after the value, because assigning "" through the
                        // setter marks the label as EncontradoSinValor.
                        item.Value._Procesado = ComunicaEstadoLabel.NoEncontrado;
                    }
                }
            }

            FunctionsComu._SaveLog(_LogFile, "Obtener etiquetas finalizado", false, true);

            return true;
        }

        private bool GetLabelsPlantilla()
        {
            FunctionsComu._SaveLog(_LogFile, "Obtener etiquetas plantilla", false, true);

            // In these names the dot belongs to the field name, so they are not split into table
            // and field.
            List<string> labels = new List<string>() { "C.POSTAL", "F.PAGO", "LINEA DTO." };
            _dicLabels = new Dictionary<string, _ComunicadoLabel>();

            // Allowed name characters are ASCII letters, digits, accented Latin letters and ñ/Ñ.
            string tcCaracteres = @"[a-zA-Z0-9À-ÿ\u00f1\u00d1]";
            // The alternatives match [TABLE.FIELD], [FIELD], [FUNCTION()], and a broader form
            // allowing dots, underscores, parentheses, plus, minus and spaces, such as
            // [YEAR(DATE())-1] or [CARTA500.T1ISP].
            string tcRegExp = @"\[(" + tcCaracteres + "+\\." + tcCaracteres + "+\\])" +
                              "|\\[(" + tcCaracteres + ")+\\]" +
                              "|\\[(" + tcCaracteres + ")+\\(+\\)+\\]" +
                              @"|\[([a-zA-Z0-9À-ÿ\u00f1\u00d1\._\(\)\+\-\s])+\]";

            MatchCollection matchList = Regex.Matches(_Cuerpo, tcRegExp, RegexOptions.IgnoreCase);

            int lnPos = 0;
            string lcCampoPlantilla = string.Empty;
            string lcTabla = string.Empty;
            string lcCampo = string.Empty;

            foreach (Match match in matchList)
            {
                lcCampoPlantilla = match.Value.Replace("[", "").Replace("]", "");
                lnPos = lcCampoPlantilla.IndexOf('.');
                lcTabla = "";

                // A dot after the first character separates table and field. For example,
                // "CLIENTES.NOMBRE" gives table CLIENTES and field NOMBRE, while "F.PAGO" stays as
                // a field with no table.
                if (lnPos > 0 && !labels.Contains(lcCampoPlantilla.ToUpper().Trim()))
                {
                    lcTabla = lcCampoPlantilla.Substring(0, lnPos).ToUpper();
                    lcCampo = CheckLabels(lcCampoPlantilla.Substring(lnPos + 1).ToUpper());
                }
                else
                    lcCampo = CheckLabels(lcCampoPlantilla);

                // The key is the bracket-less tag text with its case kept, so [Clientes.Nombre]
                // and [CLIENTES.NOMBRE] become two labels that resolve the same field.
                if (!_dicLabels.ContainsKey(lcCampoPlantilla))
                    _dicLabels.Add(lcCampoPlantilla, new _ComunicadoLabel(match.Value, lcTabla, lcCampo));
            }

            FunctionsComu._SaveLog(_LogFile, "Obtener etiquetas plantilla finalizado", false, true);

            return true;
        }

        private string CheckLabels(string tcLabel)
        {
            // External-file tags are kept as written because they must match the file's column
            // titles.
            if (ComunicadoDestExterno())
                return tcLabel;

            string lcValue = tcLabel;

            lcValue = lcValue.ToUpper().Replace("Ó", "O").Replace("É", "E").Replace("Í", "I").Replace("Á", "A");

            // The C.POSTAL alias is mapped to CODPOS, which matches the recipient's _CodPos
            // property.
            if (tcLabel.ToUpper().Trim() == "C.POSTAL")
                lcValue = "CODPOS";

            return lcValue;
        }

        private bool ChangeLabelsExpresiones(string tcCodigo)
        {
            FunctionsComu._SaveLog(_LogFile, "Cambiar expresiones", false, true);

            // Only labels still blank are offered to the listing configuration, which receives
            // this instance and the recipient code. A snapshot list is used while the values are
            // changed.
            _dicLabels.AsEnumerable().Where(x => string.IsNullOrWhiteSpace(x.Value._Valor))
                .Select(y => y.Value).ToList().ToList().ForEach(x =>
                {
                    _Comunicado._ConfiguracionComunicadosListados._GetValueExpresion(x, this, tcCodigo);
                });

            FunctionsComu._SaveLog(_LogFile, "Cambiar expresiones finalizado", false, true);

            return true;
        }

        /// <summary>
        /// Cambia las etiquetas por tipo, función de sistema o datos de la instancia actual.
        /// </summary>
        private bool ChangeLabelsTipo()
        {
            FunctionsComu._SaveLog(_LogFile, "Cambiar expresiones por tipo", false, true);

            // Cambiar las funciones
            _dicLabels.AsEnumerable().Where(x => string.IsNullOrWhiteSpace(x.Value._Valor))
                .Select(y => y.Value).ToList().ToList().ForEach(x =>
                {
                    _GetLabelValue(x);
                });

            // Cambiar los campos de la instancia actual
            foreach (var item in _listTablasDestino)
            {
                string lcCodigo = !string.IsNullOrWhiteSpace(item._Codigo) ? item._Codigo.Trim() : _oDestinatario._Codigo.Trim();

                ChangeLabelsCampo(item._EtiquetaTabla, lcCodigo, item._Tabla, item._Bd);
            }

            FunctionsComu._SaveLog(_LogFile, "Cambiar expresiones por tipo finalizado", false, true);

            return true;
        }

        private bool ChangeLabelsFuntion(_ComunicadoLabel loComunica)
        {
            bool lRet = true;

            FunctionsComu._SaveLog(_LogFile, "Cambiar funciones", false, true);

            // The full bracketed tag is compared in upper case, so [date()] is treated as
            // [DATE()]. Dates use the local clock and fixed day/month/year formats.
            switch (loComunica._Etiqueta.ToUpper())
            {
                case "[DATE()]":
                    loComunica._Valor = DateTime.Now.ToString("dd/MM/yyyy");
                    break;
                case "[DATETIME()]":
                    loComunica._Valor = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                    break;
                case "[YEAR()]":
                    loComunica._Valor = DateTime.Now.Year.ToString();
                    break;
                case "[YEAR(DATE())-1]":
                    loComunica._Valor = (DateTime.Now.Year - 1).ToString();
                    break;
                case "[YEAR(DATE())+1]":
                    loComunica._Valor = (DateTime.Now.Year + 1).ToString();
                    break;
                case "[EJERCICIO()]":
                    // The fiscal year comes from a global variable rather than the clock.
                    loComunica._Valor = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
                    break;
                default:
                    // False tells _GetLabelValue that the tag is not a built-in function, so the
                    // property lookup is tried.
                    lRet = false;
                    break;
            }

            FunctionsComu._SaveLog(_LogFile, "Cambiar funciones finalizado", false, true);

            return lRet;
        }

        /// <summary>
        /// Cambia la etiqueta por el valor de una propiedad de la empresa o del destinatario.
        /// </summary>
        /// <param name="loComunica">Datos de la etiqueta.</param>
        private void ChangeLabelsProperties(_ComunicadoLabel loComunica)
        {
            string lcCampoLabel = loComunica._Campo;
            // Properties are found as "_" + field, matched without regard to case, so
            // [CLIENTES.NOMBRE] reads the _Nombre property.
            string lcCampoProp = "_" + loComunica._Campo;

            FunctionsComu._SaveLog(_LogFile, "Cambiar etiqueta " + lcCampoLabel, false, true);

            // Company tags read the global company object. External-file recipients read their
            // column dictionary. Other recipients are used only when the tag's table belongs to
            // their type.
            if (loComunica._Tabla == "EMPRESA")
                GetValorProperty(loComunica, _propsEmpresa, EW_GLOBAL._Empresa, lcCampoProp);
            else if (ComunicadoDestExterno() && _oDestinatario is _ComunicadoExterno)
            {
                // Si el tipo es fichero excterno
                lcCampoLabel = (string.IsNullOrWhiteSpace(lcCampoLabel) && !string.IsNullOrWhiteSpace(loComunica._Etiqueta)) ?
                               loComunica._Etiqueta.Replace("[", "").Replace("]", "") : lcCampoLabel;

                if (((_ComunicadoExterno)_oDestinatario)._dicValores.ContainsKey(lcCampoLabel.ToLower().Trim()))
                    loComunica._Valor = ((_ComunicadoExterno)_oDestinatario)._dicValores[lcCampoLabel.ToLower().Trim()];
            }
            else if (_propsDestinatario != null && _oDestinatario != null && TablaCorrecta(loComunica))
                GetValorProperty(loComunica, _propsDestinatario, _oDestinatario, lcCampoProp);


            FunctionsComu._SaveLog(_LogFile, "Cambiar etiqueta " + lcCampoLabel + " finalizado, valor " + loComunica._Valor + " ", false, true);
        }

        /// <summary>
        /// Controla si la tabla de la etiqueta corresponde a alguno de los destinatarios.
        /// </summary>
        /// <param name="loComunica">Datos de la etiqueta a comprobar.</param>
        private bool TablaCorrecta(_ComunicadoLabel loComunica)
        {
            // A tag without a table is accepted for any recipient type.
            if (string.IsNullOrWhiteSpace(loComunica._Tabla)) return true;

           // Si tiene tabla definida se tiene controlar que la tabla esté relacionada con el tipo de destinatario
            foreach (_ComunicadoTablasDestino item in _listTablasDestino)
            {
                // The tag's table must appear among the prefixes of a non-company destination. For
                // example, [PROVEED.NOMBRE] in a clients communication returns false.
                if (item._Tabla != "EMPRESA" && item._EtiquetaTabla.Contains(loComunica._Tabla.ToUpper())) return true;
            }

            return false;
        }

        private void GetValorProperty(_ComunicadoLabel toComunica, PropertyInfo[] propsLinia, object loObjeto, string lcCampoProp)
        {
            object luValorCampo = null;

            FunctionsComu._SaveLog(_LogFile, "Cambiar etiqueta por propiedad de " + lcCampoProp, false, true);

            // The property name is compared case-insensitively, and the first match is used.
            var lp = (from x in propsLinia.AsEnumerable()
                      where x.Name.ToUpper() == lcCampoProp.ToUpper()
                      select x).FirstOrDefault();

            if (lp != null)
            {
                // A property that exists marks the label as found even when its value is blank.
                // This separates "no value" from "unknown tag" in the warnings.
                toComunica._Procesado = ComunicaEstadoLabel.EncontradoSinValor;
                luValorCampo = lp.GetValue(loObjeto, null);
            }

            // Only a non-blank value is stored, trimmed. Convert.ToString formats numbers and
            // dates with the current culture.
            if (luValorCampo != null && !string.IsNullOrWhiteSpace(Convert.ToString(luValorCampo)))
                toComunica._Valor = Convert.ToString(luValorCampo).Trim();

            FunctionsComu._SaveLog(_LogFile, "Cambiar etiqueta por propiedad de " + lcCampoProp + ", valor " + toComunica._Valor + " " , false, true);
        }

        /// <summary>
        /// Cambiar las etiquetas por valores de BD.
        /// </summary>
        /// <param name="tcTabla">Tabla.</param>
        /// <param name="tcCodigo">Código destino.</param>
        private bool ChangeLabelsCampo(List<string> listaEtiquetasTabla, string tcCodigo, string tcTabla, string tcBd = "GESTION")
        {
            string lcCampos = "";

            // The candidates are blank labels whose table is one of this destination's prefixes,
            // or that have no table.
            var loLista = (from x in _dicLabels.AsEnumerable()
                           where (listaEtiquetasTabla.Contains(x.Value._Tabla.ToUpper()) || string.IsNullOrWhiteSpace(x.Value._Tabla)) && string.IsNullOrWhiteSpace(x.Value._Valor)
                           select x.Value).ToList();

            // With nothing left to resolve, no query is built.
            if (loLista == null || loLista.Count == 0) return true;

            // Si la etiqueta no es de una tabla puede ser de un campo de datos obtenido anteriormente                            
            foreach (var item in loLista)
            {
                // Values from the preloaded data tables are used first, and only the remaining
                // labels reach the database query.
                if (ChangeLabelsDatos(item)) continue;

                // Si la etiqueta es de una tabla si puede ser un campo custom
                string lcCampoReal = item._Campo;

                // Only columns that exist in the table are selected. For example,
                // [CLIENTES.OBSERV] adds "[OBSERV]" when the column exists, while unknown fields
                // stay unresolved.
                if (DB.SQLExisteCampo(tcBd, tcTabla, lcCampoReal))
                    lcCampos += (!string.IsNullOrWhiteSpace(lcCampos) ? ", " : "") + "[" + lcCampoReal + "]";
            }

            // All collected columns are read in a single query for this code.
            ChangeLabelsTabla(tcTabla, tcCodigo, lcCampos, tcBd, loLista);

            return true;
        }

        /// <summary>
        /// Rebuscar el valor para los campos en un segundo nivel de busqueda, a través de la tabla del campo informado anteriormente.
        /// </summary>
        /// <param name="toLabel">Campos y valores.</param>
        /// <param name="tcCodigo">Código destino.</param>
        private bool ChangeLabelsTablaCampo(_ComunicadoLabel toLabel, string tcCodigo)
        {
            // Labels without both a table and a field cannot be looked up directly.
            if (string.IsNullOrWhiteSpace(toLabel._Tabla) || string.IsNullOrWhiteSpace(toLabel._Campo)) return true;

            // Aunque el tipo no sea tabla campo se comprueba si es un campo que viene de la tabla de datos del destinatario, de esta manera se evitan las incidencias de tabla incorrecta
            if (toLabel._TipoLabel == ComunicaTipoLabel.FuncionSqlExec || toLabel._TipoLabel == ComunicaTipoLabel.FuncionSqlValor ||
                !ChangeLabelsDatos(toLabel))
            {
                // A blank database name defaults to GESTION.
                toLabel._Bd = string.IsNullOrWhiteSpace(toLabel._Bd) ? "GESTION" : toLabel._Bd;

                if (DB.SQLExisteCampo(toLabel._Bd, toLabel._Tabla, toLabel._Campo))    // Comprobar si tabla-campo existe como tabla y campo en bd
                {
                    // A single column is read by the recipient's code, and the label's value is
                    // set if the column is non-blank.
                    ChangeLabelsTabla(toLabel._Tabla, tcCodigo, "[" + toLabel._Campo + "]", toLabel._Bd, new List<_ComunicadoLabel>() { toLabel });
                }
            }

            return true;
        }

        private bool ChangeLabelsTabla(string tcTabla, string tcCodigo, string tcCampos, string tcBd, List<_ComunicadoLabel> toLista)
        {
            // No existe la tabla o campos para leer datos
            if (string.IsNullOrWhiteSpace(tcCampos)) return true;

            // Si no existe el campo codigo no se busca el destinatario
            if (!DB.SQLExisteCampo(tcBd, tcTabla, "codigo")) return true;

            FunctionsComu._SaveLog(_LogFile, "Obtener los campos " + tcCampos + " de la tabla " + tcTabla, false, true);

            string lcSql = $@"
                            select {tcCampos} from {DB.SQLDatabase(tcBd, tcTabla)} 
                            WHERE codigo = {DB.SQLString(tcCodigo)}";

            DataTable loTable = new DataTable();

            // Only the first row returned is used.
            if (DB.SQLExec(lcSql, ref loTable, 0) && loTable != null && loTable.Rows.Count > 0)
            { 
                foreach (DataColumn loColumn in loTable.Columns)
                {
                    string lcValor = Convert.ToString(loTable.Rows[0][loColumn.ColumnName]).Trim();

                    // Blank column values leave their labels unresolved. Non-blank ones fill every
                    // label whose field matches the column name, ignoring case.
                    if (!string.IsNullOrWhiteSpace(lcValor))
                        toLista.AsEnumerable().Where(x => x._Campo.ToUpper() == loColumn.ColumnName.ToUpper()).ToList()
                            .ForEach(y => { y._Valor = lcValor; });
                    
                }
            }

            // Limpiar los objetos no necesarios
            FUNCTIONS._DisposeDatatable(loTable);

            FunctionsComu._SaveLog(_LogFile, "Obtener los campos " + tcCampos + " de la tabla " + tcTabla + " finalizado", false, true);

            return true;
        }


        private bool ChangeLabelsDatos(_ComunicadoLabel loLabel)
        {
            string lcValor = string.Empty;

            // A tag belonging to another recipient type is rejected here, leaving it to other
            // lookups.
            if (!TablaCorrecta(loLabel)) return false;

            FunctionsComu._SaveLog(_LogFile, "Cambiar etiqueta datos", false, true);

            // The data row is found through the string "codigo" column equal to the trimmed
            // recipient code, and the value is taken from the column named like the tag's field.
            if (_datos != null && _datos.Rows.Count >= 0 && _datos.Columns.Contains(loLabel._Campo))
            {
                var lr = _datos.AsEnumerable().Where(x => x.Field<string>("codigo") == _oDestinatario._Codigo.Trim()).FirstOrDefault();

                if (lr != null)
                {
                    loLabel._Procesado = ComunicaEstadoLabel.EncontradoSinValor;
                    lcValor = Convert.ToString(lr[loLabel._Campo]).Trim();
                }
            }

            // When the main data gives no value, additional fields are matched by recipient code
            // and by field name, ignoring case.
            if (string.IsNullOrWhiteSpace(lcValor) && _datosCamposAdi != null && _datosCamposAdi.Rows.Count >= 0)
            {
                var lr = _datosCamposAdi.AsEnumerable().Where(x => x.Field<string>("codigo").Trim() == _oDestinatario._Codigo.Trim() &&
                                                    (x.Field<string>("nombre") ?? "").ToUpper().Trim() == loLabel._Campo.ToUpper().Trim()).FirstOrDefault();

                if (lr != null)
                {
                    loLabel._Procesado = ComunicaEstadoLabel.EncontradoSinValor;
                    lcValor = Convert.ToString(lr["valor"]).Trim();
                }
            }

            // True is returned only for a non-blank value. A label that was found but blank stays
            // marked EncontradoSinValor.
            if (!string.IsNullOrWhiteSpace(lcValor))
            {
                loLabel._Valor = lcValor;

                FunctionsComu._SaveLog(_LogFile, "Cambiar etiqueta datos finalizado, valor " + lcValor, false, true);

                return true;
            }

            FunctionsComu._SaveLog(_LogFile, "Cambiar etiqueta datos finalizado sin valor", false, true);

            return false;
        }

        private bool ChangeLabelsResult()
        {
            // Reporting happens only in visual mode and only for the first recipient, so the
            // warning appears once per run.
            if (_Visual==false) return true;
            if (_ContDestinatarios > 1) return true;

            // A FOREACH or ENDFOREACH tag left in the body means ChangeForEachs found no complete
            // pair on one line, so these labels get an explanatory message.
            _dicLabels.AsEnumerable().Where(x => x.Value._Procesado == ComunicaEstadoLabel.NoEncontrado &&
                                            Regex.IsMatch(x.Value._Etiqueta, @"\[FOREACH\]")).Select(y => y.Value).ToList().ToList().ForEach(f =>
                                            {
                                                f._MsgError = "Encontrada etiqueta [FOREACH] sin [ENDFOREACH]";
                                            });

            _dicLabels.AsEnumerable().Where(x => x.Value._Procesado == ComunicaEstadoLabel.NoEncontrado &&
                                               Regex.IsMatch(x.Value._Etiqueta, @"\[ENDFOREACH\]")).Select(y => y.Value).ToList().ToList().ForEach(f =>
                                               {
                                                   f._MsgError = "Encontrada etiqueta [ENDFOREACH] sin [FOREACH]";
                                               });

            // Unresolved labels are collected, excluding the tags the program interprets itself.
            var loNoEncontrados = (from x in _dicLabels.AsEnumerable()
                                   where x.Value._Procesado == ComunicaEstadoLabel.NoEncontrado
                                         && !_EtiquetasOmitir.Contains(x.Value._Etiqueta)
                                   select x.Value).Distinct().ToList();

            // This list holds labels that were found with an empty value and have no error
            // message.
            var loNoEncontradosValor = (from x in _dicLabels.AsEnumerable()
                                        where x.Value._Procesado == ComunicaEstadoLabel.EncontradoSinValor
                                              && string.IsNullOrWhiteSpace(x.Value._MsgError)
                                              && !_EtiquetasOmitir.Contains(x.Value._Etiqueta)
                                        select x.Value).Distinct().ToList();

            // Labels with an error message that are not in the unresolved group form the error
            // list.
            var loErrores = (from x in _dicLabels.AsEnumerable()
                             where x.Value._Procesado != ComunicaEstadoLabel.NoEncontrado
                                   && !string.IsNullOrWhiteSpace(x.Value._MsgError)
                             select x.Value).Distinct().ToList();

            FunctionsComu._SaveLog(_LogFile, "Presentar información etiquetas", false, true);

            string lcMsg = string.Empty;
            string lcEtiq = string.Empty;

            // Controlar etiquetas con posibles errores
            if (loNoEncontrados != null && loNoEncontrados.Count > 0)
            {
                loNoEncontrados.ForEach(x =>
                {
                    ListaLabel(ref lcEtiq, x);
                });

                lcMsg = "Las siguientes etiquetas no se han podido resolver y se van a dejar en blanco: " + Environment.NewLine + Environment.NewLine + lcEtiq;
                loNoEncontrados.ForEach(x =>
                {
                    _ErrorsDataTable.Rows.Add(new object[] { x._Etiqueta, (string.IsNullOrWhiteSpace(x._MsgError) ? "Etiqueta no encontrada." : x._MsgError) });
                });
            }

            lcEtiq = string.Empty;

            // Controlar etiquetas sin valor
            if (_Preview && loNoEncontradosValor != null && loNoEncontradosValor.Count > 0)
            {
                lcMsg += string.IsNullOrWhiteSpace(lcMsg) ? "" : Environment.NewLine + Environment.NewLine;

                loNoEncontradosValor.ForEach(x =>
                {
                    ListaLabel(ref lcEtiq, x);
                });

                lcMsg += "Las siguientes etiquetas no tienen valor informado y se van a dejar en blanco: " + Environment.NewLine + Environment.NewLine + lcEtiq;
                loNoEncontradosValor.ForEach(x =>
                {
                    _ErrorsDataTable.Rows.Add(new object[] { x._Etiqueta, (string.IsNullOrWhiteSpace(x._MsgError) ? "Etiqueta sin valor informado." : x._MsgError) });
                });
            }

            lcEtiq = string.Empty;

            // Controlar etiquetas con errores al calcular su valor
            if (loErrores != null && loErrores.Count > 0)
            {
                lcMsg += string.IsNullOrWhiteSpace(lcMsg) ? "" : Environment.NewLine + Environment.NewLine;

                loErrores.ForEach(x =>
                {
                    ListaLabelError(ref lcEtiq, x);
                });

                lcMsg += "Las siguientes etiquetas han dado error y se van a dejar en blanco: " + Environment.NewLine + Environment.NewLine + lcEtiq;
                loErrores.ForEach(x =>
                {
                    _ErrorsDataTable.Rows.Add(new object[] { x._Etiqueta, x._MsgError });
                });
            }

            // Mostrar mensaje si se ha detectado algún error o etiqueta sin valor en caso de enviar comunicados
            if (!string.IsNullOrWhiteSpace(lcMsg) && !_Preview)
            {
                BarraVisible(false);

                lcMsg += Environment.NewLine + Environment.NewLine + "¿Desea continuar?";

                var resultado = FUNCTIONS._MessageBox(lcMsg, _TituloMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

                BarraVisible(true);

                // Si el usuario pulsa en no el proceso se cancela
                if (resultado == DialogResult.No) return false;
            }

            FunctionsComu._SaveLog(_LogFile, "Presentar información etiquetas finalizado", false, true);

            return true;
        }

        private void ListaLabel(ref string tcEtiq, _ComunicadoLabel loLabel)
        {
            // Tags are joined with commas, and the first one gets a leading space.
            tcEtiq += (!string.IsNullOrWhiteSpace(tcEtiq) ? ", " : " ") + loLabel._Etiqueta;
        }

        private void ListaLabelError(ref string tcEtiq, _ComunicadoLabel loLabel)
        {
            // Each errored tag gets its own line with its message.
            tcEtiq += loLabel._Etiqueta + " incidencia: " + loLabel._MsgError + Environment.NewLine;
        }

        private bool ChangeLabelsPlantilla()
        {
            FunctionsComu._SaveLog(_LogFile, "Cambiar las etiquetas en la plantilla", false, true);

            foreach (var item in _dicLabels)
            {
                string lcEtiqueta = item.Value._Etiqueta;
                string lcValor = item.Value._Valor;

                // In a print preview, a blank tag that is not on the omit list is shown as its own
                // text in red, so missing data stands out. Omit-list tags are replaced by their
                // value even when it is blank.
                if (_Preview && !_PreviewMail && string.IsNullOrWhiteSpace(lcValor) && !_EtiquetasOmitir.Contains(lcEtiqueta))
                    lcValor = "<span style=\"color:#E64C4C;\">" + lcEtiqueta + "</span>";

                // The tag is escaped and every occurrence is replaced, ignoring case. The value is
                // used as a Regex replacement string.
                _Cuerpo = Regex.Replace(_Cuerpo, Regex.Escape(lcEtiqueta), lcValor, RegexOptions.IgnoreCase);
            }

            // The cash-amount blocks are removed only after replacement, when the label's value is
            // known.
            ChangeLabelsPlantillaOmitir();

            StylesHtml();

            // The stored HTML is the wrapped body, which previews and _ResultHtml expose.
            _oResultado._ResultHtml = _Cuerpo;

            FunctionsComu._SaveLog(_LogFile, "Cambiar las etiquetas en la plantilla finalizado", false, true);
            return true;
        }

        private void ChangeLabelsPlantillaOmitir()
        {
            // Se da esta circunstancia cuando no se calcula [CARTA500.METALICO] el párrafo o la tabla de metálico si no se imprime. Aplica solo a las cartas500
            // No cambia el valor de la etiqueta
            if (ChangeLabelsPlantillaValueEmpty("[CARTA500.METALICO]"))
            {
                List<string> toTemplates = new List<string>();

                // These patterns are non-greedy and lack the Singleline option, so a block must be
                // on one line to be found.
                toTemplates.Add(@"<p>&nbsp; IMPORTE METÁLICO.*?</p>");
                toTemplates.Add("<figure class=\"table\"><table><tbody><tr><td>IMPORTE METÁLICO.*?</figure>");

                foreach (string template in toTemplates)
                {
                    Regex re = new Regex(template);
                    Match ma = re.Match(_Cuerpo);

                    // Only the first match of each pattern is found, then every identical copy of
                    // that text is removed.
                    if (ma.Success)
                    {
                        string matchValue = ma.Value;

                        _Cuerpo = Regex.Replace(_Cuerpo, Regex.Escape(matchValue), "", RegexOptions.IgnoreCase);
                    }
                }
            }
        }

        /// <summary>
        /// Controla si la etiqueta es null o string.Empty.
        /// </summary>
        /// <param name="tcEtiqueta">Etiqueta a comprobar.</param>
        /// <returns>Resultado control.</returns>
        private bool ChangeLabelsPlantillaValueEmpty(string tcEtiqueta)
        {
            bool lRet = false;

            _ComunicadoLabel loLabel = null;

            // A missing dictionary, or a tag absent from the template, gives false, so nothing is
            // removed.
            if (_dicLabels != null && _dicLabels.Any())
                loLabel = _dicLabels.Where(x => x.Value._Etiqueta == tcEtiqueta).Select(y => y.Value).FirstOrDefault();

            if (loLabel != null)
                lRet = string.IsNullOrWhiteSpace(loLabel._Valor);

            return lRet;
        }
        #endregion

        #region Presentar

        private bool Presentar(List<string> listEmail)
        {
            // This path sends or prints one recipient at once. It then records history with state
            // 1 or -1, the result entry and the counters, and finally applies the email pacing.
            bool lRet = true;
            string lcMsgError = string.Empty;

            if (_Comunicado._TipoEnvio == TipoEnvioComunicados.EMail)
                PresentarMail(listEmail, ref lRet, ref lcMsgError);
            else
                PresentarImpresion(ref lRet, ref lcMsgError);

            GuardarHistorico(lcMsgError, (lRet ? 1 : -1));
            // The result list is keyed by recipient code, so a repeated code keeps only its last
            // message.
            _oResultado._ResultadoLista(_oDestinatario?._Codigo, lcMsgError);
            if (lRet)
                _oResultado._NumDestinatariosOk++;
            else
                _oResultado._NumDestinatariosError++;

            ControlSpam();

            return lRet;
        }

        private bool Presentar(List<IDestinatario> toDestinatarios, List<string> toCuerpos)
        {
            // This is the batch print path. The default printer is switched, then one preview form
            // prints every queued body. The form calls back before and after each document to run
            // add-ons and record history.
            bool lRet = true;

            if (_Comunicado._TipoEnvio == TipoEnvioComunicados.Impreso)
            {
                FunctionsComu._SaveLog(_LogFile, "Imprimir comunicado", false, true);

                bool printerPredet = ChangePrinter();

                try
                {
                    using (frmPreview loform = new frmPreview("Impresión de " + _Comunicado._Nombre, toDestinatarios, toCuerpos))
                    {
                        loform._Printer = _Comunicado._Impresora;
                        loform._Copias = _Comunicado._Copias;
                        // These handlers keep _oDestinatario and the counters in step with the
                        // document currently printed, because the loop has already finished.
                        loform._BeforeAsyncPrint += LoForm__BeforeAsyncPrint;
                        loform._AfterAsyncPrint += LoForm__AfterAsyncPrint;
                        loform._ShowDialog();
                    }
                }
                catch (Exception)
                {
                }

                // The printer is restored only when ChangePrinter reported the communication's
                // printer as active.
                if (printerPredet)
                    ChangePrinterPredet(_PrinterPredet);
            }

            return lRet;
        }

        /// <summary>
        /// Proceso al imprimir un documento para guardar los datos log
        /// </summary>
        /// <param name="toDestinatario"></param>
        /// <param name="tcCuerpo"></param>
        private void LoForm__AfterAsyncPrint(IDestinatario toDestinatario, ref string tcCuerpo, string tcMsgError, ref bool tbOk)
        {
            // The recipient and counter are set from the printed document so that GuardarHistorico
            // writes the right code, destination and line number.
            _oDestinatario = toDestinatario;
            _ContDestinatarios++;

            _Comunicado._Addons_EnviarEmailImprimir(TipoExecute.After, null, tcCuerpo, _oDestinatario._Codigo, tbOk);

            if (tbOk)
                FunctionsComu._SaveLog(_LogFile, "Impresión finalizada correctamente.", false, true);
            else
                FunctionsComu._SaveLog(_LogFile, "Impresión finalizada con incidencia " + tcMsgError, true, true);

            GuardarHistorico(tcMsgError, (tbOk ? 1 : -1));
            _oResultado._ResultadoLista(_oDestinatario._Codigo, tcMsgError);
            if (tbOk)
                _oResultado._NumDestinatariosOk++;
            else
                _oResultado._NumDestinatariosError++;
        }

        /// <summary>
        /// Proceso para modificar el cuerpo antes de procesar el documento para la impresión.
        /// </summary>
        /// <param name="tcCuerpo"></param>
        private void LoForm__BeforeAsyncPrint(string tcCodigo, ref string tcCuerpo)
        {
            // Add-ons receive the recipient code and the body about to be printed.
            _Comunicado._Addons_EnviarEmailImprimir(TipoExecute.Before, null, tcCuerpo, tcCodigo, false);
        }

        private bool PresentarMail(List<string> listEmail, ref bool tlOk, ref string tcMsgError)
        {
            // _ShowEmailForm is true only when each email is validated one by one, so the user
            // sees the email form for every recipient in that mode.
            bool lbMostrarFormulario = !_Comunicado._EmailValidarUnoAUno;

            FunctionsComu._SaveLog(_LogFile, "Enviar correo", false, true);

            SendMail loMailParam = new SendMail()
            {
                _Subject = !string.IsNullOrWhiteSpace(_Comunicado._Asunto) ? _Comunicado._Asunto : _Comunicado._Nombre,
                _Body = _Cuerpo,
                _Attachments = _listaFicheros,
                _ShowEmailForm = !lbMostrarFormulario
            };

            if (listEmail.Any())
                loMailParam._StringToEmails(listEmail[0], ';');
            else
                loMailParam._Emails = listEmail;

            // Before-send add-ons receive the mail object, so they can change the subject, body,
            // addresses or attachments before sending.
            _Comunicado._Addons_EnviarEmailImprimir(TipoExecute.Before, loMailParam, _Cuerpo, _oDestinatario._Codigo, false);

            string lcMessage = string.Empty;

            tlOk = true;
            try
            {
                tlOk = loMailParam._Send("", "", lcMessage);

                // A failed send takes the mail object's error text. An exception takes its
                // message, and both count as a failure for this recipient.
                tcMsgError = (tlOk ? "" : loMailParam._Error_Message);
            }
            catch (Exception ex)
            {
                tlOk = false;
                tcMsgError = ex.Message;
            }

            _Comunicado._Addons_EnviarEmailImprimir(TipoExecute.After, loMailParam, _Cuerpo, _oDestinatario._Codigo, tlOk);

            if (tlOk)
                FunctionsComu._SaveLog(_LogFile, "Envío correo finalizado correctamente.", false, true);
            else
                FunctionsComu._SaveLog(_LogFile, "Envío correo finalizado con incidencia " + tcMsgError, true, true);

            // When mail is not sent directly, every email is followed by the configured pause,
            // 1000 ms unless set in the database.
            if (!_lEnvioDirectoEmail)
            {
                Thread.Sleep(_TiempoEsperaMail);
            }

            return tlOk;
        }

        /// <summary>
        /// Imprime un comunicado.
        /// </summary>
        /// <param name="tlOk">Resultado de la impresión.</param>
        /// <param name="tcMsgError">Mensaje en caso de que se produce un error en la impresión.</param>
        private bool PresentarImpresion(ref bool tlOk, ref string tcMsgError)
        {
            // Each recipient is printed through its own preview form in print mode, titled with
            // the recipient code, waiting the configured time, and producing a PDF when the
            // communication asks for one.
            tcMsgError = string.Empty;

            FunctionsComu._SaveLog(_LogFile, "Imprimir comunicado", false, true);

            _Comunicado._Addons_EnviarEmailImprimir(TipoExecute.Before, null, _Cuerpo, _oDestinatario._Codigo, false);

            // The printer is switched before the form opens and restored after it closes, even
            // when printing failed.
            bool printerPredet = ChangePrinter();
            tlOk = true;

            try
            {
                using (frmPreview loform = new frmPreview("Impresión de " + _Comunicado._Nombre, _Cuerpo, null))
                {
                    loform._ImprimirComunicado = true;
                    loform._ImprimirTiempoEspera = _TiempoEsperaImpreso;
                    loform._ImprimirTitulo = _oDestinatario._Codigo.Trim();
                    loform._GenerarPDF = _Comunicado._GenPDF;
                    loform._RutaPDF = _Comunicado._RutaGuardadoPDF;
                    loform._ShowDialog();
                }
            }
            catch (Exception exx)
            {
                tlOk = false;
                tcMsgError = exx.Message;
            }

            if (printerPredet)
                ChangePrinterPredet(_PrinterPredet);

            _Comunicado._Addons_EnviarEmailImprimir(TipoExecute.After, null, _Cuerpo, _oDestinatario._Codigo, tlOk);

            // Evitar que al presentar otra ventana se quede haciendo foco en ellas.
            System.Windows.Forms.Application.DoEvents();

            // Evitar que al presentar otra ventana pierda el foco y deje de visualizarse correctamente.
            System.Threading.Thread.Sleep(1000);

            if (tlOk)
                FunctionsComu._SaveLog(_LogFile, "Impresión finalizada correctamente.", false, true);
            else
                FunctionsComu._SaveLog(_LogFile, "Impresión finalizada con incidencia " + tcMsgError, true, true);

            return tlOk;
        }
        #endregion

        private void StylesHtml()
        {
            // Emails sent directly with one-by-one validation keep the body as a fragment, without
            // the HTML wrapper.
            if (!_Preview && _lEnvioDirectoEmail && _Comunicado._TipoEnvio == TipoEnvioComunicados.EMail && _Comunicado._EmailValidarUnoAUno)
                return;

            if (_EnvioDocumentoEmailPorPlantillaUnoAUno && _lEnvioDirectoEmail)
                return;

            string lcPrintStyle = string.Empty;

            // Printed output gets a page rule with zero margin, or the margin chosen in the print
            // dialog in millimetres. For example, _Margen 15 gives "margin: 15mm;".
            if (_Comunicado._TipoEnvio == TipoEnvioComunicados.Impreso)
            {
                lcPrintStyle = @"<style media=""print"">
                                       @page {
                                       size: auto;
                                       margin: 0;
                                       }
                                       </style>";

                if (_Margen != 0)
                {
                    string lcAux = "margin: " + Convert.ToString(this._Margen).Trim() + "mm;";
                    lcPrintStyle = lcPrintStyle.Replace("margin: 0;", lcAux);
                }
            }

            // The body is wrapped in a full HTML document with the editor styles and a ck-content
            // container, so it renders as it did in the editor.
            StringBuilder sbCuerpo = new StringBuilder();
            sbCuerpo.Append(@"<!DOCTYPE html>
                <html>
                <head>
                " + lcPrintStyle + @"
                <style>
                " + _HtmlStyles + @"
                </style>
                </head>
                <body>
                <div class='ck-content'>
                " + _Cuerpo + @"
                </div>
                </body>
                </html>");

            _Cuerpo = sbCuerpo.ToString();
        }

        private void controlesComunicadoRGPD()
        {
        }

        /// <summary>
        /// Guarda el histórico del envío y marca el destinatario como enviado.
        /// </summary>
        /// <param name="lcIncidencia">Incidencia del envío.</param>
        /// <param name="tnEstado">Estado: 1. Enviado. -1 Error</param>
        private void GuardarHistorico(string lcIncidencia, int tnEstado = 1)
        {
            // Any exception in these database steps is ignored, so one recipient's failed
            // bookkeeping does not stop the run.
            try
            {
                FunctionsComu._SaveLog(_LogFile, "Guardar histórico", false, true);

                string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

                // The history row stores the run number, user, company, code, recipient code,
                // destination, the position in this run as linia, the state and the incidence
                // text.
                if (!DB.SQLExec(
                            @"
                            INSERT INTO " + DB.SQLDatabase("gestion", "h_comuni") +
                        @" (usuario, envio, empresa, codigo, clave, destino, linia, estado, incidencia) 
                            VALUES(" + DB.SQLString(lcUsuario) + @",  
                                   " + DB.SQLString(_NumEnvio) + @", 
                                   " + DB.SQLString(_EmpresaCodigo) + @",  
                                   " + DB.SQLString(_Comunicado._Codigo) + @",
                                   " + DB.SQLString(_oDestinatario._Codigo) + @", 
                                   " + DB.SQLString(_oDestinatario._Destino.Trim()) + @", 
                                   " + DB.SQLString(_ContDestinatarios) + @",
                                   " + DB.SQLString(tnEstado) + @", 
                                   " + DB.SQLString(lcIncidencia) + ")"
                                  ))
                {
                    FunctionsComu._SaveLog(_LogFile, DB.Error_Message, true, true);
                    DB.Registrar_Error(new Exception(DB.Error_Message));
                }

                // Actualizar el destinatario que notifica que se ha enviado correctamente
                if (!DB.SQLExec(string.Format(@"
                    UPDATE {0} SET envio_in = {1}, 
                                        f_envio = {2},
                                        envio_ok = {3}  
                    WHERE empresa = {4} AND 
                        codigo = {5} AND 
                        linia = {6}",
                                                DB.SQLDatabase("GESTION", "d_comuni"),
                                                DB.SQLFalse(),
                                                DB.SQLString(DateTime.Now.ToShortDateString()),
                                                (tnEstado == 1 ? DB.SQLTrue() : DB.SQLFalse()),
                                                DB.SQLString(_EmpresaCodigo),
                                                DB.SQLString(_Comunicado._Codigo),
                                                _oDestinatario._Linea)))
                {
                    FunctionsComu._SaveLog(_LogFile, DB.Error_Message, true, true);
                    DB.Registrar_Error(new Exception(DB.Error_Message));
                }

                FunctionsComu._SaveLog(_LogFile, "Guardar histórico finalizado", false, true);

            }
            catch { }
        }

        /// <summary>
        /// Actualiza la barra de progreso.
        /// </summary>
        /// <param name="tnTipo">0 Inicio(Si es un resultado del proceso en 2do plano Abrir la ventana), 1 avanza barra progreso, 2 Finalizar y cerrar la ventana.</param>
        /// <param name="tcMsg">Mensaje barra progreso.</param>
        private void ActuaBarraProgreso(int tnTipo, string tcMsg = "")
        {
            // Without a bar nothing is shown.
            if (_oProcessBar == null) return;

            if (tnTipo == 0)
            {
                // When each email is validated one by one, generation runs inline and the bar has
                // not been started, so it is started here. Type 2 closes it only in that mode.
                if (_Comunicado._EmailValidarUnoAUno)
                {
                    _oProcessBar.ShowProcessBar = true;
                    _oProcessBar._Start();
                }

                // The gauge runs from 0 to the recipient count, and type 1 advances it to the
                // current counter.
                _oProcessBar.InitGauge(0, _MaxDestinatarios, tcMsg);
            }
            else if (tnTipo == 1)
                _oProcessBar.UpdateGauge(_ContDestinatarios, tcMsg);
            else if (tnTipo == 2 && _Comunicado._EmailValidarUnoAUno)
                _oProcessBar.Close();
        }

        /// <summary>
        /// Genera la carpeta para almacenar el log y los archivos temporales de la generación de comunicados en la carpeta TEMP.
        /// </summary>
        private bool CreateFolder()
        {
            // Logs go to the LOGS folder under the server root when that root is set and the
            // folder can be created.
            string lcPathDirSInt = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim();
            string lcTempFolder = "";

            if (!string.IsNullOrWhiteSpace(lcPathDirSInt))
            {
                lcTempFolder = Path.Combine(lcPathDirSInt, "LOGS");
                FUNCTIONS._CrearCarpetaTemp(lcTempFolder);

                lcTempFolder = Path.Combine(lcTempFolder, "CalleVanomunicados");
                FUNCTIONS._CrearCarpetaTemp(lcTempFolder);

                if (Directory.Exists(lcTempFolder))
                {
                    _FolderTmp = lcTempFolder;

                    return true;
                }
            }

            // Otherwise a folder under the system temp path is used. The method returns true in
            // both cases.
            _FolderTmp = FUNCTIONS._CrearCarpetaTemp(Path.Combine(Path.GetTempPath(), "CalleVanomunicados"));
            FUNCTIONS._CrearCarpetaTemp(lcTempFolder);

            return true;
        }

        /// <summary>
        /// Hace la barra transaparente para que no se vea, aunque siga haciendo su función
        /// </summary>
        /// <param name="tlVisible"></param>
        private void BarraVisible(bool tlVisible)
        {
            // Form.Opacity ranges from 0 to 1, and larger values are taken as fully opaque, so 100
            // shows the bar and 0 hides it while it keeps working.
            var opacity = tlVisible ? 100 : 0;

            if (_oProcessBar == null) return;

            try
            {
                // The change is marshalled to the bar's form thread, because labels are processed
                // on the worker thread. Exceptions are ignored.
                _oProcessBar._FormProcessBar.Invoke(new MethodInvoker(() =>
                {
                    _oProcessBar._FormProcessBar.Opacity = opacity;
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Controla si existe la información al configuración del SMTP.
        /// </summary>
        private bool ConfiguracionSmtp()
        {
            // Only real direct email sends need the user's SMTP settings.
            if (_Preview || _Comunicado._TipoEnvio == TipoEnvioComunicados.Impreso || _lEnvioDirectoEmail==false) return true;

            using (Usuario oUsuario = new Usuario(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"))))
            {
                string lcNombre = oUsuario._NombreMail;
                string lcEmail = oUsuario._Mail;
                string lcSmtp = oUsuario._Smtp;
                string lcUser = oUsuario._UserMail;
                string lcPass = oUsuario._ClaveMail;
                int lnPuerto = oUsuario._SmtpPort;
                bool lbSSL = oUsuario._CifradoSSL;
                
                string lcTab = "    - ";
                string lcErrorDatosMail = string.Empty;
                string lcErrorSmtp = string.Empty;

                // Any earlier message is cleared, so a passing check leaves _MsgError empty.
                _MsgError = string.Empty;

                if (string.IsNullOrWhiteSpace(lcEmail))
                {
                    lcErrorDatosMail = "La configuración de email no es correcta, falta introducir: " + Environment.NewLine + Environment.NewLine +
                                                                                                              lcTab + "dirección" + Environment.NewLine + Environment.NewLine;
                }

                if (string.IsNullOrWhiteSpace(lcSmtp))
                    lcErrorSmtp = Environment.NewLine + lcTab + "dirección";

                if (string.IsNullOrWhiteSpace(lcUser))
                    lcErrorSmtp += Environment.NewLine + lcTab +"usuario";
                    
                if (string.IsNullOrWhiteSpace(lcPass))
                    lcErrorSmtp += Environment.NewLine + lcTab + "password";

                // Each missing item is listed on its own line. For example, a missing password and
                // port zero list "password" and "puerto" under the SMTP heading.
                if (lnPuerto <= 0)
                    lcErrorSmtp += Environment.NewLine + lcTab + "puerto";

                if (!string.IsNullOrWhiteSpace(lcErrorSmtp))
                {
                    lcErrorSmtp = "La configuración del servidor SMTP no es correcta, falta introducir: " + Environment.NewLine + lcErrorSmtp + Environment.NewLine + Environment.NewLine;
                }

                if (!string.IsNullOrWhiteSpace(lcErrorDatosMail) || !string.IsNullOrWhiteSpace(lcErrorSmtp))
                {
                    _MsgError = lcErrorDatosMail + lcErrorSmtp + "Puede modificar la configuración de email en el mantenimiento de usuarios.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Obtener la impresora predeterminada.
        /// </summary>
        private string GetPrinterPredet()
        {
            string lcPrinter = string.Empty;

            try
            {
                // Failures are registered and give an empty name, which stops ChangePrinter from
                // switching.
                lcPrinter = _PrinterSettings.PrinterName;
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
            }

            return lcPrinter;
        }

        /// <summary>
        /// Cambiar la impresora a utilizar por la que tiene definida en el comunicado.
        /// </summary>
        /// <returns>Resultado.</returns>
        private bool ChangePrinter()
        {
            bool printerPredet = false;

            try
            {
                // The switch happens only when the original default is known and differs from the
                // communication's printer, ignoring case and spaces.
                if (!string.IsNullOrWhiteSpace(_PrinterPredet) && _PrinterPredet.ToLower().Trim() != _Comunicado._Impresora.ToLower().Trim())
                    ChangePrinterPredet(_Comunicado._Impresora);

                // Controlar si se ha puesto la impresora asigana, con el centro de impresión de vistaprevia de SQL y no se ha conseguido cambiar
                if (GetPrinterPredet().ToLower().Trim() == _Comunicado._Impresora.ToLower().Trim())
                    printerPredet = true;
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                printerPredet = false;
            }

            return printerPredet;
        }

        /// <summary>
        /// Definir la impresora predeterminada en el sistema operativo para luego poder comparar al finalizar si se debe volver a poner la original en caso de no coincidir.
        /// </summary>
        /// <param name="tcPrinter">Nombre impresora</param>
        [DllImport("Winspool.drv", EntryPoint = "SetDefaultPrinter")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        static extern bool SetDefaultPrinter(string printerName);
        /// <summary>
        /// SetDefaultPrinter changes the system-wide default printer for the whole session, not
        /// only for this process.
        /// </summary>
        private void ChangePrinterPredet(string tcPrinter)
        {
            SetDefaultPrinter(tcPrinter);
        }

        /// <summary>
        /// Metodo que vuelve a sustituir las etiquetas T1 y T2, debido al default que le pone CKEditor envolviendola etiqueta en un span.
        /// </summary>
        private void GetCuerpo()
        {
            // The template is copied from the communication for each recipient. The two
            // replacements turn editor markup that splits the T1 and T2 tags back into plain [T1]
            // and [T2]. For example, "[<FONT size=3>T1</FONT>]</FONT>" becomes "</FONT>[T1]".
            Dictionary<string, string> loDicCambios = new Dictionary<string, string>();

            // Para las exportaciones del editor de Ckeditor
            loDicCambios.Add("[<FONT size=3>T1</FONT>]</FONT>", "</FONT>[T1]");
            loDicCambios.Add("[<FONT size=3>T2</FONT>]</FONT>", "</FONT>[T2]");

            _Cuerpo = _Comunicado._Cuerpo;

            foreach (KeyValuePair<string, string> item in loDicCambios)
                _Cuerpo = _Cuerpo.Replace(item.Key, item.Value);
        }

        /// <summary>
        /// Método de control para envíos excesivos de correo, Outlook solo permite 60 correos por minuto, si nos acercamos a este número pausa el proceso un tiempo.
        /// </summary>
        private void ControlSpam()
        {
            // Pacing applies only to email communications.
            if (_Comunicado._TipoEnvio != TipoEnvioComunicados.EMail) return;

            // The wait is computed once, when exactly 10 recipients have been processed, and then
            // reused for every later email.
            if ((_oResultado._NumDestinatariosOk + _oResultado._NumDestinatariosError) == 10)
                GetTimeSpam();

            // The wait is in seconds, so it is converted to milliseconds. A zero or negative value
            // means no pause.
            if (_TiempoEspera > 0)
                Thread.Sleep((int)(_TiempoEspera * 1000));
        }

        /// <summary>
        /// Si el número de correos enviados es superior a 10 de debe calcular el tiempo de espera para el envío.
        /// </summary>
        private void GetTimeSpam()
        {
            // The per-minute limit is read from the MAXCOMU column in COMUNES, with 0 giving 50.
            var loCodcom = Convert.ToInt32(DB.SQLValor("CODCOM", "", "", "MAXCOMU", "COMUNES"));
            loCodcom = (loCodcom == 0 ? 50 : loCodcom);
            // Número de minutos por la cantidad de segundos.
            double lnMinutos = loCodcom / 60.0;
            // Diferencia del tiempo en segundos
            var lnTiempo = ((DateTime.Now - _IniProceso).TotalSeconds / 10);

            // For example, with a limit of 50 and the first 10 emails taking 4 seconds, the wait
            // is 50/60 - 4/10 = 0.433 seconds per later email. If those 10 took 20 seconds, the
            // result is negative and there is no pause.
            _TiempoEspera = lnMinutos - lnTiempo;
        }

        /// <summary>
        /// Obtener desde la BBDD el tiempo de espera entre las impresiones de documentos.
        /// </summary>
        private void ObtenerTiempoEsperaImpreso()
        {
            // The database is read only once per instance, and later calls keep the cached value.
            if (_nTiempoEsperaImpreso != -1) return;

            // Without a valid database setting, the wait after each printed document is 1000 ms.
            _nTiempoEsperaImpreso = ObtenerTiempoEspera("SLEEP_TIME_PRINTER", 1000);

            FunctionsComu._SaveLog(_LogFile, string.Format("Tiempo de espera en ms después de impresión {0}", _nTiempoEsperaImpreso), false, true);
        }

        /// <summary>
        /// Obtener desde la BBDD el tiempo de espera entre los correos enviados.
        /// </summary>
        private void ObtenerTiempoEsperaMail()
        {
            if (_nTiempoEsperaMail != -1) return;

            // Without a valid database setting, the wait after each email is 1000 ms.
            _nTiempoEsperaMail = ObtenerTiempoEspera("SLEEP_TIME_SENDMAIL", 1000);

            FunctionsComu._SaveLog(_LogFile, string.Format("Tiempo de espera en ms después de enviar correo {0}", _nTiempoEsperaMail), false, true);
        }

        /// <summary>
        /// Obtener desde la BBDD el tiempo de espera entre los envíos concretos.
        /// </summary>
        /// <param name="tcVariable">Nombre de la variable a leer</param>
        /// <param name="tnValorDef">Tiempo por defecto.</param>
        private int ObtenerTiempoEspera(string tcVariable, int tnValorDef = 1000)
        {
            tcVariable = tcVariable.ToUpper();
            int lnTiempoEspera = 0;

            // The VALOR of the matching VARIABLE row in COMUNES is parsed. Non-numeric text, 0 or
            // -1 give the default. For example, "500" gives 500 and "" gives 1000.
            if (!int.TryParse(Convert.ToString(DB.SQLValor("VARIABLE", "VARIABLE", tcVariable, "VALOR", "COMUNES")), out lnTiempoEspera))
                lnTiempoEspera = tnValorDef;

            lnTiempoEspera = lnTiempoEspera != -1 && lnTiempoEspera != 0 ? lnTiempoEspera : tnValorDef;

            return lnTiempoEspera;
        }

        /// <summary>
        /// Cargar la última configuración de usuario guardada de la pantalla del programa de informes de works con las opciones de impresión.
        /// </summary>
        /// <param name="loForm"></param>
        private void LoadUserConfig(OpcionesImpresionComunicado loForm)
        {
            Dictionary<string, object> loConfig = GetUserConfig();

            // With no saved configuration, the control keeps its own defaults.
            if (loConfig == null || loConfig.Count == 0) return;

            // JavaScriptSerializer turns JSON booleans into bool and integers into int, so values
            // written by SaveUserConfig pass these type checks, and any other shape is ignored.
            if (loConfig.ContainsKey("ImprimirUnoXUno") && loConfig["ImprimirUnoXUno"] is bool)
                loForm._ImprimirUnoXUno = Convert.ToBoolean(loConfig["ImprimirUnoXUno"]);

            if (loConfig.ContainsKey("Margen") && loConfig["Margen"] is int)
                loForm._Margen = Convert.ToInt32(loConfig["Margen"]);
        }

        /// <summary>
        /// Guardar las opciones de impresión de la pantalla como última configuración del usuario.
        /// </summary>
        /// <param name="loForm"></param>
        private void SaveUserConfig(OpcionesImpresionComunicado loForm)
        {
            string lcMsg = string.Empty;
            JavaScriptSerializer loSerializer = new JavaScriptSerializer();
            Dictionary<string, object> loConfig = new Dictionary<string, object>();

            loConfig.Add("ImprimirUnoXUno", loForm._ImprimirUnoXUno);
            loConfig.Add("Margen", loForm._Margen);

            try
            {
                // The options are saved as the user's private last-values configuration under the
                // fixed configuration name.
                _ConfigUser._Config = _ConfigImp;
                _ConfigUser._Publico = false;
                _ConfigUser._Tipo = ConfigUserForm.ConfigUserType.LastValuesConfig;
                _ConfigUser._Opciones = loSerializer.Serialize(loConfig);
                _ConfigUser._Save(true);
            }
            catch (Exception e)
            {
                lcMsg = "No se ha podido serializar la información sobre las opciones de impresión." + Environment.NewLine + e.Message;
            }

            // A save error reported by the configuration object takes priority over a
            // serialization error, and only one of them is registered.
            if (!string.IsNullOrWhiteSpace(_ConfigUser._MensajeError))
                DB.Registrar_Error(new Exception(_ConfigUser._MensajeError));
            else if (!string.IsNullOrWhiteSpace(lcMsg))
                DB.Registrar_Error(new Exception(lcMsg));
        }

        /// <summary>
        /// Lee la última configuración de usuario guardada de la pantalla del programa de informes de works con las opciones de impresión.
        /// </summary>
        private Dictionary<string, object> GetUserConfig()
        {
            string lcMsg = string.Empty;
            // A missing or blank configuration gives an empty dictionary. Parse errors are
            // registered and also give an empty dictionary.
            string lcConfig = _ConfigUser != null ? _ConfigUser._Opciones : "";
            JavaScriptSerializer loSerializer = new JavaScriptSerializer();
            Dictionary<string, object> loConfig = new Dictionary<string, object>();

            if (!string.IsNullOrWhiteSpace(lcConfig))
            {
                try
                {
                    loConfig = loSerializer.Deserialize<Dictionary<string, object>>(lcConfig);
                }
                catch (Exception e)
                {
                    lcMsg = "No se ha podido deserializar la información sobre las opciones de impresión" + Environment.NewLine + e.Message;
                }
            }

            if (!string.IsNullOrWhiteSpace(lcMsg))
                DB.Registrar_Error(new Exception(lcMsg));

            return loConfig;
        }

        #endregion

        #region Clases miembro

        /// <summary>
        /// Holds one tag's text, its parsed table and field, its resolved value, its lookup state
        /// and any error. Instances live in _dicLabels and are reused across recipients.
        /// </summary>
        public class _ComunicadoLabel
        {
            /// <summary>
            /// Valor a añadir en el cuerpo.
            /// </summary>
            private string _cValor = String.Empty;
            public ComunicaTipoLabel _TipoLabel { get; set; }

            /// <summary>
            /// Valor a añadir en el cuerpo.
            /// </summary>
            public string _Valor
            {
                get
                {
                    return _cValor;
                }
                set
                {
                    _cValor = value;
                    // Assigning a value updates the state: a non-blank value means
                    // EncontradoConValor and a blank one means EncontradoSinValor. Code that needs
                    // NoEncontrado must set it after the value.
                    _Procesado = !string.IsNullOrWhiteSpace(_cValor) ? ComunicaEstadoLabel.EncontradoConValor: ComunicaEstadoLabel.EncontradoSinValor;
                }
            }

            /// <summary>
            /// Etiqueta.
            /// </summary>
            public string _Etiqueta { get; set; } = "";

            /// <summary>
            /// Base de datos donde está la tabla.
            /// </summary>
            public string _Bd { get; set; } = "GESTION";

            /// <summary>
            /// Tabla.
            /// </summary>
            public string _Tabla { get; set; } = "";

            /// <summary>
            /// Campo.
            /// </summary>
            public string _Campo { get; set; } = "";

            /// <summary>
            /// Error en etiquete.
            /// </summary>
            public string _MsgError { get; set; } = "";

            /// <summary>
            /// Indica en que estado está la etiqueta durante el proceso de cálculo de las etiquetas.
            /// </summary>
            public ComunicaEstadoLabel _Procesado { get; set; }

            /// <summary>
            /// Constructor de la clase <see cref="_ComunicadoLabel"/>.
            /// </summary>
            /// <param name="tcEtiqueta">Etiqueta a reeplazar en la plantilla</param>
            /// <param name="tcTabla">Tabla a ir a buscar el campo</param>
            /// <param name="tcCampo">Campo a obtener su valor</param>
            /// <param name="tcValor">Valor del campo</param>
            public _ComunicadoLabel(string tcEtiqueta, string tcTabla, string tcCampo, string tcValor = "", string tcBd = "GESTION")
            {
                _Etiqueta = tcEtiqueta;
                _Tabla = tcTabla;
                _Campo = tcCampo;
                // Setting the value through the property changes the state, so NoEncontrado is
                // applied last.
                _Valor = tcValor;
                _Bd = tcBd;

                _TipoLabel = GetTipoLabel();
                _Procesado = ComunicaEstadoLabel.NoEncontrado;
            }

            private ComunicaTipoLabel GetTipoLabel()
            {
                // The checks run in priority order. For example, "[SQLVALOR(x)]" is
                // FuncionSqlValor, "[DATE()]" is Funcion, "[CLIENTES.NOMBRE]" is TablaCampo and
                // "[NOMBRE]" is Campo.
                if (_Etiqueta.ToUpper().Contains("SQLVALOR"))
                    return ComunicaTipoLabel.FuncionSqlValor;
                else if (_Etiqueta.ToUpper().Contains("SQLEXEC"))
                    return ComunicaTipoLabel.FuncionSqlExec;
                else if (_Etiqueta.Contains("(") && _Etiqueta.Contains(")"))
                    return ComunicaTipoLabel.Funcion;
                else if (!string.IsNullOrWhiteSpace(_Tabla))
                    return ComunicaTipoLabel.TablaCampo;
                else if (!string.IsNullOrWhiteSpace(_Campo))
                    return ComunicaTipoLabel.Campo;

                return ComunicaTipoLabel.Nodefinido;
            }
        }

        /// <summary>
        /// Extiende desde la interficie de destinatario para traerme todos los datos que  me hagan falta para solucionar las etiquetas.
        /// </summary>
        public class _ComunicadoExterno : IDestinatario
        {
            /// <summary>
            /// Comunicado.
            /// </summary>
            private Comunicados _Comunicado;

            /// <summary>
            /// Código clave de la gestión.
            /// </summary>
            public string _Codigo { get; set; } = "";

            /// <summary>
            /// Nombre del cliente.
            /// </summary>
            public string _Nombre { get; set; } = "";

            /// <summary>
            /// Telefono.
            /// </summary>
            public string _Telefono { get; set; } = "";

            /// <summary>
            /// Email. Es el email de contacto
            /// </summary>
            public string _Email { get; set; } = "";

            /// <summary>
            /// EmailFactura. Es el email de envío de facturas
            /// </summary>
            public string _EmailFactura { get; set; } = "";

            /// <summary>
            /// Dirección del cliente.
            /// </summary>
            public string _Direccion { get; set; } = "";

            /// <summary>
            /// Población.
            /// </summary>
            public string _Poblacion { get; set; } = "";

            /// <summary>
            /// Email.  Si es para un imprimir el email de la la dirección de entrega
            /// </summary>
            public string _Destino { get; set; } = "";

            /// <summary>
            /// Código postal.
            /// </summary>
            public string _CodPos { get; set; } = "";

            /// <summary>
            /// Provincia.
            /// </summary>
            public string _Provincia { get; set; } = "";

            /// <summary>
            /// _dicValores maps lowercased column titles to this line's values. _dicValoresClave
            /// maps the fixed roles clave, email, direccion, poblacion, provincia and cpostal to
            /// the value of the column configured for that role.
            /// </summary>
            public Dictionary<string, string> _dicValoresClave = new Dictionary<string, string>();
            public Dictionary<string, string> _dicValores = new Dictionary<string, string>();

            public _ComunicadoExterno()
            {
            }

            //
            // Resumen:
            //     Linea pulsada.
            public int _Linea { get; set; }
            //
            // Resumen:
            //     Fecha Envío.
            public DateTime? _FechaEnvio { get; set; }

            //
            // Resumen:
            //     Envio en proceso.
            public bool _Envio_In { get; set; }
            //
            // Resumen:
            //     Envío realizado correctamente.
            public bool _Envio_Ok { get; set; }

            public _ComunicadoExterno(Comunicados toComunicado, DestinatariosFicheroExterno.DestinatarioFicheroExterno toDestina, Dictionary<string, string> loDicTitulosClave)
            {
                // Titles are paired in order with the properties _Campo1, _Campo2 and so on. For
                // example, titles "Nombre,Email" give nombre from _Campo1 and email from _Campo2.
                int lnCampoCont = 1;

                _Comunicado = toComunicado;

                PropertyInfo[] propsLinia;

                propsLinia = toDestina.GetType().GetProperties();

                // Cargar los valores para el comunicado del fichero  y crear un diccionario
                foreach (var item in toComunicado._Imp_TitulosColumnas.Split(new string[] { "," }, StringSplitOptions.None))
                {
                    if (!_dicValores.ContainsKey(item))
                        _dicValores.Add(item.ToLower().Trim(), GetValor(toDestina, item.ToLower().Trim(), propsLinia, ref lnCampoCont));
                }

                // Añadir datos propios del destinatario, estos datos son los que tienen que estar sí o sí en el resultado
                var lDatosDestinatario = new Dictionary<string, string>()
                {
                    {"código", toDestina._Codigo.Trim() },
                    { (toComunicado._TipoEnvio == TipoEnvioComunicados.EMail ? "email destino" : "dirección destino") , toDestina._Destino.Trim() }, {"destino",toDestina._Destino.Trim() }
                };

                foreach (var item in lDatosDestinatario)
                {
                    if (!_dicValores.ContainsKey(item.Key))
                        _dicValores.Add(item.Key.ToLower().Trim(), item.Value.ToLower().Trim());
                }

                // Each role is resolved through the titles read in Deserialize. For example,
                // {"clave":"NIF"} makes clave the value of the "nif" column.
                _dicValoresClave = new Dictionary<string, string>();
                _dicValoresClave.Add("clave", CargarClave(this, loDicTitulosClave, "clave"));
                _dicValoresClave.Add("email", CargarClave(this, loDicTitulosClave, "email"));
                _dicValoresClave.Add("direccion", CargarClave(this, loDicTitulosClave, "direccion"));
                _dicValoresClave.Add("poblacion", CargarClave(this, loDicTitulosClave, "poblacion"));
                _dicValoresClave.Add("provincia", CargarClave(this, loDicTitulosClave, "provincia"));
                _dicValoresClave.Add("cpostal", CargarClave(this, loDicTitulosClave, "cpostal"));

                _Destino = toDestina._Destino.Trim();

                // The recipient code is the value of the column mapped to "clave", or empty when
                // that role is not configured.
                _Codigo = _dicValoresClave["clave"];
                _Linea = toDestina._Linea;
            }

            private string GetValor(DestinatariosFicheroExterno.DestinatarioFicheroExterno toDestina, string tcTitulo, PropertyInfo[] propsLinia, ref int tnId)
            {
                // A title with no matching property gives an empty value.
                object luValorCampo = string.Empty;
                string lcCampo = GetValorCampo(tcTitulo, ref tnId);

                var lp = (from x in propsLinia.AsEnumerable()
                          where x.Name.ToUpper() == lcCampo.ToUpper()
                          select x).FirstOrDefault();

                if (lp != null)
                    luValorCampo = lp.GetValue(toDestina, null);

                return Convert.ToString(luValorCampo).Trim();
            }

            private string GetValorCampo(string tcTitulo, ref int tnId)
            {
                string lcCampo = "_Campo" + tnId.ToString();

                // In RGPD templates, two titles read dedicated properties instead of the numbered
                // ones. The counter still advances for them, so later titles keep their positions.
                if (_Comunicado._TipoPlantilla == TipoPlantillaComunicados.RGPDLOPDGDD)
                {
                    switch (tcTitulo.ToUpper().Trim())
                    {
                        case "CATEGORIAS_TRATAMIENTOS":
                            lcCampo = "_CampoM2";
                            break;
                        case "CAMPOS_VALORES":
                            lcCampo = "_CampoM3";
                            break;
                    }
                }

                tnId++;

                return lcCampo;
            }


            private string CargarClave(_ComunicadoExterno toComunica, Dictionary<string, string> loDicTitulosClave, string lcClave)
            {
                // A role that is missing from the configuration, or that points to an absent
                // column, gives an empty string.
                if (!loDicTitulosClave.ContainsKey(lcClave)) return "";

                lcClave = loDicTitulosClave[lcClave].ToLower().Trim();

                if (!string.IsNullOrWhiteSpace(lcClave) && toComunica._dicValores.ContainsKey(lcClave))
                    return toComunica._dicValores[lcClave];

                return "";
            }


        }

        /// <summary>
        /// Links the tag prefixes accepted for a recipient type to the physical table and database
        /// used for direct lookups. A non-empty _Codigo, as used for EMPRESA, replaces the
        /// recipient code in queries.
        /// </summary>
        public class _ComunicadoTablasDestino
        {
            /// <summary>
            /// Tabla a la que se tiene que ir a buscar el campo.
            /// </summary>
            public List<string> _EtiquetaTabla { get; set; }
            /// <summary>
            /// Nombre Tabla física.
            /// </summary>
            public string _Tabla { get; set; } = "";
            /// <summary>
            /// Nombre Base de datos.
            /// </summary>
            public string _Bd { get; set; } = "";
            /// <summary>
            /// Código destino.
            /// </summary>
            public string _Codigo { get; set; } = "";

            public _ComunicadoTablasDestino(List<string> listaEtiquetaTabla, string tcCodigo, string tcTabla, string tcBd)
            {
                _EtiquetaTabla = listaEtiquetaTabla;
                _Codigo = tcCodigo;
                _Tabla = tcTabla;
                _Bd = tcBd;
            }
        }

        /// <summary>
        /// Collects the per-run totals, each recipient's result message and the last resolved HTML,
        /// which callers read after generation.
        /// </summary>
        public class _ComunicadoResultado
        {
            /// <summary>
            /// Número de destinatarios.
            /// </summary>
            public int _NumDestinatarios { get; set; }
            /// <summary>
            /// Número de destinatarios procesados correctamente.
            /// </summary>
            public int _NumDestinatariosOk { get; set; }
            /// <summary>
            /// Número de destinatarios procesados incorrectamente.
            /// </summary>
            public int _NumDestinatariosError { get; set; }
            /// <summary>
            /// Mensaje de Error.
            /// </summary>
            public string _MsgError { get; set; } = "";
            /// <summary>
            /// Lista destinatarios y resultado.
            /// </summary>
            public Dictionary<string, string> _ListaResul { get; set; } = new Dictionary<string, string>();
            /// <summary>
            /// Resultado final html.
            /// </summary>
            public string _ResultHtml { get; set; } = "";

            public _ComunicadoResultado()
            {
            }

            public void _ResultadoLista(string tcClave, string tcValor)
            {
                // Entries without a code are ignored, and a repeated code overwrites the earlier
                // message.
                if (string.IsNullOrWhiteSpace(tcClave)) return;

                if (_ListaResul.ContainsKey(tcClave))
                    _ListaResul[tcClave] = tcValor;
                else
                    _ListaResul.Add(tcClave, tcValor);
            }
        }
        #endregion
    }
}
