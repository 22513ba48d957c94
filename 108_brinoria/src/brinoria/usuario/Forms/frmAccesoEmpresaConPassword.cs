/*
 * Lets the current user open a company by typing its password, inside either the current company
 * group or one picked from a group browser. The constructor records the current company and group,
 * OnLoad wires the Accept and group-search buttons, and OnShown fills in the group name and
 * focuses the password box. Accepting runs these checks in order: the password is not blank, the
 * user has access to the group, a company with that password exists, and the user has access to
 * that company. Only then does it set _EmpresaSeleccionada and DialogResult.OK, so callers should
 * read _GrupoSeleccionado and _EmpresaSeleccionada after an OK result.
 */
using brinoria.botones;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.usuario.DataAccess;
using System;
using System.Windows.Forms;

namespace brinoria.usuario.Forms
{
    public partial class frmAccesoEmpresaConPassword : FormDialog
    {
        private readonly IUsuarioDA _usuarioDA;

        private string _cGrupo = "";
        private string _cEmpresa = "";

        public string _GrupoSeleccionado { get; set; } = "";
        public string _EmpresaSeleccionada { get; set; } = "";

        public frmAccesoEmpresaConPassword()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                _cEmpresa = global.EW_GLOBAL._GetVariable("wc_empresa").ToString();
                // The current group code is the four characters that start at index 4 of
                // DbComunes. It is the baseline that the access checks below compare against.
                _cGrupo = db.DB.DbComunes.Substring(4, 4);
                btnCambioGrupo.Image = images.Properties.Resources.search_16;
                btnCambioGrupo._PropiedadesDeEstilos._AplicarEstilos = false;
                // The selection starts as the current group and changes only through the group
                // browser.
                _GrupoSeleccionado = _cGrupo;

                _usuarioDA = new UsuarioDA();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                // KeyPreview lets OnKeyDown see F4 even while the password box has focus.
                KeyPreview = true;
                AcceptButton = btDocAceptar1;
                CancelButton = btDocCancelar1;
                btDocAceptar1.Click += btDocAceptar1_Click;
                btnCambioGrupo.Click += btnCambioGrupo_Click;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            ewtxtNombreGrupo.ReadOnly = true;
            ewtxtNombreGrupo.Text = GrupoEmpresa._NombreGrupoActual();
            ewtextboxPassword.Focus();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Código para abrir la consulta de los grupos con la tecla de función F4
            if (!e.Alt && !e.Control && e.KeyCode == Keys.F4)
            {
                btnCambioGrupo.PerformClick();
                e.Handled = true;
            }

            base.OnKeyDown(e);
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Resetting to None keeps the dialog open on every early return below. Only the last
            // line of this method sets OK.
            DialogResult = DialogResult.None;
            Usuario usr = Usuario._This;
            string sPassword = ewtextboxPassword.Text;

            if (string.IsNullOrWhiteSpace(sPassword))
            {
                functions.FUNCTIONS._MessageBox("No ha declarado la contraseña de la empresa a la que quiere acceder.",
                    "Acceso a empresa con password", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The group access check is skipped when the chosen group is still the current one.
            if (_GrupoSeleccionado != _cGrupo && !usr.TengoAccesoAlGrupoDeEmpresa(_GrupoSeleccionado))
            {
                functions.FUNCTIONS._MessageBox("El usuario " + usr._Nombre.Trim() + " no tiene acceso al grupo seleccionado." + Environment.NewLine +
                    Environment.NewLine + "Consulte con el usuario SUPERVISOR.", "Acceso a empresa con password", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ewtextboxPassword.Text = "";
                return;
            }

            GrupoEmpresa grupoEmpresa = new GrupoEmpresa();
            grupoEmpresa._Codigo = _GrupoSeleccionado;
            string sCodigoEmpresaEncontrada = string.Empty;
            // The typed password is passed through TrataPassword, and only that result is given to
            // the lookup.
            string sPasswordEncriptado = usr.TrataPassword(sPassword);
            if (!grupoEmpresa._ExisteEmpresaConPassword(sPasswordEncriptado, out sCodigoEmpresaEncontrada))
            {
                functions.FUNCTIONS._MessageBox("No existe ninguna empresa en el grupo seleccionado con el password especificado.",
                    "Acceso a empresa con password", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ewtextboxPassword.Text = "";
                return;
            }

            // Company access is checked only when the target differs from where the user already
            // is. For example, if the group is unchanged and the company found equals _cEmpresa,
            // this check is skipped.
            if (_GrupoSeleccionado != _cGrupo || sCodigoEmpresaEncontrada != _cEmpresa)
            {
                GrupoEmpresaSel grupoEmpresaSel = new GrupoEmpresaSel();
                if (!grupoEmpresaSel.AccesoUsuarioEmpresa(_GrupoSeleccionado, sCodigoEmpresaEncontrada))
                {
                    functions.FUNCTIONS._MessageBox("El usuario activo no tiene acceso a la empresa correspondiente al password informado.",
                        "Acceso a empresa con password", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ewtextboxPassword.Text = "";
                    return;
                }
            }

            _EmpresaSeleccionada = sCodigoEmpresaEncontrada;
            DialogResult = DialogResult.OK;
        }

        private void btnCambioGrupo_Click(object sender, EventArgs e)
        {
            using (btBrowGrupoEmp browGrupoEmp = new btBrowGrupoEmp())
            {
                // PerformClick raises Click only on a control that can be selected, so the button
                // is shown first.
                browGrupoEmp.Show();
                // _Codigo is cleared so that an empty value after the click means no group was
                // chosen.
                browGrupoEmp._Codigo = "";
                browGrupoEmp.PerformClick();
                string sCodigo = browGrupoEmp._Codigo;
                // An empty code leaves the selected group and the displayed name unchanged.
                if (!string.IsNullOrWhiteSpace(sCodigo))
                {
                    GrupoEmpresa grupoEmpresa = new GrupoEmpresa();
                    grupoEmpresa._Codigo = sCodigo;
                    ewtxtNombreGrupo.Text = grupoEmpresa._Nombre;
                    _GrupoSeleccionado = sCodigo;
                }
            }
        }
    }
}
