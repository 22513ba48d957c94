/*
 * Shows three read-only grids (document series, warehouses and tills), each bound to the `_source`
 * of its own business-rule object. Each grid's selection handler stores the first-column code of
 * the selected row in a field, and the matching button opens a maintenance screen for that code. A
 * combo for log retention is bound to the branch rule's `Ultimo_Log` property. `_Save`, `_Delete`
 * and `_Load` all go only to the branch rule (`_negocioSucursal`), which both the warehouse grid
 * and the combo binding share.
 */
using gardenix.offline.Negocio.Clases;
using brinoria.botones;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static gardenix.offline.Negocio.Clases.GeneralSucursalBizRule;

namespace gardenix.offline.Visual.UserControls
{
    public partial class ConfigOfflineGeneralSucursal : brinoria.formul.UserControls.PaginaManteBase, ITabMante
    {
        GeneralSucursalBizRule _negocioSucursal = new GeneralSucursalBizRule();
        GeneralSerieBizRule _negocioSerie = new GeneralSerieBizRule();
        GeneralCajaBizRule _negocioCaja = new GeneralCajaBizRule();

        /// <summary>
        /// Each code holds the first-column value of the last selected row in its grid. It stays ""
        /// until that grid raises `SelectionChanged`, so a button click before any selection passes
        /// an empty code.
        /// </summary>
        private String codigoSerie = "";
        private String codigoAlmacen = "";
        private String codigoCaja = "";

        public ConfigOfflineGeneralSucursal()
        {
            InitializeComponent();

            // Fills the combo's list and sets `DisplayMember`/`ValueMember` before `_Binding` adds
            // the `SelectedValue` binding, so the bound enum value has items to match.
            prepararUltimoLog();
            ConfigurarGridSeries();
            ConfigurarGridAlmacenes();
            ConfigurarGridCajas();
        }

        /// <summary>
        /// The read-only flag disables only the buttons and the combo. The grids need no change
        /// because they are set to `EditProgrammatically` and disallow adding or deleting rows.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            btnSeries.Enabled = !llReadOnlyPaginas;
            btnAlmacen.Enabled = !llReadOnlyPaginas;
            btnCajas.Enabled = !llReadOnlyPaginas;
            ewcmbUltimoLog.Enabled = !llReadOnlyPaginas;
        }

        /// <summary>
        /// `_Binding` may run more than once. The first call adds the formatted `SelectedValue`
        /// binding, and later calls only re-read the value from `_negocioSucursal`, because adding
        /// a second binding to the same property would throw. This assumes the `SelectedValue`
        /// binding is at index 0.
        /// </summary>
        public override void _Binding()
        {
            if (ewcmbUltimoLog.DataBindings["SelectedValue"] != null)
            {
                ewcmbUltimoLog.DataBindings[0].ReadValue();
                return;
            }
            ewcmbUltimoLog.DataBindings.Add("SelectedValue", _negocioSucursal, "Ultimo_Log", true);
        }

        /// <summary>
        /// Each enum member's description becomes the shown key and the member becomes the value.
        /// `Dictionary.Add` throws if two members share a description. `ToList` yields
        /// `KeyValuePair` items, hence the "Key" and "Value" member names.
        /// </summary>
        private void prepararUltimoLog()
        {
            Dictionary<String, UltimoLog> items = new Dictionary<String, UltimoLog>();

            foreach (UltimoLog u in Enum.GetValues(typeof(UltimoLog)))
            {
                items.Add(u.__GetDescription(), u);
            }
            ewcmbUltimoLog.DisplayMember = "Key";
            ewcmbUltimoLog.ValueMember = "Value";
            ewcmbUltimoLog.DataSource = items.ToList();
        }

        /// <summary>
        /// Both this handler and the public `_Load` reload the branch rule, which also refreshes
        /// the warehouse grid and the combo through their bindings.
        /// </summary>
        private void ConfigOfflineGeneralSucursal_Load(object sender, EventArgs e)
        {
            _negocioSucursal._Load();
        }

        /// <summary>
        /// With `AutoGenerateColumns` off, only the designer columns (bound to LETRA and _NOMBRE)
        /// appear, whatever fields the source carries.
        /// </summary>
        private void ConfigurarGridSeries()
        {
            gridSeriesDoc.Refresh();
            gridSeriesDoc.AutoGenerateColumns = false;
            gridSeriesDoc.RowHeadersVisible = false;
            gridSeriesDoc.AllowUserToAddRows = false;
            gridSeriesDoc.AllowUserToDeleteRows = false;
            gridSeriesDoc.BorderStyle = BorderStyle.Fixed3D;
            gridSeriesDoc.AllowUserToResizeRows = false;
            gridSeriesDoc.AllowUserToResizeColumns = true;
            gridSeriesDoc.AllowUserToOrderColumns = false;
            gridSeriesDoc.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridSeriesDoc.ScrollBars = ScrollBars.Vertical;
            gridSeriesDoc.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridSeriesDoc.MultiSelect = false;

            gridSeriesDoc.DataSource = _negocioSerie._source;

            gridSeriesDoc.SelectionChanged += new EventHandler(gridSeriesDoc_SelectionChanged);
        }

