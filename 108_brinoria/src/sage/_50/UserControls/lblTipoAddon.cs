/*
 * A display-only tag that names an add-on type: a background image with a label whose text is
 * looked up from _tipoAddon. No clicks or events are wired. The public fields can be changed at
 * any time, but the label follows them only after _Refresh.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace sage._50.UserControls
{
    public class lblTipoAddon : UserControl
    {
        /// <summary>
        /// AddonTercero is shown as "Complementario", and EtiquetaLibre shows _nombreEtiquetaLibre.
        /// </summary>
        public enum enumtipoAddon
        {
            EtiquetaLibre,
            Servicio,
            Personalizable,
            Incluido,
            Contratable,
            AddonTercero
        }

        public string _nombreEtiquetaLibre = "";

        /// <summary>
        /// Default type, so the parameterless constructor shows "Personalizable".
        /// </summary>
        public enumtipoAddon _tipoAddon = enumtipoAddon.Personalizable;

        /// <summary>
        /// Maps each type to its fixed text. EtiquetaLibre with an empty name gives an empty label.
        /// </summary>
        private string _textoEtiqueta
        {
            get
            {
                string re = "";
                switch (_tipoAddon)
                {
                    case enumtipoAddon.EtiquetaLibre:
                        re = _nombreEtiquetaLibre;
                        break;
                    case enumtipoAddon.Servicio:
                        re = "Servicio";
                        break;
                    case enumtipoAddon.Personalizable:
                        re = "Personalizable";
                        break;
                    case enumtipoAddon.Incluido:
                        re = "Incluido";
                        break;
                    case enumtipoAddon.Contratable:
                        re = "Contratable";
                        break;
                    case enumtipoAddon.AddonTercero:
                        re = "Complementario";
                        break;
                    default:
                        break;
                }
                return re;
            }
        }

        /// <summary>
        /// servicio por defecto
        /// </summary>
        public lblTipoAddon()
        {
            InitializeComponent();
            labelTipo.Text = _textoEtiqueta;
        }

        /// <summary>
        /// para servicio que vayan contratables o del tercero pero personalizable
        /// </summary>
        public lblTipoAddon(enumtipoAddon tipoAdd, string nombreEtiqLib = "")
        {
            // InitializeComponent must run before the text is assigned, since it creates
            // labelTipo.
            InitializeComponent();
            _tipoAddon = tipoAdd;
            _nombreEtiquetaLibre = nombreEtiqLib;
            labelTipo.Text = _textoEtiqueta;
        }

        /// <summary>
        /// Rebuilds the text from the current fields and repaints. This is the only way to update
        /// the label after construction.
        /// </summary>
        public void _Refresh()
        {
            labelTipo.Text = _textoEtiqueta;
            Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// pictureBox1 fills the control as a backdrop. labelTipo sits on it, anchored to the top
        /// and both sides so it widens with the control.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelTipo;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(lblTipoAddon));
            pictureBox1 = new System.Windows.Forms.PictureBox();
            labelTipo = new System.Windows.Forms.Label();
            (pictureBox1 as System.ComponentModel.ISupportInitialize).BeginInit();
            SuspendLayout();
            //
            //pictureBox1
            //
            pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new System.Drawing.Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(151, 24);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            //
            //labelTipo
            //
            labelTipo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelTipo.BackColor = System.Drawing.Color.FromArgb((int)(51), (int)(91), (int)(112));
            labelTipo.Font = new System.Drawing.Font("Segoe UI", 9F);
            labelTipo.ForeColor = System.Drawing.Color.White;
            labelTipo.Location = new System.Drawing.Point(5, 2);
            labelTipo.Name = "labelTipo";
            labelTipo.Size = new System.Drawing.Size(140, 20);
            labelTipo.TabIndex = 1;
            labelTipo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //lblTipoAddon
            //
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(labelTipo);
            Controls.Add(pictureBox1);
            Font = new System.Drawing.Font("Sage UI", 8.25F);
            Name = "lblTipoAddon";
            Size = new System.Drawing.Size(151, 24);
            (pictureBox1 as System.ComponentModel.ISupportInitialize).EndInit();
            ResumeLayout(false);

        }

    }
}
