/*
 * Event data carrying a method name, error message, success flag defaulting to true, and
 * parameters.
 */
using System;

namespace brinoria.ewbase.Clases
{
    public class EventoArgs: EventArgs
    {
        public string _Method { get; set; } = "";
        public string _ErrorMessage { get; set; } = "";
        public bool _Return { get; set; } = true;
        public object _Parameters { get; set; }
    }
}
