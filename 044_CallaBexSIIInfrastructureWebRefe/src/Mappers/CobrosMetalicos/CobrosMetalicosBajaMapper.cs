using System;
using System.Linq;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Interfaces.Entities.Suministro;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Baja;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities;

namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.CobrosMetalicos
{
    /// <summary>
    /// Maps a cancellation of cash-collection records both ways, between the domain model and the
    /// web-service request. Each "Instantiated" flag marks whether its part is present, and a part
    /// whose flag is false is left null on the output side.
    /// </summary>
    public class CobrosMetalicosBajaMapper : MapperBase<IBajaCobrosMetalicos, BajaLRCobrosMetalico>
    {
        public CobrosMetalicosBajaMapper(ISiiConfig config) : base(config) { }

        public override BajaLRCobrosMetalico MapDomainToInfra(IBajaCobrosMetalicos cobros)
        {
            var infra = new BajaLRCobrosMetalico();
            //Mapeos para la cabecera
            if (cobros.CabeceraInstantiated)
            {
                 infra.Cabecera = new CabeceraSiiBaja();
                 // A configured schema version overrides the one carried by the record. Otherwise
                 // the version is converted between the two enum types by member name, so both
                 // enums must declare the same names or Enum.Parse throws.
                 if (!String.IsNullOrEmpty(_iDVersionSii))
                     infra.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                 else
                     infra.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), cobros.Cabecera.IDVersionSii.ToString());
                if (cobros.Cabecera.TitularInstantiated)
                {
                    infra.Cabecera.Titular = new PersonaFisicaJuridicaESType
                    {
                        NIF = cobros.Cabecera.Titular.NIF,
                        NIFRepresentante = cobros.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = cobros.Cabecera.Titular.NombreRazon
                    };
                }
            }
            if (cobros.RegistroBajaInstantiated)
            {
                // The array is sized from Count, and each record fills the next slot. Records are
                // always added, even empty ones, so no slot is left null.
                infra.RegistroLRBajaCobrosMetalico = new LRBajaCobrosMetalicoType[cobros.RegistroBaja.Count];
                int registroIndex = 0;
                // ToList takes a snapshot of the records, so the loop does not enumerate the
                // collection directly while it writes back onto each record's Contraparte.
                foreach (var registro in cobros.RegistroBaja.ToList())
                {
            	        var infraRegistroAlta = new LRBajaCobrosMetalicoType();
            		        if (registro.ContraparteInstantiated)
            		        {
            			        infraRegistroAlta.Contraparte = new PersonaFisicaJuridicaType
            	                {
            	                    NIFRepresentante = registro.Contraparte.NIFRepresentante,
            	                    NombreRazon = registro.Contraparte.NombreRazon
            	                };
            	                // The Instantiated flags are recomputed from the values here and
            	                // written back onto the source record, so whatever flags the
            	                // caller set are overwritten. A null IDOtro counts as absent, so
            	                // only a NIF may be present.
            	                registro.Contraparte.IDOtroInstantiated = (registro.Contraparte.IDOtro != null && registro.Contraparte.IDOtro.ID != null);
            	                registro.Contraparte.NIFInstantiated = (registro.Contraparte.NIF != null);
            	                // The counterparty identifier is a choice: a foreign ID takes
            	                // precedence over a NIF, and only one of them is written to Item.
            	                // With neither one, Item stays null.
            	                if (registro.Contraparte.IDOtroInstantiated)
            	                {

                                    infraRegistroAlta.Contraparte.Item = new IDOtroType();
                                    ((IDOtroType)infraRegistroAlta.Contraparte.Item).CodigoPaisSpecified = registro.Contraparte.IDOtro.CodigoPaisSpecified;
                                    if (registro.Contraparte.IDOtro.CodigoPaisSpecified)
                                    {
                                        ((IDOtroType)infraRegistroAlta.Contraparte.Item).CodigoPais = registro.Contraparte.IDOtro.CodigoPais;
                                    }
                                    ((IDOtroType)infraRegistroAlta.Contraparte.Item).ID = registro.Contraparte.IDOtro.ID;
            		                ((IDOtroType)infraRegistroAlta.Contraparte.Item).IDType = registro.Contraparte.IDOtro.IDType;
            	                }
                                else if (registro.Contraparte.NIFInstantiated)
            		            {
                                    infraRegistroAlta.Contraparte.Item = registro.Contraparte.NIF;
                                }
        		        }
        		        // If the period is absent, PeriodoImpositivo stays null and that record
        		        // is sent without a period.
        		        if (registro.PeriodoImpositivoInstantiated)
        		        {
        			        infraRegistroAlta.PeriodoImpositivo = new RegistroSiiPeriodoImpositivo
        	                {
        				        Ejercicio = registro.PeriodoImpositivo.Ejercicio,
        				        Periodo = registro.PeriodoImpositivo.Periodo
        			        };
        		        }
        	            infra.RegistroLRBajaCobrosMetalico[registroIndex++] = infraRegistroAlta;
                }
            }
            return infra;
        }

        public override IBajaCobrosMetalicos MapInfraToDomain(BajaLRCobrosMetalico cobros)
        {
            IBajaCobrosMetalicos domain = new BajaCobrosMetalicos();
            domain.CabeceraInstantiated = cobros.Cabecera != null;
            if (domain.CabeceraInstantiated)
            {
                domain.Cabecera = new CallaBex.SII.Domain.Entities.Suministro.CabeceraSii();
                // This mirrors the header rule in MapDomainToInfra: the configured version wins,
                // and otherwise the conversion is by enum member name.
                if (!String.IsNullOrEmpty(_iDVersionSii))
                    domain.Cabecera.IDVersionSii = GetCode<CallaBex.SII.Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    domain.Cabecera.IDVersionSii = (CallaBex.SII.Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(CallaBex.SII.Interfaces.Enum.VersionSiiType), cobros.Cabecera.IDVersionSii.ToString());
                domain.Cabecera.TitularInstantiated = cobros.Cabecera.Titular != null;
                if (domain.Cabecera.TitularInstantiated)
                {
                    // The web type for the taxpayer has only a NIF, never a foreign ID, so the
                    // flags are set to match that fixed shape.
                    domain.Cabecera.Titular = new PersonaFisicaJuridica()
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = cobros.Cabecera.Titular.NIF,
                        NombreRazon = cobros.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = cobros.Cabecera.Titular.NIFRepresentante
                    };
                }
            }
            // A null array maps to the not-instantiated state. An empty array gives an
            // instantiated but empty list, so the two cases stay distinct.
            domain.RegistroBajaInstantiated = cobros.RegistroLRBajaCobrosMetalico != null;
            if (domain.RegistroBajaInstantiated)
            {
                domain.RegistroBaja = new CobrosMetalicoList();
                foreach (var registroAlta in cobros.RegistroLRBajaCobrosMetalico)
                {
                    var domainRegistroType = new CobroMetalico();
                    	domainRegistroType.ContraparteInstantiated = registroAlta.Contraparte != null;
                    	if (domainRegistroType.ContraparteInstantiated)
                    	{
                    		domainRegistroType.Contraparte = new PersonaFisicaJuridica()
                            {
                                NombreRazon = registroAlta.Contraparte.NombreRazon,
                                NIFRepresentante = registroAlta.Contraparte.NIFRepresentante
                            };
                            // The runtime type of Item picks the branch. A foreign ID arrives as
                            // IDOtroType and a NIF as a plain string, so these two flags are never
                            // both true.
                            domainRegistroType.Contraparte.IDOtroInstantiated = registroAlta.Contraparte.Item is IDOtroType;
                            domainRegistroType.Contraparte.NIFInstantiated = registroAlta.Contraparte.Item is string;
                            if (domainRegistroType.Contraparte.IDOtroInstantiated)
                    		{

                    			domainRegistroType.Contraparte.Item = new IDOtro();
                    			domainRegistroType.Contraparte.IDOtro.CodigoPaisSpecified = ((IDOtroType)registroAlta.Contraparte.Item).CodigoPaisSpecified;
                                if (domainRegistroType.Contraparte.IDOtro.CodigoPaisSpecified)
                    			{
                                    ((IDOtro)domainRegistroType.Contraparte.Item).CodigoPais = ((IDOtroType)registroAlta.Contraparte.Item).CodigoPais;
                    			}
                                ((IDOtro)domainRegistroType.Contraparte.Item).ID = ((IDOtroType)registroAlta.Contraparte.Item).ID;
                                ((IDOtro)domainRegistroType.Contraparte.Item).IDType = ((IDOtroType)registroAlta.Contraparte.Item).IDType;
                    		}
                            else if (domainRegistroType.Contraparte.NIFInstantiated)
                            {
                                // For a NIF, the same string goes into both Item and NIF, so the
                                // domain object shows the identifier through either member.
                                domainRegistroType.Contraparte.Item = registroAlta.Contraparte.Item;
                                domainRegistroType.Contraparte.NIF = (string)registroAlta.Contraparte.Item;
                            }
                    	}
        		        domainRegistroType.PeriodoImpositivoInstantiated = registroAlta.PeriodoImpositivo != null;
        		        if (domainRegistroType.PeriodoImpositivoInstantiated)
        		        {
        			        domainRegistroType.PeriodoImpositivo = new PeriodoImpositivo()
        	                {
        				        Ejercicio = registroAlta.PeriodoImpositivo.Ejercicio,
        				        Periodo = registroAlta.PeriodoImpositivo.Periodo
        			        };
        		        }
                    domain.RegistroBaja.Add(domainRegistroType);
                }
            }
            return domain;
        }
    }
}
