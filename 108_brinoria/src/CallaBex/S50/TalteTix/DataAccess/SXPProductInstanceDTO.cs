namespace CallaBex.S50.TalteTix.DataAccess
{
    /// <summary>
    /// DTO utilizado para almacenar información de las instancias de producto.
    /// </summary>
    public class SXPProductInstanceDTO
    {
        /// <summary>
        /// Obtiene o establece el identificador de la instancia de producto.
        /// </summary>
        public string ProductInstanceId { get; set; }

        /// <summary>
        /// Obtiene o establece el rol asociado a la instancia de producto.
        /// </summary>
        public string RoleName { get; set; }

        /// <summary>
        /// Obtiene o establece el identificador del Tenant
        /// </summary>
        public string TenantId { get; set; }

        /// <summary>
        /// Obtiene o establece el código de producto asociado a la instancia de producto
        /// </summary>
        public string ProductCode { get; set; }
    }

}
