/*
 * Exception subclass adding no members; each constructor passes its message and inner exception to
 * Exception.
 */
using System;



namespace gardenix.idatos.Negocio.Clases
{
    public class ExcepcionCSV : Exception
    {
        public ExcepcionCSV() : base() { }
        public ExcepcionCSV(string message) : base(message) { }
        public ExcepcionCSV(string message, Exception inner) : base(message, inner) { }
    }
}
