/*
 * Applies certified-invoicing rules to an accounting form that duplicates a sales entry. _Init
 * casts the wrapped form and wires the handlers. The accept button's invalidate event runs
 * _SerieValida and cancels the click when it fails. The form's Shown event and the txtCliPro
 * control's Validated event fill a blank invoice number with the configured non-certified letter.
 * _Init must run before any of these events fire, because every handler reads _oFormMiClase.
 */
using System;
using System.Windows.Forms;
using brinoria.reports;


namespace gardenix.factucert.Visual.Forms
{
    public class frmAsientosDuplicarVentaFactuCert : frmBaseFactuCert
    {
        private brinoria.contabilidad.frmAsientosDuplicarVenta _oFormMiClase;

        public frmAsientosDuplicarVentaFactuCert(brinoria.interficies.IFormBase _toFormBase)
            : base(_toFormBase)
        {

        }

        public override void _Init()
        {
            // An explicit cast, so a wrapped form of another type throws InvalidCastException
            // here.
            _oFormMiClase = (brinoria.contabilidad.frmAsientosDuplicarVenta)_oForm;
            SubscripcionEventosInvalidate();
        }

        private void SubscripcionEventosInvalidate()
        {
            _oFormMiClase._Aceptar.OnClickInvalidate += new brinoria.objetos.ewbutton.OnClickInvalidate_Handler(ButtonAceptar_OnClickInvalidate);
            if (_oFormMiClase != null)
            {
                _oFormMiClase.Shown += Factucert_Letra_NoCertificada;
                // The control is looked up dynamically and may be absent. When present, leaving
                // the client field reruns the letter prefill.
                dynamic oControl = _oFormMiClase._FindControl("txtCliPro");
                if (oControl != null) //otros formularios no necesitan este control
                {
                    oControl.Validated += new EventHandler(Factucert_Letra_NoCertificada);
                }
            }
        }

        private void ButtonAceptar_OnClickInvalidate(brinoria.objetos.ewbutton toButton, ref bool tlCancel)
        {
            // The click is cancelled exactly when the series is invalid.
            tlCancel = !_SerieValida(); 
        }

        private bool _SerieValida()
        {

            bool lValida = true;

            // If non-certified invoices are not allowed, the entry is rejected whatever its
            // series.
            if (!FACTUCERT._FactuCertConfig._No_cert)
            {
                brinoria.functions.FUNCTIONS._MessageBox("Tiene activado la Facturación Certificada. Para poder crear facturas en contabilidad deberá activar la opción 'Permitir crear facturas/tickets no certificados' de configuración del Add-on Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                lValida = false;
            }
            else
            {
                // The first two characters are taken as the series. For example, "AB00012" gives
                // "AB". An invoice shorter than two characters gives "", which skips the series
                // check and stays valid.
                string strletra = _oFormMiClase._AsientoDuplicar._Factura.Length > 1 ? _oFormMiClase._AsientoDuplicar._Factura.Substring(0, 2) : "";
                if (!string.IsNullOrWhiteSpace(strletra) && !FACTUCERT.SerieNoCertificada(strletra))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Tiene activado la Facturación Certificada. Las facturas introducidas directamente desde Contabilidad no se Certifican y envían, la serie debe ser No certificable/certificable por otro software. Utilice el módulo de ventas si necesita que sean certificadas.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    lValida = false;
                }
            }
            return lValida;
        }

        private void Factucert_Letra_NoCertificada(object sender, EventArgs e)
        {

            dynamic oControl = _oFormMiClase._FindControl("txtFactura");
            // This only fills the field when the number is blank and both settings are on. An
            // existing number is never overwritten.
            if (oControl != null && string.IsNullOrWhiteSpace(oControl._Numero)
               && FACTUCERT._FactuCertConfig._Activar && FACTUCERT._FactuCertConfig._No_cert)
            {
                oControl._Letra = FACTUCERT._FactuCertConfig._Letra_Nc;
                // Eight spaces still count as whitespace, so a later call reapplies the letter.
                oControl._Numero = string.Empty.PadRight(8);
            }
        }


    }
}
