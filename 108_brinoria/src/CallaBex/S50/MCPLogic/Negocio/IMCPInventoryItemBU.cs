namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Interfaz de la capa de negocio para artículos de venta MCP
    /// </summary>
    public interface IMCPInventoryItemBU
    {
        /// <summary>
        /// Lista artículos con paginación y filtros
        /// </summary>
        /// <param name="query">Filtro de búsqueda simple (descripción o código)</param>
        /// <param name="orderByField">Campo de ordenación</param>
        /// <param name="orderByDirection">Dirección de ordenación (asc/desc)</param>
        /// <param name="page">Número de página</param>
        /// <param name="pageSize">Tamaño de página</param>
        /// <returns>Resultado con la lista de artículos y metadatos de paginación</returns>
        MCPInventoryItemListResult ListItems(
            string query,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize);

        /// <summary>
        /// Obtiene el detalle de un artículo por su identificador
        /// </summary>
        /// <param name="id">Identificador del artículo (codigo_alfanumerico)</param>
        /// <returns>Resultado con el detalle del artículo</returns>
        MCPInventoryItemDetailResult GetItem(string id);
    }
}
