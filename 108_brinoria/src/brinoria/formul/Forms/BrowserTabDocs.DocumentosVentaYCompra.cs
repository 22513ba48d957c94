/*
 * Provides list-browser tabs for sales and purchase documents, with one subclass per document
 * type. Each subclass sets TipoDocumento in its constructor and again in PopulateBrowser, then
 * passes its own btBrow object to the base PopulateBrowser overload. The extra list actions build
 * a document object and a button object for that type, then hand both to Trapaso, Facturar or
 * CobrarTicket. Duplicate actions instead load the selected document themselves, run the duplicate
 * button, release the data and refresh the grid. Chart actions open a btGraficas listing whose
 * before-show handler narrows a filter to the client or supplier of the current grid row.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.txtbox.UserControls;
using brinoria.txtbox;
using brinoria.interficies;
using brinoria.tpv;
using log4net;
using brinoria.botones;
using brinoria.contabilidad;
using brinoria.docscompra;
using brinoria.docscompra.UserControls;
using brinoria.formul.Forms;
using brinoria.botones.Clases;
using brinoria.docsven.UserControls;
using brinoria.usuario;

namespace brinoria.formul.Forms
{
    public partial class BrowserTabDocs : BrowserTab, IListasPreviasDocumento, IListasPreviasPage
    {
    }

    /// <summary>
    /// Common base for the sales tabs; it adds a chart action whose listing is filtered by the
    /// "cliente" column of the selected row.
    /// </summary>
    public class BrowserTabDocsDocumentoVenta : BrowserTabDocs, IListasPreviasBotonGrafica
    {
        public BrowserTabDocsDocumentoVenta(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass, toTipoObjeto, tcPantalla)
        {
        }

        public override void PopulateBrowser()
        {
            base.PopulateBrowser();
        }

        #region IListasPreviasBotonGrafica

        /// <summary>
        /// Uses the general sales listing "GLOBALVEN"; BrowserTabDocsFacturaVenta declares its own
        /// version with a different listing.
        /// </summary>
        public void ListaPrevia_Grafica()
        {
            ShowGrafica("GLOBALVEN");
        }

        /// <summary>
        /// The handler is attached before PerformClick so it can run while the chart opens. The
        /// using block disposes the button once PerformClick returns, and the subscription goes
        /// with it.
        /// </summary>
        protected internal virtual void ShowGrafica(string tcNombreListado = "GLOBALVEN")
        {
            using (btGraficas Botmenu = new btGraficas())
            {
                Botmenu._NombreListado = tcNombreListado;
                Botmenu._Evento_ShowGrafica_before += new btGraficas._btGraficas_Show_Before_Handler(lobtGrafiques__Evento_ShowGrafica_before);
                Botmenu.PerformClick();
            }
        }

        /// <summary>
        /// Reads the client code from the current grid row and fixes the "txtClienteDesdeHasta"
        /// filter of the listing form to that single value. If there is no current row, no
        /// "cliente" column, or the value is blank or whitespace, the filters and tlOk stay
        /// untouched. The cast assumes the form's _Filtros holds a txtClienteDesdeHasta under that
        /// key.
        /// </summary>
        protected internal virtual void lobtGrafiques__Evento_ShowGrafica_before(object sender, ref FormListado toForm, ref bool tlOk)
        {
            string cliente = "";
            DataGridViewRow loCliRow = ewdataGridViewDades.CurrentRow;
            if (loCliRow != null)
            {
                if (ewdataGridViewDades.Columns.Contains("cliente"))
                {
                    cliente = loCliRow.Cells["cliente"].Value.ToString();
                }
            }

            // A blank code would otherwise set an empty single-value filter, so the default range
            // is kept instead.
            if (!string.IsNullOrWhiteSpace(cliente))
            {
                ((txtClienteDesdeHasta)toForm._Filtros["txtClienteDesdeHasta"])._SetValorUnico(cliente);
            }
        }

        #endregion
    }

    /// <summary>
    /// Tab for sales quotes; it adds the transfer and duplicate actions.
    /// </summary>
    public class BrowserTabDocsPresupuestoVenta : BrowserTabDocsDocumentoVenta,
        IListasPreviasBotonTraspasar, IListasPreviasBotonDuplicar
    {
        public BrowserTabDocsPresupuestoVenta(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass,
            toTipoObjeto, tcPantalla)
        {
            // TipoDocumento is assigned here and again in PopulateBrowser, so the value is in
            // place whenever the base overload runs.
            TipoDocumento = eTipoDocumento.PresupuestoVenta;
        }

        public override void PopulateBrowser()
        {
            TipoDocumento = eTipoDocumento.PresupuestoVenta;

            // Each subclass hands its own btBrow class to the base overload in the same way.
            btBrowPresupuestoVenta browPresupuesto = new btBrowPresupuestoVenta();
            base.PopulateBrowser(browPresupuesto);
        }

        #region IListasPreviasBotonTraspasar

        public void ListaPrevia_Traspasar()
        {
            // Builds an empty quote header on a new FormBase and passes it, with the sales
            // transfer button, to Trapaso.
            obveVanPRESUP cabeceraPresupuesto = new obveVanPRESUP(new FormBase());
            btTraspasoVentas btTraspaso = new btTraspasoVentas();
            Trapaso(cabeceraPresupuesto, btTraspaso);
        }

        #endregion

        #region IListasPreviasBotonDuplicar

        /// <summary>
        /// RecuperarCodigo fills lccodigo for the selected row, using "|" as the separator. When
        /// "|" appears after the first character, the text after it becomes the second _Load
        /// argument and the text before it the third. For example, "A|123" loads ("123", "A"). With
        /// no "|", or one at position 0 such as "|123", the whole string is passed with "" as the
        /// third argument.
        /// </summary>
        public void ListaPrevia_Duplicar()
        {
            string lccodigo = "";
            obveVanPRESUP loDocVenta = new obveVanPRESUP();
            if (loDocVenta != null && RecuperarCodigo(ref lccodigo, "|"))
            {
                // The company code comes from the global variable "wc_empresa" and is the first
                // argument of every _Load in these tabs.
                string lcempresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                if (lccodigo.IndexOf("|") > 0)
                {
                    loDocVenta._Load(lcempresa, lccodigo.Substring(lccodigo.IndexOf("|") + 1), lccodigo.Substring(0, lccodigo.IndexOf("|")), "GESTION");
                }
                else
                {
                    loDocVenta._Load(lcempresa, lccodigo, "", "GESTION");
                }

                // The duplicate button works on the document already loaded above, so _Load must
                // happen before PerformClick.
                btDuplicarVentas btDuplicarVenta = new btDuplicarVentas();
                btDuplicarVenta._Documento = loDocVenta;
                btDuplicarVenta.PerformClick();

                // The loaded data is released after the duplicate runs, and Refresco reloads the
                // list so a new document can appear.
                loDocVenta._DescargarDatos();
                Refresco();
            }
        }

        #endregion
    }

    /// <summary>
    /// Tab for till tickets; it adds the action that collects payment on a ticket.
    /// </summary>
    public class BrowserTabDocsTicket : BrowserTabDocsDocumentoVenta,
        IListasPreviasBotonCobrarTicket
    {
        public BrowserTabDocsTicket(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass,
            toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.Ticket;
        }

        public override void PopulateBrowser()
        {
            TipoDocumento = eTipoDocumento.Ticket;

            btBrowTicket browTicket = new btBrowTicket();
            base.PopulateBrowser(browTicket);
        }

        #region IListasPreviasBotonCobrarTicket

        /// <summary>
        /// Passes an empty TPV sales document and the cash-collection button to CobrarTicket.
        /// </summary>
        public void ListaPrevia_CobrarTicket()
        {
            obveVanTPV docventatpv = new obveVanTPV();
            btCobrosCaja btcobroscaja = new btCobrosCaja();
            CobrarTicket(docventatpv, btcobroscaja);
        }

        #endregion
    }

    /// <summary>
    /// Tab for sales delivery notes; it adds the invoicing action.
    /// </summary>
    public class
        BrowserTabDocsAlbaranVenta : BrowserTabDocsDocumentoVenta,
        IListasPreviasBotonFacturar
    {
        public BrowserTabDocsAlbaranVenta(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass,
            toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.AlbaranVenta;
        }

        public override void PopulateBrowser()
        {
            TipoDocumento = eTipoDocumento.AlbaranVenta;

            btBrowAlbaranVenta browAlbaran = new btBrowAlbaranVenta();
            base.PopulateBrowser(browAlbaran);
        }

        #region IListasPreviasBotonFacturar

        public void ListaPrevia_Facturar()
        {
            // Invoicing pairs a TPV sales document with the delivery-note invoicing button and
            // delegates to Facturar.
            obveVanTPV docVentaTPV = new obveVanTPV();
            btFacturarAlbaranVenta btFacturarVenta = new btFacturarAlbaranVenta();
            Facturar(docVentaTPV, btFacturarVenta);
        }

        #endregion
    }
    
    /// <summary>
    /// Tab for sales deposit documents; it adds only the transfer action.
    /// </summary>
    public class BrowserTabDocsDepositoVenta : BrowserTabDocsDocumentoVenta,
        IListasPreviasBotonTraspasar
    {
        public BrowserTabDocsDepositoVenta(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass,
            toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.DepositoVenta;
        }

        public override void PopulateBrowser()
        {
            TipoDocumento = eTipoDocumento.DepositoVenta;

            btBrowDepositoVenta browDeposito = new btBrowDepositoVenta();
            base.PopulateBrowser(browDeposito);
        }

        #region IListasPreviasBotonTraspasar

        public void ListaPrevia_Traspasar()
        {
            // Uses the same transfer button as quotes and orders; only the document object
            // differs.
            obveVanDEPOSITO docVentaDepos = new obveVanDEPOSITO(new FormBase());
            btTraspasoVentas btTraspaso = new btTraspasoVentas();
            Trapaso(docVentaDepos, btTraspaso);
        }

        #endregion
    }

    /// <summary>
    /// Tab for sales orders; it adds the transfer and duplicate actions.
    /// </summary>
    public class
        BrowserTabDocsPedidoVenta : BrowserTabDocsDocumentoVenta,
        IListasPreviasBotonTraspasar, IListasPreviasBotonDuplicar
    {
        public BrowserTabDocsPedidoVenta(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass,
            toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.PedidoVenta;
        }

        public override void PopulateBrowser()
        {
            TipoDocumento = eTipoDocumento.PedidoVenta;

            btBrowPedidoVenta browPedido = new btBrowPedidoVenta();
            base.PopulateBrowser(browPedido);
        }

        #region IListasPreviasBotonTraspasar

        public void ListaPrevia_Traspasar()
        {
            obveVanPED docventaped = new obveVanPED(new FormBase());
            btTraspasoVentas btTraspaso = new btTraspasoVentas();
            Trapaso(docventaped, btTraspaso);
        }

        #endregion

        #region IListasPreviasBotonDuplicar

        /// <summary>
        /// Splits the code the same way as the quote tab. For "B|77" it loads ("77", "B"); "77" on
        /// its own loads ("77", "").
        /// </summary>
        public void ListaPrevia_Duplicar()
        {
            string lccodigo = "";
            obveVanPED docventaped = new obveVanPED();
            if (docventaped != null && RecuperarCodigo(ref lccodigo, "|"))
            {
                string lcempresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                if (lccodigo.IndexOf("|") > 0)
                {
                    docventaped._Load(lcempresa, lccodigo.Substring(lccodigo.IndexOf("|") + 1), lccodigo.Substring(0, lccodigo.IndexOf("|")), "GESTION");
                }
                else
                {
                    docventaped._Load(lcempresa, lccodigo, "", "GESTION");
                }

                btDuplicarVentas btDuplicarVenta = new btDuplicarVentas();
                btDuplicarVenta._Documento = docventaped;
                btDuplicarVenta.PerformClick();

                docventaped._DescargarDatos();
                Refresco();
            }
        }

        #endregion
    }

    /// <summary>
    /// Tab for sales invoices; it colours rows by accounting state and uses its own chart listing.
    /// </summary>
    public class
        BrowserTabDocsFacturaVenta : BrowserTabDocsDocumentoVenta,
        IListasPreviasBotonGrafica
    {
        public BrowserTabDocsFacturaVenta(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass,
            toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.FacturaVenta;

            // The handler is attached once here, so every row the grid paints is checked.
            ewdataGridViewDades.RowPrePaint += EwdataGridViewDades_RowPrePaint;
        }

        /// <summary>
        /// Paints a row's text red when its "CONTABILIZADA" cell converts to false; a null cell
        /// also converts to false. The handler only ever sets red, so rows whose value is true keep
        /// whatever colour their style already has.
        /// </summary>
        private void EwdataGridViewDades_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (!Convert.ToBoolean(ewdataGridViewDades.Rows[e.RowIndex].Cells["CONTABILIZADA"].Value))
            {
                ewdataGridViewDades.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
            }
        }

        public override void PopulateBrowser()
        {
            TipoDocumento = eTipoDocumento.FacturaVenta;

            btBrowFacturaVenta browFactura = new btBrowFacturaVenta();
            base.PopulateBrowser(browFactura);
        }

        #region IListasPreviasBotonGrafica

        /// <summary>
        /// Hides the inherited method, which is not virtual. Because the class lists
        /// IListasPreviasBotonGrafica again, calls made through that interface reach this version
        /// and open "COM_CLI" instead of "GLOBALVEN".
        /// </summary>
        public void ListaPrevia_Grafica()
        {
            ShowGrafica("COM_CLI");
        }

        #endregion
    }

    /// <summary>
    /// Common base for the purchase tabs; its chart is filtered by the "proveedor" column.
    /// </summary>
    public class
        BrowserTabDocsDocumentoCompra : BrowserTabDocs,
        IListasPreviasBotonGrafica
    {
        /// <summary>
        /// Evaluated once, when the tab object is created. It is true for a user who is not a super
        /// user and has special option "0087" or "0013".
        /// </summary>
        protected internal bool _NoVisualizarCostes = (!Usuario._This._IsSuperUser && (Usuario._This._Opcesp("0087") || Usuario._This._Opcesp("0013")));

        public BrowserTabDocsDocumentoCompra(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass,
            toTipoObjeto, tcPantalla)
        {
        }

        public override void PopulateBrowser()
        {
            base.PopulateBrowser();
        }

        #region IListasPreviasBotonGrafica

        public void ListaPrevia_Grafica()
        {
            ShowGrafica("GLOBALCOM");
        }

        /// <summary>
        /// Unlike the sales version, this also sets _InformacionContextual before the click.
        /// </summary>
        protected internal virtual void ShowGrafica(string tcNombreListado = "GLOBALCOM")
        {
            using (btGraficas Botmenu = new btGraficas())
            {
                Botmenu._InformacionContextual = true;
                Botmenu._NombreListado = tcNombreListado;
                Botmenu._Evento_ShowGrafica_before += new btGraficas._btGraficas_Show_Before_Handler(lobtGrafiques__Evento_ShowGrafica_before);
                Botmenu.PerformClick();
            }
        }

        /// <summary>
        /// Same flow as the sales handler, but it reads "proveedor" and sets the
        /// "txtProveedDesdeHasta" filter; the local named cliente holds the supplier code.
        /// </summary>
        protected internal virtual void lobtGrafiques__Evento_ShowGrafica_before(object sender, ref FormListado toForm, ref bool tlOk)
        {
            string cliente = "";
            DataGridViewRow loCliRow = ewdataGridViewDades.CurrentRow;
            if (loCliRow != null)
            {
                if (ewdataGridViewDades.Columns.Contains("proveedor"))
                {
                    cliente = loCliRow.Cells["proveedor"].Value.ToString();
                }
            }

            if (!string.IsNullOrWhiteSpace(cliente))
            {
                ((txtProveedDesdeHasta)toForm._Filtros["txtProveedDesdeHasta"])._SetValorUnico(cliente);
            }
        }

        #endregion
    }

    /// <summary>
    /// Tab for purchase proposals; it adds the transfer and duplicate actions.
    /// </summary>
    public class BrowserTabDocsPropuestaCompra : BrowserTabDocsDocumentoCompra,
        IListasPreviasBotonTraspasar, IListasPreviasBotonDuplicar
    {
        public BrowserTabDocsPropuestaCompra(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass,
            toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.PropuestaCompra;
        }

        public override void PopulateBrowser()
        {
            TipoDocumento = eTipoDocumento.PropuestaCompra;

            btBrowPropuestaCompra browPropuesta = new btBrowPropuestaCompra();
            base.PopulateBrowser(browPropuesta);
        }

        #region IListasPreviasBotonTraspasar

        public void ListaPrevia_Traspasar()
        {
            // The purchase transfer uses btTraspasoCompras with an empty proposal header on a new
            // FormBase.
            ewDocCompraPROPUESTA cabeceraPropuesta = new ewDocCompraPROPUESTA(new FormBase());
            btTraspasoCompras btTraspaso = new btTraspasoCompras();
            Trapaso(cabeceraPropuesta, btTraspaso);
        }

        #endregion

        #region IListasPreviasBotonDuplicar

        /// <summary>
        /// Same code split and load sequence as the sales duplicates, but with the purchase
        /// proposal document and btDuplicarCompras.
        /// </summary>
        public void ListaPrevia_Duplicar()
        {
            string lccodigo = "";
            ewDocCompraPROPUESTA loDocCompra = new ewDocCompraPROPUESTA();
            if (loDocCompra != null && RecuperarCodigo(ref lccodigo, "|"))
            {
                string lcempresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                if (lccodigo.IndexOf("|") > 0)
                {
                    loDocCompra._Load(lcempresa, lccodigo.Substring(lccodigo.IndexOf("|") + 1), lccodigo.Substring(0, lccodigo.IndexOf("|")), "GESTION");
                }
                else
                {
                    loDocCompra._Load(lcempresa, lccodigo, "", "GESTION");
                }

                btDuplicarCompras btDuplicarCompra = new btDuplicarCompras();
                btDuplicarCompra._Documento = loDocCompra;
                btDuplicarCompra.PerformClick();

                loDocCompra._DescargarDatos();
                Refresco();
            }
        }

        #endregion
    }

    /// <summary>
    /// Tab for purchase deposit documents; it adds only the transfer action.
    /// </summary>
    public class BrowserTabDocsDepositoCompra : BrowserTabDocsDocumentoCompra,
        IListasPreviasBotonTraspasar
    {
        public BrowserTabDocsDepositoCompra(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass,
            toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.DepositoCompra;
        }

        public override void PopulateBrowser()
        {
            TipoDocumento = eTipoDocumento.DepositoCompra;

            btBrowDepositoCompra browDeposito = new btBrowDepositoCompra();
            base.PopulateBrowser(browDeposito);
        }

        #region IListasPreviasBotonTraspasar

        public void ListaPrevia_Traspasar()
        {
            ewDocCompraDEPOSITO docCompraDepos = new ewDocCompraDEPOSITO(new FormBase());
            btTraspasoCompras btTraspaso = new btTraspasoCompras();
            Trapaso(docCompraDepos, btTraspaso);
        }

        #endregion
    }

    /// <summary>
    /// Tab for purchase delivery notes; it adds the invoicing action.
    /// </summary>
    public class BrowserTabDocsAlbaranCompra : BrowserTabDocsDocumentoCompra,
        IListasPreviasBotonFacturar
    {
        public BrowserTabDocsAlbaranCompra(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass,
            toTipoObjeto, tcPantalla)
        {
            TipoDocumento = eTipoDocumento.AlbaranCompra;
        }

        public override void PopulateBrowser()
        {
            TipoDocumento = eTipoDocumento.AlbaranCompra;

            btBrowAlbaranCompra browAlbaran = new btBrowAlbaranCompra();
            base.PopulateBrowser(browAlbaran);
        }

        #region IListasPreviasBotonFacturar

        /// <summary>
        /// Here invoicing passes a purchase delivery-note document and btContabilizarAlbaran to
        /// Facturar, not a dedicated invoicing button.
        /// </summary>
        public void ListaPrevia_Facturar()
        {
            ewDocCompraALBARAN docCompraAlbaran = new ewDocCompraALBARAN();
            btContabilizarAlbaran btFacturarCompra = new btContabilizarAlbaran();
            Facturar(docCompraAlbaran, btFacturarCompra);
        }

        #endregion
    }
}
