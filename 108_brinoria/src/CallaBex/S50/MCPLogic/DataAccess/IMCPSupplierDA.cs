using System;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Interfaz para el acceso a datos de proveedores MCP (S50)
    /// </summary>
    public interface IMCPSupplierDA
    {
        /// <summary>
        /// Obtiene el listado paginado de proveedores para la API REST
        /// </summary>
        /// <param name="query">Filtro de búsqueda simple (nombre o NIF)</param>
        /// <param name="is_active">Filtrar por estado activo/inactivo</param>
        /// <param name="createdFrom">Filtrar por fecha de creación desde</param>
        /// <param name="createdTo">Filtrar por fecha de creación hasta</param>
        /// <param name="orderByField">Campo de ordenación</param>
        /// <param name="orderByDirection">Dirección de ordenación (asc/desc)</param>
        /// <param name="page">Número de página</param>
        /// <param name="pageSize">Tamaño de página</param>
        /// <returns>Resultado con datos de proveedores y metadatos de paginación</returns>
        MCPSupplierListResultDTO GetSuppliers(
            string query,
            bool? is_active,
            DateTime? createdFrom,
            DateTime? createdTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize);

        /// <summary>
        /// Obtiene el número total de proveedores para paginación
        /// </summary>
        /// <param name="query">Filtro de búsqueda simple (nombre o NIF)</param>
        /// <param name="is_active">Filtrar por estado activo/inactivo</param>
        /// <param name="createdFrom">Filtrar por fecha de creación desde</param>
        /// <param name="createdTo">Filtrar por fecha de creación hasta</param>
        /// <returns>Número total de proveedores</returns>
        int GetSuppliersCount(
            string query,
            bool? is_active,
            DateTime? createdFrom,
            DateTime? createdTo);

        /// <summary>
        /// Obtiene un proveedor por su identificador
        /// </summary>
        /// <param name="id">Identificador del proveedor</param>
        /// <returns>Proveedor o null si no existe</returns>
        MCPSupplierDTO GetSupplierById(string id);

    }
}
