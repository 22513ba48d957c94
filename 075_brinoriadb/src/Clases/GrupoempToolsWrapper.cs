using System;
using System.Data;
using brinoria.db.Interficies;


namespace brinoria.db.Clases
{
    /// <summary>
    /// Clase wrapper para GrupoempTools que implementa la interfaz IGrupoempTools.
    /// </summary>
    public class GrupoempToolsWrapper: IGrupoempTools
    {
        /// <summary>
        /// Lazy with its default mode builds the single instance thread-safely on first use of
        /// Instance.
        /// </summary>
        private static readonly Lazy<GrupoempToolsWrapper> _instance = new Lazy<GrupoempToolsWrapper>(() => new GrupoempToolsWrapper());

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static GrupoempToolsWrapper Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="GrupoempToolsWrapper"/> class from being created.
        /// </summary>
        private GrupoempToolsWrapper()
        {
        }

        /// <summary>
        /// Obtiene todos los códigos
        /// </summary>
        /// <param name="grupoprincipal">Código del grupo principal.</param>
        /// <returns>Objeto datatable con los datos recibidos</returns>
        public DataTable ObtenerTodosLosGrupos(string grupoprincipal)
        {
            // Forwards unchanged to the static tool so callers can depend on IGrupoempTools
            // instead of the static class.
            return GrupoempTools.ObtenerTodosLosGrupos(grupoprincipal);
        }
    }
}
