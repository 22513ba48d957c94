/*
 * Builds the XML serializer service that a derived SII service class exposes through Serializer.
 * It works in two stages on two UnityLocator containers. AllocateSerializer fills the first
 * container with a default serializer and one named serializer per request or response interface.
 * AllocateSerializerService then resolves those instances, registers XmlSerializerServices in a
 * second container with interceptions and tracing on, and wraps the resolved service in a
 * SerializerServicesProxy. Both stages read the plugin manager's VersionLocatorSii to decide which
 * optional serializer groups exist, so their version gates must agree. Derived classes must call
 * AllocateSerializerService before reading Serializer, which is null until then.
 */
namespace CallaBex.SII.Locators {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using CallaBex.SII.Domain;
    using CallaBex.SII.Domain.Services.PluginManager;
    using CallaBex.SII.Domain.Services.Serializer;
    using CallaBex.SII.Domain.Services.UnityLocator;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Enum;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Instances serializers location
    /// </summary>
    public abstract class SiiServicesSerializerLocator : SiiServicesBase {
        /// <summary>
        /// Holds a single instance of Serializer
        /// </summary>
        private IXmlSerializerServices _serializerService;

        /// <summary>
        /// Holds a single instance of Serializer
        /// </summary>
        private IUnityLocator _unitySerializer;

        /// <summary>
        /// Holds a single instance of Localizer
        /// </summary>
        private IUnityLocator _unitySerializerServices;

        /// <summary>
        /// Holds a single instance of SerializerService
        /// </summary>
        public IXmlSerializerServices Serializer {
            // Returns null until AllocateSerializerService completes; each successful call
            // replaces the value with a new proxy, and a failed call leaves the earlier value in
            // place.
            get { return _serializerService; }
        }

