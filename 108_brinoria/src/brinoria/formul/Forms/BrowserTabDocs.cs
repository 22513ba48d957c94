/*
 * Provides a tabbed list screen for commercial documents (orders, delivery notes, invoices,
 * tickets and similar) that derived screens configure and extend. The constructor checks screen
 * access, lets the virtual PopulateBrowser fill the list settings and builds the caption. OnLoad
 * adds the toolbar buttons, and OnShown wires the grid and keyboard events. Optional actions such
 * as Facturar, Traspasar, Duplicar, Cobrar, Gráfica and the remittance commands appear only when
 * the concrete class implements the matching IListasPreviasBoton* interface, and their handlers
 * cast this to that interface. A right-click menu is built once and reused, and Refresco rewrites
 * the company filter when the global company has changed since the last load or refresh.
 */
using brinoria.@global;
using brinoria.botones;
using brinoria.db;
using brinoria.docsven;
using brinoria.images;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;

namespace brinoria.formul.Forms
{
    public partial class BrowserTabDocs : BrowserTab, IListasPreviasDocumento, IListasPreviasPage
    {

        /// <summary>
        /// Company code taken from the global "wc_empresa" in OnLoad and updated in Refresco;
        /// comparing it with the current global value tells Refresco whether the company filter in
        /// _Condicion must be rewritten.
        /// </summary>
        private string _EmpresaActual = "";
        private string _PantallaForm = "";
        /// <summary>
        /// Reads and writes _PantallaForm, which is separate from the inherited _Pantalla that the
        /// constructor uses for the access check, so setting this property does not change
        /// SoloLectura.
        /// </summary>
        public string Pantalla
        {
            get { return _PantallaForm; }
            set { _PantallaForm = value; }
        }

        private string _CodigoDocumento = "";

        private docsven.eTipoDocumento _TipoDocumento;
        /// <summary>
        /// Until assigned, this holds the enum's default value. OnLoad reads it to decide on the
        /// Imprimir button, and the first build of the context menu compares it with Indeterminado,
        /// so a derived screen must set it before either of these runs.
        /// </summary>
        public docsven.eTipoDocumento TipoDocumento
        {
            get
            {
                return _TipoDocumento;
            }
            set
            {
                _TipoDocumento = value;
            }
        }

        private string _Clase = "";
        public string Clase
        {
            get { return _Clase; }
            set { _Clase = value; }
        }

        private Type _Tipo;
        public Type Tipo { get { return _Tipo; } set { _Tipo = value; } }

        /// <summary>
        /// Right-click menu cached by MantesLoadMenu. After the first build, changes to
        /// SoloLectura, TipoDocumento or the extensions list are not reflected in its items, apart
        /// from the extensions toggle text.
        /// </summary>
        private ewcontextmenustrip _MenuListaPrevia;
        /// <summary>
        /// Settings left to derived list screens; in this class only lcCondicion is read, and only
        /// once, in the constructor.
        /// </summary>
        protected internal string lcCampoMoneda = string.Empty;
        protected internal string lcCamposMoneda = string.Empty;
        protected internal string lcTitulosMoneda = string.Empty;
        protected internal string lcTablMoneda = string.Empty;
        protected internal string lcFactura = string.Empty;
        protected internal string lcEjercici = string.Empty;
        protected internal bool llDivisaVenta = false;
        protected internal bool llDivisaCompra = false;
        protected internal bool llDivisaCompraOVenta = false;
        protected internal string lcCondicion = string.Empty;
        protected internal string lcNombreCliente = string.Empty;
        protected internal string lcFecha = string.Empty;
        protected internal string lcEntrega = string.Empty;
        protected internal bool llObra = false;
        protected internal bool llCajas = false;
        protected internal bool llPeso = false;
        protected internal string lcTablaObra = string.Empty;
        protected internal string lcCamposObra = string.Empty;
        protected internal string lcTitulosObra = string.Empty;
        protected internal bool llTallaColor = false;


