/*
 * Opens the document behind a grid row and works out which currency a source document uses.
 * NavegarDocumento turns the row's bound data into a LineaCabeceraId. GetNewInstanciaDocumento
 * then creates an order, quote or deposit object according to TipoDeDocumentoCapturable, and
 * CargarDocumento loads it by company, document and letter before it is shown. The currency
 * helpers read _DocumentoOrigen and use the global currency when it is null.
 */
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
using System;
using System.Data;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDocumentosPorCliente : FormSalirClienteArticulo
    {
        /// <summary>
        /// When null, DivisaDocumento returns the global currency code and
        /// TrabajarTraspasoConDivisa returns false.
        /// </summary>
        public dynamic _DocumentoOrigen;

        /// <summary>
        /// Linear scan that returns the first line whose _Linea equals numero, or null when no line
        /// matches.
        /// </summary>
        private dynamic ObtenerLinea(dynamic documento, int numero)
        {
            foreach (var linea in documento._Lineas)
            {
                if (linea._Linea == numero)
                {
                    return linea;
                }
            }
            return null;
        }

        private string DivisaDocumento()
        {
            if (_DocumentoOrigen != null)
            {
                return _DocumentoOrigen._Cabecera._Divisa;
            }
            return EW_GLOBAL._Moneda._Codigo;
        }

        private bool TrabajarTraspasoConDivisa()
        {
            if (_DocumentoOrigen == null)
            {
                return false;
            }
            // Only Compras documents read the purchase setting; every other general type reads the
            // sales one. If the setting is false the result is false whatever the currency.
            if (Convert.ToBoolean(
                    EW_GLOBAL._GetVariable(
                        _DocumentoOrigen._TipoDocumentoGeneral != eTipoDocumentoGeneral.Compras
                            ? "wl_divisaventa"
                            : "wl_divisacompra", false)))
            {
                string divisaDocumento = DivisaDocumento();
                // For example, with the setting on, a document currency that differs from the
                // global code gives true.
                return divisaDocumento != EW_GLOBAL._Moneda._Codigo;
            }
            return false;
        }

        /// <summary>
        /// Both overloads pass the same three values to _Load and differ only in the identifier
        /// type they read.
        /// </summary>
        private dynamic CargarDocumento(LineaDetalleId lineaDetalle)
        {
            dynamic doc = GetNewInstanciaDocumento();
            doc._Load(lineaDetalle.GetEmpresa(), lineaDetalle.GetDocumento(), lineaDetalle.GetLetra());
            return doc;
        }

        private dynamic CargarDocumento(LineaCabeceraId linea)
        {
            dynamic doc = GetNewInstanciaDocumento();
            doc._Load(linea.GetEmpresa(), linea.GetDocumento(), linea.GetLetra());
            return doc;
        }

        private dynamic GetNewInstanciaDocumento()
        {
            // Any other type throws NotSupportedException, which propagates out of CargarDocumento
            // and NavegarDocumento.
            switch (TipoDeDocumentoCapturable)
            {
                case docsven.eTipoDocumento.PedidoVenta:
                    return new docsven.obveVanPED();
                case docsven.eTipoDocumento.PresupuestoVenta:
                    return new docsven.obveVanPRESUP();
                case docsven.eTipoDocumento.DepositoVenta:
                    return new docsven.obveVanDEPOSITO();
                default:
                    throw new NotSupportedException("Tipo de líneas a capturar no soportadas");
            }
        }

        private void NavegarDocumento(int index)
        {
            // A negative index such as -1 is ignored here, because Rows[index] would throw.
            if (index < 0)
            {
                return;
            }
            // The row must be bound to a DataRowView, otherwise the cast throws.
            LineaCabeceraId linea =
                new LineaCabeceraId(((DataRowView)ewgridDatos.Rows[index].DataBoundItem).Row);
            dynamic documento = CargarDocumento(linea);
            documento._Show();
        }
    }
}
