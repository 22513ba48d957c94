// Written from the plug-in machinery that looks these proxies up by class name (086's
// SiiServicesLocator) and from the proxies of part 071, whose messages they send under this tax agency's
// XML namespaces and addresses (see Territory).
using System.Web.Services.Protocols;
using System.Xml;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.WsProxy
{
    public class AgenciasViajesWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy.AgenciasViajesWsProxy
    {
        public AgenciasViajesWsProxy()
        {
            Url = Territory.Url(Url);
        }

        protected virtual Territory Territory => Territory.Aeat;

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Writer(base.GetWriterForMessage(message, bufferSize));
        }

        protected override XmlReader GetReaderForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Reader(base.GetReaderForMessage(message, bufferSize));
        }
    }

    public class BienesInversionWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy.BienesInversionWsProxy
    {
        public BienesInversionWsProxy()
        {
            Url = Territory.Url(Url);
        }

        protected virtual Territory Territory => Territory.Aeat;

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Writer(base.GetWriterForMessage(message, bufferSize));
        }

        protected override XmlReader GetReaderForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Reader(base.GetReaderForMessage(message, bufferSize));
        }
    }

    public class CobrosEmitidasWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy.CobrosEmitidasWsProxy
    {
        public CobrosEmitidasWsProxy()
        {
            Url = Territory.Url(Url);
        }

        protected virtual Territory Territory => Territory.Aeat;

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Writer(base.GetWriterForMessage(message, bufferSize));
        }

        protected override XmlReader GetReaderForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Reader(base.GetReaderForMessage(message, bufferSize));
        }
    }

    public class CobrosMetalicosWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy.CobrosMetalicosWsProxy
    {
        public CobrosMetalicosWsProxy()
        {
            Url = Territory.Url(Url);
        }

        protected virtual Territory Territory => Territory.Aeat;

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Writer(base.GetWriterForMessage(message, bufferSize));
        }

        protected override XmlReader GetReaderForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Reader(base.GetReaderForMessage(message, bufferSize));
        }
    }

    public class FactEmitidasWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy.FactEmitidasWsProxy
    {
        public FactEmitidasWsProxy()
        {
            Url = Territory.Url(Url);
        }

        protected virtual Territory Territory => Territory.Aeat;

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Writer(base.GetWriterForMessage(message, bufferSize));
        }

        protected override XmlReader GetReaderForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Reader(base.GetReaderForMessage(message, bufferSize));
        }
    }

    public class FactRecibidasWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy.FactRecibidasWsProxy
    {
        public FactRecibidasWsProxy()
        {
            Url = Territory.Url(Url);
        }

        protected virtual Territory Territory => Territory.Aeat;

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Writer(base.GetWriterForMessage(message, bufferSize));
        }

        protected override XmlReader GetReaderForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Reader(base.GetReaderForMessage(message, bufferSize));
        }
    }

    public class InmueblesAdicionalesWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy.InmueblesAdicionalesWsProxy
    {
        public InmueblesAdicionalesWsProxy()
        {
            Url = Territory.Url(Url);
        }

        protected virtual Territory Territory => Territory.Aeat;

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Writer(base.GetWriterForMessage(message, bufferSize));
        }

        protected override XmlReader GetReaderForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Reader(base.GetReaderForMessage(message, bufferSize));
        }
    }

    public class IntracomunitariasWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy.IntracomunitariasWsProxy
    {
        public IntracomunitariasWsProxy()
        {
            Url = Territory.Url(Url);
        }

        protected virtual Territory Territory => Territory.Aeat;

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Writer(base.GetWriterForMessage(message, bufferSize));
        }

        protected override XmlReader GetReaderForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Reader(base.GetReaderForMessage(message, bufferSize));
        }
    }

    public class OperacionesSegurosWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy.OperacionesSegurosWsProxy
    {
        public OperacionesSegurosWsProxy()
        {
            Url = Territory.Url(Url);
        }

        protected virtual Territory Territory => Territory.Aeat;

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Writer(base.GetWriterForMessage(message, bufferSize));
        }

        protected override XmlReader GetReaderForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Reader(base.GetReaderForMessage(message, bufferSize));
        }
    }

    public class PagosRecibidasWsProxy : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.WsProxy.PagosRecibidasWsProxy
    {
        public PagosRecibidasWsProxy()
        {
            Url = Territory.Url(Url);
        }

        protected virtual Territory Territory => Territory.Aeat;

        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Writer(base.GetWriterForMessage(message, bufferSize));
        }

        protected override XmlReader GetReaderForMessage(SoapClientMessage message, int bufferSize)
        {
            return Territory.Reader(base.GetReaderForMessage(message, bufferSize));
        }
    }
}
