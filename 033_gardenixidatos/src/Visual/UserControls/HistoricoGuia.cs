/*
 * Shows the import history of a data template. Assigning _PlantillaDatos calls _Binding, which
 * makes sure the template's _Historico and _Lineas lists exist, rebuilds the grid columns, binds
 * the grid to _Historico, sets each row's result icon from a hidden numeric result column and
 * binds the incident text box to the same list. Because the grid and the text box share one list,
 * the text follows the row selected in the grid. The button opens the data file of the selected
 * row from the guide's import folder on the server, and reports problems through the template's
 * _Error_Message rather than throwing.
 */
using gardenix.idatos.Negocio.Clases;
using gardenix.idatos.Negocio.Mantes;
using brinoria.ewbase;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.@global;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace gardenix.idatos.Visual.UserControls
{
    public partial class HistoricoGuia : UserControl
    {
        #region Public Properties

        public bool _formul = true;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public plinter_c _PlantillaDatos
        {
            // Creates an empty plinter_c on first read, so _Binding and callers never get null;
            // the getter itself does not bind this new instance.
            get
            {
                if (this._oPlantillaDatos == null)
                {
                    _oPlantillaDatos = new plinter_c();
                }

                return this._oPlantillaDatos;
            }

            set
            {
                this._oPlantillaDatos = value;

                // Every assignment rebinds the whole control, even when the same object is
                // assigned again.
                _Binding();
            }
        }

        #endregion Public Properties

        #region Fields

        private plinter_c _oPlantillaDatos;

        #endregion Fields

        #region Public Constructors

        public HistoricoGuia()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Makes the history read-only; the incident box stays enabled so its text can still be
        /// scrolled and selected, which a disabled box would not allow.
        /// </summary>
        public void _BloquearControles()
        {
            this.ewgridHistorico.ReadOnly = true;
            this.txtIncidencia.ReadOnly = true;
            this.txtIncidencia.Enabled = true;
        }

        public void _Binding()
        {
            // Skipped at design time, so the designer neither creates template lists nor runs the
            // grid setup.
            if (this.DesignMode)
                return;

            // Null lists are replaced with empty ones so the grid and text bindings always get a
            // list; an empty history gives a grid with columns but no rows.
            if (this._PlantillaDatos._Historico == null)
            {
                this._PlantillaDatos._Historico = new BindingList<clsHistoricoGuia>();
            }

            if (this._PlantillaDatos._Lineas == null)
            {
                this._PlantillaDatos._Lineas = new BindingList<Negocio.Interficies.ILineaPlinterD>();
            }

            // Columns are built before DataSource is set, and _ConfigurarGrid turns
            // AutoGenerateColumns off, so the grid shows only the columns defined there.
            this._ConfigurarGrid();

            this.ewgridHistorico.DataSource = this._PlantillaDatos._Historico;
            this.ewgridHistorico.Refresh();

            // Must run after DataSource is set, so the rows exist when the icons are assigned.
            this._RevisarDatos();

            Binding b = this.txtIncidencia.DataBindings["Text"];
            // A control accepts only one binding per property, so the old Text binding is removed
            // first; otherwise a second _Binding call would fail when adding it again.
            this.txtIncidencia.DataBindings.Clear();
            // Binding to the list instead of one item makes the box show _Incidencia of the list's
            // current item, which is the row selected in the grid bound to the same list.
            this.txtIncidencia.DataBindings.Add("Text", this._PlantillaDatos._Historico, "_Incidencia", true);
        }

        #endregion Public Methods

        #region Private Methods

        private void _ConfigurarGrid()
        {
            // Clearing first keeps repeated _Binding calls from piling up duplicate columns.
            this.ewgridHistorico.Columns.Clear();
            this.ewgridHistorico.AutoGenerateColumns = false;
            this.ewgridHistorico.AllowUserToAddRows = false;
            this.ewgridHistorico.ScrollBars = ScrollBars.Vertical;

            // _RevisarDatos writes an icon into this column for each row, chosen from the hidden
            // _Resultado code.
            ewDataGridViewImageColumn colImagenResultado = new ewDataGridViewImageColumn()
            {
                Name = "_ResultadoImagen",
                HeaderText = "Resultado",
                DataPropertyName = "_ResultadoImagen",
                ValueType = typeof(ewbutton),
                Visible = true,
                ReadOnly = true,
                ToolTipText = "Resultado importación",
                Resizable = DataGridViewTriState.False,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };

            // A null default keeps empty cells blank instead of showing the grid's placeholder
            // image for a missing picture.
            colImagenResultado.DefaultCellStyle.NullValue = null;

            this.ewgridHistorico.Columns.Add(colImagenResultado);

            ewDataGridViewTextBoxColumn colUsuario = new ewDataGridViewTextBoxColumn()
            {
                Name = "_Usuario",
                HeaderText = "Usuario",
                DataPropertyName = "_Usuario",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 150
            };

            this.ewgridHistorico.Columns.Add(colUsuario);

            // Dates show as day/month/year with 24-hour time and seconds; the column name Fecha
            // differs from its data property _Fecha.
            ewDataGridViewTextBoxColumn colFechaHora = new ewDataGridViewTextBoxColumn()
            {
                Name = "Fecha",
                HeaderText = "Fecha y hora",
                DataPropertyName = "_Fecha",
                ValueType = typeof(DateTime),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 120,
                DefaultCellStyle =
                {
                    Format = "dd/MM/yyyy HH:mm:ss"
                }
            };

            // Centramos la informacion del encabezado de hte grid
            colFechaHora.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            this.ewgridHistorico.Columns.Add(colFechaHora);

            ewDataGridViewTextBoxColumn colFichero = new ewDataGridViewTextBoxColumn()
            {
                Name = "_Fichero",
                HeaderText = "Fichero",
                DataPropertyName = "_Fichero",
                ValueType = typeof(string),
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                _NoParar = true,
                ReadOnly = true
            };

            this.ewgridHistorico.Columns.Add(colFichero);

            ewDataGridViewTextBoxColumn colFilas = new ewDataGridViewTextBoxColumn()
            {
                Name = "_Filas",
                HeaderText = "Nº filas fichero",
                DataPropertyName = "_Filas",
                ValueType = typeof(int),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 100
            };

            this.ewgridHistorico.Columns.Add(colFilas);

            ewDataGridViewTextBoxColumn colImportados = new ewDataGridViewTextBoxColumn()
            {
                Name = "_Importados",
                HeaderText = "Nº registros importados",
                DataPropertyName = "_Importados",
                ValueType = typeof(int),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 100
            };

            this.ewgridHistorico.Columns.Add(colImportados);


            ewDataGridViewTextBoxColumn colActualizados = new ewDataGridViewTextBoxColumn()
            {
                Name = "_Actualizados",
                HeaderText = "Nº registros actualizados",
                DataPropertyName = "_Actualizados",
                ValueType = typeof(int),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 100
            };
            this.ewgridHistorico.Columns.Add(colActualizados);

            // Hidden column carrying the numeric result code; _RevisarDatos reads it by the name
            // _Resultado, so it must stay in the grid although it is never shown.
            ewDataGridViewTextBoxColumn colResultado = new ewDataGridViewTextBoxColumn()
            {
                Name = "_Resultado",
                HeaderText = "HeaderText",
                DataPropertyName = "_Resultado",
                ValueType = typeof(int),
                Visible = false,
                Width = 1
            };
            this.ewgridHistorico.Columns.Add(colResultado);
        }

        private void _RevisarDatos()
        {
            // Covers only the rows present at call time; rows added later get no icon from here.
            foreach (DataGridViewRow rw in this.ewgridHistorico.Rows)
            {
                // A null cell converts to 0 and so shows the success icon; a non-numeric value or
                // one outside the Int16 range throws.
                Int16 _Resultado = Convert.ToInt16(rw.Cells["_Resultado"].Value);

                // Codes 0, 1 and 2 map to the accept, warning and delete icons; any other code,
                // for example 3 or -1, gets the info icon.
                switch (_Resultado)
                {
                    case 0:  // Correcto
                        rw.Cells["_ResultadoImagen"].Value = Resources.mant_accept_16;
                        break;
                    case 1:  // Warning
                        rw.Cells["_ResultadoImagen"].Value = Resources.warning_16;
                        break;
                    case 2:  // Error
                        rw.Cells["_ResultadoImagen"].Value = Resources.mant_delete_16;
                        break;
                    default: // Resto de casos background
                        rw.Cells["_ResultadoImagen"].Value = Resources.info_16;
                        break;
                }
            }

            this.ewgridHistorico.Columns["_Resultado"].Visible = false;
        }

        #endregion Private Methods

        private void ewcmdVerFicheroDatos_Click(object sender, EventArgs e)
        {
            // With no selected row there is no file to open, so the click does nothing.
            if (this.ewgridHistorico.CurrentRow == null)
            {
                return;
            }

            string folderPath = EW_GLOBAL._GetVariable("wc_iniservidor").ToString();
            string empresa = brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual().ToString().Trim();
            string ruta;
            // For example, with server folder C:\srv, group 01 and template code G1 the file is
            // looked for in C:\srv\Modulos\idatos\guias\01\G1\Importacion.
            ruta = Path.Combine(folderPath, "Modulos", "idatos", "guias", empresa, this._PlantillaDatos._Codigo, "Importacion");

            // A row with a blank file name does nothing.
            if (!string.IsNullOrWhiteSpace(Convert.ToString(this.ewgridHistorico.CurrentRow.Cells["_Fichero"].Value)))
            {
                //Comprobar si existe el ficehro:
                string _Nomfic = this.ewgridHistorico.CurrentRow.Cells["_Fichero"].Value.ToString().TrimEnd();

                // A missing file is reported through the template's _Error_Message and nothing is
                // started.
                if (!File.Exists(Path.Combine(ruta, _Nomfic)))
                {
                    this._PlantillaDatos._Error_Message = "El fichero " + _Nomfic + " del histórico seleccionado no existe en la ruta " + ruta;
                    return;
                }

                ProcessStartInfo procesoInfo = new ProcessStartInfo();
                procesoInfo.FileName = _Nomfic;
                // Shell execution opens the file with the program associated with its extension,
                // using the import folder as working directory.
                procesoInfo.UseShellExecute = true;
                procesoInfo.WorkingDirectory = ruta;

                try
                {
                    Process.Start(procesoInfo);
                }
                catch (Exception exp)
                {
                    // Any start failure, such as no program being associated with the file type,
                    // becomes a message on the template instead of escaping the click handler.
                    this._PlantillaDatos._Error_Message = "Se ha producido un error intentando abrir el archivo " + _Nomfic + "." + Environment.NewLine + exp.Message;
                }
            }
        }
    }
}
