/*
 * Maintains a service-type record whose screen holds states, additional fields and two report
 * grids, internal and external. On load, _ConfiguraGridReports gives both report grids the same
 * three columns and handlers. _Binding reloads the additional fields, attaches the states grid and
 * fills the report grids through _RefreshGrids. Each row's REPORT cell swaps between two forms:
 * CellBeginEdit gives it the list of reports keyed by code, and CellEndEdit stores the chosen code
 * and shows only its name. _BloquearControles makes every grid read-only or editable from the
 * record's state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.formul.Forms;
using gardenix.services.Negocio;
using gardenix.services.Negocio.Mantes;
using gardenix.services.Negocio.Clases;

namespace gardenix.services.Visual.Forms
{
    public partial class frmTipoServicio : FormMante
    {
        public frmTipoServicio()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Casts the base maintenance object on each access, so it follows whatever record the base
        /// form holds.
        /// </summary>
        private TipoServicio _TipoServicio {  get { return (TipoServicio)_ewMante; } }

        /// <summary>
        /// The keys match the tab page names, so each image goes to the tab with that name.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpCamposAdicionales", brinoria.images.Properties.Resources.insert_line);
            _ImagenesOpciones.Add("tpImpresion", brinoria.images.Properties.Resources.components);
        }

        /// <summary>
        /// Runs the base binding first, then rebuilds the bindings specific to this form.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();

            //Forzamos que los campos adicionales lean de la base de datos
            _TipoServicio._ListCamposAdicionales = null;
            //Hacemos refresh de la lista (con esto la cargara de la base de datos)
            _TipoServicio._ListCamposAdicionales._Refresh();

            // Binding de los campos adicionales
            ewCamposAdicionales._ListCamposAdicionales = _TipoServicio._ListCamposAdicionales;

            // The states grid is attached only once, so later bindings keep the grid that is
            // already set.
            TipoServicio.EstadosTipo lEstados = _TipoServicio._EstadosTipo;
            if (lEstados._Grid == null)
            {
                lEstados._Grid = ewManteGridEstados;
            }
            // Guarded because the _Nombre column exists only when the bound list exposes that
            // property.
            if (ewManteGridEstados._Grid.Columns.Contains("_Nombre"))
            {
                ewManteGridEstados._Grid.Columns["_Nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            //Evento al almacenar estado, para que se active sin salir del checkbox
            ewManteGridEstados._Grid.CurrentCellDirtyStateChanged += ewManteGridEstados_CurrentCellDirtyStateChanged;
            _RefreshGrids();
        }

        /// <summary>
        /// Only the two checkbox columns commit at once; edits in other columns still commit when
        /// the cell is left.
        /// </summary>
        private void ewManteGridEstados_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            //Guardado después de cambiar el estado del checkbox (De otra manera no es evidente que bindea los cambios)
            string lColumnName = ewManteGridEstados._Grid.Columns[ewManteGridEstados._Grid.CurrentCell.ColumnIndex].Name;
            if (lColumnName == "_EstadoDefecto" || lColumnName == "_EstadoCierre")
            {
                //confirmamos el valor del checkbox
                ewManteGridEstados._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Columns are added in a fixed order (IDIOMA, REPORT, EDIT), and the handlers find them by
        /// name, so renaming one breaks those lookups.
        /// </summary>
        private void _ConfiguraGridReports(ewgrid toGrid)
        {
            using (var l_Idioma = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                l_Idioma.Name = "IDIOMA";
                l_Idioma.HeaderText = "Idioma";
                l_Idioma.DataPropertyName = "_NombreIdioma";
                l_Idioma.MinimumWidth = l_Idioma.Width = 330;
                l_Idioma.ReadOnly = true;

                toGrid.Columns.Add(l_Idioma);
            }

            // Left unbound because the cell's value switches between a report code and a report
            // name, which the handlers set by hand.
            using (var l_Report = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                l_Report.Name = "REPORT";
                l_Report.HeaderText = "Report";
                l_Report.MinimumWidth = l_Report.Width = 330;
                l_Report.DataPropertyName = "";
                l_Report.ReadOnly = false;

                toGrid.Columns.Add(l_Report);
            }

            // Shows an edit icon; a click on it in an editable grid opens the template dialog.
            using (var l_Edit = new Mantegrid.ewDataGridViewImageColumn())
            {
                l_Edit.Name = "EDIT";
                l_Edit.HeaderText = "";
                l_Edit.DataPropertyName = "";
                l_Edit.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                l_Edit.Image = global::brinoria.images.Properties.Resources.editar_16x16;
                l_Edit.ValueType = typeof(ewbutton);
                l_Edit.ReadOnly = false;

                toGrid.Columns.Add(l_Edit);
            }

            // With no automatic columns, only the three above appear, whatever properties the
            // bound list has.
            toGrid.AllowUserToAddRows = false;
            toGrid.AutoGenerateColumns = false;
            toGrid.AllowUserToResizeColumns = false;
            toGrid.DataError += ewGrid_DataError;
            toGrid.CellEndEdit += ewGrid_CellEndEdit;
            toGrid.CellBeginEdit += ewGrid_CellBeginEdit;
            toGrid.CellContentClick += ewGrid_CellContentClick;
            toGrid.DataBindingComplete += ewGrid_DataBindingComplete;

        }

        /// <summary>
        /// Runs after the user picks from the code-keyed list that CellBeginEdit loaded.
        /// </summary>
        private void ewGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var TGrid = (ewgrid)sender;
            //Si la columna es el REPORT, recuperamos su valor en la grid
            if (e.ColumnIndex == TGrid.Columns["REPORT"].Index)
            {
                DataGridViewRow lDgvRow = TGrid.Rows[e.RowIndex];
                IdiomaReports lReport = (IdiomaReports)lDgvRow.DataBoundItem;

                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)lDgvRow.Cells["REPORT"];
                cell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                cell.Style.Font = TGrid.Font;
                cell.FlatStyle = FlatStyle.Flat;
                cell.DataSource = null;

                // The cell value is a code here, because ValueMember is Codigo. If the user picks
                // code 12, the row's default becomes 12, the list is cleared, and the cell shows
                // only that report's name.
                lReport._CodigoReportDefecto = Convert.ToInt32(lDgvRow.Cells["REPORT"].Value);
                string lNombreReport = lReport._NombreReportDefecto.Trim();
                cell.Items.Clear();
                cell.Items.Add(lNombreReport);
                lDgvRow.Cells["REPORT"].Value = lNombreReport;
            }
        }
        /// <summary>
        /// Being empty, this handler stops the grid from showing its default error dialog for any
        /// data error in these grids.
        /// </summary>
        private void ewGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Ignored while the grid is read-only, so a record that is only being shown cannot change
        /// its templates.
        /// </summary>
        private void ewGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var TGrid = (ewgrid)sender;
            if (e.ColumnIndex == TGrid.Columns["EDIT"].Index && !TGrid.ReadOnly)
            {
                IdiomaReports lReportActual;
                DataGridViewRow lDgvRow = TGrid.Rows[e.RowIndex];

                lReportActual = (IdiomaReports)lDgvRow.DataBoundItem;

                // The dialog starts from the row's default report code, report type and language.
                ReportTemplate fReport = new ReportTemplate(_TipoServicio._ReportTemplates._ConfigReportTemplates);                

                fReport._Codigo = Convert.ToString(lReportActual._CodigoReportDefecto).Trim();
                fReport._TipoReport = _TipoServicio._ReportTemplates._GetTipoReport(lReportActual._TipoReport);
                fReport._Idioma = lReportActual._CodigoIdioma;

                fReport._Codigo = Convert.ToString(lReportActual._CodigoReportDefecto).Trim();
                fReport._ForzarShowDialog = true;

                // After the dialog closes, the templates are reloaded so both grids show any new
                // default.
                fReport._Show();

                _RefreshGrids();
            }
        }
        /// <summary>
        /// Reloads the templates and splits the default reports by type: type 1 goes to the
        /// internal grid and type 2 to the external grid. Rows of any other type appear in neither
        /// grid.
        /// </summary>
        private void _RefreshGrids()
        {
            _TipoServicio._ReportTemplates._Refresh();

            List<IdiomaReports> lListReports = _TipoServicio._ReportTemplates._GetReportsPredetByTipo();
            ewGridInterno.DataSource = lListReports.Where(f => f._TipoReport == 1).ToList();
            ewGridExterno.DataSource = lListReports.Where(f => f._TipoReport == 2).ToList();

        }
        /// <summary>
        /// Each new binding replaces every REPORT cell with a combo whose list holds only the row's
        /// default report name, so the cell shows a name and not a code.
        /// </summary>
        private void ewGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            var TGrid = (ewgrid)sender;
            foreach (DataGridViewRow l_Row in TGrid.Rows)
            {
                DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                cell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                string lNombreReport = ((IdiomaReports)l_Row.DataBoundItem)._NombreReportDefecto.Trim();
                cell.Style.Font = TGrid.Font;
                cell.FlatStyle = FlatStyle.Flat;
                cell.Items.Add(lNombreReport);
                l_Row.Cells["REPORT"] = cell;
                // An empty name leaves the cell with no value, so rows without a default report
                // look blank.
                if (!String.IsNullOrEmpty(lNombreReport))
                {
                    l_Row.Cells["REPORT"].Value = lNombreReport;
                }

                l_Row.Cells["EDIT"].Value = brinoria.images.Properties.Resources.editar_16x16;
            }
        }


        /// <summary>
        /// Swaps the cell's list to all of the row's reports, shown by NOMBRE and stored by Codigo,
        /// so the choice made while editing is a code.
        /// </summary>
        private void ewGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var TGrid = (ewgrid)sender;
            DataGridViewRow lDgvRow = TGrid.Rows[e.RowIndex];
            DataGridViewComboBoxCell lDGVComboCell = (DataGridViewComboBoxCell)lDgvRow.Cells["REPORT"];
            IdiomaReports lReport = (IdiomaReports)lDgvRow.DataBoundItem;

            lDGVComboCell.Items.Clear();
            lDGVComboCell.DisplayMember = "NOMBRE";
            lDGVComboCell.ValueMember = "Codigo";
            lDGVComboCell.DataSource = lReport._DataTableReports();

            //ponemos el report que es el CUALIFICADO
            int lCodReport = lReport._CodigoReportDefecto;
            // A code of zero or below is not selected, so the cell keeps its value and no report
            // is chosen.
            if (lCodReport > 0)
            {
                lDgvRow.Cells["REPORT"].Value = lCodReport;
            }
            lDGVComboCell.Style.Font = TGrid.Font;
            lDGVComboCell.FlatStyle = FlatStyle.Flat;


        }
        /// <summary>
        /// Applies the base locking, then sets the grids of this form from the record's state.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // States not listed in the switch keep the default false, so those grids stay
            // editable.
            bool lReadOnly = false;
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    lReadOnly = false;
                    break;
                case ewMante._EstadosMantenimiento.SinRegistro:
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    lReadOnly = true;
                    break;
            }
            ewManteGridEstados._ReadOnly = lReadOnly;
            ewCamposAdicionales._ReadOnly = lReadOnly;

            ewGridInterno.ReadOnly = ewGridExterno.ReadOnly = lReadOnly;
        }

        /// <summary>
        /// The REPORT and EDIT columns are created here, and the handlers look them up, so these
        /// calls must run before either grid raises those events.
        /// </summary>
        private void frmTipoServicio_Load(object sender, EventArgs e)
        {
            _ConfiguraGridReports(ewGridInterno);
            _ConfiguraGridReports(ewGridExterno);
        }
    }
}
