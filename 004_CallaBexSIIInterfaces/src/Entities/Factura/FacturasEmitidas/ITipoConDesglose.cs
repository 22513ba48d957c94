/*
 * Split breakdown with separate PrestacionServicios and Entrega parts, each reusing
 * ITipoSinDesglose so both carry the same Sujeta and NoSujeta shape behind COM-hidden Instantiated
 * flags.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface ITipoConDesglose
    {
        #region attributes

        [ComVisible(false)]
        bool PrestacionServiciosInstantiated { get; set; }
        ITipoSinDesglose PrestacionServicios { get; set; }
        [ComVisible(false)]
        bool EntregaInstantiated { get; set; }
        ITipoSinDesglose Entrega { get; set; }

        #endregion attributes

    }
}
