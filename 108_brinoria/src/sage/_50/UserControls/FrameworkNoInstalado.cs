// Written from its caller (frmPrincipal's start-up checks of the computer, in the form of its
// sibling FrameworkError): the notice shown when the framework the program needs is not installed.
namespace sage._50.UserControls
{
    public class FrameworkNoInstalado : FrameworkAviso
    {
        public FrameworkNoInstalado()
            : base()
        {
            _Text = "Framework no instalado";
            _ToolTipText = "El framework necesario no está instalado en este ordenador";
            _cWebMasInfo = "https://avisos.example/comunicados/producto/Control-compatibilidad-ordenadores2.html";
            _bBotonVerOtrosOrdenadoresMasInfo = false;
        }
    }
}
