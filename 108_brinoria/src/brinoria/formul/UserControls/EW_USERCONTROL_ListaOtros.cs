/*
 * Defines the "listas previas" (list-screen) controls for several document kinds. These cover
 * purchase deposits, delivery notes, orders and invoices, accounting entries, payment and
 * collection remittances, stock transfers, adjustments, inventories, initial stock and forecast
 * groupings. Most constructors store the document type in _TipoDocumento, and most PopulateBrowser
 * overrides store it again, create a fresh browse button in btBrowDocuments and hand that button
 * to the inherited PopulateBrowser overload. Toolbar interface methods pair a newly created
 * document object with a newly created action button and pass both to an inherited helper such as
 * Trapaso, Facturar or AbrirRemesa. Grid colouring and formatting handlers are attached in
 * _SetBrowserProperties after the base configuration and detached in Dispose when the browser and
 * grid still exist.
 */
using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.docsven;
using brinoria.contabilidad.UserControls;
using brinoria.docscompra;
using brinoria.docscompra.UserControls;
using brinoria.contabilidad;

namespace brinoria.formul.UserControls
{
    public class ListasPreviasDocsDepositoCompra : ListasPreviasDocsDocumentoCompra, interficies.IListasPreviasBotonTraspasar
    {
        /// <summary>
        /// The type is set here so it is already in place before any browser population;
        /// PopulateBrowser sets it again.
        /// </summary>
        public ListasPreviasDocsDepositoCompra(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass, toTipoObjeto, tcPantalla)
        {
            _TipoDocumento = eTipoDocumento.DepositoCompra;
        }

        public override void PopulateBrowser()
        {
            // Assigned again so the value is the deposit type at the moment the inherited
            // PopulateBrowser overload reads it, whatever was stored since construction.
            _TipoDocumento = eTipoDocumento.DepositoCompra;
            // A new browse button is created on every call and replaces the reference held in
            // btBrowDocuments.
            btBrowDocuments = new brinoria.botones.btBrowDepositoCompra();
            base.PopulateBrowser(btBrowDocuments);
        }

        #region Métodos de la Interfaz IListasPreviasBotonTraspasar
        /// <summary>
        /// Transfer action: a new deposit document, bound to a new FormBase, and a new transfer
        /// button are passed to the inherited Trapaso helper, which receives both as arguments.
        /// </summary>
        public void ListaPrevia_Traspasar()
        {
            ewDocCompraDEPOSITO oDC = new ewDocCompraDEPOSITO(new FormBase());
            btTraspasoCompras oBt = new btTraspasoCompras();
            Trapaso(oDC, oBt);
        }
        #endregion
    }

    public class ListasPreviasDocsAlbaranCompra : ListasPreviasDocsDocumentoCompra, interficies.IListasPreviasBotonFacturar
    {
        public ListasPreviasDocsAlbaranCompra(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass, toTipoObjeto, tcPantalla)
        {
            _TipoDocumento = eTipoDocumento.AlbaranCompra;
        }

        public override void PopulateBrowser()
        {
            _TipoDocumento = eTipoDocumento.AlbaranCompra;
            btBrowDocuments = new brinoria.botones.btBrowAlbaranCompra();
            base.PopulateBrowser(btBrowDocuments);
        }

        #region Métodos de la Interfaz IListasPreviasBotonFacturar
        /// <summary>
        /// Invoicing action: unlike the transfer actions, the delivery-note document is built
        /// without a FormBase, and it is paired with the posting button for the inherited Facturar
        /// helper.
        /// </summary>
        public void ListaPrevia_Facturar()
        {
            ewDocCompraALBARAN oDc = new ewDocCompraALBARAN();
            btContabilizarAlbaran oBt = new btContabilizarAlbaran();
            Facturar(oDc, oBt);
        }
        #endregion
    }

    public class ListasPreviasDocsPedidoCompra : ListasPreviasDocsDocumentoCompra, interficies.IListasPreviasBotonTraspasar, interficies.IListasPreviasBotonDuplicar
    {
        public ListasPreviasDocsPedidoCompra
        (
               string tcClass
            ,  Type toTipoObjeto
            ,  string tcPantalla
        )
        : base(
               tcClass
            ,  toTipoObjeto
            ,  tcPantalla
        )
        {
            _TipoDocumento = eTipoDocumento.PedidoCompra;
        }

