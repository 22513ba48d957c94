/*
 * Provides a WinForms list screen for business documents that builds its toolbar and wires the
 * browser grid for the kind of document shown. The parameterless constructor runs designer setup,
 * fixes the header size and asks the addon controller to register extension items, which arrive
 * through _InsertarObjetoAddon and wait in ElementosMenuOpciones until AddonsMenus copies them
 * into a menu. The full constructor then stores class, type and screen, derives read-only mode
 * from screen access and calls the virtual PopulateBrowser hook. OnLoad records the current
 * company and adds buttons according to flags, marker interfaces and the browser's document type.
 * Refresco rewrites the company filter in the browser condition when the global company has
 * changed.
 */
using brinoria.botones;
using brinoria.db;
using brinoria.docsven;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using CallaBex.S50.Addons;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.UserControls
{
    public partial class ListasPreviasDocs : ListasPreviasUI, IListasPreviasDocumento, IListasPreviasPage
    {

        #region Propiedades

        public  string Pantalla     { get => _Pantalla; set => _Pantalla = value; }
        /// <summary>
        /// Wraps the tipodocumento field, which starts as Indeterminado; the toolbar choices in
        /// OnLoad read _Browser._TipoDocumento, not this property.
        /// </summary>
        public eTipoDocumento _TipoDocumento { get => tipodocumento; set => tipodocumento = value; }
        public string Clase { get => _Clase; set => _Clase = value; }
        public Type Tipo { get => _Tipo; set => _Tipo = value; }

        #endregion Propiedades


        #region Atributos
        private Type _Tipo;
        /// <summary>
        /// Company code captured in OnLoad and updated by Refresco; it stays empty until OnLoad
        /// runs.
        /// </summary>
        private string _EmpresaActual = "";
        private ewcontextmenustrip _MenuListaPrevia;
        private Dictionary<string, ewcontextmenustrip> _MenusStrip = new Dictionary<string, ewcontextmenustrip>();
        private FormBase _oFrmFormbase;
        private brinoria.docsven.eTipoDocumento tipodocumento = docsven.eTipoDocumento.Indeterminado;
        private string _CodigoDocumento = "";
        private string _Clase = "";
        /// <summary>
        /// Addon items in insertion order, filled during construction and copied into a menu by
        /// AddonsMenus.
        /// </summary>
        private List<ToolStripItem> ElementosMenuOpciones = new List<ToolStripItem>();

        #endregion atributos


        #region Constructores

        /// <summary>
        /// Addon loading runs at the end of this constructor, after InitializeComponent, so
        /// extension items are collected before any load-time setup.
        /// </summary>
        public ListasPreviasDocs()
        {           
            this.InitializeComponent();
            //Bug 111560 El contenido de la cabecera se corta
            this.barraSuperiorEdicion1.Margin = new Padding(3, 4, 3, 4);
            // OnLoad applies the same margin and size again after base.OnLoad.
            this.barraSuperiorEdicion1.Size = new Size(1081, 68);

            this.Addons_CargarExtensionListasPreviasDocumentos();
        }

        /// <summary>
        /// Chaining to this() runs designer setup and addon loading before these values are
        /// assigned.
        /// </summary>
        public ListasPreviasDocs(string tcClass, Type toTipoObjeto, string tcPantalla) : this()
        {

            this.Clase = tcClass;
            this.Tipo = toTipoObjeto;                      
            this._Pantalla = tcPantalla;
            // When the access check for the screen fails, SoloLectura becomes true, so OnLoad
            // labels the edit button "Ver" with the zoom icon, and several buttons receive true as
            // their last AddButton argument.
            this.SoloLectura = !_ComprobarAccesoPantalla(this._Pantalla);

            // Called last so an override already sees Clase, Tipo, _Pantalla and SoloLectura.
            this.PopulateBrowser();

        }

        #endregion Constructores


        #region Métodos

        /// <summary>
        /// Empty hook; subclasses override it to set up their browser.
        /// </summary>
        public virtual void PopulateBrowser() { }

        /// <summary>
        /// Appends without checking for duplicates and always returns true, so adding the same item
        /// twice stores it twice.
        /// </summary>
        public virtual bool _InsertarObjetoAddon(ToolStripItem toolStripItem)
        {
            bool llinsertado=true;
            this.ElementosMenuOpciones.Add(toolStripItem);
            return llinsertado;
        }


        public virtual void PopulateBrowser(btBrowDocuments btBrowser) { }            

        /// <summary>
        /// Runs the base settings first, then sends Aceptar to the view action and hooks single
        /// click and double click on the grid.
        /// </summary>
        protected internal override void _SetBrowserProperties()
        {
            base._SetBrowserProperties();
            this.browserUserControl1._Aceptar += new BrowserUserControl.AceptarEventHandler(this.BrowserUserControl1__Aceptar);
            this.browserUserControl1._Grid.MouseClick += new MouseEventHandler(this.ewdataGridViewDades_MouseClick);
            this.browserUserControl1._Grid.CellDoubleClick += new DataGridViewCellEventHandler(this.ewdataGridViewDades_CellDoubleClick);


        }
        private void BrowserUserControl1__Aceptar(object sender)
        {
            // Accepting a row opens it with the Ver action, passing true.
            this.EjecutarAccion(AccionesBrowserTab.Ver, true);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Base loading runs before the header is resized and buttons are added, so the buttons
            // are appended after anything the base sets up.
            base.OnLoad(e);
            //Bug 111560 El contenido de la cabecera se corta
            this.barraSuperiorEdicion1.Margin = new Padding(3, 4, 3, 4);
            this.barraSuperiorEdicion1.Size = new Size(1081, 68);

            // If the global value is null, Convert.ToString yields an empty string, which Refresco
            // later compares against.
            this._EmpresaActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            // Buttons appear in call order: new, edit or view, invoice, transfer, delete, print
            // document, charge, then the list, chart, refresh, options and help groups.
            if (this.BotonNuevoVisible)
            {
                barraSuperiorEdicion1.AddButton("btNuevo", "Nuevo", brinoria.images.Properties.Resources.doc_new, barraSuperiorEdicion1_EventoNuevo, this.SoloLectura);
                barraSuperiorEdicion1.AddSeparador();
            }
            if (this.SoloLectura)
            {
                barraSuperiorEdicion1.AddButton("btEditar", "Ver", brinoria.images.Properties.Resources.zoom, barraSuperiorEdicion1_EventoEditar, false);
            }
            else
            {
                barraSuperiorEdicion1.AddButton("btEditar", "Editar", brinoria.images.Properties.Resources.mant_edit, barraSuperiorEdicion1_EventoEditar, false);
            }
            // Marker interfaces on the subclass decide which action buttons exist; the class need
            // not implement any members for them.
            if (this is IListasPreviasBotonFacturar)
            {
                barraSuperiorEdicion1.AddButton("btFacturar", "Facturar", brinoria.images.Properties.Resources.invoices, barraSuperiorEdicion1_EventoFacturar, this.SoloLectura);
            }
            if (this is IListasPreviasBotonTraspasar)
            {
                //JIRA SV-704 AsesorContable
                if (!this.asesorcontable)
                    barraSuperiorEdicion1.AddButton("btTraspasar", "Traspasar", brinoria.images.Properties.Resources.doc_transfer, barraSuperiorEdicion1_EventoTraspasar, this.SoloLectura);
            }
            if (this.BotonBorrarVisible)
            {
                barraSuperiorEdicion1.AddButton("btEliminar", "Eliminar", brinoria.images.Properties.Resources.doc_delete, barraSuperiorEdicion1_EventoBorrar, this.SoloLectura);
            }

            // These types get the standard document print handler; the two payment and collection
            // forecast groupings reuse the name btImprimirDoc with their own handlers, and any
            // other type gets no print button.
            if (_Browser._TipoDocumento == eTipoDocumento.AlbaranCompra || 
                _Browser._TipoDocumento == eTipoDocumento.Indeterminado ||
                _Browser._TipoDocumento == eTipoDocumento.DepositoCompra ||
                _Browser._TipoDocumento == eTipoDocumento.DepositoVenta ||
                _Browser._TipoDocumento == eTipoDocumento.FacturaCompra ||
                _Browser._TipoDocumento == eTipoDocumento.FacturaVenta ||
                _Browser._TipoDocumento == eTipoDocumento.PedidoCompra ||
                _Browser._TipoDocumento == eTipoDocumento.PedidoVenta ||
                _Browser._TipoDocumento == eTipoDocumento.PresupuestoVenta ||
                _Browser._TipoDocumento == eTipoDocumento.PropuestaCompra ||
                _Browser._TipoDocumento == eTipoDocumento.Ticket)
            {
                barraSuperiorEdicion1.AddButton("btImprimirDoc", "Imprimir", brinoria.images.Properties.Resources.print_doc, barraSuperiorEdicion1_EventoImprimirDoc, this.SoloLectura);
            }
            //Bug 4959: Añadir botón "Imprimir" en la lista de previsiones
            else if (_Browser._TipoDocumento == eTipoDocumento.AgrupacionPrevisionesPago)             
            {                                 
                barraSuperiorEdicion1.AddButton("btImprimirDoc", "Imprimir", brinoria.images.Properties.Resources.print_doc, barraSuperiorEdicion1_EventoAgrupacionPrevisionesPagoImprimirCartaAviso, this.SoloLectura);
            } else if (_Browser._TipoDocumento == eTipoDocumento.AgrupacionPrevisionesCobro) {
                barraSuperiorEdicion1.AddButton("btImprimirDoc", "Imprimir", brinoria.images.Properties.Resources.print_doc, barraSuperiorEdicion1_EventoImprimirDocAgrupacionPrevisionesCobro, this.SoloLectura);
            }

            if (this is IListasPreviasBotonCobrarTicket)
            {
                barraSuperiorEdicion1.AddButton("btCobrarTicke", "Cobrar", brinoria.images.Properties.Resources.payment_methods, barraSuperiorEdicion1_EventoCobrarTicket, this.SoloLectura);
            }
            this.barraSuperiorEdicion1.AddSeparador();
            // List print and export always receive false as their last argument, whatever
            // SoloLectura is.
            barraSuperiorEdicion1.AddButton("btImprimir", "Imp. lista", brinoria.images.Properties.Resources.doc_print, barraSuperiorEdicion1_EventoImprimir, false);
            barraSuperiorEdicion1.AddButton("btExportar", "Exp. lista", brinoria.images.Properties.Resources.export, barraSuperiorEdicion1_EventoExportar, false);

            // The chart button needs both the interface and a document type other than
            // Autofactura.
            if (_Browser._TipoDocumento != eTipoDocumento.Autofactura)
            {
                if (this is IListasPreviasBotonGrafica)
                {
                    barraSuperiorEdicion1.AddButton("btGrafica", "Gráfica", brinoria.images.Properties.Resources.mant_graph, barraSuperiorEdicion1_EventoGrafica, this.SoloLectura);
                }
            }          
            this.barraSuperiorEdicion1.AddSeparador();
            barraSuperiorEdicion1.AddButton("btRefrescar", "Refrescar", brinoria.images.Properties.Resources.refresh, barraSuperiorEdicion1_EventoRefrescar, false);
            barraSuperiorEdicion1.AddButton("btOpciones", "Opciones", brinoria.images.Properties.Resources.settings, barraSuperiorEdicion1_EventoOpciones, false);
            this.barraSuperiorEdicion1.AddSeparador();
            barraSuperiorEdicion1.AddButton("btAyuda", "Ayuda", brinoria.images.Properties.Resources.help_24, barraSuperiorEdicion1_EventoAyuda, false);
        }

        /// <summary>
        /// Carga el addon de listado de previas
        /// </summary>
        private void Addons_CargarExtensionListasPreviasDocumentos()
        {
            // With no addons loaded this returns early and ElementosMenuOpciones stays empty.
            if (!AddonsController.Instance.AddonsManager.HasAddonsLoaded())
                return;

            // Passes this control so the extension can call back into _InsertarObjetoAddon.
            AddonsController.Instance.Commands.CargarExtensionesListasPreviasDocumentos(this);
        }

        /// <summary>
        /// Carga los menús resultantes de la explotación de la extensión
        /// </summary>
        private void AddonsMenus(ewcontextmenustrip mnuOpciones)
        {
            // A WinForms ToolStripItem has one owner at a time, so adding these items to a second
            // menu moves them out of the first.
            if (this.ElementosMenuOpciones != null && this.ElementosMenuOpciones.Count > 0)
            {
                foreach (ToolStripItem mnuItem in this.ElementosMenuOpciones)
                {
                    mnuOpciones.Items.Add(mnuItem);
                }
            }
        }

        public override void Refresco()
        {
            string _EmpresaActualizada;

            _EmpresaActualizada = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            // The filter is only rewritten when the company differs from the one recorded at load
            // or at the last refresh.
            if (_EmpresaActualizada != this._EmpresaActual)
            {
                string lcCondicionAnterior, lcCondicionNueva;
                // The old and new fragments are built the same way through DB.SQLString; if the
                // condition does not contain the exact old text, for example with another alias or
                // spacing, Replace leaves it unchanged and the list keeps the old company.
                lcCondicionAnterior = "a.EMPRESA = " + DB.SQLString(this._EmpresaActual);
                lcCondicionNueva = "a.EMPRESA = " + DB.SQLString(_EmpresaActualizada);
                string ltestbrowser =  _Browser._Condicion;
                _Browser._Condicion = ltestbrowser.Replace(lcCondicionAnterior, lcCondicionNueva);
                // Stored so the next refresh compares against the company now in the filter.
                this._EmpresaActual = _EmpresaActualizada;
            }
            // The base refresh runs after the condition is updated, so it queries with the new
            // company.
            base.Refresco();
        }

        #endregion Métodos


        #region Campos
        private IContainer components;
        /// <summary>
        /// These SQL text fields start as empty strings rather than null, for subclasses to fill
        /// before the browser is built.
        /// </summary>
        protected internal string lcCampoMoneda = string.Empty;
        protected internal string lcCamposMoneda = string.Empty;
        protected internal string lcTitulosMoneda = string.Empty;
        protected internal string lcTablMoneda = string.Empty;
        
        protected internal bool llDivisaVenta;
        protected internal bool llDivisaCompra;
        protected internal bool llDivisaCompraOVenta;
        
        protected internal string lcFactura = string.Empty;
        protected internal string lcEjercici= string.Empty;
        protected internal string lcCondicion = string.Empty;
        protected internal string lcNombreCliente= string.Empty;
        protected internal string lcFecha= string.Empty;
        protected internal string lcEntrega= string.Empty;
        protected internal bool llObra;
        protected internal string lcTablaObra= string.Empty;
        protected internal string lcCamposObra= string.Empty;
        protected internal string lcTitulosObra= string.Empty;
        protected internal bool llCajas;
        protected internal bool llPeso;
        protected internal bool llTallaColor;
        /// <summary>
        /// Evaluated once when the instance is created; when true, OnLoad leaves out the Traspasar
        /// button.
        /// </summary>
        bool asesorcontable = EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable; //SV-719
        protected internal ToolStripMenuItem tsmiMostrarExtensiones;       //Bug 69251 extensión sobre el documento
        public btBrowDocuments btBrowDocuments;

        #endregion
    }
}
