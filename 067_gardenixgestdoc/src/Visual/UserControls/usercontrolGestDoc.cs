using Sage.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System.Resources;
using System.Windows.Forms.VisualStyles;
using System.Web;
using brinoria.formul;
using System.Xml.XPath;

namespace gardenix.gestdoc.Visual.UserControls
{
    /// <summary>
    /// Clase que define un control de usuario que implementa la gestión documental de Zallavia. 
    /// Cuenta con las siguientes funcionalidades:
    /// - Pestaña Documentos
    /// 	+ Se explora una estructura de carpetas definidas en el módulo GESTDOC.
    /// 	+ Se muestran los documentos de una carpeta al hacer clic sobre ella.
    /// 	+ Se puede asignar a los documentos operaciones como añadir, borrar, editar para personalizar datos como el título de un documento.
    /// 	+ Se puede asignar a las carpetas operaciones como añadir, borrar para personalizar la estructura de carpetas.
    /// - Pestaña Filtros
    /// 	+ Se muestra en la búsqueda los filtros que se hayan aplicado sobre los documentos.
    /// 	+ Se pueden establecer filtros por propiedades, por ejemplo filtrar por título, que son insertados en la tabla propiedades del módulo GESTDOC.
    /// 	+ Se pueden establecer filtros NO por propiedades, por ejemplo filtrar por nombre, en la tabla document_c del módulo GESTDOC.
    /// 	+ Se pueden personalizar dichos filtros como por ejemplo la visibilidad de los campos o el tipo de campo que representa (ComboBox, CheckBox, TextBox, ...)
    /// </summary>
    /// <date>Fecha de creación: 28/08/2014</date>
    public partial class usercontrolGestDoc : UserControl
    {

        #region PROPIEDADES DISEÑO

        private bool _lMostrarPaginaFiltros = true;
        /// <summary>
        /// Propiedad que permite definir el estilo de vista de la pestaña de filtros.
        /// </summary>
        /// <date>Fecha de creación: (01/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _MostrarPaginaFiltros
        {
            get
            {
                return _lMostrarPaginaFiltros;
            }
            set
            {
                _lMostrarPaginaFiltros = value;
                // Hiding removes the filters tab from the tab collection. Showing it again adds a
                // original tpFiltros page only when it is not already present.
                if (value == false)
                    ewtcGestionDoc.TabPages.Remove(tpFiltros);
                else
                {
                    if (!ewtcGestionDoc.TabPages.Contains(tpFiltros))
                    {
                        this.ewtcGestionDoc.TabPages.Add(tpFiltros);
                        this.tpFiltros.Name = "tpFiltros";
                    }
                }
            }
        }

        private System.Windows.Forms.FixedPanel _eFixedPanelDocs = System.Windows.Forms.FixedPanel.Panel1;
        /// <summary>
        /// Propiedad que permite definir el lado del panel que quedará fijo al cambiar el tamaño de la ventana.
        /// </summary>
        /// <date>Fecha de creación: (01/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.FixedPanel _FixedPanelDocs
        {
            get
            {
                return _eFixedPanelDocs;
            }
            set
            {
                _eFixedPanelDocs = value;
                // Each design setter stores the value and applies it to its control straight away,
                // so the field and the control always match after a set.
                ewsplitcntGestDoc.FixedPanel = value;
            }
        }

        private System.Windows.Forms.FixedPanel _eFixedPanelFiltros = System.Windows.Forms.FixedPanel.Panel1;
        /// <summary>
        /// Propiedad que permite definir el lado del panel que quedará fijo al cambiar el tamaño de la ventana.
        /// </summary>
        /// <date>Fecha de creación: (01/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.FixedPanel _FixedPanelFiltros
        {
            get
            {
                return _eFixedPanelFiltros;
            }
            set
            {
                _eFixedPanelFiltros = value;
                ewsplitcntFiltros.FixedPanel = value;
            }
        }

        private BorderStyle _eEstiloBordeDocs = System.Windows.Forms.BorderStyle.FixedSingle;
        /// <summary>
        /// Propiedad que permite definir el estilo del borde que rodea los paneles de la pestaña de documentos.
        /// </summary>
        /// <date>Fecha de creación: (01/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.BorderStyle _EstiloBordeDocs
        {
            get
            {
                return _eEstiloBordeDocs;
            }
            set
            {
                _eEstiloBordeDocs = value;
                ewsplitcntGestDoc.BorderStyle = value;
            }
        }