        /// <summary>
        /// Evaluated once per instance as a field initializer, so the global flavour is fixed for
        /// this tab when it is constructed. It hides Traspasar and makes Imprimir print directly
        /// instead of showing the print menu.
        /// </summary>
        bool asesorcontable = EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable;
        

        /// <summary>
        /// tcClass and toTipoObjeto are only stored in Clase and Tipo here; tcPantalla is the
        /// screen key used for the access check.
        /// </summary>
        public BrowserTabDocs(
            string tcClass,
            Type toTipoObjeto,
            string tcPantalla)
        {
            this.Clase = tcClass;
            this.Tipo = toTipoObjeto;

            this._DataBase = "GESTION";
            // lcCondicion is copied before PopulateBrowser runs. An override that needs a
            // different filter must therefore set _Condicion itself, for example through
            // PopulateBrowser(btBrowser).
            this._Condicion = this.lcCondicion;
            this._Pantalla = tcPantalla;
            // The access check runs before PopulateBrowser, so overrides can already read
            // SoloLectura. A screen without access opens in read-only mode rather than being
            // refused.
            this.SoloLectura = !this._ComprobarAccesoPantalla(this._Pantalla);

            // This virtual call from the constructor runs derived overrides before the derived
            // constructors' bodies, so those overrides see only field-initializer values of
            // derived classes.
            this.PopulateBrowser();

            // The caption is built from the _Titulo left by PopulateBrowser, with "(*)" appended
            // in read-only mode. _Show later looks up the tab page by this full text.
            this.Text = this._Titulo + (this.SoloLectura ? "(*)" : "");

        }

        /// <summary>
        /// The base version only clears the grouping. Derived screens override it to set the table,
        /// fields, condition and title.
        /// </summary>
        public virtual void PopulateBrowser()
        {
            this._GroupBy = "";
        }

