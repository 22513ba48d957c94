/*
 * A dialog that lists certified sales documents still waiting to be sent, lets the user inspect
 * one document's certification data, and starts or cancels a bulk send through
 * CertificationControler. OnShown fills the grid from _FullDataTable, hiding rows flagged
 * SINFICHERO unless the checkbox asks for them. Accepting runs EnviarDocumentos, which subscribes
 * to the controller's progress, abort and end events, starts the send and polls until it stops.
 * The shared _Situacion value links those event handlers, the cancel button and FormClosing. Every
 * close path goes through Salir, which undoes the subscriptions and the progress display.
 */
using gardenix.factucert.Visual.Forms;
using gardenix.factucert.Visual.UserControls;
using brinoria.botones;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using gardenix.factucert.Visual.UserControls;
using gardenix.factucert.Negocio.Clases;
using static gardenix.factucert.Negocio.Clases.CertificationControler;

namespace gardenix.factucert.Visual.Forms
{
    /// <summary>
    /// Builds on the Seleccionar base form, which supplies the data grid, the accept, cancel and
    /// exit buttons, _DataTable, _DataRowSelect and _FindControl.
    /// </summary>
    public class frmDocumentosCertificadosPendientes : Seleccionar
    {
        /// <summary>
        /// Cached grid, found by name on first use in ObtenerControlGrid and then reused by every
        /// other method.
        /// </summary>
        private ewgrid _oControlGrid;

        /// <summary>
        /// Row count taken when a send starts. The progress handler scales the percentage by it
        /// because the bar's Maximum is set to this same count.
        /// </summary>
        private int _TotalDocumentos;

        /// <summary>
        /// The inherited accept button, looked up by name so its DialogResult can be changed at run
        /// time.
        /// </summary>
        private btDocAceptar _btDocAceptar;
        /// <summary>
        /// Shared state of the bulk send. Buttons, FormClosing and controller event handlers read
        /// and write it.
        /// </summary>
        private Situacion _Situacion;

        /// <summary>
        /// Series prefix, number and fiscal year of the selected row. ObtenerDocumento fills them
        /// and btDatosCertificacion_Click reads them.
        /// </summary>
        private string _Letra = string.Empty;
        private string _Numero = string.Empty;
        private string _Ejercicio = string.Empty;
        /// <summary>
        /// When true, the end-of-send messages are suppressed and cancelling with rows left offers
        /// to send them instead.
        /// </summary>
        public bool _Automatico;
        /// <summary>
        /// True when the full table has at least one row flagged SINFICHERO. It controls whether
        /// the checkbox may be shown.
        /// </summary>
        public bool TienePendientesSinXml { get; set; }
        /// <summary>
        /// When false, FormClosing refuses every close, the cancel button is hidden and
        /// EnviarDocumentos does not ask for confirmation. Salir sets it back to true.
        /// </summary>
        public bool _Cancelable { get; set; } = true;
        /// <summary>
        /// Unfiltered source table. It has to be assigned before the form is shown, because OnShown
        /// reads it without a null check.
        /// </summary>
        public DataTable _FullDataTable { get; set;}

        private System.ComponentModel.IContainer components = null;
        private ewbutton btDatosCertificacion;
        private ewprogressbar ewprogressbar1;
        private ewlabel ewlblProgress;
        private ewcheckbox chkNoEncontrados;

