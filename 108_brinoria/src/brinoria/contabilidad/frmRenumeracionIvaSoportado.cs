using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.db.Clases;
using brinoria.listados.Procesos;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public partial class frmRenumeracionIvaSoportado : brinoria.formul.Forms.FormDialog
    {
        #region Propiedades
        private readonly String EjercicioActual = EW_GLOBAL._GetVariable("wc_any").ToString();

        private readonly String NombreImpuesto = EW_GLOBAL._GetVariable("wc_Iva").ToString();

        /// <summary>
        /// In split fiscal year mode, the option to continue from the previous year's last order is
        /// required; see OnShown and ChkOrdenAnterior_CheckedChanged.
        /// </summary>
        private readonly Boolean TrabajaConEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));

        private BackgroundWorker _oBackgroundWorker;

        private Boolean _lActivo = false;

        private Image imagenOriginal = brinoria.images.Properties.Resources.list_procesos;

        private Image imagenEjecucion = brinoria.images.Properties.Resources.offline_process;

        private IProcesos proceso = new RenumeracionIva();
        #endregion

        #region Enumeradores
        /// <summary>
        /// Para recoger el resultado de la ejecución de los procesos y unificarlos para el pintado del msgbox
        /// </summary>
        private struct ResultadoRenumeracion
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
        /// Constructor de la clase
        /// </summary>
        public frmRenumeracionIvaSoportado()
        {
            InitializeComponent();
            _Pantalla = "RENUMIVA";
            this._oPictureBox.Image = this.imagenOriginal;
            // The tax name comes from a global, so the titles and checkbox text are built at
            // runtime and override the designer texts.
            this.Text = $"Proceso de renumeración de {this.NombreImpuesto} soportado";
            this.lblTitulo.Text = $"Renumeración de {this.NombreImpuesto} soportado";
            this.lblDescripcion.Text = $"A continuación se va a iniciar el proceso de renumeración de {this.NombreImpuesto} soportado para el período {this.EjercicioActual}. ";
            this.chkRenumIvaComunitario.Text = $"Renumerar {this.NombreImpuesto} comunitario";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The handler is attached only after checking the box, so this initial check raises no
            // warning. Without split year mode there is no handler, and the option is free.
            if (this.TrabajaConEjercicioPartido)
            {
                this.chkOrdenAnterior.Checked = true;
                this.chkOrdenAnterior.CheckedChanged += new EventHandler(this.ChkOrdenAnterior_CheckedChanged);
            }
        }

        private void ChkOrdenAnterior_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking disables Accept until the box is checked again, so a run in split year
            // mode cannot start without continuing the previous order.
            if (!this.chkOrdenAnterior.Checked)
            {
                this.btDocAceptar1.Enabled = false;
                brinoria.functions.FUNCTIONS._MessageBox(
                    $"Al trabajar con ejercicio partido es necesario tener activada la opción de 'Renumerar a partir del último orden del ejercicio anterior' del proceso de renumeración de {this.NombreImpuesto} soportado.",
                    $"Renumeración de {this.NombreImpuesto} soportado",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
            else
            {
                this.btDocAceptar1.Enabled = true;
            }
        }

        /// <summary>
        /// Lanza el proceso de renumeración
        /// </summary>
        /// <param name="sender"> object </param>
        /// <param name="e"> <see cref="EventArgs"/> </param>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            if (!_lActivo)
            {
                this._lActivo = true;
                this._oPictureBox.Image = imagenEjecucion;
                this.btDocCancelar1.Enabled = false;
                ((RenumeracionIva)this.proceso).SeguirOrdenEjercicioAnterior = this.chkOrdenAnterior.Checked;
                ((RenumeracionIva)this.proceso).RenumerarIvaComunitario = this.chkRenumIvaComunitario.Checked;
                _oBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = false, WorkerReportsProgress = false };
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

        #region Eventos BackgroundWorker
        public virtual void _ExecuteRunWorker(System.Object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread. The busy flag is already set in the click handler,
            // so a second click before this line cannot pass the guard.
            this._lActivo = true;
            var resultado = new ResultadoRenumeracion();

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
            this._oPictureBox.Image = imagenOriginal;
            this.btDocCancelar1.Enabled = true;
            this._lActivo = false;

            // An exception from DoWork would resurface here when e.Result is read, so it is read only without one.
            ResultadoRenumeracion resultado = (e.Error == null) ? (ResultadoRenumeracion)e.Result : new ResultadoRenumeracion();
            
            //Si el proceso ha sido ejecutador correctamente mostraremos el mensaje de información
            if (resultado._EjecucionCorrecta)
            {
                brinoria.functions.FUNCTIONS._MessageBox(resultado._Mensaje, $"Renumeración de {this.NombreImpuesto} soportado", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // A null, empty or whitespace error text falls back to a generic message that
                // names the configured tax.
                string mensajeUsuario = (!string.IsNullOrWhiteSpace(resultado._Mensaje)) ? resultado._Mensaje : $"No se ha podido ejecutar la renumeración de {this.NombreImpuesto} soportado";
                brinoria.functions.FUNCTIONS._MessageBox(mensajeUsuario, $"Renumeración de {this.NombreImpuesto} soportado", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            // OK is set on both success and failure. Unlike the journal entry dialog, no
            // completion event is raised here.
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
