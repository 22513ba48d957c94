/*
 * Picks out the source documents that are reported as in use and builds a text listing each one's
 * supplier and number. A second helper shows a message in a warning dialog with only an OK button.
 */
using brinoria.ewbase.Clases;
using brinoria.formul.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docscompra.Forms
{
    public partial class frmDocumentosPorProveedor : FormSalirProveedorArticulo
    {
        private bool LosDocumentosOrigenContienenDocumentosEnUso(List<dynamic> documentosOrigen, out string documentosEnUso)
        {
            // Set first so that callers get an empty string whenever no document is in use.
            documentosEnUso = string.Empty;
            List<dynamic> documentos = documentosOrigen
                .Where(d => (bool)(EnUso.EstaEnUsoElDocumento(d) == true))
                .ToList();
            if (documentos.Any())
            {
                string detalleDocumentosEnUso = string.Empty;
                documentos.ForEach(d =>
                {
                    // Each entry ends with a space and a newline, so the text can be shown
                    // directly as a multi-line list.
                    detalleDocumentosEnUso += string.Format("Proveedor {0} - '{1}' {2}", d._Cabecera._Proveedor, d._Numero, Environment.NewLine);
                });
                documentosEnUso = detalleDocumentosEnUso;
                return true;
            }
            return false;
        }

        private void NotificarAlUsuario(string mensaje)
        {
            _MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
        }
    }
}
