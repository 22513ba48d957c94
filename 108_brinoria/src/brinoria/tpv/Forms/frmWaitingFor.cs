/*
 * A small wait window for cash-device communication that shows a picture and the device's waiting
 * message and sizes itself to its content. The ICash constructor subscribes it to
 * `_NotificarUsuario`, so the device's notifications, not the caller, decide when it is shown or
 * closed.
 */
namespace brinoria.tpv.Forms
{
    using brinoria.interficies;
    using brinoria.objetos;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmWaitingFor : brinoria.formul.FormBase
    {
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewFlowLayoutPanel _oFlowMain;
        private brinoria.objetos.ewpicturebox _oPictureBox;
        private brinoria.objetos.ewlabel _oMessageLabel;

        public frmWaitingFor()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Needs a non-null device: its wait message fills the label and, outside design mode, its
        /// notification event is subscribed.
        /// </summary>
        public frmWaitingFor(ICash toCash)
        {
            // Se indican los objetos a mostrar en el form de espera
            InitializeComponent();

            _oPictureBox.Image = global::brinoria.images.Properties.Resources.offline_process;

            _oPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;

            _oMessageLabel.Text = toCash._Wait_Conection_Message;

            // Se indica las propiedades del form
            _oFlowMain.FlowDirection = FlowDirection.LeftToRight;
            _oFlowMain.AutoSize = true;
            _oFlowMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _oFlowMain.Dock = DockStyle.Fill;

            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this._MenuOpcionesBoton = false;

            if (!this.DesignMode)
            {
                // Se indica la escucha de notificaciones al usuario
                toCash._NotificarUsuario += toCash__NotificarUsuario;
            }
        }

        /// <summary>
        /// Notifications with a null sender are ignored. One with `_MostrarNotificacion` false
        /// closes the form; otherwise it is shown through the base class Show, which is skipped
        /// once the form is disposed.
        /// </summary>
        private void toCash__NotificarUsuario(object sender, EwCashNotifyEventArgs e)
        {
            if (sender != null)
            {
                if (!e._MostrarNotificacion)
                {
                    Close();
                    return;
                }
                if (!this.IsDisposed)
                {
                    base.Show();
                }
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
        private void InitializeComponent()
        {
            _oFlowMain = new brinoria.objetos.ewFlowLayoutPanel();
            _oPictureBox = new brinoria.objetos.ewpicturebox();
            _oMessageLabel = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            _oFlowMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _oFlowMain
            // 
            this._oFlowMain.Controls.Add(this._oPictureBox);
            this._oFlowMain.Controls.Add(this._oMessageLabel);
            this._oFlowMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oFlowMain.Location = new System.Drawing.Point(0, 0);
            this._oFlowMain.Name = "_oFlowMain";
            this._oFlowMain.Padding = new Padding(20);
            this._oFlowMain.Size = new System.Drawing.Size(407, 111);
            this._oFlowMain.TabIndex = 0;
            // 
            // _oPictureBox
            // 
            this._oPictureBox.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPictureBox.Location = new System.Drawing.Point(23, 23);
            this._oPictureBox.Name = "_oPictureBox";
            this._oPictureBox.Size = new System.Drawing.Size(71, 57);
            this._oPictureBox.TabIndex = 0;
            this._oPictureBox.TabStop = false;
            // 
            // _oMessageLabel
            // 
            this._oMessageLabel.AutoSize = true;
            this._oMessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oMessageLabel.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oMessageLabel.Location = new System.Drawing.Point(100, 20);
            this._oMessageLabel.Name = "_oMessageLabel";
            this._oMessageLabel.Size = new System.Drawing.Size(57, 63);
            this._oMessageLabel.TabIndex = 1;
            this._oMessageLabel.Text = "Mensaje";
            this._oMessageLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmWaitingFor
            // 
            _NivelAcceso = global::brinoria.formul._TiposAccesosPantalla.Completo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(407, 111);
            this.Controls.Add(this._oFlowMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 100);
            this.Name = "frmWaitingFor";
            this.ShowIcon = false;
            this.Text = "Comunicaciones";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            _oFlowMain.ResumeLayout(false);
            _oFlowMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
