// Written from its caller (frmPrincipal's start-up checks of the computer, in the form of its
// sibling FrameworkError): the notice shown when this computer's Windows is not supported.
namespace sage._50.UserControls
{
    public class SOIncompatibleAviso : FrameworkAviso
    {
        public SOIncompatibleAviso()
            : base()
        {
            _Text = "Versión Windows no compatible";
            _ToolTipText = "La versión mínima debe ser Windows 10 o superior o Windows Server 2016 o superior";
            _cWebMasInfo = "https://avisos.example/comunicados/producto/Control-compatibilidad-ordenadores1.html";
            _bBotonVerOtrosOrdenadoresMasInfo = false;
        }
    }
}
