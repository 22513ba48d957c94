/*
 * Shows a dialog listing DatosFraElectronica items in a grid: one row per invoice, every data
 * column read-only, plus a "sel" checkbox column. ConfigurarGrid builds the fixed columns. A
 * constructor or the _DatosFraElectronica setter binds the list directly as the grid's DataSource
 * and then calls _Load, which wires the button, grid and form handlers. Setting _ReadOnly or
 * _Solo_lectura raises a private event that runs _SetReadOnly, but only after _Load has subscribed
 * to it. OnLoad applies the title, button images and texts, row height, resizability and custom
 * size, then calls _SetReadOnly once. Grid clicks are re-raised as public events, and the handlers
 * are removed again on FormClosed.
 */
using brinoria.docsven.Clases;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven.Forms
{
    public partial class frmDatosFraElectronica : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Starts true, and the cancel handler sets it true again; while it is false, FormClosing
        /// cancels every attempt to close the form.
        /// </summary>
        private bool _Validado = true;

        private int _nInmobilizarColumnasHasta;
        /// <summary>
        /// _nHeight and _nWidth are only written through _Height and _Width, which accept positive
        /// values only.
        /// </summary>
        private int _nHeight;
        private int _nWidth;
        /// <summary>
        /// Set by _Width or _Height when they receive a positive value; OnLoad only calls
        /// Redimensionar_elementos when this is true.
        /// </summary>
        private bool _lEstiloPersonalizado;
        /// <summary>
        /// These three flags default to false, so unless a caller sets them OnLoad strips the
        /// designer image from the matching button and centres its text with AutoSize on.
        /// </summary>
        public bool _Imagen_Aceptar;
        public bool _Imagen_Cancelar;
        public bool _Imagen_Salir;
        public bool _Ajustar_Alto_A_Registros;
        public bool _MultipleSeleccion;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _HeightMin;
        /// <summary>
        /// Bound to bindingSourceGrid in the Load handler; the grid itself is bound to
        /// lDatosFraElectronica, not to this binding source.
        /// </summary>
        public DataTable _DataTable;
        /// <summary>
        /// Cleared by the cancel button and filled by SelRow from the grid's current row.
        /// </summary>
        public DataRow _DataRowSelect;
        /// <summary>
        /// The same list instance is the grid's DataSource, so the grid displays these objects
        /// directly rather than a copy made here.
        /// </summary>
        private List<DatosFraElectronica> lDatosFraElectronica;
        private bool _lSolo_Lectura;

        public bool _MostrarCheckTodos
        {
            get { return _lMostrarCheckTodos; }
            set { _lMostrarCheckTodos = value; }
        }
        private bool _lMostrarCheckTodos = false;
        public bool _ValorSeleccionarTodosDefecto { get; set; }
        /// <summary>
        /// Keep using this property instead of setting the button's Visible directly: _SetReadOnly
        /// restores the accept button's visibility from _lBoto_Aceptar whenever the form is not
        /// read-only.
        /// </summary>
        public bool _Boto_Aceptar
        {
            get { return _lBoto_Aceptar; }
            set
            {
                _lBoto_Aceptar = value;
                this.btDocAceptar1.Visible = value;
            }
        }
        public bool _Boto_Cancelar
        {
            get { return _lBoto_Cancelar; }
            set
            {
                _lBoto_Cancelar = value;
                this.btDocCancelar1.Visible = value;
            }
        }
        /// <summary>
        /// Every set also resets the text to "&amp;Salir"; OnLoad later replaces it with
        /// _Texto_Salir when that is non-empty.
        /// </summary>
        public bool _Boto_Salir
        {
            get { return _lBoto_Salir; }
            set
            {
                _lBoto_Salir = value;
                this.btSalir1.Text = "&Salir";
                this.btSalir1.Visible = value;
            }
        }
        public bool _Boto_VerDatosFacturaElectronica
        {
            get { return _lBoto_VerDatosFacturaElectronica; }
            set
            {
                _lBoto_VerDatosFacturaElectronica = value;
                this.ewBtVerDatosFacturaElectronica.Visible = value;
            }
        }
        public int _InmobilizarColumnasHasta 
        { 
            get { return _nInmobilizarColumnasHasta; } 
            set { _nInmobilizarColumnasHasta = value; }    
        }
        /// <summary>
        /// Write-only. The panel only grows: a longer text enlarges the label and panel, while a
        /// shorter text later leaves the enlarged size in place.
        /// </summary>
        public string _Info
        {
            set
            {
                this.ewInfo.Text = value;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Measuring against the label's current size with WordBreak wraps the text at
                    // the label width, so the height returned is the wrapped height.
                    float loHeighText = TextRenderer.MeasureText(this.ewInfo.Text, this.ewInfo.Font, this.ewInfo.Size, TextFormatFlags.WordBreak).Height;

                    if (loHeighText > this.ewInfo.Size.Height)
                    { 
                        this.ewInfo.AutoSize = false;

                        // The old label height is captured before resizing, because the panel
                        // grows by the difference. With the designer height of 19 and a measured
                        // 57, the panel goes from 44 to 82.
                        int heightLabel1 = this.ewInfo.Height;

                        this.ewInfo.Size = new Size(this.ewPanelInfo.Width - 10, Convert.ToInt32(loHeighText));
                        this.ewPanelInfo.Height = this.ewPanelInfo.Height + (Convert.ToInt32(loHeighText) - heightLabel1);
                    }
                }
                // The panel is hidden for a null, empty or whitespace text; OnShown repeats this
                // check.
                this.ewPanelInfo.Visible = !string.IsNullOrWhiteSpace(this.ewInfo.Text);
            }
        }
        /// <summary>
        /// Passes straight through to the inner grid of dataGridViewDades.
        /// </summary>
        public brinoria.objetos.ewgrid _Grid
        {
            get { return this.dataGridViewDades._Grid; }
            set { dataGridViewDades._Grid = value; }
        }
        /// <summary>
        /// Zero or negative values are ignored. For example, _Width = 0 leaves the designer width
        /// of 932 and does not mark a custom style.
        /// </summary>
        public int _Width
        {
            get { return _nWidth; }
            set {
                    if (value > 0)
                    {
                        _nWidth = value;
                        _lEstiloPersonalizado = true;   
                    }
            }
        }
        public int _Height
        {
            get { return _nHeight; }
            set {
                    if (value > 0)
                    { 
                        _nHeight = value;
                        _lEstiloPersonalizado = true;   
                    }
                }
        }
        public brinoria.objetos.ewbutton _VerDatosFacturaElectronica
        {
            get { return this.ewBtVerDatosFacturaElectronica; }
        }

        /// <summary>
        /// Assigning rebinds the grid and calls _Load again; _Load removes each handler before
        /// adding it, so repeated assignments leave one subscription per event.
        /// </summary>
        public List<DatosFraElectronica> _DatosFraElectronica
        {
            get
            {
               return lDatosFraElectronica;
            }
            set
            {
                lDatosFraElectronica = value;
                this.dataGridViewDades._Grid.DataSource = lDatosFraElectronica;
                this._Load();
            }
        }

        /// <summary>
        /// Combined with _ReadOnly in _SetReadOnly: either flag makes the grid read-only, but only
        /// _ReadOnly hides the accept button.
        /// </summary>
        [DefaultValue(false)]
        public bool _Solo_lectura
        {
            get { return _lSolo_Lectura; }
            set 
            {
                _lSolo_Lectura = value;
                Lanzar_Evento_Evaluar_ReadOnly();
            }
        }
        /// <summary>
        /// Raises the same evaluation event as _Solo_lectura, so both flags trigger _SetReadOnly
        /// once it is subscribed.
        /// </summary>
        [DefaultValue(false)]
        public override bool _ReadOnly
        {
            get
            {
                return base._ReadOnly;
            }
            set
            {
                base._ReadOnly = value;
                Lanzar_Evento_Evaluar_ReadOnly();
            }
        }

        /// <summary>
        /// This private event is subscribed only in _Load and only when EW_GLOBAL._EsEjecutable is
        /// true. Flag changes made before that are only applied when OnLoad calls _SetReadOnly.
        /// </summary>
        private delegate void _Requerida_Evaluacion_ReadOnly(object sender);
        private event _Requerida_Evaluacion_ReadOnly _Evento_Evaluar_ReadOnly;
        private void Lanzar_Evento_Evaluar_ReadOnly()
        {
            if (_Evento_Evaluar_ReadOnly != null)
                _Evento_Evaluar_ReadOnly(this);
        }
        private void frmDatosFraElectronica__Evento_Evaluar_ReadOnly(object sender)
        {
            this._SetReadOnly();
        }

        public delegate void _AfterLoad(object sender);
        public event _AfterLoad _AfterLoadEvent;
        private void Lanzar_Evento_AfterLoad()
        {
            if (_AfterLoadEvent != null)
                _AfterLoadEvent(this);
        }

        public delegate void _GridCellClick(object sender, DataGridViewCellEventArgs e);
        public event _GridCellClick _GridCellClickEvent;
        private void Lanzar_Evento_GridCellClick(DataGridViewCellEventArgs e)
        {
            if (_GridCellClickEvent != null)
                _GridCellClickEvent(this, e);
        }

        public delegate void _GridCellDobleClick(object sender, DataGridViewCellEventArgs e);
        public event _GridCellDobleClick _GridCellDobleClickEvent;
        private void Lanzar_Evento_GridCellDobleClick(DataGridViewCellEventArgs e)
        {
            if (_GridCellDobleClickEvent != null)
                _GridCellDobleClickEvent(this, e);
        }

        public delegate void _GridSorted(object sender, EventArgs e);
        public event _GridSorted _GridSortedEvent;
        private void Lanzar_Evento_Sorted(EventArgs e)
        {
            if (_GridSortedEvent != null)
                _GridSortedEvent(this, e);
        }

        private void frmDatosFraElectronica_Deactivate(object sender, EventArgs e)
        {
            
        }

        private bool _lBoto_Aceptar   = true;
        private bool _lBoto_Cancelar  = true;
        private bool _lBoto_Salir     = true;
        private bool _lBoto_VerDatosFacturaElectronica = true;

        /// <summary>
        /// Field initializers run before any constructor body, so this mask is ready when
        /// ConfigurarGrid reads it for the amount columns.
        /// </summary>
        ewMascara _oMascaraImport = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
        string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

        public string _Texto_Aceptar = String.Empty;
        public string _Texto_Cancelar = String.Empty;
        public string _Texto_Salir = "&Salir";
        public bool? _Redimensionable = true;
        /// <summary>
        /// OnLoad copies this into the form's Text, overriding the designer title.
        /// </summary>
        public string _Titulo = "Creación de factura electrónica";


        /// <summary>
        /// Does not call _Load, so no handlers are wired until a list is assigned through
        /// _DatosFraElectronica, which calls _Load.
        /// </summary>
        public frmDatosFraElectronica()
        {
            InitializeComponent();
            _ReadOnly = false;

            this.ConfigurarGrid();
        }

        /// <summary>
        /// ConfigurarGrid runs before the list is bound, so AutoGenerateColumns is already false
        /// and the rows fill only the predefined columns through their DataPropertyName.
        /// </summary>
        public frmDatosFraElectronica(List<DatosFraElectronica> datosFraElectronica)
        {
            InitializeComponent();
            this.ConfigurarGrid();
            _ReadOnly = false;

            lDatosFraElectronica = datosFraElectronica;
            this.dataGridViewDades._Grid.DataSource = lDatosFraElectronica;
            this._Load();
        }

        /// <summary>
        /// Puts the supplied grid in place of the designer grid, with the same container, bounds,
        /// dock, anchor and child index. ConfigurarGrid is not called, so the supplied grid keeps
        /// its own columns. Its DataSource must be a List&lt;DatosFraElectronica&gt; or null,
        /// otherwise the cast throws.
        /// </summary>
        public frmDatosFraElectronica(Mantegrid grid)
        {
            InitializeComponent();
            _ReadOnly = false;

            Control loContenedor = this.dataGridViewDades.Parent;
            int lnIndice = loContenedor.Controls.GetChildIndex(this.dataGridViewDades);
            grid.Bounds = this.dataGridViewDades.Bounds;
            grid.Dock = this.dataGridViewDades.Dock;
            grid.Anchor = this.dataGridViewDades.Anchor;
            loContenedor.Controls.Remove(this.dataGridViewDades);
            loContenedor.Controls.Add(grid);
            loContenedor.Controls.SetChildIndex(grid, lnIndice);
            this.dataGridViewDades = grid;
            lDatosFraElectronica = (List<DatosFraElectronica>)this.dataGridViewDades._Grid.DataSource;
            this._Load();
        }

        /// <summary>
        /// Nothing is wired in design mode or when EW_GLOBAL._EsEjecutable is false. Each handler
        /// is removed before it is added, so calling this from both a constructor and the
        /// _DatosFraElectronica setter still leaves one subscription each.
        /// </summary>
        public void _Load()
        {
            // Default: deshabilitamos "Asignar menú opciones"
            _MenuOpcionesBoton = false;

            if (!this.DesignMode)
            {  
                if (EW_GLOBAL._EsEjecutable)
                {
                    _Evento_Evaluar_ReadOnly -= new _Requerida_Evaluacion_ReadOnly(frmDatosFraElectronica__Evento_Evaluar_ReadOnly);
                    _Evento_Evaluar_ReadOnly += new _Requerida_Evaluacion_ReadOnly(frmDatosFraElectronica__Evento_Evaluar_ReadOnly);

                    ewBtVerDatosFacturaElectronica.Click -= EwBtVerDatosFacturaElectronica_Click;
                    ewBtVerDatosFacturaElectronica.Click += EwBtVerDatosFacturaElectronica_Click;

                    // The accept button's click is wired here, while the cancel and exit clicks
                    // are wired in InitializeComponent.
                    this.btDocAceptar1.Click -= new EventHandler(BtDocAceptar1_Click1);
                    this.btDocAceptar1.Click += new EventHandler(BtDocAceptar1_Click1); ;

                    this.dataGridViewDades._Grid.CellClick -= DataGridViewDades_CellClick;
                    this.dataGridViewDades._Grid.CellClick += DataGridViewDades_CellClick;
                    this.dataGridViewDades._Grid.CellDoubleClick -= DataGridViewDades_CellDoubleClick;
                    this.dataGridViewDades._Grid.CellDoubleClick += DataGridViewDades_CellDoubleClick;
                    this.dataGridViewDades._Grid.CellMouseEnter -= dataGridViewDades_CellMouseEnter;
                    this.dataGridViewDades._Grid.CellMouseEnter += dataGridViewDades_CellMouseEnter;
                    this.dataGridViewDades._Grid._FiltrarPorColumna = true;
                    this.Deactivate -= frmDatosFraElectronica_Deactivate;
                    this.Deactivate += frmDatosFraElectronica_Deactivate;
                    this.FormClosed -= new FormClosedEventHandler(frmDatosFraElectronica_FormClosed);
                    this.FormClosed += new FormClosedEventHandler(frmDatosFraElectronica_FormClosed);
                }
            }
        }

        private void BtDocAceptar1_Click1(object sender, EventArgs e)
        {
            FUNCTIONS._MessageBox("Crear los fichero de factura electrónica que corresponda y enviar por Email si procece");
        }

        private void EwBtVerDatosFacturaElectronica_Click(object sender, EventArgs e)
        {
            FUNCTIONS._MessageBox("mostrar formulario 'Datos factura electrónica'");
        }

        ~frmDatosFraElectronica()
        {
            this.DestructorPrivado(); 
        }
        /// <summary>
        /// Removes the handlers _Load added, except the button clicks. It runs from FormClosed and
        /// again from the finalizer; removing a delegate that is no longer subscribed has no
        /// effect.
        /// </summary>
        private void DestructorPrivado()
        {
            _Evento_Evaluar_ReadOnly -= new _Requerida_Evaluacion_ReadOnly(this.frmDatosFraElectronica__Evento_Evaluar_ReadOnly);

            this.dataGridViewDades._Grid.CellClick -= DataGridViewDades_CellClick;
            this.dataGridViewDades._Grid.CellDoubleClick -= DataGridViewDades_CellDoubleClick;
            this.dataGridViewDades._Grid.CellMouseEnter -= dataGridViewDades_CellMouseEnter;
            this.Deactivate -= frmDatosFraElectronica_Deactivate;
            this.FormClosed -= new FormClosedEventHandler(frmDatosFraElectronica_FormClosed);
        }

        /// <summary>
        /// For example, _ReadOnly false and _Solo_lectura true gives a read-only grid, while the
        /// accept button keeps the visibility stored by _Boto_Aceptar (true by default).
        /// </summary>
        private void _SetReadOnly()
        {
            bool _lReadOnly = false;
            _lReadOnly = (this._ReadOnly || this._lSolo_Lectura);
            this.dataGridViewDades._Grid.ReadOnly = _lReadOnly;
            if (this._ReadOnly)
                this.btDocAceptar1.Visible = !this._ReadOnly;
            else
                this.btDocAceptar1.Visible = this._lBoto_Aceptar;
        }

        /// <summary>
        /// Binds whatever _DataTable holds at load time, including null if it was never set.
        /// </summary>
        private void frmDatosFraElectronica_Load(object sender, EventArgs e)
        {
            this.bindingSourceGrid.DataSource = _DataTable;
        }

        /// <summary>
        /// Hiding and then re-showing the form brackets OnCreateControl; the show runs in the
        /// finally block, so it happens even when creation throws.
        /// </summary>
        private void _SuspendLayout()
        {
            if (!this.DesignMode)
            {
                this.Visible = false;
            }
        }
        private void _ResumeLayout()
        {
            if (!this.DesignMode)
            {
                this.Visible = true;
            }
        }
        /// <summary>
        /// Exceptions from base creation are swallowed. A message is shown only when the
        /// "wl_prueva" variable converts to true or a debugger is attached.
        /// </summary>
        protected override void OnCreateControl()
        {
            _SuspendLayout();
            try
            {
                base.OnCreateControl();
            }
            // tratamiento de incidencias.
            catch (Exception e)
            {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || System.Diagnostics.Debugger.IsAttached)
                {
                    _MessageBox("Se ha producido la siguiente incidencia en la creación del formulario: " + Environment.NewLine + Environment.NewLine + e.Message,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1,
                            DialogResult.OK);
                }
            }
            finally
            {
                _ResumeLayout();
            }
        }
        
        /// <summary>
        /// The early return comes before base.OnLoad, so outside EW_GLOBAL._EsEjecutable the Load
        /// event, and with it the bindingSourceGrid binding, never runs.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!EW_GLOBAL._EsEjecutable) return;

            base.OnLoad(e);

            this.Text = this._Titulo;

            if (!this._Imagen_Aceptar)
            {
                // Eliminamos imagen
                this.btDocAceptar1.Image = null;
                this.btDocAceptar1.TextAlign = ContentAlignment.MiddleCenter;
                this.btDocAceptar1.AutoSize = true;
            }
            if (!this._Imagen_Cancelar)
            {
                // Eliminamos imagen
                this.btDocCancelar1.Image = null;
                this.btDocCancelar1.TextAlign = ContentAlignment.MiddleCenter;
                this.btDocCancelar1.AutoSize = true;
            }
            if (!this._Imagen_Salir)
            {
                // Eliminamos imagen
                this.btSalir1.Image = null;
                this.btSalir1.TextAlign = ContentAlignment.MiddleCenter;
                this.btSalir1.AutoSize = true;
            }
  
            this.dataGridViewDades._Grid._onPrintBefore += new ewgrid._PrintBeforeHandler(DataGridViewDades__BeforePrint);
           
            // Si han pasado un texto, lo ponemos, si no dejamos por defecto 
            if (_Texto_Aceptar != String.Empty) this.btDocAceptar1.Text = this._Texto_Aceptar;
            // An empty string keeps the designer text. _Texto_Salir starts as "&Salir", so the
            // exit text is replaced unless a caller empties it.
            if (_Texto_Cancelar != String.Empty) this.btDocCancelar1.Text = this._Texto_Cancelar;
            if (_Texto_Salir != String.Empty) this.btSalir1.Text = this._Texto_Salir;

            // Tactil forms get 60-pixel rows and every other type gets 22; only rows created after
            // this use the template.
            if (this._TipoFormulario == brinoria.formul._TiposFormulario.Tactil)
                dataGridViewDades._Grid.RowTemplate.Height = 60;
            else
                dataGridViewDades._Grid.RowTemplate.Height = 22;

            // Estilo redimensionable
            if (_Redimensionable != null)
            {
                // A null _Redimensionable keeps the designer's FixedSingle border. The default
                // true makes the border Sizable and enables the maximize and minimize boxes.
                bool redimensionable = Convert.ToBoolean(_Redimensionable);
                MaximizeBox = MinimizeBox = redimensionable;
                FormBorderStyle = redimensionable ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
            }

            // Runs after the border style is set, so the custom width and height apply to the
            // final frame.
            if (_lEstiloPersonalizado)
                this.Redimensionar_elementos();

            this._SetReadOnly();
        }

        /// <summary>
        /// Each Shown event adds another subscription to the toggle handler.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            bool lHayInfo = !string.IsNullOrWhiteSpace(this.ewInfo.Text);
            this.ewPanelInfo.Visible = lHayInfo;
            dataGridViewDades._Grid._Event_ToggleSeleccionCheck += DataGridViewDades__Event_ToggleSeleccionCheck;
        }

        private void DataGridViewDades__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            
        }
        /// <summary>
        /// Needs at least one row and a current row; the current row's bound item is read as a
        /// DataRowView.
        /// </summary>
        private void SelRow()
        {
            if (dataGridViewDades != null && dataGridViewDades._Grid.Rows.Count > 0)
                _DataRowSelect = (dataGridViewDades._Grid.CurrentRow.DataBoundItem as DataRowView).Row;
        }



        private void Redimensionar_elementos()
        {
            // The getters return the same fields, so only positive stored values resize the form.
            if (_Width > 0) this.Width = _nWidth;
            if (_Height > 0) this.Height = _nHeight;
        }

        private void dataGridViewDades_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            dataGridViewDades.Cursor = Cursors.Default;
        }

        private void DataGridViewDades_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            this.Lanzar_Evento_GridCellClick(e);
        }

        /// <summary>
        /// Negative indexes come from header clicks and are not forwarded, while single clicks are
        /// forwarded for any cell, headers included.
        /// </summary>
        private void DataGridViewDades_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            
            this.Lanzar_Evento_GridCellDobleClick(e);
        }

        /// <summary>
        /// Clearing _DataRowSelect tells callers that nothing was chosen, and setting _Validado
        /// lets FormClosing allow the close.
        /// </summary>
        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
            _Validado = true;
            _DataRowSelect = null;
        }

        private void BtSalir1_Click(object sender, EventArgs e)
        {
           
        }

        private void frmDatosFraElectronica_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this._Validado)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Edits the print table in place before printing. Columns flagged Boton or Imagen are
        /// always dropped, and NoVisible columns are dropped only when that flag converts to true,
        /// because &amp;&amp; binds tighter than ||. "_bold" becomes "bold". Grid headers become
        /// captions (for example, Importe gets the caption "Total factura"), and grid formats are
        /// stored as "Mascara". The method always returns true.
        /// </summary>
        private bool DataGridViewDades__BeforePrint(ref DataTable toDt, Report.ReportAction toAction)
        {
            DataTable dt = toDt;
            if (toDt != null)
            {
                List<DataColumn> _ColsNoVisibles = new List<DataColumn>();
                // Recogemos las columnas no visibles
                foreach (DataColumn loColumna in dt.Columns)
                {
                    if(loColumna.ExtendedProperties.Contains("Boton") || loColumna.ExtendedProperties.Contains("Imagen") || 
                        loColumna.ExtendedProperties.Contains("NoVisible") && Convert.ToBoolean(loColumna.ExtendedProperties["NoVisible"]))
                    {
                        _ColsNoVisibles.Add(loColumna);
                    }
                    if (loColumna.ColumnName == "_bold")
                    {
                        loColumna.ColumnName = "bold";
                    }
                }
                foreach (DataGridViewColumn loColumnaGrid in dataGridViewDades._Grid.Columns)
                {
                    if (dt.Columns.Contains(loColumnaGrid.Name)) dt.Columns[loColumnaGrid.Name].Caption = loColumnaGrid.HeaderText;
                    if (!String.IsNullOrWhiteSpace(loColumnaGrid.DefaultCellStyle.Format) && dt.Columns.Contains(loColumnaGrid.Name))
                    {
                        dt.Columns[loColumnaGrid.Name].ExtendedProperties.Add("Mascara", loColumnaGrid.DefaultCellStyle.Format);
                    }

                }
                // Removal waits until after the loop because removing from dt.Columns while
                // enumerating it would break the foreach.
                _ColsNoVisibles.ForEach(f => { dt.Columns.Remove(f); });
            }

            return true;
        }

        private void frmDatosFraElectronica_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.DestructorPrivado();
        }

        /// <summary>
        /// Clears the grid and adds eight columns in this order: Factura, Fecha, Cliente,
        /// Nombre_Cliente, Divisa, Importe, ImporteDiv and sel. With AutoGenerateColumns off, these
        /// are the only columns shown, each fed by its DataPropertyName. Every column except sel is
        /// read-only.
        /// </summary>
        private void ConfigurarGrid()
        {
            this.dataGridViewDades._Grid.Columns.Clear();
            this.dataGridViewDades._Grid.AutoGenerateColumns = false;
            this.dataGridViewDades._Grid.AllowUserToResizeRows = false;
            this.dataGridViewDades._Grid.AllowUserToOrderColumns = false;
            // Ocultamos botones
            this.dataGridViewDades._Borrar_Visible = false;
            this.dataGridViewDades._Anadir_Visible = false;

            
            #region Form
            using (Mantegrid.ewDataGridViewTextBoxColumn loNCol_Factura = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loNCol_Factura.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                loNCol_Factura.Name = "Factura";
                loNCol_Factura.DataPropertyName = "Factura";
                loNCol_Factura.HeaderText = "Factura";
                loNCol_Factura.ValueType = typeof(String);
                loNCol_Factura.Width = 100;
                loNCol_Factura.ToolTipText = "Factura";
                loNCol_Factura.Resizable = DataGridViewTriState.True;
                loNCol_Factura.SortMode = DataGridViewColumnSortMode.NotSortable;
                loNCol_Factura.ReadOnly = true;
                this.dataGridViewDades._Grid.Columns.Add(loNCol_Factura);
            }

            using (Mantegrid.CalendarColumn loNCol_Fecha = new Mantegrid.CalendarColumn())
            {
                loNCol_Fecha.Name = "Fecha";
                loNCol_Fecha.HeaderText = "Fecha";
                loNCol_Fecha.Visible = true;
                loNCol_Fecha.DataPropertyName = "Fecha";
                loNCol_Fecha.Resizable = DataGridViewTriState.False;
                loNCol_Fecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                loNCol_Fecha.ReadOnly = true;
                this.dataGridViewDades._Grid.Columns.Add(loNCol_Fecha);
            }

            #region loNCol_Cliente
            using (Mantegrid.ewDataGridViewTextBoxColumn loNCol_Cliente = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loNCol_Cliente.Name = "Cliente";
                loNCol_Cliente.DataPropertyName = "Cliente";
                loNCol_Cliente.HeaderText = "Cliente";
                loNCol_Cliente.ValueType = typeof(String);
                loNCol_Cliente.Visible = true;
                loNCol_Cliente._NoParar = true;
                loNCol_Cliente.Width = 180;
                loNCol_Cliente.ToolTipText = "Cliente";
                loNCol_Cliente._ReadOnly = true;
                this.dataGridViewDades._Grid.Columns.Add(loNCol_Cliente);
            }
            #endregion

            #region loNCol_Nombre_Cliente
            using (Mantegrid.ewDataGridViewTextBoxColumn loNCol_Nombre_Cliente = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loNCol_Nombre_Cliente.Name = "Nombre_Cliente";
                loNCol_Nombre_Cliente.DataPropertyName = "Nombre_Cliente";
                loNCol_Nombre_Cliente.HeaderText = "Nombre";
                loNCol_Nombre_Cliente.ValueType = typeof(String);
                loNCol_Nombre_Cliente.Visible = true;
                loNCol_Nombre_Cliente._NoParar = true;
                loNCol_Nombre_Cliente.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                loNCol_Nombre_Cliente.ToolTipText = "Nombre";
                loNCol_Nombre_Cliente.ReadOnly = true;
                this.dataGridViewDades._Grid.Columns.Add(loNCol_Nombre_Cliente);
            }
            #endregion
           
            #region loNCol_Divisa
            // The cell value is the currency code, matched against "codigo" in the table from
            // Divisa._Monedas, and the symbol in "simbolo" is what the cell displays.
            using (Mantegrid.ewDataGridViewComboBoxColumn loNCol_Divisa = new Mantegrid.ewDataGridViewComboBoxColumn())
            {
                loNCol_Divisa.Name = "Divisa";
                loNCol_Divisa.HeaderText = Translate._This._Get("Divisa").TrimEnd();
                loNCol_Divisa.FlatStyle = FlatStyle.Flat;
                loNCol_Divisa.ValueType = typeof(string);
                loNCol_Divisa.DataPropertyName = "Divisa";
                loNCol_Divisa.SortMode = DataGridViewColumnSortMode.NotSortable;
                loNCol_Divisa.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                loNCol_Divisa.Width = 50;
                loNCol_Divisa.ReadOnly = true;

                DataTable ldtMfDivisas = Divisa._Monedas();
                
                loNCol_Divisa.DisplayMember = "simbolo";
                loNCol_Divisa.ValueMember = "codigo";
                loNCol_Divisa.DataSource = ldtMfDivisas;
                loNCol_Divisa._ReadOnly = true;

                this.dataGridViewDades._Grid.Columns.Add(loNCol_Divisa);
            }
            #endregion

            #region loNCol_Importe
            // Format, decimal places and range all come from the wc_total mask, so Importe and
            // ImporteDiv display amounts the same way.
            using (Mantegrid.DataGridViewNumericUpDownColumn loNCol_Importe = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                loNCol_Importe.Name = "Importe";
                loNCol_Importe.HeaderText = "Total factura";
                loNCol_Importe.ValueType = typeof(decimal);
                loNCol_Importe.Visible = true;
                loNCol_Importe.Width = 100;
                loNCol_Importe.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                
                loNCol_Importe.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                loNCol_Importe.DecimalPlaces = _oMascaraImport._Num_Decimales;
                loNCol_Importe.Maximum = _oMascaraImport._Rango_Max;
                loNCol_Importe.Minimum = _oMascaraImport._Rango_Min;
                loNCol_Importe.Increment = 1;
                loNCol_Importe.ThousandsSeparator = false;
                loNCol_Importe.DataPropertyName = "Importe";
                loNCol_Importe._ReadOnly = true;
                this.dataGridViewDades._Grid.Columns.Add(loNCol_Importe);

            }
            #endregion

            #region loNCol_ImporteDiv
            using (Mantegrid.DataGridViewNumericUpDownColumn loNCol_ImporteDiv = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                loNCol_ImporteDiv.Name = "ImporteDiv";
                loNCol_ImporteDiv.HeaderText = "Total factura divisa";
                loNCol_ImporteDiv.ValueType = typeof(decimal);
                loNCol_ImporteDiv.Visible = true;
                loNCol_ImporteDiv.Width = 100;
                loNCol_ImporteDiv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                loNCol_ImporteDiv.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                loNCol_ImporteDiv.DecimalPlaces = _oMascaraImport._Num_Decimales;
                loNCol_ImporteDiv.Maximum = _oMascaraImport._Rango_Max;
                loNCol_ImporteDiv.Minimum = _oMascaraImport._Rango_Min;
                loNCol_ImporteDiv.Increment = 1;
                loNCol_ImporteDiv.ThousandsSeparator = false;
                loNCol_ImporteDiv.DataPropertyName = "ImporteDiv";
                loNCol_ImporteDiv._ReadOnly = true;
                this.dataGridViewDades._Grid.Columns.Add(loNCol_ImporteDiv);
            }
            #endregion

           

            #region Sel
            // The column name is lowercase "sel" while it binds to the "Sel" property. It is
            // marked as the selection column, and it is the only column left editable.
            using (Mantegrid.ewDataGridViewCheckBoxColumn loNCol_Sel = new Mantegrid.ewDataGridViewCheckBoxColumn())
            {
                loNCol_Sel.Name = "sel";
                loNCol_Sel.Width = 50;
                loNCol_Sel.Visible = true;

                loNCol_Sel.DataPropertyName = "Sel";
                loNCol_Sel._SelectionColumn = true;
                loNCol_Sel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                loNCol_Sel.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                loNCol_Sel.SortMode = DataGridViewColumnSortMode.NotSortable;
                loNCol_Sel.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                loNCol_Sel.ValueType = typeof(bool);
                loNCol_Sel.HeaderText = "";
                loNCol_Sel._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                loNCol_Sel._ReadOnly = false;
                this.dataGridViewDades._Grid.Columns.Add(loNCol_Sel);
            }
            #endregion
            #endregion
        }
    }
}
