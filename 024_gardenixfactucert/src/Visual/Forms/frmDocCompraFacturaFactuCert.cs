/*
 * Rewrites the text of message boxes from a purchase-invoice form before they are shown. The
 * constructor hooks the form's onMessageBoxBefore event, but only when the configured territory is
 * 3. The handler gets a replacement text from CambiarMensaje. It applies that text only when the
 * invoice carries this add-on's extension with a status other than Pendiente.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CallaBex.S50.Modelos.Clases;
using gardenix.factucert.Negocio.Documentos;

namespace gardenix.factucert.Visual.Forms
{
    public class frmDocCompraFacturaFactuCert : frmBaseFactuCert
    {
        private brinoria.docscompra.Forms.frmDocCompraFactura _oFormFact;
        /// <summary>
        /// Read from the add-on configuration when the instance is created, and inserted twice into
        /// the deletion warning built by CambiarMensaje.
        /// </summary>
        private string _Modelo = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Modelo;

        public frmDocCompraFacturaFactuCert(brinoria.interficies.IFormBase toFormBase) : base(toFormBase) 
        {
            // Outside territory 3, no handler is attached and _oFormFact stays null, so the form's
            // messages pass through unchanged.
            if (FACTUCERT._FactuCertConfig._Territorio == 3)
            {
                _oFormFact = (brinoria.docscompra.Forms.frmDocCompraFactura)toFormBase;
                ((brinoria.formul.FormBase)toFormBase).onMessageBoxBefore += new brinoria.formul.FormBase.onMessageBoxBefore_Handler(frmDocCompraFactura_onMessageBoxBefore);
            }
        }
        public override void _Init()
        {
            
        }
        private void frmDocCompraFactura_onMessageBoxBefore(ref brinoria.formul.MessageBoxParam toParam)
        {
            brinoria.docscompra.ewDocCompraFACTURA loDoc;
            string lcMensaje = string.Empty;
            // The replacement is computed first, but toParam changes only after every document
            // check below passes.
            if (this.CambiarMensaje(toParam, ref lcMensaje))
            {
                if (this._oFormFact._Documento is brinoria.docscompra.ewDocCompraFACTURA)
                {
                    loDoc = (brinoria.docscompra.ewDocCompraFACTURA)this._oFormFact._Documento;
                    if (loDoc._Addons.ContainsKey(FACTUCERT._NombreAddOn))
                    {
                        if (loDoc._Addons[FACTUCERT._NombreAddOn] is ExtensionFacturaCompra)
                        {
                            if (((ExtensionFacturaCompra)loDoc._Addons[FACTUCERT._NombreAddOn])._ModEstado != EstadoAEATModelos.Pendiente)
                            {
                                toParam._Mensaje = lcMensaje;
                            }
                        }
                    }
                }
            }
            
        }
        private bool CambiarMensaje(brinoria.formul.MessageBoxParam toParam, ref string tcMensaje)
        {
            tcMensaje = string.Empty;
            // With the company's SII flag on, only the message about an invoice sent to the AEAT
            // changes: its "SII." wording is extended to also mention model 240.
            if (brinoria.@global.EW_GLOBAL._Empresa._SII && Regex.IsMatch(toParam._Mensaje, @"La factura .* está enviada a la AEAT, .*"))
            {
                tcMensaje = toParam._Mensaje.Replace("SII.", "SII y también en el modelo 240.");
                return true;
            }
            // With the flag off, the deletion prompts get a warning naming _Modelo, then two line
            // breaks, then the original message.
            if (!brinoria.@global.EW_GLOBAL._Empresa._SII && (Regex.IsMatch(toParam._Mensaje, @"RECUERDE: Se borrará el asiento de compra y.*" ) || Regex.IsMatch(toParam._Mensaje, @"Se eliminará el asiento, el*")))
            {
                tcMensaje = "Esta factura se ha enviado en el modelo " + _Modelo + ", si la elimina recuerde informar de la baja pertinente desde la pantalla del modelo " + _Modelo + ". " + Environment.NewLine + Environment.NewLine + toParam._Mensaje;
                return true;
            }
            return false;
        }
    }
}
