/*
 * Sets up the browser tab for accounting entries, with no query text defined here. PopulateBrowser
 * tags the tab as Asientos and passes a btBrowAsientos button handler to the base overload that
 * takes one.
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
    public class BrowserTabDocsAsientos: BrowserTabDocsDocumentosOtros
    {

        #region CONSTRUCTORES

        /// <summary>
        /// Constructor de la clase BrowserTabDocsAsientos
        /// </summary>
        /// <param name="tcClass"></param>
        /// <param name="toTipoObjeto"></param>
        /// <param name="tcPantalla"></param>
        public BrowserTabDocsAsientos(string tcClass, System.Type toTipoObjeto, string tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.Asientos;
        }
        #endregion
        public override void PopulateBrowser()
        {
            // The type is set again here, not only in the constructor, so it holds this value
            // whenever the base overload runs.
            TipoDocumento = eTipoDocumento.Asientos;
            btBrowser toFuncionBoton = new btBrowAsientos();
            base.PopulateBrowser(toFuncionBoton);
        }
    }
}
