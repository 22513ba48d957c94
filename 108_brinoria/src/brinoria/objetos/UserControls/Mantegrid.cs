/*
 * Exposes the configuration surface of a Windows Forms user control that wraps an ewgrid with add,
 * delete and insert buttons, column browser and maintenance buttons, and an optional panel of
 * extra buttons that can hold a print button. Most properties keep a backing value and push it
 * straight into the matching child control, so changes apply immediately, not at the next layout.
 * Hiding any of the three action buttons calls ChangeLocationGrid so the grid can take the freed
 * space. The read-only setter is the main coordination point: it locks the grid and buttons, then
 * re-enables the column browser button only for a current cell whose column allows it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using brinoria.botones;
using System.ComponentModel;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.botones.Clases;
using brinoria.interficies;
using brinoria.formul;

namespace brinoria.objetos.UserControls
{
    [ToolboxBitmap(typeof(DataGridView))]
    [ExcludeFromCodeCoverage]
    public partial class Mantegrid : UserControl
    {
        private bool _bMostrarBotonesAdicionales = false; //Mostrara los botones adicionales
        private bool _bMostrarPrintButton = false; //Controla si se visualiza el boton imprimir

        /// <summary>
        /// Cache for the lazily built print button; it stays null until _PrintButton is first read
        /// and is reused after that.
        /// </summary>
        private btPrintGrid _obtPrintGrid = null; //Objeto del boton de impresión del grid
        
        #region [ DECLARACIONES ]

        /// <summary>
        /// Backing value for _ReadOnly; child controls are only updated through that property's
        /// setter, so assigning this field directly leaves the buttons and grid out of step.
        /// </summary>
        bool _bReadOnly = false;
        public bool EnlazadoVista = false;
        public object _DocAssociat = null;
        private Point _pAnadir_Location = new Point();
        private bool _bInsertar_Visible = false;
        private DataGridViewCell _dgvCurrentCel = null;
        private bool _bTactil = false;
        public ewgrid _Grid = null;
        public Keys _LastKey = Keys.None;
        private object _oManteTRel = null;
        public ewManteTRel<ILinTRel, IClaves> _ManteTRel_Base = null;
        private bool _bMostrarBrowMante = false;
        public LineaOrdenable _LineaOrdenable = null;
        private string _cGuidButonBorrar;
        FormBase _oFormBase = null;
        private DataGridViewRow _dgvRowUltimaAfegida = null;
        private DataGridViewRow _dgvCurrentRow = null;
        #endregion // [ DECLARACIONES ]

        private IContainer components;
        public ToolTip toolTipTxtCodLabel;
        private ewbutton btAnadir;
        private ewbutton btBorrar;
        private ewgrid grManteGrid;
        private ewRecuadro ewRecuadro1;
        private HScrollBar hScrollBar1;
        private VScrollBar vScrollBar1;
        private btBrowser btBrowserCol;
        private btMante btManteCol;
        private ewbutton btInsertar;
        private ewpanel ewPanelBotonesAdicionales;
        private ewFlowLayoutPanel ewFlowLayoutPanelBotonesAdicionales;

        //Se utilizar obtenerlo de las clases que extienden Mantegrid
        protected virtual btPrintGrid _PrintButton
        {
            get {
                if ( _obtPrintGrid == null ) {
                    // An empty or unset _PrintTitle falls back to "Informe", so the button always
                    // gets a non-empty title. The title is read once, here, so later changes to
                    // _PrintTitle do not reach an existing button.
                    _obtPrintGrid = new btPrintGrid( string.IsNullOrEmpty( _PrintTitle ) ? "Informe" : _PrintTitle );                  
                    // The grid reference is copied when the button is first built; if _Grid is
                    // replaced afterwards, this button keeps pointing at the old one.
                    _obtPrintGrid._Grid = this._Grid;
                }
                return _obtPrintGrid;
            }
        }

        #region[ DEFINICION PROPIEDADES ]

        [System.ComponentModel.Category( "Varios" )]
        [System.ComponentModel.DefaultValue( typeof( bool ), "false" )]
        [System.ComponentModel.Description( "Indica si se tienen que mostrar el botón de impresión" )]
        public bool _ShowPrintButton
        {
            get
            {
                return _bMostrarPrintButton;
            }
            set
            {
                _bMostrarPrintButton = value;

                // Showing the print button implies showing the extra-buttons panel that holds it.
                // Setting this back to false leaves _bMostrarBotonesAdicionales as it is, so the
                // panel must be hidden separately through _MostrarBotonesAdicionales.
                if ( value == true && _bMostrarBotonesAdicionales == false ) {
                    _bMostrarBotonesAdicionales = value;
                }
            }
        }

        [System.ComponentModel.DefaultValue( typeof( string ), "Informe" )]
        [System.ComponentModel.Category( "Varios" )]
        [System.ComponentModel.Description( "Indica el título para la impresión" )]
        public string _PrintTitle
        {
            // Starts as null unless set, whatever the designer default says; _PrintButton handles
            // the empty case with its own fallback.
            get;
            set;
        }

        [System.ComponentModel.Category( "Varios" )]
        [System.ComponentModel.DefaultValue( typeof( bool ), "false" )]
        [System.ComponentModel.Description( "Indica si se tienen que mostrar los botones adicionales" )]
        public bool _MostrarBotonesAdicionales
        {
            get
            {
                return _bMostrarBotonesAdicionales;
            }
            set
            {
                _bMostrarBotonesAdicionales = value;
            }
        }

        public virtual bool _ReadOnly
        {
            get
            {
                return _bReadOnly;
            }
            set
            {
                // Starts true and only drops to false when the current column's field definition
                // says it is not editable, so a grid with no field definitions or no current cell
                // counts as editable.
                bool lEditable = true;

                _bReadOnly = value;
                if ( this.grManteGrid != null )
                {
                    this.grManteGrid.ReadOnly = _bReadOnly;
                }
                this.btAnadir.Enabled = !_bReadOnly;
                this.btBorrar.Enabled = !_bReadOnly;
                this.btInsertar.Enabled = !_bReadOnly;
                this.ewPanelBotonesAdicionales.Enabled = !_bReadOnly;

                // The browser and maintenance column buttons are only switched off here, not back
                // on; leaving read-only re-enables the browser button only through the block
                // below, and btManteCol is not touched in that direction.
                if ( this._bReadOnly )
                {
                    this.btBrowserCol.Enabled = false;
                    this.btManteCol.Enabled = false;
                }

                // Field definitions are reached through dynamic, so the key lookup and the
                // _Editable check are bound at run time; the current column's Name must match a
                // key in _ListDefCampos for its definition to apply.
                if ( !_bReadOnly && _ManteTRel != null && grManteGrid != null && grManteGrid.CurrentCell != null )
                {
                    if ( ( ( dynamic ) _ManteTRel )._ListDefCampos.ContainsKey( grManteGrid.Columns[grManteGrid.CurrentCell.ColumnIndex].Name ) )
                    {
                        ewCampoTRel campo = ( ( dynamic ) _ManteTRel )._ListDefCampos[
                            grManteGrid.Columns[grManteGrid.CurrentCell.ColumnIndex].Name];
                        if ( campo != null && !campo._Editable ) // esta a false
                        {
                            lEditable = false;
                        }
                    }
                }

                // The browser button is enabled only when the control is editable, the current
                // field is editable, and the current column has a browser registered under its
                // name in _BrowColumn.
                if ( !_bReadOnly & lEditable && grManteGrid.Rows.Count > 0 && this.grManteGrid != null && this.grManteGrid.CurrentCell != null &&
                    this._BrowColumn.ContainsKey( grManteGrid.Columns[grManteGrid.CurrentCell.ColumnIndex].Name ) )
                {
                    btBrowser childBrowser =
                        (btBrowser) this._BrowColumn[grManteGrid.Columns[grManteGrid.CurrentCell.ColumnIndex].Name];
                    // The shared column button takes the tooltip of that column's own browser,
                    // combined by FUNCTIONS._MontaToolTipBrownser with whether that browser opens
                    // with F4, and the same text is then set on the ToolTip component so the hover
                    // text matches.
                    btBrowserCol._Tooltip = FUNCTIONS._MontaToolTipBrownser( childBrowser._Tooltip,
                                                                             childBrowser._AbrirConTeclaF4 );
                    this.btBrowserCol.Enabled = true;
                    toolTipTxtCodLabel.SetToolTip( btBrowserCol, btBrowserCol._Tooltip );
                }
            }
        }

        public string _Texto_Borrar_Registro
        {
            get
            {
                return this._cTexto_Borrar_Registro;
            }
            set
            {
                this._cTexto_Borrar_Registro = value;
            }
        }

        [System.ComponentModel.Category( "Varios" )]
        [System.ComponentModel.DefaultValue( true )]
        [System.ComponentModel.Description( "Mostrar el botón añadir." )]
        [System.ComponentModel.DisplayName( "_Anadir_Visible" )]
        public bool _Anadir_Visible
        {
            get
            {
                return this._bAnadir_Visible;
            }
            set
            {
                this._bAnadir_Visible = value;
                this.btAnadir.Visible = this._bAnadir_Visible;
                // Only hiding triggers ChangeLocationGrid; making the button visible again does
                // not reposition the grid.
                if ( ! value ) ChangeLocationGrid();
            }
        }


        public string _Anadir_Text
        {
            get
            {
                return _cAnadir_Text;
            }
            set
            {
                _cAnadir_Text = value;
                this.btAnadir.Text = value;
            }
        }

        public Point _Anadir_Location
        {
            get
            {
                return _pAnadir_Location;
            }
            set
            {
                // Only stores the point; the add button itself is not moved by this setter.
                _pAnadir_Location = value;
            }
        }

        [System.ComponentModel.Category( "Varios" )]
        [System.ComponentModel.DefaultValue( true )]
        [System.ComponentModel.Description( "Mostrar el botón borrar." )]
        [System.ComponentModel.DisplayName( "_Borrar_Visible" )]
        public bool _Borrar_Visible
        {
            get
            {
                return this._bBorrar_Visible;
            }
            set
            {
                this._bBorrar_Visible = value;
                this.btBorrar.Visible = this._bBorrar_Visible;
                if ( ! value ) ChangeLocationGrid();
            }
        }

        public string _Borrar_Text
        {
            get
            {
                return _cBorrar_Text;
            }
            set
            {
                _cBorrar_Text = value;
                this.btBorrar.Text = value;
            }
        }

        public Point _Borrar_Location
        {
            get
            {
                return _pBorrar_Location;
            }
            set
            {
                // Only stores the point; btBorrar keeps its current position.
                _pBorrar_Location = value;
            }
        }

        [System.ComponentModel.Category( "Varios" )]
        [System.ComponentModel.DefaultValue( false )]
        [System.ComponentModel.Description( "Mostrar el botón insertar." )]
        [System.ComponentModel.DisplayName( "_Insertar_Visible" )]
        public bool _Insertar_Visible
        {
            get
            {
                return this._bInsertar_Visible;
            }
            set
            {
                _bInsertar_Visible = value;
                this.btInsertar.Visible = this._bInsertar_Visible;
                // As with add and delete, the grid is only relaid out when the insert button is
                // hidden.
                if ( ! value ) ChangeLocationGrid();
            }
        }

        public string _Insertar_Text
        {
            get
            {
                return _cInsertar_Text;
            }
            set
            {
                _cInsertar_Text = value;
                this.btInsertar.Text = value;
            }
        }

        public string _Insertar_Tooltip
        {
            get
            {
                // The getter reads the tooltip from the button, while the setter also keeps a copy
                // in _cInsertar_Tooltip, so a change made directly on btInsertar shows here but
                // not in that copy.
                return this.btInsertar._Tooltip;
            }
            set
            {
                this.btInsertar._Tooltip = value;
                this._cInsertar_Tooltip = value;
            }
        }
        public string _Anadir_Tooltip
        {
            get
            {
                return this.btAnadir._Tooltip;
            }
            set
            {
                // Writes the tooltip to the button and to the _cAnadir_Tooltip copy; the getter
                // reads the button's value.
                this.btAnadir._Tooltip = value;
                this._cAnadir_Tooltip = value;
            }
        }
        public string _Borrar_Tooltip
        {
            get
            {
                return this.btBorrar._Tooltip;
            }
            set
            {
                // Same pattern as the other tooltips: the button's value is what the getter
                // returns.
                this.btBorrar._Tooltip = value;
                this._cBorrar_Tooltip = value;
            }
        }

        public DataGridViewCell _CurrentCel
        {
            get
            {
                return ( this._dgvCurrentCel );
            }
            set
            {
                // Only stores the cell; the grid's own CurrentCell is not changed by this setter.
                this._dgvCurrentCel = value;
            }
        }

        public bool _Tactil
        {
            get
            {
                return this._bTactil;
            }
            set
            {
                this._bTactil = value;
                // Each assignment of true doubles both heights again, for example 22 becomes 44
                // and a second true gives 88; assigning false leaves the heights unchanged.
                if (value)
                {
                    // Changing RowTemplate affects rows created afterwards, and _AlturaFila keeps
                    // the grid's own row height value in step; Refresh then repaints the control.
                    this._Grid.RowTemplate.Height = this._Grid.RowTemplate.Height * 2;
                    this._Grid._AlturaFila = this._Grid._AlturaFila * 2;
                    this.Refresh();
                }
            }
        }
        #endregion

        #region [ PROPIEDADES DE ESTILO ]

        [Category( "Varios_Apariencia" )]
        [DefaultValue( true )]
        [Description( "Aplicar estilos visuales al control." )]
        [DisplayName( "Aplicar estilos" )]
        public bool _AplicarEstilos
        {
            get
            {
                return this._bAplicarEstilos;
            }
            set
            {
                this._bAplicarEstilos = value;

                // The flag is passed to the grid and to all five buttons shown here, so one switch
                // turns visual styling on or off for the whole control.
                this._Grid._AplicarEstilos = value;
                this.btAnadir._PropiedadesDeEstilos._AplicarEstilos = value;
                this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = value;
                this.btInsertar._PropiedadesDeEstilos._AplicarEstilos = value;
                this.btBrowserCol._PropiedadesDeEstilos._AplicarEstilos = value;
                this.btManteCol._PropiedadesDeEstilos._AplicarEstilos = value;
            }
        }

        public bool _RecuadroVisible
        {
            get
            {
                return this._lRecuadroVisible;
            }
            set
            {
                this._lRecuadroVisible = value;
                // Visibility of the ewRecuadro frame is applied at once through
                // _VisibilidadEwRecuadro rather than waiting for a later layout pass.
                this._VisibilidadEwRecuadro( this._lRecuadroVisible );
            }
        }

        public bool _InsertarConIntro
        {
            // Plain stored flag; nothing in these properties reads it.
            get { return this._lInsertarConIntro; }
            set { this._lInsertarConIntro = value; }
        }

        #endregion // [ PROPIEDADES DE ESTILO ]
    }
}
