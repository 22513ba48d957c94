// Written from its caller (btEscaneo_ePad): shows the signature image captured by the signature
// pad. Closing with "Borrar firma" returns DialogResult.Yes, which makes the caller discard the
// signature. The image is read into memory so the caller can delete the file afterwards.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.docventatpv.Forms
{
    public class frmVerFirma : FormSatelite
    {
        private PictureBox picFirma;
        private Button btBorrarFirma;
        private string _cFicheroFirma = "";

        /// <summary>Path of the signature image; an empty path clears the picture.</summary>
        public string _FicheroFirma
        {
            get { return _cFicheroFirma; }
            set
            {
                _cFicheroFirma = value ?? "";
                Image loAnterior = picFirma.Image;
                picFirma.Image = null;
                loAnterior?.Dispose();
                if (!string.IsNullOrWhiteSpace(_cFicheroFirma) && File.Exists(_cFicheroFirma))
                {
                    picFirma.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(_cFicheroFirma)));
                }
            }
        }

        public frmVerFirma()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                _Pantalla = "VER_FIRMA";
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
            }
        }

        private void InitializeComponent()
        {
            this.picFirma = new PictureBox();
            this.btBorrarFirma = new Button();
            this.SuspendLayout();
            // 
            // picFirma
            // 
            this.picFirma.Location = new Point(7, 7);
            this.picFirma.Name = "picFirma";
            this.picFirma.Size = new Size(385, 300);
            this.picFirma.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // btBorrarFirma
            // 
            this.btBorrarFirma.DialogResult = DialogResult.Yes;
            this.btBorrarFirma.Location = new Point(7, 320);
            this.btBorrarFirma.Name = "btBorrarFirma";
            this.btBorrarFirma.Size = new Size(133, 44);
            this.btBorrarFirma.Text = "Borrar firma";
            // 
            // frmVerFirma
            // 
            this.ClientSize = new Size(400, 430);
            this.Controls.Add(this.picFirma);
            this.Controls.Add(this.btBorrarFirma);
            this.Name = "frmVerFirma";
            this.Text = "Firma";
            this.ResumeLayout(false);
        }
    }
}
