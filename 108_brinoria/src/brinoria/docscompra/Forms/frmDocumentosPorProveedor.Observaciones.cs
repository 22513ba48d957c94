/*
 * Decides whether the source documents' observations should be copied into the target document's
 * header, and builds the text to copy. GestionDeObservaciones sets two fields that
 * AsignarObservaciones reads later, so it must run first. When several sources have observations,
 * RTF ones are turned into plain text and all are joined, one per line.
 */
using System.Data;

namespace brinoria.docscompra.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Linq;

    public partial class frmDocumentosPorProveedor: brinoria.formul.Forms.FormSalirProveedorArticulo
    {
        private void GestionDeObservaciones(List<dynamic> documentosOrigen)
        {
            _traspasarObservaciones = false;
            _observacionesConcatenadas = string.Empty;

            // If the target already has observations, nothing is copied, so its existing text is
            // kept.
            if (DocumentoConObservaciones(_DocumentoOrigen))
            {
                _traspasarObservaciones = false;
                return;
            }

            var listaDocumentosConObservaciones = documentosOrigen.Where(d => DocumentoConObservaciones(d)).ToList();
            if (listaDocumentosConObservaciones.Any())
            {
                _traspasarObservaciones = true;
                // A single source's text is kept as is, RTF included. Only the multi-document path
                // strips RTF, because joined raw RTF strings would not form one RTF document.
                if (listaDocumentosConObservaciones.Count == 1)
                {
                    _observacionesConcatenadas = GetObservacionesDocumento(listaDocumentosConObservaciones.First());
                    return;
                }

                listaDocumentosConObservaciones.ForEach(d =>
                {
                    // Each piece ends with a newline, so "A" and "B" give "A", newline, "B",
                    // newline.
                    _observacionesConcatenadas += GetObservacionesDocumentoConTratamientoRTF(d);
                });

                return;
            }

            _traspasarObservaciones = false;
        }

        private void AsignarObservaciones()
        {
            if (_traspasarObservaciones)
            {
                _DocumentoOrigen._Cabecera._Observacio = _observacionesConcatenadas;
            }
        }

        private string GetObservacionesDocumento(dynamic documento)
        {
            return documento._Cabecera._Observacio + Environment.NewLine;
        }

        private string GetObservacionesDocumentoConTratamientoRTF(dynamic documento)
        {
            string observaciones = documento._Cabecera._Observacio;
            // Text with the \rtf marker is loaded into a RichTextBox, whose Text property yields
            // the plain text.
            if (observaciones.Contains("\\rtf"))
            {
                var rtf = new RichTextBox { Rtf = observaciones };
                observaciones = rtf.Text;
            }

            return observaciones + Environment.NewLine;
        }       

        private bool DocumentoConObservaciones(dynamic documento)
        {
            // Observations that are null, empty or only whitespace count as empty.
            return !string.IsNullOrWhiteSpace(documento._Cabecera._Observacio);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