        public override void PopulateBrowser()
        {
            _TipoDocumento = eTipoDocumento.PedidoCompra;
            btBrowDocuments = new brinoria.botones.btBrowPedidoCompra();
            base.PopulateBrowser(btBrowDocuments);
        }

        #region Métodos de la Interfaz IListasPreviasBotonTraspasar

        /// <summary>
        /// Same transfer pattern as the deposit list, but with an order document bound to a new
        /// FormBase.
        /// </summary>
        public void ListaPrevia_Traspasar()
        {
            ewDocCompraPEDIDO oDC = new ewDocCompraPEDIDO(new FormBase());
            btTraspasoCompras oBt = new btTraspasoCompras();
            Trapaso(oDC, oBt);
        }
        #endregion

        #region Métodos de la Interfaz IListasPreviasBotonDuplicar

        /// <summary>
        /// Duplicates the selected order in five steps. It reads the selected code, loads that
        /// order, runs the duplicate button on it, unloads the document and refreshes the list;
        /// each step depends on the previous one.
        /// </summary>
        public void ListaPrevia_Duplicar()
        {
            string tCodigo = "";
            ewDocCompraPEDIDO oDC = new ewDocCompraPEDIDO();

            if (oDC != null)
            {
                // RecuperarCodigo fills tCodigo through ref using "|" as separator; when it
                // returns false nothing is loaded or duplicated.
                if (RecuperarCodigo(ref tCodigo, "|"))
                {
                    // The company code comes from the global variable "wc_empresa" and is
                    // converted to a string, which yields an empty string when the variable is
                    // null.
                    string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                    string nDocGesID;

                    // Example: "A7|1043" has the bar at index 2, so the id is "1043" and the
                    // prefix is "A7". A code with no bar, or with the bar at index 0 such as
                    // "|1043", takes the else branch and the whole string is used as the id.
                    if(tCodigo.IndexOf("|") > 0)
                    {
                        nDocGesID = tCodigo.Substring(tCodigo.IndexOf("|") + 1);
                        // Arguments are company, id after the bar, text before the bar, and the
                        // literal "GESTION".
                        oDC._Load(empresa, nDocGesID, tCodigo.Substring(0, tCodigo.IndexOf("|")), "GESTION");
                    }
                    else
                    {
                        nDocGesID = tCodigo;
                        // Without a usable prefix an empty string is passed in its place.
                        oDC._Load(empresa, nDocGesID, "", "GESTION");
                    }

                    //** Declaramos el objeto para el usocontrol de duplicación de documentos 
                    btDuplicarCompras oDupBT = new btDuplicarCompras
                    {
                        _Documento = oDC
                    };

                    // The duplicate button acts on the document given through _Documento, so the
                    // _Load above must run first.
                    oDupBT.PerformClick();

                    // Releases the data loaded into oDC once duplication has run.
                    oDC._DescargarDatos();

                    // The list is refreshed only after the document has been unloaded, so the
                    // refresh follows the whole duplicate step.
                    Refresco();
                }
            }
        }

        #endregion


    }

    /// <summary>
    /// Purchase invoice list whose grid shows in red the rows whose CONTABILIZADA column is not
    /// true.
    /// </summary>
    public class ListasPreviasDocsFacturaCompra : ListasPreviasDocsDocumentoCompra
    {
        public ListasPreviasDocsFacturaCompra(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass, toTipoObjeto, tcPantalla)
        {
            _TipoDocumento = eTipoDocumento.FacturaCompra;
        }

        private void EwdataGridViewDades_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                // Convert.ToBoolean(null) gives false, so a null cell turns the row red. A DBNull
                // value or an unconvertible string throws, and the empty catch leaves the row's
                // colour unchanged. A missing CONTABILIZADA column also throws and is swallowed
                // there.
                if (!Convert.ToBoolean(_Browser._Grid.Rows[e.RowIndex].Cells["CONTABILIZADA"].Value))
                {
                    // Only red is ever set here; the handler never sets any other colour for the
                    // row.
                    _Browser._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch { }
        }

