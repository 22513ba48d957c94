/*
 * Implements IBrowserUI over the single grid built in the designer part, chiefly as a holder of
 * configuration and selection state that other code sets and reads through properties. Most
 * properties only store or return a backing field; the notable logic is in _BrowserData, whose
 * setter binds the grid to the assigned data's _Resultado. The constructor must run
 * InitializeComponent first, because that setter and _Grid reach the grid field it creates. The
 * explicit IBrowserUI.Tag forwards to the control's own Tag, so both views share one value.
 */
using brinoria.docsven;
using brinoria.interficies;
using brinoria.objetos;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
namespace brinoria.formul.UserControls
{
    public partial class SeleccionarUserControl : UserControl, IBrowserUI
    {
        /// <summary>
        /// Each condition string has a companion message string; the pair is stored as given and
        /// not checked here.
        /// </summary>
        private string _cCondicionSeleccionar;
        private string _cCondicionSeleccionarMensaje;
        private string _cCondicionDesmarcar;
        private string _cCondicionDesmarcarMensaje;
        /// <summary>
        /// Both dictionaries start empty rather than null, so callers can read or add to them
        /// without a null check until someone assigns a new instance.
        /// </summary>
        private Dictionary<string, object> _cCodigo_List = new Dictionary<string, object>();
        private Dictionary<string, object> _cCodigo_List_Desmarcado = new Dictionary<string, object>();
        private bool _lTodoSeleccionado;
        /// <summary>
        /// Starting at string.Empty matches the DefaultValue("") attributes on _Maximo and _Minimo,
        /// so the designer treats the initial state as the default.
        /// </summary>
        private string _cMaximo = string.Empty;
        private string _cMinimo = string.Empty;
        private long rowsread;
        private long totalrows;
        private IBrowserData browserdata;
        /// <summary>
        /// Indeterminado matches the DefaultValue on _TipoDocumento until a caller sets a document
        /// type.
        /// </summary>
        private eTipoDocumento tipodocumento = eTipoDocumento.Indeterminado;
        public SeleccionarUserControl()
        {
            // Creates ewdataGridViewDades; _BrowserData and _Grid would hit a null grid if used
            // before this call.
            this.InitializeComponent();
        }

        public string _Titulo { get; set; }
        public string _Campos_No_Visibles { get; set; }                
        public string _Titulos_Campos { get; set; }                
        public string _Titulos_Campos_No_Visibles { get; set; }     
        public bool _Seleccion_Multiple { get; set; }              
        public bool _FiltroAutomatico { get; set; }              
        public bool MostrarConsultasPersonalizadas { get; set; }              
        public string NombreMantenimiento { get; set; }              
        public bool _Extensiones_Visible { get; set; }

        public string _CondicionSeleccionar
        {
            get
            {
                return this._cCondicionSeleccionar;
            }
            set
            {
                this._cCondicionSeleccionar = value;
            }
        }

        public string _CondicionSeleccionarMensaje
        {
            get
            {
                return this._cCondicionSeleccionarMensaje;
            }
            set
            {
                this._cCondicionSeleccionarMensaje = value;
            }
        }

        public string _CondicionDesmarcar
        {
            get
            {
                return this._cCondicionDesmarcar;
            }
            set
            {
                this._cCondicionDesmarcar = value;
            }
        }

        public string _CondicionDesmarcarMensaje
        {
            get
            {
                return this._cCondicionDesmarcarMensaje;
            }
            set
            {
                this._cCondicionDesmarcarMensaje = value;
            }
        }

        /// <summary>
        /// The setter stores the caller's dictionary reference, not a copy, so later changes
        /// through either reference are seen by both; it also accepts null, which replaces the
        /// empty default.
        /// </summary>
        public Dictionary<string, object> _Codigo_List
        {
            get
            {
                return this._cCodigo_List;
            }
            set
            {
                this._cCodigo_List = value;
            }
        }

        public Dictionary<string, object> _Codigo_List_Desmarcado
        {
            get
            {
                return this._cCodigo_List_Desmarcado;
            }
            set
            {
                this._cCodigo_List_Desmarcado = value;
            }
        }