        /// <summary>
        /// pendiente is the idle or running state. continuar means the user chose to keep sending.
        /// cancelar means the user asked to stop. actualizar means the send ended with unsent
        /// documents and the grid must be reloaded.
        /// </summary>
        private enum Situacion
        {
            pendiente,
            continuar,
            cancelar,
            actualizar
        }
        /// <summary>
        /// Leaves the grid unresolved; OnShown finds it and binds the filtered _FullDataTable.
        /// </summary>
        public frmDocumentosCertificadosPendientes()
        {
            InitializeComponent();
            Controles();
            this.FormClosing += FrmDocumentosCertificadosPendientes_FormClosing;
        }
        /// <summary>
        /// Binds dtDatos straight away. OnShown later replaces that binding with the filtered
        /// _FullDataTable.
        /// </summary>
        public frmDocumentosCertificadosPendientes(DataTable dtDatos)
        {
            InitializeComponent();
            Controles();
            ObtenerControlGrid();
            _oControlGrid.DataSource = dtDatos;
            this.FormClosing += FrmDocumentosCertificadosPendientes_FormClosing;
        }
        protected override void OnShown(EventArgs e)
        {
            ObtenerControlGrid();
            // Without a SINFICHERO column the flag keeps whatever value the caller gave it.
            if(_FullDataTable.Columns.Contains("SINFICHERO"))
            {
                TienePendientesSinXml = _FullDataTable.AsEnumerable().Cast<DataRow>().Any(r => r.Field<bool>("SINFICHERO"));
            }
            if (TienePendientesSinXml)
            {
                chkNoEncontrados.Visible = true;
                chkNoEncontrados.CheckedChanged += ChkNoEncontrados_CheckedChanged;

                // por defecto no mostramos los no encontrados
                var dataTable = Filtrar(_FullDataTable, true);
                _DataTable = dataTable;
                _oControlGrid.DataSource = dataTable;
                _oControlGrid.Refresh();
            }
            else
            {
                chkNoEncontrados.Visible = false;
                // With the flag off, the table is copied whole. Filtrar still removes a SINFICHERO
                // column if one is present.
                var dataTable = Filtrar(_FullDataTable, false);
                _DataTable = dataTable;
                _oControlGrid.DataSource = dataTable;
                _oControlGrid.Refresh();
            }

            base.OnShown(e);
        }

        private void ChkNoEncontrados_CheckedChanged(object sender, EventArgs e)
        {
            // Checked means show every row, including those without a file. Unchecked goes back to
            // the default that hides them.
            if(sender is CheckBox chk)
            {
                DataTable dt;
                if (chk.Checked)
                {
                    dt = Filtrar(_FullDataTable, false);
                    _DataTable = dt;
                    _oControlGrid.DataSource = dt;
                    _oControlGrid.Refresh();
                }
                else
                {
                    dt = Filtrar(_FullDataTable, true);
                    _DataTable = dt;
                    _oControlGrid.DataSource = dt;
                    _oControlGrid.Refresh();
                }
            }
        }

        /// <summary>
        /// Returns a new table and leaves dtDatos untouched. Clone copies only the schema, and
        /// ImportRow copies each kept row. With omitirSinFichero true, every row must have a
        /// SINFICHERO value convertible to bool. For example, 5 rows of which 2 are flagged give a
        /// 3-row table.
        /// </summary>
        private DataTable Filtrar(DataTable dtDatos, bool omitirSinFichero)
        {
            var dt = dtDatos.Clone();

            if (omitirSinFichero)
            {
                foreach (DataRow dr in dtDatos.Rows)
                {
                    var fila = Convert.ToBoolean(dr["SINFICHERO"]);
                    if(!fila)
                    {
                        dt.ImportRow(dr);
                    }
                }
            }
            else
            {
                foreach (DataRow dr in dtDatos.Rows)
                {
                    dt.ImportRow(dr);
                }
            }

            // Esta columna la ponemos nosotros, programamos que no salga en el grid.
            if (dt.Columns.Contains("SINFICHERO"))
            {
                dt.Columns.Remove("SINFICHERO");
            }

            return dt;
        }

        private void Controles()
        {
            // Clearing DialogResult stops a click on accept from closing the dialog by itself.
            // Salir sets it to OK just before closing.
            _btDocAceptar = (btDocAceptar)this._FindControl("btDocAceptar1");

            if (_btDocAceptar != null)
            {
                _btDocAceptar.DialogResult = DialogResult.None;
            }

            return;
        }

