/*
 * Fills this form's number, letter and company for the destination document, and checks whether
 * origin budget documents carry a future customer in their header. The two helpers share no state
 * with each other and are independent.
 */
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.docsven;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDocumentosPorCliente : FormSalirClienteArticulo
    {
        private void AsignarNumeroDocumentoDestino()
        {
            // A non-blank origin number wins, and then all three values come from the origin
            // together, so number, letter and company always stay from one source.
            if (!String.IsNullOrWhiteSpace(_DocumentoOrigen._Numero))
            {
                this._Numero = _DocumentoOrigen._Numero;
                this._Letra = _DocumentoOrigen._Letra;
                this._Empresa = _DocumentoOrigen._Empresa;
            }
            else
            {
                this._Numero = _numeroDocumentoDestino;
                this._Letra = _letraDocumentoDestino;
                this._Empresa = _empresaDocumentoDestino;
            }
        }


        /// <summary>
        /// Comprueba si los documentos origen, cuando son presupuestos, tienen un futuro cliente en la cabecera
        /// </summary>
        private bool LosDocumentosOrigenContienenFuturosClientes(List<dynamic> documentosOrigen)
        {
            if (documentosOrigen.Any())
            {
                var documentoOrigen = documentosOrigen.First();
                // Only the first document's type is checked, so it decides for the whole list.
                if (documentoOrigen != null && documentoOrigen is IDocumentoTipado && ((IDocumentoTipado)documentoOrigen)._TipoDocumento == eTipoDocumento.PresupuestoVenta)
                {
                    // Headers are read dynamically, and a header counts only when its future flag
                    // equals true.
                    return documentosOrigen.Any(d => d._Cabecera._Futuro == true);
                }
            }
            // Reached for an empty list or when the first document is not a sales budget.
            return false;
        }

    }

}
