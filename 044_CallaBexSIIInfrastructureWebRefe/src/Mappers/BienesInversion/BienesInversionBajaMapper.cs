using System;
using System.Linq;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.BienesInversion;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Suministro;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.BienesInversion;
using CallaBex.SII.Domain.Entities.BienesInversion.Alta;
using CallaBex.SII.Domain.Entities.BienesInversion.Baja;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.bienesinversion;

namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.BienesInversion
{
    /// <summary>
    /// Maps a removal ("baja") of capital-goods records between the domain model and the
    /// web-service types, in both directions.
    /// </summary>
    public class BienesInversionBajaMapper : MapperBase<IBajaBienesInversion, BajaLRBienesInversion>
    {
        public BienesInversionBajaMapper(ISiiConfig config) : base(config) { }

        public override BajaLRBienesInversion MapDomainToInfra(IBajaBienesInversion bajaBienesInversion)
        {
            var bajaLR = new BajaLRBienesInversion();
            if (bajaBienesInversion.CabeceraInstantiated)
            {
                bajaLR.Cabecera = new CabeceraSiiBaja();
                // A configured version overrides the one carried by the record. Otherwise the
                // domain enum is converted to the service enum by member name, so both enums must
                // keep matching names or Enum.Parse throws.
                if (!string.IsNullOrEmpty(_iDVersionSii)) bajaLR.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else bajaLR.Cabecera.IDVersionSii = (VersionSiiType)System.Enum.Parse(typeof(VersionSiiType), bajaBienesInversion.Cabecera.IDVersionSii.ToString());
                if (bajaBienesInversion.Cabecera.TitularInstantiated)
                {
                    bajaLR.Cabecera.Titular = new PersonaFisicaJuridicaESType
                                                  {
                                                      NIF = bajaBienesInversion.Cabecera.Titular.NIF,
                                                      NIFRepresentante = bajaBienesInversion.Cabecera.Titular.NIFRepresentante,
                                                      NombreRazon = bajaBienesInversion.Cabecera.Titular.NombreRazon
                                                  };
                }
            }
            if (bajaBienesInversion.RegistroBajaBienesInversionInstantiated)
            {
                // The array is sized from Count and filled by idx, so the list must not change
                // during the loop; each record lands at its original position.
                bajaLR.RegistroLRBajaBienesInversion = new LRBajaBienesInversionType[bajaBienesInversion.RegistroBajaBienesInversion.Count];
                int idx = 0;
                foreach (var bien in bajaBienesInversion.RegistroBajaBienesInversion.ToList())
                {
                    var bajaBien = new LRBajaBienesInversionType
                                             {
                                                 IdentificacionBien = bien.DetalleBienInversionInstantiated ? bien.DetalleBienInversion.IdentificacionBien : null,
                                                 RefExterna = bien.DetalleBienInversion.RefExterna
                                             };
                    if (bien.PeriodoImpositivoInstantiated)
                    {
                        bajaBien.PeriodoImpositivo = new RegistroSiiPeriodoImpositivo
                                                                  {
                                                                      Ejercicio = bien.PeriodoImpositivo.Ejercicio,
                                                                      Periodo = bien.PeriodoImpositivo.Periodo
                                                                  };
                    }
                    if (bien.IDFacturaInstantiated)
                    {
                        bajaBien.IDFactura = new IDFacturaComunitariaType
                                                                {
                                                                    NumSerieFacturaEmisor = bien.IDFactura.NumSerieFacturaEmisor,
                                                                    FechaExpedicionFacturaEmisor = bien.IDFactura.FechaExpedicionFacturaEmisor
                                                                };
                        if (bien.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            bajaBien.IDFactura.IDEmisorFactura = new IDFacturaComunitariaTypeIDEmisorFactura
                                                                     {
                                                                         NombreRazon = bien.IDFactura.IDEmisorFactura.NombreRazon
                                                                     };
                            // These two flags are rewritten on the source entity from the current
                            // values, so this method mutates its input. A missing IDOtro is
                            // treated as absent, so an issuer identified only by NIF is accepted.
                            bien.IDFactura.IDEmisorFactura.IDOtroInstantiated = bien.IDFactura.IDEmisorFactura.IDOtro != null && bien.IDFactura.IDEmisorFactura.IDOtro.ID != null;
                            bien.IDFactura.IDEmisorFactura.NIFInstantiated = bien.IDFactura.IDEmisorFactura.NIF != null;
                            // IDOtro takes precedence: when both an IDOtro ID and a NIF are
                            // present, only the IDOtro is sent and the NIF is dropped.
                            if (bien.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                bajaBien.IDFactura.IDEmisorFactura.Item = new IDOtroType();
                                ((IDOtroType)bajaBien.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = bien.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                                // CodigoPais is only copied when flagged as specified, so the
                                // serializer omits it rather than sending a default value.
                                if (bien.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtroType)bajaBien.IDFactura.IDEmisorFactura.Item).CodigoPais = bien.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;                                    
                                }
                                ((IDOtroType) bajaBien.IDFactura.IDEmisorFactura.Item).ID = bien.IDFactura.IDEmisorFactura.IDOtro.ID;
                                ((IDOtroType)bajaBien.IDFactura.IDEmisorFactura.Item).IDType = bien.IDFactura.IDEmisorFactura.IDOtro.IDType;
                            }
                            else if (bien.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                bajaBien.IDFactura.IDEmisorFactura.Item = bien.IDFactura.IDEmisorFactura.NIF;
                            }
                        }
                    }
                    bajaLR.RegistroLRBajaBienesInversion[idx++] = bajaBien;
                }
            }
            return bajaLR;
        }

        public override IBajaBienesInversion MapInfraToDomain(BajaLRBienesInversion bajaBienesInversion)
        {
            IBajaBienesInversion bajaBienesInversionDomain = new BajaBienesInversion();
            bajaBienesInversionDomain.CabeceraInstantiated = bajaBienesInversion.Cabecera != null;
            if (bajaBienesInversionDomain.CabeceraInstantiated)
            {
                bajaBienesInversionDomain.Cabecera = new Domain.Entities.Suministro.CabeceraSii();
                // Same precedence as the outbound direction: the configured version wins, and the
                // fallback conversion by name requires identical enum member names.
                if (!string.IsNullOrEmpty(_iDVersionSii)) bajaBienesInversionDomain.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else bajaBienesInversionDomain.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)System.Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), bajaBienesInversion.Cabecera.IDVersionSii.ToString());
                // Null checks on the service object rebuild the *Instantiated flags, so a round
                // trip keeps which optional parts were present.
                bajaBienesInversionDomain.Cabecera.TitularInstantiated = bajaBienesInversion.Cabecera.Titular != null;
                if (bajaBienesInversionDomain.Cabecera.TitularInstantiated)
                {
                    // The service holder type has only a NIF form, so the domain holder is always
                    // marked as NIF-identified and never as IDOtro.
                    bajaBienesInversionDomain.Cabecera.Titular = new PersonaFisicaJuridica
                                                                     {
                                                                         IDOtroInstantiated = false,
                                                                         NIFInstantiated = true,
                                                                         NIF = bajaBienesInversion.Cabecera.Titular.NIF,
                                                                         NombreRazon = bajaBienesInversion.Cabecera.Titular.NombreRazon,
                                                                         NIFRepresentante = bajaBienesInversion.Cabecera.Titular.NIFRepresentante
                                                                     };
                }
            }
            bajaBienesInversionDomain.RegistroBajaBienesInversionInstantiated = bajaBienesInversion.RegistroLRBajaBienesInversion != null;
            if (bajaBienesInversionDomain.RegistroBajaBienesInversionInstantiated)
            {
                bajaBienesInversionDomain.RegistroBajaBienesInversion = new BienInversionList();
                // Records are appended in service order, matching the index order used when
                // mapping outward. An empty array yields an empty but instantiated list.
                foreach (var bien in bajaBienesInversion.RegistroLRBajaBienesInversion)
                {
                    // DetalleBienInversion is written without being created here, so this relies
                    // on the BienInversion constructor to initialise it. The detail flag is not
                    // set in this direction.
                    IBienInversion bienInversion = new BienInversion();
                    bienInversion.DetalleBienInversion.RefExterna = bien.RefExterna;
                    bienInversion.DetalleBienInversion.IdentificacionBien = bien.IdentificacionBien;
                    bienInversion.PeriodoImpositivoInstantiated = bien.PeriodoImpositivo != null;
                    if (bienInversion.PeriodoImpositivoInstantiated)
                    {
                        bienInversion.PeriodoImpositivo = new PeriodoImpositivo
                                                       {
                                                           Ejercicio = bien.PeriodoImpositivo.Ejercicio,
                                                           Periodo = bien.PeriodoImpositivo.Periodo
                                                       };
                    }
                    bienInversion.IDFacturaInstantiated = bien.IDFactura!=null;
                    if (bienInversion.IDFacturaInstantiated)
                    {
                        bienInversion.IDFactura = new IDFactura
                                                      {
                                                          NumSerieFacturaEmisor = bien.IDFactura.NumSerieFacturaEmisor,
                                                          FechaExpedicionFacturaEmisor = bien.IDFactura.FechaExpedicionFacturaEmisor
                                                      };
                        bienInversion.IDFactura.IDEmisorFacturaInstantiated = bien.IDFactura.IDEmisorFactura != null;
                        if (bienInversion.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            bienInversion.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura();
                            // The service carries the issuer identity in a single untyped Item, so
                            // its runtime type decides which domain flag is set. An Item that is
                            // neither IDOtroType nor string leaves both flags false and no
                            // identity is copied.
                            bienInversion.IDFactura.IDEmisorFactura.IDOtroInstantiated =
                                bien.IDFactura.IDEmisorFactura.Item is IDOtroType;
                            bienInversion.IDFactura.IDEmisorFactura.NIFInstantiated =
                                bien.IDFactura.IDEmisorFactura.Item is String;
                            bienInversion.IDFactura.IDEmisorFactura.NombreRazon =
                                bien.IDFactura.IDEmisorFactura.NombreRazon;
                            if (bienInversion.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                bienInversion.IDFactura.IDEmisorFactura.Item = new IDOtro();
                                // CodigoPaisSpecified is copied before the value so an absent
                                // country code stays absent instead of becoming the enum's
                                // default.
                                bienInversion.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified =
                                    ((IDOtroType) bien.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;
                                if (bienInversion.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    (bienInversion.IDFactura.IDEmisorFactura.Item as IDOtro).CodigoPais =
                                        ((IDOtroType)bien.IDFactura.IDEmisorFactura.Item).CodigoPais;
                                }
                                (bienInversion.IDFactura.IDEmisorFactura.Item as IDOtro).ID =
                                    ((IDOtroType) bien.IDFactura.IDEmisorFactura.Item).ID;
                                (bienInversion.IDFactura.IDEmisorFactura.Item as IDOtro).IDType =
                                    ((IDOtroType) bien.IDFactura.IDEmisorFactura.Item).IDType;
                            }
                            else if (bienInversion.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // The same string is stored both as the generic Item and as NIF,
                                // so either accessor returns the issuer NIF.
                                bienInversion.IDFactura.IDEmisorFactura.Item = bien.IDFactura.IDEmisorFactura.Item;
                                bienInversion.IDFactura.IDEmisorFactura.NIF = (string) bien.IDFactura.IDEmisorFactura.Item;
                            }
                        }


                    }
                    bajaBienesInversionDomain.RegistroBajaBienesInversion.Add(bienInversion);
                }
            }            
            return bajaBienesInversionDomain;
        }
    }
}
