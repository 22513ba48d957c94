/*
 * Shows one rating star as a zoomed picture box that fills the control, and reports input through
 * the _Seleccion event as the star's _Id plus two flags. Outside design mode, the constructor
 * shows the empty image and hooks the picture box's Click, MouseHover and MouseLeave events.
 * Dispose unhooks them. The handlers never change the image themselves: a listener decides and
 * calls _Refresh.
 */
namespace CallaBex.Onboarding.UserControls {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class UserNPSRate : System.Windows.Forms.UserControl{
        #region BINDING
        /// <summary>
        /// Arguments are the star's _Id, whether it should show filled, and whether the call came
        /// from hovering (true) or a click (false).
        /// </summary>
        public delegate void Delegar_Seleccion(int tnID, bool tlSeleccionado, bool tlMouseHover);

        public event UserNPSRate.Delegar_Seleccion _Seleccion;

        /// <summary>
        /// The group assigns values 1 to 10 here, and this number is what each _Seleccion call
        /// sends as tnID.
        /// </summary>
        [Category("Identificador estrella"), DefaultValue(1), Description("Identificador de la estrella, para saber la valoración del usuario. Valores permitidos del 1 al 10."), DisplayName("Identificador de la estrella"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _Id {
            get { return _nId; }
            set { _nId = value; }
        }
        #endregion

        #region Constructors
        public UserNPSRate() {
            InitializeComponent();
            if (!this.DesignMode) {
                _Refresh(false); SubscripcionEventos();
            }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Swaps the image only when the wanted state differs from the cached _lStar, so repeated
        /// calls while hovering do not redraw. A null cache forces the first call to assign an
        /// image.
        /// </summary>
        public void _Refresh(bool tlStar) {
            if (_lStar == null || tlStar != _lStar) {
                if (tlStar) { pictureBoxRate.Image = CallaBex.Onboarding.Properties.Resources.icon_star64x64; } else { pictureBoxRate.Image = CallaBex.Onboarding.Properties.Resources.icon_star_empty64x64; }
                pictureBoxRate.Refresh();
                _lStar = tlStar;
            }
        }
        private void SubscripcionEventos() {
            pictureBoxRate.Click += new System.EventHandler(PictureBoxRate_Click);
            pictureBoxRate.MouseHover += new System.EventHandler(PictureBoxRate_MouseHover);
            pictureBoxRate.MouseLeave += new System.EventHandler(PictureBoxRate_MouseLeave);
        }
        private void CancelarSubscripcionEventos() {
            pictureBoxRate.Click -= new System.EventHandler(PictureBoxRate_Click);
            pictureBoxRate.MouseHover -= new System.EventHandler(PictureBoxRate_MouseHover);
            pictureBoxRate.MouseLeave -= new System.EventHandler(PictureBoxRate_MouseLeave);
        }
        private void PictureBoxRate_Click(object sender, System.EventArgs e) {
            // Asks for the opposite of the current state: an empty star sends true and a filled
            // one sends false. Before any _Refresh, !_lStar is null and Convert.ToBoolean turns it
            // into false.
            if (_Seleccion != null) { _Seleccion(_Id, Convert.ToBoolean(!_lStar), false); }
        }
        private void PictureBoxRate_MouseLeave(object sender, System.EventArgs e) {
            this.Cursor = Cursors.Default;
            // Leaving sends false with the hover flag so the listener can fall back to its
            // committed rating.
            if (_Seleccion != null) { _Seleccion(_Id, false, true); }
        }
        private void PictureBoxRate_MouseHover(object sender, System.EventArgs e) {
            this.Cursor = Cursors.Hand;
            if (_Seleccion != null) { _Seleccion(_Id, true, true); }
        }

        #endregion

        #region VARIABLES
        private int _nId = 1;
        /// <summary>
        /// Null until the first _Refresh, meaning no image has been chosen yet.
        /// </summary>
        private bool? _lStar = null;
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing) {
            if (this._disposed) return;
            if (disposing) {
                // Removing a fresh delegate works because delegates for the same method and
                // instance compare equal.
                CancelarSubscripcionEventos();
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private bool _disposed = false;
        private System.Windows.Forms.PictureBox pictureBoxRate;
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.pictureBoxRate = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRate)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxRate
            // 
            this.pictureBoxRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxRate.InitialImage = null;
            this.pictureBoxRate.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxRate.Name = "pictureBoxRate";
            this.pictureBoxRate.Size = new System.Drawing.Size(70, 70);
            this.pictureBoxRate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxRate.TabIndex = 0;
            this.pictureBoxRate.TabStop = false;
            // 
            // UserNPSRate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxRate);
            this.Name = "UserNPSRate";
            this.Size = new System.Drawing.Size(70, 70);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRate)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
