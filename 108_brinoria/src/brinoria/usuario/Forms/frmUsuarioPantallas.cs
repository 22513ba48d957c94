/*
 * Edits one user's access level for each screen (full, read-only or denied) within a chosen
 * company. A master table of screens is fetched for the company. _CargarDatos splits it by ACCESO
 * into three filtered copies, and each tab's grid shows one copy. The tab buttons rewrite ACCESO
 * on the master rows that match the selected descriptions and then rebuild the copies, so screens
 * move between tabs. On accept, only rows whose ACCESO differs from ACCESOINI are passed to
 * EstablecerAccesosPantallas. The constructor that takes a user and access data must be used,
 * because OnLoad and the company handler read AccesoMultigrupo.
 */
#region Using

using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.empresa;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.objetos;
using brinoria.usuario.Clases;
using brinoria.usuario.interficies;

#endregion

namespace brinoria.usuario.Forms
{
    public partial class frmUsuarioPantallas : FormDialog
    {
        #region Constructors

        /// <summary>
        /// Suscripcion_Eventos must follow InitializeComponent, because the controls it hooks are
        /// created there.
        /// </summary>
        public frmUsuarioPantallas()
        {
            InitializeComponent();
            _MenuOpcionesBoton = false;

            Suscripcion_Eventos();
        }

        /// <summary>
        /// Chains to the parameterless constructor so controls and handlers exist before the
        /// company drop-down is bound to the common database's companies, showing Nombre and
        /// returning Codigo as its value.
        /// </summary>
        public frmUsuarioPantallas(Usuario usuario, IAccesoMultigrupo datosAcceso):this()
        {
            _Usuario = usuario;
            AccesoMultigrupo = datosAcceso;

            GrupoEmpresaItem group = new GrupoEmpresaItem(datosAcceso.BaseDeDatosComunes);
            cmbEmpresa.DataSource = group.Empresas;
            cmbEmpresa.DisplayMember = @"Nombre";
            cmbEmpresa.ValueMember = @"Codigo";

            // The handler is attached only after binding, so selection changes raised while the
            // data source is set up do not trigger a reload.
            cmbEmpresa.SelectedIndexChanged += CmbEmpresa_SelectedIndexChanged;
        }

        #endregion Constructors

        /// <summary>
        /// AccesoMultigrupo
        /// </summary>
        IAccesoMultigrupo AccesoMultigrupo;

        #region Privados

        /// <summary>
        /// Master screen table. Status changes are written here, and accept reads ACCESO and
        /// ACCESOINI from it. The three tables below are copies rebuilt from it, so selection ticks
        /// made in the grids never reach it.
        /// </summary>
        DataTable _dtPantallas = new DataTable();
        DataTable _PantallasTotal = new DataTable();
        DataTable _PantallasLectura = new DataTable();
        DataTable _PantallasDenegado = new DataTable();
        bool _Torbetro = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// When false, _CargarDatos keeps the existing tables and _RefrescarGrids disables every
        /// editing control.
        /// </summary>
        bool _lExiste = true;
        Usuario _Usuario = new Usuario();

        #endregion Privados

        #region Propiedades
        public bool _Existe
        {
            get => _lExiste;
            set => _lExiste = value;
        }

        Empresa _oEmpresa;

        /// <summary>
        /// Created on first read if nothing was assigned.
        /// </summary>
        private Empresa _Empresa
        {
            get
            {
                if (_oEmpresa == null)
                {
                    _oEmpresa = new Empresa();
                }
                return _oEmpresa;
            }
            set => _oEmpresa = value;
        }

        #endregion Propiedades

        #region Suscripciones del evento

        private void Suscripcion_Eventos()
        {
            // Skips handler wiring while hosted in the designer.
            if (!DesignMode)
            {
                btDenegadoTotal.Click += BtDenegadoTotal_Click;
                btLecturaTotal.Click += BtLecturaTotal_Click;
                ckSelTodosTotal.CheckedChanged += CkSelTodosTotal_CheckedChanged;

                btLecturaDenegado.Click += BtLecturaDenegado_Click;
                btTotalLectura.Click += BtTotalLectura_Click;
                ckTodosLectura.CheckedChanged += CkTodosLectura_CheckedChanged;

                btSoloDenegado.Click += BtSoloDenegado_Click;
                btTotalDenegado.Click += BtTotalDenegado_Click;
                ckTodosDenegados.CheckedChanged += CkTodosDenegados_CheckedChanged;

                ewcbModulos.SelectedIndexChanged += EwcbModulos_SelectedIndexChanged;
                ewtbBuscar.TextChanged += EwtbBuscar_TextChanged;
            }
        }
        #endregion Suscripciones del evento

