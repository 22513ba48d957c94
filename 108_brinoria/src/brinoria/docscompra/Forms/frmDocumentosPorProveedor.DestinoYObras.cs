/*
 * Works out, through runtime-bound dynamic member access, whether the document in _DocumentoOrigen
 * has a number and a supplier, whether captured documents are deposits, and whether a work (obra)
 * should be carried over by setting _traspasarObra.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.docsven;
using Microsoft.CSharp.RuntimeBinder;
using System.Linq.Expressions;

namespace brinoria.docscompra.Forms
{
    public partial class frmDocumentosPorProveedor : brinoria.formul.Forms.FormSalirProveedorArticulo
    {
        private bool TengoDocumentoDestino()
        {
            // True only when a document is held and its _Numero is non-blank.
            return (_DocumentoOrigen != null &&
                !string.IsNullOrWhiteSpace(((dynamic)_DocumentoOrigen)._Numero));
        }
        private bool TengoDestinatario()
        {
            return _DocumentoOrigen != null && !string.IsNullOrWhiteSpace(((dynamic)_DocumentoOrigen)._Cabecera._Proveedor);
        }

        private bool LosDocumentosOrigenSonDepositos()
        {
            return TipoDeDocumentoCapturable == eTipoDocumento.DepositoCompra ||
                TipoDeDocumentoCapturable == eTipoDocumento.DepositoVenta;
        }

        private void GestionDeObras(List<object> documentosOrigen)
        {
            // If _DocumentoOrigen already has an obra, no transfer is flagged, whatever the
            // sources hold.
            if (DocumentoConObra(_DocumentoOrigen))
            {
                _traspasarObra = false;
                return;
            }

            List<object> DocumentosConObra = documentosOrigen.Where(d => DocumentoConObra(d)).ToList();
            if (DocumentosConObra.Count == 0)
            {
                _traspasarObra = false;
                return;
            }

            // Reached when at least one source has an obra; for example, one of three sources with
            // an obra gives true.
            _traspasarObra = true;
        }

        private bool DocumentoConObra(object documento)
        {
            // A blank or whitespace-only _Obra counts as no obra.
            return !string.IsNullOrWhiteSpace(((dynamic)documento)._Cabecera._Obra);
        }
       
    }
}
