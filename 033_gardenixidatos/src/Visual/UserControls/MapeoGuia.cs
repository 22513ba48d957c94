/*
 * Edits how the columns of a CSV or Excel import file map to the fields of the template held in
 * _PlantillaDatos, whose _Lineas list has one line per file column. Setting _PlantillaDatos runs
 * _Binding, which rebuilds the columns of the mapping grid and of the automatic-values grid and
 * binds both to a fresh list made from _Lineas. When a sample file is named, it also loads that
 * file into the sample grid and colours each column by whether it is mapped. Cell events of the
 * mapping grid open lookup browsers that write the chosen field, detailed field or default value
 * back into the matching line, keep per-column read-only flags in step with that line's flags, and
 * highlight the matching sample column. Row i of either grid is _Lineas[i], so every add or remove
 * on _Lineas is followed by a new DataSource, and two buttons write an empty header file from the
 * titles or open the import form to validate the sample.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using gardenix.idatos.Negocio.Clases;
using gardenix.idatos.Negocio.Interficies;
using gardenix.idatos.Negocio.Mantes;
using gardenix.idatos.Visual.Forms;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;

namespace gardenix.idatos.Visual.UserControls
{
    /// <summary>
    /// Control de como mapear el CSV a una plantilla IDatos
    /// </summary>
    public partial class MapeoGuia : UserControl
    {
        #region Atributos y eventos

        /// <summary>
        /// Backing field for _PlantillaDatos; it stays null until the getter first reads it or the
        /// setter assigns it.
        /// </summary>
        private plinter_c _oPlantillaDatos;

        /// <summary>
        /// Evento para los cambios de tipo de pantilla
        /// </summary>
        public event EventoTipoPlantillaHandler TipoPlantilla;

        /// <summary>
        /// Signature of TipoPlantilla; the handlers in this control always raise it with this
        /// control as sender and null as the event arguments.
        /// </summary>
        public delegate void EventoTipoPlantillaHandler(object sender, EventArgs e);

        /// <summary>
        /// Propiedad pública del userControl
        /// </summary>
        public plinter_c _PlantillaDatos
        {
            // Never returns null: a missing template is replaced by an empty plinter_c, so the
            // many handlers that read _PlantillaDatos do not need their own null check on the
            // template itself.
            get
            {
                if (_oPlantillaDatos == null)
                {
                    _oPlantillaDatos = new plinter_c();
                }
                return _oPlantillaDatos;
            }
            set
            {
                _oPlantillaDatos = value;
                // _Binding runs before the flag is set again, so after _GuardarRegistro has
                // cleared lbRecargarGrid the next assignment stores the template without
                // rebuilding the grids and only re-arms the flag for the assignment after it.
                _Binding();

                lbRecargarGrid = true;
            }
        }

        /// <summary>
        /// Rebuilt by FicheroMuestra and filled by CargarDatos; entry i describes column i of the
        /// sample grid, and an idCampo of 0 marks a sample column with no destination field.
        /// </summary>
        public List<CargarDatos.stInfoFields> InfoFields;

        #endregion

        #region Constructor

        /// <summary>
        /// Mapeo Guia
        /// </summary>
        public MapeoGuia()
        {
            // InitializeComponent must run first because every handler below is attached to
            // controls it creates.
            InitializeComponent();
            ewbtnGenerar.Click += EwbtnGenerar_Click;
            ewbtnValidar.Click += EwbtnValidar_Click;
            // Mantegrid raises these when the user adds, inserts or deletes rows; the handlers
            // change _Lineas themselves and rebind, because the grid is bound to a list copy and
            // never edits _Lineas directly.
            mtgColumnas._DataSource_Row_New_Event += MtgColumnas__DataSource_Row_New_Event;
            mtgColumnas._DataSource_Row_Delete_Event += MtgColumnas__DataSource_Row_Delete_Event;
            mtgColumnas._Row_New_After += MtgColumnas__Row_New_After;
            mtgColumnas._RowPrePaint += MtgColumnas__RowPrePaint;
            // Selection, click, enter, value-change and content-click handlers below all index
            // _Lineas by the grid row index.
            mtgColumnas._Grid.SelectionChanged += _Grid_SelectionChanged;
            mtgColumnas._Grid.CellClick += _Grid_CellClick;
            mtgColumnas._Grid.CellEnter += _Grid_CellEnter;
            mtgColumnas._Grid.CellValueChanged += _Grid_CellValueChanged;
            mtgColumnas._Grid.CellContentClick += _Grid_CellContentClick;
            mtgColumnas._Grid.CurrentCellDirtyStateChanged += _Grid_CurrentCellDirtyStateChanged;
            mtgColumnas._Grid.DataError += _Grid_DataError;
            mtgColumnas._Grid.KeyDown += _Grid_KeyDown;
            // The two pre-paint handlers split the lines between grids: mapping rows marked _Auto
            // are hidden, and automatic-grid rows not marked _Auto are hidden.
            ewgridMuestra.RowPrePaint += EwgridMuestra_RowPrePaint;
            ewgridAutomaticos.RowPrePaint += EwgridAutomaticos_RowPrePaint;
            ewgridAutomaticos.SelectionChanged += EwgridAutomaticos_SelectionChanged;

            // Makes the whole control repaint on every resize, which goes with the re-layering
            // done in MapeoGuia_Resize.
            ResizeRedraw = true;
        }

        /// <summary>
        /// F4 or the numeric-keypad plus key on a text column or on its lookup column opens that
        /// column's browser, the keyboard route to what _Grid_CellContentClick does for a click on
        /// the lookup image. The lookup column's ReadOnly flag, kept by _Grid_CellEnter from the
        /// current line's flags, decides whether the browser may open.
        /// </summary>
        void _Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || e.KeyCode == Keys.Add)
            {
                if ((mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampo.ToString()] != null && mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampo.ToString()].Index == mtgColumnas._CurrentCel.ColumnIndex) ||
                    (mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampoLupa.ToString()] != null && mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampoLupa.ToString()].Index == mtgColumnas._CurrentCel.ColumnIndex))
                {
                    if (mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampoLupa.ToString()].ReadOnly == false)
                    {
                        mostrarBrowserDestino();
                    }
                }
                if ((mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1.ToString()] != null && mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1.ToString()].Index == mtgColumnas._CurrentCel.ColumnIndex) ||
                    (mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1Lupa.ToString()] != null && mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1Lupa.ToString()].Index == mtgColumnas._CurrentCel.ColumnIndex))
                {
                    if (mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1Lupa.ToString()].ReadOnly == false)
                    {
                        mostrarBrowserDetallado();
                    }
                }
                if ((mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombre.ToString()] != null && mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombre.ToString()].Index == mtgColumnas._CurrentCel.ColumnIndex) ||
                    (mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombreLupa.ToString()] != null && mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombreLupa.ToString()].Index == mtgColumnas._CurrentCel.ColumnIndex))
                {
                    if (mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombreLupa.ToString()].ReadOnly == false)
                    {
                        mostrarBrowserValor();
                    }
                }
            }
        }

        #endregion

        #region Propiedades de Controles Públicas
        /// <summary>
        /// Three checks run in order: a sample file must be named, the template must have lines
        /// that are already stored, and it must not be in the new or editing state. Each failure
        /// shows an error and stops; only then is frmImportacionDatos opened modally with the
        /// template and true.
        /// </summary>
        private void EwbtnValidar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_PlantillaDatos._Muestra))
            {
                FUNCTIONS._MessageBox("Para poder validar el fichero de muestra debe tener un fichero de muestra.",
                                      "Aviso configuración CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // GuardadoPlinterD is reached only when lines exist, because the empty-list test
            // short-circuits the condition.
            if (_PlantillaDatos._Lineas.Count == 0 || !_PlantillaDatos.GuardadoPlinterD())
            {
                FUNCTIONS._MessageBox("Para poder validar el fichero de muestra acepte previamente el alta de la guía.",
                    "Aviso configuración CSV-EXCEL", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            if (_PlantillaDatos._Estado == ewMante._EstadosMantenimiento.EditandoRegistro ||
                _PlantillaDatos._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                FUNCTIONS._MessageBox("Para poder validar el fichero de muestra acepte previamente el alta de la guía.",
                    "Aviso configuración CSV-EXCEL", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            var frmValidar = new frmImportacionDatos(_PlantillaDatos, true);
            frmValidar.ShowDialog();
        }

        /// <summary>
        /// Runs only outside the designer and while lbRecargarGrid is true. It resets the sample
        /// highlight, recreates the mapping columns, makes sure _Lineas exists and binds it. It
        /// then fills the info images, reloads the sample when a sample name and lines both exist,
        /// and finally rebuilds and binds the automatic grid.
        /// </summary>
        public void _Binding()
        {
            if (!DesignMode && lbRecargarGrid)
            {
                // Set to -1 so EwgridMuestra_RowPrePaint records the sample grid's normal back
                // colour again, instead of highlighting a column left over from the previous
                // template.
                nColumnSelec = -1;
                configurarGrid();
                // The binding below and every handler read _Lineas, so an empty list is created
                // for a template that has none.
                if (_PlantillaDatos._Lineas == null)
                {
                    _PlantillaDatos._Lineas = new BindingList<ILineaPlinterD>();
                }
                // ToList gives the grid its own list, so later adds and removes on _Lineas stay
                // invisible until DataSource is set again; that is why the line handlers rebind
                // after each change.
                mtgColumnas._Grid.DataSource = _PlantillaDatos._Lineas.ToList();
                foreach (DataGridViewColumn column in mtgColumnas._Grid.Columns)
                {
                    // Column names come from ColumnasGuia and double as bound property names, so
                    // each enum name must match a property of the line objects for its cells to
                    // show data.
                    column.DataPropertyName = column.Name;
                    if (column.DataPropertyName == ColumnasGuia._Titulo.ToString())
                    {
                        column.ReadOnly = false;
                        // Once a sample file is named the titles are fixed, in line with the add,
                        // insert and delete handlers, which refuse to change lines while a sample
                        // exists; without a sample the title stays editable.
                        if (!string.IsNullOrWhiteSpace(_PlantillaDatos._Muestra))
                        {
                            column.ReadOnly = true;
                        }
                    }
                }
                mtgColumnas._MostrarBrowMante = true;
                // Must run after DataSource is set, because it walks the rows that the binding has
                // just created.
                _RevisarDatos();

                ewgridMuestra.Refresh();
                ewgridMuestra.DataSource = @"";
                configurarGrid_Muestra();

                // The sample is read only when there are lines to map it to; with no lines the
                // sample grid is left empty.
                if (!string.IsNullOrWhiteSpace(_PlantillaDatos._Muestra) && _PlantillaDatos._Lineas.Count > 0)
                {
                    FicheroMuestra();
                }

                configurarGrid_Automaticos();
                // The automatic grid binds to another copy of the same lines in the same order,
                // and its pre-paint handler hides every non-automatic row.
                ewgridAutomaticos.DataSource = _PlantillaDatos._Lineas.ToList();
                foreach (DataGridViewColumn column in ewgridAutomaticos.Columns)
                {
                    column.DataPropertyName = column.Name;
                }
            }
        }

        /// <summary>
        /// Public rebind of both grids to the current _Lineas that keeps the existing columns. The
        /// sample grid is cleared only when no lines remain; otherwise its loaded data stays, and
        /// the title rule and the info images are reapplied to the new rows.
        /// </summary>
        public void RefrescoGrid()
        {
            mtgColumnas._Grid.DataSource = _PlantillaDatos._Lineas.ToList();
            ewgridAutomaticos.DataSource = _PlantillaDatos._Lineas.ToList();
            if (_PlantillaDatos._Lineas.Count == 0)
            {
                ewgridMuestra.DataSource = @"";
            }
            foreach (DataGridViewColumn column in mtgColumnas._Grid.Columns)
            {
                column.DataPropertyName = column.Name;
                if (column.DataPropertyName == ColumnasGuia._Titulo.ToString())
                {
                    column.ReadOnly = false;
                    if (!string.IsNullOrWhiteSpace(_PlantillaDatos._Muestra))
                    {
                        column.ReadOnly = true;
                    }
                }
            }
            mtgColumnas._Grid.Refresh();
            _RevisarDatos();
            mtgColumnas._Grid.Refresh();
            _RevisarDatos();
            ewgridAutomaticos.Refresh();
        }

        /// <summary>
        /// Works like _Binding but without the DesignMode and lbRecargarGrid guard and without
        /// loading the sample file: columns are recreated, both grids are rebound and the sample
        /// grid is emptied. configurarGrid creates the title column as editable, so it only needs
        /// to be set read-only when a sample is named.
        /// </summary>
        public void TipoGuia()
        {
            configurarGrid();
            if (_PlantillaDatos._Lineas == null)
            {
                _PlantillaDatos._Lineas = new BindingList<ILineaPlinterD>();
            }
            mtgColumnas._Grid.DataSource = _PlantillaDatos._Lineas.ToList();
            foreach (DataGridViewColumn column in mtgColumnas._Grid.Columns)
            {
                column.DataPropertyName = column.Name;
                if (!string.IsNullOrWhiteSpace(_PlantillaDatos._Muestra))
                {
                    if (column.DataPropertyName == ColumnasGuia._Titulo.ToString())
                    {
                        column.ReadOnly = true;
                    }
                }
            }
            _RevisarDatos();

            ewgridMuestra.Refresh();
            ewgridMuestra.DataSource = @"";
            configurarGrid_Muestra();

            configurarGrid_Automaticos();
            ewgridAutomaticos.DataSource = _PlantillaDatos._Lineas.ToList();
            foreach (DataGridViewColumn column in ewgridAutomaticos.Columns)
            {
                column.DataPropertyName = column.Name;
            }
        }

        /// <summary>
        /// Clears all sample state shared with CargarDatos before loading: InfoFields,
        /// _lisLineasGrid, dtGrid, dtCSV and dtCSVLines. An early return therefore leaves an empty
        /// sample grid rather than stale data. Stored templates read the sample kept under the
        /// server folder and use the saved field info, while a template being created reads
        /// _FicheroOrigen directly.
        /// </summary>
        public void FicheroMuestra()
        {
            _lisLineasGrid.Clear();
            ewgridMuestra.DataSource = @"";
            dtGrid.Reset();
            InfoFields = new List<CargarDatos.stInfoFields>();
            dtCSVLines = new DataTable();
            dtCSV = new DataTable();
            // There is nothing to read when neither a sample name nor an origin file is set.
            if (string.IsNullOrEmpty(_PlantillaDatos._Muestra) && string.IsNullOrEmpty(_PlantillaDatos._FicheroOrigen))
            {
                return;
            }
            var tcarFichero = "";
            // A stored template keeps its sample in a Ficheromuestra folder for that company group
            // and trimmed template code, under the server root read from the wc_iniservidor
            // variable; the folder is created on demand.
            if (_PlantillaDatos._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                string tcPath = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), @"MODULOS\IDATOS\GUIAS\" +GrupoEmpresa._CodigoGrupoActual()+@"\" + _PlantillaDatos._Codigo.Trim() + @"\Ficheromuestra\");
                // Si no existe el directorio se crea
                if (!Directory.Exists(tcPath))
                {
                    Directory.CreateDirectory(tcPath);
                }
                // A missing stored copy is filled from the origin file, with overwrite allowed.
                if (!File.Exists(Path.Combine(tcPath, _PlantillaDatos._Muestra)))
                {
                    File.Copy(_PlantillaDatos._FicheroOrigen, tcPath + @"\" + _PlantillaDatos._Muestra, true);
                }
                else
                {
                    tcarFichero = Path.Combine(tcPath, _PlantillaDatos._Muestra);
                }
            }
            else
            {
                tcarFichero = _PlantillaDatos._FicheroOrigen;
            }    
            // An empty path ends the method with the sample grid left cleared.
            if (string.IsNullOrEmpty(tcarFichero))
            {
                return;
            }

            // For stored templates CargarDatos first reads the saved mapping into InfoFields,
            // _lisLineasGrid and dtGrid, and the leerFichero overload below uses these to shape
            // the sample table.
            if (_PlantillaDatos._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                CargarDatos tcgCargaDatos = new CargarDatos();
                tcgCargaDatos.revisarCamposAmpliablesGuia(_PlantillaDatos._Codigo.Trim());
                tcgCargaDatos.instanciarPlinter_d(_PlantillaDatos._Codigo.Trim());
                tcgCargaDatos.cargarPlantilla(InfoFields, _lisLineasGrid, dtGrid, _PlantillaDatos._Codigo.Trim());
            }

            
            CargarDatos tccCargaDatos = new CargarDatos();
            // The two leerFichero overloads differ in where the column layout comes from: the
            // saved code and InfoFields for a stored template, the in-memory template for a new
            // one. Both also fill dtCSVLines by reference.
            if (_PlantillaDatos._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                dtCSV = tccCargaDatos.leerFichero(tcarFichero, dtGrid, _PlantillaDatos._Codigo, InfoFields, ref dtCSVLines);
            }
            else
            {
                dtCSV = tccCargaDatos.leerFichero(tcarFichero, dtGrid, ref dtCSVLines, _PlantillaDatos);
            }

            if (dtCSV.Rows.Count > 0)
            {
                ewgridMuestra.DataSource = dtCSV;
                if (_PlantillaDatos._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    // Colours each sample column by the field info at the same index: a mapped
                    // column gets the first colour, and a column whose idCampo is 0 gets the
                    // second. Because it indexes InfoFields by grid column, it expects at least as
                    // many InfoFields entries as sample columns.
                    for (int i = 0; i < ewgridMuestra.Columns.Count; i++)
                    {
                        var infofield = InfoFields[i];
                        ewgridMuestra.Columns[i].DefaultCellStyle.ForeColor = Color.FromArgb(0, 138, 33);
                        if (infofield.idCampo == 0)
                        {
                            ewgridMuestra.Columns[i].DefaultCellStyle.ForeColor = Color.FromArgb(205, 56, 75);
                        }
                    }
                }
                // Sums the natural column widths; if they leave more than 30 pixels free, Fill
                // stretches them across the grid. For example, three 100-pixel columns total 300,
                // which is less than 957 in a 987-pixel grid.
                int c = 0;
                foreach (DataGridViewColumn item in ewgridMuestra.Columns)
                {
                    c += item.Width;
                }
                if (c < ewgridMuestra.Width - 30)
                {
                    ewgridMuestra.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                }
                // A template being created has no saved mapping yet, so every sample column is
                // drawn in the unmapped colour.
                if (_PlantillaDatos._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    for (int i = 0; i < ewgridMuestra.Columns.Count; i++)
                    {
                        ewgridMuestra.Columns[i].DefaultCellStyle.ForeColor = Color.FromArgb(205, 56, 75);
                    }
                }
            }
            // Switching back to None lets the user resize columns freely after any Fill stretching
            // above.
            ewgridMuestra.ScrollBars = ScrollBars.Both;
            ewgridMuestra.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
        }

        /// <summary>
        /// Only the two showing states make the mapping grid read-only; new, editing and any other
        /// state leave it editable. The automatic grid is read-only in every state.
        /// </summary>
        public void _BloquearControles()
        {
            bool lbBloquearControles = false;
            switch (_PlantillaDatos._Estado)
            {
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                case ewMante._EstadosMantenimiento.MostrandoRegistroSoloLectura:
                    lbBloquearControles = true;
                    break;
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    lbBloquearControles = false;
                    break;
                default:
                    lbBloquearControles = false;
                    break;
            }
            mtgColumnas._ReadOnly = lbBloquearControles;
            ewgridAutomaticos.ReadOnly = true;
        }

        /// <summary>
        /// Clears lbRecargarGrid so the next _PlantillaDatos assignment does not rebuild the grids;
        /// that same assignment sets the flag back to true.
        /// </summary>
        public void _GuardarRegistro()
        {
            lbRecargarGrid = false;
        }
        #endregion

        #region Métodos Privados

        /// <summary>
        /// Rebuilds the mapping grid's columns from scratch with AutoGenerateColumns off, so only
        /// these columns exist. The visible order is position, title, destination field and lookup,
        /// detailed field and lookup, default value and lookup, importable, info image and data
        /// type; hidden columns follow, carrying ids and flags for the handlers. Each Name is a
        /// ColumnasGuia name, which _Binding also uses as DataPropertyName.
        /// </summary>
        private void configurarGrid()
        {
            mtgColumnas._Grid.AutoGenerateColumns = false;
            mtgColumnas._Grid.Columns.Clear();
            mtgColumnas._Grid.AllowUserToResizeRows = false;
            var txtColumna = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._Columna.ToString(),
                HeaderText = @"Pos.",
                ValueType = typeof(string),
                SortMode = DataGridViewColumnSortMode.NotSortable,
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                Width = 40,
                ToolTipText = @"Posición",
            };
            mtgColumnas._Grid.Columns.Add(txtColumna);
            var txtTitulo = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._Titulo.ToString(),
                HeaderText = @"Título columna",
                ValueType = typeof(string),
                SortMode = DataGridViewColumnSortMode.NotSortable,
                Visible = true,
                _NoParar = false,
                ReadOnly = false,
                Width = 100,
                ToolTipText = @"Título columna",
            };
            mtgColumnas._Grid.Columns.Add(txtTitulo);
            var txtCampoDestino = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._NombreCampo.ToString(),
                HeaderText = @"Campo destino",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Width = 320,
                MaxInputLength = 100,
                ToolTipText = @"Campo destino",
            };
            mtgColumnas._Grid.Columns.Add(txtCampoDestino);
            // Each lookup image column sits right after its text column; a click, F4 or keypad
            // plus on it opens the browser, gated by its ReadOnly flag.
            _AddColumnButon(Resources.search_16, ColumnasGuia._NombreCampoLupa.ToString(), "Selección campo destino");

            var txtCampoDetalladoDestino = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._TablaNombre_D1.ToString(),
                HeaderText = @"Campo detallado destino",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Width = 320,
                MaxInputLength = 100,
                ToolTipText = @"Campo detallado destino",
            };
            mtgColumnas._Grid.Columns.Add(txtCampoDetalladoDestino);
            _AddColumnButon(Resources.search_16, ColumnasGuia._TablaNombre_D1Lupa.ToString(), "Selección campo detallado");
            var txtValDef = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._ValDefNombre.ToString(),
                HeaderText = @"Valor por defecto",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                Width = 150,
                MaxInputLength = 100,
                ToolTipText = @"Valor por defecto",
            };
            mtgColumnas._Grid.Columns.Add(txtValDef);
            _AddColumnButon(Resources.search_16, ColumnasGuia._ValDefNombreLupa.ToString(), "Selección valor por defecto");

            var chkImportable = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasGuia._Importable.ToString(),
                HeaderText = @"Imp.",
                ValueType = typeof(bool),
                Visible = true,
                _NoParar = true,
                ReadOnly = false,
                Width = 40,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter }
            };
            mtgColumnas._Grid.Columns.Add(chkImportable);
            // _RevisarDatos and MtgColumnas__RowPrePaint fill this image column from the hidden
            // _InfAdi flag. Its NullValue is cleared once all columns exist, so rows holding null
            // show no image instead of the grid's default placeholder.
            var imgInfoAdic = new ewDataGridViewImageColumn
            {
                Name = ColumnasGuia._InfAdi_Imagen.ToString(),
                HeaderText = @"Inf. Adi.",
                ValueType = typeof(ewbutton),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                ToolTipText = @"Información adicional",
                Resizable = DataGridViewTriState.False,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            mtgColumnas._Grid.Columns.Add(imgInfoAdic);
            var txtTipoDato = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._Tipo_Dato.ToString(),
                HeaderText = @"Tipo de dato",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                ToolTipText = @"Tipo de dato",
                Resizable = DataGridViewTriState.False,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            mtgColumnas._Grid.Columns.Add(txtTipoDato);
            // The hidden columns from here on are still bound, so the handlers can read Auto,
            // Detalle, InfAdi, IdCampo and IdCampo_D1 per row through the cells.
            var txtCodigo = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._Codigo.ToString(),
                HeaderText = @"Código",
                ValueType = typeof(string),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
            };
            mtgColumnas._Grid.Columns.Add(txtCodigo);
            var txtLinea = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._Linea.ToString(),
                HeaderText = @"Línea",
                ValueType = typeof(int),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
            };
            mtgColumnas._Grid.Columns.Add(txtLinea);
            var txtIdTabla = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._Idtabla.ToString(),
                HeaderText = @"Idtabla",
                ValueType = typeof(int),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
            };
            mtgColumnas._Grid.Columns.Add(txtIdTabla);
            var txtIdCampo = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._IdCampo.ToString(),
                HeaderText = @"Idcampo",
                ValueType = typeof(int),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,

            };
            mtgColumnas._Grid.Columns.Add(txtIdCampo);
            var chkAuto = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasGuia._Auto.ToString(),
                HeaderText = @"Auto",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight }
            };
            mtgColumnas._Grid.Columns.Add(chkAuto);
            var chkDetalle = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasGuia._Detalle.ToString(),
                HeaderText = @"Detalle",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight }
            };
            mtgColumnas._Grid.Columns.Add(chkDetalle);
            var txtIdCampo_d1 = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._IdCampo_D1.ToString(),
                HeaderText = @"Idcampo_D1",
                ValueType = typeof(int),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,

            };
            mtgColumnas._Grid.Columns.Add(txtIdCampo_d1);
            var txtValDf = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._ValDef.ToString(),
                HeaderText = @"Valor por defecto",
                ValueType = typeof(string),
                Visible = false,
                _NoParar = false,
                ReadOnly = true,
                ToolTipText = @"Valor por defecto",
            };
            mtgColumnas._Grid.Columns.Add(txtValDf);
            var chkInfoAdic = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasGuia._InfAdi.ToString(),
                HeaderText = @"HeaderText",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
                ToolTipText = @"Información adicional",
                Width = 10,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight }
            };
            mtgColumnas._Grid.Columns.Add(chkInfoAdic);
            ((DataGridViewImageColumn)mtgColumnas._Grid.Columns[ColumnasGuia._InfAdi_Imagen.ToString()]).DefaultCellStyle.NullValue = null;
        }

        /// <summary>
        /// Adds a 25-pixel image column that shows toImage in every row, used as a clickable lookup
        /// button; the handlers recognise it only by tcName.
        /// </summary>
        private void _AddColumnButon(Image toImage, string tcName, string tcTooltip = "")
        {
            var plnButton = new ewDataGridViewImageColumn
            {
                Image = toImage,
                HeaderText = @"",
                Name = tcName,
                ToolTipText = tcTooltip,
                _Filtrar = false,
                Width = 25,
                MinimumWidth = 25,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            };
            mtgColumnas._Grid.Columns.Add(plnButton);
        }

        /// <summary>
        /// Unlike the mapping grid, the sample grid generates its columns from whatever DataTable
        /// FicheroMuestra assigns, so their count and order follow the file's columns. It is
        /// read-only and allows selecting several single cells.
        /// </summary>
        private void configurarGrid_Muestra()
        {
            ewgridMuestra.Refresh();
            ewgridMuestra.AutoGenerateColumns = true;
            ewgridMuestra.AllowUserToDeleteRows = true;
            ewgridMuestra.BorderStyle = BorderStyle.Fixed3D;
            ewgridMuestra.AllowUserToResizeRows = false;
            ewgridMuestra.AllowUserToResizeColumns = true;
            ewgridMuestra.AllowUserToOrderColumns = false;
            ewgridMuestra.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            ewgridMuestra.ScrollBars = ScrollBars.Both;
            ewgridMuestra.SelectionMode = DataGridViewSelectionMode.CellSelect;
            ewgridMuestra.MultiSelect = true;
            ewgridMuestra.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            ewgridMuestra.ReadOnly = true;
        }
        /// <summary>
        /// Shows only destination field, detailed field, default value and description. The other
        /// columns are hidden but needed, because EwgridAutomaticos_RowPrePaint reads the _Auto
        /// cell and every column is bound by name in _Binding.
        /// </summary>
        private void configurarGrid_Automaticos()
        {
            ewgridAutomaticos.AutoGenerateColumns = false;
            ewgridAutomaticos.Columns.Clear();
            ewgridAutomaticos.AllowUserToResizeRows = false;
            var txtCampoDestino = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._NombreCampo.ToString(),
                HeaderText = @"Campo destino",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Width = 320,
                MaxInputLength = 100,
                ToolTipText = @"Campo destino",
            };
            ewgridAutomaticos.Columns.Add(txtCampoDestino);
            var txtCampoDetalladoDestino = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._TablaNombre_D1.ToString(),
                HeaderText = @"Campo detallado destino",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                Width = 320,
                MaxInputLength = 100,
                ToolTipText = @"Campo detallado destino",
            };
            ewgridAutomaticos.Columns.Add(txtCampoDetalladoDestino);
            var txtValDef = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._ValDefNombre.ToString(),
                HeaderText = @"Valor por defecto",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                Width = 150,
                MaxInputLength = 100,
                ToolTipText = @"Valor por defecto",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            };
            ewgridAutomaticos.Columns.Add(txtValDef);
            var txtDescripcion = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._Descripcion.ToString(),
                HeaderText = @"Descripción",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                Width = 300,
                ToolTipText = @"Descripción",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            ewgridAutomaticos.Columns.Add(txtDescripcion);
            var txtOrden = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._Columna.ToString(),
                HeaderText = @"Posición",
                ValueType = typeof(string),
                SortMode = DataGridViewColumnSortMode.NotSortable,
                Visible = false,
                _NoParar = false,
                ReadOnly = true,
                Width = 65,
                ToolTipText = @"Posición",
            };
            ewgridAutomaticos.Columns.Add(txtOrden);
            var txtTitulo = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._Titulo.ToString(),
                HeaderText = @"Título columna",
                ValueType = typeof(string),
                SortMode = DataGridViewColumnSortMode.NotSortable,
                Visible = false,
                _NoParar = false,
                ReadOnly = false,
                Width = 90,
                ToolTipText = @"Título columna",
            };
            ewgridAutomaticos.Columns.Add(txtTitulo);
          
            var chkImportable = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasGuia._Importable.ToString(),
                HeaderText = @"Importable",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = true,
                ReadOnly = false,
                Width = 80,
                DefaultCellStyle = {Alignment = DataGridViewContentAlignment.MiddleCenter}
            };
            ewgridAutomaticos.Columns.Add(chkImportable);
            var txtCodigo = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._Codigo.ToString(),
                HeaderText = @"Código",
                ValueType = typeof(string),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
            };
            ewgridAutomaticos.Columns.Add(txtCodigo);
            var txtLinea = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._Linea.ToString(),
                HeaderText = @"Línea",
                ValueType = typeof(int),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
            };
            ewgridAutomaticos.Columns.Add(txtLinea);
            var txtIdTabla = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._Idtabla.ToString(),
                HeaderText = @"Idtabla",
                ValueType = typeof(int),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
            };
            ewgridAutomaticos.Columns.Add(txtIdTabla);
            var txtIdCampo = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._IdCampo.ToString(),
                HeaderText = @"Idcampo",
                ValueType = typeof(int),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,

            };
            ewgridAutomaticos.Columns.Add(txtIdCampo);
            var chkAuto = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasGuia._Auto.ToString(),
                HeaderText = @"Auto",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight }
            };
            ewgridAutomaticos.Columns.Add(chkAuto);
            var chkDetalle = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasGuia._Detalle.ToString(),
                HeaderText = @"Detalle",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight }
            };
            ewgridAutomaticos.Columns.Add(chkDetalle);
            var txtIdCampo_d1 = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._IdCampo_D1.ToString(),
                HeaderText = @"Idcampo_D1",
                ValueType = typeof(int),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
            };
            ewgridAutomaticos.Columns.Add(txtIdCampo_d1);
            var txtValDf = new ewDataGridViewTextBoxColumn
            {
                Name = ColumnasGuia._ValDef.ToString(),
                HeaderText = @"Valor por defecto",
                ValueType = typeof(string),
                Visible = false,
                _NoParar = false,
                ReadOnly = true,
                ToolTipText = @"Valor por defecto",
            };
            ewgridAutomaticos.Columns.Add(txtValDf);
            var chkInfoAdic = new ewDataGridViewCheckBoxColumn
            {
                Name = ColumnasGuia._InfAdi.ToString(),
                HeaderText = @"Inf.Adicional",
                ValueType = typeof(bool),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
                ToolTipText = @"Información adicional",
                Width = 10,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight }
            };
            ewgridAutomaticos.Columns.Add(chkInfoAdic);
            var imgInfoAdic = new ewDataGridViewImageColumn
            {
                Name = ColumnasGuia._InfAdi_Imagen.ToString(),
                HeaderText = @"Inf. Adicional",
                DefaultCellStyle = { NullValue = null },
                ValueType = typeof(ewbutton),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
                ToolTipText = @"Información adicional",
                Resizable = DataGridViewTriState.False,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            ewgridAutomaticos.Columns.Add(imgInfoAdic);
        }

        /// <summary>
        /// Fills the info image column from each bound row's hidden _InfAdi flag: rows with the
        /// flag show the info icon, the others get null. MtgColumnas__RowPrePaint applies the same
        /// rule again while painting.
        /// </summary>
        private void _RevisarDatos()
        {
            mtgColumnas._Grid.Columns[ColumnasGuia._InfAdi.ToString()].Visible = false;
            foreach (DataGridViewRow dgvRow in mtgColumnas._Grid.Rows)
            {
                if (Convert.ToBoolean(dgvRow.Cells[ColumnasGuia._InfAdi.ToString()].Value))
                {
                    dgvRow.Cells[ColumnasGuia._InfAdi_Imagen.ToString()].Value = Resources.info_16;
                }
                else
                {
                    dgvRow.Cells[ColumnasGuia._InfAdi_Imagen.ToString()].Value = null;
                }
            }
            mtgColumnas._Grid.Columns[ColumnasGuia._InfAdi.ToString()].Visible = false;
        }
        #endregion

        #region Mantegrid
        /// <summary>
        /// Mantegrid passes -1 to append, or a row index to insert before that row. While a sample
        /// file is loaded the request is refused with a message, and the method returns before
        /// rebinding or raising TipoPlantilla, because the message requires that no sample exist.
        /// </summary>
        private void MtgColumnas__DataSource_Row_New_Event(int tnInsertLinea)
        {
            // The new line points back to this template and takes its code.
            var oLinea = new plinter_d();
            oLinea._Cabecera = _PlantillaDatos;
            oLinea._Codigo = _PlantillaDatos._Codigo;
            if (tnInsertLinea == -1)
            {
                //En caso de que se inserte un nuevo regristro a final de grid se cuenta las lineas que hay
                // y se pone un +1 para la nueva.
                if (!string.IsNullOrWhiteSpace(_PlantillaDatos._Muestra))
                {
                    FUNCTIONS._MessageBox("Para poder añadir nuevas columnas no ha de existir un fichero de muestra cargado.",
                                          "Aviso configuración CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // When appending, _MaxLinea grows by one, restarting at 1 when the list is empty;
                // for example, with _MaxLinea 4 the new line gets 5.
                if (_PlantillaDatos._Lineas.Count > 0)
                {
                    _PlantillaDatos._MaxLinea = _PlantillaDatos._MaxLinea + 1;
                }
                else
                {
                    _PlantillaDatos._MaxLinea = 1;
                }
                oLinea._Linea = _PlantillaDatos._MaxLinea;
                _PlantillaDatos._Lineas.Add(oLinea);
            }
            else
            {
                //En caso de que se inserte un nuevo registro meti´do en medio, se cuentan la lineas hasta llegar al punto que se haya insertado
                //y de ahi se suman
                if (!string.IsNullOrWhiteSpace(_PlantillaDatos._Muestra))
                {
                    FUNCTIONS._MessageBox("Para poder insertar nuevas columnas no ha de existir un fichero de muestra cargado.",
                                          "Aviso configuración CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // When inserting, the line now at tnInsertLinea hands its _Linea to the new line,
                // and it and every later line move up by one. For example, with _Linea 1, 2, 3 and
                // tnInsertLinea 1, the new line gets 2, the old 2 and 3 become 3 and 4, and
                // _MaxLinea grows by one.
                int lnCount = 0;
                bool lbMasUno = false;
                foreach (ILineaPlinterD clsLinea in _PlantillaDatos._Lineas.ToList())
                {
                    if (tnInsertLinea == lnCount)
                    {
                        lbMasUno = true;
                        oLinea._Linea = clsLinea._Linea;
                    }
                    if (lbMasUno)
                    {
                        clsLinea._Linea = clsLinea._Linea + 1;
                    }
                    lnCount++;
                }
                // The list insert comes after the renumbering loop, so the loop's counter still
                // matched the old positions.
                _PlantillaDatos._Lineas.Insert(tnInsertLinea, oLinea);
                _PlantillaDatos._MaxLinea = _PlantillaDatos._MaxLinea + 1;
            }
            // Rebinding makes the new line visible; for an insert, focus then moves to its title
            // cell.
            mtgColumnas._Grid.DataSource = _PlantillaDatos._Lineas.ToList();

            if (tnInsertLinea != -1)
            {
                mtgColumnas._Grid.CurrentCell = mtgColumnas._Grid.Rows[tnInsertLinea].Cells[ColumnasGuia._Titulo.ToString()];
            }

            // Raised after both append and insert so listeners learn that the set of lines
            // changed.
            if (TipoPlantilla != null)
            {
                TipoPlantilla(this, null);
            }
        }

        /// <summary>
        /// Vendría ser el evento para borrar la fila donde el mantegrid está
        /// </summary>
        /// <param name="trRowDelete"></param>
        private void MtgColumnas__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            // While a sample is loaded nothing is removed, and the message points the user to
            // unticking Importable instead. Otherwise the line at the deleted row's index is
            // removed, which relies on row i being _Lineas[i]. TipoPlantilla is raised in both
            // cases.
            if(!string.IsNullOrWhiteSpace(_PlantillaDatos._Muestra))
            {
                FUNCTIONS._MessageBox("Existe un fichero de muestra cargado, si lo que desea es no mapear alguna columna desmarque la opción de Importable.",
                                      "Aviso configuración CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (_PlantillaDatos._Lineas.Count > 0)
                {
                    _PlantillaDatos._Lineas.RemoveAt(trRowDelete.Index);
                    mtgColumnas._Grid.DataSource = _PlantillaDatos._Lineas.ToList();
                }
            }
        
            if (TipoPlantilla != null)
            {
                TipoPlantilla(this, null);
            }
        }

        /// <summary>
        /// After Mantegrid adds a row, puts the cursor on that row's title cell so typing starts
        /// there.
        /// </summary>
        void MtgColumnas__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            mtgColumnas._Grid.CurrentCell = mtgColumnas._Grid.CurrentRow.Cells[ColumnasGuia._Titulo.ToString()];
        }

        /// <summary>
        /// Hides each line marked _Auto, because those appear in the automatic grid, and keeps the
        /// info image in step with _InfAdi. CurrentCell is cleared first because a bound
        /// DataGridView refuses to hide the row holding the current cell.
        /// </summary>
        void MtgColumnas__RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DataGridViewRow row = mtgColumnas._Grid.Rows[e.RowIndex];
            if (Convert.ToBoolean(row.Cells[ColumnasGuia._Auto.ToString()].Value))
            {
                mtgColumnas._Grid.CurrentCell = null;
                row.Visible = false;
            }
            if (Convert.ToBoolean(row.Cells[ColumnasGuia._InfAdi.ToString()].Value))
            {
                System.Drawing.Image img = Resources.info_16;
                row.Cells[ColumnasGuia._InfAdi_Imagen.ToString()].Value = img;
            }
            else
            {
                row.Cells[ColumnasGuia._InfAdi_Imagen.ToString()].Value = null;
            }
          }

        /// <summary>
        /// Highlights the sample column matching the selected mapping row. While nothing is
        /// selected (nColumnSelec -1), it records column 0's back colour as the normal colour. Once
        /// a row is picked, that column gets the highlight and every other column is reset to the
        /// recorded colour.
        /// </summary>
        private void EwgridMuestra_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (ewgridMuestra.Rows.Count > 0)
            {
                if (nColumnSelec != -1)
                {
                    for (int i = 0; i < ewgridMuestra.Columns.Count; i++)
                    {
                        if (i == nColumnSelec)
                        {
                            ewgridMuestra.Columns[i].DefaultCellStyle.BackColor = Color.FromArgb(217,224,218);
                        }
                        else
                        {
                            ewgridMuestra.Columns[i].DefaultCellStyle.BackColor = cColorMuestra;
                        }
                    }
                }
                else
                {
                    cColorMuestra = ewgridMuestra.Columns[0].DefaultCellStyle.BackColor;
                }
            }
        }

        /// <summary>
        /// Inverts the mapping grid's rule: lines that are not _Auto are hidden, so this grid lists
        /// only automatic values. The current cell is cleared before hiding, for the same reason as
        /// in the mapping grid.
        /// </summary>
        private void EwgridAutomaticos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            var dgvRow = ewgridAutomaticos.Rows[e.RowIndex];
            if (!Convert.ToBoolean(dgvRow.Cells[ColumnasGuia._Auto.ToString()].Value))
            {
                ewgridAutomaticos.CurrentCell = null;
                dgvRow.Visible = false;
            }
        }

        /// <summary>
        /// Uses the mapping row index as the sample column index, since line i maps to sample
        /// column i, and repaints the sample grid to move the highlight. A click on the info image
        /// then refreshes the help panel for a detailed field or, for a line with _InfAdi, opens
        /// frmDatosAdicionales for it.
        /// </summary>
        private void _Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = mtgColumnas._Grid.CurrentCell;
            if (cell == null)
            {
                return;
            }

            if (ewgridMuestra.Rows.Count > 0)
            {
                nColumnSelec = cell.RowIndex;
                ewgridMuestra.Refresh();
            }

            if (_PlantillaDatos._Lineas.Count > 0)
            {
                if (mtgColumnas._Grid.Columns[ColumnasGuia._InfAdi_Imagen.ToString()].Index == mtgColumnas._Grid.CurrentCell.ColumnIndex)
                {
                    // Clamps the row index to the last line so an index past the list still reads
                    // an existing line; for example, with 5 lines, row index 7 becomes 4.
                    int lnIndex = Math.Min(mtgColumnas._Grid.CurrentCell.RowIndex, _PlantillaDatos._Lineas.Count - 1);
                    if (_PlantillaDatos._Lineas[lnIndex]._IdCampo_D1 > 0)
                    {
                        refrescarUserControls(lnIndex, _PlantillaDatos._Lineas[lnIndex]._IdCampo_D1,
                            _PlantillaDatos._Lineas[lnIndex]._Columna,
                            _PlantillaDatos._Lineas[lnIndex]._Codigo, _PlantillaDatos._Lineas[lnIndex]._Valores);
                    }
                    else if(_PlantillaDatos._Lineas[lnIndex]._InfAdi)
                    {
                        new frmDatosAdicionales(lnIndex, _PlantillaDatos._Lineas[lnIndex]._IdCampo,
                            _PlantillaDatos._Lineas[lnIndex]._Columna,
                            _PlantillaDatos._Lineas[lnIndex]._Codigo, _PlantillaDatos._Lineas[lnIndex]._Valores,
                            _PlantillaDatos)._ShowDialog();
                    }
                }
            }

        }

        /// <summary>
        /// On each selection change the help panel is refreshed with the line's detailed field id
        /// when it has one above 0, otherwise with its main field id.
        /// </summary>
        private void _Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (_PlantillaDatos._Lineas.Count > 0 && mtgColumnas._Grid.CurrentCell != null)
            {
                int lnIndex = Math.Min(mtgColumnas._Grid.CurrentCell.RowIndex, _PlantillaDatos._Lineas.Count - 1);
                if (_PlantillaDatos._Lineas[lnIndex]._IdCampo_D1 > 0)
                {
                    refrescarUserControls(lnIndex, _PlantillaDatos._Lineas[lnIndex]._IdCampo_D1,
                        _PlantillaDatos._Lineas[lnIndex]._Columna,
                        _PlantillaDatos._Lineas[lnIndex]._Codigo, _PlantillaDatos._Lineas[lnIndex]._Valores);
                }
                else
                {
                    refrescarUserControls(lnIndex, _PlantillaDatos._Lineas[lnIndex]._IdCampo,
                        _PlantillaDatos._Lineas[lnIndex]._Columna,
                        _PlantillaDatos._Lineas[lnIndex]._Codigo, _PlantillaDatos._Lineas[lnIndex]._Valores);
                }
            }
        }

        /// <summary>
        /// Applies the mapping grid's rule to the automatic grid; both grids are bound to copies of
        /// _Lineas in the same order, so its row index also indexes _Lineas.
        /// </summary>
        private void EwgridAutomaticos_SelectionChanged(object sender, EventArgs e)
        {
            if (_PlantillaDatos._Lineas.Count > 0 && ewgridAutomaticos.CurrentCell != null)
            {
                int lnIndex = Math.Min(ewgridAutomaticos.CurrentCell.RowIndex, _PlantillaDatos._Lineas.Count - 1);
                if (_PlantillaDatos._Lineas[lnIndex]._IdCampo_D1 > 0)
                {
                    refrescarUserControls(lnIndex, _PlantillaDatos._Lineas[lnIndex]._IdCampo_D1,
                        _PlantillaDatos._Lineas[lnIndex]._Columna,
                        _PlantillaDatos._Lineas[lnIndex]._Codigo, _PlantillaDatos._Lineas[lnIndex]._Valores);
                }
                else
                {
                    refrescarUserControls(lnIndex, _PlantillaDatos._Lineas[lnIndex]._IdCampo,
                        _PlantillaDatos._Lineas[lnIndex]._Columna,
                        _PlantillaDatos._Lineas[lnIndex]._Codigo, _PlantillaDatos._Lineas[lnIndex]._Valores);
                }
            }
        }


        /// <summary>
        /// Ids of 0 or below leave the panel as it is. Otherwise the panel is shown only when
        /// idatosConfig reports help for that field, and only then is it filled.
        /// </summary>
        private void refrescarUserControls(int tnIndex, int tnIdCampo, string tcColumna, string tcCodigoGuia, string tcValores)
        {
            if (tnIdCampo > 0)
            {
                inforadiAyuda.Visible = idatosConfig._ExisteCampoAyudaLogico(tnIdCampo);
                if (inforadiAyuda.Visible)
                {
                    inforadiAyuda._Idcampo = tnIdCampo;
                    refrescarInforadi(tnIndex, tnIdCampo, inforadiAyuda, tcColumna, tcCodigoGuia, tcValores);
                }
            }
        }

        /// <summary>  
        /// Refresca el InforadiAyuda para refrescar su contenido.  
        /// </summary>
        private void refrescarInforadi(int lnIndex, int lnIdCampo, IInforadi toUserControl, string tcColumna = "", string tcCodigoGuia = "", string tcValores = "")
        {
            // The panel and the line end up sharing one _Plinter_d2 list: the line's list is
            // handed to the panel, filled if empty, and stored back on the line.
            toUserControl._Columna = tcColumna;
            toUserControl._Valores = tcValores;
            toUserControl._CodigoGuia = tcCodigoGuia;
            toUserControl._Plinter_d2 = _PlantillaDatos._Lineas[lnIndex]._Plinter_d2;
            // An empty list is seeded from the field's additional fields: each row's
            // comma-separated campo_ad gives one plinter_d2 per id, tied to the line's _Id_rela
            // and _Id_rela_D1. For example, "12, 15" gives entries with _IdCampo 12 and 15; a
            // non-numeric entry makes Convert.ToInt32 throw.
            if (_PlantillaDatos._Lineas[lnIndex]._Plinter_d2.Count == 0)
            {
                DataTable loCamposAdicionales = idatosConfig._ObtenerCamposAdicionalesCampo(lnIdCampo);
                foreach (DataRow loCampo in loCamposAdicionales.Rows)
                {
                    string[] toCamposAdic = Convert.ToString(loCampo["campo_ad"]).Split(",".ToCharArray());
                    for (int i = 0; i < toCamposAdic.Length; i++)
                    {
                        var clsLinea = new plinter_d2();
                        clsLinea._Codigo = _PlantillaDatos._Codigo;
                        clsLinea._Id_d = _PlantillaDatos._Lineas[lnIndex]._Id_rela;
                        clsLinea._Id_d1 = _PlantillaDatos._Lineas[lnIndex]._Id_rela_D1;
                        clsLinea._IdCampo = Convert.ToInt32(toCamposAdic[i].Trim());
                        toUserControl._Plinter_d2.Add(clsLinea);
                    }
                }
            }
            _PlantillaDatos._Lineas[lnIndex]._Plinter_d2 = toUserControl._Plinter_d2;
        }

        /// <summary>
        /// While the grid is editable, sets the ReadOnly flag of the column being entered from the
        /// current line. Text columns stay read-only, so they change only through browsers; the
        /// detailed lookup opens only for a non-automatic detail line, the default-value lookup
        /// only for a non-automatic line with _Valores, and Importable is locked for automatic
        /// lines. The KeyDown and CellContentClick handlers test these flags.
        /// </summary>
        private void _Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!mtgColumnas._ReadOnly)
            {
                if (mtgColumnas._Grid.Columns[ColumnasGuia._Columna.ToString()] != null)
                {
                    if (mtgColumnas._Grid.Columns[ColumnasGuia._Columna.ToString()].Index == e.ColumnIndex)
                    {
                        mtgColumnas._Grid.Columns[ColumnasGuia._Columna.ToString()].ReadOnly = true;
                    }
                }
                if (mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampo.ToString()] != null)
                {
                    if (mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampo.ToString()].Index == e.ColumnIndex)
                    {
                        mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampo.ToString()].ReadOnly = true;
                    }
                }
                if (mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampoLupa.ToString()] != null)
                {
                    if (mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampoLupa.ToString()].Index == e.ColumnIndex)
                    {
                        mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampoLupa.ToString()].ReadOnly = false;
                    }
                }
                if (mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1.ToString()] != null)
                {
                    if (mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1.ToString()].Index == mtgColumnas._CurrentCel.ColumnIndex)
                    {
                        mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1.ToString()].ReadOnly = true;
                    }
                }
                if (mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1Lupa.ToString()] != null)
                {
                    if (mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1Lupa.ToString()].Index == mtgColumnas._CurrentCel.ColumnIndex)
                    {
                        // The current line is read by CurrentCell.RowIndex, relying on row i being
                        // _Lineas[i].
                        if (_PlantillaDatos._Lineas[mtgColumnas._Grid.CurrentCell.RowIndex]._Auto ||
                            !_PlantillaDatos._Lineas[mtgColumnas._Grid.CurrentCell.RowIndex]._Detalle)
                        {
                            mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1Lupa.ToString()].ReadOnly = true;
                        }
                        else
                        {
                            mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1Lupa.ToString()].ReadOnly = false;
                        }
                    }
                }
                if (mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombre.ToString()] != null)
                {
                    if (mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombre.ToString()].Index == mtgColumnas._CurrentCel.ColumnIndex)
                    {
                        mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombre.ToString()].ReadOnly = true;
                    }
                }
                if (mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombreLupa.ToString()] != null)
                {
                    if (mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombreLupa.ToString()].Index == mtgColumnas._CurrentCel.ColumnIndex)
                    {
                        if (_PlantillaDatos._Lineas[mtgColumnas._Grid.CurrentCell.RowIndex]._Auto)
                        {
                            mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombreLupa.ToString()].ReadOnly = true;
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(_PlantillaDatos._Lineas[mtgColumnas._Grid.CurrentCell.RowIndex]._Valores))
                            {
                                mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombreLupa.ToString()].ReadOnly = true;
                            }
                            else
                            {
                                mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombreLupa.ToString()].ReadOnly = false;
                            }
                        }
                    }
                }
                if (mtgColumnas._Grid.Columns[ColumnasGuia._Importable.ToString()] != null)
                {
                    if (mtgColumnas._Grid.Columns[ColumnasGuia._Importable.ToString()].Index == e.ColumnIndex)
                    {
                        if (_PlantillaDatos._Lineas[mtgColumnas._Grid.CurrentCell.RowIndex]._Auto)
                        {
                            mtgColumnas._Grid.Columns[ColumnasGuia._Importable.ToString()].ReadOnly = true;
                        }
                        else
                        {
                            mtgColumnas._Grid.Columns[ColumnasGuia._Importable.ToString()].ReadOnly = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Offers the template's fields with their data type in a btBrowser. The browser gets a
        /// copy trimmed to name and type, so after a choice the id is looked up by name in the
        /// untouched loCampos. Returns whether any field was available, whether or not one was
        /// chosen.
        /// </summary>
        private bool mostrarBrowserDestino()
        {
            DataTable loCampos = _PlantillaDatos._ObtenerCamposTipoDato();
            bool lnNumRegs = loCampos.Rows.Count > 0;
            if (lnNumRegs)
            {
                // The copy is reshaped freely for display, while loCampos keeps the idcampo column
                // needed for the lookup after selection.
                DataTable ltbModificada = loCampos.Copy();

                if (!ltbModificada.Columns.Contains("tipo_dato"))
                {
                    ltbModificada.Columns.Add("tipo_dato");
                }
                foreach (DataRow item in ltbModificada.Rows)
                {
                    // The data type is fetched from idatosConfig with one call per field.
                    item["tipo_dato"] = idatosConfig._ObtenerTipoDatoCampo(Convert.ToInt32(item["idcampo"]));
                }

                // Each column is removed only when present, so a table lacking any of them does
                // not throw.
                if (ltbModificada.Columns.Contains("idcampo"))
                {
                    ltbModificada.Columns.Remove("idcampo");
                }

                if (ltbModificada.Columns.Contains("base"))
                {
                    ltbModificada.Columns.Remove("base");
                }

                if (ltbModificada.Columns.Contains("tabla"))
                {
                    ltbModificada.Columns.Remove("tabla");
                }

                if (ltbModificada.Columns.Contains("idtabla"))
                {
                    ltbModificada.Columns.Remove("idtabla");
                }

                if (ltbModificada.Columns.Contains("orden"))
                {
                    ltbModificada.Columns.Remove("orden");
                }

                if (ltbModificada.Columns.Contains("tipo"))
                {
                    ltbModificada.Columns.Remove("tipo");
                }

                if (ltbModificada.Columns.Contains("clave"))
                {
                    ltbModificada.Columns.Remove("clave");
                }
                var oBtnMostrarMantenimientoCajeros = new btBrowser
                {
                    _Titulo = "Selección del campo destino",
                    _DatatablePersonalizado = ltbModificada,
                    _Campo_Predet = "Nombre",
                    _Campos = "nombre, tipo_dato",
                    _Clave = "nombre",
                    _Condicion = "",
                    _Titulos_Campos = "Nombre, Tipo dato",
                    _Seleccion_Multiple = false
                };
                // The row pre-paint handler is detached while the modal browser is open, so
                // repaints cannot clear CurrentCell, whose row index is read right after the
                // browser closes.
                mtgColumnas._RowPrePaint -= new Mantegrid._RowPrePaint_Handler(MtgColumnas__RowPrePaint);
                oBtnMostrarMantenimientoCajeros.PerformClick();
                mtgColumnas._RowPrePaint += new Mantegrid._RowPrePaint_Handler(MtgColumnas__RowPrePaint);

                // An empty _Codigo means the browser closed without a choice, and nothing changes.
                if (!string.IsNullOrWhiteSpace(oBtnMostrarMantenimientoCajeros._Codigo))
                {
                    int lnIdCampo = 0;
                    string nombre = oBtnMostrarMantenimientoCajeros._Codigo.TrimEnd();
                    // Single quotes are doubled so the name fits inside the quoted literal of the
                    // DataTable.Select filter; when no row matches, the id stays 0.
                    DataRow[] rows = loCampos.Select("nombre = '" + nombre.Replace("'", "''") + "'");
                    if (rows.Length > 0)
                    {
                        lnIdCampo = Convert.ToInt32(rows[0]["idcampo"]);
                    }
                    _PlantillaDatos._Lineas[mtgColumnas._Grid.CurrentCell.RowIndex]._IdCampo = lnIdCampo;
                    mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampo.ToString()].ReadOnly = true;
                    // The cell gets the name for display, then the grid is rebound. The current
                    // row and scroll position, saved first, are restored because rebinding resets
                    // them.
                    mtgColumnas._Grid.Rows[mtgColumnas._Grid.CurrentCell.RowIndex].Cells[ColumnasGuia._NombreCampo.ToString()].Value = nombre;
                    var lnRowIndex = mtgColumnas._Grid.CurrentRow.Index;
                    mtgColumnas._Grid.SuspendLayout();
                    mtgColumnas._Grid.DataSource = _PlantillaDatos._Lineas.ToList();
                    mtgColumnas._Grid.ResumeLayout();
                    mtgColumnas._Grid.CurrentCell = mtgColumnas._Grid.Rows[lnRowIndex].Cells[ColumnasGuia._NombreCampo.ToString()];
                    mtgColumnas._Grid.FirstDisplayedScrollingRowIndex = lnRowIndex;
                }
            }
            return lnNumRegs;
        }

        /// <summary>
        /// Follows the destination browser's pattern for detailed fields: it lists those of the
        /// line's _IdTabla_D1 and stores the chosen id in _IdCampo_D1. It only refreshes the grid
        /// rather than rebinding it.
        /// </summary>
        private bool mostrarBrowserDetallado()
        {
            //Extraemos los campos detallados dependiendo del campo padre seleccionado
            DataTable loCampos = idatosConfig._ObtenerDatoDetallado(_PlantillaDatos._Lineas[mtgColumnas._Grid.CurrentCell.RowIndex]._IdTabla_D1);
            bool lnNumRegs = loCampos.Rows.Count > 0;
            if (lnNumRegs)
            {
                DataTable ltbModificada = loCampos.Copy();

                if (!ltbModificada.Columns.Contains("tipo_dato"))
                {
                    ltbModificada.Columns.Add("tipo_dato");
                }
                foreach (DataRow item in ltbModificada.Rows)
                {
                    item["tipo_dato"] = idatosConfig._ObtenerTipoDatoCampo(Convert.ToInt32(item["idcampo"]));
                }

                if (ltbModificada.Columns.Contains("idcampo"))
                {
                    ltbModificada.Columns.Remove("idcampo");
                }

                if (ltbModificada.Columns.Contains("idtabla"))
                {
                    ltbModificada.Columns.Remove("idtabla");
                }

                if (ltbModificada.Columns.Contains("orden"))
                {
                    ltbModificada.Columns.Remove("orden");
                }

                if (ltbModificada.Columns.Contains("tipo"))
                {
                    ltbModificada.Columns.Remove("tipo");
                }

                if (ltbModificada.Columns.Contains("tabla"))
                {
                    ltbModificada.Columns.Remove("tabla");
                }

                var oBtnMostrarMantenimientoCajeros = new btBrowser
                {
                    _Titulo = "Selección del dato detallado",
                    _DatatablePersonalizado = ltbModificada,
                    _Campo_Predet = "Nombre",
                    _Campos = "nombre, tipo_dato",
                    _Clave = "nombre",
                    _Condicion = "",
                    _Titulos_Campos = "Nombre, Tipo dato",
                    _Seleccion_Multiple = false
                };
                mtgColumnas._RowPrePaint -= new Mantegrid._RowPrePaint_Handler(MtgColumnas__RowPrePaint);
                oBtnMostrarMantenimientoCajeros.PerformClick();
                mtgColumnas._RowPrePaint += new Mantegrid._RowPrePaint_Handler(MtgColumnas__RowPrePaint);

                if (!string.IsNullOrWhiteSpace(oBtnMostrarMantenimientoCajeros._Codigo))
                {
                    int lnIdCampo = 0;
                    string nombre = oBtnMostrarMantenimientoCajeros._Codigo.TrimEnd();
                    DataRow[] rows = loCampos.Select("nombre = '" + nombre.Replace("'", "''") + "'");
                    if (rows.Length > 0)
                    {
                        lnIdCampo = Convert.ToInt32(rows[0]["idcampo"]);
                    }
                    _PlantillaDatos._Lineas[mtgColumnas._Grid.CurrentCell.RowIndex]._IdCampo_D1 = lnIdCampo;
                    mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1.ToString()].ReadOnly = true;
                    mtgColumnas._Grid.Rows[mtgColumnas._Grid.CurrentCell.RowIndex].Cells[ColumnasGuia._TablaNombre_D1.ToString()].Value = nombre;
                    mtgColumnas._Grid.Refresh();
                }
            }
            return lnNumRegs;
        }

        /// <summary>
        /// Default values are listed for the line's detailed field, or for its main field when
        /// _IdCampo_D1 is -1, the value _Grid_CellValueChanged writes for non-detail lines. For
        /// example, _IdCampo_D1 -1 with _IdCampo 57 lists the values of field 57.
        /// </summary>
        private bool mostrarBrowserValor()
        {
            int lnIdCampo = _PlantillaDatos._Lineas[mtgColumnas._Grid.CurrentCell.RowIndex]._IdCampo_D1;
            if (lnIdCampo == -1)
            {
                lnIdCampo = _PlantillaDatos._Lineas[mtgColumnas._Grid.CurrentCell.RowIndex]._IdCampo;
            }
            DataTable loCampos = idatosConfig._ObtenerValoresDefecto(lnIdCampo);
            bool lnNumRegs = loCampos.Rows.Count > 0;
            if (lnNumRegs)
            {
                DataTable ltbModificada = loCampos.Copy();
                // The browser shows only nombre; the value to store is read from the original
                // table after the choice.
                if (ltbModificada.Columns.Contains("valor"))
                {
                    ltbModificada.Columns.Remove("valor");
                }

                var oBtnMostrarMantenimientoCajeros = new btBrowser
                {
                    _Titulo = "Selección del valor por defecto",
                    _DatatablePersonalizado = ltbModificada,
                    _Campo_Predet = "nombre",
                    _Campos = "nombre",
                    _Clave = "nombre",
                    _Condicion = "",
                    _Titulos_Campos = "Nombre",
                    _Seleccion_Multiple = false
                };

                mtgColumnas._RowPrePaint -= new Mantegrid._RowPrePaint_Handler(MtgColumnas__RowPrePaint);
                oBtnMostrarMantenimientoCajeros.PerformClick();
                mtgColumnas._RowPrePaint += new Mantegrid._RowPrePaint_Handler(MtgColumnas__RowPrePaint);

                if (!string.IsNullOrWhiteSpace(oBtnMostrarMantenimientoCajeros._Codigo))
                {
                    string lcValor = string.Empty;
                    string nombre = oBtnMostrarMantenimientoCajeros._Codigo.TrimEnd();
                    DataRow[] rows = loCampos.Select("nombre = '" + nombre.Replace("'", "''") + "'");
                    if (rows.Length > 0)
                    {
                        // The stored value comes from the valor column when loCampos has one,
                        // otherwise from codigo; a name with no match stores an empty string.
                        string lcValorNombre = loCampos.Columns.Contains("valor") ? "valor" : "codigo";
                        lcValor = Convert.ToString(rows[0][lcValorNombre]);
                    }
                    _PlantillaDatos._Lineas[mtgColumnas._Grid.CurrentCell.RowIndex]._ValDef = lcValor;
                    mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombre.ToString()].ReadOnly = true;
                    mtgColumnas._Grid.Rows[mtgColumnas._Grid.CurrentCell.RowIndex].Cells[ColumnasGuia._ValDefNombre.ToString()].Value = nombre;
                    mtgColumnas._Grid.Refresh();
                }
            }
            return lnNumRegs;
        }

        /// <summary>
        /// Copies edits back into _Lineas by row index. A title edit sets _Titulo. A destination
        /// change sets _IdCampo_D1, for a detail line to the first column of its table's first
        /// detailed row and otherwise to -1, and recolours the matching sample column by whether
        /// _NombreCampo is set. Unticking Importable zeroes the row's IdCampo cell.
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (mtgColumnas._Grid.Columns[ColumnasGuia._Titulo.ToString()] != null)
            {
                if (mtgColumnas._Grid.Columns[ColumnasGuia._Titulo.ToString()].Index == e.ColumnIndex)
                {
                    _PlantillaDatos._Lineas[e.RowIndex]._Titulo = Convert.ToString(mtgColumnas._Grid.Rows[e.RowIndex].Cells[ColumnasGuia._Titulo.ToString()].Value);
                }
            }
            if (mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampo.ToString()] != null)
            {
                if (mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampo.ToString()].Index == e.ColumnIndex)
                {
                    if (_PlantillaDatos._Lineas[mtgColumnas._Grid.CurrentCell.RowIndex]._Detalle)
                    {
                        mtgColumnas._Grid.Columns[ColumnasGuia._IdCampo_D1.ToString()].ReadOnly = false;
                        DataTable loCamposDetallados = idatosConfig._ObtenerDatoDetallado(_PlantillaDatos._Lineas[e.RowIndex]._IdTabla_D1);
                        if (loCamposDetallados.Rows.Count > 0)
                        {
                            // When the table has no detailed rows the cell keeps its previous
                            // value, which is then copied into _IdCampo_D1 below.
                            mtgColumnas._Grid.Rows[e.RowIndex].Cells[ColumnasGuia._IdCampo_D1.ToString()].Value = loCamposDetallados.Rows[0][0];
                        }
                    }
                    else
                    {
                        mtgColumnas._Grid.Columns[ColumnasGuia._IdCampo_D1.ToString()].ReadOnly = true;
                        mtgColumnas._Grid.Rows[e.RowIndex].Cells[ColumnasGuia._IdCampo_D1.ToString()].Value = -1;
                    }

                    _PlantillaDatos._Lineas[e.RowIndex]._IdCampo_D1 = Convert.ToInt32(mtgColumnas._Grid.Rows[e.RowIndex].Cells[ColumnasGuia._IdCampo_D1.ToString()].Value);
                    // Skips recolouring when the line has no column in the sample; for example,
                    // row 6 of a 5-column sample.
                    if (e.RowIndex < ewgridMuestra.Columns.Count)
                    {
                        if (!string.IsNullOrWhiteSpace(_PlantillaDatos._Lineas[e.RowIndex]._NombreCampo))
                        {
                            ewgridMuestra.Columns[e.RowIndex].DefaultCellStyle.ForeColor = Color.FromArgb(0, 138, 33);
                        }
                        else
                        {
                            ewgridMuestra.Columns[e.RowIndex].DefaultCellStyle.ForeColor = Color.FromArgb(205, 56, 75);
                        }
                    }
                }
            }
            if (mtgColumnas._Grid.Columns[ColumnasGuia._Importable.ToString()] != null)
            {
                if (mtgColumnas._Grid.Columns[ColumnasGuia._Importable.ToString()].Index == e.ColumnIndex)
                {
                    if (!_PlantillaDatos._Lineas[e.RowIndex]._Importable)
                    {
                        mtgColumnas._Grid.Rows[e.RowIndex].Cells[ColumnasGuia._IdCampo.ToString()].Value = 0;
                        mtgColumnas._Grid.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Mouse route to the three browsers through their lookup image columns, each allowed only
        /// while that column is not read-only. For Importable it reads the cell's value, already
        /// committed by _Grid_CurrentCellDirtyStateChanged; an unticked box zeroes IdCampo and
        /// clears _Importable on the line.
        /// </summary>
        private void _Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with row index -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                if (mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampoLupa.ToString()] != null)
                {
                    if (mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampoLupa.ToString()].Index == e.ColumnIndex)
                    {
                        if (mtgColumnas._Grid.Columns[ColumnasGuia._NombreCampoLupa.ToString()].ReadOnly == false)
                        {
                            mostrarBrowserDestino();
                        }
                    }
                }
                if (mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1Lupa.ToString()] != null)
                {
                    if (mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1Lupa.ToString()].Index == mtgColumnas._CurrentCel.ColumnIndex)
                    {
                        if (mtgColumnas._Grid.Columns[ColumnasGuia._TablaNombre_D1Lupa.ToString()].ReadOnly == false)
                        {
                            mostrarBrowserDetallado();
                        }
                    }
                }
                if (mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombreLupa.ToString()] != null)
                {
                    if (mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombreLupa.ToString()].Index == mtgColumnas._CurrentCel.ColumnIndex)
                    {
                        if (mtgColumnas._Grid.Columns[ColumnasGuia._ValDefNombreLupa.ToString()].ReadOnly == false)
                        {
                            mostrarBrowserValor();
                        }
                    }
                }
                if (mtgColumnas._Grid.Columns[ColumnasGuia._Importable.ToString()] != null)
                {
                    if (mtgColumnas._Grid.Columns[ColumnasGuia._Importable.ToString()].Index == e.ColumnIndex)
                    {
                        var chkImportable = (mtgColumnas._Grid.Rows[e.RowIndex].Cells[ColumnasGuia._Importable.ToString()] as DataGridViewCheckBoxCell);
                        bool lbImportable = Convert.ToBoolean(chkImportable.Value);
                        if (!lbImportable)
                        {
                            mtgColumnas._Grid.Rows[e.RowIndex].Cells[ColumnasGuia._IdCampo.ToString()].Value = 0;
                            _PlantillaDatos._Lineas[e.RowIndex]._Importable = false;
                            mtgColumnas._Grid.Refresh();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A checkbox cell otherwise reports its change only when the cell is left; committing on
        /// the dirty state makes an Importable tick take effect at once.
        /// </summary>
        private void _Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (mtgColumnas._Grid.IsCurrentCellDirty)
            {
                // This fires the cell value changed handler below
                mtgColumnas._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Handling DataError stops the grid's default error dialog, and Cancel drops the operation
        /// that failed.
        /// </summary>
        private void _Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        #endregion

        #region Boton generación fichero muestra

        /// <summary>
        /// Builds an empty import file whose only content is the titles of the non-automatic lines
        /// in order. They are joined with the delimiter from the template's CSV configuration, or
        /// from a default CSVConfig when _FORMATO is empty. Any blank title stops the build and
        /// reports that there are no columns to import.
        /// </summary>
        private void EwbtnGenerar_Click(object sender, EventArgs e)
        {
            CSVConfig clsCSVConfig;
            if (!string.IsNullOrWhiteSpace(Convert.ToString(_PlantillaDatos._FORMATO)))
            {
                clsCSVConfig = idatosConfig._DeserializeCSVConfig(Convert.ToString(_PlantillaDatos._FORMATO));
            }
            else
            {
                clsCSVConfig = new CSVConfig();
            }

            string lcLineaImportar = "";
            bool lbColumnasImportables = false;
            DataTable ltbExcel = new DataTable();
            // Each line is read as plinter_d, the type that the append and insert handlers create.
            foreach (plinter_d cplinterD in _PlantillaDatos._Lineas)
            {
                if(!cplinterD._Auto)
                {
                    if (string.IsNullOrWhiteSpace(cplinterD._Titulo))
                    {
                        lbColumnasImportables = false;
                        break;
                    }
                    if (!string.IsNullOrEmpty(lcLineaImportar))
                    {
                        lcLineaImportar+=clsCSVConfig._DelimitadorCaracter;
                    }
                    lcLineaImportar += cplinterD._Titulo.ToString().Trim();
                    // Excel needs unique column names, so a repeated title gets a suffix equal to
                    // how many existing names contain it, ignoring case; for example, Fecha,
                    // Fecha, Fecha become Fecha, Fecha1, Fecha2. The CSV line keeps the titles
                    // unchanged.
                    if (ltbExcel.Columns.Contains(cplinterD._Titulo))
                    {
                        var lnCont = 0;
                        foreach (DataColumn dcColumna in ltbExcel.Columns)
                        {
                            if (dcColumna.ColumnName.Trim().ToUpper().Contains(cplinterD._Titulo.Trim().ToUpper()))
                            {
                                lnCont++;
                            }
                        }
                        ltbExcel.Columns.Add(cplinterD._Titulo + lnCont.ToString());
                    }
                    else
                    {
                        ltbExcel.Columns.Add(cplinterD._Titulo);
                    }
                    lbColumnasImportables = true;
                }
            }
            if (lbColumnasImportables)
            {
                // The default name joins the name of _TIPO in the TipoPlantilla enum with the
                // template code; filter 1 is CSV and filter 2 is Excel.
                var saveFileDialog = new SaveFileDialog
                {
                    Filter = @"Archivos de CSV (*.csv)|*.csv|Archivos de excel (*.xlsx)|*.xlsx",
                    FilterIndex = 1,
                    RestoreDirectory = true,
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                    DefaultExt = "csv",
                    CheckFileExists = false,
                    FileName = @"Ejemplo_fichero_" + Enum.GetName(typeof(TipoPlantilla), _PlantillaDatos._TIPO) + "_" + _PlantillaDatos._Codigo
                };
                // A cancelled dialog or an empty name does nothing and shows no message.
                if (saveFileDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(saveFileDialog.FileName))
                {
                    // An existing file is deleted first, so neither writer has to overwrite it.
                    if (File.Exists(saveFileDialog.FileName))
                    {
                        File.Delete(saveFileDialog.FileName);
                    }
                    switch (saveFileDialog.FilterIndex)
                    {
                        // The CSV gets only the header line, as UTF-8 bytes with no byte order
                        // mark and no line ending.
                        case 1:
                        {
                            FileStream file = File.Create(saveFileDialog.FileName);
                            byte[] barCsv = System.Text.Encoding.UTF8.GetBytes(lcLineaImportar);
                            file.Write(barCsv, 0, barCsv.Length);
                            file.Flush();
                            file.Close();
                            break;
                        }
                        case 2:
                        {
                            // The Excel file gets the DataTable's columns and no rows.
                            CrearFicheroExcel(saveFileDialog.FileName, ltbExcel); 
                            break;
                        }
                    }
                    FUNCTIONS._MessageBox(string.Format(@"La generación del fichero de muestra se ha realizado correctamente."
                                                        , saveFileDialog.FileName),
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Information); 
                }
            }
            else
            {
                FUNCTIONS._MessageBox("No existen columnas a importar. Imposible generar fichero de muestra.", "Generar fichero", MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
        }

        /// <summary>
        /// Thin wrapper that creates an ExportExcel for the file and returns the result of
        /// CreateFile.
        /// </summary>
        private bool CrearFicheroExcel(string ficheroName, DataTable dtColumnas)
        {
            var exp = new ExportExcel(ficheroName);
            return exp.CreateFile(ficheroName, dtColumnas); 
        }

        #endregion

        /// <summary>
        /// Brings the sample grid and then its title panel to the top of the z-order after each
        /// resize. When anchoring makes controls overlap, these two stay visible, with the panel
        /// above the grid.
        /// </summary>
        private void MapeoGuia_Resize(object sender, EventArgs e)
        {
            ewgridMuestra.BringToFront();
            ewgridMuestra.Refresh();
            ewPanelVisualizacion.BringToFront();
            ewPanelVisualizacion.Refresh();
            Refresh();
        }

        /// <summary>
        /// These names serve both as grid column names and as bound property names in both grids,
        /// so renaming a member renames the column and its binding. Member order does not set
        /// column order, which follows configurarGrid and configurarGrid_Automaticos.
        /// </summary>
        public enum ColumnasGuia
        {
            _Columna,
            _Titulo,
            _IdCampo,
            _NombreCampo,
            _NombreCampoLupa,
            _IdCampo_D1,
            _TablaNombre_D1,
            _TablaNombre_D1Lupa,
            _ValDef,
            _ValDefNombre,
            _ValDefNombreLupa,
            _Codigo,
            _Linea,
            _Idtabla,
            _Auto,
            _Detalle,
            _InfAdi,
            _Importable,
            _InfAdi_Imagen,
            _Descripcion,
            _Tipo_Dato
        } ;
        public bool _formul = true;
        /// <summary>
        /// True while the next _Binding may rebuild the grids; _GuardarRegistro clears it, and
        /// every _PlantillaDatos assignment sets it again.
        /// </summary>
        public bool lbRecargarGrid = true;
        /// <summary>
        /// Filled by CargarDatos.cargarPlantilla for stored templates and passed to leerFichero;
        /// FicheroMuestra resets it, together with _lisLineasGrid, on every load.
        /// </summary>
        private DataTable dtGrid = new DataTable();
        private List<string> _lisLineasGrid = new List<string>();
        /// <summary>
        /// Holds the table shown in the sample grid; leerFichero fills the public dtCSVLines
        /// through ref at the same time.
        /// </summary>
        DataTable dtCSV = new DataTable();
        public DataTable dtCSVLines = new DataTable();

        /// <summary>
        /// Index of the sample column to highlight, equal to the mapping row last clicked; -1 means
        /// none, and _Binding resets it.
        /// </summary>
        private int nColumnSelec = -1;
        /// <summary>
        /// Normal back colour of the sample columns, captured while nothing is highlighted and used
        /// to undo a highlight.
        /// </summary>
        private Color cColorMuestra = Color.White;
    }
}
