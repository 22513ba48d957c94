/*
 * Shows update progress through a bar, a status text and an image, with an ActuaGrupos overlay
 * covering them until the update starts. The constructor hides the bar and clears the text, then
 * Cargar adds the overlay docked to fill the control; setting _Iniciar to true hides it. Callers
 * feed _TextProgreso and _BarraProgreso, each revealing its control when it gets a valid value. On
 * Load the image is set and may be replaced by one loaded from a URL.
 */
using Instalador.Clases;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Instalador.UserControls
{
    public partial class ActuaProgress : InstaladorBase
    {
        private ActuaGrupos _ActuaGrupos;

        /// <summary>
        /// Null or empty values are ignored, keeping the previous _cUrl.
        /// </summary>
        public string _Url
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._cUrl = value;
                };
            }
        }

        private Image _cUrlImagen;
        public Image _Url_Imagen { set { this._cUrlImagen = value; } }

        private string _cUrlImagenConex;
        public string _Url_Imagen_Conex { set { this._cUrlImagenConex = value; } }

        public string _TextProgreso
        {
            set
            {
                // Null or empty text leaves the label unchanged and, after construction, still
                // hidden behind an empty text.
                if (!string.IsNullOrEmpty(value))
                {
                    this.lblProgreso.Text = value;
                    if (this.lblProgreso.Visible == false)
                    {
                        this.lblProgreso.Visible = true;
                    }
                }
            }
        }

        public int _BarraProgreso
        {
            set
            {
                // Negative values are ignored; values above the bar's Maximum (the default 100,
                // unchanged in the designer) make ProgressBar.Value throw
                // ArgumentOutOfRangeException.
                if (value >= 0)
                {
                    this.ewProgressBar.Value = value;
                    if (this.ewProgressBar.Visible == false)
                    {
                        this.ewProgressBar.Visible = true;
                    }
                }
            }
        }
        /// <summary>
        /// Only true has an effect: the overlay is hidden and the control repainted at once so the
        /// progress controls behind it appear.
        /// </summary>
        public bool _Iniciar { set { if (value) { _ActuaGrupos.Visible = false; this.Refresh(); } } }

        public ActuaProgress()
        {
            InitializeComponent();
            this.ewProgressBar.Visible = false;
            this.lblProgreso.Text = "";
            Cargar();
        }

        private void Cargar()
        {
            // Docked to Fill and sized like this control so the overlay covers the whole area;
            // BringToFront places it above the controls added by InitializeComponent.
            _ActuaGrupos = new ActuaGrupos { MinimumSize = this.Size, Size = this.Size, BackColor = System.Drawing.Color.White, Dock = System.Windows.Forms.DockStyle.Fill };
            this.Controls.Add(this._ActuaGrupos);
            _ActuaGrupos.Visible = true;
            _ActuaGrupos.BringToFront();
        }

        private void InstaladorProgress_Enter(object sender, EventArgs e)
        {

        }

        private void InstaladorProgress_Load(object sender, EventArgs e)
        {
            CargarImagenes();

        }

        private void CargarImagenes()
        {

            pictureBox1.Visible = false;
            pictureBox1.Image = null;

            pictureBox1.Visible = true;
            pictureBox1.Image = _cUrlImagen;

            // The remote image is tried only when a URL is set and both connectivity checks return
            // true; otherwise the image set just above stays.
            if (!string.IsNullOrWhiteSpace(_cUrlImagenConex) && Functions._InternetOk("https://www.google.com") && Functions._InternetOk2("https://www.google.com"))
            {
                try
                {
                    pictureBox1.LoadAsync(_cUrlImagenConex);
                }
                catch (Exception)
                {
                    // If LoadAsync throws, the image given through _Url_Imagen is shown again.
                    pictureBox1.Image = _cUrlImagen;
                }
            }
        }
    }
}
