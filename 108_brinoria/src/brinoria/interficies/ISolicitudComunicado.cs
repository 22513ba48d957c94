/*
 * Request passed to _RgpdEnviarComunicado: the IMante records, a template code, the mante Type, an
 * origin name and file paths.
 */
using System;
using System.Collections.Generic;

namespace brinoria.interficies
{
    public interface ISolicitudComunicado
    {
        IEnumerable<IMante>  _Mantenimientos { get; set; }
        string               _CodigoPlantilla { get; set; }
        Type                 _TypeMante { get; set; }
        string               _NombreOrigen { get; set; }
        IEnumerable<string>  _RutasFicheros { get; set;}

    }
}
