/*
 * Guards the supported-withholding entry form when certified invoicing is on. _Init stores the
 * form both in its own field and in the parent's _oFormIva, then hooks Accept and, if present,
 * Delete. Delete and Accept are first checked by inherited account and modification rules, whose
 * returned message is shown when they cancel. Accept then falls through to a series check on the
 * bound entry line's invoice, and its result replaces tlCancel. A new entry gets the non-certified
 * letter up front, so the series check normally passes without user edits.
 */
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public class frmAsientosRetencionSoportadaFactuCert : frmAsientosIvaFactuCert
    {
        #region Variables y Propiedades

        // Clase original: brinoria.contabilidad.frmAsientosRetencionSoportada
        private frmAsientosRetencionSoportada _oFormMiClase;
        #endregion

        #region Constructors

        public frmAsientosRetencionSoportadaFactuCert(brinoria.interficies.IFormBase _toFormBase) : base(_toFormBase) { }
        #endregion

        #region Métodos Públicos

        public override void _Init()
        {
            _oFormMiClase = (frmAsientosRetencionSoportada)_oForm;
            _oFormIva = _oFormMiClase;
            // Subscribimos eventos
            SubscripcionEventosInvalidate();
            // Ponemos la letra no certificada en el control de la factura
            if (FACTUCERT._FactuCertConfig._Activar && FACTUCERT._FactuCertConfig._No_cert)
            {
                // txtFactura
                dynamic txtFactura = _oFormMiClase._FindControl("txtFactura");
                // The letter is set only while the invoice number is blank, so an existing entry
                // keeps its own letter.
                if (txtFactura != null && string.IsNullOrWhiteSpace(txtFactura._Numero))
                {
                    txtFactura._Letra = FACTUCERT._FactuCertConfig._Letra_Nc;
                }

            }
        }
        #endregion

        #region Métodos Privados
        private void SubscripcionEventosInvalidate()
        {
            _oFormMiClase._Aceptar.OnClickInvalidate += new ewbutton.OnClickInvalidate_Handler(ButtonAceptar_OnClickInvalidate);
            // The Delete button is optional; without it only Accept is guarded.
            brinoria.objetos.ewbutton btBorrar = (brinoria.objetos.ewbutton)_FindControl("btBorrar");
            if (btBorrar != null)
            {
                btBorrar.OnClickInvalidate += new ewbutton.OnClickInvalidate_Handler(ButtonBorrar_OnClickInvalidate);
            }
        }

        private void ButtonBorrar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            string lsMessage = string.Empty;
            // If _PermitirModificarAsientoLinea returns false, _CheckCuentaPermitida is never
            // called and lsMessage stays empty, so nothing is cancelled.
            if (_PermitirModificarAsientoLinea() && _CheckCuentaPermitida(out lsMessage))
            {
                FUNCTIONS._MessageBox(lsMessage, _oFormMiClase.Text);
                tlCancel = true;
                return;
            }
        }

        private void ButtonAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            string lsMessage = string.Empty;
            // Es un borrado o una modificación de un asiento sin IVA repercutido
            if ((_PermitirModificarAsientoLinea() && _CheckCuentaPermitida(out lsMessage) && _DatosRetencionModificados()))
            {
                FUNCTIONS._MessageBox(lsMessage, _oFormMiClase.Text);
                tlCancel = true;
                return;
            }
            // Es una modificación o Alta de factura
            tlCancel = !_SerieValida();
        }

        private bool _SerieValida()
        {
            var blValido = true;

            // Unlike the predefined-entry form, this rejects every accept when non-certified
            // invoices are disabled, whether or not invoice data is present.
            if (!FACTUCERT._FactuCertConfig._No_cert)
            {
                FUNCTIONS._MessageBox("Tiene activado la Facturación Certificada. Para poder crear facturas en contabilidad deberá activar la opción 'Permitir crear facturas/tickets no certificados' de configuración del Add-on Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                blValido &= false;
            }
            else
            {
                // La serie de la factura siempre será N o NC (nunca Z)  (si es ticket se envían en agrupados)
                var fac = _oFormMiClase._AsientoLineaBind != null ? _oFormMiClase._AsientoLineaBind._Factura.Length > 1 ? _oFormMiClase._AsientoLineaBind._Factura.Substring(0, 2) : "" : "";
                // A series that is non-certified, or listed among third-party certified series not
                // sent, is accepted; any other non-blank series is rejected.
                if (!string.IsNullOrWhiteSpace(fac) && !FACTUCERT.SerieNoCertificada(fac) && !FACTUCERT._SeriesCertificadasTercerosNoEnviada.Contains(fac.Trim()))
                {
                    FUNCTIONS._MessageBox("Tiene activado la Facturación Certificada. Las facturas introducidas directamente desde Contabilidad no se Certifican y envían, la serie debe ser No certificable/certificable por otro software. Utilice el módulo de ventas si necesita que sean certificadas.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    blValido &= false;
                }
            }

            return blValido;
        }


        #endregion
    }
}
