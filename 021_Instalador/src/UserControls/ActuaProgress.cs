/*
 * A wizard page that reports installation progress and shows an image. An ActuaGrupos panel is
 * docked over the whole control at construction and stays on top until `_Iniciar` is set to true.
 * Outside code then drives the label and bar through the `_TextProgreso` and `_BarraProgreso`
 * setters, and each becomes visible on first use. On load the local image is shown first; if a
 * download address was given, the control fetches a replacement and falls back to the local image
 * on any failure.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices.ComTypes;
using System.Threading.Tasks;
using System.Windows.Forms;
using InstaladorBase = CallaBex.S50.WizardBase.UserControls.WizardBaseUserControl;

namespace Instalador.UserControls {
    public partial class ActuaProgress : InstaladorBase {
        /// <summary>
        /// Null or empty values are ignored, so `_cUrl` keeps its last non-empty value.
        /// </summary>
        public string _Url { set { if (!string.IsNullOrEmpty(value)) _cUrl = value; } }
        private string _cUrl = string.Empty;
        ActuaGrupos _ActuaGrupos;
        private Image _ImagenDescargada;
        private MemoryStream _ImagenDescargadaStream;
        Image _cUrlImagen;
        public Image _Url_Imagen {
            set { _cUrlImagen = value; }
        }
        string _cUrlImagenConex;
        public string _Url_Imagen_Conex {
            set {
                _cUrlImagenConex = value;
            }
        }
        public string _TextProgreso { set { if (!string.IsNullOrEmpty(value)) { lblProgreso.Text = value; if (!lblProgreso.Visible) lblProgreso.Visible = true; } } }
        /// <summary>
        /// Only non-negative values pass; the ProgressBar itself still rejects values above its
        /// Maximum.
        /// </summary>
        public int _BarraProgreso { set { if (value >= 0) { ewProgressBar.Value = value; if (!ewProgressBar.Visible) ewProgressBar.Visible = true; } } }
        /// <summary>
        /// Setting false does nothing. Refresh repaints at once so the progress controls show
        /// without waiting for the message loop.
        /// </summary>
        public bool _Iniciar { set { if (value) { _ActuaGrupos.Visible = false; Refresh(); } } }
        public ActuaProgress() {
            InitializeComponent();
            // Stays hidden until `_BarraProgreso` first receives a value.
            ewProgressBar.Visible = false;
            lblProgreso.Text = "";
            Cargar();
        }

        void Cargar() {
            _ActuaGrupos = new ActuaGrupos();
            // The panel gets the control's current size before docking, so it covers everything
            // even before layout runs.
            _ActuaGrupos.MinimumSize = Size;
            _ActuaGrupos.Size = Size;
            _ActuaGrupos.BackColor = Color.White;
            _ActuaGrupos.Dock = DockStyle.Fill;
            Controls.Add(_ActuaGrupos);
            _ActuaGrupos.Visible = true;
            _ActuaGrupos.BringToFront();
        }


        private void InstaladorProgress_Enter(object sender, EventArgs e) {

        }

        /// <summary>
        /// Evento que captura cuando se carga el elemento.
        /// Carga las imagenes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void InstaladorProgress_Load(object sender, EventArgs e) {
            await CargarImagenes();
        }

        /// <summary>
        /// Metodo para cargar las imagenes necesarias.
        /// La imagen principal y el logo de la marca.
        /// </summary>
        private async Task CargarImagenes() {
            //Cargar las imagenes locales.

            //Imagen principal
            pictureBox1.Visible = false;
            pictureBox1.Image = null;
            pictureBox1.Visible = true;
            // The local image appears at once, so something shows while the download runs or if it
            // fails.
            pictureBox1.Image = _cUrlImagen;
            LiberarImagenDescargada();

            //Cargar las imagenes en linea.

            //Imagen principal
            if (!string.IsNullOrWhiteSpace(_cUrlImagenConex)) {
                try {
                    using (var cliente = new WebClient()) {
                        cliente.Headers[HttpRequestHeader.UserAgent] = "Sage/50-es(" + Environment.OSVersion?.ToString() + ")";
                        var imagenBytes = await cliente.DownloadDataTaskAsync(new Uri(_cUrlImagenConex));
                        // After the await the control may already be closed, and then nothing is
                        // touched.
                        if (IsDisposed || Disposing) {
                            return;
                        }

                        // The stream is kept in a field because an image from `Image.FromStream`
                        // needs its stream open for as long as the image lives.
                        _ImagenDescargadaStream = new MemoryStream(imagenBytes);
                        _ImagenDescargada = Image.FromStream(_ImagenDescargadaStream);
                        pictureBox1.Image = _ImagenDescargada;
                    }
                } catch {
                    if (!IsDisposed && !Disposing) {
                        pictureBox1.Image = _cUrlImagen;
                    }
                    // Releases a stream or image that was only partly built before the failure.
                    LiberarImagenDescargada();
                }
            }
        }

        private void LiberarImagenDescargada() {
            _ImagenDescargada?.Dispose();
            _ImagenDescargada = null;
            _ImagenDescargadaStream?.Dispose();
            _ImagenDescargadaStream = null;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // The image is detached before it is disposed, so the PictureBox never paints a
                // disposed image.
                pictureBox1.Image = null;
                LiberarImagenDescargada();
            }

            base.Dispose(disposing);
        }

    }
}
