/*
 * Lets the user set an access level for each indicator of one user in one company. The user's
 * indicators for the company are read into _dtIndicadores. _CargarDatos splits that table by its
 * ACCESO value into three filtered copies, one each for full, read-only and denied access. Each
 * copy is also filtered by the module combo and the search text, then bound to the grid on its
 * matching tab. The move buttons rewrite ACCESO in the master table and rebuild the copies, so
 * checked rows jump to another tab. Accepting writes back only the rows whose ACCESO no longer
 * equals ACCESOINI.
 */
using brinoria.empresa;
using brinoria.@global;
using brinoria.images;
using brinoria.objetos;
using brinoria.formul;
using System;
using System.Windows.Forms;
using brinoria.functions;
using System.Data;
using System.Linq;

namespace brinoria.usuario.Forms
{
    public partial class frmUsuarioIndicadores : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Backing field for _Empresa. The getter creates an empty Empresa the first time it is
        /// read, so _Empresa is never null.
        /// </summary>
        private Empresa _oEmpresa = null;
        private Empresa _Empresa
        {
            get
            {
                if (_oEmpresa == null)
                    _oEmpresa = new Empresa();
                return _oEmpresa;
            }
            set
            {
                _oEmpresa = value;
            }
        }

        /// <summary>
        /// True when the company code passed in was found in txtEmpresa1's list. When false,
        /// _CargarDatos keeps the tables it already has and _RefrescarGrids disables the grids, the
        /// move buttons, the select-all boxes, the accept button and the company picker.
        /// </summary>
        public bool _Existe
        {
            get
            {
                return _lExiste;
            }
            set
            {
                _lExiste = value;
            }
        }
        
        #region "Variables privadas"
        /// <summary>
        /// Master table for the current user and company, and the only table the accept handler
        /// saves from. The three tables below are built from it by CopyToDataTable, which creates
        /// new rows. Ticking a grid's checkbox therefore never touches this table; only
        /// _CanviaEstado writes ACCESO here.
        /// </summary>
        private DataTable _dtIndicadores = new DataTable();
        private DataTable _dtIndicadoresTotal = new DataTable();
        private DataTable _dtIndicadoresLectura = new DataTable();
        private DataTable _dtIndicadoresDenegado = new DataTable();
        bool _EsUnTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        private Usuario _Usuario = new Usuario();
        private bool _lExiste = true;
        #endregion
        #region "Constructores"
        public frmUsuarioIndicadores()
        {
            InitializeComponent();

            _MenuOpcionesBoton = false;

            // Event wiring is skipped in design mode, so the designer never triggers data loading.
            if (!DesignMode)
            {
                // Suscripcion a eventos
                Suscripcion_Eventos();
            }
        }

        /// <summary>
        /// The form works on this user and company. OnLoad refuses to show the form if the user's
        /// code is blank or the user does not exist.
        /// </summary>
        public frmUsuarioIndicadores(Usuario toUser, Empresa toEmpresa)
        {
            InitializeComponent();

            _Usuario = toUser;
            _Empresa = toEmpresa;
            _MenuOpcionesBoton = false;

            if (!DesignMode)
            {
                // Suscripcion a eventos
                Suscripcion_Eventos();
            }
        }
        #endregion

        #region "Métodos privados"
        /// <summary>
        /// The user check runs before base.OnLoad. On failure the form closes and returns without
        /// running the base load logic.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // 0.-
            if (string.IsNullOrWhiteSpace(_Usuario._Codigo) || !_Usuario._Existe_Registro())
            {
                FUNCTIONS._MessageBox("No se puede presentar el formulario puesto que no se ha definido o no existe el código del usuario.",
                                    Text, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1, (FormBase)null);

                Close();

                return;
            }

            base.OnLoad(e);

