/*
 * A 50 by 50 button captioned PVP that, when clicked, writes the number held by an attached touch
 * keypad into an attached text box; the owner must assign both through the two properties first,
 * or a click throws a NullReferenceException.
 */
namespace brinoria.botones.UserControls
{
    public class btPrecio : brinoria.objetos.ewbutton
    {
        private System.Windows.Forms.TextBox _potxtPrecio;
        private brinoria.botones.UserControls.btNumerosTactiles _poNumerosTactiles;
        private System.ComponentModel.IContainer components;

        public btPrecio()
        {
            InitializeComponent();
        }

        public System.Windows.Forms.TextBox _otxtPrecio
        {
            get { return _potxtPrecio; }
            set { _potxtPrecio = value; }
        }

        public brinoria.botones.UserControls.btNumerosTactiles _oNumerosTactiles
        {
            get { return _poNumerosTactiles; }
            set { _poNumerosTactiles = value; }
        }

        private void btPrecio_Click(object sender, System.EventArgs e)
        {
            // Replaces the whole box text with the keypad number's ToString form, discarding
            // anything already typed there.
            _potxtPrecio.Text = _poNumerosTactiles._Numero.ToString();
        }

        private void btPrecio_Load(object sender, System.EventArgs e)
        {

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
            this.SuspendLayout();
            this.Size = new System.Drawing.Size(50, 50);
            this.Text = "PVP";
            this.Click += new System.EventHandler(this.btPrecio_Click);
            this.ResumeLayout(false);
        }
    }
}