        /// <summary>
        /// Copies a complete list definition from a btBrowser, overwriting every setting, including
        /// _Condicion and _DataBase given in the constructor.
        /// </summary>
        public virtual void PopulateBrowser(btBrowser btBrowser)
        {
            this._Campos = btBrowser._Campos;
            this._Campos_No_Visibles = btBrowser._Campos_No_Visibles;
            this._Campo_Imagen = btBrowser._Campo_Imagen;
            this._Campo_Predet = btBrowser._Campo_Predet;
            this._Clave = btBrowser._Clave;
            this._Condicion = btBrowser._Condicion;
            this._ConsultaPersonalizada = btBrowser._ConsultaPersonalizada;
            this._DataBase = btBrowser._DataBase;
            this._DatatablePersonalizado = btBrowser._DatatablePersonalizado;
            this._Documento = btBrowser._Documento;
            this._GroupBy = btBrowser._GroupBy;
            this._Tabla = btBrowser._Tabla;
            this._Titulo = btBrowser._Titulo;
            this._Titulos_Campos = btBrowser._Titulos_Campos;
            this._ListImagesFields = btBrowser._ListImagesFields;
            this._ColumnsImageField = btBrowser._ColumnsImageField;
            this._TipoDocumento = this.TipoDocumento;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Tells the print button whether purchase currency handling is active, using the
            // global "wl_divisacompra" flag read when the form loads.
            btImprimir1._WorksWithDivisa = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
            // Snapshot of the active company that Refresco compares against on every refresh.
            this._EmpresaActual = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            this.MostrarConsultasPersonalizadas = false;

            // Buttons that change data receive SoloLectura as their last argument, while
            // Ver/Editar receives false in both modes; read-only mode changes only that button's
            // label and icon.
            this.barraSuperiorEdicion1.AddButton("btNuevo", "Nuevo", images.Properties.Resources.doc_new, this.barraSuperiorEdicion1_EventoNuevo,  this.SoloLectura);
            this.barraSuperiorEdicion1.AddSeparador();
            
            if (this.SoloLectura)
            {
                this.barraSuperiorEdicion1.AddButton("btEditar", "Ver", images.Properties.Resources.zoom, this.barraSuperiorEdicion1_EventoEditar, false);
            }
            else
            {
                this.barraSuperiorEdicion1.AddButton("btEditar", "Editar", images.Properties.Resources.mant_edit, this.barraSuperiorEdicion1_EventoEditar, false);

            }

            // This button is only added when the concrete class implements the interface, which is
            // what lets the cast in barraSuperiorEdicion1_EventoFacturar succeed; the same pattern
            // applies to Traspasar, Cobrar and Gráfica.
            if (this is IListasPreviasBotonFacturar)
            {
                this.barraSuperiorEdicion1.AddButton("btFacturar", "Facturar", images.Properties.Resources.invoices, this.barraSuperiorEdicion1_EventoFacturar, SoloLectura);
            }

            if (this is IListasPreviasBotonTraspasar && !asesorcontable)
            {
                this.barraSuperiorEdicion1.AddButton("btTraspasar", "Traspasar", images.Properties.Resources.doc_transfer, this.barraSuperiorEdicion1_EventoTraspasar, SoloLectura);
            }

            this.barraSuperiorEdicion1.AddButton("btEliminar", "Eliminar", images.Properties.Resources.doc_delete, this.barraSuperiorEdicion1_EventoBorrar, SoloLectura);

            // Printing a single document is offered only for these document types; any other value
            // of TipoDocumento, including the default, gets no Imprimir button.
            if ((this._TipoDocumento == docsven.eTipoDocumento.AlbaranCompra) ||
                (this._TipoDocumento == docsven.eTipoDocumento.AlbaranVenta) ||
                (this._TipoDocumento == docsven.eTipoDocumento.DepositoCompra) ||
                (this._TipoDocumento == docsven.eTipoDocumento.DepositoVenta) ||
                (this._TipoDocumento == docsven.eTipoDocumento.FacturaCompra) ||
                (this._TipoDocumento == docsven.eTipoDocumento.FacturaVenta) ||
                (this._TipoDocumento == docsven.eTipoDocumento.PedidoCompra) ||
                (this._TipoDocumento == docsven.eTipoDocumento.PedidoVenta) ||
                (this._TipoDocumento == docsven.eTipoDocumento.PresupuestoVenta) ||
               (this._TipoDocumento == docsven.eTipoDocumento.PropuestaCompra) ||
                (this._TipoDocumento == docsven.eTipoDocumento.Ticket))
            {
                this.barraSuperiorEdicion1.AddButton("btImprimirDoc", "Imprimir", images.Properties.Resources.print_doc, this.barraSuperiorEdicion1_EventoImprimirDoc, SoloLectura);
            }
            if (this is IListasPreviasBotonCobrarTicket)
            {
                this.barraSuperiorEdicion1.AddButton("btCobrarTicke", "Cobrar", images.Properties.Resources.payment_methods, this.barraSuperiorEdicion1_EventoCobrarTicket, SoloLectura);
            }

            this.barraSuperiorEdicion1.AddSeparador();

            // List-level actions (filter, print list, export, refresh, options) are added in both
            // modes without the SoloLectura argument.
            this.barraSuperiorEdicion1.AddButton("btFiltrar", "Filtrar", images.Properties.Resources.filter, this.barraSuperiorEdicion1_EventoFiltrar);
            this.barraSuperiorEdicion1.AddButton("btImprimir", "Imp. lista", images.Properties.Resources.doc_print, this.barraSuperiorEdicion1_EventoImprimir);
            this.barraSuperiorEdicion1.AddButton("btExportar", "Exp. lista", images.Properties.Resources.export, this.barraSuperiorEdicion1_EventoExportar);
            if (this is IListasPreviasBotonGrafica)
            {
                this.barraSuperiorEdicion1.AddButton("btGrafica", "Gráfica", images.Properties.Resources.mant_graph, this.barraSuperiorEdicion1_EventoGrafica,SoloLectura);
            }


            this.barraSuperiorEdicion1.AddSeparador();

            this.barraSuperiorEdicion1.AddButton("btRefrescar", "Refrescar", images.Properties.Resources.refresh, this.barraSuperiorEdicion1_EventoRefrescar);
            this.barraSuperiorEdicion1.AddButton("btOpciones", "Opciones", images.Properties.Resources.settings, this.barraSuperiorEdicion1_EventoOpciones);
        }
 
