namespace brinoria.enumerations
{
    /// <summary>
    /// Páginas a las que accederá el usuario para importar addons.
    /// </summary>
	public enum PaginaSeleccionAddons
    {
        /// <summary>
        /// Destacados, 0, is the page shown by default.
        /// </summary>
        Destacados = 0,
        Disponibles = 1,
        Activados = 2,
        Todos = 3
    }
}
