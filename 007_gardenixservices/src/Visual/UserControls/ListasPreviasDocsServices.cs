/*
 * Specialises ListasPreviasDocsDocumentosOtros for the Services document type. The constructor and
 * PopulateBrowser both set _TipoDocumento to Services, so the type is set again just before
 * building. PopulateBrowser then gives a new btBrowServices to the base overload that builds the
 * browser.
 */
using System;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.objetos;
using brinoria.botones;
using brinoria.functions;

namespace gardenix.services.Visual.UserControls
{
    public class ListasPreviasDocsServices : brinoria.formul.UserControls.ListasPreviasDocsDocumentosOtros
    {
        public ListasPreviasDocsServices(String tcClass, Type toTipoObjeto, String tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
            _TipoDocumento = brinoria.docsven.eTipoDocumento.Services;
        }

        public override void PopulateBrowser()
        {
            _TipoDocumento = brinoria.docsven.eTipoDocumento.Services;


            btBrowDocuments = new btBrowServices();
            base.PopulateBrowser(btBrowDocuments);
        }

    }
}
