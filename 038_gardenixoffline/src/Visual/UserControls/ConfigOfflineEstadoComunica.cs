/*
 * Shows the communication status of each branch in a read-only grid and opens related screens for
 * the selected branch. The constructor builds the designer controls and then binds the grid to the
 * business rule's _source, and the Load handler then calls that rule's _Load. Selecting a grid
 * cell stores the branch code in codigoSucursal. Both buttons pass that code on, and saving and
 * deleting are handed to the same rule object.
 */
using System;
using System.Windows.Forms;
using gardenix.offline.Negocio.Clases;
using brinoria.botones;
using brinoria.botones.Clases;
using brinoria.formul.UserControls;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.interficies;


namespace gardenix.offline.Visual.UserControls
{
    public partial class ConfigOfflineEstadoComunica : PaginaManteBase, ITabMante
    {
        #region Variables
        private EstadoComunicaBizRule _negocioEstadoComunica = new EstadoComunicaBizRule();
        /// <summary>
        /// Holds the code of the selected branch; it stays empty until a selection is made, so the
        /// buttons pass an empty code if nothing has been selected.
        /// </summary>
        private string codigoSucursal = "";
        #endregion
       
        #region Métodos
        /// <summary>
		/// Crea el control.
		/// Inicializa los componentes y configura el grid.
		/// </summary>
		public ConfigOfflineEstadoComunica()
        {
            InitializeComponent();

            ConfigurarGrid();
        }

        /// <summary>
        /// In read-only mode both buttons are disabled, so neither screen can be opened from here.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            btnSucursal.Enabled = !llReadOnlyPaginas;
            btnLogComunica.Enabled = !llReadOnlyPaginas;
        }

        public override void _Binding()
        {
        }

		/// <summary>
		/// Realiza las tareas necesarias al cargar el control
		/// </summary>
		private void ConfigOfflineEstadoComunica_Load(object sender, EventArgs e)
        {
            _negocioEstadoComunica._Load();
        }

        /// <summary>
        /// Configura el grid.
        /// </summary>
        private void ConfigurarGrid()
        {
            gridSucursales.Refresh();
            // Only the designer columns are shown, and they are matched to the data by their
            // DataPropertyName values.
            gridSucursales.AutoGenerateColumns = false;
            gridSucursales.RowHeadersVisible = false;
            gridSucursales.AllowUserToAddRows = false;
            gridSucursales.AllowUserToDeleteRows = false;
            gridSucursales.BorderStyle = BorderStyle.Fixed3D;
            gridSucursales.AllowUserToResizeRows = false;
            gridSucursales.AllowUserToResizeColumns = true;
            gridSucursales.AllowUserToOrderColumns = false;
            gridSucursales.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridSucursales.ScrollBars = ScrollBars.Vertical;
            // With cell selection, SelectedRows is usually empty, so the selection handler falls
            // back to the current cell's row.
            gridSucursales.SelectionMode = DataGridViewSelectionMode.CellSelect;
            gridSucursales.MultiSelect = false;
            gridSucursales.DataSource = _negocioEstadoComunica._source;
        }
        #endregion

        private void btnSucursal_Click(object sender, EventArgs e)
        {
            btMante f = new btMante();
            f._Form = "SUCURSALES_OFFLINE ";
            f._NombreManteNet = "SUCURSALES_OFFLINE";
            f._CrearNuevoCodigo = false;
            // Opens the existing branch record for the selected code rather than creating a new
            // one.
            f._Codigo = codigoSucursal;
            f.PerformClick();
        }

        private void btnLogComunica_Click(object sender, EventArgs e)
        {
            btListados f = new btListados();
            f._NombreListado = "REG_COMU";
            ConfiguradorFiltroVisual fv = new ConfiguradorFiltroVisual();
		    // Sets the branch range filter of the communications log to a single value, the
		    // selected branch.
		    fv._Unico = codigoSucursal;
            f._DefaultValues.Add("txtsucursalesDesdeHasta", fv);
            f.PerformClick();
        }

        public bool _Save()
        {
            return _negocioEstadoComunica._Save();
        }

        public bool _Delete()
        {
            return _negocioEstadoComunica._Delete();
        }

        private void gridSucursales_SelectionChanged(object sender, EventArgs e)
        {
            int fila = 0;
            if (gridSucursales.SelectedRows.Count > 0)
            {
                fila = gridSucursales.SelectedRows[0].Index;
            }
            else if (gridSucursales.CurrentCell != null)
            {
                fila = gridSucursales.CurrentCell.RowIndex;
            }
            else
            {
                return;
            }
            // Column 0 is SucursalCodigo, the first column added. A null cell value becomes an
            // empty string.
            codigoSucursal = Convert.ToString(gridSucursales[0, fila].Value);
        }
    }
}
