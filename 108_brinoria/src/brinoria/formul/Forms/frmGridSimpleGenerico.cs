/*
 * Shows a DataTable in a grid dialog and lets the user pick one row: Aceptar stores the current
 * row in _DataRowSelect and Cancelar clears it. Callers set the public fields and properties
 * before the form loads. OnLoad then applies button texts and images, row height, border style,
 * size and read-only state. The grid's click, double-click and sort events are forwarded as the
 * form's own events, and after each sort, columns marked "Boton"/"Imagen" or "IconoNombre" get
 * their cell images rewritten. Printing goes through the grid, and a before-print hook strips
 * image and hidden columns from the table that is printed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.reports;
using brinoria.images;
using brinoria.@global;
using brinoria.objetos;
using static brinoria.functions.FUNCTIONS;

using brinoria.objetos.UserControls;

namespace brinoria.formul.Forms
{
    public partial class frmGridSimpleGenerico : FormDialog
    {
        /// <summary>
        /// Variable reservada para controlar si el 
        /// formulario ha pasado las validaciones necesarias
        /// </summary>
        private Boolean _Validado = true;
        private bool _lMostrarCheckTodos;
        private int _nInmobilizarColumnasHasta;
        private int _nHeight;
        private int _nWidth;
        private bool _lEstiloPersonalizado = false;
        private Boolean _lBoto_Aceptar = true;
        private Boolean _lBoto_Cancelar = true;
        private Boolean _lBoto_Salir = true;
        private Boolean _lBoto_Imprimir = true;
        /// <summary>
        /// Null until the first header click on an "IconoNombre" column; after that it holds the
        /// direction last used, so the next click sorts the other way.
        /// </summary>
        private System.ComponentModel.ListSortDirection? _directionSortColIconoNombre = null;
        /// <summary>
        /// Stored here because _Load copies it into label1 after InitializeComponent has created
        /// the label.
        /// </summary>
        private String _cMensajeOrdenadoresNoCompatibles = "";

        public Boolean _MostrarCheckTodos
        {
            get
            {
                return _lMostrarCheckTodos;
            }

            set
            {
                _lMostrarCheckTodos = value;
            }
        }
        public bool _ValorSeleccionarTodosDefecto
        {
            get;
            set;
        }

        /// <summary>
        /// Each _Boto_ setter stores the flag and shows or hides its button at once. For Aceptar,
        /// _SetReadOnly later reapplies the stored flag, and _ReadOnly can still hide the button.
        /// </summary>
        public bool _Boto_Aceptar
        {
            get { return _lBoto_Aceptar; }
            set
            {
                _lBoto_Aceptar = value;
                btDocAceptar1.Visible = value;
            }
        }
        public bool _Boto_Cancelar
        {
            get { return _lBoto_Cancelar; }
            set
            {
                _lBoto_Cancelar = value;
                btDocCancelar1.Visible = value;
            }
        }
        public bool _Boto_Salir
        {
            get { return _lBoto_Salir; }
            set
            {
                _lBoto_Salir = value;
                // The text is reset here, but OnLoad later overwrites it with _Texto_Salir
                // whenever that is non-empty.
                btSalir1.Text = "&Salir";
                btSalir1.Visible = value;
            }
        }
       

        public bool _Boto_Imprimir
        {
            get { return _lBoto_Imprimir; }
            set
            {
                _lBoto_Imprimir = value;
                ewImprimir.Visible = value;
            }
        }

        public int _InmobilizarColumnasHasta
        {
            get { return _nInmobilizarColumnasHasta; }
            set
            {
                _nInmobilizarColumnasHasta = value;
            }
        }

        /// <summary>
        /// Write-only. A blank value hides the info panel.
        /// </summary>
        public string _Info
        {
            set
            {
                ewInfo.Text = value;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Measures the text wrapped to the label's current width. If it needs more
                    // height, the label stops auto-sizing and takes the panel width minus 10, and
                    // the panel grows by the same amount: a 19-pixel label whose text measures 38
                    // makes a 44-pixel panel 63 pixels tall.
                    float lnHeightLabel = TextRenderer.MeasureText(ewInfo.Text, ewInfo.Font, ewInfo.Size, TextFormatFlags.WordBreak).Height;
                    if (lnHeightLabel > ewInfo.Size.Height)
                    {
                        ewInfo.AutoSize = false;
                        int lnHeightLabelOld = ewInfo.Height;
                        ewInfo.Size = new Size((ewPanelInfo.Width - 10), Convert.ToInt32(lnHeightLabel));
                        ewPanelInfo.Height = ewPanelInfo.Height + Convert.ToInt32(lnHeightLabel) - lnHeightLabelOld;
                    }
                }
                ewPanelInfo.Visible = !string.IsNullOrWhiteSpace(ewInfo.Text);
            }
        }

        /// <summary>
        /// Goes to the inner ewgrid of dataGridViewDades, so it fails if that control has not been
        /// assigned yet.
        /// </summary>
        public ewgrid _Grid
        {
            get
            {
                return this.dataGridViewDades._Grid;
            }
            set
            {
                this.dataGridViewDades._Grid = value;
            }
        }

        /// <summary>
        /// Zero or negative values are ignored. Any positive width or height turns on custom
        /// sizing, which OnLoad applies through Redimensionar_elementos.
        /// </summary>
        public int _Width
        {
            get { return _nWidth; }
            set
            {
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
            set
            {
                if (value > 0)
                {
                    _nHeight = value;
                    _lEstiloPersonalizado = true;
                }
            }
        }
        /// <summary>
        /// Setting any value, even an empty one, makes label1 visible.
        /// </summary>
        public string _MensajeOrdenadoresNoCompatibles
        {
            get
            {
                return _cMensajeOrdenadoresNoCompatibles;
            }
            set
            {
                _cMensajeOrdenadoresNoCompatibles = value;
                label1.Text = _cMensajeOrdenadoresNoCompatibles;
                label1.Visible = true;
            }
        }

        public ewbutton _Imprimir
        {
            get { return ewImprimir; }
        }

        /// <summary>
        /// Each public event is raised through a Lanzar_ method that checks for subscribers first.
        /// The grid handlers further down decide which clicks and sorts get forwarded.
        /// </summary>
        public delegate void _AfterLoad(object sender);
        public event _AfterLoad _AfterLoadEvent;
        private void Lanzar_Evento_AfterLoad()
        {
            if (_AfterLoadEvent != null)
            {
                _AfterLoadEvent(this);
            }

        }

        public delegate void _GridCellClick(object sender, DataGridViewCellEventArgs e);
        public event _GridCellClick _GridCellClickEvent;
        private void Lanzar_Evento_GridCellClick(DataGridViewCellEventArgs e)
        {
            if (_GridCellClickEvent != null)
            {
                _GridCellClickEvent(this, e);
            }
        }

        public delegate void _GridCellDobleClick(object sender, DataGridViewCellEventArgs e);
        public event _GridCellDobleClick _GridCellDobleClickEvent;
        private void Lanzar_Evento_GridCellDobleClick(DataGridViewCellEventArgs e)
        {
            if (_GridCellDobleClickEvent != null)
            {
                _GridCellDobleClickEvent(this, e);
            }
        }

        public delegate void _GridSorted(object sender, EventArgs e);
        public event _GridSorted _GridSortedEvent;
        private void Lanzar_Evento_Sorted(EventArgs e)
        {
            if (_GridSortedEvent != null)
            {
                _GridSortedEvent(this, e);
            }
        }

        /// <summary>
        /// Handlers may hand back a configured Process through the ref parameter. All subscribers
        /// share the same variable, so a later handler can replace what an earlier one set.
        /// </summary>
        public delegate void _ProcesoAdicionalAceptar(object sender, EventArgs e, ref System.Diagnostics.Process toProceso);
        public event _ProcesoAdicionalAceptar _ProcesoAdicionalAceptarEvent;
        private void Lanzar_Evento_ProcesoAdicionalAceptar(EventArgs e)
        {
            if (_ProcesoAdicionalAceptarEvent != null)
            {
                Process lcProcessEjecucion = null;

                _ProcesoAdicionalAceptarEvent?.Invoke(this, e, ref lcProcessEjecucion);
                // The process is started only if some handler supplied one. If no handler does,
                // Aceptar does nothing beyond storing the selection.
                if (lcProcessEjecucion != null)
                {
                    try
                    {
                        lcProcessEjecucion.Start();
                    }
                    catch (Exception loEx)
                    {
                        // A failed start is not rethrown. The user sees the process file name and
                        // the exception message instead.
                        brinoria.functions.FUNCTIONS._MessageBox("Se ha producido un error ejecutando el proceso \"" + lcProcessEjecucion.StartInfo.FileName.Trim() + "\"." + Environment.NewLine + loEx.Message, "Visor", MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                    }
                }
            }
        }


        /// <summary>
        /// Directorio donde se encuentra el reporte
        /// </summary>
        public string _Report { get; set; } = "";

        /// <summary>
        /// These flags default to false, so OnLoad removes the button images unless the caller sets
        /// them to true.
        /// </summary>
        public Boolean _Imagen_Aceptar;
        public Boolean _Imagen_Cancelar;
        public Boolean _Imagen_Salir;
        public Boolean _Ajustar_Alto_A_Registros;
        public string _Texto_Aceptar = String.Empty;
        public string _Texto_Cancelar = String.Empty;
        /// <summary>
        /// Defaults to "&amp;Salir". Only an empty string leaves the designer text in place.
        /// </summary>
        public string _Texto_Salir = "&Salir";
        /// <summary>
        /// Null keeps the FixedSingle border set in InitializeComponent. True makes the form
        /// sizable with minimize and maximize boxes, and false makes it fixed without them.
        /// </summary>
        public Boolean? _Redimensionable = true;
        public String _Titulo = "";

        public bool _MultipleSeleccion;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _HeightMin;
        /// <summary>
        /// Bound to bindingSourceGrid when the form loads. revisarDatos and the header-click
        /// handler index its columns by the same position as the grid columns.
        /// </summary>
        public DataTable _DataTable;
        /// <summary>
        /// Filled by SelRow from the current grid row. Cancelar sets it back to null.
        /// </summary>
        public DataRow _DataRowSelect;

        private bool _lSolo_Lectura;
        private IContainer components;
        private BindingSource bindingSourceGrid;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private Mantegrid dataGridViewDades;
        private ewpanel ewPanelInfo;
        private ewlabel ewInfo;
        private ewpanel ewpanel1;
        private ewFlowLayoutPanel ewFlowLayoutPanel1;
        private ewbutton ewImprimir;
        private ewlabel label1;

        /// <summary>
        /// Makes only the grid read-only. Unlike _ReadOnly, it does not hide Aceptar.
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
        /// Besides storing the value in the base form, this re-evaluates the grid and Aceptar
        /// button through the private read-only event.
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

        private delegate void _Requerida_Evaluacion_ReadOnly(object sender);
        private event _Requerida_Evaluacion_ReadOnly _Evento_Evaluar_ReadOnly;
        /// <summary>
        /// The event has a handler only after _Load has subscribed it. Before that, or in design
        /// mode, setting either read-only flag just stores the value, and OnLoad applies it later
        /// through _SetReadOnly.
        /// </summary>
        private void Lanzar_Evento_Evaluar_ReadOnly()
        {
            _Evento_Evaluar_ReadOnly?.Invoke(this);
        }

        private void frmGridSimpleGenerico__Evento_Evaluar_ReadOnly(object sender)
        {
            _SetReadOnly();
        }

        /// <summary>
        /// Creates no controls: InitializeComponent runs only inside _Load.
        /// </summary>
        public frmGridSimpleGenerico()
        {
        }

        /// <summary>
        /// InitializeComponent configures and places dataGridViewDades but never creates it, so the
        /// grid is assigned before _Load runs.
        /// </summary>
        public frmGridSimpleGenerico(Mantegrid grid)
        {
            dataGridViewDades = grid;
            _Load();
        }

        /// <summary>
        /// Builds the controls and then wires the grid and form events. The wiring is skipped in
        /// design mode or when the program is not running as an executable.
        /// </summary>
        public void _Load()
        {
            InitializeComponent();
            label1.Text = _cMensajeOrdenadoresNoCompatibles;
            _MenuOpcionesBoton = false;
            if (this.DesignMode || !EW_GLOBAL._EsEjecutable) return;
            _Evento_Evaluar_ReadOnly += new _Requerida_Evaluacion_ReadOnly(frmGridSimpleGenerico__Evento_Evaluar_ReadOnly);

            dataGridViewDades._Grid.CellClick += new DataGridViewCellEventHandler(DataGridViewDades_CellClick);
            dataGridViewDades._Grid.CellDoubleClick += new DataGridViewCellEventHandler(DataGridViewDades_CellDoubleClick);
            dataGridViewDades._Grid.Sorted += new EventHandler(DataGridViewDades_Sorted);
            dataGridViewDades._Grid.CellMouseEnter += new DataGridViewCellEventHandler(dataGridViewDades_CellMouseEnter);
            this.dataGridViewDades._Grid._FiltrarPorColumna = true;
            this.Deactivate += new EventHandler(frmGridSimpleGenerico_Deactivate);
            this.FormClosed += new FormClosedEventHandler(frmGridSimpleGenerico_FormClosed);
        }

        /// <summary>
        /// Runs the same unsubscription as FormClosed. Removing a handler that is already gone does
        /// nothing.
        /// </summary>
        ~frmGridSimpleGenerico()
        {
            DestructorPrivado();
        }

        /// <summary>
        /// Each removal builds a new delegate for the same method on this instance. Delegates
        /// compare equal by target and method, so this detaches the handler added in _Load.
        /// </summary>
        private void DestructorPrivado()
        {
            _Evento_Evaluar_ReadOnly -= new _Requerida_Evaluacion_ReadOnly(frmGridSimpleGenerico__Evento_Evaluar_ReadOnly);

            dataGridViewDades._Grid.CellClick -= new DataGridViewCellEventHandler(DataGridViewDades_CellClick);
            dataGridViewDades._Grid.CellDoubleClick -= new DataGridViewCellEventHandler(DataGridViewDades_CellDoubleClick);
            dataGridViewDades._Grid.Sorted -= new EventHandler(DataGridViewDades_Sorted);
            dataGridViewDades._Grid.CellMouseEnter -= new DataGridViewCellEventHandler(dataGridViewDades_CellMouseEnter);
            this.Deactivate -= new EventHandler(frmGridSimpleGenerico_Deactivate);
            this.FormClosed -= new FormClosedEventHandler(frmGridSimpleGenerico_FormClosed);
        }
        /// <summary>
        /// The grid is read-only if either flag is set. Aceptar is hidden only by _ReadOnly;
        /// otherwise it follows _Boto_Aceptar. For example, _Solo_lectura set to true with
        /// _ReadOnly false gives a read-only grid and a visible Aceptar.
        /// </summary>
        private void _SetReadOnly()
        {
            Boolean lReadOnly = false;

            lReadOnly = _ReadOnly || _lSolo_Lectura;

            dataGridViewDades._Grid.ReadOnly = lReadOnly;
            if (_ReadOnly)
            {
                btDocAceptar1.Visible = !_ReadOnly;
                return;
            }
            btDocAceptar1.Visible = _lBoto_Aceptar;
        }

        /// <summary>
        /// Runs from the Load event that base.OnLoad raises, so the table is bound only when OnLoad
        /// gets past its executable check.
        /// </summary>
        private void frmGridSimpleGenerico_Load(object sender, EventArgs e)
        {
            bindingSourceGrid.DataSource = _DataTable;
        }

        /// <summary>
        /// Hides the form while its controls are created. _ResumeLayout shows it again.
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
        /// A failure during control creation is swallowed, and the finally block makes the form
        /// visible again. The message appears only when the "wl_prueva" global converts to true or
        /// a debugger is attached.
        /// </summary>
        protected override void OnCreateControl()
        {
            _SuspendLayout();
            try
            {
                base.OnCreateControl();
            }
            catch (Exception ex)
            {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || System.Diagnostics.Debugger.IsAttached == true)
                {
                    _MessageBox("Se ha producido la siguiente incidencia en la creación del formulario: " + Environment.NewLine + Environment.NewLine + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                }

            }
            finally
            {
                _ResumeLayout();
            }
        }


        /// <summary>
        /// Applies the caller's settings once, just before the form is first shown. The order
        /// matters: texts and images first, then row height and border, then custom size, and
        /// read-only state last so that it wins over _Boto_Aceptar.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Returning before base.OnLoad also keeps the Load event from firing, so the data
            // table is not bound in that case.
            if (EW_GLOBAL._EsEjecutable == false) return;
            base.OnLoad(e);
            this.Text = _Titulo;
            // Without an image, each button centres its text and sizes itself to fit it.
            if (!_Imagen_Aceptar)
            {
                btDocAceptar1.Image = null;
                btDocAceptar1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                btDocAceptar1.AutoSize = true;
            }
            if (!_Imagen_Cancelar)
            {
                btDocCancelar1.Image = null;
                btDocCancelar1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                btDocCancelar1.AutoSize = true;
            }
            if (!_Imagen_Salir)
            {
                btSalir1.Image = null;
                btSalir1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                btSalir1.AutoSize = true;
            }
            // Hooks the handler that strips image and hidden columns before the grid prints.
            this.dataGridViewDades._Grid._onPrintBefore += new ewgrid._PrintBeforeHandler(this.DataGridViewDades__BeforePrint);
            if (_Texto_Aceptar != String.Empty)
            {
                btDocAceptar1.Text = _Texto_Aceptar;
            }
            if (_Texto_Cancelar != String.Empty)
            {
                btDocCancelar1.Text = _Texto_Cancelar;
            }
            if (_Texto_Salir != String.Empty)
            {
                btSalir1.Text = _Texto_Salir;
            }

            // Touch-style forms get 60-pixel rows and all others get 22-pixel rows. RowTemplate
            // affects rows that are created after this point.
            if (_TipoFormulario == _TiposFormulario.Tactil)
            {
                this.dataGridViewDades._Grid.RowTemplate.Height = 60;
            }
            else
            {
                this.dataGridViewDades._Grid.RowTemplate.Height = 22;
            }

            if (_Redimensionable != null)
            {
                Boolean redimensionable = Convert.ToBoolean(_Redimensionable);
                this.MaximizeBox = this.MinimizeBox = redimensionable;
                FormBorderStyle = redimensionable ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
            }

            // Inicio Cambios Estilo
            if (_lEstiloPersonalizado)
                Redimensionar_elementos();
            // Fin Cambios Estilo

            _SetReadOnly();
        }

        /// <summary>
        /// Re-checks the info panel here so that text set before the panel existed still controls
        /// whether it is visible.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            bool lExisteTextInfo = !string.IsNullOrWhiteSpace(ewInfo.Text);
            ewPanelInfo.Visible = lExisteTextInfo;
            dataGridViewDades._Grid._Event_ToggleSeleccionCheck += DataGridViewDades__Event_ToggleSeleccionCheck;
        }

        private void DataGridViewDades__Event_ToggleSeleccionCheck(bool tlEstado)
        {
        }

        /// <summary>
        /// With no rows, _DataRowSelect keeps its previous value.
        /// </summary>
        private void SelRow()
        {
            if (dataGridViewDades != null)
            {
                if (dataGridViewDades._Grid.Rows.Count > 0)
                {
                    // Takes the DataRow behind the grid's current row through its DataRowView, so
                    // the selection points into _DataTable rather than at a copy of its values.
                    _DataRowSelect = (dataGridViewDades._Grid.CurrentRow.DataBoundItem as DataRowView).Row;
                }
            }
        }

        #region Métodos de EstiloPersonalizado
        /// <summary>
        /// Only positive sizes were accepted by the setters, so a zero keeps the designer size of
        /// 932 by 401.
        /// </summary>
        private void Redimensionar_elementos()
        {
            if (_Width > 0)
                this.Width = _nWidth;

            if (_Height > 0)
                this.Height = _nHeight;
        }
        #endregion

        #region Botones y Grid
        /// <summary>
        /// Gives a hand cursor and a tooltip only to the "EjecutarSql__" column, and only if its
        /// value type is named like ewbutton (compared case-insensitively). Any other column resets
        /// the cursor.
        /// </summary>
        private void dataGridViewDades_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            string lcNombreColumna = dataGridViewDades._Grid.Columns[e.ColumnIndex].Name;
            if (dataGridViewDades._Grid.Columns[e.ColumnIndex].ValueType.Name.ToString().ToLower() == typeof(ewbutton).Name.ToString().ToLower() && lcNombreColumna == "EjecutarSql__")
            {
                if (e.RowIndex >= 0)
                {
                    string lcInstruccion = Convert.ToString(dataGridViewDades._Grid.Rows[e.RowIndex].Cells["Instrucción"].Value).ToLower().Trim();
                    bool llEsHttp_ = false;
                    if ((lcInstruccion.Length >= 7 && lcInstruccion.Substring(0, 7) == "http://") || (lcInstruccion.Length >= 8 && lcInstruccion.Substring(0, 8) == "https://"))
                    {
                        llEsHttp_ = true;
                    }
                    dataGridViewDades._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Doble click aquí para " + (llEsHttp_ == false ? "ejecutar la instrucción SQL y ver los datos" : "mostrar página web");
                    dataGridViewDades.Cursor = Cursors.Hand;
                }
            }
            else
            {
                dataGridViewDades.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Header clicks are handled here and never forwarded. Only clicks on data cells reach
        /// _GridCellClickEvent.
        /// </summary>
        private void DataGridViewDades_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                if (e.RowIndex == -1)
                {
                    if (_DataTable.Columns[e.ColumnIndex].ExtendedProperties.Contains("IconoNombre"))
                    {
                        System.ComponentModel.ListSortDirection ordenar = System.ComponentModel.ListSortDirection.Ascending;
                        // The first click sorts ascending, and each later click flips the
                        // direction: Ascending, Descending, Ascending, and so on.
                        if (_directionSortColIconoNombre == null)
                            ordenar = System.ComponentModel.ListSortDirection.Ascending;
                        else
                            ordenar = !(_directionSortColIconoNombre == System.ComponentModel.ListSortDirection.Ascending) ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending;

                        _directionSortColIconoNombre = ordenar;

                        // Sorts by a companion column named after the clicked one plus "ToSort".
                        // For example, a click on "Estado" sorts by the "EstadoToSort" column.
                        string lcNombreColumnaSort = _Grid.Columns[e.ColumnIndex].Name.Trim() + "ToSort";
                        dataGridViewDades._Grid.Sort(dataGridViewDades._Grid.Columns[lcNombreColumnaSort], ordenar);
                    }
                }
                return;
            }

            Lanzar_Evento_GridCellClick(e);
        }

        /// <summary>
        /// Double-clicks on headers are dropped. Only data cells reach _GridCellDobleClickEvent.
        /// </summary>
        private void DataGridViewDades_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            Lanzar_Evento_GridCellDobleClick(e);
        }

        /// <summary>
        /// Images are written straight into grid cells, not into the data source, so revisarDatos
        /// rewrites them after the rows are reordered. Subscribers are notified only after that.
        /// </summary>
        private void DataGridViewDades_Sorted(object sender, EventArgs e)
        {
            revisarDatos();
            Lanzar_Evento_Sorted(e);
        }

        /// <summary>
        /// Re-applies the cell images once a column filter has produced its rows.
        /// </summary>
        private void _PanelFiltrosColumnas__AplicarFiltrosRealizado(List<DataGridViewRow> lstDataGridViewRows)
        {
            revisarDatos();
        }

        /// <summary>
        /// Walks the grid columns by index and reads _DataTable.Columns at the same index, so both
        /// must keep the same column order.
        /// </summary>
        private void revisarDatos()
        {
            for (int i = 0; i < dataGridViewDades._Grid.ColumnCount; i++)
            {
                // Columns tagged "ToSortColButton" are skipped.
                if (dataGridViewDades._Grid.Columns[i].Tag is string && Convert.ToString(dataGridViewDades._Grid.Columns[i].Tag) == "ToSortColButton") continue;
                // A column counts as a button column only if it has both "Boton" and "Imagen". The
                // value is read from the DataRow bound to grid row z. If a cell holds its
                // own Bitmap, that Bitmap is shown; otherwise the column's shared "Imagen" is
                // shown.
                if (_DataTable.Columns[i].ExtendedProperties.Contains("Boton") && _DataTable.Columns[i].ExtendedProperties.Contains("Imagen") && dataGridViewDades._Grid.Columns[i] != null)
                {
                    for (int z = 0; z <= dataGridViewDades._Grid.Rows.Count - 1; z++)
                    {
                        DataRow loRowDatos = ((DataRowView)dataGridViewDades._Grid.Rows[z].DataBoundItem).Row;
                        if (loRowDatos[i] != null && loRowDatos[i] is Bitmap)
                        {
                            ((DataGridViewImageCell)dataGridViewDades._Grid.Rows[z].Cells[i]).Value = (System.Drawing.Image)loRowDatos[i];
                        }
                        else
                        {
                            ((DataGridViewImageCell)dataGridViewDades._Grid.Rows[z].Cells[i]).Value = (System.Drawing.Image)_DataTable.Columns[i].ExtendedProperties["Imagen"];
                        }

                    }
                }

                // An "IconoNombre" column holds a status word. Its grid column is swapped for an
                // image column with the same name and an ewbutton value type, and each cell then
                // gets an icon for its word.
                if (_DataTable.Columns[i].ExtendedProperties.Contains("IconoNombre") && dataGridViewDades._Grid.Columns[i] != null)
                {
                    DataColumn column = _DataTable.Columns[i];
                    DataGridViewImageColumn newColumn = new DataGridViewImageColumn()
                    {
                        Name = column.ColumnName,
                        ValueType = typeof(ewbutton)
                    };

                    // Removing and inserting at the same index keeps the column position that the
                    // rest of the loop relies on.
                    dataGridViewDades._Grid.Columns.RemoveAt(i);
                    dataGridViewDades._Grid.Columns.Insert(i, newColumn);

                    for (int z = 0; z <= dataGridViewDades._Grid.Rows.Count - 1; z++)
                    {
                        string lcNombreImagen = Convert.ToString(((DataRowView)dataGridViewDades._Grid.Rows[z].DataBoundItem)[i]);

                        // The match is case-sensitive and exact. "ok" gives the accept icon,
                        // "warning" or "alert" the warning icon, "error" the delete icon, and
                        // anything else, including "OK", empty or DBNull, the info icon.
                        switch (lcNombreImagen)
                        {
                            case "ok":
                                ((DataGridViewImageCell)dataGridViewDades._Grid.Rows[z].Cells[i]).Value = brinoria.images.Properties.Resources.mant_accept_16;
                                break;
                            case "warning":
                            case "alert":
                                ((DataGridViewImageCell)dataGridViewDades._Grid.Rows[z].Cells[i]).Value = brinoria.images.Properties.Resources.warning_16;
                                break;
                            case "error":
                                ((DataGridViewImageCell)dataGridViewDades._Grid.Rows[z].Cells[i]).Value = brinoria.images.Properties.Resources.mant_delete_16;
                                break;
                            default:
                                ((DataGridViewImageCell)dataGridViewDades._Grid.Rows[z].Cells[i]).Value = brinoria.images.Properties.Resources.info_16;
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Enter accepts the current row, sets the dialog result to OK and hides the form.
        /// </summary>
        private void DataGridViewDades_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this._Aceptar();
                this.DialogResult = DialogResult.OK;
                this.Hide();
            }
        }
        /// <summary>
        /// The selection is stored before the additional-process event runs.
        /// </summary>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            this._Aceptar();
            Lanzar_Evento_ProcesoAdicionalAceptar(e);
        }
        /// <summary>
        /// _Validado is set to true only when a data table exists, and the current row is stored in
        /// either case.
        /// </summary>
        protected void _Aceptar()
        {
            if (_DataTable != null)
            {
                _Validado = true;
            }
            this.SelRow();
        }

        /// <summary>
        /// Cancelar allows the form to close and leaves no row selected.
        /// </summary>
        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
            _Validado = true;
            _DataRowSelect = null;
        }

        private void BtSalir1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closing is blocked for as long as _Validado is false.
        /// </summary>
        private void frmGridSimpleGenerico_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_Validado == false)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Método para tratar el evento del grid antes de realizar una impresión de los datos
        /// </summary>
        /// <param name="toDt">Parámetro de entrada con el vector de datos utilizado para pintar el grid</param>
        /// <param name="toAction">Parámetro de entrada con el tipo de impresión realizado sobre el grid</param>
        /// <returns>True si todo es correcto, False en caso contrario</returns>
        private Boolean DataGridViewDades__BeforePrint(ref DataTable toDt, brinoria.reports.Report.ReportAction toAction)
        {
            // loDt refers to the same table the grid passes by reference, so the changes below
            // affect the data that gets printed.
            DataTable loDt = toDt;
            List<DataColumn> loNoVisibles = new List<DataColumn>();
            if (toDt != null)
            {
                foreach (DataColumn loCol in loDt.Columns)
                {
                    // Columns marked "Boton" or "Imagen", or with "NoVisible" set to true, are
                    // collected here and removed only after the loop. Removing them inside the
                    // foreach would change Columns while it is being enumerated.
                    if (loCol.ExtendedProperties.Contains("Boton") || loCol.ExtendedProperties.Contains("Imagen") || (loCol.ExtendedProperties.Contains("NoVisible") && Convert.ToBoolean(loCol.ExtendedProperties["NoVisible"])))
                    {
                        loNoVisibles.Add(loCol);
                    }
                    if (loCol.ColumnName == "_bold")
                    {
                        loCol.ColumnName = "bold";//Fuerza a que las celdas bold modifique la propiedad FontStyle
                    }
                }
                // Copies each grid header text into the matching table column's Caption, matched
                // by name, and copies any non-blank grid format into the "Mascara" property.
                foreach (DataGridViewColumn loDgvCol in dataGridViewDades._Grid.Columns)
                {

                    if (loDt.Columns.Contains(loDgvCol.Name))
                    {
                        loDt.Columns[loDgvCol.Name].Caption = loDgvCol.HeaderText;
                    }
                    //Propagación de la propiedad Format de las columnas del grid a la del datatable que luego se muestra en los informes
                    if (!string.IsNullOrWhiteSpace(loDgvCol.DefaultCellStyle.Format) && loDt.Columns.Contains(loDgvCol.Name))
                    {
                        loDt.Columns[loDgvCol.Name].ExtendedProperties.Add("Mascara", loDgvCol.DefaultCellStyle.Format);
                    }
                }
                // Removal comes last, after captions and formats have been copied from the grid.
                loNoVisibles.ForEach(q => loDt.Columns.Remove(q));
            }
            return true;
        }

        private void ewbutton1_Click(object sender, EventArgs e)
        {
            // A blank _Report falls back to _ObtenerText(false) as the report path.
            string lcPath = string.IsNullOrWhiteSpace(_Report) ? _ObtenerText(false) : _Report;
            dataGridViewDades._Grid._ShowPrint(lcPath);
        }

        private void frmGridSimpleGenerico_Deactivate(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Detaches the handlers that _Load wired up once the form has closed.
        /// </summary>
        private void frmGridSimpleGenerico_FormClosed(object sender, FormClosedEventArgs e)
        {

            DestructorPrivado();
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, which holds bindingSourceGrid, and then lets the base
        /// form dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three rows: an auto-sized info panel, the grid taking the remaining height, and
        /// a 50-pixel strip holding the print button and label1. The form starts fixed-border at
        /// 932 by 401 with a minimum of 450 by 300.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGridSimpleGenerico));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bindingSourceGrid = new System.Windows.Forms.BindingSource(this.components);
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelInfo = new brinoria.objetos.ewpanel();
            this.ewInfo = new brinoria.objetos.ewlabel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.label1 = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewImprimir = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceGrid)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDades._Grid)).BeginInit();
            this.ewPanelInfo.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(809, 354);
            this.btDocCancelar1.TabIndex = 2;
            this.btDocCancelar1.Click += new System.EventHandler(this.BtDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(652, 354);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.Click += new System.EventHandler(this.BtSalir1_Click);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(688, 354);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.dataGridViewDades, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelInfo, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 2);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(932, 401);
            this.ewtablelayoutpanel1.TabIndex = 7;
            // 
            // dataGridViewDades
            // 
            this.dataGridViewDades._Grid._BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewDades._Grid._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.dataGridViewDades._Grid._DescripcionOpcional = null;
            this.dataGridViewDades._Grid._EditMode = false;
            this.dataGridViewDades._Grid._EsOpcionalConfigUser = false;
            this.dataGridViewDades._Grid._PermitirConfigUser = false;
            this.dataGridViewDades._Grid._UsuarioPermiteConfigUser = false;
            this.dataGridViewDades._Grid.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDades._Grid.DefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridViewDades._Grid.EnableHeadersVisualStyles = false;
            this.dataGridViewDades.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dataGridViewDades.Location = new System.Drawing.Point(3, 47);
            this.dataGridViewDades.Name = "dataGridViewDades";
            this.dataGridViewDades._Grid.RowHeadersVisible = false;
            this.dataGridViewDades.Size = new System.Drawing.Size(926, 301);
            this.dataGridViewDades.TabIndex = 6;
            // 
            // ewPanelInfo
            // 
            this.ewPanelInfo.Controls.Add(this.ewInfo);
            this.ewPanelInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelInfo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelInfo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelInfo.Name = "ewPanelInfo";
            this.ewPanelInfo.Size = new System.Drawing.Size(929, 44);
            this.ewPanelInfo.TabIndex = 1;
            this.ewPanelInfo.Visible = false;
            // 
            // ewInfo
            // 
            this.ewInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewInfo.Location = new System.Drawing.Point(7, 14);
            this.ewInfo.Name = "ewInfo";
            this.ewInfo.Size = new System.Drawing.Size(915, 19);
            this.ewInfo.TabIndex = 0;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 354);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(926, 44);
            this.ewpanel1.TabIndex = 5;
            // 
            // label1
            // 
            this.label1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.label1.Location = new System.Drawing.Point(123, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(487, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "label1";
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewImprimir);
            this.ewFlowLayoutPanel1.Controls.Add(this.label1);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(622, 44);
            this.ewFlowLayoutPanel1.TabIndex = 7;
            // 
            // ewImprimir
            // 
            this.ewImprimir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewImprimir._Tooltip = "";
            this.ewImprimir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewImprimir.Location = new System.Drawing.Point(0, 0);
            this.ewImprimir.Margin = new System.Windows.Forms.Padding(0);
            this.ewImprimir.Name = "ewImprimir";
            this.ewImprimir.Size = new System.Drawing.Size(120, 42);
            this.ewImprimir.TabIndex = 6;
            this.ewImprimir.Text = "Imprimir";
            this.ewImprimir.UseVisualStyleBackColor = true;
            this.ewImprimir.Click += new System.EventHandler(this.ewbutton1_Click);
            // 
            // frmGridSimpleGenerico
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(932, 401);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(450, 300);
            this.Name = "frmGridSimpleGenerico";
            this.Text = "Seleccionar";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGridSimpleGenerico_FormClosing);
            this.Load += new System.EventHandler(this.frmGridSimpleGenerico_Load);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceGrid)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDades._Grid)).EndInit();
            this.ewPanelInfo.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