        private BorderStyle _eEstiloBordeFiltros = System.Windows.Forms.BorderStyle.FixedSingle;
        /// <summary>
        /// Propiedad que permite definir el estilo del borde que rodea los paneles de la pestaña de filtros.
        /// </summary>
        /// <date>Fecha de creación: (01/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.BorderStyle _EstiloBordeFiltros
        {
            get
            {
                return _eEstiloBordeFiltros;
            }
            set
            {
                _eEstiloBordeFiltros = value;
                ewsplitcntFiltros.BorderStyle = value; 
            }
        }

        private int _nSplitterAnchoDocs = 5;
        /// <summary>
        /// Propiedad que establece el valor del ancho que tendrá la barra separadora de los paneles.
        /// </summary>
        /// <date>Fecha de creación: (01/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _SplitterAnchoDocs
        {
            get
            {
                return _nSplitterAnchoDocs;
            }
            set
            {
                _nSplitterAnchoDocs = value;
                ewsplitcntGestDoc.SplitterWidth = value;
            }
        }

        private int _nSplitterAnchoFiltros = 5;
        /// <summary>
        /// Propiedad que establece el valor del ancho que tendrá la barra separadora de los paneles.
        /// </summary>
        /// <date>Fecha de creación: (01/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _SplitterAnchoFiltros
        {
            get
            {
                return _nSplitterAnchoFiltros;
            }
            set
            {
                _nSplitterAnchoFiltros = value;
                ewsplitcntFiltros.SplitterWidth = value;
            }
        }

        private int _nSplitterDistanciaDocs = 250;
        /// <summary>
        /// Propiedad que establece en pixeles la distancia entre el borde del panel1 y la separación.
        /// </summary>
        /// <date>Fecha de creación: (01/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _SplitterDistanciaDocs
        {
            get
            {
                return _nSplitterDistanciaDocs;
            }
            set
            {
                _nSplitterDistanciaDocs = value;
                // SplitterDistance is passed to the split container unchanged; values that do not
                // fit the current container size are left to the control to handle.
                ewsplitcntGestDoc.SplitterDistance = value;
            }
        }
        private int _nSplitterDistanciaFiltros = 250;
        /// <summary>
        /// Propiedad que establece en pixeles la distancia entre el borde del panel1 y la separación.
        /// </summary>
        /// <date>Fecha de creación: (01/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _SplitterDistanciaFiltros
        {
            get
            {
                return _nSplitterDistanciaFiltros;
            }
            set
            {
                _nSplitterDistanciaFiltros = value;
                ewsplitcntFiltros.SplitterDistance = value;
            }
        }

        private bool _lSplitterFijoDocs = false;
        /// <summary>
        /// Propiedad que establece si la barra separadora es fija o no puede ser desplazada por el usuario.
        /// </summary>
        /// <date>Fecha de creación: (01/09/2014)</date> 
        [Browsable(true), Category("Diseño")]
        public bool _SplitterFijoDocs
        {
            get
            {
                return _lSplitterFijoDocs;
            }
            set
            {
                _lSplitterFijoDocs = value;
                ewsplitcntGestDoc.IsSplitterFixed = value;
            }
        }
        private bool _lSplitterFijoFiltros = false;
        /// <summary>
        /// Propiedad que establece si la barra separadora es fija o no puede ser desplazada por el usuario.
        /// </summary>
        /// <date>Fecha de creación: (01/09/2014)</date> 
        [Browsable(true), Category("Diseño")]
        public bool _SplitterFijoFiltros
        {
            get
            {
                return _lSplitterFijoFiltros;
            }
            set
            {
                _lSplitterFijoFiltros = value;
                ewsplitcntFiltros.IsSplitterFixed = value;
            }
        }

