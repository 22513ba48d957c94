/*
 * Enforces the draft-number format of certified series in the invoice-number dialog. For a series
 * that FACTUCERT.SerieNoCertificada does not report as non-certified, the Aceptar button's
 * invalidate check rejects numbers longer than 7 characters after trimming. Its before-click
 * handler left-pads the number to 7 characters and appends "B".
 */
using brinoria.docsven.UserControls;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.interficies;
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.botones;

namespace gardenix.factucert.Visual.Forms
{
    public class frmNumeroFacturaFactuCert : frmBaseFactuCert
    {
        protected frmNumeroFactura _oFormMiClase;
        protected btDocAceptar _btDocAceptar;
        protected string _letra;
        protected txtFacturaDoc txtFactura;

        //Constructor
        public frmNumeroFacturaFactuCert(IFormBase _toFormBase) : base(_toFormBase) { }

        public override void _Init()
        {
            _oFormMiClase = (frmNumeroFactura)_oForm;

            this.txtFactura = (txtFacturaDoc)this._oFormMiClase._FindControl("txtFactura");

            SubscripcionEventosInvalidate();
            this._oFormMiClase._Aceptar.OnClickBefore += new EventHandler(this.EventoAceptar_OnClickBefore);
        }

        #region METODOS

        private void SubscripcionEventosInvalidate()
        {
            this._oFormMiClase._Aceptar.OnClickInvalidate += new brinoria.objetos.ewbutton.OnClickInvalidate_Handler(this.ButtonAceptar_OnClickInvalidate);
        }

        private void ButtonAceptar_OnClickInvalidate(brinoria.objetos.ewbutton toButton, ref bool tlCancel)
        {
            // Setting tlCancel to true stops the Aceptar action.
            tlCancel = !this._LongitudValida();
        }

        private void EventoAceptar_OnClickBefore(object sender, EventArgs e)
        {
            // A blank number is left as typed.
            if (String.IsNullOrWhiteSpace(txtFactura._Numero))
                return;

            if (!FACTUCERT.SerieNoCertificada(txtFactura._Letra))
            {
                // A number already ending in B is not changed, so the suffix is added only once;
                // for example "123" becomes four spaces plus "123B", eight characters in all.
                if (this.txtFactura._Numero.Substring(this.txtFactura._Numero.Length - 1) != "B")
                    this.txtFactura._Numero = this.txtFactura._Numero.PadLeft(7) + "B";

            }
        }

        private bool _LongitudValida()
        {
            var tlValida = true;

            if (!FACTUCERT.SerieNoCertificada(this.txtFactura._Letra))
            {           
                    // The trimmed length is counted, so surrounding spaces do not count against
                    // the limit; on failure a warning is shown and focus returns to the number
                    // field.
                    if (this.txtFactura._Numero.Trim().Length > 7)
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("Al ser una factura borrador no puede introducir un número con más de 7 dígitos"
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                        this.txtFactura.Focus();
                        tlValida = false;
                    }
            }
            return tlValida;
        }

        #endregion
    }
}
