using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.usuario.Clases;
using brinoria.db;
using brinoria.serie;
using brinoria.usuario;
using CentroUsuarios = brinoria.usuario.CentroUsuarios;

namespace brinoria.usuario.interficies
{
    /// <summary>
    /// A node of the access tree, with its parent, display data and the business object it wraps.
    /// </summary>
    public interface INodoArbolAccesos
    {
		#region Árbol

		/// <summary>
		/// Propiedad que guarda el padre del Nodo
		/// </summary>
		INodoArbolAccesos Parent { get; set; }

		#endregion

        /// <summary>
        /// Guarda el nivel en que se encuentra el nodo que origina la acción
        /// </summary>
        int Nivel { get; set; }

        /// <summary>
        /// Guarda el nombre propio del nodo según sea Grupo, Empresa o Usuario
        /// </summary>
        string Nombre { get; set; }

        /// <summary>
        /// Ruta de la Imagen que se mostrará en el control de árbol
        /// </summary>
        string Imagen { get; set; }

        /// <summary>
        /// Intendica si el código del combo/Datatable corresponden al nodo actual seleccionado
        /// </summary>
        bool Activo { get; set; }
        /// <summary>
        /// Guarda los datos de negocio de cada uno de los nodos del arbol
        /// </summary>
        object Negocio { get; set; }

        /// <summary>
        /// Propiedad que guarda el menu contextual del nodo
        /// </summary>
        MenuContextualInfo MenuContextual { get; set; }

        /// <summary>
        /// Propiedad que guarda el tipo del nodo, se setea automáticamente con el tipo de los datos
        /// </summary>
        CentroUsuarios.TipoDeNodo TipoDeNodo { get; set; }

        /// <summary>
        /// Propiedad que guarda el color del Nodo
        /// </summary>
        Nullable<Color> Color { get; set; }

        /// <summary>
        /// Obtiene la info del nodo para las operaciones
        /// </summary>
        /// <param name="modoAgrupacion">Modo de agrupación: porfiles, usuarios</param>
        /// <returns></returns>
        INodoArbolAccesosInfo GetInfo(CentroUsuarios.ModoAgrupacion modoAgrupacion, INodoArbolAccesos nodo);

		/// <summary>
		/// Overload with no grouping mode or explicit node.
		/// </summary>
		INodoArbolAccesosInfo GetInfo();
    }

}
