/*
 * Sets up the browser tab for collection remittances. It hands a btBrowRemesaCobro handler to the
 * base, shows remittances not yet posted in red, and displays the TIPOREMESA column by its enum
 * description. It also answers the list's remittance buttons: each one creates a fresh
 * RemesaBancariaCobro and the matching control, then passes both to an inherited helper for the
 * open, close, post, unpost or SEPA step. Both grid handlers are wired in the constructor, so they
 * run for every row painted and every cell formatted.
 */
using System;
using System.Windows.Forms;

using brinoria.formul;
using brinoria.db;
using brinoria.interficies;
using brinoria.botones;
using brinoria.docsven;
using brinoria.contabilidad;
using brinoria.contabilidad.UserControls;
using brinoria.functions;
using System.Web;
using System.Drawing;

namespace brinoria.formul.Forms
{
    public class BrowserTabDocsRemesasCobro : BrowserTabDocsDocumentosOtros, IListasPreviasBotonRemesa, IListasPreviasBoton
    {
        #region Constructors
        
        public BrowserTabDocsRemesasCobro(string tcClass, System.Type toTipoObjeto, string tcPantalla)
            : base(tcClass, toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.RemesaPago;
            ewdataGridViewDades.CellFormatting += new DataGridViewCellFormattingEventHandler(EwdataGridViewDades_CellFormatting);
            ewdataGridViewDades.RowPrePaint += new DataGridViewRowPrePaintEventHandler(EwdataGridViewDades_RowPrePaint);
        }

        private void EwdataGridViewDades_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // The grid must have an ASENTADA column. Rows whose value converts to false get red
            // text, and other rows are left as they are.
            if (Convert.ToBoolean(ewdataGridViewDades.Rows[e.RowIndex].Cells["ASENTADA"].Value) == false)
            {
                ewdataGridViewDades.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
            }
        }

        private void EwdataGridViewDades_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The name is compared in upper case, so the column is found whatever casing the query
            // gives it.
            if (ewdataGridViewDades.Columns[e.ColumnIndex].Name.ToUpper() == "TIPOREMESA")
            {
                TipoEsquemaRemesaSepa valor;
                // Enum.TryParse accepts either a member name or its numeric value as text, giving
                // TipoEsquemaRemesaSepa as the type for collections. If the text does not parse,
                // valor holds the enum's default value, and that value's description is looked up.
                Enum.TryParse(e.Value.ToString(), out valor);
                string textoEnum = FUNCTIONS._GetEnumDescription(valor);
                // If the description is empty, the stored value is left on screen.
                if(!String.IsNullOrEmpty(textoEnum))
                {
                    e.Value = textoEnum;
                }
            }            
        }
        #endregion

        public override void PopulateBrowser()
        {
            TipoDocumento = eTipoDocumento.RemesaPago;
            
            // Only the handler type differs from the payment tab, which passes btBrowRemesaPago.
            btBrowser toFuncionBoton = new btBrowRemesaCobro();
            base.PopulateBrowser(toFuncionBoton);
        }

        #region INTERFACE IListasPreviasBotonRemesa

        public void ListaPrevia_AbrirRemesa()
        {
            // A new remittance object and control are created on every call, so nothing is carried
            // over between button presses. Open and close share one control type,
            // btRemesaCerrarAbrir, and the inherited helper decides the direction.
            RemesaBancariaCobro oRemesa = new RemesaBancariaCobro();
            btRemesaCerrarAbrir oCerrarAbrir = new btRemesaCerrarAbrir();
            AbrirRemesa(oRemesa, oCerrarAbrir);
        }

        public void ListaPrevia_CerrarRemesa()
        {
            RemesaBancariaCobro oRemesa = new RemesaBancariaCobro();
            btRemesaCerrarAbrir oCerrarAbrir = new btRemesaCerrarAbrir();
            CerrarRemesa(oRemesa, oCerrarAbrir);
        }

        public void ListaPrevia_ContabRemesa()
        {
            RemesaBancariaCobro oRemesa = new RemesaBancariaCobro();
            // Posting and unposting share btRemesaContabDescontab. The direction comes from
            // whether ContabRemesa or DesContabRemesa receives it.
            btRemesaContabDescontab oContabDescontab = new btRemesaContabDescontab();
            ContabRemesa(oRemesa, oContabDescontab);
        }

        public void ListaPrevia_DesContabRemesa()
        {
            RemesaBancariaCobro oRemesa = new RemesaBancariaCobro();
            btRemesaContabDescontab oContabDescontab = new btRemesaContabDescontab();
            DesContabRemesa(oRemesa, oContabDescontab);
        }

        public void ListaPrevia_GenerarSepaRemesa()
        {
            brinoria.contabilidad.RemesaBancariaCobro oRemesa = new brinoria.contabilidad.RemesaBancariaCobro();
            brinoria.contabilidad.UserControls.btRemesaGenerarSepa oSepa = new brinoria.contabilidad.UserControls.btRemesaGenerarSepa();
            // Both flags are set on the control before it is handed to accionSepaRemesa. The two
            // SEPA methods differ only in _eAccion: Generar here and Visualizar below.
            oSepa._ListasPrevias = true;
            oSepa._eAccion = AccionGenerarVisualizarSepaRemesa.Generar;
            accionSepaRemesa(oRemesa, oSepa);
        }

        public void ListaPrevia_VisualizarSepaRemesa()
        {
            brinoria.contabilidad.RemesaBancariaCobro oRemesa = new brinoria.contabilidad.RemesaBancariaCobro();
            brinoria.contabilidad.UserControls.btRemesaGenerarSepa oSepa = new brinoria.contabilidad.UserControls.btRemesaGenerarSepa();
            oSepa._ListasPrevias = true;
            oSepa._eAccion = AccionGenerarVisualizarSepaRemesa.Visualizar;
            accionSepaRemesa(oRemesa, oSepa);
        }

        #endregion
    }
}