        private void ConfigurarGridAlmacenes()
        {
            gridAlmacenes.Refresh();
            gridAlmacenes.AutoGenerateColumns = false;
            gridAlmacenes.RowHeadersVisible = false;
            gridAlmacenes.AllowUserToAddRows = false;
            gridAlmacenes.AllowUserToDeleteRows = false;
            gridAlmacenes.BorderStyle = BorderStyle.Fixed3D;
            gridAlmacenes.AllowUserToResizeRows = false;
            gridAlmacenes.AllowUserToResizeColumns = true;
            gridAlmacenes.AllowUserToOrderColumns = false;
            gridAlmacenes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridAlmacenes.ScrollBars = ScrollBars.Vertical;
            gridAlmacenes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridAlmacenes.MultiSelect = false;

            gridAlmacenes.DataSource = _negocioSucursal._source;

            gridAlmacenes.SelectionChanged += new EventHandler(gridAlmacenes_SelectionChanged);
        }

        private void ConfigurarGridCajas()
        {
            // Without the TPV module the till controls are hidden, but the grid is still
            // configured and bound below.
            if (!EW_GLOBAL._ModuloActivo("TPV"))
            {
                lblCajas.Visible = false;
                gridCajas.Visible = false;
                btnCajas.Visible = false;
            }

            gridCajas.Refresh();
            gridCajas.AutoGenerateColumns = false;
            gridCajas.RowHeadersVisible = false;
            gridCajas.AllowUserToAddRows = false;
            gridCajas.AllowUserToDeleteRows = false;
            gridCajas.BorderStyle = BorderStyle.Fixed3D;
            gridCajas.AllowUserToResizeRows = false;
            gridCajas.AllowUserToResizeColumns = true;
            gridCajas.AllowUserToOrderColumns = false;
            gridCajas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridCajas.ScrollBars = ScrollBars.Vertical;
            gridCajas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridCajas.MultiSelect = false;

            gridCajas.DataSource = _negocioCaja._source;

            gridCajas.SelectionChanged += new EventHandler(GridCajas_SelectionChanged);
        }

        /// <summary>
        /// Opens the "ALMACEN" maintenance screen on the stored code with `_CrearNuevoCodigo`
        /// false, so no new code is requested. The series and till buttons follow the same pattern
        /// with "LETRAS" and "CAJAS_TPV".
        /// </summary>
        private void btnAlmacen_Click(object sender, EventArgs e)
        {
            btMante btnMante = new btMante();
            btnMante._Form = "ALMACEN";
            btnMante._NombreManteNet = "ALMACEN";
            btnMante._CrearNuevoCodigo = false;
            btnMante._Codigo = codigoAlmacen;
            btnMante.PerformClick();
        }

        private void btnSeries_Click(object sender, EventArgs e)
        {
            btMante btnMante = new btMante();
            btnMante._Form = "LETRAS";
            btnMante._NombreManteNet = "LETRAS";
            btnMante._CrearNuevoCodigo = false;
            btnMante._Codigo = codigoSerie;
            btnMante.PerformClick();
        }

        private void btnCajas_Click(object sender, EventArgs e)
        {
            btMante btnMante = new btMante();
            btnMante._Form = "CAJAS_TPV";
            btnMante._NombreManteNet = "CAJAS_TPV";
            btnMante._CrearNuevoCodigo = false;
            btnMante._Codigo = codigoCaja;
            btnMante.PerformClick();
        }

        /// <summary>
        /// Only the branch rule is saved here; `_negocioSerie` and `_negocioCaja` are only read for
        /// display.
        /// </summary>
        public Boolean _Save()
        {
            return _negocioSucursal._Save();
        }

        public Boolean _Delete()
        {
            return _negocioSucursal._Delete();
        }

        public void _Load()
        {
            _negocioSucursal._Load();
        }

        /// <summary>
        /// Prefers the first selected row, which `FullRowSelect` normally fills. It falls back to
        /// the current cell's row, and returns without changing the code if neither exists. Column
        /// 0 is the ALMACEN column, and `Convert.ToString` turns a null or DBNull value into "".
        /// </summary>
        private void gridAlmacenes_SelectionChanged(object sender, EventArgs e)
        {
            Int32 indice = 0;

            if (gridAlmacenes.SelectedRows.Count > 0)
            {
                indice = gridAlmacenes.SelectedRows[0].Index;
            }
            else
            {
                if (gridAlmacenes.CurrentCell == null) return;
                indice = gridAlmacenes.CurrentCell.RowIndex;
            }

            codigoAlmacen = Convert.ToString(gridAlmacenes[0, indice].Value);
        }

        /// <summary>
        /// Same row lookup as the warehouse grid; column 0 here is the LETRA column.
        /// </summary>
        private void gridSeriesDoc_SelectionChanged(object sender, EventArgs e)
        {
            Int32 indice = 0;

            if (gridSeriesDoc.SelectedRows.Count > 0)
            {
                indice = gridSeriesDoc.SelectedRows[0].Index;
            }
            else
            {
                if (gridSeriesDoc.CurrentCell == null) return;
                indice = gridSeriesDoc.CurrentCell.RowIndex;
            }

            codigoSerie = Convert.ToString(gridSeriesDoc[0, indice].Value);
        }

        /// <summary>
        /// Same row lookup again; column 0 is the CAJA column, and the stored code is used by
        /// `btnCajas` even while the till controls are hidden.
        /// </summary>
        private void GridCajas_SelectionChanged(object sender, EventArgs e)
        {
            Int32 indice = 0;

            if (gridCajas.SelectedRows.Count > 0)
            {
                indice = gridCajas.SelectedRows[0].Index;
            }
            else
            {
                if (gridCajas.CurrentCell == null) return;
                indice = gridCajas.CurrentCell.RowIndex;
            }

            codigoCaja = Convert.ToString(gridCajas[0, indice].Value);
        }
    }
}