        protected internal ToolStripMenuItem tsmiMostrarExtensiones;

        protected override void OnShown(EventArgs e)
        {
            // Form.Shown is raised only the first time the form is displayed, so these handlers
            // are attached once; they are skipped in the designer.
            base.OnShown(e);

            if (!this.DesignMode)
            {
                this._OcultarBotonSalir();

                this.ewdataGridViewDades.MouseClick += this.ewdataGridViewDades_MouseClick;

                this.ewdataGridViewDades.CellDoubleClick += this.ewdataGridViewDades_CellDoubleClick;
                // Each time the tab becomes visible again the list is refreshed, which is also
                // where a company change made elsewhere is picked up.
                this.VisibleChanged += new EventHandler(this.BrowserMante_VisibleChanged);

                this.KeyDown +=new KeyEventHandler(BrowserTabDocs_KeyDown);



            }
        }

        private void BrowserTabDocs_KeyDown(object sender, KeyEventArgs e)
        {
          // Forwards key presses to the base browser's shortcut handling.
          this.Browser_KeyDown(sender, e);
        }


        private void barraSuperiorEdicion1_EventoFiltrar(object sender, EventArgs e) { this.Filtrar(); }
        private void barraSuperiorEdicion1_EventoNuevo(object sender, EventArgs e) { this.Nuevo(); }
        private void barraSuperiorEdicion1_EventoEditar(object sender, EventArgs e) { this.Editar(); }
        /// <summary>
        /// Like the other interface-based handlers, this one is attached only where the menu or
        /// toolbar item is created under the matching "this is I…" check.
        /// </summary>
        private void barraSuperiorEdicion1_EventoFacturar(object sender, EventArgs e)
        {
            ((IListasPreviasBotonFacturar)this).ListaPrevia_Facturar();
        }

        private void barraSuperiorEdicion1_EventoGrafica(object sender, EventArgs e)
        {
            ((IListasPreviasBotonGrafica)this).ListaPrevia_Grafica();
        }

        private void barraSuperiorEdicion1_EventoTraspasar(object sender, EventArgs e)
        {
            ((IListasPreviasBotonTraspasar)this).ListaPrevia_Traspasar();
        }
        /// <summary>
        /// Reached only from the context menu, which adds Duplicar when the class implements
        /// IListasPreviasBotonDuplicar and the flavour is not AsesorContable.
        /// </summary>
        private void barraSuperiorEdicion1_EventoDuplicar(object sender, EventArgs e)
        {
            ((IListasPreviasBotonDuplicar)this).ListaPrevia_Duplicar();
        }

        /// <summary>
        /// The remittance handlers are wired only from the context menu, inside the
        /// IListasPreviasBotonRemesa check.
        /// </summary>
        private void barraSuperiorEdicion1_EventoAbrirRemesa(object sender, EventArgs e)
        {
            ((IListasPreviasBotonRemesa)this).ListaPrevia_AbrirRemesa();
        }
        private void barraSuperiorEdicion1_EventoCerrarRemesa(object sender, EventArgs e)
        {
            ((IListasPreviasBotonRemesa)this).ListaPrevia_CerrarRemesa();
        }
        private void barraSuperiorEdicion1_EventoContabRemesa(object sender, EventArgs e)
        {
            ((IListasPreviasBotonRemesa)this).ListaPrevia_ContabRemesa();
        }
        private void barraSuperiorEdicion1_EventoDesContabRemesa(object sender, EventArgs e)
        {
            ((IListasPreviasBotonRemesa)this).ListaPrevia_DesContabRemesa();
        }
        private void barraSuperiorEdicion1_EventoGenerarSepaRemesa(object sender, EventArgs e)
        {
            ((IListasPreviasBotonRemesa)this).ListaPrevia_GenerarSepaRemesa();
        }
        private void barraSuperiorEdicion1_EventoVisualizarSepaRemesa(object sender, EventArgs e)
        {
            ((IListasPreviasBotonRemesa)this).ListaPrevia_VisualizarSepaRemesa();
        }

