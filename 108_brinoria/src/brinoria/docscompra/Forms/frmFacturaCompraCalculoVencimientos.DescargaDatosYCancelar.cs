/*
 * Loads the purchase invoice's data into the due-date dialog, copies a typed invoice number onto
 * the document on cancel, and sets the currency control's exchange rate. When the document has no
 * number but the form does, the rate comes from a delivery note. Otherwise it comes from a linked
 * delivery note or from the document itself.
 */
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.@global;
using brinoria.docscompra.UserControls;

namespace brinoria.docscompra.Forms
{
    public partial class frmFacturaCompraCalculoVencimientos : FormDialog
    {
        #region "Descargar Datos"

        /// <summary>
        /// Descarga los datos de la factura seleccionada de proveedor
        /// </summary>
        private void DescargarDatosFacturaCompra()
        {
            // Error text and return code are reset before loading, so values from an earlier
            // attempt do not remain.
            _oDocumento._Mensaje_Error = string.Empty;
            _Retorno = 0;


            _oDocumento._DescargarDatos();

            // Assigned after the load, so the header ends up with the form's supplier.
            _oDocumento._Cabecera._Proveedor = _cProveedor;
        }

        #endregion

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            //Guardamos el Numero de la factura
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factucom")) && !string.IsNullOrWhiteSpace(txtNumFacCompra._Factura))
            {
                // Happens only when the global wl_factucom flag is true and a number was typed;
                // otherwise the document number is left as it was.
                _oDocumento._Numero = txtNumFacCompra._Factura;
            }
        }

        /// <summary>
        /// Actualiza la cotizacion de la divisa del documento
        /// </summary>
        private void CotizacionDocumento()
        {
            // Single-currency documents keep their current rate.
            if(!_Documento._Multidivisa)
                return;

            // The previous rate is kept so the control is refreshed only if the rate changed.
            decimal nCambioTemp = divisaDocumentos._Cambio;
            if (string.IsNullOrWhiteSpace(_oDocumento._Numero) && !string.IsNullOrWhiteSpace(_Numero))
            {
                using (ewDocCompraALBARAN oAlbaran = new ewDocCompraALBARAN())
                {
                    // The delivery note is looked up by the document's company, the form's number
                    // and the document's supplier.
                    oAlbaran._Load(_Documento._Empresa, _Numero, _Documento._Cabecera._Proveedor);
                    divisaDocumentos._Cambio = oAlbaran._Cabecera._Cambio;
                }
            }
            else
            {
                //Inicializamos con la cotizacion de la factura
                List<AlbaranCompraFactura> oLineasTemp =  ((ewDocCompraFACTURA)_oDocumento)._AlbaranesCompraFactura.Where(lin => (lin._Cambio != _oDocumento._Cabecera._Cambio)).ToList();
                // With a header rate of 1.10 and linked notes at 1.10 and 1.08, the control gets
                // 1.08; if every note matches the header, the document's own rate is used.
                if (oLineasTemp != null && oLineasTemp.Count > 0)
                    divisaDocumentos._Cambio = oLineasTemp[0]._Cambio;
                else
                    divisaDocumentos._Cambio = ((IDivisaOperable)_oDocumento)._Cambio;
            }

            //Refrescamos el control de divisa si ha cambiado la cotizacion
            if (nCambioTemp != divisaDocumentos._Cambio)
                divisaDocumentos._Refresh();
        }
    }
}
