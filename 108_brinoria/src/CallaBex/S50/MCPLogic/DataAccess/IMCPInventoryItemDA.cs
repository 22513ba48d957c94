using CallaBex.S50.MCPLogic.DTO;
namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Interfaz para el acceso a datos de artículos de venta MCP (S50)
    /// </summary>
    public interface IMCPInventoryItemDA
    {
        /// <summary>
        /// Obtiene el listado paginado de artículos para la API REST
        /// </summary>
        /// <param name="query">Filtro de búsqueda simple (descripción o código)</param>
        /// <param name="orderByField">Campo de ordenación</param>
        /// <param name="orderByDirection">Dirección de ordenación (asc/desc)</param>
        /// <param name="page">Número de página</param>
        /// <param name="pageSize">Tamaño de página</param>
        /// <returns>Resultado con datos de artículos y metadatos de paginación</returns>
        MCPInventoryItemListResultDTO GetItems(
            string query,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize);

        /// <summary>
        /// Obtiene el número total de artículos para paginación
        /// </summary>
        /// <param name="query">Filtro de búsqueda simple</param>
        /// <returns>Número total de artículos</returns>
        int GetItemsCount(string query);

        /// <summary>
        /// Obtiene el detalle de un artículo por su identificador
        /// </summary>
        /// <param name="id">Identificador del artículo (codigo_alfanumerico)</param>
        /// <returns>Detalle del artículo o null si no existe</returns>
        MCPInventoryItemDetailDTO GetItem(string id);
    }
}
