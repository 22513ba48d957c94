/*
 * Shows a caller-supplied DataTable in a grid so the user can pick one row or tick several rows
 * through a selection field, then accept or cancel. Callers set the public fields and properties
 * before the form loads. OnLoad reads them once to bind the table, turn specially marked columns
 * into image columns, size the columns and the window, and set up selection and freezing. Column
 * extended properties such as Boton, Imagen, IconoNombre, Width, NoVisible, Mayusc and Mascara
 * drive that per-column work, and revisarDatos refills the image cells after each sort or filter.
 * On accept, _Aceptar checks the minimum number of ticked rows and stores the current row in
 * _DataRowSelect, while _Validado lets FormClosing block a close that failed the check.
 */
using brinoria.@global;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Builds on FormDialog. The accept, cancel and exit buttons styled and hooked up in
    /// InitializeComponent are inherited members. Grid clicks, double clicks, sorts, the end of
    /// loading and an optional process to start after acceptance are passed on to callers as
    /// events.
    /// </summary>
    public class Seleccionar : FormDialog
    {
        /// <summary>
        /// Setting the inherited read-only flag also raises the private evaluation event, so
        /// _SetReadOnly reapplies the grid's read-only state and the accept button's visibility
        /// together. Before the constructor subscribes the handler, or when the program is not
        /// running as an executable, raising it does nothing.
        /// </summary>
        [DefaultValue(false)]
        public override bool _ReadOnly { get { return base._ReadOnly; } set { base._ReadOnly = value; Lanzar_Evento_Evaluar_ReadOnly(); } }
 
        /// <summary>
        /// Result of the last acceptance check. _Aceptar sets it false when too few rows are
        /// ticked, Seleccionar_FormClosing then cancels the close, and the cancel button resets it
        /// to true so the user can still leave. It starts true, so a form with no minimum never
        /// blocks closing.
        /// </summary>
        bool _Validado = true;

        #region "Propiedades" 
        /// <summary>
        /// Backing flag for the select-all checkbox mode. Both setters keep it and
        /// _lMostrarColumnaSeleccion opposite to each other.
        /// </summary>
        bool _lMostrarCheckTodos = false;
        /// <summary>
        /// Turning this on shows the select-all checkbox and switches off selection-column mode;
        /// turning it off does the reverse. Whichever of the two properties is set last decides the
        /// mode. OnLoad ticks the checkbox only when this is true and _ValorSeleccionarTodosDefecto
        /// is set.
        /// </summary>
        public bool _MostrarCheckTodos
        {
            get { return _lMostrarCheckTodos; }
            set { _lMostrarCheckTodos = value; chkSelTodos.Visible = value; _lMostrarColumnaSeleccion = !value; }
        }

        bool _lMostrarColumnaSeleccion = false;
        /// <summary>
        /// Turning this on makes OnLoad show _CampoSeleccion as an editable checkbox column and
        /// hides the select-all checkbox. It has no effect while _CampoSeleccion is blank.
        /// </summary>
        public bool _MostrarColumnaSeleccion
        {
            get { return _lMostrarColumnaSeleccion; }
            set { _lMostrarColumnaSeleccion = value; _lMostrarCheckTodos = !value; chkSelTodos.Visible = !value; }
        }

        /// <summary>
        /// When true, OnLoad starts with every row selected. In selection-column mode this goes
        /// through the grid's toggle on that column; in checkbox mode it ticks chkSelTodos and
        /// writes true into each row.
        /// </summary>
        public bool _ValorSeleccionarTodosDefecto { get; set; } = false;

        /// <summary>
        /// Boton de aceptar visible
        /// </summary>
        bool _lBoto_Aceptar = true;
        /// <summary>
        /// Shows or hides the accept button at once. _SetReadOnly later overrides this and hides
        /// the button whenever the inherited _ReadOnly is true.
        /// </summary>
        public bool _Boto_Aceptar
        {
            get { return _lBoto_Aceptar; }
            set { _lBoto_Aceptar = value; btDocAceptar1.Visible = value; }
        }

        /// <summary>
        /// When false, OnLoad removes the accept button's image and lets the button size itself
        /// around centred text.
        /// </summary>
        public bool _Imagen_Aceptar = false;

        /// <summary>
        /// Replacement caption for the accept button; an empty string keeps the designer text.
        /// </summary>
        public string _Texto_Aceptar = "";

        /// <summary>
        /// When false, OnLoad removes the cancel button's image and lets the button size itself
        /// around centred text.
        /// </summary>
        public bool _Imagen_Cancelar = false;

        /// <summary>
        /// Replacement caption for the cancel button; an empty string keeps the designer text.
        /// </summary>
        public string _Texto_Cancelar = "";

        int _nInmobilizarColumnasHasta = 0;
        /// <summary>
        /// Freezing threshold read by OnLoad. A value of 0 or less leaves freezing and column
        /// reordering as they are.
        /// </summary>
        public int _InmobilizarColumnasHasta
        {
            get
            {
                return _nInmobilizarColumnasHasta;
            }
            set
            {
                _nInmobilizarColumnasHasta = value;
            }
        }

        /// <summary>
        /// Boto de redimensión disponible
        /// </summary>
        public Nullable<bool> _Redimensionable = true;
        
        /// <summary>
        /// When true, OnLoad sets the window height from the header, the row count, the info panel
        /// and the accept button, with _HeightMin as a floor.
        /// </summary>
        public bool _Ajustar_Alto_A_Registros = false;
        /// <summary>
        /// Copied to the grid's MultiSelect in OnLoad.
        /// </summary>
        public bool _MultipleSeleccion = false;

        /// <summary>
        /// Receives _DataTable in OnLoad, alongside the grid's own DataSource. The Load handler
        /// clears it.
        /// </summary>
        BindingSource bindingSourceGrid;

        /// <summary>
        /// Name of the boolean field in _DataTable that marks ticked rows. The selection column,
        /// the select-all checkbox, the minimum-count check and the print export all use it.
        /// </summary>
        public string _CampoSeleccion = "";
        /// <summary>
        /// Format string for the minimum-selection message; {0} receives
        /// _FilasMinimasSeleccionadas.
        /// </summary>
        public string _MensajeValidacion = "Debe seleccionar como mínimo {0} registros ";
        /// <summary>
        /// Kept out of designer serialization. It is a lower bound for the height computed when
        /// _Ajustar_Alto_A_Registros is on; 0 means no bound.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _HeightMin = 0;
        /// <summary>
        /// Minimum number of ticked rows _Aceptar demands; 0 turns the check off.
        /// </summary>
        public int _FilasMinimasSeleccionadas = 0;
        /// <summary>
        /// Source table. When it is null, OnLoad skips all grid setup. Its column extended
        /// properties drive the per-column setup.
        /// </summary>
        public DataTable _DataTable = null;
        /// <summary>
        /// Result of the dialog: the DataRow behind the current grid row after accepting, null
        /// after cancelling. If it is set before loading, OnLoad also tries to keep the grid's
        /// current row highlighted.
        /// </summary>
        public DataRow _DataRowSelect = null;
        /// <summary>
        /// Becomes the window caption in OnLoad.
        /// </summary>
        public string _Titulo = "";

        // Seteja la descripcio de la info que es mostra en una etiqueta col·locada a sobre la part superior del grid
        public string _Info
        {
            set
            {
                ewInfo.Text = value;

                if (!string.IsNullOrWhiteSpace(value))
                {
                    // The text is measured wrapped to the label's current size. If it needs more
                    // height than the label has, the label stops autosizing, and both the label
                    // and its panel grow by the difference. For example, a label 19 high whose
                    // text measures 38 becomes 38 high, and a panel 44 high becomes 44 + 38 - 19 =
                    // 63.
                    float nHeight = System.Windows.Forms.TextRenderer
                        .MeasureText(ewInfo.Text, ewInfo.Font, ewInfo.Size, TextFormatFlags.WordBreak).Height;

                    if (nHeight > ewInfo.Size.Height)
                    {
                        ewInfo.AutoSize = false;
                        int nSizeAnterior = ewInfo.Height;
                        ewInfo.Size = new Size(ewPanelInfo.Width - 10, Convert.ToInt32(nHeight));
                        ewPanelInfo.Height = ewPanelInfo.Height + Convert.ToInt32(nHeight) - nSizeAnterior;
                    }
                }

                // Blank text hides the whole info strip; OnShown repeats this check once the form
                // is on screen.
                ewPanelInfo.Visible = !string.IsNullOrWhiteSpace(ewInfo.Text);
            }
        }

        /// <summary>
        /// Report name used for printing. When it is blank, ewbutton1_Click uses the value returned
        /// by _ObtenerText instead.
        /// </summary>
        public string _Report { get; set; } = "";
        /// <summary>
        /// Exposes the grid so callers can read or adjust it directly.
        /// </summary>
        public ewgrid _Grid { get { return dataGridViewDades; } }

        /// <summary>
        /// Permission handling is forced off for this dialog: the getter always returns false, and
        /// the setter passes false to the base whatever value it is given.
        /// </summary>
        public override bool _Gestionar_permisos
        {
            get
            {
                return false;
            }
            set
            {
                base._Gestionar_permisos = false;
            }
        }

        int _nWidth = 0;
        /// <summary>
        /// Only positive values are stored. Any stored value also flags a custom size, so OnLoad
        /// applies it through Redimensionar_elementos. Zero or a negative value leaves the designer
        /// width.
        /// </summary>
        public int _Width
        {
            get { return _nWidth; }
            set { if (value > 0) { _nWidth = value; _lEstiloPersonalizado = true; } }
        }

        int _nHeight = 0;
        /// <summary>
        /// Only positive values are stored, and each one flags a custom size that OnLoad applies.
        /// Zero or a negative value leaves the current height.
        /// </summary>
        public int _Height
        {
            get { return _nHeight; }
            set { if (value > 0) { _nHeight = value; _lEstiloPersonalizado = true; } }
        }

        /// <summary>
        /// Set by _Width or _Height; tells OnLoad to call Redimensionar_elementos.
        /// </summary>
        bool _lEstiloPersonalizado = false;
        /// <summary>
        /// Last sort direction used on an IconoNombre column header; null means the next click
        /// sorts ascending. All such columns share this one value.
        /// </summary>
        System.ComponentModel.ListSortDirection? _directionSortColIconoNombre = null;

        /// <summary>
        /// Exposes the print button, which OnLoad shows only when _ImprimirExportar is true.
        /// </summary>
        public ewbutton _Imprimir
        {
            get { return ewImprimir; }
        }

        /// <summary>
        /// Exposes the busy indicator shown while an after-accept process is being launched.
        /// </summary>
        public ewpicturebox _GifProceso
        {
            get { return gifProceso; }
        }


        /// <summary>
        /// A second read-only switch. Like _ReadOnly it makes the grid read-only, but unlike
        /// _ReadOnly it leaves the accept button visible.
        /// </summary>
        [DefaultValue(false)]
        public bool _Solo_lectura
        {
            get { return _lSolo_Lectura; }
            set { _lSolo_Lectura = value; Lanzar_Evento_Evaluar_ReadOnly(); }
        }

        bool _lSolo_Lectura = false;

        /// <summary>
        /// When true, OnLoad shows the print button.
        /// </summary>
        public bool _ImprimirExportar { get; set; }

        #endregion

        #region "Eventos"

        #region "Solo Lectura"
        /// <summary>
        /// Private event linking the two read-only setters to _SetReadOnly. The constructor
        /// subscribes to it only at run time outside the designer.
        /// </summary>
        private delegate void _Requerida_Evaluacion_ReadOnly(object sender);
        private event _Requerida_Evaluacion_ReadOnly _Evento_Evaluar_ReadOnly;
        private void Lanzar_Evento_Evaluar_ReadOnly() { if (_Evento_Evaluar_ReadOnly != null) { _Evento_Evaluar_ReadOnly(this); } }
        void Seleccionar__Evento_Evaluar_ReadOnly(object sender) { _SetReadOnly(); }
        #endregion

        #region "_AfterLoad"
        /// <summary>
        /// Raised as the last step of OnLoad's data setup, just before centring, and only when
        /// _DataTable is not null. Handlers therefore see the grid fully configured.
        /// </summary>
        public delegate void _AfterLoad(object sender);

        /// <summary>
        ///Evento de _AfterLoad que se ejecuta al final del Load
        /// </summary>
        public event _AfterLoad _AfterLoadEvent;
        private void Lanzar_Evento_AfterLoad()
        {
            if (_AfterLoadEvent != null) { _AfterLoadEvent(this); }
        }
        #endregion

        #region "_GridCellClick"
        /// <summary>
        /// Raised from the grid's CellClick for data cells only. Header clicks are handled
        /// internally for icon columns and are never forwarded.
        /// </summary>
        public delegate void _GridCellClick(object sender, DataGridViewCellEventArgs e);

        /// <summary>
        ///Evento de _GridCellClick que puede devolver la acción para ejecutar en mensajes retorno fuera del form
        /// </summary>
        public event _GridCellClick _GridCellClickEvent;
        private void Lanzar_Evento_GridCellClick(DataGridViewCellEventArgs e)
        {
            if (_GridCellClickEvent != null) { _GridCellClickEvent(this, e); }
        }
        #endregion

        #region "_GridCellDobleClick"
        /// <summary>
        /// Raised only for double clicks on data cells, never on headers.
        /// </summary>
        public delegate void _GridCellDobleClick(object sender, DataGridViewCellEventArgs e);

        /// <summary>
        ///Evento de _GridCellDobleClick que puede devolver la acción para ejecutar en mensajes retorno fuera del form
        /// </summary>
        public event _GridCellDobleClick _GridCellDobleClickEvent;
        private void Lanzar_Evento_GridCellDobleClick(DataGridViewCellEventArgs e)
        {
            if (_GridCellDobleClickEvent != null) { _GridCellDobleClickEvent(this, e); }
        }
        #endregion

        #region "_GridSorted"
        /// <summary>
        /// Raised after every grid sort, once revisarDatos has refilled the image cells.
        /// </summary>
        public delegate void _GridSorted(object sender, EventArgs e);

        /// <summary>
        ///Evento de _GridSorted que puede devolver la acción para ejecutar en mensajes retorno fuera del form
        /// </summary>
        public event _GridSorted _GridSortedEvent;
        private void Lanzar_Evento_Sorted(EventArgs e)
        {
            if (_GridSortedEvent != null) { _GridSortedEvent(this, e); }
        }
        #endregion

        #region "_ProcesoAdicionalAceptar"
        /// <summary>
        /// Handlers may assign a Process through the ref parameter. If one is returned after the
        /// accept button is clicked, the form starts it.
        /// </summary>
        public delegate void _ProcesoAdicionalAceptar(object sender, EventArgs e, ref Process toProceso);

        /// <summary>
        ///Evento de _ProcesoAdicionalAceptar devuelve el objeto Process por si se debe ejecutar algún proceso al aceptar el formulario.
        /// </summary>
        public event _ProcesoAdicionalAceptar _ProcesoAdicionalAceptarEvent;

        /// <summary>
        /// Lanza el evento de proceso adicional al aceptar
        /// </summary>
        /// <param name="e"></param>
        private void Lanzar_Evento_ProcesoAdicionalAceptar(EventArgs e)
        {
            // Every handler receives the same ref variable, so with several handlers the last
            // assignment wins. A returned process is started with the busy indicator shown. If
            // starting it throws, the error is reported in a message box naming the file and goes
            // no further. The indicator stays visible until the form is deactivated.
            if (_ProcesoAdicionalAceptarEvent != null)
            {
                Process loProceso = null;
                _ProcesoAdicionalAceptarEvent(this, e, ref loProceso);
                if (loProceso != null)
                {
                    GifProceso(true);
                    try
                    {
                        loProceso.Start();
                    }
                    catch (Exception ex)
                    {
                        functions.FUNCTIONS._MessageBox("Se ha producido un error ejecutando el proceso \"" + loProceso.StartInfo.FileName.Trim() + "\"." + Environment.NewLine + ex.Message, "Visor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Hides the busy indicator when the form loses activation, for example when a started
        /// process takes the focus.
        /// </summary>
        private void Seleccionar_Deactivate(object sender, EventArgs e)
        {
            GifProceso(false);
        }
        #endregion

        /// <summary>
        /// Events are wired only at run time, outside the designer and when running as an
        /// executable. The busy indicator's image is set in every case, and the indicator starts
        /// hidden.
        /// </summary>
        public Seleccionar()
        {

            InitializeComponent();

            _MenuOpcionesBoton = false;

            if (!this.DesignMode)
            {
                if (EW_GLOBAL._EsEjecutable)
                {
                    _Evento_Evaluar_ReadOnly += Seleccionar__Evento_Evaluar_ReadOnly;

                    dataGridViewDades.CellClick += DataGridViewDades_CellClick;
                    dataGridViewDades.CellDoubleClick += DataGridViewDades_CellDoubleClick;
                    dataGridViewDades.Sorted += DataGridViewDades_Sorted;

                    dataGridViewDades.CellMouseEnter += dataGridViewDades_CellMouseEnter;
                    dataGridViewDades._FiltrarPorColumna = true;
                    this.Deactivate += new EventHandler(Seleccionar_Deactivate);
                    this.FormClosed += new FormClosedEventHandler(Seleccionar_FormClosed);
                }
            }
            gifProceso.Image = brinoria.images.Properties.Resources.offline_process;
            gifProceso.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            gifProceso.Visible = false;
        }

        ~Seleccionar()
        {
            DestructorPrivado();
        }

        /// <summary>
        /// Detaches the handlers attached in the constructor. It runs from FormClosed and from the
        /// finalizer; removing a handler that is not attached is a no-op.
        /// </summary>
        private void DestructorPrivado()
        {
            _Evento_Evaluar_ReadOnly -= Seleccionar__Evento_Evaluar_ReadOnly;

            dataGridViewDades.CellClick -= DataGridViewDades_CellClick;
            dataGridViewDades.CellDoubleClick -= DataGridViewDades_CellDoubleClick;
            dataGridViewDades.Sorted -= DataGridViewDades_Sorted;

            dataGridViewDades.CellMouseEnter -= dataGridViewDades_CellMouseEnter;
            this.Deactivate -= new EventHandler(Seleccionar_Deactivate);
            this.FormClosed -= new FormClosedEventHandler(Seleccionar_FormClosed);
        }

        /// <summary>
        /// Aplica els canvis de configuració de solo_lectura
        /// </summary>
        private void _SetReadOnly()
        {
            // The grid is read-only if either flag is set, but only the inherited _ReadOnly hides
            // the accept button. Otherwise the button follows _Boto_Aceptar. OnLoad later reopens
            // the grid for editing when a selection column is shown.
            bool lbReadOnly = false;
            lbReadOnly = _ReadOnly || _lSolo_Lectura;
            dataGridViewDades.ReadOnly = lbReadOnly;

            if (this._ReadOnly) { btDocAceptar1.Visible = !this._ReadOnly; }
            else { btDocAceptar1.Visible = _lBoto_Aceptar; }
        }
        /// <summary>
        /// Clears the binding source. OnLoad assigns _DataTable to it only after its base.OnLoad
        /// call.
        /// </summary>
        private void Seleccionar_Load(object sender, EventArgs e)
        {
            bindingSourceGrid.DataSource = null;
        }
        /// <summary>
        /// Hides the form while its handle and children are being created, so it is not seen half
        /// built. _ResumeLayout shows it again.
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
        protected override void OnCreateControl()
        {
            // Exceptions thrown while the control is created are swallowed. They are shown only
            // when the wl_prueva global converts to true or a debugger is attached. The finally
            // block makes the form visible again even after a failure.
            _SuspendLayout();
            try
            {
                base.OnCreateControl();
            }
            catch (Exception ex)
            {
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || Debugger.IsAttached)
                {
                    this._MessageBox("Se ha producido la siguiente incidencia en la creación del formulario: " + Environment.NewLine +
                        Environment.NewLine + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                }
            }
            finally
            {
                _ResumeLayout();
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            // Unless the program runs as an executable, nothing is done, not even the base load.
            if (!EW_GLOBAL._EsEjecutable)
            {
                return;
            }
            base.OnLoad(e);
            string lsNombre = "";
            // nIndexRow keeps the grid's current row only when a row was preselected and the
            // current row is past the first. Otherwise row 0 is the one highlighted further down.
            int nIndexRow = 0;
            if (_DataRowSelect != null)
            {
                if (dataGridViewDades.CurrentRow != null && dataGridViewDades.CurrentRow.Index > 0)
                {
                    nIndexRow = dataGridViewDades.CurrentRow.Index;
                }
            }
            this.Text = this._Titulo;
            if (!_Imagen_Aceptar)
            {
                this.btDocAceptar1.Image = null;
                this.btDocAceptar1.TextAlign = ContentAlignment.MiddleCenter;
                this.btDocAceptar1.AutoSize = true;
            }
            if (!this._Imagen_Cancelar)
            {
                this.btDocCancelar1.Image = null;
                this.btDocCancelar1.TextAlign = ContentAlignment.MiddleCenter;
                this.btDocCancelar1.AutoSize = true;
            }

            ewImprimir.Visible = _ImprimirExportar;
            dataGridViewDades._onPrintBefore += DataGridViewDades__BeforePrint;

            if (this._Texto_Aceptar != String.Empty)
            {
                this.btDocAceptar1.Text = this._Texto_Aceptar;
            }
            if (this._Texto_Cancelar != String.Empty)
            {
                this.btDocCancelar1.Text = this._Texto_Cancelar;
            }

            // Touch-style forms get 60-pixel rows and all others 22. The height-fitting
            // calculation below uses this value.
            if (this._TipoFormulario == _TiposFormulario.Tactil)
            {
                dataGridViewDades.RowTemplate.Height = 60;
            }
            else
            {
                dataGridViewDades.RowTemplate.Height = 22;
            }

            // A null _Redimensionable keeps the designer's fixed border. True makes the window
            // sizable with maximize and minimize boxes; false makes it fixed without them.
            if (this._Redimensionable != null)
            {
                bool lbRedimensionable = Convert.ToBoolean(this._Redimensionable);
                this.MaximizeBox = this.MinimizeBox = lbRedimensionable;
                this.FormBorderStyle = (lbRedimensionable) ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
            }

            if (_lEstiloPersonalizado)
                Redimensionar_elementos();

            // Applied before binding, so the selection-column step further down can reopen a
            // read-only grid.
            _SetReadOnly();

            if (this._DataTable != null)
            {
                bindingSourceGrid.DataSource = _DataTable;
                dataGridViewDades.DataSource = _DataTable;

                // Refills image cells through revisarDatos each time the grid's column filters are
                // applied.
                if (dataGridViewDades._PanelFiltrosColumnas != null)
                {
                    dataGridViewDades._PanelFiltrosColumnas._AplicarFiltrosRealizado += _PanelFiltrosColumnas__AplicarFiltrosRealizado;
                }

                if (_MostrarColumnaSeleccion && !string.IsNullOrWhiteSpace(_CampoSeleccion))
                {
                    // A non-checkbox column named _CampoSeleccion is swapped for a bound checkbox
                    // column at the same index; the old column is renamed first so both can exist until
                    // it is removed.
                    if (dataGridViewDades.Columns.Contains(_CampoSeleccion) && !(dataGridViewDades.Columns[_CampoSeleccion] is ewDataGridViewCheckBoxColumn))
                    {
                        string lsSelColumnName = "sel@@old";
                        dataGridViewDades.Columns[_CampoSeleccion].Name = lsSelColumnName;

                        using (ewDataGridViewCheckBoxColumn loSelectionColumn = new ewDataGridViewCheckBoxColumn())
                        {
                            loSelectionColumn.Name = _CampoSeleccion;
                            loSelectionColumn.HeaderText = " ";
                            loSelectionColumn._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                            loSelectionColumn._SelectionColumn = true;
                            loSelectionColumn.ValueType = typeof(bool);
                            loSelectionColumn.Visible = true;
                            loSelectionColumn.ReadOnly = false;
                            loSelectionColumn.Width = 30;
                            loSelectionColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            loSelectionColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            loSelectionColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                            loSelectionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            loSelectionColumn.DataPropertyName = _CampoSeleccion;

                            // Inserting at the old column's index keeps the checkbox in the same
                            // place, and DataPropertyName ties it to the same table field.
                            dataGridViewDades.Columns.Insert(dataGridViewDades.Columns[lsSelColumnName].Index, loSelectionColumn);
                        }

                        dataGridViewDades.Columns.Remove(lsSelColumnName);
                    }
                }

                // Widths after auto-sizing are stored by column index in lsWidthColumn and summed
                // in lnWidthCampos, for the proportional stretch below.
                decimal lnWidthCampos = 0;
                int[] lsWidthColumn = new int[dataGridViewDades.ColumnCount];

                // Posem el _DataTable amb el contingut del grid _Grid per a que es visualitzi.
                int lnNumColumVisible = 0;
                // Grid column i is matched with _DataTable column i by position. Hidden ToSort
                // clones appended during this loop raise ColumnCount, so the loop reaches them,
                // and the Tag check skips them.
                for (int i = 0; i < dataGridViewDades.ColumnCount; i++)
                {
                    if (!(dataGridViewDades.Columns[i].Tag is string && System.Convert.ToString(dataGridViewDades.Columns[i].Tag) == "ToSortColButton"))
                    {
                        // A column marked both Boton and Imagen is replaced by an image column of
                        // the same name in the same position. It has no DataPropertyName, so its
                        // cells are filled by hand here and again in revisarDatos.
                        if (_DataTable.Columns[i].ExtendedProperties.Contains("Boton")
                            && _DataTable.Columns[i].ExtendedProperties.Contains("Imagen")
                            && dataGridViewDades.Columns[i] != null
                           )
                        {
                            DataColumn loColumnclone = _DataTable.Columns[i];
                            DataGridViewImageColumn loColumn = new DataGridViewImageColumn
                            {
                                Name = loColumnclone.ColumnName,
                                ValueType = typeof(ewbutton)
                            };

                            dataGridViewDades.Columns.RemoveAt(i);
                            dataGridViewDades.Columns.Insert(i, loColumn);

                            // With ImagenIfValueIn, the image appears only in rows where the named
                            // other column is non-blank. Other rows get a 1x1 bitmap, so the cell
                            // draws almost empty.
                            if (_DataTable.Columns[i].ExtendedProperties.Contains("ImagenIfValueIn"))
                            {
                                string lsColName = (string)_DataTable.Columns[i].ExtendedProperties["ImagenIfValueIn"];
                                foreach (DataGridViewRow lDR in dataGridViewDades.Rows)
                                {
                                    if (!string.IsNullOrWhiteSpace(lDR.Cells[lsColName].Value.ToString()))
                                    {
                                        lDR.Cells[i].Value = (Image)_DataTable.Columns[i].ExtendedProperties["Imagen"];
                                    }
                                    else
                                    {
                                        lDR.Cells[i].Value = new Bitmap(1, 1);
                                    }
                                }
                            }
                            else
                            {
                                // Otherwise a Bitmap stored in the field is shown for its row, and
                                // any other value falls back to the column's Imagen.
                                for (int y = 0; y <= dataGridViewDades.Rows.Count - 1; y++)
                                {
                                    if (_DataTable.Rows[y][i] != null && _DataTable.Rows[y][i] is Bitmap)
                                    {
                                        ((DataGridViewImageCell)dataGridViewDades.Rows[y].Cells[i]).Value = (Image)_DataTable.Rows[y][i];
                                    }
                                    else
                                    {
                                        ((DataGridViewImageCell)dataGridViewDades.Rows[y].Cells[i]).Value = (Image)_DataTable.Columns[i].ExtendedProperties["Imagen"];
                                    }
                                }
                            }
                        }

                        // IconoNombre columns hold icon names. The text column is first cloned to
                        // the end, hidden, renamed with a ToSort suffix and tagged, so header
                        // clicks can still sort by name. The visible slot then gets an image
                        // column.
                        if (_DataTable.Columns[i].ExtendedProperties.Contains("IconoNombre")
                            && dataGridViewDades.Columns[i] != null
                           )
                        {
                            DataColumn loColumnclone = _DataTable.Columns[i];
                            DataGridViewImageColumn loColumn = new DataGridViewImageColumn
                            {
                                Name = loColumnclone.ColumnName,
                                ValueType = typeof(ewbutton)
                            };

                            dataGridViewDades.Columns.Add((DataGridViewColumn)dataGridViewDades.Columns[i].Clone());
                            dataGridViewDades.Columns[dataGridViewDades.Columns.Count - 1].Name = dataGridViewDades.Columns[dataGridViewDades.Columns.Count - 1].Name + "ToSort";
                            dataGridViewDades.Columns[dataGridViewDades.Columns.Count - 1].Visible = false;
                            dataGridViewDades.Columns[dataGridViewDades.Columns.Count - 1].Tag = "ToSortColButton";

                            dataGridViewDades.Columns.RemoveAt(i);
                            dataGridViewDades.Columns.Insert(i, loColumn);

                            for (int y = 0; y <= dataGridViewDades.Rows.Count - 1; y++)
                            {
                                string lsIconoName = System.Convert.ToString(_DataTable.Rows[y][i]);
                                DataGridViewImageCell loCell = (DataGridViewImageCell)dataGridViewDades.Rows[y].Cells[i];
                                // Names map to bundled icons: ok, warning or alert, and error each
                                // have their own. Info and any other text, including empty, show
                                // the info icon.
                                switch (lsIconoName)
                                {
                                    case "ok":
                                        loCell.Value = brinoria.images.Properties.Resources.mant_accept_16;
                                        break;
                                    case "warning":
                                    case "alert":
                                        loCell.Value = brinoria.images.Properties.Resources.warning_16;
                                        break;
                                    case "error":
                                        loCell.Value = brinoria.images.Properties.Resources.mant_delete_16;
                                        break;
                                    default:
                                    case "info":
                                        loCell.Value = brinoria.images.Properties.Resources.info_16;
                                        break;
                                }
                            }
                        }

                        int lnWidth = 0;
                        // A Width property that parses as an integer becomes the column's minimum
                        // width; a non-numeric value is ignored.
                        if (_DataTable.Columns[i].ExtendedProperties.Contains("Width"))
                        {
                            if (int.TryParse(_DataTable.Columns[i].ExtendedProperties["Width"].ToString(), out lnWidth))
                            {
                                if (dataGridViewDades.Columns[i] != null)
                                {
                                    dataGridViewDades.Columns[i].MinimumWidth = lnWidth;
                                }
                            }
                        }

                        // A column whose name contains _bold drives row styling. Each row whose
                        // _Bold field is non-blank and converts to true gets a bold font. The row
                        // index follows the DataTable's row order, which this loop treats as the
                        // grid's order right after binding.
                        if (dataGridViewDades.Columns[i].Name.ToLower().Contains("_bold"))
                        {
                            int idx = 0;
                            foreach (DataRow dr in ((DataTable)dataGridViewDades.DataSource).Rows)
                            {
                                if (!string.IsNullOrWhiteSpace(dr["_Bold"].ToString()) && Convert.ToBoolean(dr["_Bold"]))
                                {
                                    DataGridViewCellStyle boldStyle = new DataGridViewCellStyle();
                                    boldStyle.Font = new System.Drawing.Font(dataGridViewDades.Font, FontStyle.Bold);
                                    dataGridViewDades.Rows[idx].DefaultCellStyle = boldStyle;
                                }
                                idx += 1;
                            }
                        }

                        // An explicit NoVisible setting decides first. Without one, _bold columns
                        // are hidden and every other column is shown. Only shown columns count in
                        // lnNumColumVisible.
                        bool lbNoVisible = false;
                        if (_DataTable.Columns[i].ExtendedProperties.Contains("NoVisible"))
                        {
                            lbNoVisible = (bool)_DataTable.Columns[i].ExtendedProperties["NoVisible"];
                        }
                        else if (dataGridViewDades.Columns[i].Name.ToLower().Contains("_bold"))
                        {
                            lbNoVisible = true;
                        }
                        dataGridViewDades.Columns[i].Visible = !lbNoVisible;
                        if (!lbNoVisible)
                        {
                            lnNumColumVisible++;
                        }

                        // Headers come from the DataTable caption, trimmed and lowercased, with
                        // codigo given its accent. The result is then proper-cased by _Proper, or
                        // fully uppercased when Mayusc is true. For example, the caption CODIGO
                        // reaches _Proper as código.
                        lsNombre = _DataTable.Columns[i].Caption.Trim().ToLower();
                        lsNombre = (lsNombre == "codigo") ? "código" : lsNombre;

                        bool lbMayusculas = false;
                        if (_DataTable.Columns[i].ExtendedProperties.Contains("Mayusc"))
                        {
                            lbMayusculas = (bool)_DataTable.Columns[i].ExtendedProperties["Mayusc"];
                        }
                        if (!lbMayusculas)
                        {
                            dataGridViewDades.Columns[i].HeaderText = functions.FUNCTIONS._Proper(lsNombre);
                        }
                        else
                        {
                            dataGridViewDades.Columns[i].HeaderText = lsNombre.ToUpper();
                        }

                        // FullDateTimeFormat, whatever its value, switches the column to a
                        // day/month/year format with seconds.
                        if (_DataTable.Columns[i].ExtendedProperties.Contains("FullDateTimeFormat"))
                        {
                            dataGridViewDades.Columns[i].DefaultCellStyle.Format = "dd/MM/yyyy HH:mm:ss";
                        }
                    }
                }

                // The net format of the currency amount mask is applied to decimal columns that
                // have no Mascara of their own.
                brinoria.ewbase.ewMascara loMascara;
                loMascara = new brinoria.ewbase.ewMascara();
                loMascara = EW_GLOBAL._Moneda._MascaraImporte;

                // Columns are sized to their content first. Only visible columns with a known
                // ValueType have their widths recorded, and they get right alignment when a
                // Mascara or the decimal mask applies.
                dataGridViewDades.AutoResizeColumns();
                for (int i = 0; i < dataGridViewDades.ColumnCount; i++)
                {
                    dataGridViewDades.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                    if (dataGridViewDades.Columns[i].Visible && dataGridViewDades.Columns[i].ValueType != null)
                    {
                        lsWidthColumn[i] = dataGridViewDades.Columns[i].Width;
                        lnWidthCampos += dataGridViewDades.Columns[i].Width;
                        if (_DataTable.Columns[i].ExtendedProperties.Contains("Mascara"))
                        {
                            dataGridViewDades.Columns[i].DefaultCellStyle.Format = _DataTable.Columns[i].ExtendedProperties["Mascara"].ToString();
                            dataGridViewDades.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }
                        else if (dataGridViewDades.Columns[i].ValueType.ToString().Trim().ToLower() == "system.decimal")
                        {
                            dataGridViewDades.Columns[i].DefaultCellStyle.Format = loMascara._Mascara_Net;
                            dataGridViewDades.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }
                        if (this._Redimensionable != null)
                        {
                            if (this._Redimensionable.Value)
                            {
                                // On a resizable window, the column at index lnNumColumVisible - 1
                                // gets an 80-pixel minimum width and fill sizing.
                                if (i + 1 == lnNumColumVisible)
                                {
                                    dataGridViewDades.Columns[i].MinimumWidth = 80;
                                    dataGridViewDades.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                                }
                            }
                        }
                    }
                }
                // The space available is the grid width less 4 pixels, less the vertical scroll
                // bar when it shows. If the recorded widths add up to less, every visible column
                // is stretched by the same factor. With 627 pixels available and 400 used, a
                // 100-pixel column becomes 157 (156.75 rounded).
                int WidthVeziables = dataGridViewDades.Width - 4;
                VScrollBar oVScroll = dataGridViewDades.Controls.OfType<VScrollBar>().First();
                if (oVScroll.Visible)
                {
                    WidthVeziables -= oVScroll.Width;
                }
                if (lnWidthCampos < WidthVeziables)
                {
                    dataGridViewDades.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    decimal dfMultiply;
                    // A zero total would divide by zero, so the factor falls back to 1.
                    if (lnWidthCampos != 0)
                    {
                        dfMultiply = WidthVeziables / lnWidthCampos;
                    }
                    else
                    {
                        dfMultiply = 1;
                    }
                    for (int i = 0; i < dataGridViewDades.ColumnCount; i++)
                    {
                        if (dataGridViewDades.Columns[i].Visible)
                        {
                            dataGridViewDades.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            dataGridViewDades.Columns[i].Width = Convert.ToInt16(lsWidthColumn[i] * dfMultiply);
                        }
                    }
                }
                // The last visible column, found by searching from the right, then fills the
                // remaining width, so enlarging the window widens that column.
                if (this._Redimensionable != null)
                {
                    if (this._Redimensionable.Value)
                    {
                        for (int i = dataGridViewDades.ColumnCount - 1; i >= 0; i--)
                        {
                            if (dataGridViewDades.Columns[i].Visible)
                            {
                                dataGridViewDades.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                                break;
                            }
                        }
                    }
                }

                /// Calculem l'alt de la finestra segons l'alt del grid
                if (this._Ajustar_Alto_A_Registros)
                {
                    // The height is header + row height × rows + info panel height + accept button
                    // height + 60, plus the horizontal scroll bar when it shows and 20 more for
                    // headers taller than 30. With a 25 header, 5 rows of 22, a 44 panel and a 40
                    // button that is 279; a _HeightMin of 300 raises it to 300.
                    int nRowCount = dataGridViewDades.Rows.Count;
                    int nRowHeight = dataGridViewDades.RowTemplate.Height;
                    int nAltBarra = 0;
                    HScrollBar oHScroll = dataGridViewDades.Controls.OfType<HScrollBar>().First();
                    if (oHScroll.Visible)
                    {
                        nAltBarra = oHScroll.Height;
                    }

                    int nHeight = dataGridViewDades.ColumnHeadersHeight + (nRowHeight * nRowCount)
                        + ewPanelInfo.Height
                        + this.btDocAceptar1.Height + 60 + nAltBarra;

                    if (dataGridViewDades.ColumnHeadersHeight > 30)
                    {
                        nHeight += 20;
                    }

                    // Locks the header height at the value used in the sum.
                    dataGridViewDades.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

                    //Si estem aplicant un _HeightMin, obtenim el valor resultant de l'alt de la finestra
                    if (_HeightMin > 0 && _HeightMin > nHeight)
                    {
                        nHeight = _HeightMin;
                    }
                    this.Height = nHeight;
                }

                // The cancel button is made active, but when there are rows the grid then takes
                // the focus. It highlights the remembered row when that index is in range,
                // otherwise the first row.
                this.ActiveControl = this.btDocCancelar1;
                dataGridViewDades.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                if (dataGridViewDades.Rows.Count > 0)
                {
                    dataGridViewDades.Select();
                    if (nIndexRow > 0 && nIndexRow < dataGridViewDades.Rows.Count)
                    {
                        dataGridViewDades.Rows[nIndexRow].Selected = true;
                    }
                    else
                    {
                        dataGridViewDades.Rows[0].Selected = true;
                    }
                }

                // Multiple Seleccion
                dataGridViewDades.MultiSelect = _MultipleSeleccion;

                if (_InmobilizarColumnasHasta > 0)
                {
                    // Para que no puedan mover las columnas
                    this.dataGridViewDades.AllowUserToOrderColumns = false;

                    foreach (DataGridViewColumn loColumn in this.dataGridViewDades.Columns)
                    {
                        // Each column whose display position is up to and including the threshold
                        // is frozen, and columns can no longer be reordered. For example, a
                        // threshold of 2 freezes the columns shown at positions 0, 1 and 2.
                        loColumn.Frozen = loColumn.DisplayIndex <= _InmobilizarColumnasHasta;
                    }
                }

                // Columna de seleccion en el Mantegrid
                if (_MostrarColumnaSeleccion && !string.IsNullOrWhiteSpace(_CampoSeleccion))
                {

                    // In selection-column mode, a read-only grid is made editable again, but every
                    // column other than the selection field is locked, so only the ticks can
                    // change.
                    dataGridViewDades.Columns[_CampoSeleccion].HeaderText = " ";
                    if (dataGridViewDades.ReadOnly)
                    {
                        dataGridViewDades.ReadOnly = false;

                        /// Aqui dejamos de nuevo que el usuario no pueda editar ningun campo que no sea el de selección
                        foreach (DataGridViewColumn loColumn in this.dataGridViewDades.Columns)
                        {
                            loColumn.ReadOnly = !loColumn.Name.Equals(_CampoSeleccion);
                        }
                    }


                    if (_ValorSeleccionarTodosDefecto)
                        this.dataGridViewDades._ToggleSeleccionChecks(dataGridViewDades.Columns[_CampoSeleccion].Index);
                }

                if (_MostrarCheckTodos)
                {
                    if (_ValorSeleccionarTodosDefecto)
                    {
                        // Setting Checked in code does not raise the Click handler, so the handler
                        // is called directly to tick the rows.
                        chkSelTodos.Checked = _ValorSeleccionarTodosDefecto;
                        chkSelTodos_Click(chkSelTodos, EventArgs.Empty);
                    }
                }

                // Callers get their hook only after all grid setup, and before the window is
                // centred.
                Lanzar_Evento_AfterLoad();

                this.CenterToScreen();
            }
        }

        /// <summary>
        /// Reapplies the info strip's visibility now that the form is shown, and subscribes to the
        /// grid's selection-toggle notification.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            bool lbTxtInfo = !string.IsNullOrWhiteSpace(ewInfo.Text);
            ewPanelInfo.Visible = lbTxtInfo;

            this.dataGridViewDades._Event_ToggleSeleccionCheck += DataGridViewDades__Event_ToggleSeleccionCheck;

        }

        private void DataGridViewDades__Event_ToggleSeleccionCheck(bool tlEstado)
        {
        }

        /// <summary>
        /// Stores the DataRow behind the grid's current row, reached through its DataRowView, so
        /// the result does not depend on sorting or filtering. With no rows, _DataRowSelect is left
        /// as it was.
        /// </summary>
        private void SelRow()
        {
            if (dataGridViewDades != null)
            {
                if (dataGridViewDades.Rows.Count > 0)
                {
                    DataRowView drView = (dataGridViewDades.CurrentRow.DataBoundItem as DataRowView);
                    _DataRowSelect = drView.Row;
                }
            }
        }
        /// <summary>
        /// Applies only the dimensions set through _Width or _Height; any dimension left at 0 keeps
        /// its current value.
        /// </summary>
        private void Redimensionar_elementos()
        {
            if (_Width > 0) this.Width = _nWidth;
            if (_Height > 0) this.Height = _nHeight;
        }
        /// <summary>
        /// Only a column named EjecutarSql__ whose value type is named ewbutton gets a hand cursor
        /// and a tooltip. The tooltip depends on the same row's Instrucción cell. Any other column
        /// resets the cursor, while entering that column's header leaves it unchanged.
        /// </summary>
        private void dataGridViewDades_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            string temp = dataGridViewDades.Columns[e.ColumnIndex].Name;

            Type x = dataGridViewDades.Columns[e.ColumnIndex].ValueType;

            if (x != null && x.Name.ToString().ToLower() == "ewbutton" && temp == "EjecutarSql__")
            {
                if (e.RowIndex >= 0)
                {
                    string TxtSql = Convert.ToString(dataGridViewDades.Rows[e.RowIndex].Cells["Instrucción"].Value).ToLower().Trim();
                    bool SqlHttp = false;
                    if (TxtSql.Length >= 7 && TxtSql.Substring(0, 7) == "http://" || TxtSql.Length >= 8 && TxtSql.Substring(0, 8) == "https://")
                    {
                        SqlHttp = true;
                    }
                    dataGridViewDades.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Doble click aquí para " +
                        ((!SqlHttp) ? "ejecutar la instrucción SQL y ver los datos" : "mostrar página web");
                    dataGridViewDades.Cursor = Cursors.Hand;
                }
            }
            else
            {
                dataGridViewDades.Cursor = Cursors.Default;
            }
        }

        private void DataGridViewDades_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) on an IconoNombre column sort the grid. All other header and
            // row-header clicks stop here without raising _GridCellClickEvent.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                if (e.RowIndex == -1 && this._DataTable.Columns.Count > e.ColumnIndex)
                {
                    if (this._DataTable.Columns[e.ColumnIndex].ExtendedProperties.Contains("IconoNombre"))
                    {
                        ListSortDirection nDirection;
                        // The first click sorts ascending, and each later click on any icon column
                        // flips the shared direction.
                        if (_directionSortColIconoNombre == null) { nDirection = ListSortDirection.Ascending; } else { nDirection = _directionSortColIconoNombre == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending; }
                        _directionSortColIconoNombre = nDirection;

                        // The visible column holds images, so sorting uses its hidden ToSort
                        // clone, which still holds the icon names.
                        string lsColumnaNameOrder = _Grid.Columns[e.ColumnIndex].Name.Trim() + "ToSort";

                        dataGridViewDades.Sort(dataGridViewDades.Columns[lsColumnaNameOrder], nDirection);
                    }
                }

                return;
            }
            Lanzar_Evento_GridCellClick(e);
        }

        private void DataGridViewDades_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            Lanzar_Evento_GridCellDobleClick(e);
        }

        /// <summary>
        /// Sorting rebuilds the grid rows, so the image cells are refilled before listeners are
        /// told.
        /// </summary>
        private void DataGridViewDades_Sorted(object sender, EventArgs e)
        {
            revisarDatos();
            Lanzar_Evento_Sorted(e);
        }

        private void _PanelFiltrosColumnas__AplicarFiltrosRealizado(List<DataGridViewRow> lstDataGridViewRows)
        {
            revisarDatos();
        }

        /// <summary>
        /// Refills the image cells of Boton/Imagen and IconoNombre columns. Each value is read from
        /// the DataRow behind each grid row rather than from _DataTable by position, so the images
        /// follow their rows after a sort or filter.
        /// </summary>
        private void revisarDatos()
        {
            for (int i = 0; i < dataGridViewDades.ColumnCount; i++)
            {
                if (!(dataGridViewDades.Columns[i].Tag is string && System.Convert.ToString(dataGridViewDades.Columns[i].Tag) == "ToSortColButton"))
                {
                    // Only columns that line up with _DataTable are checked, including the unbound
                    // image columns put in place during load.
                    if (i < _DataTable.Columns.Count)
                    {
                        if (_DataTable.Columns[i].ExtendedProperties.Contains("Boton")
                            && _DataTable.Columns[i].ExtendedProperties.Contains("Imagen")
                            && dataGridViewDades.Columns[i] != null
                           )
                        {

                            for (int y = 0; y <= dataGridViewDades.Rows.Count - 1; y++)
                            {
                                // The value is read from the DataRow bound to grid row y, which
                                // stays right after sorting.
                                DataRow loRowDatos = ((DataRowView)dataGridViewDades.Rows[y].DataBoundItem).Row;
                                if (loRowDatos[i] != null && loRowDatos[i] is Bitmap)
                                {
                                    ((DataGridViewImageCell)dataGridViewDades.Rows[y].Cells[i]).Value = (Image)loRowDatos[i];
                                }
                                else
                                {
                                    ((DataGridViewImageCell)dataGridViewDades.Rows[y].Cells[i]).Value = (Image)_DataTable.Columns[i].ExtendedProperties["Imagen"];
                                }
                            }
                        }

                        if (_DataTable.Columns[i].ExtendedProperties.Contains("IconoNombre")
                            && dataGridViewDades.Columns[i] != null
                           )
                        {
                            // The column is already the image column put in place during load,
                            // so only its icons are filled in again.
                            for (int y = 0; y <= dataGridViewDades.Rows.Count - 1; y++)
                            {
                                // The DataRowView indexer at i reads the table column in that
                                // position, which matches the grid column by the same index.
                                string lsIconoName = System.Convert.ToString(((DataRowView)dataGridViewDades.Rows[y].DataBoundItem)[i]);
                                DataGridViewImageCell loCell = (DataGridViewImageCell)dataGridViewDades.Rows[y].Cells[i];
                                switch (lsIconoName)
                                {
                                    case "ok":
                                        loCell.Value = brinoria.images.Properties.Resources.mant_accept_16;
                                        break;
                                    case "warning":
                                    case "alert":
                                        loCell.Value = brinoria.images.Properties.Resources.warning_16;
                                        break;
                                    case "error":
                                        loCell.Value = brinoria.images.Properties.Resources.mant_delete_16;
                                        break;
                                    default:
                                    case "info":
                                        loCell.Value = brinoria.images.Properties.Resources.info_16;
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enter in the grid runs the same check and row capture as the accept button. If the check
        /// passes, it sets DialogResult to OK and hides the form. Unlike the button, it does not
        /// raise _ProcesoAdicionalAceptarEvent.
        /// </summary>
        private void DataGridViewDades_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode) == Keys.Return)
            {
                _Aceptar();
                if (_Validado)
                {
                    DialogResult = DialogResult.OK;
                    this.Hide();
                }
            }
        }

        /// <summary>
        /// The process event is raised even when _Aceptar failed its check, in which case
        /// FormClosing then keeps the form open.
        /// </summary>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            _Aceptar();
            Lanzar_Evento_ProcesoAdicionalAceptar(e);
        }

        protected void _Aceptar()
        {
            // The check runs only with a table, a positive minimum and an existing selection
            // field. Otherwise _Validado keeps whatever value it already had.
            if (_DataTable != null && _FilasMinimasSeleccionadas > 0 && _DataTable.Columns.Contains(_CampoSeleccion))
            {
                _Validado = true;
                // Counts rows whose selection field converts to true; a DBNull in that field
                // counts as not selected.
                int nDSelect = _DataTable.AsEnumerable().Where(ldRows => !ldRows.IsNull(_CampoSeleccion) && Convert.ToBoolean(ldRows[_CampoSeleccion])).Count();
                // For example, with a minimum of 2 and one ticked row, the message reads as the
                // format with 2 and the close is blocked.
                if (nDSelect < _FilasMinimasSeleccionadas)
                {
                    this._MessageBox(string.Format(_MensajeValidacion, _FilasMinimasSeleccionadas), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    _Validado = false;
                }
            }

            // The current row is captured whether or not the check passed.
            SelRow();
        }

        /// <summary>
        /// Cancelling clears any block from a failed check and any stored row, so the caller sees
        /// no selection.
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
        /// Writes the checkbox state into every row's selection field, then repaints the grid to
        /// show the new ticks. It does nothing without a table or without that field.
        /// </summary>
        private void chkSelTodos_Click(object sender, EventArgs e)
        {
            if (_DataTable == null) return;
            if (!_DataTable.Columns.Contains(_CampoSeleccion)) return;

            foreach (DataRow ldRows in _DataTable.Rows)
                ldRows[_CampoSeleccion] = chkSelTodos.Checked;

            dataGridViewDades.Refresh();
        }

        /// <summary>
        /// Keeps the form open while the last acceptance check has failed.
        /// </summary>
        private void Seleccionar_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_Validado) e.Cancel = true;
        }

        /// <summary>
        /// Runs before the grid prints or exports. It reshapes the table so it matches what the
        /// grid shows, then returns true.
        /// </summary>
        private bool DataGridViewDades__BeforePrint(ref DataTable toDt, Report.ReportAction toAction)
        {
            List<DataColumn> loClonarDataView = new List<DataColumn>();
            if (toDt != null)
            {
                foreach (DataColumn loColumn in toDt.Columns)
                {
                    // && binds before ||, so a column is dropped when it has Boton, has Imagen,
                    // has a NoVisible that converts to true, or when its lowercased name equals
                    // _CampoSeleccion.
                    if (loColumn.ExtendedProperties.Contains("Boton") ||
                         loColumn.ExtendedProperties.Contains("Imagen") ||
                         (loColumn.ExtendedProperties.Contains("NoVisible") &&
                          Convert.ToBoolean(loColumn.ExtendedProperties["NoVisible"])
                          ||
                          (!string.IsNullOrEmpty(_CampoSeleccion) && loColumn.ColumnName.ToLower() == _CampoSeleccion)
                          ))
                    {
                        loClonarDataView.Add(loColumn);
                    }

                    // The internal _bold column is exported under the name bold.
                    if (loColumn.ColumnName == "_bold")
                        loColumn.ColumnName = "bold";
                }

                // Each grid header text becomes the matching column's caption, and any grid
                // display format is passed along as a Mascara property.
                foreach (DataGridViewColumn loGridCol in dataGridViewDades.Columns)
                {
                    if (toDt.Columns.Contains(loGridCol.Name))
                        toDt.Columns[loGridCol.Name].Caption = loGridCol.HeaderText;

                    if (!string.IsNullOrWhiteSpace(loGridCol.DefaultCellStyle.Format))
                        toDt.Columns[loGridCol.Name].ExtendedProperties.Add("Mascara", loGridCol.DefaultCellStyle.Format);
                }

                // Columns are removed only after the loops, because changing a collection while
                // enumerating it throws.
                foreach (DataColumn loColumn in loClonarDataView)
                {
                    toDt.Columns.Remove(loColumn);
                }
            }
            return true;
        }

        /// <summary>
        /// Prints the grid under _Report, or under the value returned by _ObtenerText when _Report
        /// is blank.
        /// </summary>
        private void ewbutton1_Click(object sender, EventArgs e)
        {
            string lsReport = string.IsNullOrWhiteSpace(_Report) ? _ObtenerText() : _Report;
            dataGridViewDades._ShowPrint(lsReport);
        }

        /// <summary>
        /// Shows or hides the busy indicator; it does nothing once the indicator is null.
        /// </summary>
        private void GifProceso(bool tlMostrar = true)
        {
            if (gifProceso == null) { return; }
            gifProceso.Visible = tlMostrar;
        }

        /// <summary>
        /// Detaches the grid and form handlers once the form has closed.
        /// </summary>
        private void Seleccionar_FormClosed(object sender, FormClosedEventArgs e)
        {
            DestructorPrivado();
        }

        /// <summary>
        /// Disposes the designer container, then lets the base dispose the form.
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
        /// Container for designer components, disposed in Dispose; the binding source is created
        /// inside it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ewgrid dataGridViewDades;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewpanel ewPanelInfo;
        private ewlabel ewInfo;
        private ewcheckbox chkSelTodos;
        private ewpanel ewpanel1;
        private ewFlowLayoutPanel ewFlowLayoutPanel1;
        private ewpanel ewpanel2;
        private ewbutton ewImprimir;
        protected ewpicturebox gifProceso;

        /// <summary>
        /// Lays the form out as a single-column table with three rows: the info panel at its
        /// natural height, the grid taking the rest, and a 50-pixel bar. The bar holds the print
        /// button, the select-all checkbox and the busy indicator. It also positions the inherited
        /// buttons and wires the click, key, load and closing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
             System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Seleccionar));
             System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
             this.bindingSourceGrid = new System.Windows.Forms.BindingSource(this.components);
             this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
             this.dataGridViewDades = new brinoria.objetos.ewgrid();
             this.ewPanelInfo = new ewpanel();
             this.ewInfo = new ewlabel();
             this.ewpanel1 = new ewpanel();
             this.gifProceso = new brinoria.objetos.ewpicturebox();
             this.ewFlowLayoutPanel1 = new ewFlowLayoutPanel();
             this.ewImprimir = new brinoria.objetos.ewbutton();
             this.ewpanel2 = new brinoria.objetos.ewpanel();
             this.chkSelTodos = new brinoria.objetos.ewcheckbox();
             ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.bindingSourceGrid)).BeginInit();
             this.ewtablelayoutpanel1.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDades)).BeginInit();
             this.ewPanelInfo.SuspendLayout();
             this.ewpanel1.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.gifProceso)).BeginInit();
             this.ewFlowLayoutPanel1.SuspendLayout();
             this.ewpanel2.SuspendLayout();
             this.SuspendLayout();
             // BtDocCancelar1
             this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
             this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
             this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
             this.btDocCancelar1.Location = new System.Drawing.Point(516, 349);
             this.btDocCancelar1.TabIndex = 2;
             this.btDocCancelar1.Click += new System.EventHandler(this.BtDocCancelar1_Click);
             // BtSalir1
             this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
             this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
             this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
             this.btSalir1.Location = new System.Drawing.Point(182, 220);
             this.btSalir1.Size = new System.Drawing.Size(99, 44);
             this.btSalir1.Click += new System.EventHandler(this.BtSalir1_Click);
             // BtDocAceptar1
             this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
             this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
             this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
             this.btDocAceptar1.Location = new System.Drawing.Point(395, 349);
             this.btDocAceptar1.TabIndex = 1;
             this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
             // ewtablelayoutpanel1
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
             this.ewtablelayoutpanel1.Size = new System.Drawing.Size(639, 396);
             this.ewtablelayoutpanel1.TabIndex = 7;
             // dataGridViewDades
             this.dataGridViewDades._BackgroundColor = System.Drawing.SystemColors.Window;
             this.dataGridViewDades._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
             this.dataGridViewDades._DescripcionOpcional = null;
             this.dataGridViewDades._EditMode = false;
             this.dataGridViewDades._EsOpcionalConfigUser = false;
             this.dataGridViewDades._PermitirConfigUser = false;
             this.dataGridViewDades._UsuarioPermiteConfigUser = false;
             this.dataGridViewDades.AllowUserToAddRows = false;
             this.dataGridViewDades.AllowUserToDeleteRows = false;
             this.dataGridViewDades.AllowUserToOrderColumns = true;
             this.dataGridViewDades.AllowUserToResizeRows = false;
             this.dataGridViewDades.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                         | System.Windows.Forms.AnchorStyles.Left)
                         | System.Windows.Forms.AnchorStyles.Right)));
             this.dataGridViewDades.BackgroundColor = System.Drawing.SystemColors.Window;
             this.dataGridViewDades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
             dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
             dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
             dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 8.25F);
             dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
             dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
             dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
             dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
             this.dataGridViewDades.DefaultCellStyle = dataGridViewCellStyle4;
             this.dataGridViewDades.EnableHeadersVisualStyles = false;
             this.dataGridViewDades.Font = new System.Drawing.Font("Arial", 9.5F);
             this.dataGridViewDades.Location = new System.Drawing.Point(4, 48);
             this.dataGridViewDades.Margin = new System.Windows.Forms.Padding(4);
             this.dataGridViewDades.MultiSelect = false;
             this.dataGridViewDades.Name = "dataGridViewDades";
             this.dataGridViewDades.RowHeadersVisible = false;
             this.dataGridViewDades.RowTemplate.Height = 24;
             this.dataGridViewDades.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
             this.dataGridViewDades.Size = new System.Drawing.Size(631, 294);
             this.dataGridViewDades.TabIndex = 0;
             this.dataGridViewDades.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGridViewDades_KeyDown);
             // ewPanelInfo
             this.ewPanelInfo.Controls.Add(this.ewInfo);
             this.ewPanelInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
             this.ewPanelInfo.Location = new System.Drawing.Point(0, 0);
             this.ewPanelInfo.Margin = new System.Windows.Forms.Padding(0);
             this.ewPanelInfo.Name = "ewPanelInfo";
             this.ewPanelInfo.Size = new System.Drawing.Size(638, 44);
             this.ewPanelInfo.TabIndex = 1;
             this.ewPanelInfo.Visible = false;
             // ewInfo
             this.ewInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
             this.ewInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                         | System.Windows.Forms.AnchorStyles.Left)
                         | System.Windows.Forms.AnchorStyles.Right)));
             this.ewInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
             this.ewInfo.Location = new System.Drawing.Point(7, 14);
             this.ewInfo.Name = "ewInfo";
             this.ewInfo.Size = new System.Drawing.Size(624, 19);
             this.ewInfo.TabIndex = 0;
             // ewpanel1
             this.ewpanel1.Controls.Add(this.gifProceso);
             this.ewpanel1.Controls.Add(this.ewFlowLayoutPanel1);
             this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
             this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
             this.ewpanel1.Location = new System.Drawing.Point(3, 349);
             this.ewpanel1.Name = "ewpanel1";
             this.ewpanel1.Size = new System.Drawing.Size(633, 44);
             this.ewpanel1.TabIndex = 5;
             // gifProceso
             this.gifProceso.Font = new System.Drawing.Font("Arial", 9.5F);
             this.gifProceso.Location = new System.Drawing.Point(349, 7);
             this.gifProceso.Name = "gifProceso";
             this.gifProceso.Size = new System.Drawing.Size(40, 33);
             this.gifProceso.TabIndex = 8;
             this.gifProceso.TabStop = false;
             // ewFlowLayoutPanel1
             this.ewFlowLayoutPanel1.Controls.Add(this.ewImprimir);
             this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel2);
             this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
             this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
             this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
             this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(347, 44);
             this.ewFlowLayoutPanel1.TabIndex = 7;
             // ewImprimir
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
             // ewpanel2
             this.ewpanel2.Controls.Add(this.chkSelTodos);
             this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
             this.ewpanel2.Location = new System.Drawing.Point(120, 0);
             this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
             this.ewpanel2.Name = "ewpanel2";
             this.ewpanel2.Size = new System.Drawing.Size(221, 44);
             this.ewpanel2.TabIndex = 7;
             // chkSelTodos
             this.chkSelTodos._DescripcionError = "";
             this.chkSelTodos._DescripcionOpcional = null;
             this.chkSelTodos._EditMode = false;
             this.chkSelTodos._EsOpcionalConfigUser = false;
             this.chkSelTodos._GuardarEnSettings = false;
             this.chkSelTodos._OpcionConfiguracion = "";
             this.chkSelTodos._PermitirConfigUser = true;
             this.chkSelTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
             this.chkSelTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
             this.chkSelTodos._UsuarioPermiteConfigUser = false;
             this.chkSelTodos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
             this.chkSelTodos.AutoSize = true;
             this.chkSelTodos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
             this.chkSelTodos.Location = new System.Drawing.Point(7, 12);
             this.chkSelTodos.Name = "chkSelTodos";
             this.chkSelTodos.Size = new System.Drawing.Size(208, 21);
             this.chkSelTodos.TabIndex = 5;
             this.chkSelTodos.Text = "Seleccionar todos los registros";
             this.chkSelTodos.UseVisualStyleBackColor = true;
             this.chkSelTodos.Visible = false;
             this.chkSelTodos.Click += new System.EventHandler(this.chkSelTodos_Click);
            //
            // Seleccionar
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(639, 396);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(450, 300);
            this.Name = "Seleccionar";
            this.Text = "Seleccionar";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Seleccionar_FormClosing);
            this.Load += new System.EventHandler(this.Seleccionar_Load);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceGrid)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDades)).EndInit();
            this.ewPanelInfo.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gifProceso)).EndInit();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