        /// <summary>
        /// Allocate the <see cref="IXmlSerializerServices"/> instance.
        /// </summary>
        /// <param name="configUnion">Configuration union.</param>
        protected void AllocateSerializerService(ISiiConfig configUnion) {
            // Builds the first container and fills _unitySerializer before the check below reads
            // it; both containers are created anew on every call, so calling this again discards
            // the previous registrations.
            this.AllocateSerializer(configUnion);

            // Proceeds only when the first container reports itself initialized after
            // InitContainer; otherwise the method throws below and _serializerService is left
            // unchanged.
            if (this._unitySerializer != null && this._unitySerializer.IsInitialized) {
                // This second container holds only the service; unlike the serializer container,
                // it is created with Interceptions and Trace set to true, so the service resolved
                // from it is built under those settings.
                this._unitySerializerServices = new UnityLocator(configUnion) { Interceptions = true, Trace = true };
                // InitContainer is called with the same plugin manager as the serializer
                // container, before anything is registered on this container.
                this._unitySerializerServices.InitContainer(_pluginManager);

                // Resolves every serializer from the first container, so each InstanceOf here
                // relies on a matching registration in AllocateSerializer; adding a serializer
                // means adding it in both methods. This base list has 38 entries: six per group
                // for most groups, and four for CobrosEmitidas and PagosRecibidas, which have no
                // Baja variants.
                var serializer = new List<IXmlSerializer> {
                        this._unitySerializer.InstanceOf<IAltaFacturasEmitidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IBajaFacturasEmitidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaFacturasEmitidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaRespuestaFacturasEmitidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IBajaRespuestaFacturasEmitidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaRespuestaFacturasEmitidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaFacturasRecibidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IBajaFacturasRecibidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaFacturasRecibidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaRespuestaFacturasRecibidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IBajaRespuestaFacturasRecibidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaRespuestaFacturasRecibidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaCobrosEmitidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaCobrosEmitidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaRespuestaCobrosEmitidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaRespuestaCobrosEmitidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaPagosRecibidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaPagosRecibidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaRespuestaPagosRecibidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaRespuestaPagosRecibidasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaCobrosMetalicosXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IBajaCobrosMetalicosXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaCobrosMetalicosXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaRespuestaCobrosMetalicosXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IBajaRespuestaCobrosMetalicosXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaRespuestaCobrosMetalicosXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaBienesInversionXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IBajaBienesInversionXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaBienesInversionXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaRespuestaBienesInversionXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IBajaRespuestaBienesInversionXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaRespuestaBienesInversionXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaAgenciasViajesXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IBajaAgenciasViajesXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaAgenciasViajesXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaRespuestaAgenciasViajesXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IBajaRespuestaAgenciasViajesXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaRespuestaAgenciasViajesXmlSerializer>()
                };

                // Uses the same gate as AllocateSerializer, so the InmueblesAdicionales group is
                // added at Item11 and at any later version value.
                if (_pluginManager.VersionLocatorSii >= VersionSiiLocatorType.Item11) {
                    // Appends four InmueblesAdicionales serializers (Alta, Consulta and their
                    // Respuesta forms) after the base list.
                    serializer.AddRange(
                        new List<IXmlSerializer> {
                        this._unitySerializer.InstanceOf<IAltaInmueblesAdicionalesXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaInmueblesAdicionalesXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaRespuestaInmueblesAdicionalesXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaRespuestaInmueblesAdicionalesXmlSerializer>()
                    });
                }

                // Uses <= rather than <, so at exactly Item11 both optional blocks are present,
                // giving 38 + 4 + 12 = 54 serializers; above Item11 the list holds 42, and below
                // it 50.
                if (_pluginManager.VersionLocatorSii <= VersionSiiLocatorType.Item11) {
                    // The twelve entries appended here form two six-member groups,
                    // Intracomunitarias and OperacionesSeguros, each with Alta, Baja and Consulta
                    // plus their Respuesta forms.
                    serializer.AddRange(
                        new List<IXmlSerializer> {
                        this._unitySerializer.InstanceOf<IAltaIntracomunitariasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IBajaIntracomunitariasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaIntracomunitariasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaRespuestaIntracomunitariasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IBajaRespuestaIntracomunitariasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaRespuestaIntracomunitariasXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaOperacionesSegurosXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IBajaOperacionesSegurosXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaOperacionesSegurosXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IAltaRespuestaOperacionesSegurosXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IBajaRespuestaOperacionesSegurosXmlSerializer>(),
                        this._unitySerializer.InstanceOf<IConsultaRespuestaOperacionesSegurosXmlSerializer>()
                    });
                }

                // Registers XmlSerializerServices as the implementation of IXmlSerializerServices,
                // handing it the default serializer separately from the array of specific
                // serializers built above.
                this._unitySerializerServices.RegisterSerializerService<IXmlSerializerServices, XmlSerializerServices, IXmlSerializer>(
                    this._unitySerializer.InstanceOf<IDefaultXmlSerializer>(),
                    serializer.ToArray());

                // The service is resolved from the second container and wrapped; the field is set
                // only here, as the last step, so Serializer never returns a service whose
                // construction stopped partway.
                this._serializerService = new SerializerServicesProxy(_unitySerializerServices.InstanceOf<IXmlSerializerServices>());
            }
            else {
                // Reached when the serializer container did not report initialization; the plain
                // Exception carries only its message and no inner cause.
                throw new Exception("Serializadores no inicializados.");
            }
        }

