// Written from its callers (the "pgFinalizar" page of frmActuaAsistente): the end of the update,
// whether to open the program and the release notes, and the help link (_Url).
using System.Drawing;
using System.Windows.Forms;

namespace Instalador.UserControls
{
    public class ActuaTerminar : InstaladorTerminar
    {
        protected CheckBox chNovedades;

        public bool _OpenNovedades => chNovedades.Checked;

        private Clases.Actualizar _oActualizar;
        public Clases.Actualizar _Actualizar
        {
            get { return _oActualizar; }
            set { _oActualizar = value; lblResultado.Text = Resultado(); }
        }

        public ActuaTerminar()
        {
            chNovedades = new CheckBox { Dock = DockStyle.Top, Height = 30, Font = new Font("Arial", 9.5F), Text = "Ver las novedades de la versión", Checked = true };
            chAbrir.Parent.Controls.Add(chNovedades);
            chNovedades.BringToFront();
        }

        protected override string Resultado()
        {
            if (_oActualizar != null && _oActualizar._ExisteError) return "El proceso ha finalizado con incidencias: " + _oActualizar._MsgError;
            return "El proceso ha finalizado.";
        }
    }
}
