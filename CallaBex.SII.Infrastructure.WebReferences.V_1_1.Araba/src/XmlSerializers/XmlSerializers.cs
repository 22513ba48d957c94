// Written from the plug-in machinery that looks these serializers up by class name (086's
// SiiServicesSerializerLocator): the messages of SII 1.1 are the same for every tax agency, so each one is
// the one of the state agency's 1.1 plug-in, under Araba's names (see its proxies).
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Araba.XmlSerializers
{
    public class AltaAgenciasViajesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaAgenciasViajesXmlSerializer
    {
        public AltaAgenciasViajesXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class BajaAgenciasViajesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaAgenciasViajesXmlSerializer
    {
        public BajaAgenciasViajesXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class ConsultaAgenciasViajesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaAgenciasViajesXmlSerializer
    {
        public ConsultaAgenciasViajesXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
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

        public AltaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class BajaBienesInversionXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaBienesInversionXmlSerializer
    {
        public BajaBienesInversionXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class ConsultaBienesInversionXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaBienesInversionXmlSerializer
    {
        public ConsultaBienesInversionXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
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

        public AltaCobrosEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class ConsultaCobrosEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaCobrosEmitidasXmlSerializer
    {
        public ConsultaCobrosEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaCobrosEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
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

        public AltaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class BajaCobrosMetalicosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaCobrosMetalicosXmlSerializer
    {
        public BajaCobrosMetalicosXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class ConsultaCobrosMetalicosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaCobrosMetalicosXmlSerializer
    {
        public ConsultaCobrosMetalicosXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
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

        public AltaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class BajaFacturasEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaFacturasEmitidasXmlSerializer
    {
        public BajaFacturasEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class ConsultaFacturasEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaFacturasEmitidasXmlSerializer
    {
        public ConsultaFacturasEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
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

        public AltaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class BajaFacturasRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaFacturasRecibidasXmlSerializer
    {
        public BajaFacturasRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class ConsultaFacturasRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaFacturasRecibidasXmlSerializer
    {
        public ConsultaFacturasRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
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

        public AltaInmueblesAdicionalesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class ConsultaInmueblesAdicionalesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaInmueblesAdicionalesXmlSerializer
    {
        public ConsultaInmueblesAdicionalesXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaInmueblesAdicionalesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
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

    public class AltaIntracomunitariasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaIntracomunitariasXmlSerializer
    {
        public AltaIntracomunitariasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class BajaIntracomunitariasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaIntracomunitariasXmlSerializer
    {
        public BajaIntracomunitariasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class ConsultaIntracomunitariasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaIntracomunitariasXmlSerializer
    {
        public ConsultaIntracomunitariasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class AltaRespuestaIntracomunitariasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaRespuestaIntracomunitariasXmlSerializer
    {
        public AltaRespuestaIntracomunitariasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class BajaRespuestaIntracomunitariasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaRespuestaIntracomunitariasXmlSerializer
    {
        public BajaRespuestaIntracomunitariasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaIntracomunitariasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaRespuestaIntracomunitariasXmlSerializer
    {
        public ConsultaRespuestaIntracomunitariasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaOperacionesSegurosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaOperacionesSegurosXmlSerializer
    {
        public AltaOperacionesSegurosXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class BajaOperacionesSegurosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaOperacionesSegurosXmlSerializer
    {
        public BajaOperacionesSegurosXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class ConsultaOperacionesSegurosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaOperacionesSegurosXmlSerializer
    {
        public ConsultaOperacionesSegurosXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class AltaRespuestaOperacionesSegurosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaRespuestaOperacionesSegurosXmlSerializer
    {
        public AltaRespuestaOperacionesSegurosXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class BajaRespuestaOperacionesSegurosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.BajaRespuestaOperacionesSegurosXmlSerializer
    {
        public BajaRespuestaOperacionesSegurosXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaOperacionesSegurosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaRespuestaOperacionesSegurosXmlSerializer
    {
        public ConsultaRespuestaOperacionesSegurosXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaPagosRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.AltaPagosRecibidasXmlSerializer
    {
        public AltaPagosRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaPagosRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
        {
        }
    }

    public class ConsultaPagosRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers.ConsultaPagosRecibidasXmlSerializer
    {
        public ConsultaPagosRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaPagosRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService, config, Foral.Araba)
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
