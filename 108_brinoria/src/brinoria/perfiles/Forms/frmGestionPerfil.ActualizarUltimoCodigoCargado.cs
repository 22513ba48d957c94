/*
 * Stores in UltimoCodigoDocumento a key for the loaded document, shaped by its general type and
 * document type.
 */
using brinoria.@global;
using brinoria.formul;
using brinoria.docsven;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        public void ActualizarUltimoCodigoCargado()
        {
            // With no document or a blank number, nothing is assigned and UltimoCodigoDocumento
            // keeps its previous value.
            if (_Documento != null && !string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                if (_Documento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas)
                {
                    if (_Documento._TipoDocumento == eTipoDocumento.FacturaVenta)
                    {
                        UltimoCodigoDocumento = (string)(_Documento._Cabecera._Factura);
                        return;
                    }
                    // Other sales documents join letter and number with a pipe, e.g. letter A and
                    // number 15 give "A|15".
                    UltimoCodigoDocumento = (string)(_Documento._Letra + "|" + _Documento._Numero);
                    return;
                }
                if ((_Documento._TipoDocumento == eTipoDocumento.FacturaCompra) || (_Documento._TipoDocumento == eTipoDocumento.AlbaranCompra))
                {
                    // Purchase invoices and delivery notes key on supplier, then number.
                    UltimoCodigoDocumento = (string)(_Documento._Cabecera._Proveedor + "|" + _Documento._Numero);
                    return;
                }

                // Any remaining type stores just the number.
                UltimoCodigoDocumento = (string)(_Documento._Numero);
            }
            // FIN DE ACTUALIZACIONES PARA EL ULTIMO CODIGO CARGADO
        }


    }
}
