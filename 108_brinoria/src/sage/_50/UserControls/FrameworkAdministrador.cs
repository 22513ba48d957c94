// Written from its caller (frmPrincipal's start-up checks of the computer, in the form of its
// sibling FrameworkError): the notice shown when installing the framework needs an administrator.
namespace sage._50.UserControls
{
    public class FrameworkAdministrador : FrameworkAviso
    {
        public FrameworkAdministrador()
            : base()
        {
            _Text = "Framework no instalado";
            _ToolTipText = "Se necesitan permisos de administrador para instalar el framework en este ordenador";
            _cWebMasInfo = "https://avisos.example/comunicados/producto/Control-compatibilidad-ordenadores2.html";
            _bBotonVerOtrosOrdenadoresMasInfo = false;
        }
    }
}
