// Written from the plug-in machinery that looks these repositories up by class name (086's
// SiiServicesLocator): the messages of SII 1.1 are the same for every tax agency, so each one is
// the one of the state agency's 1.1 plug-in, under Canarias's names (see its proxies).
// Canarias has no intra-community or insurance services: the locator asks for them up to plain 1.1 only.
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.V_1_1.WsProxy;
using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Repositories
{
    public class AgenciasViajesRepository : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Repositories.AgenciasViajesRepository
    {
        public AgenciasViajesRepository(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config, IAgenciasViajesWsProxy wsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, wsProxy)
        {
        }
    }

    public class BienesInversionRepository : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Repositories.BienesInversionRepository
    {
        public BienesInversionRepository(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config, IBienesInversionWsProxy wsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, wsProxy)
        {
        }
    }

    public class CobrosEmitidasRepository : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Repositories.CobrosEmitidasRepository
    {
        public CobrosEmitidasRepository(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config, ICobrosEmitidasWsProxy wsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, wsProxy)
        {
        }
    }

    public class CobrosMetalicosRepository : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Repositories.CobrosMetalicosRepository
    {
        public CobrosMetalicosRepository(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config, ICobrosMetalicosWsProxy wsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, wsProxy)
        {
        }
    }

    public class FacturasEmitidasRepository : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Repositories.FacturasEmitidasRepository
    {
        public FacturasEmitidasRepository(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config, IFactEmitidasWsProxy wsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, wsProxy)
        {
        }
    }

    public class FacturasRecibidasRepository : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Repositories.FacturasRecibidasRepository
    {
        public FacturasRecibidasRepository(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config, IFactRecibidasWsProxy wsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, wsProxy)
        {
        }
    }

    public class InmueblesAdicionalesRepository : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Repositories.InmueblesAdicionalesRepository
    {
        public InmueblesAdicionalesRepository(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config, IInmueblesAdicionalesWsProxy wsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, wsProxy)
        {
        }
    }

    public class PagosRecibidasRepository : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Repositories.PagosRecibidasRepository
    {
        public PagosRecibidasRepository(string certificationKey, string certificationFile, string certificationPassword, ISiiConfig config, IPagosRecibidasWsProxy wsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, wsProxy)
        {
        }
    }
}
