/*
 * Fills the form's destination delivery note header from the first selected document. The source
 * is loaded, a new destination is created when the current one has no number, and the source's
 * transfer configuration decides which of operator, site, payment method and warehouse are copied.
 * Existing operator and warehouse values survive unless the destination was just created, with
 * global defaults used when the source is blank.
 */
using brinoria.@global;
using brinoria.docsven;
using brinoria.formul.Forms;
using System;

namespace brinoria.docscompra.Forms
{
    public partial class frmDocumentosPorProveedor : FormSalirProveedorArticulo
    {
        private bool EstablecerDatosDestinoDesdePrimerElemento(LineaDetalleId primerDocumento)
        {
            bool documentoCreadoManualmente = false;

            if (_DocumentoOrigen == null)
            {
                // A missing destination starts as an empty delivery note so its number and header
                // can be read below.
                _DocumentoOrigen = new ewDocCompraALBARAN();
            }

            var documentoOrigen = CargarDocumento(primerDocumento);

            // Si en el albarán origen no hubiera numero creamos un albarán nuevo
            if (string.IsNullOrWhiteSpace(_DocumentoOrigen._Numero))
            {
                CrearDocumento(documentoOrigen);

                // Marks the header as fresh, so any operator and warehouse values it holds are
                // ignored and replaced from the source.
                documentoCreadoManualmente = true;
            }

            // Flags from the source's configuration for transfers to a delivery note decide which
            // header fields follow.
            ConfiguradorTraspasoAlbaran configTraspaso = documentoOrigen._Obtener_Config_Traspaso_DocDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran);

            _DocumentoOrigen._Cabecera._Proveedor = documentoOrigen._Cabecera._Proveedor;

            if (configTraspaso._Control_Operario)
            {
                // Example: an existing destination with an operator keeps it, while a new one
                // takes the source's operator, or the global operator variable if that is blank.
                string operarioActual = (documentoCreadoManualmente) ? "" : _DocumentoOrigen._Cabecera._Operario;
                if (string.IsNullOrWhiteSpace(operarioActual))
                {
                    string operario = documentoOrigen._Cabecera._Operario;
                    if (string.IsNullOrWhiteSpace(operario))
                    {
                        operario = Convert.ToString(EW_GLOBAL._GetVariable("wc_OperarioTPV"));
                    }

                    _DocumentoOrigen._Cabecera._Operario = operario;
                }
            }

            if (configTraspaso._Control_Obra)
            {
                _DocumentoOrigen._Cabecera._Obra = documentoOrigen._Cabecera._Obra;
            }

            if (configTraspaso._Control_FormaPago)
            {
                string formaPago = documentoOrigen._Cabecera._FormaPago;
                if (string.IsNullOrWhiteSpace(formaPago))
                {
                    // A blank payment method falls back to the supplier's default, and unlike
                    // operator and warehouse any existing destination value is overwritten.
                    formaPago = ((ewDocCompraALBARAN)_DocumentoOrigen)._Cabecera._oProv._FormaPago;
                }

                _DocumentoOrigen._Cabecera._FormaPago = formaPago;
            }

            if (configTraspaso._Control_Almacen)
            {
                string almacenActual = (documentoCreadoManualmente) ? "" : _DocumentoOrigen._Cabecera._Almacen;
                if (string.IsNullOrWhiteSpace(almacenActual))
                {
                    string almacen = documentoOrigen._Cabecera._Almacen;
                    if (string.IsNullOrWhiteSpace(almacen))
                    {
                        almacen = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
                    }

                    _DocumentoOrigen._Cabecera._Almacen = almacen;
                }
            }
            // The only return yields true, so the result never signals failure.
            return true;
        }
    }
}
