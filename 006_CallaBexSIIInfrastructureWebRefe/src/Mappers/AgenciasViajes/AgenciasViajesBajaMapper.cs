using System.Linq;
using System;
using EntityBaja =CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Infrastructure.WebReferences.Bizkaia.eus.bizkaia.www.optrascendtribu;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;

namespace CallaBex.SII.Infrastructure.WebReferences.Bizkaia.Mappers.AgenciasViajes
{
    public class AgenciasViajesBajaMapper : MapperBase<EntityBaja.IBajaAgenciasViajes, BajaLRAgenciasViajes>
    {
        public AgenciasViajesBajaMapper(ISiiConfig config) : base(config)
        {
        }

        public override BajaLRAgenciasViajes MapDomainToInfra(EntityBaja.IBajaAgenciasViajes agencias)
        {
            var result = new BajaLRAgenciasViajes();
            // Parts not marked as instantiated stay null in the request and are left out of it.
            if (agencias.CabeceraInstantiated)
            {
                result.Cabecera = new CabeceraSiiBaja();
                // A configured version code overrides the one carried by the batch; otherwise the
                // enum is converted by name, so both enums must share member names or Enum.Parse
                // throws.
                if (!String.IsNullOrEmpty(_iDVersionSii))
                    result.Cabecera.IDVersionSii = base.GetCode<VersionSiiType>(_iDVersionSii);
                else
                    result.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), agencias.Cabecera.IDVersionSii.ToString());
                if (agencias.Cabecera.TitularInstantiated)
                {
                    result.Cabecera.Titular = new PersonaFisicaJuridicaESType
                    {
                        NIF = agencias.Cabecera.Titular.NIF, 
                        NIFRepresentante = agencias.Cabecera.Titular.NIFRepresentante, 
                        NombreRazon = agencias.Cabecera.Titular.NombreRazon
                    };
                }
            }
            if (agencias.RegistroBajaInstantiated)
            {
                // The array is sized from Count before the loop, and i fills it in order, so every
                // slot is filled only if the enumeration yields exactly Count items.
                result.RegistroLRBajaAgenciasViajes = new LRBajaAgenciasViajesType[agencias.RegistroBaja.Count];
                var i = 0;
                foreach (var agencia in agencias.RegistroBaja.ToList())
                {
                    var mAgencia = new LRBajaAgenciasViajesType();
                    if (agencia.ContraparteInstantiated)
                    {
                        mAgencia.Contraparte = new PersonaFisicaJuridicaType
                        {
                            NIFRepresentante = agencia.Contraparte.NIFRepresentante,
                            NombreRazon = agencia.Contraparte.NombreRazon
                        };
                        // The flags are recomputed from the data rather than trusted: an ID
                        // decides IDOtro, otherwise a non-null NIF decides NIF. A null IDOtro
                        // counts as having no ID.
                        agencia.Contraparte.IDOtroInstantiated = (agencia.Contraparte.IDOtro != null && agencia.Contraparte.IDOtro.ID != null);
                        agencia.Contraparte.NIFInstantiated = (agencia.Contraparte.NIF != null);
                        // IDOtro wins over NIF; the web service type holds one identifier in the
                        // single Item slot, so only one of them can be sent.
                        if (agencia.Contraparte.IDOtroInstantiated)
                        {
                            mAgencia.Contraparte.Item = new IDOtroType();
                            ((IDOtroType)mAgencia.Contraparte.Item).CodigoPaisSpecified = agencia.Contraparte.IDOtro.CodigoPaisSpecified;
                            if (agencia.Contraparte.IDOtro.CodigoPaisSpecified)
                            {                                            
                                ((IDOtroType)mAgencia.Contraparte.Item).CodigoPais = agencia.Contraparte.IDOtro.CodigoPais;
                            }
                            ((IDOtroType)mAgencia.Contraparte.Item).ID = agencia.Contraparte.IDOtro.ID;
                            ((IDOtroType)mAgencia.Contraparte.Item).IDType = agencia.Contraparte.IDOtro.IDType;
                        }
                        else if (agencia.Contraparte.NIFInstantiated)
                        {
                            mAgencia.Contraparte.Item = agencia.Contraparte.NIF;
                        }
                    }

                    if (agencia.PeriodoImpositivoInstantiated)
                    {
                        mAgencia.PeriodoImpositivo = new RegistroSiiPeriodoImpositivo
                                                          {
                                                              Ejercicio = agencia.PeriodoImpositivo.Ejercicio, 
                                                              Periodo = agencia.PeriodoImpositivo.Periodo
                                                          };

                    }
                    result.RegistroLRBajaAgenciasViajes[i++] = mAgencia;
                }
            }
            return result;
        }

        public override EntityBaja.IBajaAgenciasViajes MapInfraToDomain(BajaLRAgenciasViajes agencias)
        {
            EntityBaja.IBajaAgenciasViajes result = new Domain.Entities.OperacionTributaria.AgenciasViaje.Baja.BajaAgenciasViajes();
            // Each Instantiated flag mirrors whether the incoming element was present, so a later
            // outbound mapping reproduces the same shape.
            result.CabeceraInstantiated = (agencias.Cabecera != null);
            if (result.CabeceraInstantiated)
            {
                result.Cabecera = new Domain.Entities.Suministro.CabeceraSii();
                // Same precedence as the outbound direction: a configured version wins over the
                // one received from the service.
                if (!String.IsNullOrEmpty(_iDVersionSii))
                    result.Cabecera.IDVersionSii = base.GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    result.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), agencias.Cabecera.IDVersionSii.ToString());
                result.Cabecera.TitularInstantiated = (agencias.Cabecera.Titular != null);
                if (result.Cabecera.TitularInstantiated)
                {
                    // The header holder is always treated as a Spanish NIF; the header type has no
                    // foreign ID choice.
                    result.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                                                  {
                                                      IDOtroInstantiated = false,
                                                      NIFInstantiated = true,
                                                      NIF = agencias.Cabecera.Titular.NIF,
                                                      NombreRazon = agencias.Cabecera.Titular.NombreRazon,
                                                      NIFRepresentante = agencias.Cabecera.Titular.NIFRepresentante
                                                  };
                }
            }
            result.RegistroBajaInstantiated = (agencias.RegistroLRBajaAgenciasViajes != null);
            if (result.RegistroBajaInstantiated)
            {
                // The deregistration list reuses the registration (Alta) list and item types.
                result.RegistroBaja = new Domain.Entities.OperacionTributaria.AgenciasViaje.Alta.AgenciasViajeList();
                foreach (var agencia in agencias.RegistroLRBajaAgenciasViajes)
                {
                    var mAgencia = new Domain.Entities.OperacionTributaria.AgenciasViaje.Alta.AgenciasViaje();
                    mAgencia.ContraparteInstantiated = (agencia.Contraparte != null);
                    if (mAgencia.ContraparteInstantiated)
                    {
                        mAgencia.Contraparte = new Domain.Entities.PersonaFisicaJuridica
                                                   {
                                                       NombreRazon = agencia.Contraparte.NombreRazon,
                                                       NIFRepresentante = agencia.Contraparte.NIFRepresentante
                                                   };
                        // The kind of identifier is told apart only by the runtime type of Item:
                        // an IDOtroType means a foreign ID, a string means a NIF. Any other value
                        // leaves both flags false and no identifier is copied.
                        mAgencia.Contraparte.IDOtroInstantiated = (agencia.Contraparte.Item is IDOtroType);
                        mAgencia.Contraparte.NIFInstantiated = (agencia.Contraparte.Item is string);
                        if (mAgencia.Contraparte.IDOtroInstantiated)
                        {
                            // Item is set first so that the IDOtro accessor used on the next line
                            // has an object to return.
                            mAgencia.Contraparte.Item = new Domain.Entities.Factura.IDOtro();
                            mAgencia.Contraparte.IDOtro.CodigoPaisSpecified = ((IDOtroType)agencia.Contraparte.Item).CodigoPaisSpecified;
                            if (mAgencia.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((Domain.Entities.Factura.IDOtro)mAgencia.Contraparte.Item).CodigoPais = ((IDOtroType)agencia.Contraparte.Item).CodigoPais;
                            }
                            ((Domain.Entities.Factura.IDOtro)mAgencia.Contraparte.Item).ID = ((IDOtroType)agencia.Contraparte.Item).ID;
                            ((Domain.Entities.Factura.IDOtro)mAgencia.Contraparte.Item).IDType = ((IDOtroType)agencia.Contraparte.Item).IDType;
                        }
                        else if (mAgencia.Contraparte.NIFInstantiated)
                        {
                            // For a NIF the same string is kept in both Item and NIF so that
                            // either accessor gives the value.
                            mAgencia.Contraparte.Item = agencia.Contraparte.Item;
                            mAgencia.Contraparte.NIF = (string)agencia.Contraparte.Item;
                        }
                    }
                    mAgencia.PeriodoImpositivoInstantiated = (agencia.PeriodoImpositivo != null);
                    if (mAgencia.PeriodoImpositivoInstantiated)
                    {
                        mAgencia.PeriodoImpositivo = new Domain.Entities.Factura.PeriodoImpositivo
                                                         {
                                                             Ejercicio = agencia.PeriodoImpositivo.Ejercicio,
                                                             Periodo = agencia.PeriodoImpositivo.Periodo
                                                         };
                    }
                    // Records keep the order of the service array; an empty array gives an empty
                    // list, while a missing array leaves RegistroBaja unset.
                    result.RegistroBaja.Add(mAgencia);
                }
            }
            return result;
        }
    }
}
