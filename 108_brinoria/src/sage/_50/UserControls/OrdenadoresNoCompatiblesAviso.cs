// Written from its caller (frmPrincipal's start-up checks of the computer, in the form of its
// sibling FrameworkError): the notice shown when other computers of the installation are not compatible.
namespace sage._50.UserControls
{
    public class OrdenadoresNoCompatiblesAviso : FrameworkAviso
    {
        public OrdenadoresNoCompatiblesAviso()
            : base()
        {
            _Text = "Ordenadores no compatibles";
            _ToolTipText = "Hay ordenadores de la instalación que no son compatibles";
            _cWebMasInfo = "https://avisos.example/producto/control-compatibilidad-ordenadores.html";
            _bBotonVerOtrosOrdenadoresMasInfo = true;
        }
    }
}
