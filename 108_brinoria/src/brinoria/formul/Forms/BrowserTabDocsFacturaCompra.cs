/*
 * Sets up the browser tab for purchase invoices. It hands a btBrowFacturaCompra button handler to
 * the base and shows invoices not yet posted in red. The paint handler is attached once in the
 * constructor and reads each row's CONTABILIZADA cell as that row is drawn.
 */
using System;
using System.Web;
using System.Drawing;
using System.Windows.Forms;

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
    public class BrowserTabDocsFacturaCompra : BrowserTabDocsDocumentoCompra
    {
        public BrowserTabDocsFacturaCompra(string tcClass, Type toTipoObjeto, string tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.FacturaCompra;
            ewdataGridViewDades.RowPrePaint += new DataGridViewRowPrePaintEventHandler(EwdataGridViewDades_RowPrePaint);
        }
        
        private void EwdataGridViewDades_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // The grid must have a CONTABILIZADA column. A value that converts to false turns the
            // row's text red, and rows with true are not touched here.
            if (Convert.ToBoolean(ewdataGridViewDades.Rows[e.RowIndex].Cells["CONTABILIZADA"].Value) == false)
            {
                ewdataGridViewDades.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
            }
        }

        public override void PopulateBrowser()
        {
            TipoDocumento = eTipoDocumento.FacturaCompra;
            btBrowser toFuncionBoton = new btBrowFacturaCompra();
            base.PopulateBrowser(toFuncionBoton);
        }
    }
}
