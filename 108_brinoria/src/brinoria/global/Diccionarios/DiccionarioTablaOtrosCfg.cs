using System;

namespace brinoria.@global.Diccionarios
{
    /// <summary>
    ///     Diccionario de la tabla otroscfg
    /// </summary>
    [Obsolete("Ya no se utiliza otroscfg")]
    public class DiccionarioTablaOtrosCfg : DiccionarioTabla
    {
        /// <summary>
        ///     Construye el objeto DiccionarioTablaOtrosCfg
        /// </summary>
        /// <param name="empresa">Empresa</param>
        public DiccionarioTablaOtrosCfg(string empresa)
            : base("otroscfg", "empresa", empresa, "COMUNES")
        {
        }
    }
}
