/*
 * Describes a tag that points at its node by integer id, not by reference.
 */
using System;

namespace CallaBex.Onboarding.Interfaces
{
    public interface IEtiqueta:IDisposable
    {
        string _Descripcion { get; set;}
        int  _Nodo { get; set; }
        DateTime? _FechaUpdate { get; set; }
    }
}
