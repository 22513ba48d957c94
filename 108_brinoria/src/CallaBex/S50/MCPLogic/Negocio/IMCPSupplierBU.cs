using System;

namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Interfaz de la capa de negocio para proveedores MCP
    /// </summary>
    public interface IMCPSupplierBU
    {
        /// <summary>
        /// Lista proveedores con paginación y filtros
        /// </summary>
        /// <param name="query">Filtro de búsqueda simple (nombre o NIF)</param>
        /// <param name="is_active">Filtrar por estado activo/inactivo</param>
        /// <param name="createdFrom">Filtrar por fecha de creación desde</param>
        /// <param name="createdTo">Filtrar por fecha de creación hasta</param>
        /// <param name="orderByField">Campo de ordenación</param>
        /// <param name="orderByDirection">Dirección de ordenación (asc/desc)</param>
        /// <param name="page">Número de página</param>
        /// <param name="pageSize">Tamaño de página</param>
        /// <returns>Resultado con la lista de proveedores y metadatos de paginación</returns>
        MCPSupplierListResult ListSuppliers(
            string query,
            bool? is_active,
            DateTime? createdFrom,
            DateTime? createdTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize);

        /// <summary>
        /// Obtiene un proveedor por su identificador
        /// </summary>
        /// <param name="id">Identificador del proveedor</param>
        /// <returns>Resultado con los datos del proveedor</returns>
        MCPSupplierResult GetSupplier(string id);
    }
}
