/*
 * Shows, for one user and the company picked in the combo, which menus have full access and which
 * are denied, and lets the operator move checked menus between the two tabs before accepting. The
 * constructor binds the company list; OnLoad checks the user, selects the current company and
 * loads its menus. _CargarDatos_UsuarioEmpresa fetches the menu table, _CargarDatos splits it by
 * ACCESO into two tables that _RefrescarGrids binds to the grids. Moving menus rewrites ACCESO in
 * the master table and rebuilds the split, and accepting sends only the rows whose ACCESO no
 * longer equals ACCESOINI.
 */
using brinoria.objetos;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.usuario.Clases;
using brinoria.usuario.interficies;


namespace brinoria.usuario.Forms
{
    public partial class frmUsuarioMenus : FormDialog
    {
        /// <summary>
        /// Master table of every menu row for the user and company; the two tables below are copies
        /// built from it by _CargarDatos, so access changes are written here and the grids are then
        /// rebuilt.
        /// </summary>
        DataTable _dtMenus = new DataTable();
        DataTable _MenusTotal = new DataTable();
        DataTable _MenusDenegado = new DataTable();
        bool _Torbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// When false, _RefrescarGrids disables both grids, the select-all boxes, the move buttons,
        /// accept and the company combo.
        /// </summary>
        private bool _lExiste = true;
        Usuario _Usuario = new Usuario();
        IAccesoMultigrupo AccesoMultigrupo;

        public bool _Existe { get => _lExiste; set => _lExiste = value; }

