/*
 * Decides whether certified invoicing can be activated for a company on a given date by looking
 * for invoices with 9-digit numbers in the ejercicio that the date falls in. FunctionsFactuCert
 * derives the ejercicio from the date. When it yields none and the date is not in the future, the
 * default ejercicio of the current common database is used instead, but only if the date is on or
 * before the start of its period. The company and group data-access objects are injected or built
 * by default, and both are released on Dispose.
 */
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Linq;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Clase para verificación de facturas certificadas incompatibles con la activación de series
    /// </summary>
    internal class EmpresaSeriesFacturacionCertificada : Interficies.IEmpresaSeriesFacturacionCertificada, IDisposable
    {
        /// <summary>
        /// Runs the 9-digit invoice query. _LiberarMemoria sets it to null, so the check must not
        /// run after Dispose.
        /// </summary>
        private IEmpresaDA _empresaDA;
        /// <summary>
        /// Supplies the group data and its ejercicios, and is used only when the date maps to no
        /// ejercicio.
        /// </summary>
        private IGruposEmpDA _gruposEmpDA;

        #region Private properties

        private IEnumerable<PeriodoItem> _oPeriodos
        {
            // Re-fetched from the Periodos singleton on every read, so the lookup inside the loop
            // reads it once for each default ejercicio.
            get { return Periodos.Instancia.GetPeriodos(); }
        }

        #endregion

        #region Constructores y destructor

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public EmpresaSeriesFacturacionCertificada(IEmpresaDA empresaDA, IGruposEmpDA gruposEmpDA)
        {
            this._empresaDA = empresaDA;
            this._gruposEmpDA = gruposEmpDA;
        }

        /// <summary>
        /// Builds the default EmpresaDA and GruposEmpDA and passes them to the injecting
        /// constructor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public EmpresaSeriesFacturacionCertificada()
            : this(new EmpresaDA(), new GruposEmpDA())
        {
        }

        // Para detectar llamadas redundantes
        private bool disposedValue = false;

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        // IDisposable
        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes a second Dispose call do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Elimina Managed
                    _LiberarMemoria();
                }
                disposedValue = true;
            }
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        // IDisposable
        public void Dispose()
        {
            // No cambie este código. Coloque aquí el código de limpieza en el método Dispose(bool disposing) sobrecargado.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected virtual void _LiberarMemoria()
        {
            _empresaDA = null;
            _gruposEmpDA = null;
        }

        #endregion

        #region Implementación Interfície IEmpresaSeriesFacturacionCertificada

        // Se cumply aquel caso donde la fecha de alta será en un ejercicio en el que se habrán emitido facturas numeradas según el sistema anterior.
        /// <summary>
        /// Consulta si hay facturas a 9 dígitos emitidas
        /// </summary>
        /// <param name="codigo"> Código de empresa</param>
        /// <param name="fecha">Fecha de activación</param>
        /// <param name="posterior">True: En el ejercicio fechaActiva NO hay facturas a 9 dígitos. Futuro activación posterior a hoy</param>
        /// <param name="messageError">Mensaje de error (si procede)</param>
        /// <returns>True: existen facturas>=0 que tienen asignado N dígitos; 
        /// False: no hay facturas a N dígitos. Evaluar messageError</returns>
        public bool _ExistenFacturasNueveDigitos(string codigo, DateTime fecha, out bool posterior, out string messageError)
        {
            messageError = string.Empty;
            posterior = false;

            // A blank result means the date falls in no known period, and the branch below falls
            // back to the default ejercicio.
            string ejercicio = FunctionsFactuCert._GetPeriodoFromDate(fecha);

            if (string.IsNullOrWhiteSpace(ejercicio))
            {
                // predeterminado
                IEnumerable<DatosGruposempDTO> oDatosGrupo = _gruposEmpDA.ObtenerDatosDeGruposemp();
                List<DatosEjerciciosDTO> oEjercicios = _gruposEmpDA.ObtenerDatosEjercicios(oDatosGrupo).ToList();
                // Keeps only the ejercicios whose Comunes matches DB.DbComunes.
                List<DatosEjerciciosDTO> oEjercicio = oEjercicios.Where(e => e.Comunes.Equals(DB.DbComunes)).ToList();
                // For a future date nothing is looked up: posterior becomes true, ejercicio stays
                // empty, the final query is skipped and the method returns false.
                if (fecha <= DateTime.Today)
                {
                    foreach (DatosEjerciciosDTO ejercicioActual in oEjercicio)
                    {
                        if (ejercicioActual.Predeterminado)
                        {
                            // FirstOrDefault takes the first period for that year. If several
                            // entries are marked as default, the last one whose date condition
                            // holds decides ejercicio.
                            PeriodoItem oPeriodo = _oPeriodos.Where(p => p.Ejercicio == ejercicioActual.Ejercicio).FirstOrDefault();
                            // Only a date on or before the start of the default period selects it.
                            // For example, a date a week before that start picks the default year
                            // and fills the message. A date after it leaves ejercicio empty, and
                            // the method returns false.
                            if (fecha <= oPeriodo.PeriodoIni)
                            {
                                ejercicio = Convert.ToString(ejercicioActual.Ejercicio);
                                messageError = "Imposible activar la facturación certificada." + Environment.NewLine
                                + Environment.NewLine + "En el ejercicio predeterminado " + ejercicio + " se han detectado facturas con números a 9 dígitos incompatibles con la activación de series, necesaria para activar la facturación certificada."
                                + Environment.NewLine + Environment.NewLine + "Tendrá que cambiar la fecha de activación a un ejercicio que no tenga facturas con número a 9 dígitos o crear una nueva empresa en este grupo.";
                            }
                        }
                    }
                }
                else
                {
                    posterior = true;
                }
            }
            else
            {
                // The two messages differ only in their closing advice. For a future date
                // posterior is also set to true.
                if (fecha <= DateTime.Today)
                {
                    messageError = "Imposible activar la facturación certificada." + Environment.NewLine + Environment.NewLine
                    + "En el ejercicio correspondiente a la fecha de activación: " + ejercicio + ", se han detectado facturas con números a 9 dígitos incompatibles con la activación de series, necesaria para activar la facturación certificada."
                    + Environment.NewLine + Environment.NewLine + "Ha de activar la facturación certificada en un ejercicio donde no se hayan utilizado 9 dígitos para número de factura o crear una nueva empresa en este grupo.";
                }
                else
                {
                    messageError = "Imposible activar la facturación certificada." + Environment.NewLine + Environment.NewLine
                    + "En el ejercicio correspondiente a la fecha de activación: " + ejercicio + ", se han detectado facturas con números a 9 dígitos incompatibles con la activación de series, necesaria para activar la facturación certificada."
                    + Environment.NewLine + Environment.NewLine + "Ha de activar la facturación certificada en un ejercicio donde no se hayan utilizado 9 dígitos para número de factura o crear una nueva empresa.";
                    posterior = true;
                }
            }

            // The message text is built before this query, so it is set whenever an ejercicio was
            // resolved, whatever the result. The query is skipped when ejercicio is empty. 9 is
            // passed as the digit count, and any returned row makes the result true.
            if (!string.IsNullOrWhiteSpace(ejercicio) && _empresaDA.GetFacturasNueveDiezDigitos(codigo, ejercicio, 9).Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
