/*
 * Sets up the browser tab for payment remittances, working like the collection tab but with
 * RemesaBancariaPago, btBrowRemesaPago and the payments scheme enum. It shows remittances not yet
 * posted in red and replaces the stored TIPOREMESA value with its enum description. Each list
 * button builds a fresh remittance and control and hands them to an inherited helper to open,
 * close, post, unpost, generate or view SEPA output. The row and cell handlers are attached once,
 * in the constructor.
 */
using System;
using System.Web;
using System.Drawing;
using System.Windows.Forms;

using brinoria.formul;
using brinoria.interficies;
using brinoria.botones;
using brinoria.docsven;
using brinoria.db;
using brinoria.contabilidad;
using brinoria.contabilidad.UserControls;
using brinoria.functions;

namespace brinoria.formul.Forms
{
    public class BrowserTabDocsRemesasPago : BrowserTabDocsDocumentosOtros, IListasPreviasBotonRemesa, IListasPreviasBoton
    {
        #region Constructors
        
        public BrowserTabDocsRemesasPago(string tcClass, System.Type toTipoObjeto, string tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
            // The type is set both here and in PopulateBrowser, so it is in place before and
            // during the base population.
            TipoDocumento = eTipoDocumento.RemesaPago;
            ewdataGridViewDades.CellFormatting += new DataGridViewCellFormattingEventHandler(EwdataGridViewDades_CellFormatting);
            ewdataGridViewDades.RowPrePaint += new DataGridViewRowPrePaintEventHandler(EwdataGridViewDades_RowPrePaint);
        }

        private void EwdataGridViewDades_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // The grid must have an ASENTADA column. A value that converts to false paints the
            // row's text red.
            if (Convert.ToBoolean(ewdataGridViewDades.Rows[e.RowIndex].Cells["ASENTADA"].Value) == false)
            {
                ewdataGridViewDades.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
            }
        }

        private void EwdataGridViewDades_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The name is upper-cased before comparing, so any casing of the column name matches.
            if (ewdataGridViewDades.Columns[e.ColumnIndex].Name.ToUpper() == "TIPOREMESA")
            {
                TipoEsquemaRemesaSepaPagos valor;

                // The text is parsed as TipoEsquemaRemesaSepaPagos, by name or by numeric value.
                // If the text does not parse, valor holds the enum's default value, and that
                // value's description is what gets looked up.
                Enum.TryParse(e.Value.ToString(), out valor);
                string textoEnum = FUNCTIONS._GetEnumDescription(valor);
                // If the description is empty, the original stored value is displayed unchanged.
                if (!String.IsNullOrEmpty(textoEnum))
                {
                    e.Value = textoEnum;
                }
            }            
        }
        #endregion

        public override void PopulateBrowser()
        {
            TipoDocumento = eTipoDocumento.RemesaPago;
            
            btBrowser toFuncionBoton = new btBrowRemesaPago();
            base.PopulateBrowser(toFuncionBoton);
        }

        #region INTERFACE IListasPreviasBotonRemesa

        public void ListaPrevia_AbrirRemesa()
        {
            // Every call builds its own RemesaBancariaPago and control, and the inherited
            // AbrirRemesa does the work with them.
            RemesaBancariaPago oRemesa = new RemesaBancariaPago();
            btRemesaCerrarAbrir oCerrarAbrir = new btRemesaCerrarAbrir();
            AbrirRemesa(oRemesa, oCerrarAbrir);
        }

        public void ListaPrevia_CerrarRemesa()
        {
            RemesaBancariaPago oRemesa = new RemesaBancariaPago();
            btRemesaCerrarAbrir oCerrarAbrir = new btRemesaCerrarAbrir();
            CerrarRemesa(oRemesa, oCerrarAbrir);
        }

        public void ListaPrevia_ContabRemesa()
        {
            RemesaBancariaPago oRemesa = new RemesaBancariaPago();
            // The same btRemesaContabDescontab type serves both posting and unposting.
            // ContabRemesa or DesContabRemesa chooses which.
            btRemesaContabDescontab oContabDescontab = new btRemesaContabDescontab();
            ContabRemesa(oRemesa, oContabDescontab);
        }

        public void ListaPrevia_DesContabRemesa()
        {
            RemesaBancariaPago oRemesa = new RemesaBancariaPago();
            btRemesaContabDescontab oContabDescontab = new btRemesaContabDescontab();
            DesContabRemesa(oRemesa, oContabDescontab);
        }

        public void ListaPrevia_GenerarSepaRemesa()
        {
            brinoria.contabilidad.RemesaBancariaPago oRemesa = new brinoria.contabilidad.RemesaBancariaPago();
            brinoria.contabilidad.UserControls.btRemesaGenerarSepa oSepa = new brinoria.contabilidad.UserControls.btRemesaGenerarSepa();
            // These are set before the call so the control arrives at accionSepaRemesa already
            // configured. This method uses Generar and the next uses Visualizar, and nothing else
            // differs between the two.
            oSepa._ListasPrevias = true;
            oSepa._eAccion = AccionGenerarVisualizarSepaRemesa.Generar;
            accionSepaRemesa(oRemesa, oSepa);
        }

        public void ListaPrevia_VisualizarSepaRemesa()
        {
            brinoria.contabilidad.RemesaBancariaPago oRemesa = new brinoria.contabilidad.RemesaBancariaPago();
            brinoria.contabilidad.UserControls.btRemesaGenerarSepa oSepa = new brinoria.contabilidad.UserControls.btRemesaGenerarSepa();
            oSepa._ListasPrevias = true;
            oSepa._eAccion = AccionGenerarVisualizarSepaRemesa.Visualizar;
            accionSepaRemesa(oRemesa, oSepa);
        }

        #endregion
    }
}
