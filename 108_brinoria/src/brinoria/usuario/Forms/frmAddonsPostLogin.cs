/*
 * Shows a web page in an embedded view inside a fixed dialog whose only way out is the Salir
 * button. Callers set URL and Titulo before showing the form; OnLoad applies them, and blank
 * values keep the default title and skip navigation.
 */
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace brinoria.usuario.Forms
{
    public partial class frmAddonsPostLogin : brinoria.formul.FormBase
    {
        public string URL { get; set; } = "";
        public string Titulo { get; set; } = "";

        public frmAddonsPostLogin()
        {
            InitializeComponent();
            this.btnSalir.BackColor = System.Drawing.Color.White;
            this.btnSalir.ForeColor = System.Drawing.Color.FromArgb(0,126,69);
            this.btnSalir.FlatStyle = FlatStyle.Flat;
            this.btnSalir.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 126, 69);
            this.btnSalir.FlatAppearance.BorderSize = 1;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!string.IsNullOrWhiteSpace(this.Titulo)) 
            {
                this.Text = Titulo;
            }

            if (!string.IsNullOrWhiteSpace(this.URL))
            {
                webViewAyuda.Navigate(this.URL);
            }
        }
        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Win32 CS_NOCLOSE class style; OR-ing it into ClassStyle disables the title-bar close
        /// box.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;

        protected override CreateParams CreateParams
        {


            get
            {
                CreateParams myCp = base.CreateParams;
                myCp.ClassStyle = myCp.ClassStyle | CP_NOCLOSE_BUTTON;
                return myCp;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Passes true only while the form is not yet disposed, so the web view and other
            // controls are freed as soon as the window closes.
            this.Dispose(!this.IsDisposed);
        }

    }
}
