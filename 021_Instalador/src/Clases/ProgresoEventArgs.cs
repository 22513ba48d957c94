/*
 * Carries one progress message from a process, with flags for error, logging and showing a bar,
 * and a percentage with its maximum.
 */
using System;

namespace Instalador.Clases
{
    public class ProgresoEventArgs : EventArgs
    {
        public string _Progreso { get; set; }
        public bool _Error { get; set; }
        public int _Porcentaje { get; set; }
        public bool _GuardarLog { get; set; }
        public int _PorcentajeMax { get; set; }
        public bool _MostrarBarra {  get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tcProgreso"></param>
        public ProgresoEventArgs(string tcProgreso)
        {
            // This form always logs, never shows a bar, and leaves the error flag false and both
            // percentages at 0.
            this._Progreso = tcProgreso;
            this._GuardarLog = true;
            this._MostrarBarra = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tcProgreso"></param>
        /// <param name="tnTpc"></param>
        public ProgresoEventArgs(string tcProgreso, bool tlError, int tnTpc = 0, bool tlGuardarlog = true, int tnTpcMax = 0, bool tlMostrarBarra = true)
        {
            // Unlike the one-argument form, this one shows the bar unless told otherwise.
            this._Progreso = tcProgreso;
            this._Error = tlError;
            this._Porcentaje = tnTpc;
            this._GuardarLog = tlGuardarlog;
            this._PorcentajeMax = tnTpcMax;
            _MostrarBarra = tlMostrarBarra;
        }
    }
}