        protected internal override void _SetBrowserProperties()
        {
            base._SetBrowserProperties();
            // Subscribed after the base configuration so the grid exists. Dispose removes the same
            // handler to keep the grid from holding a reference to this control.
            _Browser._Grid.RowPrePaint += EwdataGridViewDades_RowPrePaint;
        }

        public override void PopulateBrowser()
        {
            _TipoDocumento = eTipoDocumento.FacturaCompra;
            btBrowDocuments = new brinoria.botones.btBrowFacturaCompra();
            base.PopulateBrowser(btBrowDocuments);
        }

        protected override void Dispose(bool disposing)
        {
            // Detaching is skipped when the browser, its UI or its grid is missing, so Dispose
            // does not dereference null.
            if (_Browser != null && _Browser._BrowserUI != null && _Browser._Grid != null)
            {
                _Browser._Grid.RowPrePaint -= EwdataGridViewDades_RowPrePaint;
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Common base for the non-purchase lists; its parameterless PopulateBrowser overrides the type
    /// and key after the base has run.
    /// </summary>
    public class ListasPreviasDocsDocumentosOtros : ListasPreviasDocs
    {
        public ListasPreviasDocsDocumentosOtros(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass, toTipoObjeto, tcPantalla)
        {
        }

        public override void PopulateBrowser()
        {
            // Runs the base population first. The type and the key "DOCUMENTO" are then written
            // last, overwriting whatever the base set. The subclasses below call the overload that
            // takes a button, not this one.
            base.PopulateBrowser();
            _TipoDocumento = eTipoDocumento.Indeterminado;
            _Browser._BrowserData._Clave = "DOCUMENTO";
        }
    }

    public class ListasPreviasDocsAsientos : ListasPreviasDocsDocumentosOtros
    {
        public ListasPreviasDocsAsientos(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass, toTipoObjeto, tcPantalla)
        {
            _TipoDocumento = eTipoDocumento.Asientos;
        }

        public override void PopulateBrowser()
        {
            _TipoDocumento = eTipoDocumento.Asientos;
            btBrowDocuments = new brinoria.botones.btBrowAsientos();
            base.PopulateBrowser(btBrowDocuments);
        }

        /// <summary>
        /// The browse button is disposed only when disposing is true, and the field is set to null
        /// so a second Dispose skips it; base disposal always runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (btBrowDocuments != null)
                {
                    btBrowDocuments.Dispose();
                    btBrowDocuments = null;
                }
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Payment remittance list with two grid handlers and the remittance toolbar actions (open,
    /// close, post, unpost, generate SEPA, view SEPA).
    /// </summary>
    public class ListasPreviasDocsRemesasPago : ListasPreviasDocsDocumentosOtros, interficies.IListasPreviasBotonRemesa
    {
        public ListasPreviasDocsRemesasPago
        (
               string tcClass
            ,  Type toTipoObjeto
            ,  string tcPantalla
        )
        : base(
               tcClass
            ,  toTipoObjeto
            ,  tcPantalla
        )
        {
            _TipoDocumento = eTipoDocumento.RemesaPago;
        }

        protected internal override void _SetBrowserProperties()
        {
            base._SetBrowserProperties();
            // Both handlers are attached after the base grid setup; Dispose detaches exactly these
            // two.
            _Browser._Grid.CellFormatting += new DataGridViewCellFormattingEventHandler(EwdataGridViewDades_CellFormatting);
            _Browser._Grid.RowPrePaint += new DataGridViewRowPrePaintEventHandler(EwdataGridViewDades_RowPrePaint);
        }

        private void EwdataGridViewDades_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                // Rows whose ASENTADA value is not true are painted red. Null counts as false, and
                // a value that fails conversion is swallowed by the catch, leaving the row
                // unchanged.
                if (!Convert.ToBoolean(_Browser._Grid.Rows[e.RowIndex].Cells["ASENTADA"].Value))
                {
                    _Browser._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch { }
        }
        /// <summary>
        /// Replaces the raw TIPOREMESA cell value with the enum description. The column name is
        /// upper-cased first, so the match ignores case.
        /// </summary>
        private void EwdataGridViewDades_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (_Browser._Grid.Columns[e.ColumnIndex].Name.ToUpper() == "TIPOREMESA")
            {
                TipoEsquemaRemesaSepaPagos EnumVar;
                // The TryParse result is not checked: if the text does not parse, EnumVar keeps
                // the enum's default value, and that value's description is what gets looked up.
                Enum.TryParse(e.Value.ToString(), out EnumVar);
                string EnumName = functions.FUNCTIONS._GetEnumDescription(EnumVar);
                // An empty or null description leaves the original cell value on display.
                if (!string.IsNullOrEmpty(EnumName))
                {
                    e.Value = EnumName;
                }
            }
        }
        public override void PopulateBrowser()
        {
            _TipoDocumento = eTipoDocumento.RemesaPago;
            btBrowDocuments = new brinoria.botones.btBrowRemesaPago();
            base.PopulateBrowser(btBrowDocuments);
        }
        #region Métodos de la Interfaz IListasPreviasBotonRemesa
        /// <summary>
        /// Each remittance action builds a new payment remittance and the matching button and
        /// delegates to the inherited helper named after the action.
        /// </summary>
        public void ListaPrevia_AbrirRemesa()
        {
            RemesaBancariaPago oDoc = new RemesaBancariaPago();
            btRemesaCerrarAbrir oBt = new btRemesaCerrarAbrir();
            AbrirRemesa(oDoc, oBt);
        }
        public void ListaPrevia_CerrarRemesa()
        {
            RemesaBancariaPago oDoc = new RemesaBancariaPago();
            btRemesaCerrarAbrir oBt = new btRemesaCerrarAbrir();
            CerrarRemesa(oDoc, oBt);
        }
        public void ListaPrevia_ContabRemesa()
        {
            RemesaBancariaPago oDoc = new RemesaBancariaPago();
            btRemesaContabDescontab oBt = new btRemesaContabDescontab();
            ContabRemesa(oDoc, oBt);
        }
        public void ListaPrevia_DesContabRemesa()
        {
            RemesaBancariaPago oDoc = new RemesaBancariaPago();
            btRemesaContabDescontab oBt = new btRemesaContabDescontab();
            DesContabRemesa(oDoc, oBt);
        }
        public void ListaPrevia_GenerarSepaRemesa()
        {
            RemesaBancariaPago oDoc = new RemesaBancariaPago();
            btRemesaGenerarSepa oBt = new btRemesaGenerarSepa();
            // _ListasPrevias marks the button as used from the list, and _eAccion picks Generar.
            // The visualise action below differs only in setting Visualizar.
            oBt._ListasPrevias = true;
            oBt._eAccion = AccionGenerarVisualizarSepaRemesa.Generar;

            accionSepaRemesa(oDoc, oBt);
        }
        public void ListaPrevia_VisualizarSepaRemesa()
        {
            RemesaBancariaPago oDoc = new RemesaBancariaPago();
            btRemesaGenerarSepa oBt = new btRemesaGenerarSepa();
            oBt._ListasPrevias = true;
            oBt._eAccion = AccionGenerarVisualizarSepaRemesa.Visualizar;

            accionSepaRemesa(oDoc, oBt);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Same null guard as the invoice list; both handlers are removed before base disposal.
            if (_Browser != null && _Browser._BrowserUI != null && _Browser._Grid != null)
            {
                _Browser._Grid.CellFormatting -= EwdataGridViewDades_CellFormatting;
                _Browser._Grid.RowPrePaint -= EwdataGridViewDades_RowPrePaint;
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Collection remittance list, built like the payment list but using RemesaBancariaCobro
    /// documents, the TipoEsquemaRemesaSepa enum and the collection browse button.
    /// </summary>
    public class ListasPreviasDocsRemesasCobro : ListasPreviasDocsDocumentosOtros, interficies.IListasPreviasBotonRemesa
    {
        public ListasPreviasDocsRemesasCobro
        (
               string tcClass
            ,  Type toTipoObjeto
            ,  string tcPantalla
        )
        : base(
               tcClass
            ,  toTipoObjeto
            ,  tcPantalla
        )
        {
            _TipoDocumento = eTipoDocumento.RemesaPago;
        }

        protected internal override void _SetBrowserProperties()
        {
            base._SetBrowserProperties();
            _Browser._Grid.CellFormatting += new DataGridViewCellFormattingEventHandler(EwdataGridViewDades_CellFormatting);
            _Browser._Grid.RowPrePaint += new DataGridViewRowPrePaintEventHandler(EwdataGridViewDades_RowPrePaint);
        }

        private void EwdataGridViewDades_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                if (!Convert.ToBoolean(_Browser._Grid.Rows[e.RowIndex].Cells["ASENTADA"].Value))
                {
                    _Browser._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch { }
        }
        private void EwdataGridViewDades_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (_Browser._Grid.Columns[e.ColumnIndex].Name.ToUpper() == "TIPOREMESA")
            {
                // Uses the collection scheme enum instead of the payment one; the parsing and
                // fallback behave the same.
                TipoEsquemaRemesaSepa EnumVar;
                Enum.TryParse(e.Value.ToString(), out EnumVar);
                string EnumName = functions.FUNCTIONS._GetEnumDescription(EnumVar);
                if (!string.IsNullOrEmpty(EnumName))
                {
                    e.Value = EnumName;
                }
            }
        }

        public override void PopulateBrowser()
        {
            _TipoDocumento = eTipoDocumento.RemesaPago;
            btBrowDocuments = new brinoria.botones.btBrowRemesaCobro();
            base.PopulateBrowser(btBrowDocuments);
        }
        #region Métodos de la Interfaz IListasPreviasBotonRemesa
        public void ListaPrevia_AbrirRemesa()
        {
            // Same delegation pattern as the payment list, with a collection remittance document.
            RemesaBancariaCobro oDoc = new RemesaBancariaCobro();
            btRemesaCerrarAbrir oBt = new btRemesaCerrarAbrir();
            AbrirRemesa(oDoc, oBt);
        }
        public void ListaPrevia_CerrarRemesa()
        {
            RemesaBancariaCobro oDoc = new RemesaBancariaCobro();
            btRemesaCerrarAbrir oBt = new btRemesaCerrarAbrir();
            CerrarRemesa(oDoc, oBt);
        }
        public void ListaPrevia_ContabRemesa()
        {
            RemesaBancariaCobro oDoc = new RemesaBancariaCobro();
            btRemesaContabDescontab oBt = new btRemesaContabDescontab();
            ContabRemesa(oDoc, oBt);
        }
        public void ListaPrevia_DesContabRemesa()
        {
            RemesaBancariaCobro oDoc = new RemesaBancariaCobro();
            btRemesaContabDescontab oBt = new btRemesaContabDescontab();
            DesContabRemesa(oDoc, oBt);
        }
        public void ListaPrevia_GenerarSepaRemesa()
        {
            RemesaBancariaCobro oDoc = new RemesaBancariaCobro();
            btRemesaGenerarSepa oBt = new btRemesaGenerarSepa();
            oBt._ListasPrevias = true;
            oBt._eAccion = AccionGenerarVisualizarSepaRemesa.Generar;

            accionSepaRemesa(oDoc, oBt);
        }
        public void ListaPrevia_VisualizarSepaRemesa()
        {
            RemesaBancariaCobro oDoc = new RemesaBancariaCobro();
            btRemesaGenerarSepa oBt = new btRemesaGenerarSepa();
            oBt._ListasPrevias = true;
            oBt._eAccion = AccionGenerarVisualizarSepaRemesa.Visualizar;

            accionSepaRemesa(oDoc, oBt);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (_Browser != null && _Browser._BrowserUI != null && _Browser._Grid != null)
            {
                _Browser._Grid.CellFormatting -= EwdataGridViewDades_CellFormatting;
                _Browser._Grid.RowPrePaint -= EwdataGridViewDades_RowPrePaint;
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Stock transfer delivery-note list: only sets its type and browse button.
    /// </summary>
    public class ListasPreviasDocsAlbaranTraspaso : ListasPreviasDocsDocumentosOtros
    {
        public ListasPreviasDocsAlbaranTraspaso(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass, toTipoObjeto, tcPantalla)
        {
            _TipoDocumento = eTipoDocumento.AlbaranTraspaso;
        }

        public override void PopulateBrowser()
        {
            _TipoDocumento = eTipoDocumento.AlbaranTraspaso;
            btBrowDocuments = new brinoria.botones.btBrowAlbaranTraspaso();
            base.PopulateBrowser(btBrowDocuments);
        }
    }
    /// <summary>
    /// Stock adjustment list: only sets its type and browse button.
    /// </summary>
    public class ListasPreviasDocsAlbaranRegularizacion : ListasPreviasDocsDocumentosOtros
    {
        public ListasPreviasDocsAlbaranRegularizacion(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass, toTipoObjeto, tcPantalla)
        {
            _TipoDocumento = eTipoDocumento.AlbaranRegularizacion;
        }

        public override void PopulateBrowser()
        {
            _TipoDocumento = eTipoDocumento.AlbaranRegularizacion;
            btBrowDocuments = new brinoria.botones.btBrowAlbaranRegularizacion();
            base.PopulateBrowser(btBrowDocuments);
        }
    }
    /// <summary>
    /// Stock inventory list: only sets its type and browse button.
    /// </summary>
    public class ListasPreviasDocsStockInventario : ListasPreviasDocsDocumentosOtros
    {
        public ListasPreviasDocsStockInventario(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass, toTipoObjeto, tcPantalla)
        {
            _TipoDocumento = eTipoDocumento.StockInventario;
        }

        public override void PopulateBrowser()
        {
            _TipoDocumento = eTipoDocumento.StockInventario;
            btBrowDocuments = new brinoria.botones.btBrowStockInventario();
            base.PopulateBrowser(btBrowDocuments);
        }
    }
    /// <summary>
    /// Initial stock list: only sets its type and browse button.
    /// </summary>
    public class ListasPreviasDocsStockInicial : ListasPreviasDocsDocumentosOtros
    {
        public ListasPreviasDocsStockInicial(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass, toTipoObjeto, tcPantalla)
        {
            _TipoDocumento = eTipoDocumento.StockInicial;
        }

        public override void PopulateBrowser()
        {
            _TipoDocumento = eTipoDocumento.StockInicial;
            btBrowDocuments = new brinoria.botones.btBrowStockInicial();
            base.PopulateBrowser(btBrowDocuments);
        }
    }

    /// <summary>
    /// List of grouped collection forecasts; sets its type and its own browse button.
    /// </summary>
    public class ListasPreviasDocsAgrupacionPrevisionesCobro : ListasPreviasDocsDocumentosOtros
    {
        public ListasPreviasDocsAgrupacionPrevisionesCobro(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass, toTipoObjeto, tcPantalla)
        {
            _TipoDocumento = eTipoDocumento.AgrupacionPrevisionesCobro;
        }

        protected internal override void _SetBrowserProperties()
        {
            base._SetBrowserProperties();
        }

        public override void PopulateBrowser()
        {
            _TipoDocumento = eTipoDocumento.AgrupacionPrevisionesCobro;
            btBrowDocuments = new botones.btBrowAgrupPrevCobro();
            base.PopulateBrowser(btBrowDocuments);
        }
    }

    /// <summary>
    /// List of grouped payment forecasts; mirrors the collection grouping with the payment type and
    /// button.
    /// </summary>
    public class ListasPreviasDocsAgrupacionPrevisionesPago : ListasPreviasDocsDocumentosOtros
    {
        public ListasPreviasDocsAgrupacionPrevisionesPago(string tcClass, Type toTipoObjeto, string tcPantalla) : base(tcClass, toTipoObjeto, tcPantalla)
        {
            _TipoDocumento = eTipoDocumento.AgrupacionPrevisionesPago;
        }

        protected internal override void _SetBrowserProperties()
        {
            base._SetBrowserProperties();
        }

        public override void PopulateBrowser()
        {
            _TipoDocumento = eTipoDocumento.AgrupacionPrevisionesPago;
            btBrowDocuments = new botones.btBrowAgrupPrevPago();
            base.PopulateBrowser(btBrowDocuments);
        }
    }
}