        private bool _lPanel1FiltrosCollapsed = false;
        /// <summary>
        /// Propiedad que establece si el panel1 de la pestaña de filtros está contraído.
        /// </summary>
        /// <date>Fecha de creación: (01/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _Panel1FiltrosCollapsed
        {
            get
            {
                return _lPanel1FiltrosCollapsed;
            }
            set
            {
                _lPanel1FiltrosCollapsed = value;
                ewsplitcntFiltros.Panel1Collapsed = value;
            }
        }

        private EstadoToolBarNavegacion _eEstadoToolBarNavegacion;
        /// <summary>
        /// Propiedad que establece el estado de los botones (habilitado o inhabilitado) de la toolbar de navegación.
        /// </summary>
        /// <date>Fecha de creación: (15/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EstadoToolBarNavegacion _ToolBarNavegacionEstado
        {
            get
            {
                return _eEstadoToolBarNavegacion;
            }
            set
            {
                _eEstadoToolBarNavegacion = value;
                // Each state sets both buttons. A disabled button has its tooltip cleared, while
                // an enabled one keeps whatever tooltip it already has.
                switch (value)
                {
                    case EstadoToolBarNavegacion.Nada: ewTsAtras.Enabled = false; ewTsAtras.ToolTipText = ""; ewTsAdelante.Enabled = false; ewTsAdelante.ToolTipText = ""; break;
                    case EstadoToolBarNavegacion.Atras: ewTsAtras.Enabled = true; ewTsAdelante.Enabled = false;  ewTsAdelante.ToolTipText = ""; break;
                    case EstadoToolBarNavegacion.Adelante: ewTsAtras.Enabled = false; ewTsAtras.ToolTipText = ""; ewTsAdelante.Enabled = true; break;
                    case EstadoToolBarNavegacion.AtrasAdelante: ewTsAtras.Enabled = true; ewTsAdelante.Enabled = true; break;
                }
            }
        }

        private bool _lMostrarToolBarNavegacion = true;
        /// <summary>
        /// Propiedad que establece si se visualizarán los botones (habilitado o inhabilitado) de la toolbar de navegación.
        /// </summary>
        /// <date>Fecha de creación: (15/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _MostrarToolBarNavegacion
        {
            get
            {
                return _lMostrarToolBarNavegacion;
            }
            set
            {
                _lMostrarToolBarNavegacion = value;
                ewtoolstripNavegacion.Visible = value;
                // The top panel is shared by the navigation and view toolbars, so it stays visible
                // while either one is shown; the setter of _MostrarToolBarVistaDocs keeps the same
                // rule.
                ewToolStripCntGestDoc.TopToolStripPanelVisible = _lMostrarToolBarNavegacion || _lMostrarToolBarVistaDocs;
            }
        }

