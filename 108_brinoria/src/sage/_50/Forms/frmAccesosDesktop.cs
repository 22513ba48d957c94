// Written from its callers (Usuario._Show_GestionAccesoEscritorios, from the user centre's
// "Accesos a escritorios" option) and its siblings: the desktop selector (SelectorDesktopAddon)
// in access-management mode, as frmSelDesktop uses it to pick a desktop.
using System;
using System.Windows.Forms;
using brinoria.usuario;
using brinoria.usuario.interficies;

namespace sage._50.Forms
{
    /// <summary>
    /// Accesos de un usuario a los diseños del escritorio: muestra los diseños con acceso total o
    /// denegado, cambia el acceso de los marcados y al aceptar lo guarda en USRDESKACC.
    /// </summary>
    public partial class frmAccesosDesktop : brinoria.formul.Forms.FormDialog
    {
        private const int ACCESO_TOTAL = 2;
        private const int ACCESO_DENEGADO = 0;

        private readonly Usuario _oUsuario;
        private readonly IAccesoMultigrupo _oDatosAcceso;
        private readonly brinoria.empresa.Empresa _oEmpresa;
        private bool _lCancel;

        public frmAccesosDesktop()
        {
            InitializeComponent();
        }

        public frmAccesosDesktop(Usuario toUsuario, IAccesoMultigrupo toDatosAcceso, brinoria.empresa.Empresa toEmpresa) : this()
        {
            _oUsuario = toUsuario;
            _oDatosAcceso = toDatosAcceso;
            _oEmpresa = toEmpresa;
            if (!DesignMode)
            {
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
                selectorDesktopAddon._DatosAcceso = _oDatosAcceso;
                SubscripcionEventos();
            }
        }

        /// <summary>
        /// The selector is filled once the handle exists, as in frmSelDesktop.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (DesignMode || _oUsuario == null)
                return;

            ewlabelInformacion.Text = "Usuario: " + Convert.ToString(_oUsuario._Nombre).Trim() +
                (_oEmpresa != null ? "    Empresa: " + Convert.ToString(_oEmpresa._Codigo).Trim() + " - " + Convert.ToString(_oEmpresa._Nombre).Trim() : "");
            selectorDesktopAddon._Refresh(_oEmpresa != null ? _oEmpresa._Codigo : "", _oUsuario._Codigo, true);
            ewradiobuttonTotal.Checked = true;
        }

        private void SubscripcionEventos()
        {
            btDocAceptar1.Click += Aceptar_Click;
            btDocCancelar1.Click += Cancelar_Click;
            FormClosing += FrmAccesosDesktop_FormClosing;
            ewbuttonTotal.Click += (s, e) => selectorDesktopAddon._AccesoTotal();
            ewbuttonDenegado.Click += (s, e) => selectorDesktopAddon._AccesoDenegado();
            ewradiobuttonTotal.CheckedChanged += Filtro_CheckedChanged;
            ewradiobuttonDenegado.CheckedChanged += Filtro_CheckedChanged;
            ewcheckboxTodos.CheckedChanged += (s, e) => selectorDesktopAddon._SelectAllDesktops(ewcheckboxTodos.Checked);
        }

        /// <summary>
        /// Shows the desktops with full or with denied access; the button that would give them
        /// the access they already have is disabled.
        /// </summary>
        private void Filtro_CheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
                return;
            bool llTotal = ewradiobuttonTotal.Checked;
            selectorDesktopAddon._FilterForAccess(llTotal ? ACCESO_TOTAL : ACCESO_DENEGADO);
            ewbuttonDenegado.Enabled = llTotal;
            ewbuttonTotal.Enabled = !llTotal;
            ewcheckboxTodos.Checked = false;
        }

        /// <summary>
        /// A save that is refused (no desktop left with access) keeps the dialog open.
        /// </summary>
        private void Aceptar_Click(object sender, EventArgs e)
        {
            _lCancel = !selectorDesktopAddon._SaveAccesos();
        }

        private void Cancelar_Click(object sender, EventArgs e)
        {
            _lCancel = false;
        }

        private void FrmAccesosDesktop_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_lCancel && e.CloseReason != CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }
    }
}
