/*
 * Carries the outcome of an operation: a success flag, a message, an optional payload and a
 * severity. Dispose only clears the payload reference.
 */
using System;

namespace brinoria.ewbase.Clases
{
    public class ResultadoOperacion : IDisposable
    {
        public bool Resultado { get; set; }
        public string Mensaje { get; set; } = string.Empty;
        public object Datos { get; set; }
        public NivelSeveridad Severidad { get; set; }

        public ResultadoOperacion() { }

        public ResultadoOperacion(bool resultado) : this()
        {
            Resultado = resultado;
        }

        /// <summary>
        /// Derives the severity: true gives Informacion and false gives Error. The constructors
        /// with fewer arguments leave Severidad at its default enum value.
        /// </summary>
        public ResultadoOperacion(bool resultado, string mensaje) : this()
        {
            Resultado = resultado;
            Mensaje = mensaje;
            Severidad = resultado ? NivelSeveridad.Informacion : NivelSeveridad.Error;
        }

        public ResultadoOperacion(bool resultado, string mensaje, NivelSeveridad severidad) : this()
        {
            Resultado = resultado;
            Mensaje = mensaje;
            Severidad = severidad;
        }

        public void Dispose()
        {
            Datos = null;
        }
    }
}