        /// <summary>
        /// No setter exists, so only code inside this class can change the backing flag; it starts
        /// false, matching the DefaultValue attribute.
        /// </summary>
        [Description("Indica si se han seleccionado todos los registros")]
        [DefaultValue(false)]
        public bool _Todo_Seleccionado
        {
            get
            {
                return this._lTodoSeleccionado;
            }
        }

        /// <summary>
        /// Like _Minimo, meaningful only when _Todo_Seleccionado is true, per its description;
        /// otherwise it is an empty string.
        /// </summary>
        [Description("Si se han seleccionado todos los registros, indica el valor máximo")]
        [DefaultValue("")]
        public string _Maximo
        {
            get
            {
                return this._cMaximo;
            }
        }

        [Description("Si se han seleccionado todos los registros, indica el valor mínimo")]
        [DefaultValue("")]
        public string _Minimo
        {
            get
            {
                return this._cMinimo;
            }
        }

        public string _Filtro { get; set; }

        /// <summary>
        /// Hidden from the property grid and from data binding because it refers to the host form,
        /// which is known only at run time.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [Category("BrowserUI")]
        [DefaultValue(null)]
        [Description("Formulario en el que está incrustado el browser.")]
        [DisplayName("FormBase")]
        [Localizable(false)]
        public FormBase _FormBase { get; set; }

        public Dictionary<string, Image> _ListImagesFields { get; set; }

        public Dictionary<string, string> _ColumnsImageField { get; set; }

        /// <summary>
        /// Both counters are read-only from outside and start at 0.
        /// </summary>
        public long _RowsRead
        {
            get
            {
                return this.rowsread;
            }
        }

        public long _TotalRows
        {
            get
            {
                return this.totalrows;
            }
        }

        public Dictionary<string, object> _ObtenerSelection()
        {
            return null;
        }

        public void _Filtrar(Control sender, int selectedcolumn = 0)
        {
        }

        public void _Filtrar()
        {
        }

        public void _Imprimir(brinoria.reports.Report.ReportAction reportaction)
        {
        }

        public void _Refrescar()
        {
        }

        public void _SeleccionarLinea(string codigo)
        {
        }

        public void _SetFocusBusqueda()
        {
        }

        public IBrowserData _BrowserData
        {
            get
            {
                return this.browserdata;
            }
            set
            {
                this.browserdata = value;
                // Assigning null stores null but leaves the grid bound to whatever DataSource it
                // had before, so the display is not cleared.
                if(this.browserdata != null)
                {
                    this.ewdataGridViewDades.DataSource = this.browserdata._Resultado;
                }
            }
        }

        public object _Documento { get; set; }

        /// <summary>
        /// Hidden serialization keeps the designer from writing this value into
        /// InitializeComponent, so it is always set at run time.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [Category("BrowserUIExtended")]
        [DefaultValue(eTipoDocumento.Indeterminado)]
        [Description("Tipo de documento asociado al browser")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Localizable(false)]
        public eTipoDocumento _TipoDocumento
        {
            get
            {
                return this.tipodocumento;
            }
            set
            {
                this.tipodocumento = value;
            }
        }

        /// <summary>
        /// Explicit interface implementation: code holding an IBrowserUI reads and writes the same
        /// Control.Tag as code holding the control.
        /// </summary>
        object IBrowserUI.Tag
        {
            get
            {
                return this.Tag;
            }
            set
            {
                this.Tag = value;
            }
        }

        public brinoria.formul.Clases.Browser _Browser { get; set; }

        /// <summary>
        /// Returns the ewgrid typed as its DataGridView base; there is no setter, so callers can
        /// change the grid but not swap it.
        /// </summary>
        public DataGridView _Grid
        {
            get { return this.ewdataGridViewDades; }
        }

        public event SelectedCellValueChangedEventHandler _SelectedCellValueChanged;

        public bool _IsLoading { get; set; }

        public bool _EsRerescando { get; set; }

        public bool _ResetFiltros { get; set; }
    }
}
