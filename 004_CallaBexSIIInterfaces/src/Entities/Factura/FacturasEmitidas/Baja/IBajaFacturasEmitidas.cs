using System.Runtime.InteropServices;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities.Suministro;
using CallaBex.SII.Interfaces.Entities.Factura;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja
{
    /// <summary>
    /// Batch cancellation of issued invoices. It uses the general invoice list from
    /// CallaBex.SII.Interfaces.Entities.Factura, not the submission list.
    /// </summary>
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IBajaFacturasEmitidas
    {
        #region attributes

        [ComVisible(false)]
        bool RegistroBajaExpedidaInstantiated { get; set; }
        /// <summary>
        /// Fully qualified type name. Each cancelled invoice is written as a RegistroBajaExpedida
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("RegistroBajaExpedida")]
        CallaBex.SII.Interfaces.Entities.Factura.IFacturaList RegistroBajaExpedida { get; set; }
        [ComVisible(false)]
        bool CabeceraInstantiated { get; set; }
        ICabeceraSii Cabecera { get; set; }

        #endregion attributes
    }
}
