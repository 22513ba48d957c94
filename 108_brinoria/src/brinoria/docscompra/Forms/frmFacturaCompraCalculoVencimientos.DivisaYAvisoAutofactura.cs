using System;
using System.Windows.Forms;

namespace brinoria.docscompra.Forms
{
    public partial class frmFacturaCompraCalculoVencimientos : brinoria.formul.Forms.FormDialog
    {
        #region Metodos Divisa
        private void divisaInicializarControles()
        {
            // en este caso interesa poder facturar en cualquier divisa el documento: tenemos que simular que la divisa del documento esta a cambio oficial
            // para que la factura no isuponga un objeto importación
            _DocumentoVirtual._Cabecera._Clonar(_Documento._Cabecera);
            // The divisa control works on the virtual copy whose header was just cloned from the
            // real document, so changes made through it don't touch _Documento's header.
            divisaDocumentos._Documento = _DocumentoVirtual;

            divisaDocumentos._Cambio = _Documento._Cambio;
            // The latest rate on the invoice date is passed as the comparison value, so it must be
            // taken after ewFechaFactura holds the chosen date.
            divisaDocumentos._CotizacionAComparar = brinoria.ewbase.Divisa._Ultima_Cotizacion(_Documento._Divisa, ewFechaFactura.Value);
            divisaDocumentos._Refresh();
        }
        #endregion
        #region Metodo frmFacturaCompraCalculoVencimientos._MetodoAux
        /// <summary>
        /// True only when the user answers Yes; any other result counts as declining.
        /// </summary>
        private bool avisoAutoFactura()
        {
            return _MessageBox("Se creará una autofactura y se modificará el número de la factura de compra con la serie y contador de la autofactura." + Environment.NewLine + Environment.NewLine + "¿Desea continuar?", "Creación de autofactura", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                   DialogResult.Yes;
        }
        #endregion
    }
}
