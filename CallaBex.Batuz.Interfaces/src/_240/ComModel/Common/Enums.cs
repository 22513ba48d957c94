using System.ComponentModel;
using System.Runtime.InteropServices;

// The value lists of the COM entities of CallaBex.Batuz. Each holds the values its callers name; where
// the entities' generated schema classes (XSDGenerated) have the same list, its members and schema codes
// are taken, since the mappers (AutoMapper) carry a value across by its name.
namespace CallaBex.Batuz.Interfaces240.Entities.ComModel.Common
{
    [ComVisible(true)]
    public enum CapituloModelo240Enum
    {
        XIII_FB240,
        FacturasRecibidas,
        LibroBienesInversion,
        IVA_FacturasExpedidas,
        Item240,
        CapituloDeterminadasOperIntracomunitarias,
        _2000_6017_LibroCriterioCaja,
        Modelo240Capitulo5GeneralTransacciones,
        V240,
    }

    [ComVisible(true)]
    public enum SubcapituloModelo240Enum
    {
        ConferenciasCriterioCaja,
        Item371,
        SubcapituloTransferPericialesOtrosCOM,
        _2017_5_PagosSujetosACriterioCaja,
        Modelo240SubcapituloOperacionesSeguro,
        V240___6,
    }
}
