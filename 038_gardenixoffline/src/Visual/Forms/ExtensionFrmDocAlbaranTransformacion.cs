/*
 * Hooks a transformation-albaran form so that, when the form is first shown or any direct child
 * control of its "btNavegacion" navigation control is clicked, eight toolbar buttons are switched
 * on if the loaded document's offline add-on extension is marked read-only. The constructor does
 * the wiring only when the given form is a frmAlbaranTransformacion. Otherwise the instance holds
 * no form, and Dispose returns at once. FormClosed calls Dispose, which removes the Shown,
 * FormClosed and child Click handlers that were added.
 */
using gardenix.offline.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Visual.Forms;
using brinoria.botones.UserControls;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace gardenix.offline.Visual.Forms
{
    public class ExtensionFrmDocAlbaranTransformacion : IDisposable
    {
        private readonly frmAlbaranTransformacion _oFormDocAlbaranTransformacion;

        /// <summary>
        /// SubscripcionEventosInvalidate replaces this instance with the control found on the form,
        /// or with null when _FindControl finds none, so Dispose checks for null before walking its
        /// children.
        /// </summary>
        private btNavegacion ewbtNavegar = new btNavegacion();

        public ExtensionFrmDocAlbaranTransformacion(IFormBase _toFormBase)
        {
            var lFormDocAlbaranTransformacion = _toFormBase as frmAlbaranTransformacion;
            if (lFormDocAlbaranTransformacion != null)
            {
                _oFormDocAlbaranTransformacion = lFormDocAlbaranTransformacion;

                SubscripcionEventosInvalidate();
            }

        }

        public void Dispose()
        {
            if (_oFormDocAlbaranTransformacion == null) return;
            _oFormDocAlbaranTransformacion.FormClosed -= _oFormDocAlbaranTrasformacion_FormClosed;
            _oFormDocAlbaranTransformacion.Shown -= _oFormDocAlbaranTransformacion_Shown;

            if (ewbtNavegar != null && ewbtNavegar.Controls.Count > 0)
            {
                for (int i = 0; i < ewbtNavegar.Controls.Count; i++)
                {
                    ewbtNavegar.Controls[i].Click -= ExtensionFrmDocAlbaranTransformacion_Click;
                }
            }
        }

        private void SubscripcionEventosInvalidate()
        {
            _oFormDocAlbaranTransformacion.FormClosed += _oFormDocAlbaranTrasformacion_FormClosed;
            _oFormDocAlbaranTransformacion.Shown += _oFormDocAlbaranTransformacion_Shown;
            // Handlers go on each direct child of the navigation control rather than on the
            // control itself, so only clicks on those children trigger the button refresh.
            ewbtNavegar = (btNavegacion)_oFormDocAlbaranTransformacion._FindControl("btNavegacion");
            if (ewbtNavegar != null && ewbtNavegar.Controls.Count > 0)
            {
                for (int i = 0; i < ewbtNavegar.Controls.Count; i++)
                {
                    ewbtNavegar.Controls[i].Click += ExtensionFrmDocAlbaranTransformacion_Click;
                }
            }
        }

        private void ExtensionFrmDocAlbaranTransformacion_Click(object sender, EventArgs e)
        {
            InicializarBotones();
        }

        private void _oFormDocAlbaranTransformacion_Shown(object sender, EventArgs e)
        {
            InicializarBotones();
        }

        private void InicializarBotones()
        {
            // The is test is false when no document is loaded (null), which keeps the add-on
            // lookup below from running on an empty form.
            if (_oFormDocAlbaranTransformacion._Documento is AlbaranTransformacion)
            {
                AlbaranTransformacion lDocAlbGan = _oFormDocAlbaranTransformacion._Documento;
                // ContainsKey runs first so the indexer is read only when the add-on key is
                // present; the type test then skips any other object stored under the same key.
                if (lDocAlbGan._Addons.ContainsKey(OFFLINE._NombreAddOn) && lDocAlbGan._Addons[OFFLINE._NombreAddOn] is ExtensionDocAlbTransformacion)
                {
                    ExtensionDocAlbTransformacion loExtDocAlbGan = (ExtensionDocAlbTransformacion)lDocAlbGan._Addons[OFFLINE._NombreAddOn];
                    // Buttons are only enabled here, never disabled, so for an editable document
                    // their current state is left untouched.
                    if (loExtDocAlbGan._bSoloLectura)
                    {
                        _oFormDocAlbaranTransformacion.btNuevo.Enabled = true;
                        _oFormDocAlbaranTransformacion.btImprimir.Enabled = true;
                        _oFormDocAlbaranTransformacion.btPropiedad.Enabled = true;
                        _oFormDocAlbaranTransformacion.btOpciones.Enabled = true;
                        _oFormDocAlbaranTransformacion.btObserva.Enabled = true;
                        _oFormDocAlbaranTransformacion.btAbrirCerrar.Enabled = true;
                        _oFormDocAlbaranTransformacion.btTransformaciones.Enabled = true;
                        _oFormDocAlbaranTransformacion.btConsultarAsignacion.Enabled = true;
                    }
                }
            }
        }

        private void _oFormDocAlbaranTrasformacion_FormClosed(object sender, FormClosedEventArgs e)
        {
            Dispose();
        }
    }
}
