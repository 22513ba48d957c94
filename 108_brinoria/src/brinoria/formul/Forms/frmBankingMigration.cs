/*
 * Runs the move from the banking service to the auth service inside a modal dialog. The user
 * starts it with Accept, sees a progress bar, and gets a message box with the outcome. The
 * constructor hides the exit button and the control box, and the designer hides Cancel, so Accept
 * is the only way out. OnLoad stops Accept from closing the form by itself. The async click
 * handler awaits the migration, records the result in _MigrationDone, _Error and _MensajeError,
 * and then sets DialogResult OK, which closes the form. Because every path ends with OK, callers
 * must read those properties rather than the dialog result.
 */
using System;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public class frmBankingMigration : FormDialog
    {
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewLblMensajeProcEnEjecucion;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewprogressbar ewprogressbar1;
        private brinoria.objetos.ewpicturebox IconMensaje;

        public string _MensajeError { get; set; } = string.Empty;

        public frmBankingMigration()
        {
            InitializeComponent();

            // Runtime setup (resource icon, click handler, hidden control box) is skipped when
            // DesignMode reports true.
            if (!DesignMode)
            {
                btSalir1.Visible = false; 

                _Gestionar_permisos = false;
                _MenuOpcionesBoton = false;

                IconMensaje.Image = brinoria.images.Properties.Resources.message_information_64;

                btDocAceptar1.Click += new System.EventHandler(btDocAceptar1_ClickAsync);
                ControlBox = false;
            }
        }

        /// <summary>
        /// Set from the migration result; false after an exception.
        /// </summary>
        public bool _MigrationDone { get; set; }
        /// <summary>
        /// Set only in the exception path and never cleared here.
        /// </summary>
        public bool _Error { get; set; }

        private async void btDocAceptar1_ClickAsync(object sender, EventArgs e)
        {
            // Both buttons stay disabled while the await is pending, so a second click cannot
            // start another migration.
            btDocCancelar1.Enabled = false;
            btDocAceptar1.Enabled = false;

            brinoria.functions.SageBankFeeds fnSageBankFeeds = new brinoria.functions.SageBankFeeds();
            ewLblMensajeProcEnEjecucion.Visible = true;

            ewprogressbar1.Visible = true;
            ewprogressbar1.Value = 0;
            // The same maximum of 9 is passed to the migration as its step count, so the values it
            // reports fit the bar's range.
            ewprogressbar1.Maximum = 9;

            try
            {
                // A Progress created on the UI thread posts its callbacks back to that thread, so
                // the callback can set the bar directly. DoEvents then repaints the rest of the
                // form.
                System.Progress<int> oProgress = new System.Progress<int>(value =>
                {
                    ewprogressbar1.Value = value;
                    ewprogressbar1.Refresh();

                    Application.DoEvents();
                });

                brinoria.functions.SageBankFeeds.MigrationBankingServiceToAuthServiceResult result = await fnSageBankFeeds._MigrateFromBankingSrvToAuthServAsync(oProgress, ewprogressbar1.Maximum);

                brinoria.functions.SageBankFeeds._Loguear("Proceso de migración de banking service a auth service finalizado " + (result.Success ? "OK" : "KO") + ".");
                _MigrationDone = result.Success;
                // The service's error text is kept only on failure; on success _MensajeError stays
                // empty.
                if(! _MigrationDone)
                    _MensajeError = result.MessageError;
            }
            catch (Exception ex)
            {
                // After an exception the handler shows a warning, logs it, registers the error,
                // restores the controls and returns early. The user therefore sees only this
                // message and not the success or failure box below.
                _Error = true;
                _MensajeError = "Se ha producido una excepción durante la actualización del servicio de comunicación bancaria." + Environment.NewLine + Environment.NewLine + ex.Message;
                brinoria.functions.FUNCTIONS._MessageBox(_MensajeError, "Actualización del servicio de comunicación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                brinoria.functions.SageBankFeeds._Loguear(_MensajeError);
                _MigrationDone = false;

                brinoria.db.DB.Registrar_Error(ex);

                btDocAceptar1.Enabled = true;
                // Setting DialogResult on a modal form closes it once the handler returns.
                this.DialogResult = DialogResult.OK;
                ewLblMensajeProcEnEjecucion.Visible = false;

                fnSageBankFeeds = null;

                ewprogressbar1.Visible = false;
                return;
            }

            ewLblMensajeProcEnEjecucion.Visible = false;

            btDocAceptar1.Enabled = true;
            // The success path also closes the form with OK.
            this.DialogResult = DialogResult.OK;

            fnSageBankFeeds = null;

            if (_MigrationDone)
            {
                brinoria.functions.FUNCTIONS._MessageBox("Servicio de comunicación bancaria actualizado con éxito." + Environment.NewLine + Environment.NewLine + "Ya puede utilizar todos los servicios disponibles de la plataforma.",
                                                   "Actualización del servicio de comunicación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
            }
            else
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha podido completar el proceso de actualización del servicio de comunicación bancaria correctamente." +
                                                   Environment.NewLine + Environment.NewLine + _MensajeError,
                                                   "Actualización del servicio de comunicación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
            }

            ewprogressbar1.Visible = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Cleared so that clicking Accept does not end the modal loop at once; the click
            // handler sets DialogResult itself after the migration finishes.
            btDocAceptar1.DialogResult = DialogResult.None;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBankingMigration));
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewLblMensajeProcEnEjecucion = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewprogressbar1 = new brinoria.objetos.ewprogressbar();
            this.IconMensaje = new brinoria.objetos.ewpicturebox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = (System.Drawing.Image)resources.GetObject("btDocCancelar1.Image");
            this.btDocCancelar1.Location = new System.Drawing.Point(633, 157);
            this.btDocCancelar1.Visible = false;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = (System.Drawing.Image)resources.GetObject("btSalir1.Image");
            this.btSalir1.Location = new System.Drawing.Point(560, 120);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = (System.Drawing.Image)resources.GetObject("btDocAceptar1.Image");
            this.btDocAceptar1.Location = new System.Drawing.Point(508, 157);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(103, 23);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(639, 42);
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Por motivos de seguridad para garantizar la continuidad operativa de las comunicaciones bancarias, se va a proceder a actualizar el servicio.";
            // 
            // ewLblMensajeProcEnEjecucion
            // 
            this.ewLblMensajeProcEnEjecucion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblMensajeProcEnEjecucion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewLblMensajeProcEnEjecucion.AutoSize = true;
            this.ewLblMensajeProcEnEjecucion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblMensajeProcEnEjecucion.Location = new System.Drawing.Point(12, 127);
            this.ewLblMensajeProcEnEjecucion.Name = "ewLblMensajeProcEnEjecucion";
            this.ewLblMensajeProcEnEjecucion.Size = new System.Drawing.Size(595, 17);
            this.ewLblMensajeProcEnEjecucion.TabIndex = 4;
            this.ewLblMensajeProcEnEjecucion.Text = "Ejecutando proceso de actualización del servicio de comunicación bancaria, espere por favor ...";
            this.ewLblMensajeProcEnEjecucion.Visible = false;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(103, 75);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(625, 41);
            this.ewlabel2.TabIndex = 5;
            this.ewlabel2.Text = "El proceso puede requerir varios minutos. Le rogamos no cerrar ni interrumpir la aplicación hasta que finalice.";
            // 
            // ewprogressbar1
            // 
            this.ewprogressbar1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewprogressbar1.Location = new System.Drawing.Point(12, 170);
            this.ewprogressbar1.Name = "ewprogressbar1";
            this.ewprogressbar1.Size = new System.Drawing.Size(477, 23);
            this.ewprogressbar1.TabIndex = 6;
            this.ewprogressbar1.Visible = false;
            // 
            // IconMensaje
            // 
            this.IconMensaje.Font = new System.Drawing.Font("Arial", 9.5F);
            this.IconMensaje.InitialImage = null;
            this.IconMensaje.Location = new System.Drawing.Point(20, 31);
            this.IconMensaje.Name = "IconMensaje";
            this.IconMensaje.Size = new System.Drawing.Size(64, 64);
            this.IconMensaje.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.IconMensaje.TabIndex = 7;
            this.IconMensaje.TabStop = false;
            // 
            // frmBankingMigration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(768, 213);
            this.ControlBox = false;
            this.Controls.Add(this.IconMensaje);
            this.Controls.Add(this.ewprogressbar1);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewLblMensajeProcEnEjecucion);
            this.Controls.Add(this.ewlabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmBankingMigration";
            this.Text = "Actualización del servicio de comunicación bancaria";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.ewLblMensajeProcEnEjecucion, 0);
            this.Controls.SetChildIndex(this.ewlabel2, 0);
            this.Controls.SetChildIndex(this.ewprogressbar1, 0);
            this.Controls.SetChildIndex(this.IconMensaje, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