        /// <summary>
        /// Replaces the master table with the selected company's screens and reapplies the current
        /// module and search filters. Status changes not yet accepted for the previous company are
        /// discarded with the old table.
        /// </summary>
        private void CmbEmpresa_SelectedIndexChanged(object sender, EventArgs e)
        {
            var emp = (string)cmbEmpresa.SelectedValue;
            _dtPantallas = _Usuario._GetPantallasUsuario(AccesoMultigrupo, emp);
            _CargarDatos(ewcbModulos.Text, ewtbBuscar.Text);
        }

        #region Eventos
        protected override void OnLoad(EventArgs e)
        {
            // Returns before base.OnLoad, so the Load event is not raised and no data is fetched
            // for an empty or unknown user code.
            if (string.IsNullOrWhiteSpace(_Usuario._Codigo) || !_Usuario._Existe_Registro())
            {
                FUNCTIONS._MessageBox("No se puede presentar el formulario puesto que no se ha definido o no existe el código del usuario desde el que copiar los permisos.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                Close();
                return;
            }

            base.OnLoad(e);

            // Button icons follow the target level: yellow moves screens to read-only, red to
            // denied and green to full access.
            btLecturaTotal.Image = Resources.led_yellow_16;
            btLecturaTotal.TextImageRelation = TextImageRelation.ImageBeforeText;
            btLecturaTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btSoloDenegado.Image = Resources.led_yellow_16;
            btSoloDenegado.TextImageRelation = TextImageRelation.ImageBeforeText;
            btSoloDenegado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            btDenegadoTotal.Image = Resources.led_red_16;
            btDenegadoTotal.TextImageRelation = TextImageRelation.ImageBeforeText;
            btDenegadoTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btLecturaDenegado.Image = Resources.led_red_16;
            btLecturaDenegado.TextImageRelation = TextImageRelation.ImageBeforeText;
            btLecturaDenegado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            btTotalLectura.Image = Resources.led_green_16;
            btTotalLectura.TextImageRelation = TextImageRelation.ImageBeforeText;
            btTotalLectura.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btTotalDenegado.Image = Resources.led_green_16;
            btTotalDenegado.TextImageRelation = TextImageRelation.ImageBeforeText;
            btTotalDenegado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // The first load uses the company from the access data, not the drop-down's selection.
            _dtPantallas = _Usuario._GetPantallasUsuario(AccesoMultigrupo, AccesoMultigrupo.CodigoEmpresa);

            var dtModulosGen = _Usuario._GetModulosGenerales(AccesoMultigrupo);
            DataRow drModulo = dtModulosGen.NewRow();
            drModulo["CONTENEDOR"] = "TODOS";
            dtModulosGen.Rows.InsertAt(drModulo, 0);
            ewcbModulos.DataSource = dtModulosGen.DefaultView;
            ewcbModulos.DisplayMember = "CONTENEDOR";

            var cuentaSage = _Usuario.ObtenerCuentaSage();
            // Shows "name - account" when an account is returned, otherwise the name alone.
            ewtbUsuario.Text = _Usuario._Nombre + (!string.IsNullOrWhiteSpace(cuentaSage) ? " - " + cuentaSage : "");

            MaximizeBox = false;
            MinimizeBox = false;

            FormBorderStyle = FormBorderStyle.FixedSingle;

            ewtbUsuario.ReadOnly = true;
        }

        /// <summary>
        /// All three queries apply the same filters and differ only in the ACCESO value. The module
        /// filter is a case-sensitive substring test on CONTENEDOR. The search filter is a
        /// case-insensitive substring test on DESCRIPCION. Example: module "Ventas" and search
        /// "FAC" keep a row with CONTENEDOR "Ventas/Clientes" and DESCRIPCION "Facturas", but
        /// module "ventas" would drop it. Rows with a null CONTENEDOR or DESCRIPCION are dropped
        /// whenever that filter is set.
        /// </summary>
        private void _CargarDatos(string lcModulo = "", string lcBuscar = "")
        {
            if (_Existe)
            {
                if (lcModulo == "TODOS") { lcModulo = string.Empty; }

                StringComparison leModoComparacion = StringComparison.OrdinalIgnoreCase;

                var te = from row in _dtPantallas.AsEnumerable()
                         where
                             row.Field<int>("ACCESO") == Convert.ToInt32(_TiposAccesosPantalla.Completo) &&
                             (string.IsNullOrWhiteSpace(lcModulo) ||
                              (row.Field<string>("CONTENEDOR") != null && row.Field<string>("CONTENEDOR").Contains(lcModulo))) &&
                             (string.IsNullOrWhiteSpace(lcBuscar) ||
                              (row.Field<string>("DESCRIPCION") != null && row.Field<string>("DESCRIPCION").IndexOf(lcBuscar, leModoComparacion) >= 0))
                         select row;

                // CopyToDataTable throws on an empty sequence, so an empty, column-less table is
                // used instead. The grid then shows no rows because AutoGenerateColumns is false.
                _PantallasTotal = te.Count() == 0 ? new DataTable() : te.CopyToDataTable();

                var ts = from row in _dtPantallas.AsEnumerable()
                         where
                             row.Field<int>("ACCESO") == Convert.ToInt32(_TiposAccesosPantalla.SoloLectura) &&
                             (string.IsNullOrWhiteSpace(lcModulo) ||
                              (row.Field<string>("CONTENEDOR") != null && row.Field<string>("CONTENEDOR").Contains(lcModulo))) &&
                             (string.IsNullOrWhiteSpace(lcBuscar) ||
                              (row.Field<string>("DESCRIPCION") != null && row.Field<string>("DESCRIPCION").IndexOf(lcBuscar, leModoComparacion) >= 0))
                         select row;

                _PantallasLectura = ts.Count() == 0 ? new DataTable() : ts.CopyToDataTable();

                var tf = from row in _dtPantallas.AsEnumerable()
                         where
                             row.Field<int>("ACCESO") == Convert.ToInt32(_TiposAccesosPantalla.Denegado) &&
                             (string.IsNullOrWhiteSpace(lcModulo) ||
                              (row.Field<string>("CONTENEDOR") != null && row.Field<string>("CONTENEDOR").Contains(lcModulo))) &&
                             (string.IsNullOrWhiteSpace(lcBuscar) ||
                              (row.Field<string>("DESCRIPCION") != null && row.Field<string>("DESCRIPCION").IndexOf(lcBuscar, leModoComparacion) >= 0))
                         select row;

                _PantallasDenegado = tf.Count() == 0 ? new DataTable() : tf.CopyToDataTable();
            }
            _RefrescarGrids();
        }

        /// <summary>
        /// Rebinds each grid to its freshly built copy. Each select-all box is unchecked, and its
        /// handler runs only if it was checked before.
        /// </summary>
        private void _RefrescarGrids()
        {
            ewgridTotal.AutoGenerateColumns = false;
            ewgridTotal.DataSource = _PantallasTotal;

            ewgridSoloLectura.AutoGenerateColumns = false;
            ewgridSoloLectura.DataSource = _PantallasLectura;

            ewgridDenegado.AutoGenerateColumns = false;
            ewgridDenegado.DataSource = _PantallasDenegado;

            ckTodosDenegados.Checked = ckTodosLectura.Checked = ckSelTodosTotal.Checked = false;

            // Every editing control, including accept and the company drop-down, follows _Existe.
            ewgridTotal.Enabled =
            ewgridSoloLectura.Enabled =
            ewgridDenegado.Enabled =
            ckTodosDenegados.Enabled =
            ckTodosLectura.Enabled =
            ckSelTodosTotal.Enabled =
            btDenegadoTotal.Enabled =
            btSoloDenegado.Enabled =
            btLecturaTotal.Enabled =
            btDocAceptar1.Enabled =
            btLecturaDenegado.Enabled =
            btTotalLectura.Enabled =
            btTotalDenegado.Enabled =
            cmbEmpresa.Enabled = _Existe;
        }

        private void CkSelTodosTotal_CheckedChanged(object sender, EventArgs e)
        {
            _SelTodosGrid(ewgridTotal, ckSelTodosTotal.Checked);
        }

        private void CkTodosLectura_CheckedChanged(object sender, EventArgs e)
        {
            _SelTodosGrid(ewgridSoloLectura, ckTodosLectura.Checked);
        }

        private void CkTodosDenegados_CheckedChanged(object sender, EventArgs e)
        {
            _SelTodosGrid(ewgridDenegado, ckTodosDenegados.Checked);
        }

        /// <summary>
        /// Sets cell 1 of every grid row. AllowUserToAddRows is false, so there is no placeholder
        /// row to touch.
        /// </summary>
        private void _SelTodosGrid(ewgrid toGrid, bool tlStatus)
        {
            foreach (DataGridViewRow row in toGrid.Rows)
            {
                row.Cells[1].Value = tlStatus;
            }
        }

        private void BtLecturaTotal_Click(object sender, EventArgs e)
        {
            _CanviaEstado(ewgridTotal, _TiposAccesosPantalla.SoloLectura);
        }

        private void BtDenegadoTotal_Click(object sender, EventArgs e)
        {
            _CanviaEstado(ewgridTotal, _TiposAccesosPantalla.Denegado);
        }

        private void BtTotalLectura_Click(object sender, EventArgs e)
        {
            _CanviaEstado(ewgridSoloLectura, _TiposAccesosPantalla.Completo);
        }

        private void BtLecturaDenegado_Click(object sender, EventArgs e)
        {
            _CanviaEstado(ewgridSoloLectura, _TiposAccesosPantalla.Denegado);
        }

        private void BtTotalDenegado_Click(object sender, EventArgs e)
        {
            _CanviaEstado(ewgridDenegado, _TiposAccesosPantalla.Completo);
        }

        private void BtSoloDenegado_Click(object sender, EventArgs e)
        {
            _CanviaEstado(ewgridDenegado, _TiposAccesosPantalla.SoloLectura);
        }

        /// <summary>
        /// For each grid row whose cell 1 converts to true, finds master rows with the same
        /// description and sets their ACCESO to the target level. Matching is by description only,
        /// so it also changes rows hidden by the current filters. Afterwards the copies are
        /// rebuilt, which moves screens to their new tab and drops the selection.
        /// </summary>
        private void _CanviaEstado(ewgrid toGrid, _TiposAccesosPantalla tcTipo)
        {
            bool tlSel = false;
            string Tipo;

            var skipped = string.Empty;
            var skippedQty = 0;

            for (int i = 0; i < toGrid.Rows.Count; i++)
            {
                if (Convert.ToBoolean(toGrid.Rows[i].Cells[1].Value))
                {
                    tlSel = true;

                    // Single quotes are doubled for the Select expression, so "Cliente's" becomes
                    // DESCRIPCION = 'Cliente''s'.
                    var lista = _dtPantallas.Select(string.Format("DESCRIPCION = '{0}'", Convert.ToString(toGrid.Rows[i].Cells[0].Value).Replace("'", "''")));

                    foreach (var row in lista)
                    {
                        var contenedor = Convert.ToString(row["modulo"]);

                        // Read-only is refused for screens whose "modulo" value is a wizard or
                        // process listing. Each refused row is listed on its own line and counted,
                        // and its ACCESO is left unchanged.
                        if (tcTipo == _TiposAccesosPantalla.SoloLectura && (FUNCTIONS._EsPantallaListadoTipo(contenedor, listados.Clases.Listados._TipoListadoTabla.Asistente) || FUNCTIONS._EsPantallaListadoTipo(contenedor, listados.Clases.Listados._TipoListadoTabla.Proceso)))
                        {
                            skipped += (!string.IsNullOrWhiteSpace(skipped) ? Environment.NewLine : "") + "  - " + toGrid.Rows[i].Cells[0].Value.ToString().Trim() + ".";
                            skippedQty++;
                            continue;
                        }

                        row["ACCESO"] = Convert.ToInt16(tcTipo);
                    }
                }
            }
            // With nothing ticked, the message names the target level and returns without
            // reloading.
            if (!tlSel)
            {
                switch (tcTipo)
                {
                    case _TiposAccesosPantalla.Denegado:
                        Tipo = "DENEGADO ACCESO";
                        break;
                    case _TiposAccesosPantalla.Completo:
                        Tipo = "ACCESO TOTAL";
                        break;
                    default:
                        Tipo = "SOLO LECTURA";
                        break;
                }

                _MessageBox(string.Format("Para poder pasar pantallas a '{0}' debe seleccionar antes las pantallas", Tipo), MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            _CargarDatos(ewcbModulos.Text, ewtbBuscar.Text);

            if (!string.IsNullOrWhiteSpace(skipped))
            {
                // The wording switches to the plural when two or more rows were refused.
                _MessageBox("Las pantallas definidas como asistentes o procesos no se puede cambiar el acceso a SOLO LECTURA." +
                            Environment.NewLine + Environment.NewLine +
                            "A continuación se " + (skippedQty < 2 ? "muestra la pantalla" : "muestran las pantallas") + " sin cambio de acceso: " + Environment.NewLine + skipped,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        private void EwcbModulos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads with the new module text and the current search text.
            _CargarDatos(((ewcombobox)sender).Text, ewtbBuscar.Text);
        }

        private void EwtbBuscar_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, so each keystroke rebuilds all three tables.
            _CargarDatos(ewcbModulos.Text, ((ewtextbox)sender).Text);
        }

        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            // Only rows whose level now differs from their starting value are sent. A screen moved
            // to denied and back to full compares equal and is not included.
            var toDrModificados = _dtPantallas.Select(@"ACCESO <> ACCESOINI");

            _Usuario.EstablecerAccesosPantallas(AccesoMultigrupo, toDrModificados);
        }

        #endregion Eventos
    }
}