            // 1.- Configurar TODOS los botones
            // - - - - - - - - - - - - - - - - - - - -
            this.btTotal_a_Lectura.Image = brinoria.images.Properties.Resources.led_yellow_16;
            this.btTotal_a_Lectura.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btTotal_a_Lectura.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.btDenegado_a_Lectura.Image = brinoria.images.Properties.Resources.led_yellow_16;
            this.btDenegado_a_Lectura.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btDenegado_a_Lectura.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // - - - - - 
            this.btTotal_a_Denegado.Image = brinoria.images.Properties.Resources.led_red_16;
            this.btTotal_a_Denegado.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btTotal_a_Denegado.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.btLectura_a_Denegado.Image = brinoria.images.Properties.Resources.led_red_16;
            this.btLectura_a_Denegado.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btLectura_a_Denegado.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // - - - - -
            this.btLectura_a_Total.Image = brinoria.images.Properties.Resources.led_green_16;
            this.btLectura_a_Total.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btLectura_a_Total.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.btDenegado_a_Total.Image = brinoria.images.Properties.Resources.led_green_16;
            this.btDenegado_a_Total.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btDenegado_a_Total.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // - - - - - - - - - - - - - - - - - - - -

            _dtIndicadores = _Usuario._GetIndicadoresUsuario(_Empresa._Codigo);

            // Rellenar combobox del los módulos de los indicadores
            DataTable dtModulos = _Usuario._GetModulosIndicadores();

            // 2.- Establecemos la peticiones para que carguen el combobox de los módulos y el OPCION TODOS
            DataRow dtrIndicador = dtModulos.NewRow();
            dtrIndicador["CONTENEDOR"] = "TODOS";
            dtModulos.Rows.InsertAt(dtrIndicador, 0);

            // 3.- Establecemos el origen de los datos y la visualización de los combobox
            this.ewcbModulos.DataSource = dtModulos.DefaultView;
            this.ewcbModulos.DisplayMember = "CONTENEDOR";

            // 1.- Colocamos el nombre del usuario
            this.ewtbUsuario.Text = _Usuario._Nombre;
            // 2.- Vemos si la empresa actual es correcta

            
            DataRow[] laRow = this.txtEmpresa1._DataTable.Select(string.Format("CODIGO = '{0}'",_Empresa._Codigo));
            if (laRow.Length > 0)
                this.txtEmpresa1._Codigo = _Empresa._Codigo;
            else
                this.txtEmpresa1._Codigo = string.Empty;

