using System;
using System.Windows.Forms;
using static brinoria.docscompra.DocsCompra;
using brinoria.ewbase;

namespace brinoria.docscompra
{
    public partial class ewDocCompraDEPOSITO : ewDocCompra<ewDocCompraCabDEPOSITO, ewDocCompraLinDEPOSITO, ewDocCompraPieDEPOSITO>
    {
        /// <summary>
        /// Builds the target document from this deposit and returns its number: for tnTipoDoc 1
        /// just the number, otherwise supplier + "-" + number. Returns "" if header or lines fail,
        /// or if either save fails.
        /// </summary>
        private string To_Documento(int tnTipoDoc, DateTime tdFecha, dynamic toDocCompra, bool tlEsNuevo,
            string tcProveedor, string tcOperario = "", string tcObra = "", string tcAlmacen = "",
            string tcFormaPago = "", string tcEncargado = "", bool recalcularCambio = true,
            string codigoDivisa = "000",
            decimal cambioDivisa = 1.0m)
        {
            {
                string cResultado = "";
                bool lTenemosRegistroGuardado = false;
                // Read-only is lifted on this source for the whole transfer and restored only on
                // the normal exit path; the early returns leave it set.
                _Solo_Lectura_disabled = true;
                if (!To_Documento_Cabecera_Destino(tnTipoDoc, tdFecha, toDocCompra, tlEsNuevo, tcProveedor, tcOperario,
                        tcObra, tcAlmacen, tcFormaPago, tcEncargado))
                {
                    // en caso de existir problemas abandonamos el documento.
                    toDocCompra._Abandonar_Documento();
                    // On header failure the target is abandoned but never destroyed here.
                    return "";
                }

                if ((tlEsNuevo == true))
                {
                    // Currency is only imposed on a new target; an existing one keeps its own
                    // currency.
                    toDocCompra._Cabecera._TraspasoEstablecerDivisa(codigoDivisa, cambioDivisa);
                }

                if (!To_Documento_Lineas_Destino(tnTipoDoc, toDocCompra))
                {
                    // en caso de existir problemas abandonamos el documento.
                    toDocCompra._Abandonar_Documento();
                    return "";
                }

                // las líneas del albarán se deben recalcular aqui, no dentro del traspaso, para matener el precio total
                if (recalcularCambio == true)
                {
                    // The flag passed is !tlEsNuevo, so lines are recalculated differently when
                    // appending to an existing document.
                    toDocCompra._Cabecera._TraspasoRecalcularCambioLineas(!tlEsNuevo, tdFecha);
                }

                // totalizamos de nuevo
                toDocCompra._Totalizar();
                // Only the invoice case (tnTipoDoc 1) can mark the target itself as fully
                // transferred and read-only.
                if ((tnTipoDoc == 1))
                {
                    // comprobamos si ya está traspasado el documento completo
                    if (toDocCompra._Documento_Traspasado_Totalmente())
                    {
                        toDocCompra._Solo_Lectura_disabled = true;
                        toDocCompra._Cabecera._Traspasado = true;
                    }
                }

                // guardamos el documento
                lTenemosRegistroGuardado = (bool)toDocCompra._Save();

                // como se ha quitado el evento FormPanel_Updated
                // de la EW_DOCCOMPRA_INT debemos añadir aqui los trozos de código que usaba
                if (lTenemosRegistroGuardado)
                {
                    // Additional fields are copied only after the target saved, so they attach to
                    // a stored record.
                    toDocCompra._ListCamposAdicionales._CopyInfo(_ListCamposAdicionales);
                    toDocCompra._ListCamposAdicionales._Save();
                }

                if (lTenemosRegistroGuardado)
                {
                    // se marca el documento originario como traspasado
                    if (_Documento_Traspasado_Totalmente())
                    {
                        _Cabecera._Traspasado = true;
                    }

                    // If the source save fails the target is already saved, yet the result stays
                    // "".
                    if (!_Save())
                    {
                        // si hubiera algún error al guardar, se muestra el mensaje de error
                        _MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand,
                            MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    else if ((tnTipoDoc == 1))
                    {
                        // en la factura
                        cResultado = ((string) (toDocCompra._Numero));
                    }
                    else
                    {
                        // en el albarán y la liquidación
                        cResultado = ((string) (toDocCompra._Cabecera._Proveedor + "-" + toDocCompra._Numero));
                    }
                }

                // destruimos el documento
                _Solo_Lectura_disabled = false;
                // The target is destroyed on every path that reaches here, whether saved or not.
                toDocCompra._Destroy();
                return cResultado;
            }
        }
    }
}