        public frmUsuarioMenus()
        {
            InitializeComponent();
            _MenuOpcionesBoton = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent has created cmbEmpresa
        /// before it is bound.
        /// </summary>
        public frmUsuarioMenus(Usuario usuario, IAccesoMultigrupo datosAcceso) : this()
        {
            _Usuario = usuario;
            AccesoMultigrupo = datosAcceso;

            GrupoEmpresaItem grupoEmpresaItem = new GrupoEmpresaItem(datosAcceso.BaseDeDatosComunes);
            cmbEmpresa.DataSource = grupoEmpresaItem.Empresas;
            cmbEmpresa.DisplayMember = "Nombre";
            cmbEmpresa.ValueMember = "Codigo";
        }

        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad, so an unknown or empty user code closes the form without
            // the base load running.
            if (string.IsNullOrWhiteSpace(_Usuario._Codigo) || !_Usuario._Existe_Registro())
            {
                FUNCTIONS._MessageBox("No se puede presentar el formulario puesto que no se ha definido o no existe el código del usuario desde el que copiar los permisos.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Close();
                return;
            }

            base.OnLoad(e);

            btDenegadoTotal.Image = Resources.led_red_16;
            btDenegadoTotal.TextImageRelation = TextImageRelation.ImageBeforeText;
            btDenegadoTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            btTotalDenegado.Image = Resources.led_green_16;
            btTotalDenegado.TextImageRelation = TextImageRelation.ImageBeforeText;
            btTotalDenegado.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            string cuentaSage = _Usuario.ObtenerCuentaSage();
            // A name with account 430 shows as "name - 430"; with no account only the name is
            // shown.
            ewtbUsuario.Text = _Usuario._Nombre + (!string.IsNullOrWhiteSpace(cuentaSage) ? " - " + cuentaSage : "");
            
            // Establecemos la empresa actual para navegarlos
            cmbEmpresa.SelectedValue = AccesoMultigrupo.CodigoEmpresa;
            // With no current company code the combo is cleared and _Existe is false, so the grids
            // bind to empty tables and every control, the combo included, is disabled.
            if (!string.IsNullOrWhiteSpace(AccesoMultigrupo.CodigoEmpresa))
            {
                _CargarDatos_UsuarioEmpresa();
            }
            else
            {
                cmbEmpresa.SelectedValue = "";
                _Existe = false;
                _RefrescarGrids();
            }

            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // Subscribed only after the initial selection, so setting SelectedValue above does not
            // trigger a second load.
            cmbEmpresa.SelectedIndexChanged += CmbEmpresa_SelectedIndexChanged;
            ewtbUsuario.ReadOnly = true;
        }

        private void CmbEmpresa_SelectedIndexChanged(object sender, EventArgs e)
        {
            _CargarDatos_UsuarioEmpresa();
        }
        private void _CargarDatos()
        {
            // When _Existe is false both tables keep what they held before, empty at start.
            // Field<int> needs ACCESO to be an int column.
            if (_Existe)
            {
                // Total
                var MenusTotal = _dtMenus.AsEnumerable().Where((row) => row.Field<int>("ACCESO") == Convert.ToInt32(_TiposAccesosMenu.Completo));
                // CopyToDataTable throws on an empty sequence, hence the count check; the fallback
                // table has no columns.
                _MenusTotal = MenusTotal.Count() > 0 ? MenusTotal.CopyToDataTable() : new DataTable();

                // y Denegado
                var MenusDenegado = _dtMenus.AsEnumerable().Where((row) => row.Field<int>("ACCESO") == Convert.ToInt32(_TiposAccesosMenu.Denegado));
                _MenusDenegado = MenusDenegado.Count() > 0 ? MenusDenegado.CopyToDataTable() : new DataTable();
            }

            _RefrescarGrids();
        }

        private void _RefrescarGrids()
        {
            ewgridTotal.AutoGenerateColumns = false;
            ewgridTotal.DataSource = _MenusTotal;
            ewgridDenegado.AutoGenerateColumns = false;
            ewgridDenegado.DataSource = _MenusDenegado;

            // Unchecking fires the CheckedChanged handlers, which clear the Sel cells of the
            // freshly bound grids.
            ckTodosDenegados.Checked = ckSelTodosTotal.Checked = false;

            // Habilitamos las opciones si existen menús en los usuarios/empresa
            ewgridTotal.Enabled = ewgridDenegado.Enabled = _Existe;
            ckTodosDenegados.Enabled = ckSelTodosTotal.Enabled = _Existe;
            btDenegadoTotal.Enabled = btDocAceptar1.Enabled = _Existe;
            btTotalDenegado.Enabled = _Existe;
            cmbEmpresa.Enabled = _Existe;
        }

        private void _CargarDatos_UsuarioEmpresa()
        {
            // SelectedValue is null when nothing is selected, giving a null company code.
            var codEmpresa = (string)cmbEmpresa.SelectedValue;

            _dtMenus = _Usuario.ObtenerMenusUsuario(AccesoMultigrupo,codEmpresa);


            _CargarDatos();
        }

        private void BtTotalDenegado_Click(object sender, EventArgs e)
        {
            _CanviaEstado(ewgridDenegado, _TiposAccesosMenu.Completo);
        }

        private void BtDenegadoTotal_Click(object sender, EventArgs e)
        {
            _CanviaEstado(ewgridTotal, _TiposAccesosMenu.Denegado);
        }

        private void _CanviaEstado(ewgrid toGrid, _TiposAccesosMenu tcTipo)
        {
            // Cambia los menús seleccionados al estado indicado

            bool sel = false;

            for (int rw = 0; rw < toGrid.Rows.Count; rw++)
            {
                // Cells[1] is the Sel checkbox and Cells[0] the MODULO text. Matching is by
                // MODULO, so every master row with that name changes, and single quotes are
                // doubled to keep the Select filter valid.
                if (Convert.ToBoolean(toGrid.Rows[rw].Cells[1].Value))
                {
                    sel = true;
                    foreach (DataRow row in _dtMenus.Select($"MODULO = '{Convert.ToString(toGrid.Rows[rw].Cells[0].Value).Replace("'", "''")}'"))
                    {
                        row["ACCESO"] = Convert.ToInt16(tcTipo);
                    }
                }
            }

            // With nothing checked the grids are not rebuilt, so the rows stay as they are.
            if (!sel)
            {
                string semantica;
                if (tcTipo == _TiposAccesosMenu.Completo)
                {
                    semantica = "ACCESO TOTAL";
                }
                else
                {
                    semantica = "DENEGADO ACCESO";
                }
                _MessageBox($"Para poder pasar menús a '{semantica}' debe seleccionar antes los menús", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Rebuilding from _dtMenus moves the changed menus to the other tab and, through
            // _RefrescarGrids, clears the select-all boxes.
            _CargarDatos();
        }

        private void CkSelTodosTotal_CheckedChanged(object sender, EventArgs e)
        {
            _SelTodosGrid(ewgridTotal, ckSelTodosTotal.Checked);
        }

        private void CkTodosDenegados_CheckedChanged(object sender, EventArgs e)
        {
            _SelTodosGrid(ewgridDenegado, ckTodosDenegados.Checked);
        }

        private void _SelTodosGrid(ewgrid toGrid, bool tlStatus)
        {
            // Cambia los campos seleccionables al estado indicado

            foreach (DataGridViewRow rw in toGrid.Rows)
            {
                rw.Cells[1].Value = tlStatus;

            }
        }

        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            // Only rows changed since loading are sent; a menu moved to the other tab and back
            // again equals ACCESOINI and is left out.
            DataRow[] filasModificadas = _dtMenus.Select("ACCESO <> ACCESOINI");
            _Usuario.EstablecerAccesosMenu(AccesoMultigrupo, filasModificadas);
        }
    }
}
