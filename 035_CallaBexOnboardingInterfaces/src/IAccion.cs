/*
 * Declares a disposable action with a numeric type, a document string and error text.
 */
using System;

namespace CallaBex.Onboarding.Interfaces
{
    public interface IAccion : IDisposable
    {
        int _Tipo { get; set; }
        string _Documento { get; set; }
        string _Mensaje_Error { get; set; }
    }
}
