/*
 * Declares a single query that returns DatosUsoDeUsuarioDTO records as a sequence.
 */
using System.Collections.Generic;

namespace brinoria.ewbase.DataAccess
{
    public interface IDatosUsoUsuariosDA
    {
        IEnumerable<DatosUsoDeUsuarioDTO> ObtenerDatosDeUsoSobreUsuariosMultigrupo();
    }
}
