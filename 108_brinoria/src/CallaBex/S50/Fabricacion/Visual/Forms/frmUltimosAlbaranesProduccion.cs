namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    using brinoria.docsven;
    using brinoria.formul.Forms;
    using brinoria.objetos;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using CallaBex.S50.Fabricacion.Negocio.Documentos;
    using CallaBex.S50.Fabricacion.Negocio.Listados;
    using brinoria.ewbase;
    using brinoria.functions;
    using brinoria.db;
    using brinoria.listados.Clases;

    /// <summary>
    /// Descripción breve de `frmUltimosAlbaranesProduccion`.
    /// </summary>
    public class frmUltimosAlbaranesProduccion : FormSalirClienteArticulo
    {
        private brinoria.ewbase.ewMascara _oMascaraPrecio = new brinoria.ewbase.ewMascara(brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
        private brinoria.ewbase.ewMascara _oMascaraPorcent = new ewMascara(brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
        private brinoria.ewbase.ewMascara _oMascaraUnidades = new ewMascara(brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
        private brinoria.ewbase.ewMascara _oMascaraPeso = new ewMascara(brinoria.global.EW_GLOBAL._GetMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
        private brinoria.ewbase.ewMascara _oMascaraCajas = new brinoria.ewbase.ewMascara("999,999");
        /// <summary>
        /// Starts as the session year (wc_any). GetAlbaranProduccionSeleccionado overwrites it with
        /// the checked row's EJERCICIO value, so after an OK result the caller can read the year
        /// the chosen note belongs to.
        /// </summary>
        public string _ConexionSeleccionada = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Set by the caller before the form is shown. Init reads only its _Solo_Lectura and
        /// _TipoDocumento members, and only when it is not null.
        /// </summary>
        public dynamic _Documento;
        public List<object> _Lineas;
        private IContainer components;
        private ewdatetime dtFechaDesde;
        private ewlabel lblDesde;
        private ewlabel lblHasta;
        private ewdatetime dtFechaHasta;
        /// <summary>
        /// Filled from the EJERCICI table in ConfigurarComboEjercicios.
        /// CmbEjercicios_SelectedIndexChanged later uses its row count.
        /// </summary>
        DataTable _ldtEjers = new DataTable();
        private ewcombobox cmbEjercicios;
        private ewlabel lblEjercicios;
        private ewbutton btCapturar;
        private ewbutton btVerDocumento;
        private ewlabel lblFiltroEstado;
        private ewcombobox cmbFiltroEstado;
        private ewpanel panelFiltrosHorizontales;
        private ewpanel panelFiltrosVerticales;
        private ewFlowLayoutPanel ewFlowLayoutPanel2;
        /// <summary>
        /// Only EvaluarFilaGrid and ConfigurarColumnasEditables read this name.
        /// GetAlbaranProduccionSeleccionado and MarcarFilaDeDetalle use the literal "sel", so
        /// renaming the column means changing those places too.
        /// </summary>
        private string _cNomColSeleccionar = "sel";


        public frmUltimosAlbaranesProduccion()
        {
            //
            // Necesario para admitir el Diseñador de Windows Forms
            //
            this.InitializeComponent();

            // Hides the shortcut and favourites options, names the screen for the base form, and
            // blocks currency changes.
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarAccesoFavoritos = false;

            this._Pantalla = "UltimosAlbaranesFabrica";
            this._PermitirCambioDivisa = false;
        }

        protected override void _Cargar_Datos()
        {
            base._Cargar_Datos();

            // If the base form calls this before Init has filled the year combo, SelectedValue is
            // still null and _Refrescar_Datos returns without querying.
            this._Refrescar_Datos();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            this.Init();
        }

        private void Init()
        {

            // Overrides the designer value of _FiltrarCliente, so only the article filter stays
            // active.
            _FiltrarCliente = false;
            _FiltrarDivisa = false;

            // This must run before _Refrescar_Datos below, because the refresh does nothing while
            // the year combo has no value. The date pickers are then set from the session period
            // (wd_periodoini / wd_periodofin), not from the selected year.
            this.ConfigurarComboEjercicios();

            // configuracion combo filtro estado
            this.cmbFiltroEstado.Items.Add("Todos");
            // The selected text is trimmed and passed as is to the UltimosAlbaranesProduccion
            // constructor, so these strings are what the listing receives.
            this.cmbFiltroEstado.Items.Add("Acabados");
            this.cmbFiltroEstado.Items.Add("No acabados");
            this.cmbFiltroEstado.SelectedItem = "Todos";


            // Filtros Fechas
            this.dtFechaDesde.Value = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini"));
            this.dtFechaHasta.Value = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodofin"));

            // Ajustes de filtros
            this._oFiltroHorizontal.Controls.Add(this.panelFiltrosHorizontales);
            // Moves the designer-built filter panels into the base form's horizontal and vertical
            // filter containers.
            this._oFiltroVertical.Controls.Add(this.panelFiltrosVerticales);
            this._oFiltroVertical.Dock = DockStyle.Fill;

            /**************** Ajustes de grid *********************************************************/
            #region ajustes Grid
            this._oTablePpal.Width = this._CalcularAnchoControlCabecera();
            btRefrescar.Visible = true;

            // Both grids get the same position and size: form width minus 41, and the height the
            // base form reports as free. Anchoring on all sides makes them resize with the form.
            ewgridViewListDatos.Location = this._CalcularLocationDatos();
            ewgridViewListDatos.Size = new System.Drawing.Size(this.Width - 41, _CalcularAlturaDisponible());
            ewgridViewListDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridViewListDatos.ReadOnly = true;

            this.ewgridDatos.Location = this._CalcularLocationDatos();
            this.ewgridDatos.Size = new System.Drawing.Size(this.Width - 41, _CalcularAlturaDisponible());
            this.ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewgridDatos.ReadOnly = true;
            this.ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.ewgridDatos.RowHeadersWidth = 24;
            this.ewgridDatos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.ewgridDatos.AllowUserToAddRows = false;
            this.ewgridDatos.AllowUserToDeleteRows = false;

            #endregion
            /**************** Ajustes de grid fin *************************************************************/


            btRefrescar.Image = brinoria.images.Properties.Resources.refresh;
            btRefrescar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // Runs after the layout so the first load fills grids that already have their final
            // size.
            this._Refrescar_Datos();

            // Quitamos el cargar documento y el nuevo documento en el caso de solo lectura
            if (this._Documento != null)
            {
                // A read-only document disables both Ver Documento and Capturar.
                this.btVerDocumento.Enabled = this.btCapturar.Enabled = !this._Documento._Solo_Lectura;
                // Ver Documento is additionally hidden for DepositoVenta documents; otherwise it
                // keeps its current visibility.
                this.btVerDocumento.Visible = this.btVerDocumento.Visible && this._Documento._TipoDocumento != eTipoDocumento.DepositoVenta;
            }

            if (!this.DesignMode)
            {
                // Handlers are attached only at run time. Column reorder re-applies the column
                // settings, and click and Enter toggle the sel check.
                this.ewgridViewListDatos._AfterColumnReorder += new gridViewList._AfterColumnReorderEvent(this.EwgridViewListDatos__AfterColumnReorder);
                this.ewgridViewListDatos.CellClick += Evento_ewgridDetalle_CellClick;
                this.ewgridViewListDatos.KeyDown += EventoGrid_KeyDown;
            }
        }

        private void EwgridViewListDatos__AfterColumnReorder()
        {
            ewgrid ewgrid = this.ewgridViewListDatos;
            // Configuro las columnas editables
            this.ConfigurarColumnasEditables(ref ewgrid);
        }

        private void ConfigurarComboEjercicios()
        {
            // Reads every row of COMUNES.EJERCICI into _ldtEjers, replacing the table's contents
            // through the ref parameter.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "EJERCICI"), ref this._ldtEjers);
            int i = 0;
            string[] ejers = new string[this._ldtEjers.Rows.Count + 1];
            foreach (DataRow row in this._ldtEjers.Rows)
            {
                ejers[i] = row["any"].ToString().Trim();
                i++;
            }
            ejers[i] = "Todos";
            this.cmbEjercicios.DataSource = ejers;
            // Preselects the session year. The change handler is attached only afterwards, so this
            // selection does not overwrite the dates.
            this.cmbEjercicios.SelectedItem = brinoria.global.EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
            this.cmbEjercicios.SelectedIndexChanged += CmbEjercicios_SelectedIndexChanged;
            this.cmbEjercicios.Enabled = true;
        }

        private void _Refrescar_Datos()
        {
            Dictionary<string, object> parametros = new Dictionary<string, object>(10);
            // Validar que exista el ejercicio
            if (this.cmbEjercicios.SelectedValue == null)
                return;

            // Validar la fecha
            if (Convert.ToDateTime(this.dtFechaHasta.Value.Date).CompareTo(Convert.ToDateTime(this.dtFechaDesde.Value.Date)) < 0)
            {
                FUNCTIONS._MessageBox("La fecha final no puede ser inferior a la fecha inicial.", "Últimos albaranes de transformación", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                return;
            }
            string[] strListaEjerciciosAFiltrar;

            if (this.cmbEjercicios.SelectedValue.ToString().Trim() == "Todos")
            {
                strListaEjerciciosAFiltrar = (string[])this.cmbEjercicios.DataSource;
                Array.Resize(ref strListaEjerciciosAFiltrar, strListaEjerciciosAFiltrar.Length - 1);
            }
            else
            {
                strListaEjerciciosAFiltrar = new string[1];
                strListaEjerciciosAFiltrar[0] = cmbEjercicios.SelectedValue.ToString().Trim();
            }

            parametros.Add("FechaDesde", this.dtFechaDesde.Value);
            parametros.Add("FechaHasta", this.dtFechaHasta.Value);
            // The article code is sent under the key "ArticuloUnico". State and year go to the
            // listing through its constructor instead.
            parametros.Add(Listados._Tipo_Filtro_String.Articulo.ToString() + "Unico", this.txtArticulo._Codigo.Trim());

            //Refresco el DataTable que usan el Listado de igual manera que el formulario
            this._Listado = new UltimosAlbaranesProduccion(this.txtArticulo._Codigo.Trim(), this.dtFechaDesde.Value, this.dtFechaHasta.Value,
                this.cmbFiltroEstado.SelectedItem.ToString().Trim(), this.cmbEjercicios.SelectedValue.ToString().Trim());

            // Runs the query with the dates, the article and the year list. The listing itself
            // becomes the grid data source, and the returned table is later used only for
            // printing.
            DataTable ldtOrigen = _Listado._Execute(parametros, null, strListaEjerciciosAFiltrar);
            this._GridDataSource = _Listado;

            // Both grids are configured from the same listing, then ewgridViewListDatos gets
            // column names and keeps a reference to it.
            this._ConfigurarGridDivisa(this._Listado, ref this.ewgridDatos);
            ewgrid ewgrid = this.ewgridViewListDatos;
            this._ConfigurarGridDivisa(this._Listado, ref ewgrid);
            this._Nombre_Columnas(ref ewgrid);
            this.ewgridViewListDatos._Listado = this._Listado;

            // Configuro las columnas editables
            this.ConfigurarColumnasEditables(ref ewgrid);
            btImprimir1._FieldNameOnAutosizeForze = "nom_art";
            btImprimir1._Filtros.Clear();
            btImprimir1._Filtros.Add("Ejercicio", System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(cmbEjercicios.SelectedValue.ToString().Trim().ToLower()));
            btImprimir1._Filtros.Add("FechaDesde", this.dtFechaDesde.Value.ToString("dd/MM/yyyy"));
            btImprimir1._Filtros.Add("FechaHasta", this.dtFechaHasta.Value.ToString("dd/MM/yyyy"));



            // Prints a copy of the table's default view, after _SuprimirColumnas has removed the
            // columns it drops.
            btImprimir1._DataTable = _SuprimirColumnas(ldtOrigen.DefaultView.ToTable(), _Listado);
            btImprimir1._Report = "list_ultimos_albaranes_prod.report";
            btImprimir1._TipoReport = brinoria.reports.Report.TipoReport.RDLC;
        }

        /// <summary>
        /// Works on ewgridViewListDatos directly, whatever grid is passed. It makes every column
        /// read-only, narrows sel to 30 pixels and hides EJERCICIO. It runs after every refresh and
        /// every column reorder so these settings persist.
        /// </summary>
        private void ConfigurarColumnasEditables(ref ewgrid toGrid)
        {
            
            ewgridViewListDatos.ReadOnly = true;

            foreach (DataGridViewColumn  column in ewgridViewListDatos.Columns)
            {

                ewgridViewListDatos.Columns[column.Name].ReadOnly = true;

                if (column.Name == _cNomColSeleccionar)
                {
                    ewgridViewListDatos.Columns[column.Name].Width = 30;
                }
                if (column.Name == "EJERCICIO")
                {
                    ewgridViewListDatos.Columns[column.Name].Visible = false;
                }
            }
            
        }

        private void BtCapturar_Click(object sender, EventArgs e)
        {
            // Solo se cierra si hay un número de albarán seleccionado
            if (!string.IsNullOrWhiteSpace(this.GetAlbaranProduccionSeleccionado()))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Obtiene el número de documento de albarán seleccionado
        /// </summary>
        /// <returns></returns>
        public string GetAlbaranProduccionSeleccionado()
        {
            // Returns the number of the first checked row in grid order. Because
            // MarcarFilaDeDetalle keeps at most one row checked, that is normally the only one.
            foreach (DataGridViewRow item in this.ewgridViewListDatos.Rows)
            {
                if (Convert.ToBoolean(item.Cells["sel"].Value))
                {
                    // Asignamos la conexión para buscar los datos en el ejercicio que hemos seleccionado
                    if (this.ewgridViewListDatos.Columns.Contains("EJERCICIO"))
                    {
                        // This side effect happens even when the caller only asks for the number,
                        // which is how Capturar leaves the chosen year for the caller.
                        this._ConexionSeleccionada = Convert.ToString(item.Cells["EJERCICIO"].Value);
                    }
                    // Devolvemos el numero de albaran
                    return Convert.ToString(item.Cells["numero"].Value).PadLeft(10);
                }
            }
            return "";
        }

        private void BtVerDocumento_Click(object sender, EventArgs e)
        {
            // Uses the row of the current cell, not the checked row. The number is trimmed, unlike
            // the padded value GetAlbaranProduccionSeleccionado returns.
            if (this.ewgridViewListDatos.CurrentCell != null && this.ewgridViewListDatos.CurrentCell.RowIndex >= 0)
            {
                AlbaranProduccion oAlbaran = new AlbaranProduccion();

                // When the grid has an EJERCICIO column, the document is read from that row's
                // year; otherwise AlbaranProduccion keeps its own connection.
                if (ewgridViewListDatos.Columns.Contains("EJERCICIO"))
                    oAlbaran._EstablecerConexion(ewgridViewListDatos.Rows[ewgridViewListDatos.CurrentCell.RowIndex].Cells["EJERCICIO"].Value.ToString().Trim());

                oAlbaran._Numero = ewgridViewListDatos.Rows[ewgridViewListDatos.CurrentCell.RowIndex].Cells["numero"].Value.ToString().Trim();
                oAlbaran._ShowDialog();
            }
        }

        #region sobrecarga de metodos padre

        protected override void OnRefrescarClick()
        {
            this._Refrescar_Datos();
        }

		#endregion

        /// <summary>
        /// Changing the year only moves the date pickers; the grid reloads on the next refresh. The
        /// key passed to Ejercici is year + "|" + group.
        /// </summary>
        private void CmbEjercicios_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] strListaEjerciciosAFiltrar;
            string grupoPer;

            strListaEjerciciosAFiltrar = new string[this._ldtEjers.Rows.Count + 1];
            grupoPer = brinoria.global.EW_GLOBAL._GetVariable("wc_grupo").ToString();

            if (this.cmbEjercicios.SelectedValue.ToString().Trim() == "Todos")
            {
                strListaEjerciciosAFiltrar = (string[])this.cmbEjercicios.DataSource;
                Array.Resize(ref strListaEjerciciosAFiltrar, strListaEjerciciosAFiltrar.Length - 1);

                brinoria.ewbase.Clases.Ejercici ejer = new brinoria.ewbase.Clases.Ejercici(strListaEjerciciosAFiltrar[0] + "|" + grupoPer.ToString());
                dtFechaDesde.Value = Convert.ToDateTime(ejer._Campo("PERIODOINI"));
                ejer = new brinoria.ewbase.Clases.Ejercici(strListaEjerciciosAFiltrar[strListaEjerciciosAFiltrar.Length - 1] + "|" + grupoPer.ToString());

                dtFechaHasta.Value = Convert.ToDateTime(ejer._Campo("PERIODOFIN"));
                return;
            }
            else
            {
                strListaEjerciciosAFiltrar = new string[1];
                strListaEjerciciosAFiltrar[0] = cmbEjercicios.SelectedValue.ToString().Trim();
            }

            // A single year sets both dates from that year's own period.
            brinoria.ewbase.Clases.Ejercici ejer2 = new brinoria.ewbase.Clases.Ejercici(strListaEjerciciosAFiltrar[0] + "|" + brinoria.global.EW_GLOBAL._GetVariable("wc_grupo").ToString());
            dtFechaDesde.Value = Convert.ToDateTime(ejer2._Campo("PERIODOINI"));
            dtFechaHasta.Value = Convert.ToDateTime(ejer2._Campo("PERIODOFIN"));

            return;
        }

        private void Evento_ewgridDetalle_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Seleccionar la fila
            EvaluarFilaGrid(e.ColumnIndex, e.RowIndex);
        }

        private void EventoGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender == null)
                return;

            if (ewgridViewListDatos.CurrentCell == null)
                return;

            if (e.KeyCode == Keys.Return)
            {
                //El enter debe de funcionar igual que un doble clic
                EvaluarFilaGrid(ewgridViewListDatos.CurrentCell.ColumnIndex, ewgridViewListDatos.CurrentCell.RowIndex);
            }

        }

        /// <summary>
        /// Marca la fila donde hemos clicado
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        private void EvaluarFilaGrid(Int32 columnIndex, Int32 rowIndex)
        {
            // Header clicks (row -1) and clicks outside the sel column do nothing.
            if (rowIndex >= 0 && columnIndex == ewgridViewListDatos.Columns[this._cNomColSeleccionar].Index)
            {
                if (IsValidDetalle(rowIndex))
                {
                    // Obtenemos la columna seleccionar
                    var valor = !(Boolean)ewgridViewListDatos[columnIndex, rowIndex].Value;

                    MarcarFilaDeDetalle(columnIndex, rowIndex, valor);
                }
                else
                {
                    _MessageBox(MotivoDetalleInvalido, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }

        }

        /// <summary>
        /// Establece la condición para seleccionar o no una fila
        /// </summary>
        /// <param name="colIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="valor"></param>
        private void MarcarFilaDeDetalle(int colIndex, int rowIndex, bool valor)
        {

            if (!IsValidDetalle(rowIndex))
            {
                _MessageBox(MotivoDetalleInvalido, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            // Clears every checked row before setting the clicked one, so at most one row is
            // checked. For example, with row 2 checked, clicking row 5 clears row 2 and checks row
            // 5.
            foreach (DataGridViewRow item in this.ewgridViewListDatos.Rows)
            {
                if (Convert.ToBoolean(item.Cells["sel"].Value))
                {
                    item.Cells["sel"].Value = false;
                }
            }



            ewgridViewListDatos[colIndex, rowIndex].Value = valor;
        }

        /// <summary>
        /// Holds the text shown when IsValidDetalle returns false.
        /// </summary>
        string MotivoDetalleInvalido = String.Empty;

        /// <summary>
        /// Realiza el check de si es valido o no es valido
        /// </summary>
        /// <param name="indexRow"></param>
        /// <returns></returns>
        private bool IsValidDetalle(int indexRow)
        {
            // Returns true for every row and empties MotivoDetalleInvalido, so the warning
            // branches in EvaluarFilaGrid and MarcarFilaDeDetalle are not reached.
            bool IsValid = true;
            MotivoDetalleInvalido = String.Empty;

            return IsValid;
        }

        #region Codigo generado por el Diseñador de Windows Forms
        #region Dispose
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit Dispose, not from
            // finalization. The base form then releases its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent()
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUltimosAlbaranesProduccion));
            this.btVerDocumento = new brinoria.objetos.ewbutton();
            this.btCapturar = new brinoria.objetos.ewbutton();
            this.lblEjercicios = new brinoria.objetos.ewlabel();
            this.cmbEjercicios = new brinoria.objetos.ewcombobox();
            this.lblHasta = new brinoria.objetos.ewlabel();
            this.dtFechaHasta = new brinoria.objetos.ewdatetime();
            this.lblDesde = new brinoria.objetos.ewlabel();
            this.dtFechaDesde = new brinoria.objetos.ewdatetime();
            this.cmbFiltroEstado = new brinoria.objetos.ewcombobox();
            this.lblFiltroEstado = new brinoria.objetos.ewlabel();
            this.panelFiltrosHorizontales = new brinoria.objetos.ewpanel();
            this.panelFiltrosVerticales = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelFiltrosHorizontales.SuspendLayout();
            this.panelFiltrosVerticales.SuspendLayout();
            this.ewFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCliente
            // 
            this.txtCliente._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this.txtCliente.Size = new System.Drawing.Size(311, 25);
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
            this.btImprimir1.Location = new System.Drawing.Point(804, 510);
            // 
            // txtArticulo
            // 
            this.txtArticulo._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this.txtArticulo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtArticulo.Size = new System.Drawing.Size(379, 25);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(906, 510);
            this.btSalir1.Margin = new System.Windows.Forms.Padding(4);
            this.btSalir1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btSalir1.TabIndex = 1;
            // 
            // btVerDocumento
            // 
            this.btVerDocumento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerDocumento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerDocumento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerDocumento._Tooltip = "";
            this.btVerDocumento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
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
            this.btCapturar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCapturar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCapturar.Location = new System.Drawing.Point(129, 3);
            this.btCapturar.Name = "btCapturar";
            this.btCapturar.Size = new System.Drawing.Size(90, 40);
            this.btCapturar.TabIndex = 1;
            this.btCapturar.Text = "&Capturar";
            this.btCapturar.UseVisualStyleBackColor = true;
            this.btCapturar.Click += new System.EventHandler(this.BtCapturar_Click);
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
            // lblDesde
            // 
            this.lblDesde._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDesde.AutoSize = true;
            this.lblDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDesde.Location = new System.Drawing.Point(10, 6);
            this.lblDesde.Name = "lblDesde";
            this.lblDesde.Size = new System.Drawing.Size(48, 17);
            this.lblDesde.TabIndex = 2;
            this.lblDesde.Text = "Desde:";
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
            // panelFiltrosHorizontales
            // 
            this.panelFiltrosHorizontales.AutoSize = true;
            this.panelFiltrosHorizontales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFiltrosHorizontales.Controls.Add(this.lblDesde);
            this.panelFiltrosHorizontales.Controls.Add(this.dtFechaDesde);
            this.panelFiltrosHorizontales.Controls.Add(this.lblHasta);
            this.panelFiltrosHorizontales.Controls.Add(this.dtFechaHasta);
            this.panelFiltrosHorizontales.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelFiltrosHorizontales.Location = new System.Drawing.Point(626, 282);
            this.panelFiltrosHorizontales.Name = "panelFiltrosHorizontales";
            this.panelFiltrosHorizontales.Size = new System.Drawing.Size(423, 30);
            this.panelFiltrosHorizontales.TabIndex = 40;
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
            this.panelFiltrosVerticales.TabIndex = 41;
            // 
            // ewFlowLayoutPanel2
            // 
            this.ewFlowLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewFlowLayoutPanel2.Controls.Add(this.btVerDocumento);
            this.ewFlowLayoutPanel2.Controls.Add(this.btCapturar);
            this.ewFlowLayoutPanel2.Location = new System.Drawing.Point(7, 505);
            this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
            this.ewFlowLayoutPanel2.Size = new System.Drawing.Size(458, 47);
            this.ewFlowLayoutPanel2.TabIndex = 42;
            // 
            // frmUltimosAlbaranesProduccion
            // 
            this._FiltrarArticulo = true;
            this._FiltrarCliente = true;
            this._OcultarPanelFiltros = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 562);
            this.Controls.Add(this.ewFlowLayoutPanel2);
            this.Controls.Add(this.panelFiltrosVerticales);
            this.Controls.Add(this.panelFiltrosHorizontales);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1008, 562);
            this.Name = "frmUltimosAlbaranesProduccion";
            this.ShowInTaskbar = false;
            this.Text = "Últimos albaranes de producción";
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.panelFiltrosHorizontales, 0);
            this.Controls.SetChildIndex(this.panelFiltrosVerticales, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel2, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelFiltrosHorizontales.ResumeLayout(false);
            this.panelFiltrosHorizontales.PerformLayout();
            this.panelFiltrosVerticales.ResumeLayout(false);
            this.panelFiltrosVerticales.PerformLayout();
            this.ewFlowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
