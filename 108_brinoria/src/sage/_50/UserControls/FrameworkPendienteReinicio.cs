// Written from its caller (frmPrincipal's start-up checks of the computer, in the form of its
// sibling FrameworkError): the notice shown when the framework was installed and the computer waits for a restart.
namespace sage._50.UserControls
{
    public class FrameworkPendienteReinicio : FrameworkAviso
    {
        public FrameworkPendienteReinicio()
            : base()
        {
            _Text = "Reinicio pendiente";
            _ToolTipText = "El framework se ha instalado y el ordenador está pendiente de reiniciar";
            _cWebMasInfo = "https://avisos.example/comunicados/producto/Control-compatibilidad-ordenadores3.html";
            _bBotonVerOtrosOrdenadoresMasInfo = false;
        }
    }
}
