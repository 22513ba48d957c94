/*
 * Options screen for ticket invoicing that owns a FacturacionTicketsFactuCert as its listing and
 * gates the run behind certified-invoicing checks. _Aceptar first honours the global
 * wl_facttick_sin_validaciones flag, which replaces every other check with a confirmation.
 * Otherwise it checks the series configuration, then draft tickets, then the date range, stops at
 * the first failure, shows it with a common prefix in a warning box and returns false. _Cancelar
 * resets the flag.
 */
using gardenix.factucert.Negocio.Clases;
using brinoria.@global;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using brinoria.functions;
using brinoria.formul;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Procesos
{
    public class FiltroOpcionesFacturacionTiquets : FiltrosOpcionesProcesoBaseFactuCert
    {
        /// <summary>
        /// Same object as _Listado, typed as the FactuCert process so its extra checks can be
        /// called.
        /// </summary>
        private FacturacionTicketsFactuCert _MiListado;

        /// <summary>
        /// Llamada al guardar, patron presentación.
        /// </summary>
        /// <returns></returns>
        public override bool _Aceptar(Dictionary<string, object> toFiltrosVisuals = null,                                      Dictionary<string, object> toOpcionesVisuals = null)
        {
            string _cFiltroSerie;
            string _cMensaje = string.Empty;

            bool lSinValidar = false;
            bool _resultado = Validacion_Tickets_Sin_Validacion(ref lSinValidar);

            // With the skip flag set, the confirmation result is returned directly and none of the
            // checks below run.
            if (lSinValidar) return _resultado;

            _Listado._Valid();

            // Read before the filters are converted; an empty series skips the series check.
            _cFiltroSerie = _MiListado._GetSerieDeFacutracionTickets;

            _MiListado._ConvertVisualFiltersOptionsToObjects(toFiltrosVisuals, toOpcionesVisuals);

            // Passes only when the series is non-certified and the company configuration has
            // _No_cert set; either missing condition produces the message.
            if (!string.IsNullOrWhiteSpace(_cFiltroSerie) && !(FACTUCERT.SerieNoCertificada(_cFiltroSerie) && FACTUCERT._FactuCertConfig._No_cert))
            {
                _cMensaje = $"Para poder facturar tickets la serie definida en la configuración del add-on de Orbis TPV Plus debe ser no certificable/certificable por otro software.{Environment.NewLine}Revise si tiene marcada la opción de configuración de ‘Permitir emitir documentos no certificados/certificados por otro software’ en las opciones de configuración del add-on de Facturación certificada del mantenimiento de empresas.";
            }
            else if (_MiListado._Validacion_Tickets_Borrador())
            {
                _cMensaje = "Existen tickets ‘Borrador’ y no se permite continuar con la facturación";
            }
            else if (!_MiListado._ValidacionFecha(toFiltrosVisuals, toOpcionesVisuals))
            {
                // The else-if chain reports only the first failure: the draft query and the date
                // check run only when the earlier checks passed, and this message is the
                // _Error_Message set by _ValidacionFecha.
                _cMensaje = _MiListado._Error_Message;
            }

            if (!string.IsNullOrEmpty(_cMensaje))
            {
                _cMensaje = $"Tiene activada la Facturación certificada.{Environment.NewLine}{_cMensaje}";
                FUNCTIONS._MessageBox(_cMensaje, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, (FormBase)null);
            }

            return string.IsNullOrEmpty(_cMensaje);
        }

        /// <summary>
        /// Llamada al cancelar. Se puede definir un mensaje que saldrá automáticamente
        /// </summary>
        /// <returns></returns>
        public override bool _Cancelar(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null)
        {
            // Clears the skip flag on cancel so the next run is validated normally.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_facttick_sin_validaciones"))) EW_GLOBAL._SetVariable("wl_facttick_sin_validaciones", false);
            return true;
        }
        
        public FiltroOpcionesFacturacionTiquets()
        {
            _Listado = new FacturacionTicketsFactuCert();
            _MiListado = (FacturacionTicketsFactuCert)_Listado;
        }

        /// <summary>
        /// Avisa del posible error al forzar la facturación de Tickets sin las validaciones de FactuCert 
        /// </summary>
        /// <param name="tlSinValidar"></param>
        /// <returns>True para continuar</returns>
        private bool Validacion_Tickets_Sin_Validacion(ref bool tlSinValidar)
        {
            // The flag value goes back to the caller through tlSinValidar whether or not the user
            // confirms.
            tlSinValidar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_facttick_sin_validaciones"));

            if (tlSinValidar)
            {
                DialogResult _msgResult = DialogResult.No;

                string _msg = $"Este proceso creará los asientos correspondientes a los tickets sin tener en cuenta todas las validaciones correspondientes al Add-on de Facturación certificada.";
                // In a scheduled task no dialog is shown, so _msgResult stays No and the method
                // returns false; interactively, No is also the default button.
                if (!_MiListado._EjecucionTareaProgramada)
                {
                    _msgResult = FUNCTIONS._MessageBox(_msg + Environment.NewLine + Environment.NewLine + "¿Desea realizar la facturación de tickets?", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.No, true, "Facturación");
                }

                if (_msgResult == DialogResult.No)
                {
                    return false;
                }
            }
            return true;
        }

    }
}
