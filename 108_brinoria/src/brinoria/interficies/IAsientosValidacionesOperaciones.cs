/*
 * Declares a validator with an untyped _Documento, an operation, a read-only incidence list, a
 * bool _Valid and its own Dispose.
 */
using brinoria.contabilidad;
using System.Collections.Generic;

namespace brinoria.interficies
{
    public interface IAsientosValidacionesOperaciones
    {
        object _Documento { get; set; }
        eOperacionesAsientos _Operacion { get; set; }
        List<string> _Incidencias { get; }

        bool _Valid();
        void Dispose();
    }
}
