// Written from its callers (ExtensionAsientos.Ampliacion) and its sibling GestionLabelEnvioFacturaVenta:
// the submission-status label on the open journal-entry form of the entry in _Documento, in place of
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
            if (_Documento == null)
            {
                return null;
            }

            // The entry does not know its form, so the open entry form showing it is looked up.
            foreach (Form loForm in Application.OpenForms)
            {
                if (loForm is brinoria.contabilidad.frmAsientos loFormAsientos && ReferenceEquals(loFormAsientos._Asiento, (object)_Documento))
                {
                    return loForm.Controls.Find("lblEstadoSII", true).OfType<lblEstadoSII>().FirstOrDefault();
                }
            }

            return null;
        }
    }
}