        private bool _lMostrarToolBarVistaDocs = true;
        /// <summary>
        /// Propiedad que establece si se visualizarán los botones de la toolbar de vistas.
        /// </summary>
        /// <date>Fecha de creación: (15/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _MostrarToolBarVistaDocs
        {
            get
            {
                return _lMostrarToolBarVistaDocs;
            }
            set
            {
                _lMostrarToolBarVistaDocs = value;
                ewtoolstripVistaDocs.Visible = value;
                ewToolStripCntGestDoc.TopToolStripPanelVisible = _lMostrarToolBarNavegacion || _lMostrarToolBarVistaDocs;
            }
        }
        private bool _lMostrarToolBarVistaFiltros = true;
        /// <summary>
        /// Propiedad que establece si se visualizarán los botones de la toolbar de vistas.
        /// </summary>
        /// <date>Fecha de creación: (15/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _MostrarToolBarVistaFiltros
        {
            get
            {
                return _lMostrarToolBarVistaFiltros;
            }
            set
            {
                _lMostrarToolBarVistaFiltros = value;
                ewtoolstripVistaFiltros.Visible = value;
                ewToolStripCntFiltros.TopToolStripPanelVisible = _lMostrarToolBarVistaFiltros;
            }
        }
        private EstiloVista _eVistaEstiloDocs = EstiloVista.Detalles;
        /// <summary>
        /// Propiedad que establece el estilo de vista del listview de la pestaña de documentos.
        /// </summary>
        /// <date>Fecha de creación: (15/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EstiloVista _VistaDocsEstilo
        {
            get
            {
                return _eVistaEstiloDocs;
            }
            set
            {
                _eVistaEstiloDocs = value;
                switch (value)
                {
                    case EstiloVista.Detalles:
                        ewListViewGestDoc.View = System.Windows.Forms.View.Details;
                        // In details view the name column width is adjusted to fit once the view
                        // has changed.
                        vistaDetallesAnchoColumnaNombreAjustar(TipoListView.Documentos,ewListViewGestDoc, true);                        
                        break;
                    case EstiloVista.Mosaico:
                        // Images for the requested pixel size are loaded before View changes, so
                        // the list view already has icons of that size when it switches. 32, 48
                        // and 64 are the medium, large and extra-large sizes; small icons and list
                        // views load nothing.
                        imgLstListViewCargarImagenes(TipoListView.Documentos, ewListViewGestDoc, 32); //32:Icono mediano
                        ewListViewGestDoc.View = System.Windows.Forms.View.Tile;
                        break;
                    case EstiloVista.IconosPequenos:
                        ewListViewGestDoc.View = System.Windows.Forms.View.SmallIcon;
                        break;
                    case EstiloVista.IconosMedianos:
                        imgLstListViewCargarImagenes(TipoListView.Documentos, ewListViewGestDoc, 32); //32:Icono mediano
                        ewListViewGestDoc.View = System.Windows.Forms.View.LargeIcon;
                        break;
                    case EstiloVista.IconosGrandes:
                        imgLstListViewCargarImagenes(TipoListView.Documentos, ewListViewGestDoc, 48); //48:Icono grande
                        ewListViewGestDoc.View = System.Windows.Forms.View.LargeIcon;
                        break;
                    case EstiloVista.IconosMuyGrandes:
                        imgLstListViewCargarImagenes(TipoListView.Documentos, ewListViewGestDoc, 64); //64:Icono muy grande
                        ewListViewGestDoc.View = System.Windows.Forms.View.LargeIcon;
                        break;
                    case EstiloVista.Lista:
                        ewListViewGestDoc.View = System.Windows.Forms.View.List;
                        break;
                }
            }
        }
        private EstiloVista _eVistaEstiloFiltros = EstiloVista.Detalles;
        /// <summary>
        /// Propiedad que establece el estilo de vista del listview de la pestaña de filtros.
        /// </summary>
        /// <date>Fecha de creación: (15/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EstiloVista _VistaFiltrosEstilo
        {
            get
            {
                return _eVistaEstiloFiltros;
            }
            set
            {
                _eVistaEstiloFiltros = value;
                switch (value)
                {
                    case EstiloVista.Detalles:
                        ewListViewFiltros.View = System.Windows.Forms.View.Details;
                        vistaDetallesAnchoColumnaNombreAjustar(TipoListView.Filtros, ewListViewFiltros, true); 
                        break;
                    case EstiloVista.Mosaico:
                        // Same rule as the documents view: images of the right size are loaded
                        // before the view is switched.
                        imgLstListViewCargarImagenes(TipoListView.Filtros, ewListViewFiltros, 32); //32:Icono mediano
                        ewListViewFiltros.View = System.Windows.Forms.View.Tile;
                        break;
                    case EstiloVista.IconosPequenos:
                        ewListViewFiltros.View = System.Windows.Forms.View.SmallIcon;
                        break;
                    case EstiloVista.IconosMedianos:
                        imgLstListViewCargarImagenes(TipoListView.Filtros, ewListViewFiltros, 32); //32:Icono mediano
                        ewListViewFiltros.View = System.Windows.Forms.View.LargeIcon;
                        break;
                    case EstiloVista.IconosGrandes:
                        imgLstListViewCargarImagenes(TipoListView.Filtros, ewListViewFiltros, 48); //48:Icono grande
                        ewListViewFiltros.View = System.Windows.Forms.View.LargeIcon;
                        break;
                    case EstiloVista.IconosMuyGrandes:
                        imgLstListViewCargarImagenes(TipoListView.Filtros, ewListViewFiltros, 64); //64:Icono muy grande
                        ewListViewFiltros.View = System.Windows.Forms.View.LargeIcon;
                        break;
                    case EstiloVista.Lista:
                        ewListViewFiltros.View = System.Windows.Forms.View.List;
                        break;
                }
            }
        }

