/*
 * Runs the page shown at the start of installation. It shows a prompt, a line naming the SQL
 * Server edition, an image, a progress label and a progress bar, and the label and bar stay empty
 * or hidden until their setters receive values. On Load it shows the fixed image and then, if a
 * remote URL is set and both internet checks pass, starts loading that URL. On Enter it hides or
 * fills the edition line by mode and moves the process label below it. OnInstalacionIniciada hides
 * the prompt and can be called from any thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Instalador.Clases;
using static Instalador.Clases.Functions;
using InstaladorBase = CallaBex.S50.WizardBase.UserControls.WizardBaseUserControl;

namespace Instalador.UserControls
{
    /// <summary>
    /// Dirige a la página de <see cref="InstaladorProgress"/>
    /// </summary>
    public partial class InstaladorProgress : InstaladorBase
    {
        #region Variables

        /// <summary>
        /// A null or empty value is ignored, so the previous URL is kept.
        /// </summary>
        public string _Url { set { if (!string.IsNullOrEmpty(value)) { _cUrl = value; } } }
        public Image _Url_Imagen { set { _cUrlImagen = value; } }
        public string _Url_Imagen_Conex { set { _cUrlImagenConex = value; } }
        public string _TextProgreso { set { if (!string.IsNullOrEmpty(value)) { lblProgreso.Text = value; if (!lblProgreso.Visible) { lblProgreso.Visible = true; } } } }
        /// <summary>
        /// Negative values are ignored. The designer leaves Maximum at its default of 100, so a
        /// value above 100 makes ProgressBar.Value throw.
        /// </summary>
        public int _BarraProgreso { set { if (value >= 0) { ewProgressBar.Value = value; if (!ewProgressBar.Visible) { ewProgressBar.Visible = true; } } } }

        private String _cUrl = string.Empty;
        private Image _cUrlImagen;
        private string _cUrlImagenConex;

        #endregion
        #region Constructor y métodos

        public InstaladorProgress()
        {
            InitializeComponent();
            ewProgressBar.Visible = false;
            lblProgreso.Text = "";
        }


        private void InstaladorProgress_Enter(object sender, EventArgs e)
        {
            VersionSqlServer();
        }


        private void InstaladorProgress_Load(object sender, EventArgs e)
        {
            CargarImagenes();
        }


        private void CargarImagenes()
        {
            this.pictureBox1.Visible = false;
            this.pictureBox1.Image = null;
            this.pictureBox1.Visible = true;
            this.pictureBox1.Image = this._cUrlImagen;
            // The remote image is tried only when a URL is set and both connectivity checks return
            // true. If the call throws synchronously, the fixed image is shown again.
            if (!string.IsNullOrWhiteSpace(this._cUrlImagenConex) && Functions._InternetOk("https://www.google.com") && Functions._InternetOk2("https://www.google.com")) { try { this.pictureBox1.LoadAsync(this._cUrlImagenConex); } catch { this.pictureBox1.Image = this._cUrlImagen; } }
        }


        private void VersionSqlServer()
        {
            if (Params._Modo == Functions.OpcionInstal.Avanzado || Params._Modo == Functions.OpcionInstal.Terminal)
            {
                lblVersionSql.Visible = false;
                // The edition label sits at Y=116. Hidden, it puts the process label at 119, which
                // takes the freed space. Shown, the process label goes to 139.
                lblProcesoLabel.Location = new Point(lblVersionSql.Location.X, lblVersionSql.Location.Y + 3);
                lblVersionSql.Text = "";
                return;
            }

            Sqlserver sqlServer = new Sqlserver();
            Functions._VersionSqlserverSO(ref sqlServer);

            lblVersionSql.Visible = true;
            lblVersionSql.Text = "Se realizará la instalación de " + Functions._VersionSqlserverNombre(sqlServer._TipoSqlserver);
            lblProcesoLabel.Location = new Point(lblVersionSql.Location.X, lblVersionSql.Location.Y + 23);
        }


        // Evento recibido desde la clase instaladora
        public void OnInstalacionIniciada(object sender, string tcMensaje)
        {
            // Invoke runs this same method on the UI thread and waits for it. The return stops the
            // label from being changed from the calling thread.
            if (this.InvokeRequired)
            {   // Si no estamos en el hilo principal, invocar en el hilo correcto
                this.Invoke(new Action(() => this.OnInstalacionIniciada(sender, tcMensaje)));
                return;
            }
            lblLabel1.Visible = false;
        }
        #endregion
    }
}
