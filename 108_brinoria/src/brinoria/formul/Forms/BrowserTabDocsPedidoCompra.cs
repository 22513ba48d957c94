/*
 * Sets up the browser tab for purchase orders and also answers the list's transfer and duplicate
 * buttons. Transfer builds an order document and a transfer control and passes both to the
 * inherited Trapaso. Duplicate loads the selected order, clicks a duplicate control on it,
 * releases the document's data and refreshes the list.
 */
using System;
using System.Web;

using brinoria.formul;
using brinoria.db;
using brinoria.interficies;
using brinoria.botones;
using brinoria.functions;
using brinoria.docsven;
using brinoria.@global;
using brinoria.docscompra;
using brinoria.docscompra.UserControls;

namespace brinoria.formul.Forms
{
    public class BrowserTabDocsPedidoCompra : BrowserTabDocsDocumentoCompra, IListasPreviasBotonTraspasar, IListasPreviasBoton, IListasPreviasBotonDuplicar
    {
        public BrowserTabDocsPedidoCompra(string tcClass, Type toTipoObjeto, string tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.PedidoCompra;
        }

        public override void PopulateBrowser()
        {
            TipoDocumento = eTipoDocumento.PedidoCompra;
            btBrowser toFuncionBoton = new btBrowPedidoCompra();
            base.PopulateBrowser(toFuncionBoton);
        }

        #region INTERFACE IListasPreviasBotonTraspasar

        public void ListaPrevia_Traspasar()
        {
            // This document is built with a new FormBase, whereas ListaPrevia_Duplicar uses the
            // parameterless constructor.
            ewDocCompraPEDIDO oDocumento = new ewDocCompraPEDIDO(new FormBase());
            brinoria.docscompra.UserControls.btTraspasoCompras oTraspasso = new brinoria.docscompra.UserControls.btTraspasoCompras();
            Trapaso(oDocumento, oTraspasso);
        }

        #endregion

        #region INTERFACE IListasPreviasBotonDuplicar

        public void ListaPrevia_Duplicar()
        {
            string lcNumero = "";
            ewDocCompraPEDIDO oDocumento = new ewDocCompraPEDIDO();

            if ((oDocumento != null) && RecuperarCodigo(ref lcNumero, "|"))
            {
                string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                // If the code filled in by RecuperarCodigo holds "|" after its first character,
                // the text before it becomes the third _Load argument and the text after it the
                // second. For example, "A|17" loads number "17" with "A". A code without "|", or
                // one starting with it, is passed whole with an empty third argument.
                if (lcNumero.IndexOf("|") > 0)
                {
                    oDocumento._Load(lcEmpresa, lcNumero.Substring(lcNumero.IndexOf("|") + 1), lcNumero.Substring(0, lcNumero.IndexOf("|")), "GESTION");
                }
                else
                {
                    oDocumento._Load(lcEmpresa, lcNumero, "", "GESTION");
                }
                brinoria.docscompra.UserControls.btDuplicarCompras oDuplicar = new brinoria.docscompra.UserControls.btDuplicarCompras();
                
                // The document must be loaded and assigned before PerformClick. Its data is
                // released only after the click, and Refresco runs last.
                oDuplicar._Documento = oDocumento;
                oDuplicar.PerformClick();
                oDocumento._DescargarDatos();
                Refresco();
            }
        }
        #endregion
    }
}
