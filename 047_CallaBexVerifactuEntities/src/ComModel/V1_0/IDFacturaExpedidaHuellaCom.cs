namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    /// <summary>
    /// <para xml:lang="es">Clase de Entitdad COM IDFacturaExpedidaHuellaCom V1.0.</para>
    /// <para xml:lang="en">COM Entity Class IDFacturaExpedidaHuellaCom V1.0.</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("CallaBex_Verifactu_V1_0.IDFacturaExpedidaHuellaCom")]
    [System.Runtime.InteropServices.Guid("0E5357C8-3B60-48AA-887E-47E3C0B0E442")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(Interfaces.Entities.ComModel.V1_0.IIDFacturaExpedidaHuellaCom))]
    public class IDFacturaExpedidaHuellaCom : Interfaces.Entities.ComModel.V1_0.IIDFacturaExpedidaHuellaCom
    {
        #region Propiedades
        /// <summary>
        /// <para xml:lang="es">NIF del emisor de la factura.</para>
        /// <para xml:lang="en">ID of the invoice issuer.</para>
        /// </summary>
        public string IDEmisorFactura { get; set; }

        /// <summary>
        /// <para xml:lang="es">Número de serie de la factura.</para>
        /// <para xml:lang="en">Invoice serial number.</para>
        /// </summary>
        public string NumSerieFactura { get; set; }

        /// <summary>
        /// <para xml:lang="es">Fecha de Expedición de la factura.</para>
        /// <para xml:lang="en">Invoice expedition date.</para>
        /// </summary>
        public string FechaExpedicionFactura { get; set; }

        /// <summary>
        /// <para xml:lang="es">Huella del registro del envio -> Cantidad del campo en bytes entre 1 y 64.</para>
        /// <para xml:lang="en">Fingerprint of the shipping register -> Field quantity in bytes between 1 and 64.</para>
        /// </summary>
        public string Huella { get; set; }
        #endregion Propiedades
    }
}
