/*
 * A dialog that lets the user move users between full ("Total") and denied access for one special
 * access option. It loads every user/option pair once into _dtUsuarios, and the access list,
 * module list and search box narrow which options lstAcceso shows. _Filtro splits the users of the
 * selected option into the two grids by their ACCESO value. The Total and Denegado buttons rewrite
 * ACCESO on the selected rows in _dtUsuarios and then rebuild the grids. Only rows whose ACCESO
 * differs from ACCESOINI are sent on accept. While _lLoading is set, the change handlers skip
 * reloading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions.Clases;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.Onboarding;
using CallaBex.Onboarding.Clases;
using CallaBex.S50.TalteTix.Negocio.Clases;

namespace brinoria.usuario.Forms
{
    public partial class frmAccesoEspeciales : FormDialog
    {
        #region Variables

        /// <summary>
        /// Working copy of all user/special-access rows. Edits change ACCESO in place, and
        /// ACCESOINI keeps the loaded value so changed rows can be found on accept.
        /// </summary>
        private DataTable _dtUsuarios = null;
        /// <summary>
        /// True only during Load, so the CheckedChanged and SelectedIndexChanged events raised by
        /// setup code do not reload the lists early.
        /// </summary>
        private Boolean _lLoading;
        private brinoria.usuario.interficies.IAccesoMultigrupo AccesoMultigrupo;
        /// <summary>
        /// Replaced by the constructor argument when one is given.
        /// </summary>
        private Usuario _oUser = new Usuario();

        #endregion

        #region Constructores

        public frmAccesoEspeciales() {
            InitializeComponent();
            this._MenuOpcionesBoton = false;
        }
        public frmAccesoEspeciales(Usuario toUser)
            : this() {
            _oUser = toUser;
        }

        public frmAccesoEspeciales(Usuario usuario, brinoria.usuario.interficies.IAccesoMultigrupo datosAcceso)
            : this(usuario) {
            this.AccesoMultigrupo = datosAcceso;
        }

        #endregion

        #region Funciones

        #region privadas

        private void frmAccesoEspeciales_Load(Object sender, EventArgs e) {
            // Setting chkOpcEsp.Checked and lstModuls.SelectedIndex below raises their change
            // events, which this flag suppresses until the single _CargarAccesos call.
            _lLoading = true;

            this.btTotal.Image = global::brinoria.images.Properties.Resources.led_green_16;
            this.btTotal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.btDenegar.Image = global::brinoria.images.Properties.Resources.led_red_16;
            this.btDenegar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDenegar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            if (!String.IsNullOrEmpty(_Pantalla)) {
                DataTable dt = new DataTable();
                dt = _oUser._GetPantallas(this.AccesoMultigrupo, _Pantalla, null);
                // The screen's description is taken from the first matching row, and an empty
                // result leaves the title unchanged.
                var titulo = (dt.Rows.Count > 0)
                    ? Convert.ToString(dt.Rows[0]["DESCRIPCIO"])
                    : string.Empty;
                if (!string.IsNullOrEmpty(titulo))
                    this.Text = this.Text + titulo.Trim();
                // The "only this screen" filter is offered only when a screen is set, and it
                // starts checked.
                chkOpcEsp.Visible = true;
                chkOpcEsp.Checked = true;
            }
            else
                chkOpcEsp.Visible = false;

            // An empty filter value is passed here, so the full user table is loaded once and all
            // later filtering happens in memory.
            _dtUsuarios = _oUser._GetUsuariosByEspeciales(AccesoMultigrupo, "");
            DataTable dtModuls = _oUser._GetMenus(AccesoMultigrupo);
            //TODOS LOS MODULOS
            var dr = dtModuls.NewRow();
            // Placeholder at index 0. _CargarAccesos treats SelectedIndex 0 as "no module filter",
            // so its empty NOMBRE value is never used.
            dr["NOMBREUPPER"] = "TODOS LOS MODULOS";
            dtModuls.Rows.InsertAt(dr, 0);

            lstModuls.DataSource = dtModuls;
            lstModuls.ValueMember = "NOMBRE";
            lstModuls.DisplayMember = "NOMBREUPPER";
            lstModuls.SelectedIndex = 0;
            // Fewer than 3 rows means the placeholder plus at most one module, so the module row
            // of the layout is collapsed to height 0.
            if (dtModuls.Rows.Count < 3) {
                ewtablelayoutpanel1.SuspendLayout();
                ewtablelayoutpanel1.RowStyles[1].Height = 0;
                ewtablelayoutpanel1.ResumeLayout(false);
                ewtablelayoutpanel1.PerformLayout();
            }
            _CargarAccesos();

            SXPHelperFunctions.SincronizarInformacionUsuariosCloud(true, this.AccesoMultigrupo.CodigoEmpresa, this.AccesoMultigrupo.CodigoGrupo, false);

            _lLoading = false;


        }
        private void _CargarAccesos() {
            DataTable dtAccesos = new DataTable();
            // The screen filter applies only when the box is checked and a screen exists.
            // Otherwise an empty string is passed for it.
            String lcPantalla = chkOpcEsp.Checked && !String.IsNullOrEmpty(_Pantalla) ? _Pantalla : "";

            String lcValor = !String.IsNullOrEmpty(txtBuscar.Text) ? txtBuscar.Text : "";

            // Index 0 is the "all modules" row. For example, selecting a module value " ventas "
            // at index 2 sends "VENTAS".
            String lcModul = lstModuls.SelectedIndex > 0
                                ? Convert.ToString(lstModuls.SelectedValue).Trim().ToUpper()
                                : "";
            dtAccesos = _oUser._GetEspeciales(this.AccesoMultigrupo, lcPantalla, lcModul, lcValor);
           
            // ValueMember and DisplayMember are set before DataSource, so the list binds with the
            // right columns on the first assignment.
            lstAcceso.ValueMember = "CODIGO";
            lstAcceso.DisplayMember = "NOMBRE";
            lstAcceso.DataSource = dtAccesos;
            // Shows the first option's description by default. _Filtro then overwrites it with the
            // selected option's description.
            txtDescripcion.Text = dtAccesos.Rows.Count > 0 ? Convert.ToString(dtAccesos.Rows[0]["DESCRIP"]) : string.Empty;

            _Filtro();
        }
        private void _Filtro() {
            // With no users loaded, the grids keep whatever they were showing before.
            if (_dtUsuarios != null && _dtUsuarios.Rows.Count > 0) {
                String lcAcceso = Convert.ToString(lstAcceso.SelectedValue).Trim();
                // Indexes the bound table by the list position, which assumes the list shows the
                // table rows in their original order.
                if (lstAcceso.SelectedIndex >= 0) txtDescripcion.Text = Convert.ToString((lstAcceso.DataSource as DataTable).Rows[lstAcceso.SelectedIndex]["DESCRIP"]);

                // Users of the selected option whose ACCESO equals the read-only code go to the
                // Total grid, and those with the denied code go to the Denegado grid. Both sets
                // are sorted by USUARIO.
                var drOrder = _dtUsuarios.AsEnumerable()
                                .Where(row =>
                                    ((Convert.ToInt32(_TiposAccesosPantalla.SoloLectura) == row.Field<int>("ACCESO")) &&
                                     (Convert.ToString(row.Field<string>("OPCESP")).Trim() == lcAcceso)))
                                .OrderBy(r => r.Field<string>("USUARIO"));

                var drdeOrder = _dtUsuarios.AsEnumerable()
                                 .Where(row =>
                                     ((Convert.ToInt32(_TiposAccesosPantalla.Denegado) == row.Field<int>("ACCESO")) &&
                                      (Convert.ToString(row.Field<string>("OPCESP")).Trim() == lcAcceso)))
                                 .OrderBy(r => r.Field<string>("USUARIO"));
                DataTable dttotal;
                DataTable dtDenegados;

                // CopyToDataTable throws on an empty sequence, so an empty result, or no selected
                // option, falls back to an empty table with the same key columns.
                if (drOrder.Count() > 0 && (!String.IsNullOrEmpty(lcAcceso))) {
                    dttotal = drOrder.CopyToDataTable();
                }
                else {
                    dttotal = new DataTable();
                    // Add columns to the DataTable
                    dttotal.Columns.Add("USUARIO", typeof(string));
                    dttotal.Columns.Add("ACCESO", typeof(int));
                    dttotal.Columns.Add("ACCESOINI", typeof(int));
                    dttotal.Columns.Add("IDUSUARIO", typeof(string));
                }

                if (drdeOrder.Count() > 0 && (!String.IsNullOrEmpty(lcAcceso))) {
                    dtDenegados = drdeOrder.CopyToDataTable();
                }
                else {
                    dtDenegados = new DataTable();
                    dtDenegados.Columns.Add("USUARIO", typeof(string));
                    dtDenegados.Columns.Add("ACCESO", typeof(int));
                    dtDenegados.Columns.Add("ACCESOINI", typeof(int));
                    dtDenegados.Columns.Add("IDUSUARIO", typeof(string));
                }


                // AutoGenerateColumns is false, so only the two designer columns, bound to
                // NOMBREEMAIL and SEL, are shown.
                ewgridDenegado.AutoGenerateColumns = false;
                ewgridDenegado.DataSource = dtDenegados;

                ewgridTotal.AutoGenerateColumns = false;
                ewgridTotal.DataSource = dttotal;



            }
        }
        /// <summary>
        /// Changing the screen filter or the module re-queries the access list, which then
        /// refilters the grids.
        /// </summary>
        private void chkOpcEsp_CheckedChanged(Object sender, EventArgs e) {
            if (!_lLoading)
                _CargarAccesos();
        }
        private void lstModuls_SelectedIndexChanged(Object sender, EventArgs e) {
            if (!_lLoading)
                _CargarAccesos();
        }
        /// <summary>
        /// Selecting another option only rebuilds the user grids from memory, without a new query.
        /// </summary>
        private void lstAcceso_SelectedIndexChanged(Object sender, EventArgs e) {
            if (!_lLoading)
                _Filtro();
        }
        private void _SelTodosGrid(ewgrid toGrid, Boolean tlStatus) {
            // Cell 1 is the "Sel." checkbox column in both grids.
            foreach (var row in toGrid.Rows) {
                (row as System.Windows.Forms.DataGridViewRow).Cells[1].Value = tlStatus;
            }
        }
        private void _EstablecerAcceso(Boolean tlAcceso) {
            ewgrid loGrid;
            // true means grant: the rows come from the Denegado grid. false means deny: the rows
            // come from the Total grid.
            if (tlAcceso)
                loGrid = ewgridDenegado;
            else
                loGrid = ewgridTotal;

            for (int lnFila = 0; lnFila < loGrid.Rows.Count; lnFila++) {
                // An unset checkbox (DBNull) counts as not selected.
                Boolean llSelec = (loGrid[1, lnFila].Value == DBNull.Value) ? false : Convert.ToBoolean(loGrid.Rows[lnFila].Cells[1].Value);
                if (llSelec) {
                    // Single quotes are doubled for the DataTable.Select expression, so O'Neil
                    // becomes O''Neil.
                    String lcUsuario = Convert.ToString(((DataRowView)loGrid.Rows[lnFila].DataBoundItem)["USUARIO"]).Replace("'", "''");
                    String lcOpcEsp = Convert.ToString(lstAcceso.SelectedValue).Replace("'", "''");
                    // Matches on both user and option, so the change touches only this option's
                    // rows for that user.
                    DataRow[] dr = _dtUsuarios.Select(String.Format("USUARIO = '{0}' AND OPCESP = '{1}'", lcUsuario, lcOpcEsp));

                    if (dr.Length != 0) {
                        foreach (DataRow drUsuario in dr)
                            drUsuario["ACCESO"] = tlAcceso;
                    }
                }
            }
            // Rebuilding the grids moves the changed users to the other tab.
            _Filtro();
        }

        private async void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Only rows changed since loading are sent. A row switched and then switched back has
            // ACCESO equal to ACCESOINI again and is skipped.
            DataRow[] drRows = _dtUsuarios.Select("ACCESO <> ACCESOINI");
            // Runs before the save and does not depend on whether the save succeeds.
            WebServiceOnBoarding(drRows);
            await _oUser.EstablecerAccesosEspeciales(AccesoMultigrupo, drRows);
            // Any error reported by the save is shown after the await completes.
            if (!String.IsNullOrWhiteSpace(_oUser._Error_Message))
                _MessageBox(_oUser._Error_Message,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        private void WebServiceOnBoarding(DataRow[] tdRows)
        {
            if (tdRows != null && tdRows.Count() > 0)
            {
                // Only changed rows for option "5004" trigger the web-service call. The first such
                // row's new ACCESO picks which action name is sent.
                IEnumerable<DataRow> drs = tdRows.AsEnumerable().Where(row => row.Field<string>("OPCESP") == "5004");
                if (drs != null && drs.Count() > 0)
                {
                    bool lbAcceso = Convert.ToBoolean(drs.First()["ACCESO"]);
                    ((OnBoardingControllerSage50)FUNCTIONS._OnBoardingController())._WebService(
                        lbAcceso ? "activar_acceso_especial" : "acceso_especial", "", "");
                }
            }
        }

        #endregion

        #region public
        #endregion

        #region Eventos

        private void txtBuscar_KeyUp(Object sender, KeyEventArgs e) {
            // Re-queries on every key release, including during typing, and is not guarded by
            // _lLoading.
            _CargarAccesos();
        }
        private void frmAccesoEspeciales_Shown(Object sender, EventArgs e) {
            // When this global flag is set, the module panel is hidden and its layout row is
            // collapsed, whatever Load decided.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                ewPanelTitulo2.Visible = false;
                ewtablelayoutpanel1.RowStyles[1].Height = 0;
            }
        }
        private void btDenegar_Click(Object sender, EventArgs e) {
            // Denies the users checked in the Total grid.
            _EstablecerAcceso(false);
        }
        private void btTotal_Click(Object sender, EventArgs e) {
            // Grants total access to the users checked in the Denegado grid.
            _EstablecerAcceso(true);
        }
        private void ckSelTodosTotal_CheckedChanged(Object sender, EventArgs e) {
            // Ticks or clears every row's selection box in the Total grid to match this checkbox.
            _SelTodosGrid(ewgridTotal, ckSelTodosTotal.Checked);
        }
        private void ckTodosDenegados_CheckedChanged(Object sender, EventArgs e) {
            _SelTodosGrid(ewgridDenegado, ckTodosDenegados.Checked);
        }
        #endregion

        #endregion
    }
}
