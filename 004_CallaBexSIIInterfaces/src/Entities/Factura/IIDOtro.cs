using System.Runtime.InteropServices;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.SII.Interfaces.Entities.Factura
{
    /// <summary>
    /// Identity of a party that has no Spanish NIF: country, kind of document and its number.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IIDOtro
    {
        #region Properties
        CountryType2 CodigoPais { get; set; }
        [ComVisible(false)]
        bool CodigoPaisSpecified { get; set; }
        PersonaFisicaJuridicaIDTypeType IDType { get; set; }
        string ID { get; set; }
        #endregion
    }
}
