/*
 * Loads purchase documents chosen in the form's grid and works out which currency they use.
 * GetNewInstanciaDocumento picks the document class from the capturable type, and both
 * CargarDocumento overloads fill it through _Load with the company, document and supplier taken
 * from a row id. NavegarDocumento then shows that document. The currency helpers compare the
 * origin document's currency with the global one.
 */
using System;

namespace brinoria.docscompra.Forms
{
    public partial class frmDocumentosPorProveedor : brinoria.formul.Forms.FormSalirProveedorArticulo
    {

        private object ObtenerLinea(dynamic documento, int numero) // As ewLineaDoc
        {
            foreach (dynamic linea in documento._Lineas)
            {
                // Returns the first line whose number matches, or null when none does.
                if (linea._Linea == numero) return linea;
            }
            return null;
        }

        // Recupera la divisa de la cabecera o de la empresa
        private string DivisaDocumento()
        {
            if (this._DocumentoOrigen != null)
            {
                return this._DocumentoOrigen._Cabecera._Divisa;
            }
            else
            {
                // With no origin document, the global currency code is used.
                return ((brinoria.ewbase.Divisa)(brinoria.@global.EW_GLOBAL._Moneda))._Codigo;
            }
        }
        private bool TrabajarTraspasoConDivisa()
        {
            // Without an origin document there is no currency transfer.
            if (this._DocumentoOrigen == null) return false;
            // Reads one of two global variables, picked by whether the origin's general type is
            // Compras, with false as the default.
            if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable((this._DocumentoOrigen._TipoDocumentoGeneral != brinoria.@global.eTipoDocumentoGeneral.Compras ? "wl_divisaventa" : "wl_divisacompra"), (Convert.ToDouble(0) != 0))))
            return (DivisaDocumento() != ((brinoria.ewbase.Divisa)(brinoria.@global.EW_GLOBAL._Moneda))._Codigo);
            return false;
        }
        private dynamic CargarDocumento(frmDocumentosPorProveedor.LineaDetalleId linea)
        {
            dynamic documento = this.GetNewInstanciaDocumento();
            documento._Load(linea.GetEmpresa(), linea.GetDocumento(), linea.GetProveedor());
            return documento;
        }
        private dynamic CargarDocumento(frmDocumentosPorProveedor.LineaCabeceraId linea)
        {
            dynamic documento = this.GetNewInstanciaDocumento();
            documento._Load(linea.GetEmpresa(), linea.GetDocumento(), linea.GetProveedor());
            return documento;
        }

        private object GetNewInstanciaDocumento()
        {
            object documento;
            switch (this.TipoDeDocumentoCapturable)
            {
                case brinoria.docsven.eTipoDocumento.PedidoCompra:
                    documento = new brinoria.docscompra.ewDocCompraPEDIDO();
                    break;
                case brinoria.docsven.eTipoDocumento.PropuestaCompra:
                    documento = new brinoria.docscompra.ewDocCompraPROPUESTA();
                    break;
                case brinoria.docsven.eTipoDocumento.DepositoCompra:
                    documento = new brinoria.docscompra.ewDocCompraDEPOSITO();
                    break;
                // Any other type throws, so both CargarDocumento overloads fail for it.
                default:
                    throw new System.NotSupportedException("Tipo de líneas a capturar no soportadas");
            }
            return documento;
        }

        private void NavegarDocumento(int index)
        {
            // A negative index means no row is selected, so nothing opens.
            if (index < 0) return;

            // The bound row is read as a header id to load the whole document.
            var linea = new LineaCabeceraId(((System.Data.DataRowView)ewgridDatos.Rows[index].DataBoundItem).Row);
            this.CargarDocumento(linea)._Show();
        }

    }
}
