using brinoria.usuario;

namespace brinoria.usuario.interficies
{
	/// <summary>
	/// Interfaz de CROP para los objetos de datos del Nodo del árbol
	/// </summary>
	public interface INodoArbolAccesosInfo : IAccesoMultigrupo
	{
		/// <summary>
		/// Node info carries the tree level, the dashboard flag and the node type on top of the
		/// access keys.
		/// </summary>
		int Nivel { get; set; }
		bool Dashboard { get; set; }
		CentroUsuarios.TipoDeNodo TipoDeNodo { get; set; }
	}
}
