/*
 * Shows the invoice journal entries read for import in an editable grid, together with their XML
 * file and validation result, and tells the caller whether the import can go on. Assigning
 * _ImportaXDiarioFactuCert starts a short timer. Its tick reads the invoices through
 * _LeerFacturas, fills the "Mostrar" filter combo and binds the grid to a BindingList that wraps
 * the reader's _Facturas. Editing the invoice-type column recomputes a row's _Resultado. _Save
 * then checks those results and leaves its message in _ErrorMessage, which also holds any read
 * error.
 */
using gardenix.factucert.Negocio.Clases;
using brinoria.functions;
using brinoria.images;
using brinoria.objetos;
using brinoria.objetos.Widgets;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class AsistenteImportacionValidacionFactuCertFacturas : UserControl
    {
        /// <summary>
        /// Navigation helper used by the "Ver datos del asiento" button to open an entry's details
        /// as a dialog.
        /// </summary>
        WidgetsNavigateClass _oNavigate = new WidgetsNavigateClass();
        string _cErrorMessage = "";
        /// <summary>
        /// Holds either the error reported by _LeerFacturas or the confirmation question set by
        /// _Save; callers read it after _Save returns false.
        /// </summary>
        public string _ErrorMessage
        {
            get { return _cErrorMessage; }
            set { _cErrorMessage = value; }
        }
        /// <summary>
        /// The setter only reloads when a different instance is assigned, so reassigning the same
        /// reader does nothing. Each new instance creates and starts its own timer.
        /// </summary>
        public ImportarXDiarioFactuCert _ImportaXDiarioFactuCert
        {
            get
            {
                return _oImportaXDiarioFactuCert;
            }
            set
            {
                if (!ReferenceEquals(_oImportaXDiarioFactuCert, value))
                {
                    _oImportaXDiarioFactuCert = value;

                    //le hago un timer para que aparezca antes el usercontrol en funcion y luego se pongan a gridear
                    loTimer = new Timer();
                    // A 100 ms delay lets the control paint before the invoices are read and the
                    // grid is built.
                    loTimer.Interval = 100;
                    loTimer.Tick += LoTimer_Tick;
                    loTimer.Start();
                }
            }
        }
        private Timer loTimer;
        private ImportarXDiarioFactuCert _oImportaXDiarioFactuCert;
        /// <summary>
        /// Stays null until ConfigurarGrid runs, and _Save uses that null to tell that nothing has
        /// been loaded yet.
        /// </summary>
        private BindingList<ResultadoFacturaTicket> _oFacturas;
        public AsistenteImportacionValidacionFactuCertFacturas()
        {
            InitializeComponent();

            imgError.Image = brinoria.images.Properties.Resources.error_warning_red_16;
        }
        /// <summary>
        /// Returns true only when the list is loaded and no row has an Error result. For example,
        /// with three rows of which one is Error, it returns false and sets the confirmation
        /// question. When the list is not loaded, it returns false and leaves any read error
        /// untouched.
        /// </summary>
        public bool _Save()
        {
            // While the invoice list is not loaded, the read error (if any) is kept for the caller.
            if (_oFacturas == null)
            {
                return false;
            }

            _cErrorMessage = "";
            bool llRetVal = true;

            // Counts over the whole list, not over the filtered view shown in the grid.
            if (_oFacturas.Count(x => x._Resultado == TipoValidacion.Error) > 0)
            {
                _cErrorMessage = "Existen asientos de factura certificada para los cuales no ha asociado fichero XML, si continua con el proceso dichos asientos no se importarán." + Environment.NewLine + Environment.NewLine + "¿Desea continuar?";

                return false;
            }

            return llRetVal;
        }

        #region Gestión de los datos y combobox
        /// <summary>
        /// The timer is stopped and disposed first, so the load runs once per assignment. If
        /// reading fails, the error is stored, and neither the combo nor the grid is set up.
        /// </summary>
        private void LoTimer_Tick(object sender, EventArgs e)
        {
            ((Timer)sender).Stop();
            ((Timer)sender).Dispose();

            //leo los ficheros de facturas
            if (!_oImportaXDiarioFactuCert._LeerFacturas())
            {
                _cErrorMessage = _oImportaXDiarioFactuCert._ErrorMessage;
                return;
            }

            // The combo handler is attached inside ConfigurarCombos only after its DataSource is
            // set, so binding the items does not trigger a filter before _oFacturas exists.
            ConfigurarCombos();
            ConfigurarGrid();
        }
        /// <summary>
        /// The keys "1", "2" and "3" are the values that the selection handler compares against.
        /// </summary>
        private void ConfigurarCombos()
        {
            Dictionary<string, string> loVisualizacion = new Dictionary<string, string>();
            loVisualizacion.Add("1", "Todas las facturas");
            loVisualizacion.Add("2", "Facturas con errores");
            loVisualizacion.Add("3", "Facturas sin errores");

            ewComboMostrar.DataSource = new BindingSource(loVisualizacion, null);
            ewComboMostrar.DisplayMember = "Value";
            ewComboMostrar.ValueMember = "Key";
            ewComboMostrar.SelectedIndexChanged += EwComboMostrar_SelectedIndexChanged;
        }
        /// <summary>
        /// Key "1" rebinds the shared list, while "2" and "3" bind new lists holding only Error or
        /// only Correcto rows. Those lists hold the same row objects, so edits made in a filtered
        /// view still reach _oFacturas and count in _Save.
        /// </summary>
        private void EwComboMostrar_SelectedIndexChanged(object sender, EventArgs e)
        {
            string lcValue = ((KeyValuePair<string, string>)ewComboMostrar.SelectedItem).Key;

            if (lcValue == "1")
            {
                gridResultados.DataSource = _oFacturas;
            }
            else if (lcValue == "2")
            {
                gridResultados.DataSource = new BindingList<ResultadoFacturaTicket>(_oFacturas.Where(x => x._Resultado == TipoValidacion.Error).ToList());
            }
            else
            {
                gridResultados.DataSource = new BindingList<ResultadoFacturaTicket>(_oFacturas.Where(x => x._Resultado == TipoValidacion.Correcto).ToList());
            }
        }
        #endregion


        #region Configurar Grid
        private void ConfigurarGrid()
        {
            // Wraps the reader's invoice list, so rows seen by the grid and by _Save are the
            // reader's own objects.
            _oFacturas = new BindingList<ResultadoFacturaTicket>(_oImportaXDiarioFactuCert._Facturas);

            //Configuro la vista del grid
            gridResultados.AutoGenerateColumns = false;
            gridResultados.DataSource = _oFacturas;
            // If the columns already exist from an earlier load, only the data source is replaced,
            // and handlers and columns are not added a second time.
            if (gridResultados.Columns.Contains("_Resultado"))
            {
                return;
            }

            // The grid becomes editable, but every column except _TipoFactura is created
            // read-only, so invoice type is the only value a user can change.
            gridResultados.ReadOnly = false;
            gridResultados._FiltrarPorColumna = true;
            gridResultados.CellBeginEdit += GridResultados_CellBeginEdit;
            gridResultados.CellClick += GridResultados_CellClick;
            gridResultados.CellValueChanged += GridResultados_CellValueChanged;

            // Result column that shows an icon for the cell text "Error" or "Correcto" next to the
            // value.
            ewDataGridViewTextAndImageColumn loCol = new ewDataGridViewTextAndImageColumn();
            loCol.Name = "_Resultado";
            loCol.HeaderText = "Resultado";
            loCol._ListImages = new Dictionary<string, Image>();
            loCol._ListImages.Add("Error", brinoria.images.Properties.Resources.error_warning_red_16);
            loCol._ListImages.Add("Correcto", brinoria.images.Properties.Resources.Form_Ok_16x16);
            loCol.Width = 90;
            loCol.Visible = true;
            loCol.ReadOnly = true;
            loCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            loCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            loCol.SortMode = DataGridViewColumnSortMode.Automatic;
            loCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            loCol.DataPropertyName = "_Resultado";
            gridResultados.Columns.Add(loCol);

            CrearColumnaText("_Asiento", "Asiento", "_Asiento", 80, false, true, true);
            CrearColumnaCombo("_OrigenFactura", "Origen factura", typeof(OrigenFactura), "_OrigenFactura", 95, false, true, true);
            CrearColumnaText("_Factura", "Factura", "_Factura", 80, false, true, true);
            CrearColumnaCombo("_TipoFactura", "Tipo factura", typeof(TipoFactura), "_TipoFactura", 95, false, true, false);
            CrearColumnaText("_FicheroXML", "Fichero XML", "_FicheroXML", 120, false, true, true);
            CrearColumnaText("_Error", "Motivo del error", "_Error", 150, true, true, true);
        }
        /// <summary>
        /// Keeps _Resultado in step with the invoice type: NoCertificada makes the row Correcto,
        /// and any other type makes it Error. The row is taken from the current cell, which is the
        /// cell being edited.
        /// </summary>
        private void GridResultados_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            ResultadoFacturaTicket loRes = (ResultadoFacturaTicket)gridResultados.CurrentCell.OwningRow.DataBoundItem;
            if (loRes == null)
            {
                return;
            }

            if (gridResultados.Columns[e.ColumnIndex].Name == "_TipoFactura")
            {
                if (loRes._TipoFactura == TipoFactura.NoCertificada)
                {
                    loRes._Resultado = TipoValidacion.Correcto;
                }
                else
                    loRes._Resultado = TipoValidacion.Error;
            }
        }

        /// <summary>
        /// Runs the same column checks as CellBeginEdit on a plain click, so the user sees the
        /// blocking message even before trying to edit. The result is ignored here.
        /// </summary>
        private void GridResultados_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            ResultadoFacturaTicket loRes = (ResultadoFacturaTicket)gridResultados.CurrentCell.OwningRow.DataBoundItem;
            if (loRes == null)
            {
                return;
            }

            string lcColumna = gridResultados.Columns[e.ColumnIndex].Name;
            if (lcColumna == "_OrigenFactura")
            {
                ValidacionesColumnaOrigenFactura(loRes);

            }
            else if (lcColumna == "_TipoFactura")
            {
                ValidacionesColumnaTipoFactura(loRes);
            }
        }

        /// <summary>
        /// Cancels the edit when the column's check fails, so a blocked row's invoice type cannot
        /// change.
        /// </summary>
        private void GridResultados_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            ResultadoFacturaTicket loRes = (ResultadoFacturaTicket)gridResultados.CurrentCell.OwningRow.DataBoundItem;
            if (loRes == null)
            {
                return;
            }

            string lcColumna = gridResultados.Columns[e.ColumnIndex].Name;
            if (lcColumna == "_OrigenFactura")
            {
                if (!ValidacionesColumnaOrigenFactura(loRes))
                {
                    e.Cancel = true;
                    return;
                }

            }
            else if (lcColumna == "_TipoFactura")
            {
                if (!ValidacionesColumnaTipoFactura(loRes))
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Puts no restriction on the origin column and always allows it.
        /// </summary>
        private bool ValidacionesColumnaOrigenFactura(ResultadoFacturaTicket loRes)
        {
            return true;
        }
        /// <summary>
        /// Blocks a type change in two cases: when an XML file is already linked to the row, or
        /// when the entry holds several invoices. Each refusal shows a message box and returns
        /// false.
        /// </summary>
        private bool ValidacionesColumnaTipoFactura(ResultadoFacturaTicket loRes)
        {
            if (!String.IsNullOrWhiteSpace(loRes._FicheroXML))
            {
                FUNCTIONS._MessageBox("No se puede modificar el valor de ‘Tipo factura’ porque se ha realizado relación con fichero XML, si desea modificar valor deberá eliminar relación con fichero XML.", "Validación de facturas certificadas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (loRes._Multifactura)
            {
                FUNCTIONS._MessageBox("No se puede indicar que la factura es Certificada porque el asiento incluye varias facturas. Para poder importar facturas certificadas solo puede haber una factura en cada asiento.", "Validación de facturas certificadas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds a string text column bound to tcDataProperty. When tlFill is true, the column takes
        /// up the grid's remaining width.
        /// </summary>
        void CrearColumnaText(string tcName, string tcHeader, string tcDataProperty, int tnWidth, bool tlFill = false, bool tlVisible = true, bool tlReadOnly = false)
        {
            using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn())
            {
                col.Name = tcName;
                col.HeaderText = tcHeader;
                col.ValueType = typeof(string);
                col.Width = tnWidth;
                col.Visible = tlVisible;
                col.ReadOnly = tlReadOnly;
                col.DataPropertyName = tcDataProperty;
                if (tlFill)
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }

                gridResultados.Columns.Add(col);
            }
        }
        /// <summary>
        /// Adds a flat combo column whose items are every value of the enum toTipo. The cell value
        /// type is that enum, so it matches the bound enum property.
        /// </summary>
        void CrearColumnaCombo(string tcName, string tcHeader, Type toTipo, string tcDataProperty, int tnWidth, bool tlFill = false, bool tlVisible = true, bool tlReadOnly = false)
        {
            using (ewDataGridViewComboBoxColumn col = new ewDataGridViewComboBoxColumn())
            {
                col.Name = tcName;
                col.HeaderText = tcHeader;
                col.ValueType = toTipo;
                col.Width = tnWidth;
                col.FlatStyle = FlatStyle.Flat;
                col.Visible = tlVisible;
                col.ReadOnly = tlReadOnly;
                col.DataPropertyName = tcDataProperty;
                col.DataSource = Enum.GetValues(toTipo);
                if (tlFill)
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }

                gridResultados.Columns.Add(col);
            }
        }

        /// <summary>
        /// Opens the entry-details screen as a modal dialog, passing the selected row's entry
        /// number. Rows with no entry number above zero get a warning instead.
        /// </summary>
        private void btVerDatosAsiento_Click(object sender, EventArgs e)
        {
            if (gridResultados.CurrentRow == null)
            {
                return;
            }

            ResultadoFacturaTicket loRegis = (ResultadoFacturaTicket)gridResultados.CurrentRow.DataBoundItem;
            if (loRegis != null && loRegis._Asiento > 0)
            {
                _oNavigate._ShowDialog = true;
                _oNavigate._Navigate("IMEXASI_DATOSASIENTO", false, new object[] { loRegis._Asiento });
            }
            else
            {
                FUNCTIONS._MessageBox("La línea seleccionada no tiene número de asiento", "Importación facturas certificadas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            }
        }
        #endregion
    }
}
