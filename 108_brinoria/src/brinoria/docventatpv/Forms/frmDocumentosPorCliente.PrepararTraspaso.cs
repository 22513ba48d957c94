// Written from its callers: EjecutarCapturaParaTraspaso (frmDocumentosPorCliente.EjecutarCapturaParaTraspaso.cs) prepares
// each selected source document with it and warns about the lines left in the stock-short list;
// modelled on the purchase sibling frmDocumentosPorProveedor.PrepararDocumentoOrigenTraspasoLineas.
using System.Collections.Generic;
using System.Linq;
using brinoria.formul.Forms;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDocumentosPorCliente : FormSalirClienteArticulo
    {
        /// <summary>
        /// Loads the source document of the given line and marks for transfer its selected lines
        /// that the stock can serve; the others go to tlstSinStock. Returns null when none of its
        /// lines is marked, so the document is left out of the transfer.
        /// </summary>
        private dynamic PrepararDocumentoOrigenTraspasoLineas(LineaDetalleId idDeDocumento, ref List<LineaDetalleId> tlstSinStock)
        {
            var lineasDocumento = dicDetallesSeleccionados.Values.Where(l => l.GetKeyDocumento() == idDeDocumento.GetKeyDocumento()).ToList();
            dynamic documentoOrigen = CargarDocumento(idDeDocumento);
            bool llAlgunaLinea = false;

            foreach (LineaDetalleId loId in lineasDocumento)
            {
                dynamic loLinea = ObtenerLinea(documentoOrigen, loId.GetLinia());
                if (loLinea == null)
                    continue;

                if (!ControladorStock.ServirLinea(loLinea))
                {
                    tlstSinStock.Add(loId);
                    continue;
                }

                // The whole line is transferred, as in the purchase sibling.
                loLinea._Traspasar_Unidades = loLinea._Unidades;
                loLinea._Traspasar_Cajas = loLinea._Cajas;
                loLinea._Traspasar_Peso = loLinea._Peso;
                loLinea._TraspasarLinea = true;
                llAlgunaLinea = true;
            }

            return llAlgunaLinea ? documentoOrigen : null;
        }
    }
}
