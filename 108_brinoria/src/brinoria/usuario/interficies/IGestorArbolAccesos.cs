using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.usuario.interficies
{
    /// <summary>
    /// Builds the access tree level by level; each call takes the parent node its results hang
    /// from.
    /// </summary>
    public interface IGestorArbolAccesos
    {
        /// <summary>
        /// Obtiene el Nodo de nivel 1 en el que se guardarán los nodos de run-time
        /// </summary>
        /// <returns></returns>
        INodoArbolAccesos ObtenerNodoNivel0();

        /// <summary>
        /// Obtiene los nodos de perfiles de usuario
        /// </summary>
        /// <param name="parent">Nodo de nivel 1 que recopilará a los nodos devueltos.</param>
        /// <returns></returns>
        IEnumerable<INodoArbolAccesos> ObtenerNodosNivel1(INodoArbolAccesos parent);

        /// <summary>
        /// Obtiene los nodos de usuarios
        /// </summary>
        /// <param name="parent">Nodo de nivel 2 que se convertirá en parent de los nodos que se devuelven.</param>
        /// <returns></returns>
        IEnumerable<INodoArbolAccesos> ObtenerNodosNivel2(INodoArbolAccesos parent);

        /// <summary>
        /// Obtiene los nodos de accesos
        /// </summary>
        /// <param name="parent">Parent del nodo de nivel 0 o 1.</param>
        /// <returns></returns>
        IEnumerable<INodoArbolAccesos> ObtenerNodosNivel3(INodoArbolAccesos parent);
    }
}
