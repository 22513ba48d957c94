using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Data.SqlClient;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.docventatpv;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDocumentosPorCliente:FormSalirClienteArticulo
    {
        #region Gestion de las observaciones

        private void GestionDeObservaciones(List<object> documentosOrigen)
        {
            // Both fields are reset first, so a result left over from an earlier call is never
            // carried into this one.
            _traspasarObservaciones = false;
            _observacionesConcatenadas = string.Empty;

            //Comprobamos si la observacion ya propaga en un documento posterior
            if(DocumentoConObservaciones(_DocumentoOrigen))
            {
                _traspasarObservaciones = false;
                return;
            }

            //Comprobamos si en alguno de los documentos origen hay observaciones
            List<dynamic> documentosOrigenConObservaciones = documentosOrigen.Where(d => DocumentoConObservaciones(d)).ToList();
            if(documentosOrigenConObservaciones.Any())
            {
                _traspasarObservaciones = true;
                //Si solo un documento origen tiene observaciones
                if(documentosOrigenConObservaciones.Count == 1)
                {
                    // With a single source the notes keep any RTF markup as stored, since there is
                    // nothing else to merge them with; only the trailing line break is added.
                    _observacionesConcatenadas = GetObservacionesDocumento(documentosOrigenConObservaciones.First()); //Añado un salto de linea en caso de haber mas de una observacion para el documento posterior
                }
                //Si varios documentos origen tienen observaciones, concateno todas las observaciones
                else
                {
                    // Several sources may mix RTF and plain notes, and raw RTF blocks cannot
                    // simply be appended to each other, so each one is reduced to plain text
                    // before joining.
                    documentosOrigenConObservaciones.ForEach(d =>
                    {
                        _observacionesConcatenadas += GetObservacionesDocumentoConTratamientoRTF(d);
                    });
                }
                return;
            }

            _traspasarObservaciones = false;            
        }
        private void AsignarObservaciones()
        {
            // The header is overwritten only when GestionDeObservaciones found notes to carry
            // over, so an existing note on the new document is kept.
            if (_traspasarObservaciones)
            {
                _DocumentoOrigen._Cabecera._Observacio = _observacionesConcatenadas;
            }
        }
        #endregion
        private string GetObservacionesDocumento(dynamic documento)
        {
            return documento._Cabecera._Observacio + Environment.NewLine; //Añado un salto de linea en caso de haber mas de una observacion para el documento posterior
        }
        private string GetObservacionesDocumentoConTratamientoRTF(dynamic documento)
        {
            string observacionesCabecera = documento._Cabecera._Observacio;
            // Only notes that contain an RTF marker are parsed; plain text passes through
            // unchanged.
            if (observacionesCabecera.Contains(@"\rtf"))
            {
                // A RichTextBox is used as the converter: assigning Rtf and reading Text gives the
                // notes without formatting.
                RichTextBox richTextBox = new RichTextBox();
                richTextBox.Rtf = observacionesCabecera;
                observacionesCabecera = richTextBox.Text;
            }
            return observacionesCabecera + Environment.NewLine; //Añado un salto de linea en caso de haber mas de una observacion para el documento posterior
        }

        private bool DocumentoConObservaciones(dynamic documento)
        {
            // Notes that are null, empty or only whitespace count as having no notes.
            return !string.IsNullOrWhiteSpace(documento._Cabecera._Observacio);
        }
    }
}
