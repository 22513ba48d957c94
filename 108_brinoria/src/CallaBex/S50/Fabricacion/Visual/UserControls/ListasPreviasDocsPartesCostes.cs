using System;
using brinoria.docsven;
using brinoria.formul.UserControls;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    /// <summary>
    /// Picker for cost sheets; unlike the note pickers, it uses the cost-sheet type from
    /// construction onward.
    /// </summary>
    public class ListasPreviasDocsPartesCostes : ListasPreviasDocsDocumentosOtros
    {
        public ListasPreviasDocsPartesCostes(string tcClass, Type toTipoObjeto, string tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
            _TipoDocumento = eTipoDocumento.PartesCostes;
        }

        /// <summary>
        /// Mètode que s'encarrega de configurar i iniciar l'exploració de dades per als parts de costos
        /// </summary>
        /// <history>
        /// <change date="11/06/2014">
        /// Creació
        /// </change>
        /// </history>
        public override void PopulateBrowser()
        {
            // The type is set again here, since PopulateBrowser can run after the constructor and
            // the base reads it when building the browser.
            this._TipoDocumento = eTipoDocumento.PartesCostes;
            this.btBrowDocuments = new btBrowPartesCostes();
            base.PopulateBrowser(this.btBrowDocuments);
        }
    }
}
