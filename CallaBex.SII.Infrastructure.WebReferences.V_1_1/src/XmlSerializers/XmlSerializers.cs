// Written from the plug-in machinery that looks these serializers up by class name (086's
// SiiServicesSerializerLocator): the messages of SII 1.1 are the same for every tax agency, so each one is
// the one of part 071 (Gipuzkoa 1.1), which holds them, under the state agency's names (see Territory).
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.XmlSerializers
{
    public class AltaAgenciasViajesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.AgenciasViajes.AltaAgenciasViajesXmlSerializer
    {
        public AltaAgenciasViajesXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected AltaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class BajaAgenciasViajesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.AgenciasViajes.BajaAgenciasViajesXmlSerializer
    {
        public BajaAgenciasViajesXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected BajaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class ConsultaAgenciasViajesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.AgenciasViajes.ConsultaAgenciasViajesXmlSerializer
    {
        public ConsultaAgenciasViajesXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected ConsultaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class AltaRespuestaAgenciasViajesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.AgenciasViajes.Respuesta.AltaRespuestaAgenciasViajesXmlSerializer
    {
        public AltaRespuestaAgenciasViajesXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class BajaRespuestaAgenciasViajesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.AgenciasViajes.Respuesta.BajaRespuestaAgenciasViajesXmlSerializer
    {
        public BajaRespuestaAgenciasViajesXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaAgenciasViajesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.AgenciasViajes.Respuesta.ConsultaRespuestaAgenciasViajesXmlSerializer
    {
        public ConsultaRespuestaAgenciasViajesXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaBienesInversionXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.BienesInversion.AltaBienesInversionXmlSerializer
    {
        public AltaBienesInversionXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected AltaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class BajaBienesInversionXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.BienesInversion.BajaBienesInversionXmlSerializer
    {
        public BajaBienesInversionXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected BajaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class ConsultaBienesInversionXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.BienesInversion.ConsultaBienesInversionXmlSerializer
    {
        public ConsultaBienesInversionXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected ConsultaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class AltaRespuestaBienesInversionXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.BienesInversion.Respuesta.AltaRespuestaBienesInversionXmlSerializer
    {
        public AltaRespuestaBienesInversionXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class BajaRespuestaBienesInversionXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.BienesInversion.Respuesta.BajaRespuestaBienesInversionXmlSerializer
    {
        public BajaRespuestaBienesInversionXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaBienesInversionXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.BienesInversion.Respuesta.ConsultaRespuestaBienesInversionXmlSerializer
    {
        public ConsultaRespuestaBienesInversionXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaCobrosEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.CobrosEmitidas.AltaCobrosEmitidasXmlSerializer
    {
        public AltaCobrosEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaCobrosEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected AltaCobrosEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class ConsultaCobrosEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.CobrosEmitidas.ConsultaCobrosEmitidasXmlSerializer
    {
        public ConsultaCobrosEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaCobrosEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected ConsultaCobrosEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class AltaRespuestaCobrosEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.CobrosEmitidas.Respuesta.AltaRespuestaCobrosEmitidasXmlSerializer
    {
        public AltaRespuestaCobrosEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaCobrosEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.CobrosEmitidas.Respuesta.ConsultaRespuestaCobrosEmitidasXmlSerializer
    {
        public ConsultaRespuestaCobrosEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaCobrosMetalicosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.CobrosMetalicos.AltaCobrosMetalicosXmlSerializer
    {
        public AltaCobrosMetalicosXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected AltaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class BajaCobrosMetalicosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.CobrosMetalicos.BajaCobrosMetalicosXmlSerializer
    {
        public BajaCobrosMetalicosXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected BajaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class ConsultaCobrosMetalicosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.CobrosMetalicos.ConsultaCobrosMetalicosXmlSerializer
    {
        public ConsultaCobrosMetalicosXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected ConsultaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class AltaRespuestaCobrosMetalicosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.CobrosMetalicos.Respuesta.AltaRespuestaCobrosMetalicosXmlSerializer
    {
        public AltaRespuestaCobrosMetalicosXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class BajaRespuestaCobrosMetalicosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.CobrosMetalicos.Respuesta.BajaRespuestaCobrosMetalicosXmlSerializer
    {
        public BajaRespuestaCobrosMetalicosXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaCobrosMetalicosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.CobrosMetalicos.Respuesta.ConsultaRespuestaCobrosMetalicosXmlSerializer
    {
        public ConsultaRespuestaCobrosMetalicosXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaFacturasEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Facturas.FacturasEmitidas.AltaFacturasEmitidasXmlSerializer
    {
        public AltaFacturasEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected AltaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class BajaFacturasEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Facturas.FacturasEmitidas.BajaFacturasEmitidasXmlSerializer
    {
        public BajaFacturasEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected BajaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class ConsultaFacturasEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Facturas.FacturasEmitidas.ConsultaFacturasEmitidasXmlSerializer
    {
        public ConsultaFacturasEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected ConsultaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class AltaRespuestaFacturasEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Facturas.FacturasEmitidas.Respuesta.AltaRespuestaFacturasEmitidasXmlSerializer
    {
        public AltaRespuestaFacturasEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class BajaRespuestaFacturasEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Facturas.FacturasEmitidas.Respuesta.BajaRespuestaFacturasEmitidasXmlSerializer
    {
        public BajaRespuestaFacturasEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaFacturasEmitidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Facturas.FacturasEmitidas.Respuesta.ConsultaRespuestaFacturasEmitidasXmlSerializer
    {
        public ConsultaRespuestaFacturasEmitidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaFacturasRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Facturas.FacturasRecibidas.AltaFacturasRecibidasXmlSerializer
    {
        public AltaFacturasRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected AltaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class BajaFacturasRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Facturas.FacturasRecibidas.BajaFacturasRecibidasXmlSerializer
    {
        public BajaFacturasRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected BajaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class ConsultaFacturasRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Facturas.FacturasRecibidas.ConsultaFacturasRecibidasXmlSerializer
    {
        public ConsultaFacturasRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected ConsultaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class AltaRespuestaFacturasRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Facturas.FacturasRecibidas.Respuesta.AltaRespuestaFacturasRecibidasXmlSerializer
    {
        public AltaRespuestaFacturasRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class BajaRespuestaFacturasRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Facturas.FacturasRecibidas.Respuesta.BajaRespuestaFacturasRecibidasXmlSerializer
    {
        public BajaRespuestaFacturasRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaFacturasRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Facturas.FacturasRecibidas.Respuesta.ConsultaRespuestaFacturasRecibidasXmlSerializer
    {
        public ConsultaRespuestaFacturasRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaInmueblesAdicionalesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.InmueblesAdicionales.AltaInmueblesAdicionalesXmlSerializer
    {
        public AltaInmueblesAdicionalesXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaInmueblesAdicionalesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected AltaInmueblesAdicionalesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class ConsultaInmueblesAdicionalesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.InmueblesAdicionales.ConsultaInmueblesAdicionalesXmlSerializer
    {
        public ConsultaInmueblesAdicionalesXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaInmueblesAdicionalesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected ConsultaInmueblesAdicionalesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class AltaRespuestaInmueblesAdicionalesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.InmueblesAdicionales.Respuesta.AltaRespuestaInmueblesAdicionalesXmlSerializer
    {
        public AltaRespuestaInmueblesAdicionalesXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaInmueblesAdicionalesXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.InmueblesAdicionales.Respuesta.ConsultaRespuestaInmueblesAdicionalesXmlSerializer
    {
        public ConsultaRespuestaInmueblesAdicionalesXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaIntracomunitariasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Intracomunitarias.AltaIntracomunitariasXmlSerializer
    {
        public AltaIntracomunitariasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected AltaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class BajaIntracomunitariasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Intracomunitarias.BajaIntracomunitariasXmlSerializer
    {
        public BajaIntracomunitariasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected BajaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class ConsultaIntracomunitariasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Intracomunitarias.ConsultaIntracomunitariasXmlSerializer
    {
        public ConsultaIntracomunitariasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected ConsultaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class AltaRespuestaIntracomunitariasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Intracomunitarias.Respuesta.AltaRespuestaIntracomunitariasXmlSerializer
    {
        public AltaRespuestaIntracomunitariasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class BajaRespuestaIntracomunitariasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Intracomunitarias.Respuesta.BajaRespuestaIntracomunitariasXmlSerializer
    {
        public BajaRespuestaIntracomunitariasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaIntracomunitariasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Intracomunitarias.Respuesta.ConsultaRespuestaIntracomunitariasXmlSerializer
    {
        public ConsultaRespuestaIntracomunitariasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaOperacionesSegurosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.OperacionesSeguros.AltaOperacionesSegurosXmlSerializer
    {
        public AltaOperacionesSegurosXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected AltaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class BajaOperacionesSegurosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.OperacionesSeguros.BajaOperacionesSegurosXmlSerializer
    {
        public BajaOperacionesSegurosXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public BajaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected BajaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class ConsultaOperacionesSegurosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.OperacionesSeguros.ConsultaOperacionesSegurosXmlSerializer
    {
        public ConsultaOperacionesSegurosXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected ConsultaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class AltaRespuestaOperacionesSegurosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.OperacionesSeguros.Respuesta.AltaRespuestaOperacionesSegurosXmlSerializer
    {
        public AltaRespuestaOperacionesSegurosXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class BajaRespuestaOperacionesSegurosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.OperacionesSeguros.Respuesta.BajaRespuestaOperacionesSegurosXmlSerializer
    {
        public BajaRespuestaOperacionesSegurosXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaOperacionesSegurosXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.OperacionesSeguros.Respuesta.ConsultaRespuestaOperacionesSegurosXmlSerializer
    {
        public ConsultaRespuestaOperacionesSegurosXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class AltaPagosRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.PagosRecibidas.AltaPagosRecibidasXmlSerializer
    {
        public AltaPagosRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public AltaPagosRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected AltaPagosRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class ConsultaPagosRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.PagosRecibidas.ConsultaPagosRecibidasXmlSerializer
    {
        public ConsultaPagosRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }

        public ConsultaPagosRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : this(serializeToXmlService, config, Territory.Aeat)
        {
        }

        protected ConsultaPagosRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config, Territory territory) : base(territory.Serializer(serializeToXmlService), config)
        {
        }
    }

    public class AltaRespuestaPagosRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.PagosRecibidas.Respuesta.AltaRespuestaPagosRecibidasXmlSerializer
    {
        public AltaRespuestaPagosRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }

    public class ConsultaRespuestaPagosRecibidasXmlSerializer : CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.PagosRecibidas.Respuesta.ConsultaRespuestaPagosRecibidasXmlSerializer
    {
        public ConsultaRespuestaPagosRecibidasXmlSerializer(ISiiConfig config) : base(config)
        {
        }
    }
}