        private void barraSuperiorEdicion1_EventoBorrar(object sender, EventArgs e) { this.Borrar(); }

        private void barraSuperiorEdicion1_EventoImprimirDoc(object sender, EventArgs e)
        {
            // In the AsesorContable flavour the selected document is printed straight away,
            // without the choice between single and bulk printing.
            if (asesorcontable)
            {
                ImprimirDoc();
                return;
            }

            // A new menu is built on every click; unlike _MenuListaPrevia, it is not cached.
            var menu = new ewcontextmenustrip();
            ToolStripMenuItem tmsItem;

            // The Tag carries the action that _EjecutarAccionDocs passes to EjecutarAccion.
            tmsItem = new ToolStripMenuItem("Imprimir documento seleccionado") { Name = "imprimirdocumento", Tag = BrowserTab.AccionesBrowserTab.Imprimir };
            tmsItem.Click += this._EjecutarAccionDocs;
            tmsItem.Visible = true;
            menu.Items.Add(tmsItem);

            tmsItem = new ToolStripMenuItem("Impresión masiva de documentos") { Name = "impresionmasivadocumentos", Tag = BrowserTab.AccionesBrowserTab.ImpresionMasiva };
            tmsItem.Click += this._EjecutarAccionDocs;
            tmsItem.Visible = true;
            menu.Items.Add(tmsItem);

            // The menu is placed below the clicked button by adding up the Left/Top offsets of
            // each ancestor. For example, a button at Left 40, Top 5, Height 25 in a bar at 0,0 on
            // a form at 100,200 gives X 140 and Y 230, and the menu then opens at 150,260.
            var lxControl = (Control)sender;
            var lxParent = lxControl.Parent;
            var lnX = lxParent.Left + lxControl.Left;
            var lnY = lxParent.Top + lxControl.Top + lxControl.Height;

            // busco el propietario de la interface 
            if (lxParent.Parent != null)
            {
                // Walks up to the top-level control, whose Left/Top are screen coordinates, so the
                // sum becomes a screen position.
                do
                {
                    lxParent = lxParent.Parent;
                    lnX += lxParent.Left;
                    lnY += lxParent.Top;
                }
                while (lxParent.Parent != null);
            }
            menu.Show(lnX + 10, lnY + 30);
        }

