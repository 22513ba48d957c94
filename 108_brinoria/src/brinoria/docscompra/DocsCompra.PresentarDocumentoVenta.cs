/*
 * Saves the owning purchase document, shows the sales delivery note named by the first row of the
 * given table, then discards and reloads the owning document. When the document is linked to a
 * form, that form stays locked from before the presentation until the reload finishes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.interficies;






namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {

            /// <summary>
            /// Expects at least one row with "numero" and "letra" columns, because only row 0 is
            /// read.
            /// </summary>
            private void Presentar_Documento_Venta(DataTable ldtDocumentos)
            {
                string empresa;
                string numero;
                string letra;
                string proveedor = string.Empty;

                empresa = _Empresa;
                numero = Convert.ToString(ldtDocumentos.Rows[0]["numero"]);
                letra = Convert.ToString(ldtDocumentos.Rows[0]["letra"]);
                
          
                // An empty or whitespace number skips everything: nothing is saved, locked or
                // reloaded.
                if (!string.IsNullOrWhiteSpace(numero))
                {
                    _oDocumentoRef._Save();

                    //Se bloquea el formulario ANTES de presentar el documento
                    if (_oDocumentoRef._LinkForm)
                    {
                        FUNCTIONS._BloquearFormulario(_oDocumentoRef._oForm, true);
                    }

                    bool lbEditando;
                    // Read before the presentation, so the check after it uses the editing state
                    // from before.
                    lbEditando = _oDocumentoRef._loEnUso._Editando;
            
                    Presentar_Documento("Albarán de venta", empresa, numero, "", letra);
                        

                    // Controlamos el estado
                    if (_oDocumentoRef._EnUso && lbEditando) _oDocumentoRef._EnUso = false;
                    // The sales number is replaced by this line's own number and supplier, so the
                    // reload targets the purchase document.
                    numero = _Numero;
                    proveedor = _Proveedor;
                    _oDocumentoRef._DescargarDatos(); 

                    
                    _oDocumentoRef._Load(empresa, numero, proveedor);
                    
                    //Se bloquea el formulario de DESPUES de cargar
                    if (_oDocumentoRef._LinkForm)
                    {                         
                        FUNCTIONS._BloquearFormulario(_oDocumentoRef._oForm, false);
                    }    


                }
            }

           
        }
    }
}
