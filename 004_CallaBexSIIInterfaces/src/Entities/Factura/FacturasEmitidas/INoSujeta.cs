/*
 * Three string amounts reached through ITipoSinDesglose.NoSujeta; held as text, their format is
 * left to whoever sets them.
 */
using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Enum;
using System.Xml.Serialization;

namespace CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas
{
    [ComVisible(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface INoSujeta
    {
        #region attributes

        string ImportePorArticulos7_14_Otros { get; set; }
        string ImportePorArticulos9_Otros { get; set; }
        string ImporteTAIReglasLocalizacion { get; set; }

        #endregion attributes
    }
}
