/*
 * Prepares selected supplier-document lines for transfer into a purchase delivery note, using the
 * selection held in dicDetallesSeleccionados. ObtenerIdsDeDocumentosOrigen reduces the selection
 * to one id per run of lines from the same source document. PrepararDocumentoOrigenTraspasoLineas
 * loads one source document and marks its selected lines for a full transfer. CrearDocumento
 * starts _DocumentoOrigen as a new delivery note in the current company for the supplier in a
 * source document's header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.formul.Forms;

namespace brinoria.docscompra.Forms {
    public partial class frmDocumentosPorProveedor : FormSalirProveedorArticulo {

        void CrearDocumento(object documentoOrigenTraspaso) {
            var wc_empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            // Read dynamically, so the argument must expose _Cabecera._Proveedor as a string or
            // this fails at run time.
            var _ProveedorACrear = (string)((dynamic)documentoOrigenTraspaso)._Cabecera._Proveedor;
            ewDocCompraALBARAN _DocCompra = (ewDocCompraALBARAN)_DocumentoOrigen;
            _DocCompra._New(wc_empresa, "", _ProveedorACrear);
        }

        Queue<LineaDetalleId> ObtenerIdsDeDocumentosOrigen() {
            var oQueue = new Queue<LineaDetalleId>();
            LineaDetalleId UltimoDocumentoOrigenId = null;
            foreach (var stPosicionIdYLinea in dicDetallesSeleccionados.Values) {
                // Only the previous entry is compared, so lines A1, A2, B1, A3 yield A, B, A.
                if (UltimoDocumentoOrigenId == null || (stPosicionIdYLinea.GetKeyDocumento() != UltimoDocumentoOrigenId.GetKeyDocumento())) {
                    oQueue.Enqueue(stPosicionIdYLinea);
                    UltimoDocumentoOrigenId = stPosicionIdYLinea;
                }
            }
            return oQueue;
        }

        dynamic PrepararDocumentoOrigenTraspasoLineas(LineaDetalleId idDeDocumento) {
            // Matching uses GetDocumento, while the queue was built by comparing GetKeyDocumento.
            var _LineasDetalleDocumentoUtilizar = (from l in dicDetallesSeleccionados.Values where l.GetDocumento() == idDeDocumento.GetDocumento() select l).ToList();
            var documentoOrigen = (dynamic)CargarDocumento(idDeDocumento);
            brinoria.docsven.ConfiguradorTraspasoAlbaran oConfiguracion = documentoOrigen._Obtener_Config_Traspaso_DocDestino(
                brinoria.docsven.ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran);

            // With no matching lines the document is still returned, loaded but with nothing
            // marked.
            if (_LineasDetalleDocumentoUtilizar.Any()) {

                _LineasDetalleDocumentoUtilizar.ForEach(l => {
                    var linId = l.GetLinia();
                    var currentLine = ObtenerLinea((dynamic)documentoOrigen, linId);

                    // Each line passes its whole units, boxes and weight; extensions are cleared
                    // and are refilled only by the extended transfer for deposit sources.
                    currentLine._Traspasar_Unidades = currentLine._Unidades;
                    currentLine._Traspasar_Cajas = currentLine._Cajas;
                    currentLine._Traspasar_Peso = currentLine._Peso;
                    currentLine._Traspasar_Extensiones = null;

                    if (LosDocumentosOrigenSonDepositos()) {
                        ExtensionesComprasExt.__TraspasoAutomatico_Extendido_Compras(
                            (brinoria.interficies.IDocCompraLin)currentLine, 
                            new brinoria.docsven.ParametrosTraspasosExtendidos(
                                currentLine._Unidades,
                                currentLine._Almacen,
                                DateTime.Today,
                                brinoria.docsven.eTipoDocumento.AlbaranCompra,
                                tlFormularioPadreVisible: false));
                    }
                    currentLine._TraspasarLinea = true;
                });
            }

            return documentoOrigen;
        }

    }

}