        private FormatoToolbarVista _eFormatoToolbarDocsVista = FormatoToolbarVista.TextoImagen;
        /// <summary>
        /// Propiedad que establece el formato de la toolbar.
        /// </summary>
        /// <date>Fecha de creación: (16/01/2015)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormatoToolbarVista _ToolbarDocsVistaFormato
        {
            get
            {
                return _eFormatoToolbarDocsVista;
            }
            set
            {
                _eFormatoToolbarDocsVista = value;
                adaptarFormatoToolbarVista(ewtoolstripVistaDocs, value);
            }
        }

        private FormatoToolbarVista _eFormatoToolbarFiltrosVista = FormatoToolbarVista.TextoImagen;
        /// <summary>
        /// Propiedad que establece el formato de la toolbar.
        /// </summary>
        /// <date>Fecha de creación: (16/01/2015)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormatoToolbarVista _ToolbarFiltrosVistaFormato
        {
            get
            {
                return _eFormatoToolbarFiltrosVista;
            }
            set
            {
                _eFormatoToolbarFiltrosVista = value;
                adaptarFormatoToolbarVista(ewtoolstripVistaFiltros, value);
            }
        }

        private bool _lMostrarBarraEstadoDocs = true;
        /// <summary>
        /// Propiedad que establece si se visualizará la barra de estado en la pestaña de documentos.
        /// </summary>
        /// <date>Fecha de creación: (15/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _MostrarBarraEstadoDocs
        {
            get
            {
                return _lMostrarBarraEstadoDocs;
            }
            set
            {
                _lMostrarBarraEstadoDocs = value;
                ewstatusstripEstadoDocs.Visible = value;
                ewToolStripCntGestDoc.BottomToolStripPanelVisible = value;
            }
        }

