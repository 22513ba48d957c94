// Written from their caller (factucert._GetListaPrevia): the list previews of the cancelled-invoice
// screen (frmDocVentaFraAnulada) and of the submissions screen (frmEnviosFactuCert), in the form of
// 108's sales-document previews (ListasPreviasDocs.ListasVentaYCompra.cs), each on the module's own browser.
using System;
using brinoria.formul.UserControls;

namespace gardenix.factucert.Visual.UserControls
{
    public class ListasPreviasDocsFacturaAnulada : ListasPreviasDocsDocumentoVenta
    {
        public ListasPreviasDocsFacturaAnulada(string tcClass, Type toTipoObjeto, string tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
        }

        public override void PopulateBrowser()
        {
            btBrowDocuments = new btBrowFacturaAnulada();
            base.PopulateBrowser(btBrowDocuments);
        }
    }

    public class ListasPreviasEnvios : ListasPreviasDocs
    {
        public ListasPreviasEnvios(string tcClass, Type toTipoObjeto, string tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
        }

        public override void PopulateBrowser()
        {
            btBrowDocuments = new btBrowEnvios();
            base.PopulateBrowser(btBrowDocuments);
        }
    }
}
