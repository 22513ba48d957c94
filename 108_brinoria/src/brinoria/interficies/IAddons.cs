using System.Collections.Generic;

namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// 29/03/2017 - Api43.000 - Implementar el _Addons
    /// Represntación IAddons
    /// </summary>
    public interface IAddons
    {
        #region Propiedades
        /// <summary>
        /// Propiedad que devuelve un diccionario con todos los addons.
        /// </summary>
        Dictionary<string, object> _Addons { get; }
        #endregion
    }
    #pragma warning restore 1591
}
