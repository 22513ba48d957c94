/*
 * Moves lines from one or more source documents into the form's current target document, which is
 * held in _DocumentoOrigen. Control runs straight through: collect the queued line IDs and set
 * _UsarDivisa, make sure a target and recipient exist (building them from the first queued line if
 * not), then reject invoiced or read-only targets. Next it prepares every source document and
 * rejects a currency mismatch, documents in use, a different supplier or incompatible document
 * types. Only then does it transfer each document, assign notes and save. The method returns false
 * at the first failed check and true after saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.db;
using brinoria.images;
using System.Collections;

namespace brinoria.docscompra.Forms
{
    public partial class frmDocumentosPorProveedor : FormSalirProveedorArticulo
    {
        private bool EjecutarCapturaParaTraspaso()
        {
            // The queue is consumed later by the preparation loop, so it must be built before any
            // document is prepared.
            Queue<LineaDetalleId> queueIDsDocumentosOrigen = ObtenerIdsDeDocumentosOrigen();
            _UsarDivisa = TrabajarTraspasoConDivisa();
            List<dynamic> listaDocumentosOrigenPreparados;

            #region Comprobamos si tenemos o podemos generar el documento destino correcto. 
            if (!TengoDocumentoDestino() || !TengoDestinatario())
            {
                // Peek leaves the first ID in the queue, so that line is still prepared and
                // transferred below. On an empty queue Queue.Peek throws
                // InvalidOperationException.
                LineaDetalleId primerLineaDetalle = queueIDsDocumentosOrigen.Peek();

                if (!EstablecerDatosDestinoDesdePrimerElemento(primerLineaDetalle))
                {
                    string error = "No se ha podido crear el documento destino.";

                    // A message left in _Mensaje_Error by the failed setup takes the place of the
                    // generic text.
                    if (!string.IsNullOrWhiteSpace(_DocumentoOrigen._Mensaje_Error))
                    {
                        error = _DocumentoOrigen._Mensaje_Error;
                    }

                    NotificarAlUsuario(error);

                    return false;
                }
            }
            else
            {
                #region Control -> #601 Control de traspasos a documentos facturado. 
                // This invoiced check only runs when a target already existed. A target just built
                // from the first line skips it.
                if (!string.IsNullOrWhiteSpace(_DocumentoOrigen._Cabecera._Factura))
                {
                    NotificarAlUsuario("No se permite traspasar líneas a un documento ya facturado");
                    return false;
                }
                #endregion
            }
            #endregion
            #region Control -> #602 Control de traspasos a documentos de sólo lectura.
            // Unlike the invoiced check, this read-only check applies to both existing and newly
            // built targets.
            if (_DocumentoOrigen._Solo_Lectura)
            {
                string strMensajeError = "No se permite traspasar líneas a un documento de sólo lectura.";
                if (!string.IsNullOrWhiteSpace((string)_DocumentoOrigen._Mensaje_Error))
                {
                    strMensajeError = _DocumentoOrigen._Mensaje_Error;
                }

                NotificarAlUsuario(strMensajeError);

                return false;
            }
            #endregion

            listaDocumentosOrigenPreparados = new List<dynamic>();

            #region Preparamos los documentos origen

            // Each ID is dequeued and prepared in queue order, so the prepared list keeps the
            // order in which the lines were selected.
            while (queueIDsDocumentosOrigen.Count > 0)
            {
                LineaDetalleId lineaDetalleId = queueIDsDocumentosOrigen.Dequeue();

                dynamic documentoOrigenPreparado = PrepararDocumentoOrigenTraspasoLineas(lineaDetalleId);

                listaDocumentosOrigenPreparados.Add(documentoOrigenPreparado);
            }
            #endregion

            #region Comprobamos la compatibilidad de divisa de los documentos de origen respecto al de destino

            if (listaDocumentosOrigenPreparados.Any())
            {
                // Only the first prepared document's currency is compared. For example, a target
                // in EUR with a first source also in EUR passes, whatever the later sources use.
                string strDivisaDocumentoOrigen = listaDocumentosOrigenPreparados.First()._Cabecera._Divisa;

                if (!((string)_DocumentoOrigen._Cabecera._Divisa).Equals(strDivisaDocumentoOrigen))
                {
                    NotificarAlUsuario("El documento destino tiene una divisa distinta. " + Environment.NewLine + "Este tipo de traspasos no están permitidos.");
                    return false;
                }
            }
            #endregion



            #region Comprobamos si los documentos origen se encuentran en uso.

            string listaCabecerasEnUso;

            // The out string collects the headers of the documents in use and is appended to the
            // message below.
            if (LosDocumentosOrigenContienenDocumentosEnUso(listaDocumentosOrigenPreparados, out listaCabecerasEnUso))
            {
                string strMensajeEnUso = "No se permite traspasar desde documentos en uso. " + Environment.NewLine + "Documentos en uso:" + Environment.NewLine + listaCabecerasEnUso;

                NotificarAlUsuario(strMensajeEnUso);

                return false;
            }

            #endregion


            // These two calls run before the supplier and compatibility checks, so they take
            // effect even when a later check returns false.
            GestionDeObras(listaDocumentosOrigenPreparados);
            GestionDeObservaciones(listaDocumentosOrigenPreparados);

            #region Control -> #201 No se permiten traspasar líneas de distintos proveedores a un mismo documento.

            // All returns true on an empty list, so with no prepared documents both of these
            // checks pass.
            bool blMismoProveedorOrigenDestino = listaDocumentosOrigenPreparados.All(d => ValidarMismoProveedor(d, _DocumentoOrigen));

            if (!blMismoProveedorOrigenDestino)
            {
                NotificarAlUsuario("No se permite traspasar líneas de distintos proveedores a un mismo documento");
                return false;
            }
            #endregion
            #region Control -> #202 No se permite traspasar líneas de documentos completados a documentos pendientes.

            // Only when every prepared document is compatible are the lines moved, the notes
            // assigned and the target saved. Otherwise nothing is moved, the user is notified and
            // the method returns false.
            bool blMismoProveedorTiposDistintos = listaDocumentosOrigenPreparados.All(d => ValidarCompatibilidadOrigenDestino(d, _DocumentoOrigen));

            if (blMismoProveedorTiposDistintos)
            {


                listaDocumentosOrigenPreparados.ForEach(d =>
                {
                    // Transfers run one document at a time in prepared-list order.
                    EjecutarTraspsasoDocumento(d);
                });


                AsignarObservaciones();


                // Saving comes last, after every transfer and the note assignment.
                _DocumentoOrigen._SaveData();
            }
            else
            {
                return false;
            }
            #endregion


            return true;
        }



    }
}
