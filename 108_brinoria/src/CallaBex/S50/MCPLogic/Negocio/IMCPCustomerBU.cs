namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Interfaz de la capa de negocio para clientes MCP
    /// </summary>
    public interface IMCPCustomerBU
    {
        /// <summary>
        /// Lista clientes con paginación y filtros
        /// </summary>
        /// <param name="query">Filtro de búsqueda simple (nombre o NIF)</param>
        /// <param name="is_active">Filtrar por estado activo/inactivo</param>
        /// <param name="orderByField">Campo de ordenación</param>
        /// <param name="orderByDirection">Dirección de ordenación (asc/desc)</param>
        /// <param name="page">Número de página</param>
        /// <param name="pageSize">Tamaño de página</param>
        /// <returns>Resultado con la lista de clientes y metadatos de paginación</returns>
        MCPCustomerListResult ListCustomers(
            string query,
            bool? is_active,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize);

        /// <summary>
        /// Obtiene un cliente por su identificador
        /// </summary>
        /// <param name="id">Identificador del cliente</param>
        /// <returns>Resultado con los datos del cliente</returns>
        MCPCustomerResult GetCustomer(string id);

        /// <summary>
        /// Crea un nuevo cliente en la base de datos
        /// </summary>
        /// <param name="name">Nombre o razón social (obligatorio)</param>
        /// <param name="tax_number">NIF/CIF del cliente (obligatorio)</param>
        /// <param name="primary_email_address">Email principal (obligatorio)</param>
        /// <param name="country">Código ISO 3166-1 alpha-2 del país (obligatorio)</param>
        /// <param name="type">Tipo de contribuyente: company o person (obligatorio)</param>
        /// <param name="primary_phone_number">Teléfono principal</param>
        /// <param name="website">URL del sitio web</param>
        /// <param name="address_line_1">Línea de dirección 1</param>
        /// <param name="address_line_2">Línea de dirección 2</param>
        /// <param name="province">Provincia</param>
        /// <param name="city">Ciudad</param>
        /// <param name="suburb">Localidad</param>
        /// <param name="post_code">Código postal</param>
        /// <param name="notes">Notas</param>
        /// <returns>Resultado con el cliente creado</returns>
        MCPCreateCustomerResult CreateCustomer(
            string name,
            string tax_number,
            string primary_email_address,
            string country,
            string type,
            string primary_phone_number = null,
            string website = null,
            string address_line_1 = null,
            string address_line_2 = null,
            string province = null,
            string city = null,
            string suburb = null,
            string post_code = null,
            string notes = null);
    }
}
