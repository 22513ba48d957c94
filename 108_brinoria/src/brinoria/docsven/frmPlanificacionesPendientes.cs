/*
 * Shows a dialog that lists pending plannings from a DataTable supplied by the caller, lets the
 * user tick which ones to process, and returns the ticked rows. The constructor stores the table,
 * OnShown builds the grid columns and binds the table, and the binding-complete handler ticks
 * every row. "Ver plantilla" opens the template of the current row and leaves the dialog open.
 * "Generar documentos" copies the ticked rows into _CheckedRows and closes with OK, so callers
 * should read _CheckedRows only after an OK result.
 */
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class frmPlanificacionesPendientes : FormDialog
    {
        /// <summary>
        /// Datos a mostrar en el grid
        /// </summary>
        private DataTable _oData { get; }
        /// <summary>
        /// Elementos seleccionados
        /// </summary>
        public List<DataRow> _CheckedRows { get; set; } = new List<DataRow>();

        /// <summary>
        /// Constructor
        /// </summary>
        public frmPlanificacionesPendientes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toData"></param>
        public frmPlanificacionesPendientes(DataTable toData) :
            this()
        {
            // This is the only place _oData is set. The parameterless constructor leaves it null,
            // so the grid is then bound to null.
            _oData = toData;
        }

        /// <summary>
        /// Evento On Shown
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            #region Crear columnas de grid
            // The check column has an empty DataPropertyName, so its values live only in the grid
            // cells and never reach the DataTable. That is why the binding handler fills it and
            // the generate button reads it from the cells.
            using (var dgvCheckBoxColumn = new ewDataGridViewCheckBoxColumn
            {
                Name = "CHECK",
                HeaderText = "",
                DataPropertyName = "",
                _SelectionColumn = true,
                ValueType = typeof(bool),
                Visible = true,
                _NoParar = false,
                ReadOnly = false,
                Width = 26,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                ToolTipText = "Seleccionar"
            })
                ewGrid.Columns.Add(dgvCheckBoxColumn);
            // The bound columns need PLANTILLA, NOMBRE, ESTADO and FECHA columns in the supplied
            // table. PLANTILLA is also read straight from the DataRow when a template is opened.
            using (var DataGridViewTextBoxColumn = new ewDataGridViewTextBoxColumn
            {
                DataPropertyName = "PLANTILLA",
                Name = "PLANTILLA",
                HeaderText = "Código",
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleLeft },
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                Width = 100
            })
                ewGrid.Columns.Add(DataGridViewTextBoxColumn);
            using (var DataGridViewTextBoxColumn = new ewDataGridViewTextBoxColumn
            {
                DataPropertyName = "NOMBRE",
                Name = "NOMBRE",
                HeaderText = "Plantilla",
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleLeft },
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            })
                ewGrid.Columns.Add(DataGridViewTextBoxColumn);
            using (var DataGridViewTextBoxColumn = new ewDataGridViewTextBoxColumn
            {
                DataPropertyName = "ESTADO",
                Name = "ESTADO",
                HeaderText = "Estado",
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleLeft },
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                Width = 100
            })
                ewGrid.Columns.Add(DataGridViewTextBoxColumn);
            using (var DataGridViewTextBoxColumn = new ewDataGridViewTextBoxColumn
            {
                DataPropertyName = "FECHA",
                Name = "FECHA",
                HeaderText = "Fecha planificada",
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                Width = 160
            })
                ewGrid.Columns.Add(DataGridViewTextBoxColumn);

            // The handler is subscribed before DataSource is assigned, so the first binding
            // already runs it.
            ewGrid.DataBindingComplete += EwGrid_DataBindingComplete;
            #endregion
            // This must be set before DataSource is assigned. Otherwise the grid would add one
            // column per DataTable column alongside the columns built above.
            ewGrid.AutoGenerateColumns = false;
            // Without the blank new-row line, every grid row is backed by a DataRowView.
            ewGrid.AllowUserToAddRows = false;
            ewGrid.DataSource = _oData;
            AcceptButton = ewGenerarDoc;

        }

        /// <summary>
        /// Evento cuando full el grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            ewGrid.Columns["CHECK"].Tag = "checked";
            // Every row starts ticked, so by default generating processes all pending plannings.
            ewGrid.Rows.Cast<DataGridViewRow>().ToList().ForEach(f => f.Cells["CHECK"].Value = true);
        }
        /// <summary>
        /// Ver plantilla seleccionada
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Nothing opens when there is no current cell. The template is looked up by the
            // PLANTILLA code of the current row and loaded before it is shown.
            if (ewGrid.CurrentCell != null && ewGrid.CurrentCell.OwningRow.DataBoundItem is DataRowView current)
            {
                using (var p = new PlantillasVenta(Convert.ToString(current.Row["PLANTILLA"])))
                {
                    p._Load();
                    p._ForzarShowDialog = true;
                    p._Show();
                }
            }
            // Setting the result to None keeps this dialog open after the click, whether or not a
            // template was shown.
            DialogResult = DialogResult.None;
        }
        private void ewGenerarDoc_Click(object sender, EventArgs e)
        {
            // Convert.ToBoolean turns a null cell into false, so only explicitly ticked,
            // data-bound rows are kept. The list replaces any previous one and may be empty even
            // though the result is OK.
            _CheckedRows = ewGrid.Rows.Cast<DataGridViewRow>().Where(s => Convert.ToBoolean(s.Cells["CHECK"].Value) && s.DataBoundItem is DataRowView).
                Select(y => y.DataBoundItem as DataRowView).Select(n => n.Row).ToList();
            DialogResult = DialogResult.OK;
        }
    }
}
