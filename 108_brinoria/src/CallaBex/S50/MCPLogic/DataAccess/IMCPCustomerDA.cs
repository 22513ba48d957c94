using CallaBex.S50.MCPLogic.DTO;
namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Interfaz para el acceso a datos de clientes MCP (S50)
    /// </summary>
    public interface IMCPCustomerDA
    {
        /// <summary>
        /// Obtiene el listado paginado de clientes para la API REST
        /// </summary>
        /// <param name="query">Filtro de búsqueda simple (nombre o NIF)</param>
        /// <param name="is_active">Filtrar por estado activo/inactivo</param>
        /// <param name="orderByField">Campo de ordenación</param>
        /// <param name="orderByDirection">Dirección de ordenación (asc/desc)</param>
        /// <param name="page">Número de página</param>
        /// <param name="pageSize">Tamaño de página</param>
        /// <returns>Resultado con datos de clientes y metadatos de paginación</returns>
        MCPCustomerListResultDTO GetCustomers(
            string query,
            bool? is_active,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize);

        /// <summary>
        /// Obtiene el número total de clientes para paginación
        /// </summary>
        /// <param name="query">Filtro de búsqueda simple (nombre o NIF)</param>
        /// <param name="is_active">Filtrar por estado activo/inactivo</param>
        /// <returns>Número total de clientes</returns>
        int GetCustomersCount(string query, bool? is_active);

        /// <summary>
        /// Obtiene un cliente por su identificador
        /// </summary>
        /// <param name="id">Identificador del cliente</param>
        /// <returns>Cliente o null si no existe</returns>
        MCPCustomerDTO GetCustomerById(string id);

        /// <summary>
        /// Crea un nuevo cliente en S50
        /// </summary>
        /// <param name="customer">Datos del cliente a crear</param>
        /// <returns>Cliente creado con su id asignado</returns>
        MCPCustomerDTO CreateCustomer(MCPCreateCustomerDTO customer);
    }
}
