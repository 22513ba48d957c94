/*
 * Reports whether a document line has been carried into other documents and so cannot be deleted,
 * by filling a table through the lowercase-l search overload. When rows are found, it can warn the
 * user and open the destination documents. The table is disposed on every path before returning.
 */
using System;
using System.Data;
using System.Runtime.Remoting;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.interficies;

using brinoria.docsven;

using System.Security.Cryptography;


namespace brinoria.docscompra {
   public partial class DocsCompra {

      public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable {

         public bool _Buscar_Documento_Linea(bool tlPresentarMensaje, int tnNumeroDeLinea = -1, int tnPosicionLineaEnDocumento = -1) {
            bool llEncontrado = false;
            DataTable loDt = new DataTable();
            string lcPos = string.Empty;

            // The search runs only for a delivery note with a non-blank _Cliente, or when _Doc is
            // not 3 and _CajaServ or _Servidas is nonzero; otherwise the result is false.
            if (((_oDocumentoRef._TipoDocumento == eTipoDocumento.AlbaranCompra) && (!string.IsNullOrWhiteSpace(_Cliente))) ||
                ((_Doc != 3) && ((_CajaServ != 0) || (_Servidas != 0)))) {
               // -1 leaves the position blank, so the message reads "La línea  no se..." with two
               // spaces.
               lcPos = ((tnPosicionLineaEnDocumento == -1) ? "" : tnPosicionLineaEnDocumento.ToString().Trim());
               if (_Buscar_Documento_linea(ref loDt, eTipoDocumento.Indeterminado, tnNumeroDeLinea)) {
                  // One row gives singular wording; two or more give plural.
                  string lcSingularPlural = ((loDt.Rows.Count == 1) ? "el documento" : "los documentos");
                  lcPos = "La línea " + lcPos + " no se puede borrar ya que está traspasada. " + Environment.NewLine + "Borre " + lcSingularPlural + " antes de borrar la línea relacionada." + Environment.NewLine + Environment.NewLine + "¿Desea ver " + lcSingularPlural + " donde ha sido traspasada?";
                  // No is the default answer. Destinations open only when the message is enabled
                  // and the user picks Yes, yet true is returned either way.
                  if ((tlPresentarMensaje) && (_oDocumentoRef._MessageBox(lcPos, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)) {
                     _Show_Documento_Linea_Destino();
                  }
                  llEncontrado = true;
               }
            }
            FUNCTIONS._DisposeDatatable(ref loDt);
            return llEncontrado;
         }
      }
   }
}
