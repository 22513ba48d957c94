// Written from its callers (Usuario._Show_Gestion_Accesos, for the supervisor): the access of every
// user of the company to one screen. The users and their level come from
// Usuario._GetUsuariosByPantallas (ACCESO, and ACCESOINI as read); on accepting, the levels changed
// are stored through Usuario._Acceso_Pantalla for each of those users.
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;

namespace brinoria.usuario.Forms
{
    public partial class frmAccesosPantalla : FormDialog
    {
        private readonly string _cPantalla;
        private DataTable _dtUsuarios;

        public frmAccesosPantalla()
        {
            InitializeComponent();
        }

        public frmAccesosPantalla(string tcPantalla, string tcDescripcion) : this()
        {
            _cPantalla = (tcPantalla ?? string.Empty).Trim();
            ewlblPantalla.Text = tcDescripcion;

            // Each level once, under the name the enum declares it by first (the names of another
            // version that follow it share those values).
            colAcceso.DataSource = typeof(_TiposAccesosPantalla).GetFields(BindingFlags.Public | BindingFlags.Static)
                .GroupBy(f => (int)f.GetValue(null)).Select(g => new { Valor = g.Key, Nombre = g.First().Name }).ToList();
            colAcceso.ValueMember = "Valor";
            colAcceso.DisplayMember = "Nombre";

            _dtUsuarios = Usuario._This._GetUsuariosByPantallas(_cPantalla);
            gridUsuarios.DataSource = _dtUsuarios;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            gridUsuarios.EndEdit();
            foreach (DataRow loRow in _dtUsuarios.Rows)
            {
                if (Convert.ToInt32(loRow["ACCESO"]) == Convert.ToInt32(loRow["ACCESOINI"]))
                    continue;
                var loAcceso = Usuario._This.GetDatosAccesoPorDefecto();
                loAcceso.CodigoUsuario = Convert.ToString(loRow["USUARIO"]).Trim();
                loAcceso.CodigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                Usuario._This._Acceso_Pantalla(loAcceso, _cPantalla, (_TiposAccesosPantalla)Convert.ToInt32(loRow["ACCESO"]));
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
