/*
 * Result returned by _RgpdEnviarComunicado: an executed flag, the file paths and an error message.
 */
using System.Collections.Generic;

namespace brinoria.interficies
{
    public interface IRespuestaComunicado
    {
        bool _Ejecutado { get; set; }
        IEnumerable<string> _RutasFicheros { get; set; }
        string _MessageError { get; set; }
    }
}
