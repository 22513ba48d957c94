/*
 * Shows the rows returned by UltimosAlbaranesProduccion, filtered by year, date range, state and
 * article, and lets the user mark one row to capture it or open it. The base class calls
 * _Cargar_Datos on load, but the year combo is only filled in Init, which runs from OnShown. Init
 * then moves the designer panels into the base filter containers, sets up both grids, queries and
 * hooks the grid events. Picking a year only resets the dates; the grid reloads through
 * OnRefrescarClick. Clicking or pressing Enter on the selection column keeps at most one row
 * marked, and GetAlbaranProduccionSeleccionado reads that row after a capture.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.docsven;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Negocio.Listados;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmUltimosAlbaranesFabrica : FormSalirClienteArticulo
    {
        /// <summary>
        /// Starts as the global wc_any value. GetAlbaranProduccionSeleccionado overwrites it with
        /// the marked row's EJERCICIO when that column exists, so callers should read it after a
        /// capture.
        /// </summary>
        public string _ConexionSeleccionada = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        public List<object> _Lineas;
        /// <summary>
        /// Read only in Init. When set, its _Solo_Lectura disables both action buttons, and a
        /// DepositoVenta type hides Ver Documento.
        /// </summary>
        public dynamic _Documento;

        /// <summary>
        /// DataTable que alberga los años en los que se encuentra la contabilidad
        /// </summary>
        private DataTable _ldtEjers = new DataTable();
        private brinoria.ewbase.ewMascara _oMascaraPrecio = new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
        private brinoria.ewbase.ewMascara _oMascaraPorcent = new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
        private brinoria.ewbase.ewMascara _oMascaraUnidades = new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
        private brinoria.ewbase.ewMascara _oMascaraPeso = new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
        private brinoria.ewbase.ewMascara _oMascaraCajas = new brinoria.ewbase.ewMascara("999,999");
        /// <summary>
        /// Name of the selection check column. Other methods also use the literal "sel", so both
        /// must stay the same.
        /// </summary>
        string _cNomColSeleccionar = "sel";
        /// <summary>
        /// Cleared by IsValidDetalle and shown in the warning when a row is rejected.
        /// </summary>
        string MotivoDetalleInvalido = string.Empty;
        #region constructor
        public frmUltimosAlbaranesFabrica()
        {
            this.InitializeComponent();
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarAccesoFavoritos = false;
            this._Pantalla = "UltimosAlbaranesFabrica";
            this._PermitirCambioDivisa = false;
        }
        protected override void _Cargar_Datos()
        {
            // If this runs before Init has filled the year combo, SelectedValue is null and the
            // refresh returns without querying.
            base._Cargar_Datos();
            this._Refrescar_Datos();
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Init runs here, after the base class, so filters and grids are set up once the form
            // is first shown.
            this.Init();
        }
        private void Init()
        {
            // These overrides replace the designer's _FiltrarCliente = true at run time.
            this._FiltrarCliente = false;
            this._FiltrarDivisa = false;
            this.ConfigurarComboEjercicios();

            // The chosen text is passed as is to UltimosAlbaranesProduccion as the state filter.
            this.cmbFiltroEstado.Items.Add("Todos");
            this.cmbFiltroEstado.Items.Add("Acabados");
            this.cmbFiltroEstado.Items.Add("No acabados");
            this.cmbFiltroEstado.SelectedItem = "Todos";

            // The dates are set after the year combo is configured. The combo's change handler is
            // attached only after its initial selection, so it does not overwrite these period
            // dates at startup.
            this.dtFechaDesde.Value = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            this.dtFechaHasta.Value = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            // The designer locations of these panels stop mattering once they are re-parented into
            // the base filter containers.
            _oFiltroHorizontal.Controls.Add(this.panelFiltrosHorizontales);
            _oFiltroVertical.Controls.Add(this.panelFiltrosVerticales);
            _oFiltroVertical.Dock = DockStyle.Fill;

            _oTablePpal.Width = this._CalcularAnchoControlCabecera();

            this.btRefrescar.Visible = true;//x si el form base lo tiene a false
            ewgridViewListDatos.Location = this._CalcularLocationDatos();
            // Both grids share the same position and size, the form width minus 41 and the height
            // the base class reports.
            ewgridViewListDatos.Size = new System.Drawing.Size(this.Width - 41, this._CalcularAlturaDisponible());
            ewgridViewListDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridViewListDatos.ReadOnly = true;

            ewgridDatos.Location = this._CalcularLocationDatos();
            ewgridDatos.Size = new System.Drawing.Size(this.Width - 41, this._CalcularAlturaDisponible());
            ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridDatos.ReadOnly = true;
            ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ewgridDatos.RowHeadersWidth = 24;
            ewgridDatos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ewgridDatos.AllowUserToAddRows = false;
            ewgridDatos.AllowUserToDeleteRows = false;
            this.btRefrescar.Image = Resources.refresh;
            this.btRefrescar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // This is the first refresh that can query, because the year combo now has a value.
            this._Refrescar_Datos();

            if (_Documento != null)
            {
                this.btVerDocumento.Enabled = !(bool)this._Documento._Solo_Lectura;
                this.btCapturar.Enabled = this.btVerDocumento.Enabled;
                this.btVerDocumento.Visible = this.btVerDocumento.Visible && (this._Documento._TipoDocumento != eTipoDocumento.DepositoVenta);
            }

            // Grid events are hooked here rather than in the designer.
            if (!DesignMode)
            {
                ewgridViewListDatos._AfterColumnReorder += new gridViewList._AfterColumnReorderEvent(this.EwgridViewListDatos__AfterColumnReorder);
                ewgridViewListDatos.CellClick += new DataGridViewCellEventHandler(Evento_ewgridDetalle_CellClick);
                ewgridViewListDatos.KeyDown += new KeyEventHandler(this.EventoGrid_KeyDown);
            }
        }
        #endregion
        #region eventos
        private void EwgridViewListDatos__AfterColumnReorder()
        {
            // A local of type ewgrid lets the grid be passed to the ref ewgrid parameter. Column
            // settings are reapplied after the user reorders columns.
            ewgrid activeGrid = this.ewgridViewListDatos;
            this.ConfigurarColumnasEditables(ref activeGrid);
        }
        private void ConfigurarComboEjercicios()
        {
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "EJERCICI"), ref this._ldtEjers);
            int i = 0;
            string[] sAnys = new string[this._ldtEjers.Rows.Count + 1];//+1 x el todos

            foreach (DataRow ldtPedTmp in this._ldtEjers.Rows)
            {
                sAnys[i] = ldtPedTmp["any"].ToString().Trim();
                i++;
            }
            sAnys[i] = "Todos";
            this.cmbEjercicios.DataSource = sAnys;

            // The selection is set before the handler is attached, so this first selection does
            // not change the dates.
            this.cmbEjercicios.SelectedItem = (EW_GLOBAL._GetVariable("wc_any")).ToString().Trim();
            this.cmbEjercicios.SelectedIndexChanged += new EventHandler(this.CmbEjercicios_SelectedIndexChanged);
            this.cmbEjercicios.Enabled = true;
        }
        private void _Refrescar_Datos()
        {
            Dictionary<string, object> Params_Consulta = new Dictionary<string, object>(10);

            // The combo has no selection before ConfigurarComboEjercicios runs, so nothing is
            // queried then.
            if (this.cmbEjercicios.SelectedValue == null)
                return;

            string[] sAnys;
            if (this.cmbEjercicios.SelectedValue.ToString().Trim() == "Todos")
            {
                sAnys = (string[])this.cmbEjercicios.DataSource;
                Array.Resize(ref sAnys, sAnys.Length - 1);
            }
            else
            {
                sAnys = new string[1];
                sAnys[0] = this.cmbEjercicios.SelectedValue.ToString().Trim();
            }

            // Filters go both into the parameter dictionary and into the listing constructor. The
            // year array is passed separately to _Execute.
            Params_Consulta.Add("FechaDesde", this.dtFechaDesde.Value);
            Params_Consulta.Add("FechaHasta", this.dtFechaHasta.Value);
            Params_Consulta.Add(Listados._Tipo_Filtro_String.Articulo.ToString() + "Unico", txtArticulo._Codigo.Trim());
            this._Listado = new UltimosAlbaranesProduccion(this.txtArticulo._Codigo.Trim(), this.dtFechaDesde.Value, this.dtFechaHasta.Value, this.cmbFiltroEstado.SelectedItem.ToString().Trim(), this.cmbEjercicios.SelectedValue.ToString().Trim());
            DataTable ldt = this._Listado._Execute(Params_Consulta, null, sAnys);
            this._GridDataSource = this._Listado;

            //Muestra 1 ó 2 subtotales en función de si hay filtro o no de Divisa
            this._ConfigurarGridDivisa(this._Listado, ref this.ewgridDatos);
            // The same ewgrid local is used for the ref calls below.
            ewgrid activeGrid = this.ewgridViewListDatos;
            this._ConfigurarGridDivisa(this._Listado, ref activeGrid);
            this._Nombre_Columnas(ref activeGrid);
            this.ewgridViewListDatos._Listado = this._Listado;
            this.ConfigurarColumnasEditables(ref activeGrid);

            //Campo que usa la utilidad de redimensionamiento de columnas del listado (ewPrintControls.cs)
            this.btImprimir1._FieldNameOnAutosizeForze = "nom_art";

            this.btImprimir1._Filtros.Clear();
            this.btImprimir1._Filtros.Add("Ejercicio", (System.Globalization.CultureInfo.CurrentCulture.TextInfo).ToTitleCase(this.cmbEjercicios.SelectedValue.ToString().Trim().ToLower()));
            this.btImprimir1._Filtros.Add("FechaDesde", this.dtFechaDesde.Value.ToString("dd/MM/yyyy"));
            this.btImprimir1._Filtros.Add("FechaHasta", this.dtFechaHasta.Value.ToString("dd/MM/yyyy"));

            // DefaultView.ToTable copies the rows in the view's current filter and sort before the
            // listing's columns are removed.
            this.btImprimir1._DataTable = this._SuprimirColumnas(ldt.DefaultView.ToTable(), this._Listado);
            this.btImprimir1._Report = "list_ultimos_albaranes_prod.report";
        }
        /// <summary>
        /// Works on ewgridViewListDatos whatever grid is passed. Every column is locked, so the sel
        /// check changes only through EvaluarFilaGrid. It also narrows sel to 30 pixels and hides
        /// EJERCICIO.
        /// </summary>
        private void ConfigurarColumnasEditables(ref ewgrid toGrid)
        {
            this.ewgridViewListDatos.ReadOnly = true;
            foreach (DataGridViewColumn oColumn in this.ewgridViewListDatos.Columns)
            {
                this.ewgridViewListDatos.Columns[oColumn.Name].ReadOnly = true;
                if (oColumn.Name == this._cNomColSeleccionar)
                    this.ewgridViewListDatos.Columns[oColumn.Name].Width = 30;
                if (oColumn.Name == "EJERCICIO")
                    this.ewgridViewListDatos.Columns[oColumn.Name].Visible = false;
            }
        }
        private void BtCapturar_Click(object sender, EventArgs e)
        {
            // The form closes with OK only when a row is marked; otherwise the click does nothing.
            if (!string.IsNullOrWhiteSpace(this.GetAlbaranProduccionSeleccionado()))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        /// <summary>
        /// Recoge el número de albarán de producción seleccionado.
        /// </summary>
        public string GetAlbaranProduccionSeleccionado()
        {
            // Returns the first marked row. MarcarFilaDeDetalle keeps at most one row marked.
            // PadLeft(10) left-fills with spaces, so "123" becomes seven spaces plus "123". Longer
            // numbers are unchanged, and with no mark the result is "".
            foreach (DataGridViewRow oRow in ewgridViewListDatos.Rows)
            {
                if (Convert.ToBoolean(oRow.Cells["sel"].Value))
                {
                    if (this.ewgridViewListDatos.Columns.Contains("EJERCICIO"))
                        this._ConexionSeleccionada = Convert.ToString(oRow.Cells["EJERCICIO"].Value);
                    return Convert.ToString(oRow.Cells["numero"].Value).PadLeft(10);
                }
            }
            return "";
        }
        private void BtVerDocumento_Click(object sender, EventArgs e)
        {
            // Opens the row of the current cell, which need not be the marked row.
            if (this.ewgridViewListDatos.CurrentCell != null)
                if (this.ewgridViewListDatos.CurrentCell.RowIndex >= 0)
                {
                    AlbaranProduccion oDoc = new AlbaranProduccion();
                    // The connection comes from the row's EJERCICIO before the number is set, so
                    // the document is looked up in that year.
                    if (this.ewgridViewListDatos.Columns.Contains("EJERCICIO"))
                        oDoc._EstablecerConexion(this.ewgridViewListDatos.Rows[this.ewgridViewListDatos.CurrentCell.RowIndex].Cells["EJERCICIO"].Value.ToString().Trim());
                    oDoc._Numero = this.ewgridViewListDatos.Rows[this.ewgridViewListDatos.CurrentCell.RowIndex].Cells["numero"].Value.ToString().Trim();

                    oDoc._ShowDialog();
                }
        }
        protected override void OnRefrescarClick()
        {
            this._Refrescar_Datos();
        }
        private void CmbEjercicios_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This first array is replaced in both branches below.
            string[] sAnys = new string[this._ldtEjers.Rows.Count + 1];//+1 x el todos
            string cGru = (EW_GLOBAL._GetVariable("wc_grupo")).ToString();
            brinoria.ewbase.Clases.Ejercici oEjer;

            if (this.cmbEjercicios.SelectedValue.ToString().Trim() == "Todos")
            {
                sAnys = (string[])this.cmbEjercicios.DataSource;
                Array.Resize(ref sAnys, sAnys.Length - 1);

                oEjer = new brinoria.ewbase.Clases.Ejercici(sAnys[0] + "|" + cGru);
                this.dtFechaDesde.Value = Convert.ToDateTime(oEjer._Campo("PERIODOINI"));

                oEjer = new brinoria.ewbase.Clases.Ejercici(sAnys[sAnys.Length - 1] + "|" + cGru);
                this.dtFechaHasta.Value = Convert.ToDateTime(oEjer._Campo("PERIODOFIN"));
            }
            else
            {
                sAnys = new string[1];
                sAnys[0] = this.cmbEjercicios.SelectedValue.ToString().Trim();

                oEjer = new brinoria.ewbase.Clases.Ejercici(sAnys[0] + "|" + cGru);
                this.dtFechaDesde.Value = Convert.ToDateTime(oEjer._Campo("PERIODOINI"));
                this.dtFechaHasta.Value = Convert.ToDateTime(oEjer._Campo("PERIODOFIN"));
            }
        }
        #endregion
        private void Evento_ewgridDetalle_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Mouse clicks and Enter both go through EvaluarFilaGrid, so both follow the same
            // selection rules.
            EvaluarFilaGrid(e.ColumnIndex, e.RowIndex);
        }

        private void EventoGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender == null)
                return;
            if (this.ewgridViewListDatos.CurrentCell == null)
                return;

            if (e.KeyCode == Keys.Return)
                EvaluarFilaGrid(this.ewgridViewListDatos.CurrentCell.ColumnIndex, this.ewgridViewListDatos.CurrentCell.RowIndex);
        }
        private void EvaluarFilaGrid(int columnIndex, int rowIndex)
        {
            // Header rows (index -1) and columns other than sel are ignored. A valid row's check
            // is flipped.
            if (rowIndex >= 0)
            {
                if (columnIndex == this.ewgridViewListDatos.Columns[_cNomColSeleccionar].Index)
                {
                    if (IsValidDetalle(rowIndex))
                    {
                        bool bValor = !(bool)ewgridViewListDatos[columnIndex, rowIndex].Value;
                        MarcarFilaDeDetalle(columnIndex, rowIndex, bValor);
                    }
                    else
                        this._MessageBox(MotivoDetalleInvalido,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }
        }

        /// <summary>
        /// Desmarca todas las filas y asigna el valor indicado a la celda de selección de la fila.
        /// </summary>
        private void MarcarFilaDeDetalle(int colIndex, int rowIndex, bool valor)
        {
            // Validity is checked again here, so a direct call also gets the warning.
            if (!IsValidDetalle(rowIndex))
            {
                this._MessageBox(this.MotivoDetalleInvalido,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            // Clearing every mark before setting the new value keeps a single selection. With row
            // 2 marked, clicking row 5 unmarks 2 and marks 5. Clicking row 5 again leaves no row
            // marked.
            foreach (DataGridViewRow row in ewgridViewListDatos.Rows)
            {
                if (Convert.ToBoolean(row.Cells["sel"].Value))
                {
                    row.Cells["sel"].Value = false;
                }
            }
            ewgridViewListDatos[colIndex, rowIndex].Value = valor;
        }

        private bool IsValidDetalle(int indexRow)
        {
            // With this body every row is valid and the reason is empty, so the warning branches
            // in the callers are not reached.
            bool bResult = true;
            MotivoDetalleInvalido = string.Empty;

            return bResult;
        }
    }
}
