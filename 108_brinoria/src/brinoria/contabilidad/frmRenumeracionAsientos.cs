using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.db.Clases;
using brinoria.listados.Procesos;
using brinoria.listados.Clases;
using System.Diagnostics;

namespace brinoria.contabilidad
{
    public partial class frmRenumeracionAsientos : brinoria.formul.Forms.FormDialog
    {
        #region Propiedades
        /// <summary>
        /// Read once, when the form is built; the description shows this year even if the global
        /// changes while the dialog is open.
        /// </summary>
        private readonly String EjercicioActual = EW_GLOBAL._GetVariable("wc_any").ToString();

        private BackgroundWorker _oBackgroundWorker;

        private Boolean _lActivo = false;

        private Image imagenOriginal = brinoria.images.Properties.Resources.list_procesos;

        private Image imagenEjecucion = brinoria.images.Properties.Resources.offline_process;

        private brinoria.listados.Clases.IProcesos proceso = new RenumeracionAsientos();
        #endregion

        #region Enumeradores
        /// <summary>
        /// Para recoger el resultado de la ejecución de los procesos y unificarlos para el pintado del msgbox
        /// </summary>
        public struct ResultadoRenumeracion
        {
            /// <summary>
            /// Variable para saber si la ejecución del proceso ha sido correcta
            /// </summary>
            private bool ejecucionCorrecta;

            /// <summary>
            /// Mensaje del resultado del proceso para trasladarlo al usuario
            /// </summary>
            private string mensaje;

            /// <summary>
            /// Para obtener/establecer si la ejecución del proceso ha sido correcta
            /// </summary>
            public bool _EjecucionCorrecta
            {
                get { return this.ejecucionCorrecta; }
                set { this.ejecucionCorrecta = value; }
            }

            /// <summary>
            /// Para obtener/establecer el mensaje del resultado del proceso
            /// </summary>
            public string _Mensaje
            {
                get { return this.mensaje; }
                set { this.mensaje = value; }
            }
        }
        #endregion

        /// <summary>
        /// Constructor de la clase frmRenumeracionAsientos
        /// </summary>
        public frmRenumeracionAsientos()
        {
            InitializeComponent();
            _Pantalla = "RENUMASI";
            this._oPictureBox.Image = this.imagenOriginal;
            this.lblDescripcion.Text = $"A continuación se va a iniciar el proceso de renumeración de asientos para el ejercicio {this.EjercicioActual}." + Environment.NewLine
                                     + "Los asientos se ordenarán según los criterios de fecha y número. " + Environment.NewLine 
                                     + Environment.NewLine 
                                     + "Recuerde que el número original de asiento siempre queda accesible desde el campo referencia " + Environment.NewLine
                                     + "de la pantalla de asientos. ";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }

        /// <summary>
        /// Lanza el proceso de renumeración de asientos
        /// </summary>
        /// <param name="sender"> object </param>
        /// <param name="e"> <see cref="EventArgs"/> </param>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            // Guards against a second run while one is in progress. The flag is set here on the
            // UI thread before the worker starts, so a quick double click cannot get through.
            if (!_lActivo)
            {
                this._lActivo = true;
                this._oPictureBox.Image = imagenEjecucion;
                // Cancel stays disabled while the worker runs, so the dialog cannot be closed from
                // that button mid-process; it is enabled again in the completion handler.
                this.btDocCancelar1.Enabled = false;
                // A new worker is created on every accepted run, with no cancellation or progress;
                // the handlers are attached to this fresh instance only.
                _oBackgroundWorker = new BackgroundWorker {WorkerSupportsCancellation = false,WorkerReportsProgress = false};
                _oBackgroundWorker.DoWork += new DoWorkEventHandler(_ExecuteRunWorker);
                _oBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_RunWorkerCompleted);
                _oBackgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Cancela la pantalla
        /// </summary>
        /// <param name="sender"> object </param>
        /// <param name="e"> <see cref="EventArgs"/> </param>
        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Eventos
        /// <summary>
        /// Evento Process Completed
        /// <para> Se lanza cuando termina la ejecución de la renumeración de asientos</para>
        /// </summary>
        public delegate void ProcessCompleted(object sender, RunWorkerCompletedEventArgs e);

        /// <summary>
        /// Evento
        /// <para> Evento lanzado cuando el proceso termina la ejecución</para>
        /// </summary>
        public event ProcessCompleted _ProcessCompleted;

        /// <summary>
        /// Método invocado al lanzar el evento ProcessCompleted
        /// </summary>
        /// <param name="e"> <see cref="RunWorkerCompletedEventArgs"/> </param>
        private void LanzarEvento_Finalizacion(RunWorkerCompletedEventArgs e)
        {
            if (_ProcessCompleted != null) {
                _ProcessCompleted(this, e);
            }
        }
        #endregion

        #region Eventos BackgroundWorker
        public virtual void _ExecuteRunWorker(System.Object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread. It must not touch controls; only the flag and the
            // result are written here.
            this._lActivo = true;
            var resultado = new ResultadoRenumeracion();

            // Either way, the outcome travels back as a ResultadoRenumeracion in e.Result, which
            // the completion handler unboxes.
            if (!this.proceso._Execute_Process())
            {
                resultado._EjecucionCorrecta = false;
                resultado._Mensaje = proceso._Error_Message;
            }
            else
            {
                resultado._EjecucionCorrecta = true;
                resultado._Mensaje = proceso._ProcessSuccessful_Message;
            }

            e.Result = resultado;
        }

        public virtual void _RunWorkerCompleted(System.Object sender, RunWorkerCompletedEventArgs e)
        {
            // This runs back on the UI thread, so the image, the button and the flag are restored
            // before the message box blocks.
            this._oPictureBox.Image = imagenOriginal;
            this.btDocCancelar1.Enabled = true;
            this._lActivo = false;

            // An exception from DoWork would resurface here when e.Result is read, so it is read only without one.
            ResultadoRenumeracion resultado = (e.Error == null) ? (ResultadoRenumeracion)e.Result : new ResultadoRenumeracion();

            //Si el proceso ha sido ejecutador correctamente mostraremos el mensaje de información
            if (resultado._EjecucionCorrecta)
            {
                brinoria.functions.FUNCTIONS._MessageBox(resultado._Mensaje, "Renumeración de asientos", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // If the process failed without a message (null, empty or whitespace), a fixed
                // text is shown so the user never gets a blank error.
                string mensajeUsuario = (!string.IsNullOrWhiteSpace(resultado._Mensaje)) ? resultado._Mensaje : "No se ha podido ejecutar la renumeración de asientos";
                brinoria.functions.FUNCTIONS._MessageBox(mensajeUsuario, "Renumeración de asientos", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            // DialogResult is set to OK after both success and failure, so a caller cannot tell
            // the outcome from it. Setting it also closes a modal dialog.
            this.DialogResult = DialogResult.OK;
            // Subscribers are notified only after the message box has been dismissed.
            LanzarEvento_Finalizacion(e);
        }
        #endregion
    }
}
