/*
 * Wizard step row showing a state icon, a description and a short vertical connector bar above the
 * icon. Setting _Estado swaps the icon and the bar height. Setting _PrimerPaso lays the row out
 * again: compact and without the bar for the first step, taller and with the bar otherwise. The
 * constructor records the designer positions first, so later layouts can always go back to them.
 */
using System.Drawing;
using System.Windows.Forms;
using Instalador.Properties;

namespace Instalador.UserControls
{
    public partial class PasoWizard : UserControl
    {
        #region "--Estado"
        public enum Estado
        {
            Pendiente,
            Trabajando,
            Terminado,
            Error
        }
        #endregion

        private string _cDescripcion = "";
        public string _Descripcion 
        {
            get { return _cDescripcion; }
            set { _cDescripcion = value; this.ewLabelDescripcion.Text = _cDescripcion; }
        }
        private string _cDescripcionLarga = "";
        public string _DescripcionLarga
        {
            get { return _cDescripcionLarga; }
            set { _cDescripcionLarga = value; }
        }

        /// <summary>
        /// Designer positions captured by the constructor; _SetBarra builds every layout from
        /// these, not from the current locations, which it may have moved.
        /// </summary>
        private int _nInitialHeigh;
        private Point _nLocationText;
        private Point _nLocationImg;
        private bool _lPrimerPaso;
        public bool _PrimerPaso
        {
            get { return _lPrimerPaso; }
            set 
            {
                _lPrimerPaso = value;
                _SetBarra();
            }
        }
        public PasoWizard()
        {
            InitializeComponent();
            this._nInitialHeigh = this.Height;
            this._nLocationText = this.ewLabelDescripcion.Location;
            this._nLocationImg = this.ewpbEstado.Location;
            this.ewLabelDescripcion.Text = this._Descripcion;
            this.ewpbBarra.Image = Resources.WizardBarra;
            this._SetImage();
            this._SetBarra();
        }

        /// <summary>
        /// Layout reads the label's height at call time, so a description set after _PrimerPaso can
        /// leave the label where the earlier text put it. First step: height 35, label at y 8, icon
        /// at y 2, bar hidden. Other steps: height 55 and icon at its designer spot. The label goes
        /// there too, unless it is taller than 30 pixels, in which case it moves to y 40.
        /// </summary>
        private void _SetBarra()
        {
            this.ewpbBarra.Visible = !this._lPrimerPaso;

            if (this._lPrimerPaso)
            {
                this.Size = new Size(this.Width, 35);
                this.ewLabelDescripcion.Location = new Point(this._nLocationText.X, 8);
                this.ewpbEstado.Location = new Point(this._nLocationImg.X, 2);
                return;
            }
            this.Size = new Size(this.Width, 55);
            if (this.ewLabelDescripcion.Size.Height > 30)
            {
                this.ewLabelDescripcion.Location = new Point(this._nLocationText.X, 40);
            }
            else
            {
                this.ewLabelDescripcion.Location = this._nLocationText;
            }
            this.ewpbEstado.Location = this._nLocationImg;
        }
        private Estado _oEstado;
        public Estado _Estado 
        {
            get { return this._oEstado;}
            set 
            { 
                this._oEstado = value;
                this._SetImage();
            }
        }
        private void _SetImage()
        {
            Image oImg;
            switch (this._Estado)
            {
                case Estado.Trabajando:
                    {
                        oImg = Resources.WizardTrabajando;
                        break;
                    }
                case Estado.Terminado:
                    {
                        oImg = Resources.WizardTerminado;
                        break;
                    }
                case Estado.Error:
                    {
                        oImg = Resources.WizardError;
                        break;
                    }
                default:
                    {
                        oImg = Resources.WizardPendiente;
                        break;
                    }
            }
            // Pending uses an 18-pixel bar, and every other state uses 15.
            ewpbBarra.Height = this._Estado == Estado.Pendiente ? 18 : 15;
            this.ewpbEstado.Image = oImg;
        }
    }
}
