/*
 * Fills the destination document kept in _DocumentoOrigen from the first selected source document.
 * It loads the source, rejects it if it belongs to a future client, and creates the destination if
 * the destination has no number yet. It then copies the client, plus the operator, work, payment
 * method, seller and warehouse fields that the albaran transfer configuration enables, into the
 * destination header. On failure it returns false and puts the reason in the out message.
 */
using brinoria.@global;
using brinoria.docsven;
using brinoria.formul.Forms;
using System;
using System.Windows.Forms;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDocumentosPorCliente : FormSalirClienteArticulo
    {
        #region ==================================   Functions   ========================
        /// <summary>
        /// Returns true once the destination header is filled. When it returns false, mensajeError
        /// holds the text to show.
        /// </summary>
        private bool EstablecerDatosDestinoDesdePrimerElemento(LineaDetalleId primerDocumento, out string mensajeError)
        {
            mensajeError = string.Empty;
            bool esOtroCliente = false;

            if (_DocumentoOrigen == null)
            {
                _DocumentoOrigen = new obveVanTPV();
            }

            dynamic docOrigen = CargarDocumento(primerDocumento);
            if (ElDocumentoEsDeFuturoCliente(docOrigen))
            {
                mensajeError = ERROR_FUTURO_CLIENTE;
                return false;
            }

            // An empty number means the destination does not exist yet. CrearDocumento builds it
            // from the source, and esOtroCliente marks it as new, so the later blocks ignore the
            // destination's own operator, seller and warehouse values.
            if (string.IsNullOrWhiteSpace(_DocumentoOrigen._Numero))
            {
                CrearDocumento(docOrigen);
                esOtroCliente = true;
            }

            ConfiguradorTraspasoAlbaran config = docOrigen._Obtener_Config_Traspaso_DocDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran);

            _DocumentoOrigen._Cabecera._Cliente = docOrigen._Cabecera._Cliente;
            string codCliDocOrigen = docOrigen._Cabecera._Cliente;
            string codCliDocDestino = _DocumentoOrigen._Cabecera._Cliente;

            if (codCliDocOrigen.CompareTo(codCliDocDestino) != 0)
            {
                mensajeError = string.IsNullOrWhiteSpace(_DocumentoOrigen._Mensaje_Error) ? "No se ha podido crear el documento destino." : (string)_DocumentoOrigen._Mensaje_Error;
                return false;
            }

            // The operator is chosen in this order: the destination's existing value (only when it
            // was not just created), then the source header, then the global variable. The header
            // is written only when that first value is empty.
            if (config._Control_Operario)
            {
                string operarioDoc = !esOtroCliente ? _DocumentoOrigen._Cabecera._Operario : "";
                if (string.IsNullOrWhiteSpace(operarioDoc))
                {
                    operarioDoc = docOrigen._Cabecera._Operario;
                    if (string.IsNullOrWhiteSpace(operarioDoc))
                    {
                        operarioDoc = Convert.ToString(EW_GLOBAL._GetVariable("wc_OperarioTPV"));
                    }
                    _DocumentoOrigen._Cabecera._Operario = operarioDoc;
                }
            }

            if (config._Control_Obra)
            {
                // The work value is copied whenever this control is on, and it overwrites any work
                // value the destination already had.
                _DocumentoOrigen._Cabecera._Obra = docOrigen._Cabecera._Obra;
            }

            if (config._Control_FormaPago)
            {
                string formaPagoCab = docOrigen._Cabecera._FormaPago;
                if (string.IsNullOrWhiteSpace(formaPagoCab))
                {
                    // An empty source payment method falls back to the default of the
                    // destination's client.
                    formaPagoCab = ((obveVanTPV)_DocumentoOrigen)._Cabecera._oCliente._FormaPago;
                }
                _DocumentoOrigen._Cabecera._FormaPago = formaPagoCab;
            }

            if (config._Control_Vendedor)
            {
                // Unlike the operator and the warehouse, the seller has no global fallback, so an
                // empty source seller leaves the header blank.
                string vendedorDoc = !esOtroCliente ? _DocumentoOrigen._Cabecera._Vendedor : "";
                if (string.IsNullOrWhiteSpace(vendedorDoc))
                {
                    vendedorDoc = docOrigen._Cabecera._Vendedor;
                    _DocumentoOrigen._Cabecera._Vendedor = vendedorDoc;
                }
            }

            if (config._Control_Almacen)
            {
                // The warehouse uses the same fallback chain as the operator, ending with the
                // global warehouse variable.
                string almacenDoc = !esOtroCliente ? _DocumentoOrigen._Cabecera._Almacen : "";
                if (string.IsNullOrWhiteSpace(almacenDoc))
                {
                    almacenDoc = docOrigen._Cabecera._Almacen;
                    if (string.IsNullOrWhiteSpace(almacenDoc))
                    {
                        almacenDoc = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
                    }
                    _DocumentoOrigen._Cabecera._Almacen = almacenDoc;
                }
            }

            return true;
        }
        #endregion
    }
}
