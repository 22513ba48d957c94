using System.Collections.Generic;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para la definición de entidades.
    /// </summary>
    public interface IDefEntidad
    {
        /// <summary>
        /// Database holding the entity's table; _lisEntidades nests further definitions of this
        /// same type.
        /// </summary>
        string _DB { get; set; }

        string _Tabla { get; set; }

        string _Campo { get; set; }

        string _Relacion { get; set; }

        bool _Empresa { get; set; }

        List<IDefEntidad> _lisEntidades { get; set; }
    }
}
