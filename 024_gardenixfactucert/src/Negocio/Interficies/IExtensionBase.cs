/*
 * Exposes an error message, additional data, a draft flag, and a test for a certified invoice.
 */
using gardenix.factucert.Negocio.Clases;

namespace gardenix.factucert.Negocio.Interficies
{
    public interface IExtensionBase
    {
        string _MensajeError { get; }
        DatosAdicionalesBase _DatosAdicionales { get; }
        bool _EsBorrador { get; }
        bool _IsFacturaCERTIFICADA();
    }
}