        private bool _lMostrarBarraEstadoFiltros = true;
        /// <summary>
        /// Propiedad que establece si se visualizará la barra de estado en la pestaña de filtros.
        /// </summary>
        /// <date>Fecha de creación: (15/09/2014)</date> 
        [Browsable(true), Category("Diseño"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _MostrarBarraEstadoFiltros
        {
            get
            {
                return _lMostrarBarraEstadoFiltros;
            }
            set
            {
                _lMostrarBarraEstadoFiltros = value;
                ewstatusstripEstadoFiltros.Visible = value;
                ewToolStripCntFiltros.BottomToolStripPanelVisible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _PestanaSeleccionada
        {
            set
            {
                // Only index 0 is always valid; index 1 is accepted only while the filters tab is
                // present, because _MostrarPaginaFiltros can remove it from the tab collection.
                // Any other value is silently ignored.
                if (value == 0 || (value == 1 && ewtcGestionDoc.TabPages.Count >= 2))
                {
                    // The Selected handler is detached around SelectTab so that selecting a tab
                    // from code does not run the same logic as a user click. It is reattached
                    // straight after, so it must stay paired with the += below or the handler
                    // would be lost or added twice.
                    ewtcGestionDoc.Selected -= ewtcGestionDoc_Selected;
                    this.ewtcGestionDoc.SelectTab(value);
                    ewtcGestionDoc.Selected += ewtcGestionDoc_Selected;
                }
            }
            get
            {
                return this.ewtcGestionDoc.SelectedIndex;
            }
        }

        #endregion

        #region PROPIEDADES GENERALES

        /// <summary>
        /// The list starts empty rather than null, so menus built before any assignment still have
        /// a list to read.
        /// </summary>
        private List<string> _lstDocumentosEnlace = new List<string>();
        /// <summary>
        /// Lista enlace con los parámetros utilizados en los menús contextuales.
        /// </summary>
        /// <date>Fecha de creación: (01/09/2014)</date> 
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> _DocumentosEnlace
        {
            get
            {
                return _lstDocumentosEnlace;
            }
            // Replacing the link list rebuilds the folder-tree and empty-area context menus,
            // because their entries depend on these parameters. Changing the list in place through
            // the getter does not rebuild them.
            set
            {
                _lstDocumentosEnlace = value;
                crearMenuContextualCarpetaEnArbol();                
                crearMenuContextualZonaListViewNoOcupada();
            }
        }

        private brinoria.interficies.IGestionDocumental _oEnlace;
        /// <summary>
        /// Propiedad de enlace .
        /// </summary>
        /// <date>Fecha de creación: (01/09/2014)</date> 
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public brinoria.interficies.IGestionDocumental _Enlace
        {
            set
            { 
                _oEnlace = value; 
            }
            get 
            { 
                return _oEnlace; 
            }
        }

        private string _cRutaRaizDocumentos = "";
        /// <summary>
        /// Ruta raiz de GESTDOCS.
        /// </summary>
        /// <date>Fecha de creación: (06/10/2014)</date> 
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _RutaRaizDocumentos
        {
            get { return _cRutaRaizDocumentos; }
            set { _cRutaRaizDocumentos = value; }
        }
        private string _cUsuarioActivo = "";

        private gestdoc _oGestDoc;
        private int idCarpetaActiva;
        private int idListViewDocsItemActivo;
        private int idListViewFiltrosItemActivo;
        private TipoItemListView tipoListViewItemActivo;
        private bool _lDispositivoScanner;
        private int _nLongMaxNombreCarpeta;
        private int _nLongMaxNombreDocumento;
        private bool _lEnWidget = false;
        private bool _lRefrescoOtraPagWidgetRealizado = false;
                

        /// <summary>
        /// Visited tree nodes with the current position in them; -1 means nothing has been visited
        /// yet.
        /// </summary>
        private List<TreeNode> lstNodosVisitados = new List<TreeNode>();
        private int _nIndiceNodosVisitados = -1;
        /// <summary>
        /// -1 means neither list has been sorted by a column yet.
        /// </summary>
        private int sortColumnDocs = -1;
        private int sortColumnFiltros = -1;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FiltrosGestdoc _FiltrosGestDoc
        {
            get { return filtrosGestdoc; }
        }

        /// <summary>
        /// Inicializa las propiedades internas del control: ruta raíz de documentos, usuario activo, panel transparente y longitudes máximas de nombres.
        /// </summary>
        private void propiedadesInternas()
        {
            _oGestDoc = GESTDOC._Get_Objeto_GestDoc(false);
            // The document root is the server path from wc_iniservidor with a trailing backslash
            // added, then MODULOS\GESTDOC\DOCS followed by the current group, e.g. a server path
            // of C:\EW and group 01 gives C:\EW\MODULOS\GESTDOC\DOCS01\.
            _cRutaRaizDocumentos = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")));
            string lcGrupo = FUNCTIONS._Grupo_Actual();
            _cRutaRaizDocumentos = _cRutaRaizDocumentos + "MODULOS\\GESTDOC\\DOCS" + lcGrupo + "\\";
            _cUsuarioActivo = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            // The transparent panel fills the whole control and starts hidden.
            _oPanel.Location = new Point(0, 0);
            _oPanel.Dock = DockStyle.Fill;
            _oPanel.BackColor = Color.Transparent;
            _oPanel.Visible = false;
            _lDispositivoScanner = false;
            // The maximum folder and document name lengths are read from the column widths in the
            // database, so they follow the schema rather than fixed constants.
            _nLongMaxNombreCarpeta = DB.SQLAnchuraCampo("GESTDOC", "CARPETAS", "NOMBRE");
            _nLongMaxNombreDocumento = DB.SQLAnchuraCampo("GESTDOC", "DOCUMENT_C", "NOM_DOC");
        }

        #endregion

        #region CONSTRUCTOR DE LA CLASE

        /// <summary>
        /// Constructor de la aplicación.
        /// </summary>
        /// <date>Fecha de creación: (01/09/2014)</date> 
        public usercontrolGestDoc(bool tlDesdeWidget)
        {
            // Llamada necesaria para el diseñador.
            InitializeComponent();
            // DesignMode keeps the designer from running setup that reads global variables and
            // queries the database.
            if (!DesignMode)
            {
                usercontrolConfigurar(tlDesdeWidget);
            }
        }

        public usercontrolGestDoc()
        {
            // Llamada necesaria para el diseñador.
            InitializeComponent();
            if (!DesignMode)
            {
                bool tlDesdeWidget = false;
                usercontrolConfigurar(tlDesdeWidget); 
            }            
        }

        /// <summary>
        /// Runs once from either constructor and only at run time. propiedadesInternas must come
        /// first because it sets the root path, active user and maximum name lengths that later
        /// steps may read, and the context menus are built before eventosUserControl wires the
        /// events.
        /// </summary>
        private void usercontrolConfigurar(bool tlDesdeWidget)
        {
            _lEnWidget = tlDesdeWidget;
            propiedadesInternas();
            toolbarsConfigurarDocs();
            toolbarsConfigurarFiltros();
            arbolConfigurar();
            listViewDocsConfigurar();
            listViewFiltrosConfigurar();
            splitterPanelDocsConfigurar();
            splitterPanelFiltrosConfigurar();
            crearMenuContextualCarpetaEnArbol();
            crearMenuContextualCarpetaEnListView();
            crearMenuContextualDocumentoEnListView();
            crearMenuContextualZonaListViewNoOcupada();
            eventosUserControl();
            // In widget mode the tree is not loaded here; the host is expected to fetch the
            // folders with _ArbolInicialObtenerDatos and show them with _ArbolInicialMostrarDatos.
            if (!tlDesdeWidget) arbolMostrar();
        }
        
        public DataTable _ArbolInicialObtenerDatos()
        {
            return arbolInicialObtenerDatos();
        }

        public void _ArbolInicialMostrarDatos(DataTable tdtCarpetas)
        {
            arbolInicialMostrarDatos(tdtCarpetas);
        }

        /// <summary>
        /// Builds the search filter set from value filters, property filters, title and name, then
        /// runs the search. The returned DataTable is meant to be passed to _BusquedaMostrarDatos;
        /// the two steps are kept apart so the query can run separately from updating the UI.
        /// </summary>
        public DataTable _BusquedaObtenerDatos()
        {
            DataTable ldtDocumentos = new DataTable();
            Dictionary<string, string> lstFiltros = new Dictionary<string, string>();
            
            foreach (FiltroDocumentos lFiltro in filtrosGestdoc._FiltrosValores)
                AnadirFiltro(lstFiltros, lFiltro);

            foreach (FiltroDocumentos lFiltro in filtrosGestdoc._FiltrosPropiedades)
                AnadirFiltro(lstFiltros, lFiltro);

            // The keys TITULODOC and NOMBREDOC are added with Dictionary.Add, which throws on a
            // duplicate key, so no filter added earlier by AnadirFiltro may use either key.
            if (!String.IsNullOrWhiteSpace(filtrosGestdoc._FiltroTituloDoc))
                lstFiltros.Add("TITULODOC", "upper(docc.titulo) like '%" + filtrosGestdoc._FiltroTituloDoc.Trim().Replace(" ", "%").Replace("'", "''").ToUpper() + "%'");

            if (!String.IsNullOrWhiteSpace(filtrosGestdoc._FiltroNombreDoc))
                lstFiltros.Add("NOMBREDOC", "upper(docc.nom_doc) like '%" + filtrosGestdoc._FiltroNombreDoc.Trim().Replace(" ", "%").Replace("'", "''").ToUpper() + "%'");
            
            // With no filter at all the search is not run: the status bar reports zero results and
            // null is returned instead of an empty table, so callers must check for null before
            // showing data. Inside a widget the message box is skipped and only the status text
            // changes.
            if (lstFiltros.Count == 0)
            {
                ewTsLblEstadoFiltros.Text = "0 documentos encontrados.";
                if (!_lEnWidget)
                    FUNCTIONS._MessageBox("No ha seleccionado ningún filtro para aplicar en la búsqueda.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return null;                
            }
            return buscarDocumentos(lstFiltros);
        }

        public void _BusquedaMostrarDatos(DataTable tdtDocumentos)
        { 
            // Controls are disabled while the results list is refilled and enabled again
            // afterwards, so the user cannot start another action while the list is half loaded.
            habilitarInhabilitarControlesEnBusqueda(false);
            listViewFiltrosActualizar(tdtDocumentos);
            habilitarInhabilitarControlesEnBusqueda(true);
        }
        #endregion
    }
}
