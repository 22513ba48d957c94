/*
 * Shows a list of transformation delivery notes filtered by article, date range, status and year,
 * and lets the user tick one row and return its number. When the form is shown, Init fills the
 * combos and dates, moves the filter panels into the base form's containers, sizes both grids,
 * loads the data and wires the grid events. _Refrescar_Datos builds an
 * UltimosAlbaranesTransformacion listing, runs it over the chosen years, binds it to the grids and
 * prepares the print button. A click or Enter on the "sel" column goes through EvaluarFilaGrid and
 * MarcarFilaDeDetalle, which keep at most one row ticked. Capturar then reads that row through
 * GetAlbaranTransformacionSeleccionado and closes the form with OK.
 */
namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.ewbase.Clases;
    using brinoria.formul.Forms;
    using brinoria.listados.Clases;
    using brinoria.objetos;
    using System;
    using System.Data;
    using System.Windows.Forms;
    using CallaBex.S50.Fabricacion.Negocio.Documentos;
    using System.Collections.Generic;
    using CallaBex.S50.Fabricacion.Negocio.Listados;
    using brinoria.db;

    public class frmUltimosAlbaranesTransformacion : FormSalirClienteArticulo
    {
        #region variables, propiedades...

        /// <summary>
        /// Document the list is opened for. Init reads its _Solo_Lectura and _TipoDocumento to
        /// enable or hide the buttons; when it is null the buttons keep their designer state.
        /// </summary>
        public dynamic _Documento;
        public List<object> _Lineas;
        private System.ComponentModel.IContainer components;        
        private ewpanel panelFiltrosVerticales;
        private ewlabel lblFiltroEstado;
        private ewcombobox cmbFiltroEstado;
        private ewlabel lblEjercicios;
        private ewcombobox cmbEjercicios;
        private ewbutton btVerDocumento;
        private ewbutton btCapturar;
        private ewFlowLayoutPanel ewFlowLayoutPanel2;
        private ewpanel panelFiltrosHorizontales;
        private ewlabel ewlabel1;
        private ewdatetime dtFechaDesde;
        private ewlabel lblHasta;
        private ewdatetime dtFechaHasta;
        private brinoria.ewbase.ewMascara _oMascaraPrecio = new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
        private brinoria.ewbase.ewMascara _oMascaraPorcent = new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
        private brinoria.ewbase.ewMascara _oMascaraUnidades = new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
        private brinoria.ewbase.ewMascara _oMascaraPeso = new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
        private brinoria.ewbase.ewMascara _oMascaraCajas = new brinoria.ewbase.ewMascara("999,999");
        /// <summary>
        /// Starts as the global "wc_any" value. GetAlbaranTransformacionSeleccionado replaces it
        /// with the ticked row's EJERCICIO when the grid has that column.
        /// </summary>
        public string _ConexionSeleccionada = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Filled by ConfigurarComboEjercicios; its row count also sizes the array in
        /// CmbEjercicios_SelectedIndexChanged.
        /// </summary>
        private DataTable _ldtEjers = new DataTable();
        /// <summary>
        /// Name of the check-box column. MarcarFilaDeDetalle uses the literal "sel", so the two
        /// must stay equal.
        /// </summary>
        private string _cNomColSeleccionar = "sel";
        /// <summary>
        /// Warning text shown when IsValidDetalle rejects a row. Each validation resets it to
        /// empty.
        /// </summary>
        private string MotivoDetalleInvalido = string.Empty;

        #endregion

        public frmUltimosAlbaranesTransformacion()
        {
            // Runs first so the designer controls exist before the base-form flags are set.
            InitializeComponent();
            // Configurar las propiedades después de la inicialización
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarAccesoFavoritos = false;
            this._Pantalla = "UltimosAlbaranesTranformacion";
            this._PermitirCambioDivisa = false;
        }

        protected override void _Cargar_Datos()
        {
            // Base loading runs before the grid is rebuilt from the current filters.
            base._Cargar_Datos();
            this._Refrescar_Datos();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The combos, dates and grid events are set up only after the form has been shown.
            this.Init();
        }

        private void Init()
        {
            this._FiltrarCliente = false;
            this._FiltrarDivisa = false;

            // Must run before _Refrescar_Datos, which returns early while the year combo has no
            // value.
            this.ConfigurarComboEjercicios();
            this.cmbFiltroEstado.Items.Add("Todos");
            this.cmbFiltroEstado.Items.Add("Acabados");
            this.cmbFiltroEstado.Items.Add("No acabados");
            this.cmbFiltroEstado.SelectedItem = "Todos";
            // The period dates are set after the year combo is filled. Its SelectedIndexChanged
            // handler is attached after its initial selection, so that selection does not reset
            // these dates.
            this.dtFechaDesde.Value = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            this.dtFechaHasta.Value = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            //Meter el panel de filtros al control
            this._oFiltroHorizontal.Controls.Add(this.panelFiltrosHorizontales);
            this._oFiltroVertical.Controls.Add(this.panelFiltrosVerticales);
            this._oFiltroVertical.Dock = DockStyle.Fill;

            this._oTablePpal.Width = this._CalcularAnchoControlCabecera();

            this.btRefrescar.Visible = true;

            this.ewgridViewListDatos.Location = this._CalcularLocationDatos();
            // Width is the form width minus a 41-pixel margin; height comes from the space the
            // base form reports as free.
            this.ewgridViewListDatos.Size = new System.Drawing.Size(this.Width - 41, this._CalcularAlturaDisponible());
            this.ewgridViewListDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewgridViewListDatos.ReadOnly = true;

            this.ewgridDatos.Location = this._CalcularLocationDatos();
            this.ewgridDatos.Size = new System.Drawing.Size(this.Width - 41, this._CalcularAlturaDisponible());
            this.ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewgridDatos.ReadOnly = true;
            this.ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.ewgridDatos.RowHeadersWidth = 24;
            this.ewgridDatos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.ewgridDatos.AllowUserToAddRows = false;
            this.ewgridDatos.AllowUserToDeleteRows = false;            

            this.btRefrescar.Image = brinoria.images.Properties.Resources.refresh;
            this.btRefrescar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // First load of the listing with the defaults just set.
            this._Refrescar_Datos();

            if (this._Documento != null)
            {
                // A read-only document disables both viewing and capturing.
                btVerDocumento.Enabled = btCapturar.Enabled = !this._Documento._Solo_Lectura;

                // Hides Ver Documento for DepositoVenta documents and keeps it hidden if it was
                // hidden already.
                btVerDocumento.Visible = this.btVerDocumento.Visible && (this._Documento._TipoDocumento != brinoria.docsven.eTipoDocumento.DepositoVenta);
            }


            #region Eventos
            // Handlers are wired only at run time, not in the designer.
            if (!this.DesignMode)
            {
                this.ewgridViewListDatos._AfterColumnReorder += new gridViewList._AfterColumnReorderEvent(this.EwgridViewListDatos__AfterColumnReorder);
                this.ewgridViewListDatos.CellClick += new DataGridViewCellEventHandler(this.Evento_ewgridDetalle_CellClick);
                this.ewgridViewListDatos.KeyDown += new KeyEventHandler(this.EventoGrid_KeyDown);
            }

            #endregion
        }

        private void EwgridViewListDatos__AfterColumnReorder()
        {
            // Reordering columns re-applies the read-only, width and hidden-column settings.
            brinoria.objetos.ewgrid ewgrd = this.ewgridViewListDatos;
            this.ConfigurarColumnasEditables(ref ewgrd);
        }

        private void ConfigurarComboEjercicios()
        {
            // Loads every row of EJERCICI from the COMUNES database. Rows keep the order the query
            // returns, since there is no ORDER BY.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "EJERCICI"), ref this._ldtEjers);

            int idx = 0;
            string[] Grupos = new string[this._ldtEjers.Rows.Count + 1];
            foreach (DataRow dr in this._ldtEjers.Rows)
            {
                Grupos[idx] = dr["any"].ToString().Trim();
                idx += 1;
            }
            Grupos[idx] = "Todos";
            this.cmbEjercicios.DataSource = Grupos;
            // Preselects the global "wc_any" year before the change handler is attached, so this
            // does not overwrite the dates.
            this.cmbEjercicios.SelectedItem = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
            this.cmbEjercicios.SelectedIndexChanged += new EventHandler(this.CmbEjercicios_SelectedIndexChanged);
            this.cmbEjercicios.Enabled = true;
        }

        private void _Refrescar_Datos()
        {
            Dictionary<string, object> filters = new Dictionary<string, object>(10);
            // Nothing loads until the year combo has a value.
            if (this.cmbEjercicios.SelectedValue == null) return;

            // Compares the date parts only. An end date before the start date warns and stops,
            // leaving the grid as it was.
            if (System.DateTime.Compare(Convert.ToDateTime(this.dtFechaHasta.Value.Date),
                Convert.ToDateTime(this.dtFechaDesde.Value.Date)) < 0)
            {
                FUNCTIONS._MessageBox("La fecha final no puede ser inferior a la fecha inicial.",
                     "Últimos albaranes de transformación", MessageBoxButtons.OK,
                     MessageBoxIcon.Exclamation, null);
                return;
            }

            string[] vEjercicios;
            if (cmbEjercicios.SelectedValue.ToString().Trim() == "Todos")
            {
                vEjercicios = (String[])cmbEjercicios.DataSource;
                Array.Resize(ref vEjercicios, vEjercicios.Length - 1);
            }
            else
            {
                vEjercicios = new string[1];
                vEjercicios[0] = cmbEjercicios.SelectedValue.ToString().Trim();
            }

            filters.Add("FechaDesde", this.dtFechaDesde.Value);
            filters.Add("FechaHasta", this.dtFechaHasta.Value);
            // Key is the article filter enum name plus "Unico", holding the trimmed article code.
            filters.Add(Listados._Tipo_Filtro_String.Articulo.ToString() + "Unico", this.txtArticulo._Codigo.Trim());

            // The listing gets the article, dates, status text and year text; _Execute then
            // receives the filters and the list of years to query.
            this._Listado = new UltimosAlbaranesTransformacion(this.txtArticulo._Codigo.Trim(), this.dtFechaDesde.Value, this.dtFechaHasta.Value,
                                this.cmbFiltroEstado.SelectedItem.ToString().Trim(), this.cmbEjercicios.SelectedValue.ToString().Trim());
            DataTable dt = this._Listado._Execute(filters, null, vEjercicios);
            this._GridDataSource = _Listado;

            // Currency columns are set on both grids. The list grid goes through a local ewgrid
            // variable, so a reassignment inside the call would not reach the field.
            this._ConfigurarGridDivisa(this._Listado, ref this.ewgridDatos);

            brinoria.objetos.ewgrid toGrid = this.ewgridViewListDatos;
            this._ConfigurarGridDivisa(this._Listado, ref toGrid);
            _Nombre_Columnas(ref toGrid);

            this.ewgridViewListDatos._Listado = _Listado;
            ConfigurarColumnasEditables(ref toGrid);

            this.btImprimir1._FieldNameOnAutosizeForze = "nom_art";
            this.btImprimir1._Filtros.Clear();
            this.btImprimir1._Filtros.Add("Ejercicio", System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(this.cmbEjercicios.SelectedValue.ToString().Trim().ToLower()));
            this.btImprimir1._Filtros.Add("FechaDesde", this.dtFechaDesde.Value.ToString("dd/MM/yyyy"));
            this.btImprimir1._Filtros.Add("FechaHasta", this.dtFechaHasta.Value.ToString("dd/MM/yyyy"));

            // The report table comes from the default view with the columns removed by
            // _SuprimirColumnas.
            this.btImprimir1._DataTable = _SuprimirColumnas(dt.DefaultView.ToTable(), _Listado);
            this.btImprimir1._Report = "list_ultimos_albaranes_trans.report";
            this.btImprimir1._TipoReport = brinoria.reports.Report.TipoReport.Ficha;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="toGrid"></param>
        private void ConfigurarColumnasEditables(ref brinoria.objetos.ewgrid toGrid)
        {
            // Acts on ewgridViewListDatos directly. Every column is read-only, so ticks change
            // only through the code in MarcarFilaDeDetalle; "sel" is 30 pixels wide and EJERCICIO
            // is hidden.
            this.ewgridViewListDatos.ReadOnly = true;
            foreach (DataGridViewColumn col in this.ewgridViewListDatos.Columns)
            {
                this.ewgridViewListDatos.Columns[col.Name].ReadOnly = true;

                if (col.Name == _cNomColSeleccionar)
                {
                    this.ewgridViewListDatos.Columns[col.Name].Width = 30;
                }

                if (col.Name == "EJERCICIO")
                {
                    this.ewgridViewListDatos.Columns[col.Name].Visible = false;
                }
            }
        }

        private void BtCapturar_Click(object sender, EventArgs e)
        {
            // Closes with OK only when some row is ticked; otherwise the click does nothing.
            if (!string.IsNullOrWhiteSpace(this.GetAlbaranTransformacionSeleccionado()))
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Returns the number of the first ticked row, left-padded with spaces to 10 characters
        /// ("123" gives seven spaces plus "123"), or "" when none is ticked. It also updates
        /// _ConexionSeleccionada from that row.
        /// </summary>
        public string GetAlbaranTransformacionSeleccionado()
        {
            foreach (DataGridViewRow row in this.ewgridViewListDatos.Rows)
            {
                if (Convert.ToBoolean(row.Cells[_cNomColSeleccionar].Value))
                {
                    if (this.ewgridViewListDatos.Columns.Contains("EJERCICIO"))
                    {
                        this._ConexionSeleccionada = Convert.ToString(row.Cells["EJERCICIO"].Value);
                    }
                    return Convert.ToString(row.Cells["numero"].Value).PadLeft(10);
                }
            }

            return "";
        }

        /// <summary>
        /// Opens the row holding the current cell, not the ticked row. When EJERCICIO exists, it
        /// sets the connection from it before loading the number.
        /// </summary>
        private void BtVerDocumento_Click(object sender, EventArgs e)
        {
            if (this.ewgridViewListDatos.CurrentCell != null && this.ewgridViewListDatos.CurrentCell.RowIndex >= 0)
            {
                AlbaranTransformacion oDocumento = new AlbaranTransformacion();

                if (this.ewgridViewListDatos.Columns.Contains("EJERCICIO"))
                {
                    oDocumento._EstablecerConexion(this.ewgridViewListDatos.Rows[this.ewgridViewListDatos.CurrentCell.RowIndex].Cells["EJERCICIO"].Value.ToString().Trim());
                }

                // The number is trimmed here, unlike the padded value Capturar returns.
                oDocumento._Numero = this.ewgridViewListDatos.Rows[this.ewgridViewListDatos.CurrentCell.RowIndex].Cells["numero"].Value.ToString().Trim();
                oDocumento._ShowDialog();
            }
        }

        protected override void OnRefrescarClick()
        {
            // The refresh button rebuilds the listing with the current filters.
            this._Refrescar_Datos();
        }

        /// <summary>
        /// Only resets the date pickers; the grid is rebuilt only on the next refresh. Each year is
        /// read through Ejercici with the key year + "|" + the global "wc_grupo".
        /// </summary>
        private void CmbEjercicios_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] Grupos = new string[this._ldtEjers.Rows.Count + 1];
            string grupo = EW_GLOBAL._GetVariable("wc_grupo").ToString();
            Ejercici ejerPer;

            if (cmbEjercicios.SelectedValue.ToString().Trim() == "Todos")
            {
                Grupos = (String[])cmbEjercicios.DataSource;
                Array.Resize(ref Grupos, Grupos.Length - 1);

                ejerPer = new Ejercici(Grupos[0] + "|" + grupo);
                this.dtFechaDesde.Value = System.Convert.ToDateTime(ejerPer._Campo("PERIODOINI"));

                ejerPer = new Ejercici(Grupos[Grupos.Length - 1] + "|" + grupo);
                this.dtFechaHasta.Value = System.Convert.ToDateTime(ejerPer._Campo("PERIODOFIN"));
            }
            else
            {
                // A single year takes both ends of its own period.
                Grupos = new string[1];
                Grupos[0] = cmbEjercicios.SelectedValue.ToString().Trim();

                ejerPer = new Ejercici(Grupos[0] + "|" + grupo);
                this.dtFechaDesde.Value = System.Convert.ToDateTime(ejerPer._Campo("PERIODOINI"));
                this.dtFechaHasta.Value = System.Convert.ToDateTime(ejerPer._Campo("PERIODOFIN"));
            }
        }

        private void Evento_ewgridDetalle_CellClick(Object sender, DataGridViewCellEventArgs e)
        {
            // Mouse clicks and Enter both go through EvaluarFilaGrid.
            this.EvaluarFilaGrid(e.ColumnIndex, e.RowIndex);
        }       

        private void EventoGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is handled only when a current cell exists.
            if (sender == null) { return; }
            if (this.ewgridViewListDatos.CurrentCell == null) { return; }

            if (e.KeyCode == Keys.Return)
            {
                this.EvaluarFilaGrid(this.ewgridViewListDatos.CurrentCell.ColumnIndex, this.ewgridViewListDatos.CurrentCell.RowIndex);
            }
        }

        private void EvaluarFilaGrid(int columnIndex, int rowIndex)
        {
            // Header clicks (row -1) and every column except "sel" are ignored.
            if (rowIndex >= 0
                && columnIndex == this.ewgridViewListDatos.Columns[_cNomColSeleccionar].Index)
            {
                //checkear columna
                if (this.IsValidDetalle(rowIndex))
                {
                    // Inverts the clicked row's current tick.
                    bool check = !(bool)(this.ewgridViewListDatos[columnIndex, rowIndex].Value);
                    this.MarcarFilaDeDetalle(columnIndex, rowIndex, check);
                }
                else
                {
                    _MessageBox(this.MotivoDetalleInvalido, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
        }
        /// <summary>
        /// Checks the row again, clears every ticked row, then writes the new value. This keeps at
        /// most one row ticked, so unticking the ticked row leaves none ticked.
        /// </summary>
        private void MarcarFilaDeDetalle(int colIndex, int rowIndex, bool valor)
        {
            // Desmarcar todos los registros del grid excepto el seleccionado
            if (!IsValidDetalle(rowIndex))
            {
                _MessageBox(this.MotivoDetalleInvalido, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }          

            foreach (DataGridViewRow row in this.ewgridViewListDatos.Rows)
            {
                if (Convert.ToBoolean(row.Cells["sel"].Value))
                {
                    row.Cells["sel"].Value = false;
                }
            } 

            this.ewgridViewListDatos[colIndex, rowIndex].Value = valor;
        }

        //Para cada fila del grid, antes de marcar una fila del detalle, se valida que sea una fila válida
        private bool IsValidDetalle(int indexRow)
        {
            // Clears the reason and returns true for any row index.
            bool resultado = true;

            this.MotivoDetalleInvalido = string.Empty;

            return resultado;
        }

        #region Dispose e InitializeComponent

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only when it was created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the filter panels, the two action buttons and their fonts and positions, and
        /// wires the button Click handlers. The shared base buttons are also restyled here and
        /// brought to the front.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUltimosAlbaranesTransformacion));
            this.panelFiltrosVerticales = new brinoria.objetos.ewpanel();
            this.lblFiltroEstado = new brinoria.objetos.ewlabel();
            this.cmbFiltroEstado = new brinoria.objetos.ewcombobox();
            this.lblEjercicios = new brinoria.objetos.ewlabel();
            this.cmbEjercicios = new brinoria.objetos.ewcombobox();
            this.btVerDocumento = new brinoria.objetos.ewbutton();
            this.btCapturar = new brinoria.objetos.ewbutton();
            this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
            this.panelFiltrosHorizontales = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.dtFechaDesde = new brinoria.objetos.ewdatetime();
            this.lblHasta = new brinoria.objetos.ewlabel();
            this.dtFechaHasta = new brinoria.objetos.ewdatetime();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelFiltrosVerticales.SuspendLayout();
            this.ewFlowLayoutPanel2.SuspendLayout();
            this.panelFiltrosHorizontales.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCliente
            // 
            this.txtCliente._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            // 
            // btCapturarArt
            // 
            this.btCapturarArt._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCapturarArt._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            // 
            // btVerPedido
            // 
            this.btVerPedido._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerPedido._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerPedido.Image = ((System.Drawing.Image)(resources.GetObject("btVerPedido.Image")));
            this.btVerPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btImprimir1
            // 
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.Location = new System.Drawing.Point(804, 513);
            // 
            // txtArticulo
            // 
            this.txtArticulo._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(906, 513);
            // 
            // panelFiltrosVerticales
            // 
            this.panelFiltrosVerticales.AutoSize = true;
            this.panelFiltrosVerticales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFiltrosVerticales.Controls.Add(this.lblFiltroEstado);
            this.panelFiltrosVerticales.Controls.Add(this.cmbFiltroEstado);
            this.panelFiltrosVerticales.Controls.Add(this.lblEjercicios);
            this.panelFiltrosVerticales.Controls.Add(this.cmbEjercicios);
            this.panelFiltrosVerticales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelFiltrosVerticales.Location = new System.Drawing.Point(626, 167);
            this.panelFiltrosVerticales.Name = "panelFiltrosVerticales";
            this.panelFiltrosVerticales.Size = new System.Drawing.Size(330, 65);
            this.panelFiltrosVerticales.TabIndex = 43;
            // 
            // lblFiltroEstado
            // 
            this.lblFiltroEstado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFiltroEstado.AutoSize = true;
            this.lblFiltroEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFiltroEstado.Location = new System.Drawing.Point(12, 6);
            this.lblFiltroEstado.Name = "lblFiltroEstado";
            this.lblFiltroEstado.Size = new System.Drawing.Size(99, 17);
            this.lblFiltroEstado.TabIndex = 7;
            this.lblFiltroEstado.Text = "Estado albarán:";
            // 
            // cmbFiltroEstado
            // 
            this.cmbFiltroEstado._DescripcionError = "";
            this.cmbFiltroEstado._DescripcionOpcional = null;
            this.cmbFiltroEstado._EditMode = false;
            this.cmbFiltroEstado._ErrorValidation = false;
            this.cmbFiltroEstado._EsOpcionalConfigUser = false;
            this.cmbFiltroEstado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbFiltroEstado._PermitirConfigUser = true;
            this.cmbFiltroEstado._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbFiltroEstado._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbFiltroEstado._UsuarioPermiteConfigUser = false;
            this.cmbFiltroEstado.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFiltroEstado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFiltroEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbFiltroEstado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbFiltroEstado.FormattingEnabled = true;
            this.cmbFiltroEstado.Location = new System.Drawing.Point(206, 3);
            this.cmbFiltroEstado.Name = "cmbFiltroEstado";
            this.cmbFiltroEstado.Size = new System.Drawing.Size(121, 24);
            this.cmbFiltroEstado.TabIndex = 8;
            // 
            // lblEjercicios
            // 
            this.lblEjercicios._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEjercicios.AutoSize = true;
            this.lblEjercicios.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblEjercicios.Location = new System.Drawing.Point(12, 41);
            this.lblEjercicios.Name = "lblEjercicios";
            this.lblEjercicios.Size = new System.Drawing.Size(68, 16);
            this.lblEjercicios.TabIndex = 9;
            this.lblEjercicios.Text = "Ejercicios:";
            // 
            // cmbEjercicios
            // 
            this.cmbEjercicios._DescripcionError = "";
            this.cmbEjercicios._DescripcionOpcional = null;
            this.cmbEjercicios._EditMode = false;
            this.cmbEjercicios._ErrorValidation = false;
            this.cmbEjercicios._EsOpcionalConfigUser = false;
            this.cmbEjercicios._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbEjercicios._PermitirConfigUser = true;
            this.cmbEjercicios._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbEjercicios._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbEjercicios._UsuarioPermiteConfigUser = false;
            this.cmbEjercicios.BackColor = System.Drawing.SystemColors.Window;
            this.cmbEjercicios.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEjercicios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbEjercicios.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbEjercicios.FormattingEnabled = true;
            this.cmbEjercicios.Location = new System.Drawing.Point(206, 38);
            this.cmbEjercicios.Name = "cmbEjercicios";
            this.cmbEjercicios.Size = new System.Drawing.Size(121, 24);
            this.cmbEjercicios.TabIndex = 10;
            // 
            // btVerDocumento
            // 
            this.btVerDocumento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerDocumento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerDocumento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerDocumento._Tooltip = "";
            this.btVerDocumento.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btVerDocumento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btVerDocumento.Location = new System.Drawing.Point(3, 3);
            this.btVerDocumento.Name = "btVerDocumento";
            this.btVerDocumento.Size = new System.Drawing.Size(120, 40);
            this.btVerDocumento.TabIndex = 1;
            this.btVerDocumento.Text = "&Ver Documento";
            this.btVerDocumento.UseVisualStyleBackColor = true;
            this.btVerDocumento.Click += new System.EventHandler(this.BtVerDocumento_Click);
            // 
            // btCapturar
            // 
            this.btCapturar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btCapturar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCapturar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btCapturar._Tooltip = "";
            this.btCapturar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btCapturar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCapturar.Location = new System.Drawing.Point(129, 3);
            this.btCapturar.Name = "btCapturar";
            this.btCapturar.Size = new System.Drawing.Size(90, 40);
            this.btCapturar.TabIndex = 1;
            this.btCapturar.Text = "&Capturar";
            this.btCapturar.UseVisualStyleBackColor = true;
            this.btCapturar.Click += new System.EventHandler(this.BtCapturar_Click);
            // 
            // ewFlowLayoutPanel2
            // 
            this.ewFlowLayoutPanel2.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.ewFlowLayoutPanel2.Controls.Add(this.btVerDocumento);
            this.ewFlowLayoutPanel2.Controls.Add(this.btCapturar);
            this.ewFlowLayoutPanel2.Location = new System.Drawing.Point(7, 505);
            this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
            this.ewFlowLayoutPanel2.Size = new System.Drawing.Size(458, 47);
            this.ewFlowLayoutPanel2.TabIndex = 44;
            // 
            // panelFiltrosHorizontales
            // 
            this.panelFiltrosHorizontales.AutoSize = true;
            this.panelFiltrosHorizontales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFiltrosHorizontales.Controls.Add(this.ewlabel1);
            this.panelFiltrosHorizontales.Controls.Add(this.dtFechaDesde);
            this.panelFiltrosHorizontales.Controls.Add(this.lblHasta);
            this.panelFiltrosHorizontales.Controls.Add(this.dtFechaHasta);
            this.panelFiltrosHorizontales.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelFiltrosHorizontales.Location = new System.Drawing.Point(626, 282);
            this.panelFiltrosHorizontales.Name = "panelFiltrosHorizontales";
            this.panelFiltrosHorizontales.Size = new System.Drawing.Size(423, 30);
            this.panelFiltrosHorizontales.TabIndex = 45;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 6);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(48, 17);
            this.ewlabel1.TabIndex = 2;
            this.ewlabel1.Text = "Desde:";
            // 
            // dtFechaDesde
            // 
            this.dtFechaDesde._ErrorValidation = false;
            this.dtFechaDesde.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.dtFechaDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtFechaDesde.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFechaDesde.Location = new System.Drawing.Point(95, 3);
            this.dtFechaDesde.Name = "dtFechaDesde";
            this.dtFechaDesde.Size = new System.Drawing.Size(90, 24);
            this.dtFechaDesde.TabIndex = 4;
            // 
            // lblHasta
            // 
            this.lblHasta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblHasta.AutoSize = true;
            this.lblHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblHasta.Location = new System.Drawing.Point(250, 6);
            this.lblHasta.Name = "lblHasta";
            this.lblHasta.Size = new System.Drawing.Size(44, 17);
            this.lblHasta.TabIndex = 5;
            this.lblHasta.Text = "Hasta:";
            // 
            // dtFechaHasta
            // 
            this.dtFechaHasta._ErrorValidation = false;
            this.dtFechaHasta.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.dtFechaHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtFechaHasta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFechaHasta.Location = new System.Drawing.Point(330, 3);
            this.dtFechaHasta.Name = "dtFechaHasta";
            this.dtFechaHasta.Size = new System.Drawing.Size(90, 24);
            this.dtFechaHasta.TabIndex = 6;
            // 
            // frmUltimosAlbaranesTransformacion
            // 
            this._FiltrarArticulo = true;
            this._FiltrarCliente = true;
            this._OcultarPanelFiltros = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 562);
            this.Controls.Add(this.panelFiltrosHorizontales);
            this.Controls.Add(this.ewFlowLayoutPanel2);
            this.Controls.Add(this.panelFiltrosVerticales);
            this.MinimumSize = new System.Drawing.Size(1008, 562);
            this.Name = "frmUltimosAlbaranesTransformacion";
            this.ShowInTaskbar = false;
            this.Text = "Últimos albaranes de transformación";
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.panelFiltrosVerticales, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel2, 0);
            this.Controls.SetChildIndex(this.panelFiltrosHorizontales, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelFiltrosVerticales.ResumeLayout(false);
            this.panelFiltrosVerticales.PerformLayout();
            this.ewFlowLayoutPanel2.ResumeLayout(false);
            this.panelFiltrosHorizontales.ResumeLayout(false);
            this.panelFiltrosHorizontales.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }


}
