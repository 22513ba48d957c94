using System;
using System.Collections.Generic;

namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// Representación IAsientoCierreDeshacer
    /// </summary>
    public interface IAsientoCierreDeshacer
    {
        #region Atributos

        /// <summary>
        /// Lista de elementos a eliminar en la tabla de definición de tipos de asientos a deshacer.
        /// </summary>
        List<IDefinicionTipoAsientoDeshacer> _TiposAEliminar { get; }

        /// <summary>
        /// Lista de elementos a eliminar en la tabla de definición de tipos de Movimientos de asientos a deshacer.
        /// </summary>
        List<IDefinicionTipoMovAsientoDeshacer> _TiposMovAEliminar { get; }
        #endregion

        #region Métodos

        /// <summary>
        /// Función para iniciar y mostrar el formularios.
        /// </summary>
        Boolean _Load();

        /// <summary>
        /// Función para borrar los elementos o cancelar el borrado.
        /// </summary>
        Boolean _Delete();
        #endregion
    }
    #pragma warning restore 1591
}
