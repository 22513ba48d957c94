/*
 * Serves as the shared base for the listing tabs in this group. Its PopulateBrowser runs the
 * BrowserTabDocs setup, then resets the document type to Indeterminado and makes DOCUMENTO the key
 * field. Derived tabs call it first and may then replace or extend those values.
 */
using System;
using System.Web;
using System.Windows.Forms;

using brinoria.formul;
using brinoria.db;
using brinoria.interficies;
using brinoria.botones;
using brinoria.docsven;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.formul.Forms
{
	/// <summary>
	/// Descripció d'un document.
	/// </summary>
    public class BrowserTabDocsDocumentosOtros:BrowserTabDocs
    {

        #region CONSTRUCTORES

        /// <summary>
        /// Constructor de la clase BrowserTabDocsDocumentosOtros
        /// </summary>
        /// <param name="tcClass"></param>
        /// <param name="toTipoObjeto"></param>
        /// <param name="tcPantalla"></param>
        public BrowserTabDocsDocumentosOtros(string tcClass, System.Type toTipoObjeto, string tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
                  
        }

        #endregion
        #region PROTECTED

        #region FUNCIONES PUBLICAS


        public override void PopulateBrowser()
        {
            base.PopulateBrowser();
            // Because this runs after the base call, any type a derived tab set before calling
            // here ends up as Indeterminado.
            TipoDocumento = eTipoDocumento.Indeterminado;
            // BrowserTabDocsStockInicial overwrites this default, while
            // BrowserTabDocsStockInventario appends to it.
            _Clave = "DOCUMENTO";
        }

        #endregion
        #endregion


    }

}
