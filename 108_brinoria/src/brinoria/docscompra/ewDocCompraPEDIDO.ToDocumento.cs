/*
 * Copies this purchase order into a destination purchase document and saves both. The
 * destination's header is filled first, then its lines, then amounts are recalculated and totalled
 * before it is saved. Once the destination is saved, the source is marked as fully transferred
 * when that applies and is saved too. The result is the destination's number, or an empty string
 * if any step fails.
 */
namespace brinoria.docscompra
{
    using System;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using brinoria.ewbase;
    using brinoria.images;

    public partial class ewDocCompraPEDIDO : DocsCompra.ewDocCompra<ewDocCompraCabPEDIDO, ewDocCompraLinPEDIDO, ewDocCompraPiePEDIDO>, interficies.IDocumentoMarcas
    {
        // METODOS PRIVADOS

        string To_Documento(int tnTipoDoc, DateTime tdFecha, dynamic toDocCompra, bool tlEsNuevo, string tcProveedor, string tcOperario = "", string tcObra = "", string tcAlmacen = "", string tcFormaPago = "", string tcEncargado = "", bool recalcularCambio = true, string codigoDivisa = "000", decimal cambioDivisa = 1)
        {
            // The read-only override stays on for the whole transfer; the normal end and the two
            // early returns clear it.
            _Solo_Lectura_disabled = true;

            String lcNumeroDocumentoCompra = "";
            bool lbresult = false;

            // If the header can't be filled, the destination is abandoned and the empty string
            // tells the caller nothing was transferred.
            if (!To_Documento_Cabecera_Destino(tnTipoDoc, tdFecha, toDocCompra, tlEsNuevo, tcProveedor, tcOperario, tcObra, tcAlmacen, tcFormaPago, tcEncargado))
            {
                _Solo_Lectura_disabled = false;
                toDocCompra._Abandonar_Documento();
                return "";
            }

            // Only a new destination takes the given currency and rate; an existing one keeps its
            // own.
            if (tlEsNuevo)
            {
                toDocCompra._Cabecera._TraspasoEstablecerDivisa(codigoDivisa, cambioDivisa);
            }

            if (!To_Documento_Lineas_Destino(tnTipoDoc, toDocCompra))
            {
                _Solo_Lectura_disabled = false;
                toDocCompra._Abandonar_Documento();
                return "";
            }

            // Recalculation runs before _Totalizar so the totals use the recalculated line
            // amounts; the first argument is true only for an existing destination.
            if (recalcularCambio)
            {
                //TRASPASO
                toDocCompra._Cabecera._TraspasoRecalcularCambioLineas(!tlEsNuevo, tdFecha);
            }

            // TOTALIZAR
            toDocCompra._Totalizar();

            //GUARDAMOS
            lbresult = toDocCompra._Save();
            if (lbresult)
            {
                // Additional fields are copied only after the destination has been saved.
                toDocCompra._ListCamposAdicionales._CopyInfo(_ListCamposAdicionales);
                toDocCompra._ListCamposAdicionales._Save(); // actualizar campos adicionales de doc destino
            }

            // If the destination save failed, the source is not saved and the result stays empty,
            // with no message.
            if (lbresult)
            {
                // A partial transfer leaves the source's flag as it was.
                if (_Documento_Traspasado_Totalmente())
                {
                    _Cabecera._Traspasado = true;
                }
                lbresult = _Save();

                if (!lbresult)
                {
                    _MessageBox(_Mensaje_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                }
                else
                {
                    // Type 1 returns the bare number; any other type prefixes the supplier, so
                    // supplier "P01" and number "45" give "P01-45".
                    if (tnTipoDoc == 1)
                    {
                        lcNumeroDocumentoCompra = toDocCompra._Numero;
                    }
                    else
                    {
                        lcNumeroDocumentoCompra = toDocCompra._Cabecera._Proveedor + "-" + toDocCompra._Numero;
                    }
                }
            }

            // DESTRUIMOS
            toDocCompra._Destroy();

            // Reached whether or not the saves worked, so the result is empty unless both saves
            // succeeded.
            _Solo_Lectura_disabled = false;
            return lcNumeroDocumentoCompra;
        }
    }
}
