/*
 * Defines a button labelled "Datos" whose balloon tooltip describes it as showing an invoice's
 * certification data. The tooltip is created only outside design mode and is released and cleared
 * when the button is disposed.
 */
using System.Windows.Forms;
using brinoria.objetos;
using System.Drawing;
using System.ComponentModel;
using gardenix.factucert.Visual.Forms;
using gardenix.factucert.Negocio.Clases;

namespace gardenix.factucert.Visual.UserControls
{
    public class btDatosCertificacionFacturaAnulada : ewbutton
    {
        private ToolTip _oToolTip;
        private System.ComponentModel.IContainer components = null;

        public btDatosCertificacionFacturaAnulada()
        {
            InitializeComponent();
            // The tooltip is built only at run time, so the designer never creates one.
            if (!DesignMode)
                ConstructorPrivado();
        }
        
        private void ConstructorPrivado()
        {
            _oToolTip = new ToolTip();
            _oToolTip.IsBalloon = true;
            _oToolTip.SetToolTip(this, "Datos de certificación de la factura");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting the field to null after disposing it stops a second Dispose call from
                // touching the tooltip again.
                if (_oToolTip != null)
                {
                    _oToolTip?.Dispose();
                    _oToolTip = null;
                }
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the underline colours for hover and selection, places the image at the top and the
        /// text at the bottom, and sets the caption.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // _PropiedadesDeEstilos
            // 
            this._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            // 
            // btDatosCertificacionFacturaAnulada
            // 
            this.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Text = "Datos";
            this.Name = "btDatosCertificacionFacturaAnulada";
            this.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ResumeLayout(false);

        }
    }
}