        /// <summary>
        /// Resolves the selected row into one of three document kinds: a TPV ticket, an invoice, or
        /// a cancelled invoice. Each is tried in that order. The first one that loads is shown on
        /// the options dialog's certification tab.
        /// </summary>
        private void btDatosCertificacion_Click(object sender, EventArgs e)
        {
            bool tlVerFactura = true;

            if (!ObtenerDocumento())
            {
                return;
            }

            // Código de la empresa activa
            string _SerieOdigo = EW_GLOBAL._Empresa._Codigo;

            // The options dialog is disposed when this block ends, including on the early returns
            // in the ticket branches.
            using (var opciones = new btOpcionesFacturaTicket())
            {
                opciones._PageInicial = "tabPageRegistroCertificacion";

                // TICKET TPV ?
                if (_Numero.Trim().EndsWith("T"))
                {
                    // actual
                    if (_Ejercicio == EW_GLOBAL._GetVariable("wc_any").ToString())
                    {
                        using (var ticket = new obveVanTPV())
                        {
                            if (ticket._Load(_SerieOdigo, _Numero, _Letra, "GESTION"))
                            {
                                opciones._Documento = ticket;
                                opciones._ShowDatosCertificacion();
                            }

                            return;
                        }
                    }
                    // historico
                    else
                    {
                        using (var ticket = new obveVanTPV())
                        {
                            if (ticket._Load(_SerieOdigo, _Numero, _Letra, _Ejercicio))
                            {
                                opciones._Documento = ticket;
                                opciones._ShowDatosCertificacion();
                            }

                            return;
                        }
                    }
                }
                // FACTURA NO ANULADA
                using (var factura = new obveVanFRA())
                {
                    // Si tiene SerieFacturacion (wl_Serfact) se compone el número de una forma u otra.
                    var numInc = _Numero;
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")))
                    {
                        // With series invoicing the prefix is joined back on. For example, _Letra
                        // "AB" and _Numero "000123" give "AB000123".
                        numInc = (_Letra.TrimEnd() + _Numero).TrimEnd();
                    }

                    // Actual
                    if (_Ejercicio == EW_GLOBAL._GetVariable("wc_any").ToString())
                    {
                        if (factura._Load(_SerieOdigo, numInc))
                        {
                            opciones._Documento = factura;
                            opciones._ShowDatosCertificacion();

                            tlVerFactura = false;
                        }
                    }
                    // Histórico
                    else
                    {
                        // Historic invoices take the first two characters as a separate argument
                        // and the rest as the number. numInc must therefore be at least two
                        // characters long.
                        if (factura._Load(_SerieOdigo, numInc.Substring(2), numInc.Substring(0, 2), _Ejercicio))
                        {
                            opciones._Documento = factura;
                            opciones._ShowDatosCertificacion();

                            tlVerFactura = false;
                        }
                    }
                }

                // FACTURA ANULADA ?
                if (tlVerFactura)
                {
                    using (var factura = new obveVanFraAnulada())
                    {
                        // actual
                        if (_Ejercicio == EW_GLOBAL._GetVariable("wc_any").ToString())
                        {
                            if (factura._Load(_SerieOdigo, _Numero))
                            {
                                opciones._Documento = factura;
                                opciones._ShowDatosCertificacion();
                                return;
                            }
                        }
                        // historico
                        else
                        {
                            // This uses _Numero, not numInc, so any prefix already taken off by
                            // ObtenerDocumento is not restored here.
                            if (factura._Load(_SerieOdigo, _Numero.Substring(2), _Numero.Substring(0, 2), _Ejercicio))
                            {
                                opciones._Documento = factura;
                                opciones._ShowDatosCertificacion();
                            }
                        }

                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Clears the previous selection first, so a failed call never leaves a stale number
        /// behind. Returns false when there is no grid, no current row or an empty document value.
        /// </summary>
        private bool ObtenerDocumento()
        {
            _Letra = string.Empty;
            _Numero = string.Empty;

            if (!ObtenerControlGrid())
            {
                return false;
            }

            if (_oControlGrid.CurrentRow == null)
            {
                return false;
            }

            _DataRowSelect = (_oControlGrid.CurrentRow.DataBoundItem as DataRowView).Row;

            _Numero = Convert.ToString(_DataRowSelect["documento"]);

            if (String.IsNullOrWhiteSpace(_Numero))
            {
                _MessageBox("Debe seleccionar una factura para ver los datos de certificación.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            _Ejercicio = Convert.ToString(_DataRowSelect["ejercicio"]);

            // With series invoicing the first two characters are the series. For example,
            // "AB000123" becomes _Letra "AB" and _Numero "000123". In that branch the number is
            // not trimmed.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")))
            {
                _Letra = _Numero.Substring(0, 2);
                _Numero = _Numero.Substring(2);
            }
            else
            {
                _Numero = _Numero.Trim();
                _Letra = "";
            }

            return true;
        }

        /// <summary>
        /// Returns true at once when the grid is cached. Otherwise it searches by name and shows a
        /// warning on failure.
        /// </summary>
        private bool ObtenerControlGrid()
        {
            Control oControl = null;

            if (_oControlGrid == null)
            {
                oControl = this._FindControl("dataGridViewDades");

                if (oControl == null)
                {
                    _MessageBox("No se ha podido obtener la información del documento.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                _oControlGrid = (ewgrid)oControl;

                if (_oControlGrid == null)
                {
                    _MessageBox("No se ha podido obtener la información del documento.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Counts grid rows, which reflects the current filter. Returns 0 when the grid cannot be
        /// found.
        /// </summary>
        private int ObtenerNumeroFacturas()
        {
            if (!ObtenerControlGrid())
            {
                return 0;
            }

            return _oControlGrid.Rows.Count;
        }

        /// <summary>
        /// In trial (TryBuy) mode nothing is sent: it shows a licence message and closes. Otherwise
        /// it closes only when EnviarDocumentos reports that the form may close.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (FACTUCERT._TryBuy())
            {
                string lEnterpriceSystems = "";
                Negocio.Enums.SistemasCertificacionInstalados sistemaCertificacion = FACTUCERT._ConsultarCertificacionInstalada();
                if(sistemaCertificacion == Negocio.Enums.SistemasCertificacionInstalados.TicketBai || sistemaCertificacion == Negocio.Enums.SistemasCertificacionInstalados.TicketBaiYVerifactu)
                {
                    lEnterpriceSystems = "TicketBAI";
                }

                if (sistemaCertificacion == Negocio.Enums.SistemasCertificacionInstalados.VeriFactu || sistemaCertificacion == Negocio.Enums.SistemasCertificacionInstalados.TicketBaiYVerifactu)
                {
                    // With both systems installed the name reads "TicketBAI y VeriFactu".
                    lEnterpriceSystems += (!String.IsNullOrWhiteSpace(lEnterpriceSystems) ? " y " : "")+ "VeriFactu";
                }

                var lModulo = FACTUCERT._Get_Objeto_Modulo_LICENCIAS();
                int lDiasRestantes = 0;
                if (lModulo != null)
                {
                    // Stays 0 when no licence module is returned, which selects the "still in
                    // trial" message.
                    lDiasRestantes = lModulo._TryBuyDiasRestantes;
                }

                string dias = lDiasRestantes.ToString().Trim();
                string descripcion = "";
                // A negative day count means the trial period is over.
                if (lDiasRestantes < 0)
                {
                    descripcion =
                        $"La licencia para el add-on: {lEnterpriceSystems} ha terminado el periodo de pruebas." + Environment.NewLine + Environment.NewLine +
                        $"No se puede enviar documentos a la administración.";
                }
                else
                {
                    descripcion =
                        $"La licencia para el add-on: {lEnterpriceSystems} está en pruebas." + Environment.NewLine +
                        $"Le quedan {dias} días para finalizar la prueba." + Environment.NewLine + Environment.NewLine +
                        $"No se puede enviar documentos a la administración.";
                }
                _MessageBox(
                    descripcion,
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);

                Salir();

                return;
            }

            bool lEnviados = EnviarDocumentos();

            if (lEnviados)
            {
                Salir();
            }
        }
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // CancelarEnvio may move the state to continuar or cancelar. The rest of this handler
            // runs only when the state is still pendiente.
            CancelarEnvio();

            if (_Situacion != Situacion.pendiente)
            {
                return;
            }

            bool tlSalir = true;

            //No forzamos el cierre del formulario si se estan procesando todos los archivos y el usuario ha seleccionado que no quiere enviarlos hasta ahora.
            if (_Automatico)
            {
                // If the user chooses to send now, the dialog stays open by clearing DialogResult
                // instead of calling Salir.
                if (ObtenerNumeroFacturas() > 0)
                {
                    var lResultado = brinoria.functions.FUNCTIONS._MessageBox($"Existen documentos certificados que no se han podido enviar automáticamente." + Environment.NewLine + "El envío debería completarse para cumplir con la facturación certificada." + Environment.NewLine + Environment.NewLine + "¿Desea enviarlos ahora?", FACTUCERT._Get_Objeto_Modulo()._Nombre2, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (lResultado == DialogResult.Yes)
                    {
                        tlSalir = false;
                    }
                }
            }

            if (tlSalir)
            {
                Salir();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }
        /// <summary>
        /// Same forced-send sequence as EnviarDocumentos, but with no confirmation, event
        /// subscription or progress bar. It always closes afterwards.
        /// </summary>
        private void btDocEnviarPendientes_Click(object sender, EventArgs e)
        {
            _Situacion = Situacion.pendiente;

            // si no tiene licencia TryBuy: enviamos por este método
            if (!FACTUCERT._TryBuy())
            {
                // Lanzamos el envío forzado
                CertificationControler.Instance.Methods.EnviosForzados = true;
                // EnviosForzados is set only around the call that starts the send. It is reset as
                // soon as that call returns, before the wait loop.
                CertificationControler.Instance.Methods.ExecuteMassiveSend(true);
                CertificationControler.Instance.Methods.EnviosForzados = false;

                // Polls every 500 ms. DoEvents keeps the UI responsive, so clicks and FormClosing
                // can run and change _Situacion while the send is in progress.
                while (CertificationControler.Instance.Methods.IsMassiveSendAsyncProcessRunning())
                {
                    Thread.Sleep(500);
                    Application.DoEvents();
                }
            }

            _Situacion = Situacion.pendiente;

            Salir();
        }

        /// <summary>
        /// Returns true when the dialog may close, and false when the send ended with unsent
        /// documents. In the false case the grid is reloaded and the user stays on the form.
        /// </summary>
        private bool EnviarDocumentos()
        {
            bool tlSalir = true;

            _TotalDocumentos = ObtenerNumeroFacturas();

            if (_TotalDocumentos == 0)
            {
                _MessageBox("No existen documentos certificados pendiente de enviar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Nothing to send counts as done, so the caller closes the dialog.
                return true;
            }

            if (_Cancelable)
            {
                if (brinoria.functions.FUNCTIONS._MessageBox("¿Desea enviar los documentos certificados ahora?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.Yes, true, "") == DialogResult.No)
                {
                    // Declining also returns true, so the dialog closes without sending.
                    return true;
                }
            }

            // Events are subscribed before the send starts so the first progress report is not
            // missed.
            SuscribirEventos(true);

            ProgressBar(true, _TotalDocumentos);

            _Situacion = Situacion.pendiente;

            // Accept is disabled so a second send cannot start while DoEvents lets clicks through.
            _btDocAceptar.Enabled = false;

            // si no tiene licencia TryBuy: enviamos por este método
            if (!FACTUCERT._TryBuy())
            {
                // Lanzamos el envío forzado
                CertificationControler.Instance.Methods.EnviosForzados = true;
                CertificationControler.Instance.Methods.ExecuteMassiveSend(true);
                CertificationControler.Instance.Methods.EnviosForzados = false;

                while (CertificationControler.Instance.Methods.IsMassiveSendAsyncProcessRunning())
                {
                    Thread.Sleep(500);
                    Application.DoEvents();
                }
            }

            // actualizar is set only by the end handler after failures or pending documents, and
            // only when not automatic.
            if (_Situacion == Situacion.actualizar)
            {
                ActualizarDocumentos();

                SuscribirEventos(false);

                ProgressBar(false);

                _btDocAceptar.Enabled = true;

                return false;
            }

            _Situacion = Situacion.pendiente;

            return tlSalir;
        }

        /// <summary>
        /// Does anything only outside trial mode and only while a bulk send is running. If the
        /// state is already cancelar, a second close does not ask again.
        /// </summary>
        private void CancelarEnvio()
        {
            if (!FACTUCERT._TryBuy())
            {
                if (_Situacion == Situacion.cancelar)
                {
                    return;
                }

                _Situacion = Situacion.pendiente;

                if (CertificationControler.Instance.Methods.IsMassiveSendAsyncProcessRunning())
                {
                    string cDecission = $"Está en ejecución el envío de documentos certificados." + Environment.NewLine + $"Si se para el proceso, quedarán documentos sin enviar." + Environment.NewLine + Environment.NewLine + "¿Que desea hacer?";

                    Dictionary<eBotonesMessagebox, string> LstOpciones = new Dictionary<eBotonesMessagebox, string>();
                    // The custom labels map Yes to "Enviar" (keep sending) and No to "Parar"
                    // (stop).
                    LstOpciones.Add(eBotonesMessagebox.Yes, "Enviar");
                    LstOpciones.Add(eBotonesMessagebox.No, "Parar");

                    DialogResult lRespuesta = brinoria.functions.FUNCTIONS._MessageBox(cDecission, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, LstOpciones, null);

                    if (lRespuesta == DialogResult.Yes)
                    {
                        // continuar makes FormClosing cancel the close, so the send keeps going.
                        _Situacion = Situacion.continuar;
                        return;
                    }

                    _Situacion = Situacion.cancelar;

                    // Sets cancelar before the abort request so the abort handler sees it while
                    // this call waits.
                    CertificationControler.Instance.Methods.RequestMassiveSendAbortAndWait();
                }
            }
        }

        /// <summary>
        /// Single exit point that restores the button, subscriptions and progress display before
        /// closing.
        /// </summary>
        private void Salir()
        {
            // con esta línea se suscribe o desuscribe los eventos que utilizamos al enviar los documentos previamente marcados
            SuscribirEventos(false);

            ProgressBar(false);

            _btDocAceptar.Enabled = true;

            // Must be true before Close, or FormClosing would cancel this close.
            _Cancelable = true;

            _btDocAceptar.DialogResult = DialogResult.OK;

            // Close raises FormClosing, which calls CancelarEnvio again.
            Close();
        }

        /// <summary>
        /// The checkbox shares its position with the progress bar, so it is hidden while progress
        /// is shown and restored afterwards only when rows without a file exist. Max and value are
        /// applied only when greater than zero, so ProgressBar(false) keeps the earlier Maximum.
        /// </summary>
        private void ProgressBar(bool tlVisible, int tnMax = 0, int tnValor = 0, string tcText = "")
        {
            chkNoEncontrados.Visible = tlVisible ? false : TienePendientesSinXml;
            ewprogressbar1.Visible = tlVisible;
            ewlblProgress.Visible = tlVisible;

            if (tnMax > 0)
            {
                ewprogressbar1.Maximum = tnMax;
            }

            if (tnValor > 0)
            {
                ewprogressbar1.Value = tnValor;
            }

            ewlblProgress.Text = tcText;

            ewprogressbar1.Refresh();

            return;
        }

        /// <summary>
        /// Con activarEventos(true) nos suscribimos a los eventos del exportador al XML FactuCert, con false nos desuscribimos.
        /// </summary>
        /// <param name="tlSuscribe"> Valor tipo booleano para activar o desactivar los eventos del XML FactuCert </param>
        private void SuscribirEventos(bool tlSuscribe)
        {
            // Runs only outside trial mode, matching the only paths that start a bulk send.
            if (!FACTUCERT._TryBuy())
            {
                if (tlSuscribe)
                {
                    // Subscribing the events
                    CertificationControler.Instance.Events._MassiveSendProgress += new CertificationEventManager.MassiveSendProgress(ExportadorFactuCertXML__MassiveSendProgress);
                    CertificationControler.Instance.Events._MassiveSendAbort += new CertificationEventManager.MassiveSendAbort(ExportadorFactuCertXML__MassiveSendAbort);
                    CertificationControler.Instance.Events._MassiveSendEnded += new CertificationEventManager.MassiveSendEnded(ExportadorFactuCertXML__MassiveSendEnded);
                }
                else
                {
                    // Unsubscribing the events
                    CertificationControler.Instance.Events._MassiveSendProgress -= new CertificationEventManager.MassiveSendProgress(ExportadorFactuCertXML__MassiveSendProgress);
                    CertificationControler.Instance.Events._MassiveSendAbort -= new CertificationEventManager.MassiveSendAbort(ExportadorFactuCertXML__MassiveSendAbort);
                    CertificationControler.Instance.Events._MassiveSendEnded -= new CertificationEventManager.MassiveSendEnded(ExportadorFactuCertXML__MassiveSendEnded);
                }
            }
        }

        /// <summary>
        /// Queries pending documents again for the current environment: "PRE" maps to 1 and
        /// anything else to 2. The result is bound directly without going through Filtrar, and
        /// _FullDataTable is left unchanged.
        /// </summary>
        private void ActualizarDocumentos()
        {
            string _FS_Entorno = FunctionsFactuCert._GetEntorno();
            DataTable LstData = new DataTable();
            LstData = gardenix.factucert.Negocio.Clases.FunctionsFactuCert._DocumentosCertificadosPendientesEnvio("", "", _FS_Entorno == "PRE" ? 1 : 2);//REquiere entorno como int, 1 es pre y 2 es pro
            _DataTable = LstData;
            _oControlGrid.DataSource = LstData;
            _oControlGrid.Refresh();

            return;
        }

        private void Llamada()
        {

            // Resolves the grid first so ActualizarDocumentos has a control to bind to.
            ObtenerControlGrid();
            ActualizarDocumentos();

            return;
        }
        // subscribing
        private void ExportadorFactuCertXML__MassiveSendAbort(ref bool abOk)
        {
            abOk = !(_Situacion == Situacion.cancelar);
        }

        /// <summary>
        /// Controls are updated through Invoke because the controller may raise this event off the
        /// UI thread.
        /// </summary>
        private void ExportadorFactuCertXML__MassiveSendEnded(MassiveSendEndedEventArgs e, bool lMensaje = true)
        {
            ewlblProgress.Invoke(new MethodInvoker(() =>
            {
                ewlblProgress.Visible = false;
            }));

            ewprogressbar1.Invoke(new MethodInvoker(() =>
            {
                ewprogressbar1.Visible = false;
            }));

            if (!_Automatico)
            {
                string lResultado = string.Empty;

                // Success means no documents are pending and none failed. Anything else reports
                // failure and switches the state to actualizar.
                if (e.Pendientes.Count == 0 && e.Fallidos.Count == 0)
                {
                    lResultado = "Los documentos certificados han sido enviados correctamente.";

                    if (lMensaje)
                    {
                        _MessageBox(lResultado, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        Thread.Sleep(500);
                        Application.DoEvents();
                    }
                }
                else
                {
                    lResultado = "Existen documentos certificados que no se han podido enviar. Para ver la información del envío acceda a la opción de datos de certificación del documento pestaña registro cambios de estado.";

                    if (lMensaje)
                    {
                        _MessageBox(lResultado, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        Thread.Sleep(500);
                        Application.DoEvents();
                    }

                    _Situacion = Situacion.actualizar;
                }
            }
        }

        /// <summary>
        /// Joins codes as a readable list inside parentheses. Each code is held back one step so
        /// the last one can be joined with " y ". For example, A, B, C gives " (A, B y C)", a
        /// single A gives " (A)", and an empty list gives "". Blank codes are skipped.
        /// </summary>
        private string ListaDocumentos(List<string> tlstDoc)
        {
            if (tlstDoc.Count == 0)
            {
                return "";
            }

            string lResultado = string.Empty;
            string lResultadoAux = string.Empty;

            foreach (string lCodigo in tlstDoc)
            {
                if (!String.IsNullOrWhiteSpace(lResultadoAux))
                {
                    lResultado += (String.IsNullOrWhiteSpace(lResultado) ? "" : ", ") + lResultadoAux;
                }

                lResultadoAux = lCodigo;
            }

            if (!String.IsNullOrWhiteSpace(lResultadoAux))
            {
                lResultado += (String.IsNullOrWhiteSpace(lResultado) ? "" : " y ") + lResultadoAux;
            }

            lResultado = !String.IsNullOrWhiteSpace(lResultado) ? " (" + lResultado + ")" : ""; ;

            return lResultado;
        }

        /// <summary>
        /// Converts the percentage into a count of documents, because the bar's Maximum is
        /// _TotalDocumentos. For example, 50 percent of 8 gives 400/100 = 4. 33.3 percent of 7
        /// gives 233/100 = 2 after integer division. Reports of zero or less are ignored.
        /// </summary>
        private void ExportadorFactuCertXML__MassiveSendProgress(double anPorCiento)
        {
            if (anPorCiento > 0)
            {
                ewlblProgress.Invoke(new MethodInvoker(() =>
                {
                    ewlblProgress.Text = anPorCiento.ToString() + "% completado";
                }));

                ewprogressbar1.Invoke(new MethodInvoker(() =>
                {
                    ewprogressbar1.Visible = true;
                }));

                ewprogressbar1.Invoke(new MethodInvoker(() =>
                {
                    ewprogressbar1.Value = (Convert.ToInt32(anPorCiento * _TotalDocumentos) / 100);
                }));

                ewprogressbar1.Invoke(new MethodInvoker(() =>
                {
                    ewprogressbar1.Refresh();
                }));
            }
        }

        /// <summary>
        /// A non-cancellable dialog cannot close in any way. Otherwise a running send may be
        /// stopped first, or the close is refused when the user chose to keep sending.
        /// </summary>
        private void FrmDocumentosCertificadosPendientes_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_Cancelable)
            {
                e.Cancel = true;
                return;
            }

            CancelarEnvio();

            if (_Situacion == Situacion.continuar)
            {
                e.Cancel = true;
            }

            return;
        }

        /// <summary>
        /// When closing is not allowed, the cancel button is hidden and accept takes its place.
        /// </summary>
        private void FrmDocumentosCertificadosPendientes_Shown(object sender, EventArgs e)
        {
            // Si venimos del envío automático CancelableNO, no tiene sentido el salir.
            if (!_Cancelable)
            {
                btDocCancelar1.Visible = false;
                btDocAceptar1.Location = btDocCancelar1.Location;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. It restyles the inherited accept, cancel and exit buttons and wires
        /// their clicks. The progress bar, its label and the checkbox overlap at the bottom left
        /// and start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocumentosCertificadosPendientes));
            this.btDatosCertificacion = new brinoria.objetos.ewbutton();
            this.ewprogressbar1 = new brinoria.objetos.ewprogressbar();
            this.ewlblProgress = new brinoria.objetos.ewlabel();
            this.chkNoEncontrados = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this.gifProceso)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.AutoSize = true;
            this.btDocCancelar1.Image = null;
            this.btDocCancelar1.Location = new System.Drawing.Point(647, 397);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(668, 360);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.AutoSize = true;
            this.btDocAceptar1.Image = null;
            this.btDocAceptar1.Location = new System.Drawing.Point(523, 397);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // btDatosCertificacion
            // 
            this.btDatosCertificacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btDatosCertificacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDatosCertificacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDatosCertificacion._Tooltip = "";
            this.btDatosCertificacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDatosCertificacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDatosCertificacion.Location = new System.Drawing.Point(13, 398);
            this.btDatosCertificacion.Name = "btDatosCertificacion";
            this.btDatosCertificacion.Size = new System.Drawing.Size(131, 42);
            this.btDatosCertificacion.TabIndex = 9;
            this.btDatosCertificacion.Text = "Datos certificación";
            this.btDatosCertificacion.UseVisualStyleBackColor = true;
            this.btDatosCertificacion.Click += new System.EventHandler(this.btDatosCertificacion_Click);
            // 
            // ewprogressbar1
            // 
            this.ewprogressbar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewprogressbar1.Location = new System.Drawing.Point(170, 414);
            this.ewprogressbar1.Name = "ewprogressbar1";
            this.ewprogressbar1.Size = new System.Drawing.Size(292, 23);
            this.ewprogressbar1.TabIndex = 10;
            this.ewprogressbar1.Visible = false;
            // 
            // ewlblProgress
            // 
            this.ewlblProgress._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblProgress.AutoSize = true;
            this.ewlblProgress.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblProgress.Location = new System.Drawing.Point(169, 396);
            this.ewlblProgress.Name = "ewlblProgress";
            this.ewlblProgress.Size = new System.Drawing.Size(59, 17);
            this.ewlblProgress.TabIndex = 11;
            this.ewlblProgress.Text = "ewlabel1";
            this.ewlblProgress.Visible = false;
            // 
            // chkNoEncontrados
            // 
            this.chkNoEncontrados._DescripcionError = "";
            this.chkNoEncontrados._DescripcionOpcional = null;
            this.chkNoEncontrados._EditMode = false;
            this.chkNoEncontrados._EsOpcionalConfigUser = false;
            this.chkNoEncontrados._GuardarEnSettings = false;
            this.chkNoEncontrados._OpcionConfiguracion = "";
            this.chkNoEncontrados._PermitirConfigUser = true;
            this.chkNoEncontrados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkNoEncontrados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkNoEncontrados._UsuarioPermiteConfigUser = false;
            this.chkNoEncontrados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkNoEncontrados.AutoSize = true;
            this.chkNoEncontrados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkNoEncontrados.Location = new System.Drawing.Point(169, 411);
            this.chkNoEncontrados.Name = "chkNoEncontrados";
            this.chkNoEncontrados.Size = new System.Drawing.Size(255, 21);
            this.chkNoEncontrados.TabIndex = 12;
            this.chkNoEncontrados.Text = "Mostrar registros no enviados sin XML";
            this.chkNoEncontrados.Visible = false;
            // 
            // frmDocumentosCertificadosPendientes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.chkNoEncontrados);
            this.Controls.Add(this.ewlblProgress);
            this.Controls.Add(this.ewprogressbar1);
            this.Controls.Add(this.btDatosCertificacion);
            this.Name = "frmDocumentosCertificadosPendientes";
            this.Text = "FrmDocumentosCertificadosPendientes";
            this.Shown += new System.EventHandler(this.FrmDocumentosCertificadosPendientes_Shown);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDatosCertificacion, 0);
            this.Controls.SetChildIndex(this.ewprogressbar1, 0);
            this.Controls.SetChildIndex(this.ewlblProgress, 0);
            this.Controls.SetChildIndex(this.chkNoEncontrados, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gifProceso)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
