/*
 * Converts a batch of insurance-operation cancellations between the domain interfaces and the
 * Gipuzkoa web-service proxy types, in both directions. The domain side marks which parts are
 * present with "Instantiated" flags. Going out, those flags decide which proxy sections get built.
 * Coming in, they are set from null checks on the proxy object. In both directions the header
 * version comes from the inherited _iDVersionSii setting when it is non-empty, and otherwise from
 * the source's own version, matched by enum name. A counterparty's identity sits in an untyped
 * Item slot that holds either an IDOtroType or a plain NIF string.
 */
using System.Linq;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.OperacionesSeguros
{
    /// <summary>
    /// The mapper holds no state of its own; the ISiiConfig goes to the base class, which supplies
    /// _iDVersionSii and GetCode to both mapping methods.
    /// </summary>
    public class OperacionesSegurosBajaMapper : MapperBase<IBajaOperacionesSeguros, BajaLROperacionesSeguros>
    {
        public OperacionesSegurosBajaMapper(ISiiConfig config) : base(config)
        {
        }

        /// <summary>
        /// Builds the outgoing request from the domain batch passed as agencias. Any section whose
        /// flag is false stays null in the result rather than being sent empty.
        /// </summary>
        public override BajaLROperacionesSeguros MapDomainToInfra(IBajaOperacionesSeguros agencias)
        {
            var result = new BajaLROperacionesSeguros();
            if (agencias.CabeceraInstantiated)
            {
                result.Cabecera = new CabeceraSiiBaja();

                // A configured version wins over the one in the input. When none is configured,
                // the domain enum value's name is parsed into the proxy enum, so both enums must
                // share member names or Enum.Parse throws ArgumentException.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    result.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    result.Cabecera.IDVersionSii =
                        (VersionSiiType)
                            System.Enum.Parse(typeof(VersionSiiType), agencias.Cabecera.IDVersionSii.ToString());

                // With TitularInstantiated false, Cabecera is still sent but its Titular stays
                // null.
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
                // The array is sized from Count before the loop, and j then fills the slots in
                // enumeration order.
                result.RegistroLRBajaOperacionesSeguros =
                    new LRBajaRegistroLROperacionesSegurosType[agencias.RegistroBaja.Count];
                var j = 0;
                // ToList enumerates RegistroBaja once into a separate list, and the loop walks
                // that list.
                foreach (var item in agencias.RegistroBaja.ToList())
                {
                    var r = new LRBajaRegistroLROperacionesSegurosType
                                {
                                    ClaveOperacion = item.ClaveOperacion
                                };

                    if (item.ContraparteInstantiated)
                    {
                        r.Contraparte = new PersonaFisicaJuridicaType
                                            {
                                                NIFRepresentante = item.Contraparte.NIFRepresentante,
                                                NombreRazon = item.Contraparte.NombreRazon
                                            };

                        // These two flags on the domain input are overwritten from the data
                        // itself, so the caller's original flag values are ignored and the input
                        // object is changed by mapping. A null IDOtro counts as absent.
                        item.Contraparte.IDOtroInstantiated = item.Contraparte.IDOtro != null && item.Contraparte.IDOtro.ID != null;
                        item.Contraparte.NIFInstantiated = item.Contraparte.NIF != null;
                        // IDOtro takes precedence over NIF. If both are set, only the IDOtro is
                        // sent. If neither is set, Contraparte.Item stays null and only the name
                        // and representative go out.
                        if (item.Contraparte.IDOtroInstantiated)
                        {
                            r.Contraparte.Item = new IDOtroType();
                            ((IDOtroType) r.Contraparte.Item).CodigoPaisSpecified =
                                item.Contraparte.IDOtro.CodigoPaisSpecified;
                            // CodigoPais is copied only when flagged. Otherwise the proxy field
                            // keeps its default and CodigoPaisSpecified is false.
                            if (item.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtroType) r.Contraparte.Item).CodigoPais = item.Contraparte.IDOtro.CodigoPais;
                            }
                            ((IDOtroType) r.Contraparte.Item).ID = item.Contraparte.IDOtro.ID;
                            ((IDOtroType) r.Contraparte.Item).IDType = item.Contraparte.IDOtro.IDType;
                        }
                        else if (item.Contraparte.NIFInstantiated)
                        {
                            r.Contraparte.Item = item.Contraparte.NIF;
                        }
                    }
                    // A record without a tax period goes out with PeriodoLiquidacion null.
                    if (item.PeriodoImpositivoInstantiated)
                    {
                        r.PeriodoLiquidacion = new RegistroSiiPeriodoLiquidacion
                                                   {
                                                       Ejercicio = item.PeriodoImpositivo.Ejercicio,
                                                       Periodo = item.PeriodoImpositivo.Periodo
                                                   };
                    }

                    // For example, the third item enumerated lands at index 2, so the array keeps
                    // the domain order.
                    result.RegistroLRBajaOperacionesSeguros[j++] = r;
                }
            }
            return result;
        }
        /// <summary>
        /// Rebuilds a domain batch from a proxy object. Each presence flag is derived from whether
        /// the matching proxy member is non-null, so any caller-set flag has no influence here.
        /// </summary>
        public override IBajaOperacionesSeguros MapInfraToDomain(BajaLROperacionesSeguros agencias)
        {
            IBajaOperacionesSeguros result = new Domain.Entities.OperacionTributaria.OperacionesSeguro.Baja.BajaOperacionesSeguros();

            result.CabeceraInstantiated = agencias.Cabecera != null;
            if (result.CabeceraInstantiated)
            {
                result.Cabecera = new Domain.Entities.Suministro.CabeceraSii();

                // This mirrors the outgoing choice: a configured version overrides the received
                // one, and otherwise the proxy enum name is parsed into the domain enum.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    result.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    result.Cabecera.IDVersionSii =
                        (Interfaces.Enum.VersionSiiType)
                            System.Enum.Parse(typeof(Interfaces.Enum.VersionSiiType),
                                              agencias.Cabecera.IDVersionSii.ToString());

                result.Cabecera.TitularInstantiated = agencias.Cabecera.Titular != null;
                if (result.Cabecera.TitularInstantiated)
                {
                    // The header holder is always treated as identified by NIF, since the proxy
                    // header type carries no IDOtro alternative.
                    result.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                                                  {
                                                      IDOtroInstantiated = false,
                                                      NIFInstantiated = true,
                                                      NIF = agencias.Cabecera.Titular.NIF,
                                                      NIFRepresentante = agencias.Cabecera.Titular.NIFRepresentante,
                                                      NombreRazon = agencias.Cabecera.Titular.NombreRazon
                                                  };
                }
            }

            result.RegistroBajaInstantiated = agencias.RegistroLRBajaOperacionesSeguros != null;
            if (result.RegistroBajaInstantiated)
            {
                // Cancellation records are rebuilt with the Alta list and item types.
                result.RegistroBaja =
                    new Domain.Entities.OperacionTributaria.OperacionesSeguro.Alta.OperacionesSeguroList();
                foreach (LRBajaRegistroLROperacionesSegurosType item in
                    agencias.RegistroLRBajaOperacionesSeguros)
                {
                    var abono = new Domain.Entities.OperacionTributaria.OperacionesSeguro.Alta.OperacionesSeguro
                                    {
                                        ClaveOperacion = item.ClaveOperacion,
                                        ContraparteInstantiated = item.Contraparte != null
                                    };


                    if (abono.ContraparteInstantiated)
                    {
                        abono.Contraparte =
                            new Domain.Entities.PersonaFisicaJuridica
                                {
                                    NombreRazon = item.Contraparte.NombreRazon,
                                    NIFRepresentante = item.Contraparte.NIFRepresentante
                                };

                        // The runtime type of Item selects the branch. An IDOtroType sets the
                        // IDOtro flag and a string sets the NIF flag. A null or any other type
                        // leaves both flags false and the domain Item unset.
                        abono.Contraparte.IDOtroInstantiated = item.Contraparte.Item is IDOtroType;
                        abono.Contraparte.NIFInstantiated = item.Contraparte.Item is string;
                        if (abono.Contraparte.IDOtroInstantiated)
                        {
                            // A fresh domain IDOtro is created and filled field by field, so the
                            // proxy object is never placed in the domain model.
                            abono.Contraparte.Item = new Domain.Entities.Factura.IDOtro
                                                         {
                                                             CodigoPaisSpecified =
                                                                 ((IDOtroType) item.Contraparte.Item).
                                                                     CodigoPaisSpecified
                                                         };
                            // CodigoPais is copied only when the received value was flagged as
                            // specified.
                            if (abono.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((Domain.Entities.Factura.IDOtro) abono.Contraparte.Item).CodigoPais =
                                    ((IDOtroType) item.Contraparte.Item).CodigoPais;
                            }
                            ((Domain.Entities.Factura.IDOtro) abono.Contraparte.Item).ID =
                                ((IDOtroType) item.Contraparte.Item).ID;
                            ((Domain.Entities.Factura.IDOtro) abono.Contraparte.Item).IDType =
                                ((IDOtroType) item.Contraparte.Item).IDType;
                        }
                        else if (abono.Contraparte.NIFInstantiated)
                        {
                            // The NIF string is stored both as Item and in the NIF property, so
                            // readers of either one see it.
                            abono.Contraparte.Item = item.Contraparte.Item;
                            abono.Contraparte.NIF = (string) item.Contraparte.Item;
                        }
                    }

                    // A missing PeriodoLiquidacion leaves PeriodoImpositivo unset with its flag
                    // false.
                    abono.PeriodoImpositivoInstantiated = item.PeriodoLiquidacion != null;
                    if (abono.PeriodoImpositivoInstantiated)
                    {
                        abono.PeriodoImpositivo = new Domain.Entities.Factura.PeriodoImpositivo
                                                      {
                                                          Ejercicio = item.PeriodoLiquidacion.Ejercicio,
                                                          Periodo = item.PeriodoLiquidacion.Periodo
                                                      };
                    }

                    // Records are appended in array order, which keeps the proxy sequence.
                    result.RegistroBaja.Add(abono);
                }
            }
            return result;
        }
    }
}
