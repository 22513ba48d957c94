using brinoria.docsven;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para implementar en la lógica del documento cuando sea posible saber el tipo de documento.
    /// </summary>
    public interface IDocumentoTipado
	{
        /// <summary>
		/// Acceso al tipo de documento actual.
		/// </summary>
		eTipoDocumento _TipoDocumento { get;}
        
	}
}