        private void barraSuperiorEdicion1_EventoCobrarTicket(object sender, EventArgs e)
        {
            ((IListasPreviasBotonCobrarTicket)this).ListaPrevia_CobrarTicket();
        }
        private void barraSuperiorEdicion1_EventoOpciones(object sender, EventArgs e)
        {
            // Opciones works on the selected row, so with nothing selected the user gets a warning
            // instead.
            if (this.ewdataGridViewDades.SelectedCells.Count > 0)
            {
                this.Opciones();
            }
            else
            {
                this._MessageBox("No se ha seleccionado ningún registro de la lista. Seleccione un registro y vuelva a pulsar el botón de \"Opciones\".", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void barraSuperiorEdicion1_EventoRefrescar(object sender, EventArgs e) { this.Refresco(); }
        private void barraSuperiorEdicion1_EventoImprimir(object sender, EventArgs e) { this.Imprimir(); }
        private void barraSuperiorEdicion1_EventoExportar(object sender, EventArgs e) { this.Exportar(); }



        private void BrowserMante_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the tab also raises VisibleChanged; only becoming visible triggers a refresh.
            if (this.Visible)
            {
                this.Refresco();
            }
        }

        public override void Refresco()
        {
            // If the global company has changed since the snapshot, the filter text for the old
            // company is replaced with the same text for the new one. With old "01" and new "02",
            // "a.EMPRESA = " + SQLString("01") becomes "a.EMPRESA = " + SQLString("02"). This only
            // takes effect when _Condicion contains exactly that fragment; otherwise the condition
            // is left unchanged and only the snapshot moves on.
            var lcEmpresaActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            if (lcEmpresaActual != this._EmpresaActual)
            {
                var lcBusquedaEmpresa = "a.EMPRESA = " + db.DB.SQLString(this._EmpresaActual);
                var lcNuevoWhereEmpresa = "a.EMPRESA = " + db.DB.SQLString(lcEmpresaActual);
                var lcNewCondicion = this._Condicion;
                this._Condicion = lcNewCondicion.Replace(lcBusquedaEmpresa, lcNuevoWhereEmpresa);
                this._EmpresaActual = lcEmpresaActual;
            }

            // The base reload runs with the rewritten condition.
            base.Refresco();
        }

        private void ewdataGridViewDades_MouseClick(object sender, MouseEventArgs e)
        {
            // Only right clicks open the menu. HitTest yields -1 for the row or column when the
            // point is outside the data cells, and ShowMenu then shows nothing for a negative row.
            if (e.Button == MouseButtons.Right)
            {
                var lnRowIndex = this.ewdataGridViewDades.HitTest(e.X, e.Y).RowIndex;
                var lnColIndex = this.ewdataGridViewDades.HitTest(e.X, e.Y).ColumnIndex;
                this.ShowMenu(lnRowIndex, lnColIndex, new Point(e.X, e.Y));
            }
        }

        private void ewdataGridViewDades_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // No hace nada
        }

        /// <summary>
        /// Menu del botón derecho del raton en la lista de registros.
        /// </summary>
        private void MantesLoadMenu()
        {
            // The menu is built only on first use and then reused; the extensions toggle text
            // below is refreshed on every call.
            if (this._MenuListaPrevia == null)
            {
                var loContextMenu = new ewcontextmenustrip();
                ToolStripMenuItem tmsItem;

                if (!this.SoloLectura)
                {
                    tmsItem = new ToolStripMenuItem("Nuevo");
                    tmsItem.Name = "mante_nuevoregistro";
                    // Items with an AccionesBrowserTab Tag go through _EjecutarAccionDocs, which
                    // casts that Tag. Items without a Tag (Facturar, Traspasar, Duplicar,
                    // remittance commands) call the toolbar handlers directly instead.
                    tmsItem.Tag = BrowserTab.AccionesBrowserTab.Nuevo;
                    tmsItem.Click += this._EjecutarAccionDocs;
                    tmsItem.Visible = true;
                    loContextMenu.Items.Add(tmsItem);

                    var tsItem = new objetos.Menu50.ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), Color.FromArgb(203, 203, 201));
                    loContextMenu.Items.Add(tsItem);
                }

                // In read-only mode the menu offers only Ver here, and all data-changing items
                // below are left out.
                tmsItem = new ToolStripMenuItem(this.SoloLectura ? "Ver" : "Editar");
                tmsItem.Name = "mante_editarregistro";
                tmsItem.Tag = BrowserTab.AccionesBrowserTab.Editar;
                tmsItem.Click += this._EjecutarAccionDocs;
                tmsItem.Visible = true;
                loContextMenu.Items.Add(tmsItem);

                if (!this.SoloLectura)
                {
                    // Document-specific actions are offered only when a document type has been
                    // set.
                    if (this.TipoDocumento != docsven.eTipoDocumento.Indeterminado)
                    {
                        if (this is IListasPreviasBotonFacturar)
                        {
                            tmsItem = new ToolStripMenuItem("Facturar");
                            tmsItem.Name = "facturarregistro";
                            tmsItem.Click += this.barraSuperiorEdicion1_EventoFacturar;
                            tmsItem.Visible = true;
                            loContextMenu.Items.Add(tmsItem);
                        }


                        if (this is IListasPreviasBotonTraspasar && !asesorcontable)
                        {
                            tmsItem = new ToolStripMenuItem("Traspasar");
                            tmsItem.Name = "traspasarregistro";
                            tmsItem.Click += this.barraSuperiorEdicion1_EventoTraspasar;
                            tmsItem.Visible = true;
                            loContextMenu.Items.Add(tmsItem);
                        }

                        if (EW_GLOBAL._SaborCallevan != EW_GLOBAL.SaboresCallevan.AsesorContable &&
                            this is IListasPreviasBotonDuplicar)
                        {
                            tmsItem = new ToolStripMenuItem("Duplicar");
                            tmsItem.Name = "duplicarregistro";
                            tmsItem.Click += this.barraSuperiorEdicion1_EventoDuplicar;
                            tmsItem.Visible = true;
                            loContextMenu.Items.Add(tmsItem);
                        }
                    }

                    tmsItem = new ToolStripMenuItem("Eliminar");
                    tmsItem.Name = "mante_eliminarregistro";
                    tmsItem.Tag = BrowserTab.AccionesBrowserTab.Borrar;
                    tmsItem.Click += this._EjecutarAccionDocs;
                    tmsItem.Visible = true;
                    loContextMenu.Items.Add(tmsItem);

                    if (this is IListasPreviasBotonRemesa)
                    {
                        var tsItem = new objetos.Menu50.ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), Color.FromArgb(203, 203, 201));
                        loContextMenu.Items.Add(tsItem);

                        tmsItem = new ToolStripMenuItem("Abrir");
                        tmsItem.Name = "abrirremesaregistro";
                        tmsItem.Click += this.barraSuperiorEdicion1_EventoAbrirRemesa;
                        tmsItem.Visible = true;
                        loContextMenu.Items.Add(tmsItem);

                        tmsItem = new ToolStripMenuItem("Cerrar");
                        tmsItem.Name = "cerrarremesaregistro";
                        tmsItem.Click += this.barraSuperiorEdicion1_EventoCerrarRemesa;
                        tmsItem.Visible = true;
                        loContextMenu.Items.Add(tmsItem);

                        tmsItem = new ToolStripMenuItem("Contabilizar");
                        tmsItem.Name = "asentarremesaregistro";
                        tmsItem.Click += this.barraSuperiorEdicion1_EventoContabRemesa;
                        tmsItem.Visible = true;
                        loContextMenu.Items.Add(tmsItem);

                        tmsItem = new ToolStripMenuItem("Descontabilizar");
                        tmsItem.Name = "desasentarremesaregistro";
                        tmsItem.Click += this.barraSuperiorEdicion1_EventoDesContabRemesa;
                        tmsItem.Visible = true;
                        loContextMenu.Items.Add(tmsItem);

                        tmsItem = new ToolStripMenuItem("Generar SEPA");
                        tmsItem.Name = "generarseparemesaregistro";
                        tmsItem.Click += this.barraSuperiorEdicion1_EventoGenerarSepaRemesa;
                        tmsItem.Visible = true;
                        loContextMenu.Items.Add(tmsItem);

                        tmsItem = new ToolStripMenuItem("Visualizar SEPA");
                        tmsItem.Name = "visualizarseparemesaregistro";
                        tmsItem.Click += this.barraSuperiorEdicion1_EventoVisualizarSepaRemesa;
                        tmsItem.Visible = true;
                        loContextMenu.Items.Add(tmsItem);
                    }
                }

