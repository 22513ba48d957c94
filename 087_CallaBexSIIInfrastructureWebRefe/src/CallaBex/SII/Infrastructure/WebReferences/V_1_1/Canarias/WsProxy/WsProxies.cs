// Written from the plug-in machinery that looks these proxies up by class name (086's
// SiiServicesLocator) and from the proxies of part 071, whose messages they send under this tax agency's
// XML namespaces and addresses (see Territory).
// Canarias has no intra-community or insurance services: the locator asks for them up to plain 1.1 only.
using System.Web.Services.Protocols;
using System.Xml;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.WsProxy
{
    public class AgenciasViajesWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.WsProxy.AgenciasViajesWsProxy
    {
        protected override Territory Territory => Foral.Canarias;
    }

    public class BienesInversionWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.WsProxy.BienesInversionWsProxy
    {
        protected override Territory Territory => Foral.Canarias;
    }

    public class CobrosEmitidasWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.WsProxy.CobrosEmitidasWsProxy
    {
        protected override Territory Territory => Foral.Canarias;
    }

    public class CobrosMetalicosWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.WsProxy.CobrosMetalicosWsProxy
    {
        protected override Territory Territory => Foral.Canarias;
    }

    public class FactEmitidasWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.WsProxy.FactEmitidasWsProxy
    {
        protected override Territory Territory => Foral.Canarias;
    }

    public class FactRecibidasWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.WsProxy.FactRecibidasWsProxy
    {
        protected override Territory Territory => Foral.Canarias;
    }

    public class InmueblesAdicionalesWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.WsProxy.InmueblesAdicionalesWsProxy
    {
        protected override Territory Territory => Foral.Canarias;
    }

    public class PagosRecibidasWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.WsProxy.PagosRecibidasWsProxy
    {
        protected override Territory Territory => Foral.Canarias;
    }
}
