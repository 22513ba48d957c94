/*
 * Checks document state for the client documents form: whether a document is a sales quote for a
 * future client, and which source documents are marked in use. The in-use check returns true and
 * lists those documents as newline-separated text. A separate helper shows a message as a warning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Linq.Expressions;

using brinoria.interficies;
using brinoria.serie;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.cliente;
using brinoria.ewbase.Clases;
using brinoria.articulo;
using brinoria.docsven;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDocumentosPorCliente : FormSalirClienteArticulo
    {
        #region GestiónClientes
        #region Búsqueda de clientes futuros y bloqueados
        /// <summary>
        /// The document arrives as dynamic, so only documents that implement IDocumentoTipado and
        /// are of type PresupuestoVenta reach the header check; anything else, including null,
        /// gives false.
        /// </summary>
        private bool ElDocumentoEsDeFuturoCliente(dynamic documento)
        {
            //Comprobamos si estamos en el caso de un presupuesto de un futuro cliente
            if (documento != null
                && documento is IDocumentoTipado
                && ((IDocumentoTipado)documento)._TipoDocumento == eTipoDocumento.PresupuestoVenta)
            {
                // Comparing with true makes a null flag count as false rather than throwing.
                return documento._Cabecera._Futuro == true;
            }

            return false;
        }
        #endregion Búsqueda de clientes futuros y bloqueados
        #endregion 

        #region Comprobación de EnUso de documentos
        private bool LosDocumentosOrigenContienenDocumentosEnUso(List<object> documentosOrigen, out string documentosEnUso)
        {
            //Locales
            //-------
            //Inicializamos la respuesta
            documentosEnUso = string.Empty;
            // Each document is asked through dynamic dispatch whether it is in use for the EnUso
            // type; only those answering true are kept.
            List<dynamic> queryDocumentosEnUso = documentosOrigen.Where((dynamic d) => d.EstaEnUsoElDocumento(typeof(EnUso)) == true).ToList();

            //Si encontramos alguna que esté en uso, lo informaremos al usuario
            if (queryDocumentosEnUso.Any())
            {
                string detalleDocumentosEnUso = string.Empty;
                queryDocumentosEnUso.ForEach(d =>
                {
                    // Example: letra "A" and numero 12 give 'A - 12', while an empty or blank
                    // letra gives '12'; every entry ends with a newline.
                    detalleDocumentosEnUso = detalleDocumentosEnUso + (string.IsNullOrWhiteSpace(d._Letra) ? string.Format("'{0}'", d._Numero) : string.Format("'{0} - {1}'", d._Letra, d._Numero)) + Environment.NewLine;
                });
                // The out text is filled only when something is in use; otherwise it stays empty.
                documentosEnUso = detalleDocumentosEnUso;
                return true;
            }

            return false;
        }
        #endregion Comprobación de EnUso de documentos

        #region Mensajes de los documentos
        private void NotificarAlUsuario(string mensaje)
        {
            // Always shows a single OK button with a warning icon.
            _MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion Mensajes de los documentos
    }
}