            this._Existe = (laRow.Length > 0);

            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
        }

        private void Suscripcion_Eventos()
        {
            this.txtEmpresa1._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(Evento_txtEmpresa1__Codigo_Cambiado);

            this.ewcbModulos.SelectedIndexChanged += Evento_ewcbModulos_SelectedIndexChanged;

            #region "Administracion de los tab Columnas"
            this.btDenegado_a_Total.Click += Evento_btDenegado_a_Total_Click;
            this.btDenegado_a_Lectura.Click += Evento_btDenegado_a_Lectura_Click;

            this.ckDenegado_SelTodos.CheckedChanged += Evento_chkTodosDenegados_CheckedChanged;

            this.btLectura_a_Total.Click += Evento_btLectura_a_Total_Click;
            this.btLectura_a_Denegado.Click += Evento_btLectura_a_Denegado_Click;
            this.ckLectura_SelTodos.CheckedChanged += Evento_chkTodosLectura_CheckedChanged;

            this.btTotal_a_Lectura.Click += Evento_btTotal_a_Lectura_Click;
            this.btTotal_a_Denegado.Click += Evento_btTotal_a_Denegado_Click;

            this.ckTotal_SelTodos.CheckedChanged += Evento_chkTotal_SelTodos_CheckedChanged;
            #endregion

            this.ewtbBuscar.TextChanged += Evento_ewtbBuscar_TextChanged;
        }
        
        /// <summary>
        /// Rebuilds the three tab tables from the master table. The module filter is a lower-cased
        /// substring match on CONTENEDOR. The search is a case-insensitive substring match on
        /// DESCRIPCION. An empty or blank filter matches every row. Example: module "Ventas" and
        /// search "stock" keep a row with CONTENEDOR "VENTAS ANUALES" and DESCRIPCION "Stock
        /// mínimo". A null CONTENEDOR or DESCRIPCION fails its filter whenever that filter is set.
        /// </summary>
        private void _CargarDatos(string lcModulo = "", string lcBuscar = "")
        {
            if (_Existe)
            {
                if (lcModulo == "TODOS")
                    lcModulo = string.Empty;
                else if (!string.IsNullOrWhiteSpace(lcModulo))
                    lcModulo = lcModulo.ToLower();


                // INDICADORES TOTALES:
                StringComparison leModoComparacion = StringComparison.OrdinalIgnoreCase;
                var lrTotales = from row in _dtIndicadores.AsEnumerable()
                                where row.Field<int>("ACCESO") == Convert.ToInt32(_TiposAccesosPantalla.Completo) &&
                                ((string.IsNullOrWhiteSpace(lcModulo) || row.Field<string>("CONTENEDOR")?.ToLower().Contains(lcModulo) == true) &&
                                (string.IsNullOrWhiteSpace(lcBuscar) || (row.Field<string>("DESCRIPCION") is string tcDescripcionIndicador && tcDescripcionIndicador.IndexOf(lcBuscar, leModoComparacion) >= 0)))
                                select row;

                // CopyToDataTable throws on an empty sequence, hence the Count check. The fallback
                // table has no columns, so the grid simply shows nothing.
                _dtIndicadoresTotal = lrTotales.Count() > 0 ? lrTotales.CopyToDataTable() : new DataTable();


                // INDICADORES SOLO LECTURA
                var lrLectura = from row in _dtIndicadores.AsEnumerable()
                                where row.Field<int>("ACCESO") == Convert.ToInt32(_TiposAccesosPantalla.SoloLectura) &&
                                ((string.IsNullOrWhiteSpace(lcModulo) || row.Field<string>("CONTENEDOR")?.ToLower().Contains(lcModulo) == true) &&
                                (string.IsNullOrWhiteSpace(lcBuscar) || (row.Field<string>("DESCRIPCION") is string tcDescripcionIndicador && tcDescripcionIndicador.IndexOf(lcBuscar, leModoComparacion) >= 0)))
                                select row;

                _dtIndicadoresLectura = lrLectura.Count() > 0 ? lrLectura.CopyToDataTable() : new DataTable();

                // INDICADORES DENEGADOS
                var lrDenegado = from row in _dtIndicadores.AsEnumerable()
                                where row.Field<int>("ACCESO") == Convert.ToInt32(_TiposAccesosPantalla.Denegado) &&
                                ((string.IsNullOrWhiteSpace(lcModulo) || row.Field<string>("CONTENEDOR")?.ToLower().Contains(lcModulo) == true) &&
                                (string.IsNullOrWhiteSpace(lcBuscar) || (row.Field<string>("DESCRIPCION") is string tcDescripcionIndicador && tcDescripcionIndicador.IndexOf(lcBuscar, leModoComparacion) >= 0)))
                                select row;

                _dtIndicadoresDenegado = lrDenegado.Count() > 0 ? lrDenegado.CopyToDataTable() : new DataTable();
            }

            _RefrescarGrids();
        }

        /// <summary>
        /// AutoGenerateColumns is turned off so each grid keeps only its designer columns, bound by
        /// DataPropertyName. The master table's other fields, such as ACCESO and INDICADOR, stay
        /// hidden.
        /// </summary>
        private void _RefrescarGrids()
        {
            // Limpiar los grids
            ewgridTotal.AutoGenerateColumns = false;
            ewgridTotal.DataSource = _dtIndicadoresTotal;

            ewgridSoloLectura.AutoGenerateColumns = false;
            ewgridSoloLectura.DataSource = _dtIndicadoresLectura;

            ewgridDenegado.AutoGenerateColumns = false;
            ewgridDenegado.DataSource = _dtIndicadoresDenegado;

            // Desmarcar las casillas de seleccionar todos
            ckDenegado_SelTodos.Checked = ckLectura_SelTodos.Checked = ckTotal_SelTodos.Checked = false;
            ewgridTotal.Enabled = ewgridSoloLectura.Enabled = ewgridDenegado.Enabled = _Existe;
            ckDenegado_SelTodos.Enabled = ckLectura_SelTodos.Enabled = ckTotal_SelTodos.Enabled = _Existe;
            btTotal_a_Denegado.Enabled = btDenegado_a_Lectura.Enabled = btTotal_a_Lectura.Enabled = btDocAceptar1.Enabled = _Existe;
            btLectura_a_Denegado.Enabled = btLectura_a_Total.Enabled = btDenegado_a_Total.Enabled = _Existe;
            txtEmpresa1.Enabled = _Existe;
        }

        /// <summary>
        /// Every row whose checkbox column (cell 1) is ticked gets its ACCESO changed in the master
        /// table. Master rows are matched by their description text (cell 0), so every master row
        /// with that same description changes. Single quotes are doubled for the DataTable.Select
        /// filter: "Ventas d'Abril" becomes 'Ventas d''Abril'.
        /// </summary>
        private void _CanviaEstado(ewgrid toGrid, _TiposAccesosPantalla tcTipo)
        {
            bool lSel = false;

            // 1.- Revisamos las filas seleccionadas
            for (int i = 0; i < toGrid.Rows.Count; i++)
            {
                if (Convert.ToBoolean(toGrid.Rows[i].Cells[1].Value))
                {
                    lSel = true;
                    // 1.1.- Buscamos el Indicador y lo cambiamos en lso datos
                    foreach (var row in _dtIndicadores.Select($"DESCRIPCION = '{toGrid.Rows[i].Cells[0].Value?.ToString().Replace("'", "''")}'"))
                        row["ACCESO"] = Convert.ToInt16(tcTipo);
                }
            }

            // 2.- Si no hemos hecho cambios anunciamos que pasaran de estar en uno a estar en otro
            if (!lSel)
            {
                string lcAutorizacion;
                switch (tcTipo)
                {
                    case _TiposAccesosPantalla.Denegado:
                        lcAutorizacion = "DENEGADO ACCESO";
                        break;
                    case _TiposAccesosPantalla.Completo:
                        lcAutorizacion = "ACCESO TOTAL";
                        break;
                    default:
                        lcAutorizacion = "SOLO LECTURA";
                        break;
                }
                base._MessageBox($"Para poder pasar indicadores a '{lcAutorizacion}' debe seleccionar antes los indicadores", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // The rebuild uses the current filters, so the changed rows leave this tab and appear
            // on their new one.
            _CargarDatos(ewcbModulos.Text, ewtbBuscar.Text);
        }

        /// <summary>
        /// Only the rows the grid currently shows, meaning the filtered copy, are ticked or
        /// unticked.
        /// </summary>
        private void _SelTodosGrid(ewgrid toGrid, bool tlStatus)
        {
            // 1.- Revisamos las filas seleccionadas
            foreach (DataGridViewRow tlrow in toGrid.Rows)
                tlrow.Cells[1].Value = tlStatus;
        }
        #endregion

        #region "Eventos privados del formulario"
        /// <summary>
        /// Only rows whose ACCESO differs from ACCESOINI are written. A row moved to another tab
        /// and then moved back causes no write. INDICADOR is trimmed before it is passed on.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            var results = _dtIndicadores.Select("ACCESO <> ACCESOINI");

            // Cambiar todos los indicadores del usuario
            foreach (var row in results)
                _Usuario._Acceso_Indicadores(Convert.ToString(row["INDICADOR"]).Trim(), (_TiposAccesosPantalla)Enum.ToObject(typeof(_TiposAccesosPantalla), row["ACCESO"]), _Empresa._Codigo);
        }

        #region "Eventos en la tabPage Total"
        /// <summary>
        /// Ticks or unticks every row on the Total tab.
        /// </summary>
        private void Evento_chkTotal_SelTodos_CheckedChanged(object sender, EventArgs e)
        {
            _SelTodosGrid(ewgridTotal, ckTotal_SelTodos.Checked);
        }

        /// <summary>
        /// Moves the ticked Total rows to read-only access.
        /// </summary>
        private void Evento_btTotal_a_Lectura_Click(object sender, EventArgs e)
        {
            _CanviaEstado(ewgridTotal, _TiposAccesosPantalla.SoloLectura);
        }

        private void Evento_btTotal_a_Denegado_Click(object sender, EventArgs e)
        {
            _CanviaEstado(ewgridTotal, _TiposAccesosPantalla.Denegado); 
        }
        #endregion

        #region "Eventos en la tabPage Solo lectura"
        private void Evento_chkTodosLectura_CheckedChanged(object sender, EventArgs e)
        {
            _SelTodosGrid(ewgridSoloLectura, ckLectura_SelTodos.Checked);
        }

        /// <summary>
        /// Moves the ticked read-only rows to full access.
        /// </summary>
        private void Evento_btLectura_a_Total_Click(object sender, EventArgs e)
        {
            _CanviaEstado(ewgridSoloLectura, _TiposAccesosPantalla.Completo);
        }

        private void Evento_btLectura_a_Denegado_Click(object sender, EventArgs e)
        {
            _CanviaEstado(ewgridSoloLectura, _TiposAccesosPantalla.Denegado);
        }
        #endregion

        #region "Eventos en la tabPage Denegado"
        private void Evento_chkTodosDenegados_CheckedChanged(object sender, EventArgs e)
        {
            _SelTodosGrid(ewgridDenegado, ckDenegado_SelTodos.Checked);
        }

        /// <summary>
        /// Moves the ticked denied rows to full access.
        /// </summary>
        private void Evento_btDenegado_a_Total_Click(object sender, EventArgs e)
        {
            _CanviaEstado(ewgridDenegado, _TiposAccesosPantalla.Completo);
        }

        private void Evento_btDenegado_a_Lectura_Click(object sender, EventArgs e)
        {
            _CanviaEstado(ewgridDenegado, _TiposAccesosPantalla.SoloLectura);
        }
        #endregion

        #region "Eventos varios"
        /// <summary>
        /// A new Empresa is built only when the code really differs. The master table is then
        /// reloaded for the new code, which replaces any moves made but not yet accepted. _Existe
        /// is not recomputed here.
        /// </summary>
        private void Evento_txtEmpresa1__Codigo_Cambiado()
        {
            string lcCodigo = txtEmpresa1._Codigo;

            if (lcCodigo != _Empresa._Codigo)
                _Empresa = Empresa._NewEmpresa(lcCodigo);

            _dtIndicadores = _Usuario._GetIndicadoresUsuario(lcCodigo);

            _CargarDatos(ewcbModulos.Text, ewtbBuscar.Text);
        }

        private void Evento_ewcbModulos_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // 1.- Revisamos la opcion elegida
            _CargarDatos(((ewcombobox)sender).Text.TrimEnd(), ewtbBuscar.Text);
        }

        /// <summary>
        /// Runs on every keystroke and rebuilds all three tables with the current module filter.
        /// </summary>
        private void Evento_ewtbBuscar_TextChanged(object sender, EventArgs e)
        {
            _CargarDatos(this.ewcbModulos.Text, ((ewtextbox)sender).Text);
        }
        #endregion
        #endregion
    }
}
