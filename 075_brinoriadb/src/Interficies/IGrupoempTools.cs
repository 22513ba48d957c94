using System.Data;


namespace brinoria.db.Interficies
{
    /// <summary>
    /// Interfaz IGrupoempTools.
    /// </summary>
    public interface IGrupoempTools
    {
        /// <summary>
        /// Obtiene todos los códigos
        /// </summary>
        /// <param name="grupoprincipal">Código del grupo principal.</param>
        /// <returns>Objeto datatable con los datos recibidos</returns>
        DataTable ObtenerTodosLosGrupos(string grupoprincipal);
    }
}
