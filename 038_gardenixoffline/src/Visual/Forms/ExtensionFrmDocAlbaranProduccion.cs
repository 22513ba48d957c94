/*
 * Re-enables a fixed set of toolbar buttons on the production delivery-note form when that
 * document's offline add-on marks it read-only. The constructor only attaches to a
 * frmAlbaranProduccion. It then subscribes to FormClosed, to Shown, and to the Click of each child
 * of the navigation control. Both the Shown event and the navigation clicks call
 * InicializarBotones, so the buttons are set when the form first appears and again after each
 * navigation click. Closing the form calls Dispose, which removes these handlers.
 */
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Visual.Forms;
using gardenix.offline.Negocio.Documentos;
using brinoria.botones.UserControls;
using brinoria.ewbase.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Windows.Forms;

namespace gardenix.offline.Visual.Forms
{
    /// <summary>
    /// Extensión formulario frmAlbaranProduccion de la Suite.
    /// </summary>
    public class ExtensionFrmDocAlbaranProduccion : IDisposable
    {
        #region Variables Globales

        /// <summary>
        /// Stays null when the constructor receives another form type. Dispose checks this and
        /// returns early.
        /// </summary>
        readonly frmAlbaranProduccion _oFormDocAlbaranProduccion; //Formulario extendido
        /// <summary>
        /// Holds an empty control until the lookup of "btNavegacion" replaces it.
        /// </summary>
        private btNavegacion ewbtNavegar = new btNavegacion();

        #endregion Variables Globales

        #region Init_

        public ExtensionFrmDocAlbaranProduccion(IFormBase _toFormBase)
        {
            //Seguridad: El formulario objetivo comprobamos que no sea Null y que sea del tipo esperado
            if (_toFormBase is frmAlbaranProduccion fuente)
            {
                // Only reached for the expected form type, so events are never hooked on other
                // forms.
                _oFormDocAlbaranProduccion = (frmAlbaranProduccion)_toFormBase;
                SubscripcionEventosInvalidate();
            }
        }

        #endregion Init_

        #region Dispose_

        //https://es.wikipedia.org/wiki/Dispose_Pattern
        //Cuando se debe usar dispose: https://stackoverflow.com/questions/1327351/do-i-need-to-write-a-destructor-if-i-use-idisposable/1327863#1327863        

        public void Dispose()
        {
            // The null guard covers extensions built for a non-matching form, which subscribed to
            // nothing.
            if (_oFormDocAlbaranProduccion == null) return;
            //Recomienda MS desregistrarse de todos los eventos en este método:https://learn.microsoft.com/en-us/dotnet/fundamentals/code-analysis/quality-rules/ca2000
            _oFormDocAlbaranProduccion.FormClosed -= _oFormDocAlbaranProduccion_FormClosed;
            _oFormDocAlbaranProduccion.Shown -= _oFormDocPartesCostes_Shown;

            if (ewbtNavegar != null && ewbtNavegar.Controls.Count > 0)
            {
                for (var i = 0; i < ewbtNavegar.Controls.Count; i++)
                {
                    // Removes the handler from the same children it was added to. In .NET,
                    // removing a handler that was never attached has no effect.
                    ewbtNavegar.Controls[i].Click -= ExtensionFrmDocAlbaranProduccion_Click;
                }
            }
        }

        #endregion Dispose_

        #region Metodos_

        /// <summary>
        /// Subscribe eventos de componentes del formulario objetivo con eventos locales (ejecutar en constructor)
        /// </summary>
        private void SubscripcionEventosInvalidate()
        {
            _oFormDocAlbaranProduccion.FormClosed += _oFormDocAlbaranProduccion_FormClosed;
            _oFormDocAlbaranProduccion.Shown += _oFormDocPartesCostes_Shown;
            // If the lookup returns null, the cast yields null and the check below skips the loop.
            ewbtNavegar = (btNavegacion)_oFormDocAlbaranProduccion._FindControl("btNavegacion");

            if (ewbtNavegar != null && ewbtNavegar.Controls.Count > 0)
            {
                for (var i = 0; i < ewbtNavegar.Controls.Count; i++)
                {
                    // Every child control gets the same handler. Only the children present at this
                    // moment are hooked.
                    ewbtNavegar.Controls[i].Click += ExtensionFrmDocAlbaranProduccion_Click;
                }
            }
        }

        private void ExtensionFrmDocAlbaranProduccion_Click(object sender, EventArgs e)
        {
            // Runs for any child clicked in the navigation control, whichever one it is.
            InicializarBotones();
        }

        private void _oFormDocPartesCostes_Shown(object sender, EventArgs e)
        {
            InicializarBotones();
        }

        private void InicializarBotones()
        {
            // The type check also rejects a null document, so nothing changes until a production
            // delivery note is loaded.
            if (_oFormDocAlbaranProduccion._Documento is AlbaranProduccion)
            {
                var documento = (AlbaranProduccion)_oFormDocAlbaranProduccion._Documento;
                // All three must hold: the add-on key is present, its value is an
                // ExtensionDocAlbProduccion, and _bSoloLectura is true. Otherwise the buttons are
                // left as they are.
                if (documento._Addons.ContainsKey(OFFLINE._NombreAddOn) && documento._Addons[OFFLINE._NombreAddOn] is ExtensionDocAlbProduccion docAlbaranProduccionOfflineAddon && docAlbaranProduccionOfflineAddon._bSoloLectura)
                {
                    // This method only enables buttons. It never disables them.
                    _oFormDocAlbaranProduccion.btNuevo.Enabled = true;
                    _oFormDocAlbaranProduccion.btImprimir.Enabled = true;
                    _oFormDocAlbaranProduccion.btPropiedad.Enabled = true;
                    _oFormDocAlbaranProduccion.btOpciones.Enabled = true;
                    _oFormDocAlbaranProduccion.btObserva.Enabled = true;
                    _oFormDocAlbaranProduccion.btProducciones.Enabled = true;
                    _oFormDocAlbaranProduccion.btAbrirCerrar.Enabled = true;
                    _oFormDocAlbaranProduccion.btConsultarAsignacion.Enabled = true;
                }
            }
        }

        private void _oFormDocAlbaranProduccion_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Dispose();
        }

        #endregion Metodos_
    }
}
