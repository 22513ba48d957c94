/*
 * Re-enables a few toolbar buttons on the cost-parts document form when the offline add-on marks
 * its document read-only. The constructor hooks the form's Shown and FormClosed events only when
 * it is given that form type. Shown inspects the document's add-on map and enables the buttons.
 * FormClosed calls Dispose, so both handlers are removed once the form closes.
 */
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Visual.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.ewbase;
using gardenix.offline.Negocio.Documentos;
using System;

namespace gardenix.offline.Visual.Forms
{
    public class ExtensionFrmDocPartesCostes : IDisposable
    {
        private readonly frmPartesCostes _oFormDocPartesCostes;

        public ExtensionFrmDocPartesCostes(IFormBase _toFormBase)
        {
            // Any other form leaves the field null and subscribes to nothing, so Dispose then has
            // nothing to remove.
            if (_toFormBase is frmPartesCostes oForm)
            {
                _oFormDocPartesCostes = oForm;
                SubscripcionEventosInvalidate();
            }
        }

        public void Dispose()
        {
            // The null guard covers extensions built for other forms. A second Dispose, such as
            // one after FormClosed, only removes handlers that are already gone, which does
            // nothing.
            if (_oFormDocPartesCostes == null) return;
            _oFormDocPartesCostes.FormClosed -= _oFormDocPartesCoste_FormClosed;
            _oFormDocPartesCostes.Shown -= _oFormDocPartesCostes_Shown; 
        }

        private void SubscripcionEventosInvalidate()
        {
            _oFormDocPartesCostes.FormClosed += _oFormDocPartesCoste_FormClosed;
            _oFormDocPartesCostes.Shown += _oFormDocPartesCostes_Shown;
        }

        private void _oFormDocPartesCostes_Shown(object sender, EventArgs e)
        {
            if (_oFormDocPartesCostes._Documento is PartesCostes oPartesCostes)
            {
                // The key is checked before the indexer is read. The buttons change only when the
                // entry is the offline extension with _bSoloLectura set; in every other case the
                // form keeps its own button states.
                if (oPartesCostes._Addons.ContainsKey(OFFLINE._NombreAddOn) &&
                   oPartesCostes._Addons[OFFLINE._NombreAddOn] is ExtensionDocPartesCoste oExtensionPartesCostes
                   && oExtensionPartesCostes._bSoloLectura)
                {
                    _oFormDocPartesCostes.btNuevo.Enabled = true;
                    _oFormDocPartesCostes.btImprimir.Enabled = true;

                    _oFormDocPartesCostes.btObserva.Enabled = true;
                    _oFormDocPartesCostes.btOpciones.Enabled = true;

                }
            }
        }

        private void _oFormDocPartesCoste_FormClosed(object sender, EventArgs e)
        {
            // Closing the form ends this extension's link to it, so the form's events no longer
            // reach these handlers.
            Dispose();
        }
    }
}