        /// <summary>
        /// Allocate the <see cref="IXmlSerializerServices"/> instance.
        /// </summary>
        /// <param name="configUnion">configuration Union.</param>
        private void AllocateSerializer(ISiiConfig configUnion) {
            // The serializer container is created with Interceptions off; it only supplies the
            // serializer instances that the service container later receives.
            this._unitySerializer = new UnityLocator(configUnion) { Interceptions = false };
            // The container must be initialized with the plugin manager before any
            // RegisterSerializer call below, and its IsInitialized state is what
            // AllocateSerializerService checks afterwards.
            this._unitySerializer.InitContainer(_pluginManager);

            // The default serializer uses the two-type overload, which names DefaultXmlSerializer
            // explicitly and passes a true flag; it is resolved later and passed apart from the
            // specific serializers.
            this._unitySerializer.RegisterSerializer<IDefaultXmlSerializer, DefaultXmlSerializer>(true);
            // Every specific serializer below is registered by interface, with a name string equal
            // to the interface name minus its leading I; all the shown registrations follow this
            // pattern.
            this._unitySerializer.RegisterSerializer<IAltaFacturasEmitidasXmlSerializer>("AltaFacturasEmitidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IBajaFacturasEmitidasXmlSerializer>("BajaFacturasEmitidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IConsultaFacturasEmitidasXmlSerializer>("ConsultaFacturasEmitidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IAltaRespuestaFacturasEmitidasXmlSerializer>("AltaRespuestaFacturasEmitidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IBajaRespuestaFacturasEmitidasXmlSerializer>("BajaRespuestaFacturasEmitidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IConsultaRespuestaFacturasEmitidasXmlSerializer>("ConsultaRespuestaFacturasEmitidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IAltaFacturasRecibidasXmlSerializer>("AltaFacturasRecibidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IBajaFacturasRecibidasXmlSerializer>("BajaFacturasRecibidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IConsultaFacturasRecibidasXmlSerializer>("ConsultaFacturasRecibidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IAltaRespuestaFacturasRecibidasXmlSerializer>("AltaRespuestaFacturasRecibidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IBajaRespuestaFacturasRecibidasXmlSerializer>("BajaRespuestaFacturasRecibidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IConsultaRespuestaFacturasRecibidasXmlSerializer>("ConsultaRespuestaFacturasRecibidasXmlSerializer");
            // The CobrosEmitidas group, and the PagosRecibidas group after it, register only Alta
            // and Consulta variants with their Respuesta counterparts, four entries each.
            this._unitySerializer.RegisterSerializer<IAltaCobrosEmitidasXmlSerializer>("AltaCobrosEmitidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IConsultaCobrosEmitidasXmlSerializer>("ConsultaCobrosEmitidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IAltaRespuestaCobrosEmitidasXmlSerializer>("AltaRespuestaCobrosEmitidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IConsultaRespuestaCobrosEmitidasXmlSerializer>("ConsultaRespuestaCobrosEmitidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IAltaPagosRecibidasXmlSerializer>("AltaPagosRecibidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IConsultaPagosRecibidasXmlSerializer>("ConsultaPagosRecibidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IAltaRespuestaPagosRecibidasXmlSerializer>("AltaRespuestaPagosRecibidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IConsultaRespuestaPagosRecibidasXmlSerializer>("ConsultaRespuestaPagosRecibidasXmlSerializer");
            this._unitySerializer.RegisterSerializer<IAltaCobrosMetalicosXmlSerializer>("AltaCobrosMetalicosXmlSerializer");
            this._unitySerializer.RegisterSerializer<IBajaCobrosMetalicosXmlSerializer>("BajaCobrosMetalicosXmlSerializer");
            this._unitySerializer.RegisterSerializer<IConsultaCobrosMetalicosXmlSerializer>("ConsultaCobrosMetalicosXmlSerializer");
            this._unitySerializer.RegisterSerializer<IAltaRespuestaCobrosMetalicosXmlSerializer>("AltaRespuestaCobrosMetalicosXmlSerializer");
            this._unitySerializer.RegisterSerializer<IBajaRespuestaCobrosMetalicosXmlSerializer>("BajaRespuestaCobrosMetalicosXmlSerializer");
            this._unitySerializer.RegisterSerializer<IConsultaRespuestaCobrosMetalicosXmlSerializer>("ConsultaRespuestaCobrosMetalicosXmlSerializer");
            this._unitySerializer.RegisterSerializer<IAltaBienesInversionXmlSerializer>("AltaBienesInversionXmlSerializer");
            this._unitySerializer.RegisterSerializer<IBajaBienesInversionXmlSerializer>("BajaBienesInversionXmlSerializer");
            this._unitySerializer.RegisterSerializer<IConsultaBienesInversionXmlSerializer>("ConsultaBienesInversionXmlSerializer");
            this._unitySerializer.RegisterSerializer<IAltaRespuestaBienesInversionXmlSerializer>("AltaRespuestaBienesInversionXmlSerializer");
            this._unitySerializer.RegisterSerializer<IBajaRespuestaBienesInversionXmlSerializer>("BajaRespuestaBienesInversionXmlSerializer");
            this._unitySerializer.RegisterSerializer<IConsultaRespuestaBienesInversionXmlSerializer>("ConsultaRespuestaBienesInversionXmlSerializer");
            this._unitySerializer.RegisterSerializer<IAltaAgenciasViajesXmlSerializer>("AltaAgenciasViajesXmlSerializer");
            this._unitySerializer.RegisterSerializer<IBajaAgenciasViajesXmlSerializer>("BajaAgenciasViajesXmlSerializer");
            this._unitySerializer.RegisterSerializer<IConsultaAgenciasViajesXmlSerializer>("ConsultaAgenciasViajesXmlSerializer");
            this._unitySerializer.RegisterSerializer<IAltaRespuestaAgenciasViajesXmlSerializer>("AltaRespuestaAgenciasViajesXmlSerializer");
            this._unitySerializer.RegisterSerializer<IBajaRespuestaAgenciasViajesXmlSerializer>("BajaRespuestaAgenciasViajesXmlSerializer");
            this._unitySerializer.RegisterSerializer<IConsultaRespuestaAgenciasViajesXmlSerializer>("ConsultaRespuestaAgenciasViajesXmlSerializer");

            // This gate must match the one in AllocateSerializerService. A group registered here
            // but not resolved there is left out of the service, and a group resolved there but
            // not registered here makes InstanceOf ask for an unregistered type.
            if (_pluginManager.VersionLocatorSii >= VersionSiiLocatorType.Item11) {
                this._unitySerializer.RegisterSerializer<IAltaInmueblesAdicionalesXmlSerializer>("AltaInmueblesAdicionalesXmlSerializer");
                this._unitySerializer.RegisterSerializer<IConsultaInmueblesAdicionalesXmlSerializer>("ConsultaInmueblesAdicionalesXmlSerializer");
                this._unitySerializer.RegisterSerializer<IAltaRespuestaInmueblesAdicionalesXmlSerializer>("AltaRespuestaInmueblesAdicionalesXmlSerializer");
                this._unitySerializer.RegisterSerializer<IConsultaRespuestaInmueblesAdicionalesXmlSerializer>("ConsultaRespuestaInmueblesAdicionalesXmlSerializer");
            }

            // Intracomunitarias and OperacionesSeguros are registered at Item11 and earlier
            // version values; because both gates include Item11, an Item11 plugin registers all
            // three optional groups.
            if (_pluginManager.VersionLocatorSii <= VersionSiiLocatorType.Item11) {
                this._unitySerializer.RegisterSerializer<IAltaIntracomunitariasXmlSerializer>("AltaIntracomunitariasXmlSerializer");
                this._unitySerializer.RegisterSerializer<IBajaIntracomunitariasXmlSerializer>("BajaIntracomunitariasXmlSerializer");
                this._unitySerializer.RegisterSerializer<IConsultaIntracomunitariasXmlSerializer>("ConsultaIntracomunitariasXmlSerializer");
                this._unitySerializer.RegisterSerializer<IAltaRespuestaIntracomunitariasXmlSerializer>("AltaRespuestaIntracomunitariasXmlSerializer");
                this._unitySerializer.RegisterSerializer<IBajaRespuestaIntracomunitariasXmlSerializer>("BajaRespuestaIntracomunitariasXmlSerializer");
                this._unitySerializer.RegisterSerializer<IConsultaRespuestaIntracomunitariasXmlSerializer>("ConsultaRespuestaIntracomunitariasXmlSerializer");
                // OperacionesSeguros falls under the same gate as Intracomunitarias, so the two
                // groups are always present or absent together.
                this._unitySerializer.RegisterSerializer<IAltaOperacionesSegurosXmlSerializer>("AltaOperacionesSegurosXmlSerializer");
                this._unitySerializer.RegisterSerializer<IBajaOperacionesSegurosXmlSerializer>("BajaOperacionesSegurosXmlSerializer");
                this._unitySerializer.RegisterSerializer<IConsultaOperacionesSegurosXmlSerializer>("ConsultaOperacionesSegurosXmlSerializer");
                this._unitySerializer.RegisterSerializer<IAltaRespuestaOperacionesSegurosXmlSerializer>("AltaRespuestaOperacionesSegurosXmlSerializer");
                this._unitySerializer.RegisterSerializer<IBajaRespuestaOperacionesSegurosXmlSerializer>("BajaRespuestaOperacionesSegurosXmlSerializer");
                this._unitySerializer.RegisterSerializer<IConsultaRespuestaOperacionesSegurosXmlSerializer>("ConsultaRespuestaOperacionesSegurosXmlSerializer");
            }

        }

    }
}
