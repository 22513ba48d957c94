/*
 * Runs one card charge against a PAYTEF server over TCP and reports the outcome through
 * _DatafonoPayTefFormaCob and _Mensaje_Error. OnShown opens the connection and starts a 500 ms
 * timer; its single tick reserves an operation number, builds a fixed-width ASCII request, writes
 * it and starts an asynchronous 256-byte read. The read callback checks the reply and hands it to
 * the UI thread, which parses the result letter, code and text, stores them and, on approval,
 * prints a receipt. Every exit goes through cerrarFormulario, which always sets
 * DialogResult.Cancel, so the outcome lives in _TransaccionAceptada and _Mensaje_Error.
 * OnFormClosing closes the socket and gives the reserved number back when the charge was not
 * accepted.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Text;
using static brinoria.tpv.Clases.DatafonoPayTef;
using brinoria.functions;
using brinoria.@global;
using brinoria.images.Properties;
using System.Threading;

namespace brinoria.tpv.Forms
{
    public partial class frmCobroDatafonoPayTef : brinoria.formul.FormBase
    {
        /// <summary>
        /// Holds the reader configuration, the request fields and the response fields. Only the
        /// parameterised constructor assigns it, and almost every step of the exchange reads or
        /// writes it.
        /// </summary>
        private DatafonoPayTefFormaCob _DatafonoPayTefFormaCob;

        /// <summary>
        /// Reset to an empty string when the form is shown. It is filled with a user-facing message
        /// on cancellation, connection or protocol errors, denial or failure. It stays empty after
        /// an approval unless a later step throws.
        /// </summary>
        public string _Mensaje_Error { get; set; }

        /// <summary>
        /// Both are created in abrirConexionServidorPayTef and closed in
        /// cerrarConexionServidorPayTef, which OnFormClosing calls. The fields are not reset to
        /// null afterwards.
        /// </summary>
        private TcpClient _oTcp;
        private NetworkStream _oNetworkStream;
        /// <summary>
        /// Company code read once at construction. It keys both the increment and the decrement of
        /// the operation counter.
        /// </summary>
        private string _cEmpresa = "";
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread. It is used once, to start the
        /// charge after the form has been shown.
        /// </summary>
        System.Windows.Forms.Timer _oTimer = new System.Windows.Forms.Timer();

        public frmCobroDatafonoPayTef()
        {
            InitializeComponent();

            // Skipped at design time, so the designer never loads resources or reads global
            // variables.
            if (!this.DesignMode)
            {
                variosConstructor();
            }
        }

        public frmCobroDatafonoPayTef(DatafonoPayTefFormaCob toDatafonoPayTefFormaCob)
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                _DatafonoPayTefFormaCob = toDatafonoPayTefFormaCob;
                variosConstructor();
            }
        }

        /// <summary>
        /// Shared by both constructors. It loads the two images, caches the company code and hooks
        /// Escape handling.
        /// </summary>
        private void variosConstructor()
        {
            imgTarjeta.Image = Resources.creditcard_black_white;
            imgProcesando.Image = Resources.working_animated4;

            _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            this.KeyDown += frmCobroDatafono_KeyDown;
        }

        private void frmCobroDatafono_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Disabling the timer first keeps a charge from starting if Escape is pressed
                // before the first tick.
                _oTimer.Enabled = false;
                _Mensaje_Error = "Transacción de cobro cancelada por el usuario.";
                cerrarFormulario();
            }
        }

        /// <summary>
        /// Returns false and fills _Mensaje_Error on any error, so the caller only has to close the
        /// form.
        /// </summary>
        private bool abrirConexionServidorPayTef()
        {
            bool lbTodoCorrecto = true;
            string lcServidor = _DatafonoPayTefFormaCob._DatafonoPayTef._PayTefServEquipo.Trim();
            int lnPuerto = _DatafonoPayTefFormaCob._DatafonoPayTef._PayTefServPuerto;
            int lnSegundosEspera = _DatafonoPayTefFormaCob._DatafonoPayTef._PayTefServTiempoEspera;
            string lcMensajeError = "No ha sido posible conectar con el servidor de transacciones de cobro PAYTEF."
                                        + Environment.NewLine + Environment.NewLine + "Servidor Paytef: " + lcServidor
                                        + Environment.NewLine + "Puerto servidor Paytef: " + Convert.ToString(lnPuerto).Trim();
            try
            {
                // Closes whatever stream and client a previous attempt left open before connecting
                // again.
                cerrarConexionServidorPayTef();

                if (_oTcp == null)
                {
                    _oTcp = new TcpClient();
                }

                // A synchronous connect, called from OnShown, so the UI thread waits until the
                // connection succeeds or throws.
                _oTcp.Connect(lcServidor, lnPuerto);

                if (lnSegundosEspera > 0)
                {
                    // Thread.Sleep takes milliseconds, so a configured value of 500 pauses the UI
                    // thread for half a second.
                    Thread.Sleep(lnSegundosEspera);
                }

                _oNetworkStream = _oTcp.GetStream();

                // The reported success is the client's Connected flag at this point, not just the
                // absence of an exception.
                lbTodoCorrecto = _oTcp.Connected;
            }
            catch (SocketException eSckEx)
            {
                _Mensaje_Error = lcMensajeError + Environment.NewLine + "Código de error: " + Convert.ToString(eSckEx.ErrorCode) + "Error: " + eSckEx.Message;
                lbTodoCorrecto = false;
            }
            catch (Exception ex)
            {
                _Mensaje_Error = lcMensajeError + Environment.NewLine + ex.Message;
                lbTodoCorrecto = false;
            }

            return lbTodoCorrecto;
        }

        private void cerrarConexionServidorPayTef()
        {
            if (_oNetworkStream != null) { _oNetworkStream.Close(); }
            if (_oTcp != null) { _oTcp.Close(); }
        }

        /// <summary>
        /// Reserves the operation number and starts the exchange. Any exception becomes
        /// _Mensaje_Error and closes the form.
        /// </summary>
        private void _oTimer_Tick(object sender, EventArgs e)
        {
            // Disabled before any work, so the tick body runs only once.
            _oTimer.Enabled = false;

            try
            {
                string lcNumOperacion = FUNCTIONS._SumaNumero(_cEmpresa, "CONT_OPER", "CONFTPV", "TPV", "EMPRESA");
                // Stored before the emptiness check, because OnFormClosing needs it to return the
                // number. For example, "123" becomes "0000000123", while an empty result still
                // stores "0000000000".
                _DatafonoPayTefFormaCob._NumeroOperacionS50 = lcNumOperacion.Trim().PadLeft(10, '0');
                
                if (!string.IsNullOrWhiteSpace(lcNumOperacion))
                {
                    tramitarCobro();
                }
                else
                {
                    _Mensaje_Error = "No se pudo asignar un nº de operación a la transacción de cobro por tarjeta.";
                    cerrarFormulario();
                }
            }
            catch (Exception ex)
            {
                _Mensaje_Error = "Ha ocurrido mientras se intentaba realizar la transacción de cobro con el servidor de cobro PAYTEF."
                                    + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + ex.Message;
                cerrarFormulario();
            }
         }

        /// <summary>
        /// On success the form stays open and waits for the read callback. Every failure branch
        /// closes it with _Mensaje_Error already set by the called method.
        /// </summary>
        private void tramitarCobro()
        {
            string lcTramaEnvio = obtenerTramaEnvio();

            if (string.IsNullOrWhiteSpace(lcTramaEnvio))
            {
                _Mensaje_Error = "Error al obtener formato de petición de transacción de cobro por tarjeta.";
                cerrarFormulario();
                return;
            }
            if (enviarTramaSrvPayTef(lcTramaEnvio))
            {
                if (!iniciarRecepcionTramaSrvPayTef())
                {
                    cerrarFormulario();
                    return;
                }
            }
            else
            {
                cerrarFormulario();
            }
        }

        /// <summary>
        /// Obtiene la trama de bytes que se enviará al servidor PAYTEF
        /// </summary>
        private string obtenerTramaEnvio()
        {
            // The frame is positional, so every padded field must keep its width for the later
            // fields to sit where the server reads them.
            string lcReferenciaOperacion = _DatafonoPayTefFormaCob._EnvioReferenciaOperacion.Trim();

            // La parte del campo 'Referencia Ticket' del Anexo 1B debe ocupar 84 caracteres, o menos
            if (lcReferenciaOperacion.Length > 84) { lcReferenciaOperacion = lcReferenciaOperacion.Substring(0, 84); }
            else { lcReferenciaOperacion = lcReferenciaOperacion.PadRight(84, ' '); }

            // PadRight only lengthens, so a code longer than 10 characters is not cut and widens
            // the frame.
            string lcCodigoLocal = _DatafonoPayTefFormaCob._DatafonoPayTef._PayTefLocalLector.Trim().PadRight(10, ' ');
            string lcCodigoTerminal = _DatafonoPayTefFormaCob._DatafonoPayTef._PayTefLocalTCOD.Trim().PadRight(10, ' ');

            // The layout is header, operation type, 10-character local code, 134 spaces, amount,
            // 84-character reference, then 10-character terminal code. A reference "T-15" is sent
            // as "T-15" followed by 80 spaces.
            return _DatafonoPayTefFormaCob._EnvioCabeceraTramaPeticion +
                   _DatafonoPayTefFormaCob._EnvioTipoOperacion + lcCodigoLocal + new string(' ', 134) +
                   _DatafonoPayTefFormaCob._EnvioImporteOperacion + lcReferenciaOperacion + lcCodigoTerminal;
        }

        /// <summary>
        /// Se envía la petición al servidor PAYTEF.
        /// </summary>
        private bool enviarTramaSrvPayTef(string tcTramaEnvio)
        {
            bool lbTodoCorrecto = true;
            // Encoding.ASCII turns any non-ASCII character, such as an accented letter in the
            // reference, into '?'.
            Byte[] lpbDatos = Encoding.ASCII.GetBytes(tcTramaEnvio);

            try
            {
                _oNetworkStream.Write(lpbDatos, 0, lpbDatos.Length);
            }
            catch (Exception ex)
            {
                _Mensaje_Error = "No se ha podido enviar correctamente la petición al servidor de transacciones de cobro PAYTEF (" + ex.Message + ")";
                lbTodoCorrecto = false;
            }

            return lbTodoCorrecto;
        }

        /// <summary>
        /// Cuando se recibe la respuesta del servidor PAYTEF se ejecutará la función 'finalizarRecepcionTramaServidorPayTef'.
        /// </summary>
        private bool iniciarRecepcionTramaSrvPayTef()
        {
            bool lbTodoCorrecto = true;

            try
            {
                // The buffer is also passed as the async state, which is how the callback gets at
                // the received bytes.
                byte[] lpbLecturaDatos = new Byte[256];
                // BeginRead returns at once. The callback runs later on a thread-pool thread, not
                // on the UI thread.
                _oNetworkStream.BeginRead(lpbLecturaDatos, 0, lpbLecturaDatos.Length, new AsyncCallback(finalizarRecepcionTramaServidorPayTef), lpbLecturaDatos);
            }
            catch (Exception ex)
            {
                _Mensaje_Error = "Error al iniciar el proceso de recepción de trama del servidor de transacciones de cobro PAYTEF." + Environment.NewLine + Environment.NewLine + ex.Message;
                lbTodoCorrecto = false;
            }

            return lbTodoCorrecto;
        }

        private void finalizarRecepcionTramaServidorPayTef(IAsyncResult resultado)
        {
            string lcTramaRespuesta;
            
            try
            {
                byte[] lpbDatos = resultado.AsyncState as Byte[];
                // A single read returns whatever has arrived, up to 256 bytes. A reply split
                // across packets therefore fails the length check below.
                int lnBytesLeidos = _oNetworkStream.EndRead(resultado);
                lcTramaRespuesta = Encoding.ASCII.GetString(lpbDatos, 0, lnBytesLeidos);

                if (string.IsNullOrWhiteSpace(lcTramaRespuesta))
                {
                    _Mensaje_Error = "La respuesta recibida del servidor de transacciones de cobro PAYTEF está vacía.";
                    cerrarFormulario();
                    return;
                }
                // Because the buffer holds 256 bytes, this check passes only when exactly 256
                // bytes arrived in one read.
                if (lcTramaRespuesta.Length < 256)
                {
                    _Mensaje_Error = "La respuesta recibida del servidor de transacciones de cobro PAYTEF tiene longitud inferior a la esperada (" + Convert.ToString(lcTramaRespuesta.Length).Trim() + ").";
                    cerrarFormulario();
                    return;
                }
                // The reply must begin with the same header as the request. Otherwise the form
                // closes without setting any message.
                if (lcTramaRespuesta.Substring(0, _DatafonoPayTefFormaCob._EnvioCabeceraTramaPeticion.Length) != _DatafonoPayTefFormaCob._EnvioCabeceraTramaPeticion)
                {
                    // Si han enviado otra trama (así se sabe) entonces no hacer nada.
                    cerrarFormulario();
                    return;
                }

                if (imgProcesando.InvokeRequired || ewLblPrincipal.InvokeRequired || ewLblSecundario.InvokeRequired) 
                {
                    MethodInvoker action = new MethodInvoker(() =>
                    {
                        procesarTramaRespuesta(lcTramaRespuesta);
                    });

                    // Invoke blocks this thread until processing, including the pauses in
                    // mostrarMensaje, has finished on the UI thread.
                    this.Invoke(action);
                }
                else
                {
                    procesarTramaRespuesta(lcTramaRespuesta);
                }
            }
            catch (Exception ex)
            {
                _Mensaje_Error = "No se ha podido recibir respuesta a la petición de cobro realizada al servidor de transacciones de cobro PAYTEF (" + ex.Message + ")"; ;
            }

            // Reached after successful processing and after the catch. The early returns above
            // have already requested the close.
            cerrarFormulario();
        }

        private void procesarTramaRespuesta(string tcTramaRespuesta)
        {
            string lcLetraResultado = "";
            string lcCodigoResultado = "";
            string lcTextoResultado = "";
            string lcDescripcionLargaProblema = "";

            imgProcesando.Visible = false;
            // Hides the animation and holds the message for 750 ms, blocking the UI thread.
            mostrarMensaje("Por favor, espere, verificando resultado", "", "", 750);

            // 50 Resultado transacción - 1 CARÁCTER ALFANUMÉRICO - Campo resultado que identifica una de las tres posibles opciones: (A)probada, (D)enegada o (F)allida
            lcLetraResultado = tcTramaRespuesta.Substring(50, 1);

            // 122-124 Resultado transacción - 3 CARACTERES ALFANUMÉRICOS - Contiene la causa indicada en la tabla para trasacciones denegadas o fallidas. El Valor 000 en transacciones aprobadas
            lcCodigoResultado = tcTramaRespuesta.Substring(122, 3).Trim();

            // 122-171 Resultado transacción - 50 CARACTERES ALFANUMÉRICOS - Texto con resultado de la transacción
            lcTextoResultado = tcTramaRespuesta.Substring(122, 50);

            // The description is looked up only for non-approved results, and the call may rewrite
            // lcCodigoResultado.
            if (lcLetraResultado != "A")
            {
                lcDescripcionLargaProblema = obtenerDescripcionLargaProblema(ref lcCodigoResultado);
            }

            // Stored so the caller can read the result after the form closes, since DialogResult
            // does not carry it.
            _DatafonoPayTefFormaCob._RespuestaLetraResultadoTrans = lcLetraResultado;
            _DatafonoPayTefFormaCob._RespuestaCodigoResultado = lcCodigoResultado;
            _DatafonoPayTefFormaCob._RespuestaTextoResultado = lcTextoResultado;

            informarUsuarioRespuesta(lcLetraResultado, lcCodigoResultado, lcTextoResultado, lcDescripcionLargaProblema, tcTramaRespuesta);
            // Shown for 1550 ms on every parsed reply, after the outcome message.
            mostrarMensaje("Retire tarjeta del lector", "", "", 1550);
        }

        /// <summary>
        /// Non-numeric codes are replaced by three spaces before the lookup, and the normalised
        /// code is written back through ref. "ABC" or "" becomes "   ", while "005" stays "005". A
        /// missing key yields an empty description.
        /// </summary>
        private string obtenerDescripcionLargaProblema(ref string tcCodigoResultado)
        {
            string lcDescripcionLargaProblema = "";
            string lcCodigoResultado = tcCodigoResultado;
            int lnNumero = 0;

            if (!int.TryParse(tcCodigoResultado, out lnNumero))
            {
                lcCodigoResultado = new string(' ', 3);
            }
            else
            {
                lcCodigoResultado = tcCodigoResultado;
            }

            if (!_DatafonoPayTefFormaCob._DatafonoPayTef._dicCodRespuesta.TryGetValue(lcCodigoResultado, out lcDescripcionLargaProblema))
            {
                lcDescripcionLargaProblema = "";
            }

            tcCodigoResultado = lcCodigoResultado;
            return lcDescripcionLargaProblema;
        }

        private void informarUsuarioRespuesta(string tcLetraResultado, string tcCodigoResultado, string tcTextoResultado, string tcDescripcionLargaProblema, string tcTramaRespuesta)
        {
            switch (tcLetraResultado)
            {
                case "A":
                    mostrarMensaje("Operación aprobada", "", "", 1000);
                    // Setting this flag is also what stops OnFormClosing from returning the
                    // operation number.
                    _DatafonoPayTefFormaCob._TransaccionAceptada = true;

                    if (_DatafonoPayTefFormaCob.procesarRegEmv(tcTramaRespuesta))
                    {
                        // The receipt is printed only when procesarRegEmv accepts the reply. The
                        // padded number is converted back, so "0000000123" is passed as 123.
                        _DatafonoPayTefFormaCob._DatafonoPayTef.imprimirComprobanteOperacion(_DatafonoPayTefFormaCob._MovCajaLinea, Convert.ToDecimal(_DatafonoPayTefFormaCob._NumeroOperacionS50));
                    }

                    break;

                case "D":
                    mostrarMensaje("Operación denegada", tcCodigoResultado, tcTextoResultado, 1000);

                    // Both non-blank gives the text, a blank line and then the description;
                    // otherwise the two are joined with nothing between them.
                    if (!string.IsNullOrWhiteSpace(tcTextoResultado) && !string.IsNullOrWhiteSpace(tcDescripcionLargaProblema))
                    {
                        tcTextoResultado += Environment.NewLine + Environment.NewLine + tcDescripcionLargaProblema;
                    }
                    else
                    {
                        tcTextoResultado += tcDescripcionLargaProblema;
                    }

                    _Mensaje_Error = "No se ha podido realizar la transacción de cobro." + Environment.NewLine + Environment.NewLine + "Operación denegada." + Environment.NewLine + Environment.NewLine + tcTextoResultado;
                    break;

                case "F":
                    mostrarMensaje("Operación fallida", tcCodigoResultado, tcTextoResultado, 1000);

                    if (!string.IsNullOrWhiteSpace(tcTextoResultado) && !string.IsNullOrWhiteSpace(tcDescripcionLargaProblema))
                    {
                        tcTextoResultado += Environment.NewLine + Environment.NewLine + tcDescripcionLargaProblema;
                    }
                    else
                    {
                        tcTextoResultado += tcDescripcionLargaProblema;
                    }

                    _Mensaje_Error = "No se ha podido realizar la transacción de cobro." + Environment.NewLine + Environment.NewLine + "Operación fallida." + Environment.NewLine + Environment.NewLine + tcTextoResultado;
                    break;
                // Any other letter leaves _Mensaje_Error empty and _TransaccionAceptada false.
                default:
                    break;
            }
        }

        /// <summary>
        /// Can be called from the read callback's thread. It then posts itself to the UI thread and
        /// ignores InvalidOperationException raised when the window handle is already gone.
        /// </summary>
        private void cerrarFormulario()
        {
            if (InvokeRequired)
            {
                try { BeginInvoke(new MethodInvoker(cerrarFormulario)); }
                catch (InvalidOperationException) { }
                return;
            }
            // Always Cancel, whatever the result of the charge.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void mostrarMensaje(string tcMissatge, string tcCodigoRespuesta = "", string tcTexto = "", int tnTiempoEspera = 0)
        {
            ewLblPrincipal.Text = tcMissatge;
            // With code "05" and text "DENEGADA" the second label reads " (05) DENEGADA". A blank
            // code shows the text alone.
            ewLblSecundario.Text = (!string.IsNullOrWhiteSpace(tcCodigoRespuesta) ? " (" + tcCodigoRespuesta + ") " : "") + tcTexto;
            // The repaint is forced because the sleep that follows blocks the message loop.
            this.Refresh();

            if (tnTiempoEspera > 0) { Thread.Sleep(tnTiempoEspera); }
        }

        /// <summary>
        /// Runs only in the executable, not at design time. A failed connection closes the form
        /// before the timer is started.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (!this.DesignMode && EW_GLOBAL._EsEjecutable)
            {
                _Mensaje_Error = "";

                if (!abrirConexionServidorPayTef()) 
                { 
                    cerrarFormulario();
                    return;
                }

                this.Text = "Cobro con tarjeta " + " - " + FUNCTIONS._Proper(_DatafonoPayTefFormaCob._NombreFormaCobro.Trim())
                                    + " - Nº lector: " + _DatafonoPayTefFormaCob._DatafonoPayTef._PayTefLocalLector.Trim() + " - " + _DatafonoPayTefFormaCob._DatafonoPayTef._PayTefLocalTCOD.Trim();
                
                _oTimer.Tick += _oTimer_Tick;
                // The 500 ms delay lets the shown form paint before the tick does its blocking
                // work.
                _oTimer.Interval = 500;
                _oTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Exceptions from closing the socket or returning the number are swallowed so that closing
        /// is never blocked.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            try
            {
                cerrarConexionServidorPayTef();

                // A reserved but unaccepted number is given back. "0000000123" is passed to
                // _RestaNumero as 123.
                if (!string.IsNullOrWhiteSpace(_DatafonoPayTefFormaCob._NumeroOperacionS50) && !_DatafonoPayTefFormaCob._TransaccionAceptada)
                {
                    // Se le pone el número de operación original porque ha habido alguna incidencia y no tenemos seguridad de que la trama se envió correctamente
                    FUNCTIONS._RestaNumero(_cEmpresa, Convert.ToInt32(_DatafonoPayTefFormaCob._NumeroOperacionS50), "CONT_OPER", "CONFTPV", "TPV");
                }
            }
            catch (Exception) { }

            // Forces the close even if other code marked the event as cancelled.
            e.Cancel = false;
            base.OnFormClosing(e);
        }
    }
}
