/*
 * Describes a help category that holds an ordered list of help nodes with a visibility flag, and
 * each node can hold nodes of its own.
 */
using System;
using System.Collections.Generic;

namespace CallaBex.Onboarding.Interfaces
{
    public interface ICategoria : IDisposable
    {
        int _Id { get; set; }
        string _Descripcion { get; set; }
        int _MaxNodos { get; set; }  
        int _Orden { get; set; }
        bool _Visible { get; set; }
        string _Mensaje_Error { get; set; }

        DateTime? _FechaUpdate { get; set; }
        List<INodo> _Nodos { get; set; }
    }
}
