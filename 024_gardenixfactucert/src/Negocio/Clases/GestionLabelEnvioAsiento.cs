// Written from its callers (ExtensionAsientos.Ampliacion) and its sibling GestionLabelEnvioFacturaVenta:
// the submission-status label on the journal-entry form of the entry in _Documento, in place of
// that form's SII status label.
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;

namespace gardenix.factucert.Negocio.Clases
{
    public class GestionLabelEnvioAsiento : GestionLabelEnvio
    {
        protected override Control _GetControlOriginal()
        {
            if (_Documento == null || _Documento._FormDocumento == null)
            {
                return null;
            }

            // The entry's own form (set by frmAsientos, also before it is shown).
            return ((Control)_Documento._FormDocumento).Controls.Find("lblEstadoSII", true).OfType<lblEstadoSII>().FirstOrDefault();
        }
    }
}
