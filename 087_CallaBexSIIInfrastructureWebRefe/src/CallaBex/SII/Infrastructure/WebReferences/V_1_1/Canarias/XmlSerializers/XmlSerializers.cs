// Written from the plug-in machinery that looks these serializers up by class name (086's
// SiiServicesSerializerLocator): each one is the one of the state agency's 1.1 plug-in (071's messages),
// written under Canarias's namespaces and its own names of three elements (see Foral). Its invoices' article 25
// data (DatosArticulo25), which the domain fills in for Canarias only, is written where its own classes place it.
// Canarias has no intra-community or insurance services: the locator asks for them up to plain 1.1 only.
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers
{
    public class AltaAgenciasViajesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaAgenciasViajesXmlSerializer
    {
        public AltaAgenciasViajesXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class BajaAgenciasViajesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaAgenciasViajesXmlSerializer
    {
        public BajaAgenciasViajesXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class ConsultaAgenciasViajesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaAgenciasViajesXmlSerializer
    {
        public ConsultaAgenciasViajesXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class AltaRespuestaAgenciasViajesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaRespuestaAgenciasViajesXmlSerializer
    {
        public AltaRespuestaAgenciasViajesXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class BajaRespuestaAgenciasViajesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaRespuestaAgenciasViajesXmlSerializer
    {
        public BajaRespuestaAgenciasViajesXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaAgenciasViajesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaRespuestaAgenciasViajesXmlSerializer
    {
        public ConsultaRespuestaAgenciasViajesXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaBienesInversionXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaBienesInversionXmlSerializer
    {
        public AltaBienesInversionXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class BajaBienesInversionXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaBienesInversionXmlSerializer
    {
        public BajaBienesInversionXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class ConsultaBienesInversionXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaBienesInversionXmlSerializer
    {
        public ConsultaBienesInversionXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class AltaRespuestaBienesInversionXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaRespuestaBienesInversionXmlSerializer
    {
        public AltaRespuestaBienesInversionXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class BajaRespuestaBienesInversionXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaRespuestaBienesInversionXmlSerializer
    {
        public BajaRespuestaBienesInversionXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaBienesInversionXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaRespuestaBienesInversionXmlSerializer
    {
        public ConsultaRespuestaBienesInversionXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaCobrosEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaCobrosEmitidasXmlSerializer
    {
        public AltaCobrosEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaCobrosEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class ConsultaCobrosEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaCobrosEmitidasXmlSerializer
    {
        public ConsultaCobrosEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaCobrosEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class AltaRespuestaCobrosEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaRespuestaCobrosEmitidasXmlSerializer
    {
        public AltaRespuestaCobrosEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaCobrosEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaRespuestaCobrosEmitidasXmlSerializer
    {
        public ConsultaRespuestaCobrosEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaCobrosMetalicosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaCobrosMetalicosXmlSerializer
    {
        public AltaCobrosMetalicosXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class BajaCobrosMetalicosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaCobrosMetalicosXmlSerializer
    {
        public BajaCobrosMetalicosXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class ConsultaCobrosMetalicosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaCobrosMetalicosXmlSerializer
    {
        public ConsultaCobrosMetalicosXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class AltaRespuestaCobrosMetalicosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaRespuestaCobrosMetalicosXmlSerializer
    {
        public AltaRespuestaCobrosMetalicosXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class BajaRespuestaCobrosMetalicosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaRespuestaCobrosMetalicosXmlSerializer
    {
        public BajaRespuestaCobrosMetalicosXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaCobrosMetalicosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaRespuestaCobrosMetalicosXmlSerializer
    {
        public ConsultaRespuestaCobrosMetalicosXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaFacturasEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaFacturasEmitidasXmlSerializer
    {
        public AltaFacturasEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class BajaFacturasEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaFacturasEmitidasXmlSerializer
    {
        public BajaFacturasEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class ConsultaFacturasEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaFacturasEmitidasXmlSerializer
    {
        public ConsultaFacturasEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class AltaRespuestaFacturasEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaRespuestaFacturasEmitidasXmlSerializer
    {
        public AltaRespuestaFacturasEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class BajaRespuestaFacturasEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaRespuestaFacturasEmitidasXmlSerializer
    {
        public BajaRespuestaFacturasEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaFacturasEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaRespuestaFacturasEmitidasXmlSerializer
    {
        public ConsultaRespuestaFacturasEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaFacturasRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaFacturasRecibidasXmlSerializer
    {
        public AltaFacturasRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class BajaFacturasRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaFacturasRecibidasXmlSerializer
    {
        public BajaFacturasRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class ConsultaFacturasRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaFacturasRecibidasXmlSerializer
    {
        public ConsultaFacturasRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class AltaRespuestaFacturasRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaRespuestaFacturasRecibidasXmlSerializer
    {
        public AltaRespuestaFacturasRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class BajaRespuestaFacturasRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaRespuestaFacturasRecibidasXmlSerializer
    {
        public BajaRespuestaFacturasRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaFacturasRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaRespuestaFacturasRecibidasXmlSerializer
    {
        public ConsultaRespuestaFacturasRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaInmueblesAdicionalesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaInmueblesAdicionalesXmlSerializer
    {
        public AltaInmueblesAdicionalesXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaInmueblesAdicionalesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class ConsultaInmueblesAdicionalesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaInmueblesAdicionalesXmlSerializer
    {
        public ConsultaInmueblesAdicionalesXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaInmueblesAdicionalesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class AltaRespuestaInmueblesAdicionalesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaRespuestaInmueblesAdicionalesXmlSerializer
    {
        public AltaRespuestaInmueblesAdicionalesXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaInmueblesAdicionalesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaRespuestaInmueblesAdicionalesXmlSerializer
    {
        public ConsultaRespuestaInmueblesAdicionalesXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaPagosRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaPagosRecibidasXmlSerializer
    {
        public AltaPagosRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaPagosRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class ConsultaPagosRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaPagosRecibidasXmlSerializer
    {
        public ConsultaPagosRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaPagosRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Canarias)
        {
        }
    }

    public class AltaRespuestaPagosRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaRespuestaPagosRecibidasXmlSerializer
    {
        public AltaRespuestaPagosRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaPagosRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaRespuestaPagosRecibidasXmlSerializer
    {
        public ConsultaRespuestaPagosRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }
}