                // Base helpers append the shared items, so the final order is: record actions,
                // common items, Gráfica, refresh items, then the extensions toggle.
                this._MenuComun(ref loContextMenu);

                if (this is IListasPreviasBotonGrafica)
                {
                    tmsItem = new ToolStripMenuItem("Gráfica");
                    tmsItem.Name = "mante_grafica";
                    tmsItem.Tag = BrowserTab.AccionesBrowserTab.Grafica;
                    tmsItem.Click += this.barraSuperiorEdicion1_EventoGrafica;
                    tmsItem.Visible = true;
                    loContextMenu.Items.Add(tmsItem);
                }

                this._MenuRefresh(ref loContextMenu);

                // Extensiones de bases de datos
                if (_Extensiones.Count > 0)
                {
                    var tsItem = new objetos.Menu50.ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), Color.FromArgb(203, 203, 201));
                    loContextMenu.Items.Add(tsItem);

                    tsmiMostrarExtensiones = new System.Windows.Forms.ToolStripMenuItem() { Text = "Desactivar información adicional" };
                    tsmiMostrarExtensiones.Name = "mostrar_extensiones";
                    tsmiMostrarExtensiones.Click += this.Mostrar_Extensiones;
                    tsmiMostrarExtensiones.Visible = true;
                    loContextMenu.Items.Add(tsmiMostrarExtensiones);
                }

                // Se guarda para reutilizarlo
                this._MenuListaPrevia = loContextMenu;
            }

            // Extensiones de bases de datos
            if (_Extensiones.Count > 0)
            {
                // The label shows the action a click will take: deactivate when the extra
                // information is visible, activate when it is hidden.
                tsmiMostrarExtensiones.Text = _Extensiones_Visible ? "Desactivar información adicional" : "Activar información adicional";
            }
        }

        private void Mostrar_Extensiones(object sender, EventArgs e)
        {
            // Only flips the flag; the effect on the grid is left to the base class.
            this._Extensiones_Visible = !this._Extensiones_Visible;
        }

        private void _EjecutarAccionDocs(object sender, EventArgs e)
        {
            // The sender must be a ToolStripMenuItem whose Tag is an AccionesBrowserTab. The
            // second argument is passed as true for every menu-triggered action.
            this.EjecutarAccion((BrowserTab.AccionesBrowserTab)((ToolStripMenuItem)sender).Tag, true);
        }

        /// <summary>
        /// Opens the context menu for the first selected cell, which lets callers show it without a
        /// mouse click; nothing happens when no cell is selected.
        /// </summary>
        public void ShowOpciones()
        {
            if (this.ewdataGridViewDades.SelectedCells.Count > 0)
            {
                var lpMenuPoint = this.ewdataGridViewDades.PointToClient(Cursor.Position);
                this.ShowMenu(this.ewdataGridViewDades.SelectedCells[0].RowIndex, this.ewdataGridViewDades.SelectedCells[0].ColumnIndex, lpMenuPoint);
            }
        }

        private void ShowMenu(int tnRowIndex, int tnColIndex, Point tpWhere)
        {
            // _ReadOnly suppresses the menu completely, unlike SoloLectura, which only trims its
            // items.
            if (this._ReadOnly)
            {
                return;
            }

            // Se crea la lista del menu
            this.MantesLoadMenu();

            // A negative row (header or empty area) shows no menu at all.
            if (tnRowIndex >= 0)
            {
                var loCell = tnColIndex >= 0 ? this.ewdataGridViewDades[tnColIndex, tnRowIndex] : null;

                // Right-clicking an unselected cell moves the selection and the current cell to
                // it, so the menu actions work on the row under the cursor. A click on the row
                // header (column -1) leaves the selection unchanged.
                if (loCell != null && !loCell.Selected)
                {
                    loCell.DataGridView.ClearSelection();
                    loCell.DataGridView.CurrentCell = loCell;
                    loCell.Selected = true;
                }

                // The menu opens at the current cursor position on screen.
                this._MenuListaPrevia.Show(Cursor.Position.X, Cursor.Position.Y);
            }
        }

        public override void _Show()
        {
            // Registers this browser as a tab in the main tab form.
            FormTabs._This.AddTab(this);

            // The tab page is found by this.Text, including any "(*)" suffix. When the list has no
            // rows and the tab form is not still loading, a new document is started at once.
            if (!FormTabs._This.IsLoading && ((ewgrid)ExtensionesControles.__FindControlRecursive(FormTabs._This.tabForms.TabPages[this.Text], "ewdataGridViewDades")).Rows.Count <= 0)
            {
                this.Nuevo();
            }
        }
    }
}
