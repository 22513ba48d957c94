/*
 * Keeps the form caption in step with the document's read-only state and the screen access level,
 * refreshes registered controls of a given type, and decides whether error messages are shown. The
 * cached read-only flag lets the caption be rebuilt only when that state changes.
 */
using System;
using System.Diagnostics;
using brinoria.formul;
using brinoria.@global;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        private void RefrescarControlesCaptionFormulario()
        {

            if (_oDocumento == null) return;

            // Comparing against the cached flag avoids rebuilding the caption on every call.
            if (_lDocumentoSoloLectura != _oDocumento._Solo_Lectura)
            {
                _lDocumentoSoloLectura = _oDocumento._Solo_Lectura;
                RefrescarCaption();
            }
        }

        private void RefrescarCaption()
        {
            // Starting from the base caption each time keeps suffixes from piling up; the Contains
            // checks skip a suffix the base caption already holds.
            Text = _Caption.Trim();
            switch (_NivelAcceso)
            {
                case _TiposAccesosPantalla.SoloLectura:
                    if (!Text.Contains("Sólo lectura"))
                        Text += " (Sólo lectura)";
                    return;
                case _TiposAccesosPantalla.BajaSuscripcion:
                    if (!Text.Contains("Baja suscripción"))
                        Text += " (Baja suscripción)";
                    return;
                default:
                    // Even with ordinary access, a read-only document still gets the suffix.
                    if (_oDocumento != null && _oDocumento._Solo_Lectura &&
                        !Text.Contains("Sólo lectura"))
                        Text += " (Sólo lectura)";
                    break;
            }
        }

        public void _Refrescar_Control_Documento(string tcControlType)
        {
            for (int i = 0; i < _controlesRefresh.Count; i++)
            {
                dynamic control = _controlesRefresh[i];
                Type tipoControl = Type.GetType(control.GetType().AssemblyQualifiedName);
                // Type.ToString gives the namespace-qualified name, so tcControlType must match
                // that full name exactly.
                if (tipoControl != null && tipoControl.ToString() == tcControlType)
                {
                    RefreshControl(control);
                }
            }
        }

        private bool MensajesError() {
            // Messages are shown if any one of the three conditions holds.
            return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || Debugger.IsAttached || _lGestion;
        }
    }
}
