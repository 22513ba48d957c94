/*
 * Builds a new document from a source's letter and the current company, and picks one selected
 * detail per document key. The queue holds the first detail of each run of consecutive selected
 * entries that share a key.
 */
using brinoria.formul.Forms;
using brinoria.@global;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDocumentosPorCliente : FormSalirClienteArticulo
    {
        private void CrearDocumento(dynamic documentoOrigenTraspaso)
        {
            object variable = EW_GLOBAL._GetVariable("wc_empresa");
            string text = Convert.ToString(variable);
            string text2 = documentoOrigenTraspaso._Letra;
            obveVanTPV obveVanTPV = _DocumentoOrigen;
            obveVanTPV._New(text, text2, "");
            _empresaDocumentoDestino = text;
            _letraDocumentoDestino = text2;
            // Read after _New, so the number kept is whatever _New left on _DocumentoOrigen.
            _numeroDocumentoDestino = _DocumentoOrigen._Numero;
        }
        private Queue<LineaDetalleId> ObtenerIdsDeDocumentosOrigen()
        {
            Queue<LineaDetalleId> queue = new Queue<LineaDetalleId>();
            LineaDetalleId lineaDetalleId = null;
            foreach (LineaDetalleId value in dicDetallesSeleccionados.Values)
            {
                // Only adjacent keys are compared, so keys A, A, B, A enqueue A, B, A, and an
                // empty selection gives an empty queue.
                if (lineaDetalleId == null || value.GetKeyDocumento() != lineaDetalleId.GetKeyDocumento())
                {
                    queue.Enqueue(value);
                    lineaDetalleId = value;
                }
            }
            return queue;
        }
    }
}
