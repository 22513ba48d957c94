/*
 * Stops the new-year wizard from leaving its welcome page when the target year fails validation
 * against the central database. The constructor casts the host form and subscribes to three
 * events: FormClosed, page load, and the cancellable click of the Next button. It then builds an
 * Apertura from the common database and the origin and destination years in Config. The page-load
 * handler records the current page name, and the Next click handler reads it to decide whether to
 * check. Closing the form calls Dispose, which removes all three subscriptions.
 */
using CallaBex.S50.NuevoEjercicio;
using CallaBex.S50.NuevoEjercicio.Clases;
using gardenix.offline.Negocio.Clases;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

using static CallaBex.S50.NuevoEjercicio.Clases.Functions;
using DependencyInjection = brinoria.global.DependencyInjection;

namespace gardenix.offline.Visual.Forms
{
    /// <summary>
    /// Extensión del asistente de creación de nuevo ejercicio.
    /// </summary>
    public class ExtensionFrmAsistenteEjercicio: IDisposable
    {
        #region Variables Globales

        /// <summary>
        /// Formulario extendido
        /// </summary>
        private readonly frmAsistente _oFormAsistenteApertura;
        /// <summary>
        /// Holds an empty button until SubscripcionEventosInvalidate replaces it with the wizard's
        /// real Next button, so Dispose unsubscribes from the button that was actually hooked.
        /// </summary>
        private ewbutton ewbtSiguiente = new ewbutton();
        /// <summary>
        /// Stays empty until the first page-load event, so a click before that skips every check.
        /// </summary>
        string nombrePagina = string.Empty;
        /// <summary>
        /// Created once in the constructor and reused on every Next click.
        /// </summary>
        private readonly Apertura apertura;

        #endregion Variables Globales

        #region Init_

        public ExtensionFrmAsistenteEjercicio(IFormBase _toFormBase)
        {
            // This is a direct cast, so any other form type throws InvalidCastException before any
            // event is hooked.
            _oFormAsistenteApertura = (frmAsistente)_toFormBase;
            SubscripcionEventosInvalidate();

            apertura = new Apertura(DB.DbComunes, Config._oDatos._EjerOrigen, Config._oDatos._EjerDestino);
        }

        #endregion Init_

        #region Dispose_

        //https://es.wikipedia.org/wiki/Dispose_Pattern
        //Cuando se debe usar dispose: https://stackoverflow.com/questions/1327351/do-i-need-to-write-a-destructor-if-i-use-idisposable/1327863#1327863

        public void Dispose()
        {
            //Recomienda MS desregistrarse de todos los eventos en este método:https://learn.microsoft.com/en-us/dotnet/fundamentals/code-analysis/quality-rules/ca2000
            if (_oFormAsistenteApertura != null)
            {
                _oFormAsistenteApertura.FormClosed -= _oFormAsistenteApertura_FormClosed;
                ewbtSiguiente.OnClickInvalidate -= EwbtSiguiente_OnClickInvalidate;
                _oFormAsistenteApertura._Cargar_Pagina -= _oFormAsistenteApertura__Cargar_Pagina;
            }
        }
        #endregion Dispose_

        #region Metodos_

        /// <summary>
        /// Subscribe eventos de componentes del formulario objetivo con eventos locales (ejecutar en constructor)
        /// </summary>
        private void SubscripcionEventosInvalidate()
        {
            //Evita que el evento se invoque dos veces:
            _oFormAsistenteApertura.FormClosed -= _oFormAsistenteApertura_FormClosed;
            _oFormAsistenteApertura.FormClosed += _oFormAsistenteApertura_FormClosed;

            _oFormAsistenteApertura._Cargar_Pagina -= _oFormAsistenteApertura__Cargar_Pagina;
            _oFormAsistenteApertura._Cargar_Pagina += _oFormAsistenteApertura__Cargar_Pagina;

            // The handler is attached to the wizard's own Next button, so it runs on the click the
            // user makes.
            ewbtSiguiente = (ewbutton)_oFormAsistenteApertura._FindControl("ewBtSiguiente");
            ewbtSiguiente.OnClickInvalidate -= EwbtSiguiente_OnClickInvalidate;
            ewbtSiguiente.OnClickInvalidate += EwbtSiguiente_OnClickInvalidate;
        }

        /// <summary>
        /// Records which page is showing. The Next handler compares against this value because it
        /// gets no page argument.
        /// </summary>
        private void _oFormAsistenteApertura__Cargar_Pagina(string tcNombrePagina, object toControl)
        {
            nombrePagina = tcNombrePagina;
        }

        /// <summary>
        /// tlCancel is passed by reference. Setting it to true tells the button to cancel the
        /// click, which keeps the wizard on the current page.
        /// </summary>
        private void EwbtSiguiente_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // Only the welcome page is validated. Clicks on later pages always pass through.
            if (nombrePagina == "pgBienvenida")
            {
                // The using block disposes the OfflineConfig retrieved from the injector once the
                // check ends.
                using (var offlineConfig = DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>())
                {
                    // The year check only runs when this configuration check returns true.
                    // Otherwise the click proceeds.
                    if (offlineConfig._ComprobarConfigCentralSucursal())
                    {
                        if (!apertura.ValidaEjercicio(Config._oDatos._EjerDestino))
                        {
                            var message = string.Concat("No se puede crear el ejercicio ", Config._oDatos._EjerDestino, " porque en la Central no existe dicho ejercicio. Para poder crear el ejercicio en la sucursal, primero se debe crear en la Central. Consulta con el administrador del sistema.");

                            // Automatic runs show a notification instead of a modal box. In that
                            // branch the message is not written to the log file.
                            if (Config._Automatico)
                            {
                                FUNCTIONS._Notificacion("Creación nuevo ejercicio", "Offline – No creado nuevo ejercicio", message ?? "", "");
                            }
                            else
                            {
                                FUNCTIONS._MessageBox(message);

                                _SaveLog(_logFile, message);
                            }

                            // The click is cancelled in both branches whenever the destination
                            // year is rejected.
                            tlCancel = true;
                        }
                    }
                }
            }
        }

        private void _oFormAsistenteApertura_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposing on close removes the subscriptions, so this instance stops receiving
            // events.
            this.Dispose();
        }

        #endregion Metodos_
    }
}
