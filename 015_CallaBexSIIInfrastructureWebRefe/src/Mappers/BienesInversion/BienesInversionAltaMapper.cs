using System;
using System.Linq;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.BienesInversion;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Suministro;
using CallaBex.SII.Interfaces.Enum;
using WrapperArabaAlta = CallaBex.SII.Infrastructure.WebReferences.Araba.eus.araba.sii.bienesinversion.SuministroLRBienesInversion;

namespace CallaBex.SII.Infrastructure.WebReferences.Araba.Mappers.BienesInversion
{   
    /// <summary>
    /// Maps an investment-goods register submission (header plus one entry per asset) between the
    /// domain model and the Araba service message. Sections are copied only when their
    /// Instantiated flag is true on the way out and when they are non-null on the way in.
    /// </summary>
    public class BienesInversionAltaMapper : MapperBase<IAltaBienesInversion, WrapperArabaAlta>
    {
        public BienesInversionAltaMapper(ISiiConfig config) : base(config) { }

        /// <summary>
        /// Sections whose flag is false stay null on the wrapper, so the serialiser leaves those
        /// elements out of the message.
        /// </summary>
        public override WrapperArabaAlta MapDomainToInfra(IAltaBienesInversion altaBienesInversion)
        {      
            WrapperArabaAlta wrapperBienesInversion = new WrapperArabaAlta();
         
            #region Cabecera
            if (altaBienesInversion.CabeceraInstantiated)
            {
                wrapperBienesInversion.Cabecera = new eus.araba.sii.bienesinversion.CabeceraSii()
                {
                    TipoComunicacion= altaBienesInversion.Cabecera.TipoComunicacion
                };
                // A configured version code takes priority over the one on the header. When no
                // code is configured, the header's enum name must also exist in the service's
                // VersionSiiType, or Enum.Parse throws ArgumentException.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    wrapperBienesInversion.Cabecera.IDVersionSii = GetCode<eus.araba.sii.bienesinversion.VersionSiiType>(_iDVersionSii);
                else 
                    wrapperBienesInversion.Cabecera.IDVersionSii = (eus.araba.sii.bienesinversion.VersionSiiType)Enum.Parse(typeof(eus.araba.sii.bienesinversion.VersionSiiType), altaBienesInversion.Cabecera.IDVersionSii.ToString());
               
                if (altaBienesInversion.Cabecera.TitularInstantiated)
                {
                    wrapperBienesInversion.Cabecera.Titular = new eus.araba.sii.bienesinversion.PersonaFisicaJuridicaESType
                    {
                        NIF = altaBienesInversion.Cabecera.Titular.NIF,
                        NIFRepresentante = altaBienesInversion.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = altaBienesInversion.Cabecera.Titular.NombreRazon
                    };
                }
               
            }
            #endregion

            #region Bienes Inversion
            if (altaBienesInversion.RegistroBienesInversionInstantiated)
            {
                // The array is sized from Count() and then filled from a separate ToList() pass,
                // so the sequence must yield the same number of items on both enumerations, or
                // slots stay null or the index runs past the end.
                wrapperBienesInversion.RegistroLRBienesInversion = new eus.araba.sii.bienesinversion.LRBienesInversionType[altaBienesInversion.RegistroBienesInversion.Count];
                int i = 0;
                foreach(var bien in altaBienesInversion.RegistroBienesInversion.ToList())
                {
                    var bienWrapper = new eus.araba.sii.bienesinversion.LRBienesInversionType();
                    #region PeriodoImpositivo
                    if (bien.PeriodoImpositivoInstantiated)
                    {
                        bienWrapper.PeriodoImpositivo = new eus.araba.sii.bienesinversion.RegistroSiiPeriodoImpositivo
                        {
                            Ejercicio = bien.PeriodoImpositivo.Ejercicio,
                            Periodo = bien.PeriodoImpositivo.Periodo
                        };
                    }
                    #endregion
                 
                    #region IdFactura
                    if (bien.IDFacturaInstantiated)
                    {
                        bienWrapper.IDFactura = new eus.araba.sii.bienesinversion.IDFacturaComunitariaType()
                        {
                            NumSerieFacturaEmisor = bien.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = bien.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        if (bien.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            bienWrapper.IDFactura.IDEmisorFactura = new eus.araba.sii.bienesinversion.IDFacturaComunitariaTypeIDEmisorFactura()
                            {
                                NombreRazon = bien.IDFactura.IDEmisorFactura.NombreRazon
                            };
                            
                            // Both flags are recomputed from the data here, overwriting whatever
                            // the caller set, so the element choice below follows the values
                            // rather than the flags. A null IDOtro counts as not instantiated, so
                            // an issuer identified only by NIF needs no IDOtro.
                            bien.IDFactura.IDEmisorFactura.IDOtroInstantiated = bien.IDFactura.IDEmisorFactura.IDOtro != null && bien.IDFactura.IDEmisorFactura.IDOtro.ID != null;
                            bien.IDFactura.IDEmisorFactura.NIFInstantiated = bien.IDFactura.IDEmisorFactura.NIF != null;
                            // IDOtro is checked first: if both an IDOtro.ID and a NIF are present,
                            // the IDOtro wins and the NIF is dropped, because the service type
                            // holds a single Item.
                            if (bien.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            { 
                                bienWrapper.IDFactura.IDEmisorFactura.Item = new eus.araba.sii.bienesinversion.IDOtroType();
                                (bienWrapper.IDFactura.IDEmisorFactura.Item as eus.araba.sii.bienesinversion.IDOtroType).CodigoPaisSpecified = bien.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                                if (bien.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                    (bienWrapper.IDFactura.IDEmisorFactura.Item as eus.araba.sii.bienesinversion.IDOtroType).CodigoPais =
                                        bien.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
                                (bienWrapper.IDFactura.IDEmisorFactura.Item as eus.araba.sii.bienesinversion.IDOtroType).ID = bien.IDFactura.IDEmisorFactura.IDOtro.ID;
                                (bienWrapper.IDFactura.IDEmisorFactura.Item as eus.araba.sii.bienesinversion.IDOtroType).IDType = bien.IDFactura.IDEmisorFactura.IDOtro.IDType;
                            }
                            else if (bien.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                bienWrapper.IDFactura.IDEmisorFactura.Item = bien.IDFactura.IDEmisorFactura.NIF;
                            }
                        }
                    }
                    #endregion

                    #region DetalleBienInversion
                    // The asset detail fields are copied as they stand, without any conversion or
                    // checks.
                    if (bien.DetalleBienInversionInstantiated)
                    {
                        bienWrapper.BienesInversion = new eus.araba.sii.bienesinversion.BienDeInversionType()
                        {
                            FechaInicioUtilizacion = bien.DetalleBienInversion.FechaInicioUtilizacion,
                            IdentificacionBien = bien.DetalleBienInversion.IdentificacionBien,
                            IdentificacionEntrega = bien.DetalleBienInversion.IdentificacionEntrega,
                            ProrrataAnualDefinitiva = bien.DetalleBienInversion.ProrrataAnualDefinitiva,
                            RegularizacionAnualDeduccion = bien.DetalleBienInversion.RegularizacionAnualDeduccion,
                            RegularizacionDeduccionEfectuada = bien.DetalleBienInversion.RegularizacionDeduccionEfectuada,
                            RefExterna = bien.DetalleBienInversion.RefExterna,
                            NumRegistroAcuerdoFacturacion = bien.DetalleBienInversion.NumRegistroAcuerdoFacturacion
                        };

                        if (bien.DetalleBienInversion.EntidadSucedidaInstantiated)
                        {
                            bienWrapper.BienesInversion.EntidadSucedida = new eus.araba.sii.bienesinversion.PersonaFisicaJuridicaUnicaESType()
                            {
                                NIF = bien.DetalleBienInversion.EntidadSucedida.NIF,
                                NombreRazon = bien.DetalleBienInversion.EntidadSucedida.NombreRazon
                            };
                        }

                    }
                    #endregion

                    // i advances once per record even when every Instantiated flag is false, so
                    // each input record keeps its position and empty records still produce an
                    // empty entry.
                    wrapperBienesInversion.RegistroLRBienesInversion[i++] = bienWrapper;
                }

            }
            #endregion

            return wrapperBienesInversion;
        }

        /// <summary>
        /// Builds the domain entity from a service message and sets every Instantiated flag from
        /// whether the matching element is present, so a later MapDomainToInfra on the result
        /// writes the same sections again.
        /// </summary>
        public override IAltaBienesInversion MapInfraToDomain(WrapperArabaAlta altaBienesInversion)
        {
            IAltaBienesInversion domainEntity = new Domain.Entities.BienesInversion.Alta.AltaBienesInversion();

            #region Cabecera
            domainEntity.CabeceraInstantiated = altaBienesInversion.Cabecera != null;
            if (domainEntity.CabeceraInstantiated)
            {
                domainEntity.Cabecera = new Domain.Entities.Suministro.CabeceraSii()
                {
                    TipoComunicacion = altaBienesInversion.Cabecera.TipoComunicacion
                };
                // Same rule inward: a configured version code overrides the message, otherwise the
                // service enum name must have a matching name in the domain VersionSiiType.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    domainEntity.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else 
                    domainEntity.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), altaBienesInversion.Cabecera.IDVersionSii.ToString());               

                domainEntity.Cabecera.TitularInstantiated = altaBienesInversion.Cabecera.Titular != null;
                if (domainEntity.Cabecera.TitularInstantiated)
                {
                    // The service filer type only holds a NIF, so the domain filer is always
                    // marked NIF-based and never IDOtro-based.
                    domainEntity.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica()
                   {
                       IDOtroInstantiated = false,
                       NIFInstantiated = true,
                       NIF = altaBienesInversion.Cabecera.Titular.NIF,
                       NIFRepresentante = altaBienesInversion.Cabecera.Titular.NIFRepresentante,
                       NombreRazon = altaBienesInversion.Cabecera.Titular.NombreRazon
                   };
                }
            }
            #endregion

            #region RegistroBienesInversion
            // A null register array gives no list at all. An empty array gives an empty list with
            // the flag set to true.
            domainEntity.RegistroBienesInversionInstantiated = altaBienesInversion.RegistroLRBienesInversion != null;
            if (domainEntity.RegistroBienesInversionInstantiated)
            {
                domainEntity.RegistroBienesInversion = new Domain.Entities.BienesInversion.BienInversionList();
                foreach (var bien in altaBienesInversion.RegistroLRBienesInversion)
                {
                    var bienDomain = new Domain.Entities.BienesInversion.BienInversion();
                    #region PeriodoImpositivo
                    bienDomain.PeriodoImpositivoInstantiated = bien.PeriodoImpositivo != null;
                    if (bienDomain.PeriodoImpositivoInstantiated)
                    {
                        bienDomain.PeriodoImpositivo = new Domain.Entities.Factura.PeriodoImpositivo()
                        {
                            Ejercicio = bien.PeriodoImpositivo.Ejercicio,
                            Periodo = bien.PeriodoImpositivo.Periodo
                        };
                    }

                    #endregion
                    #region IDFactura
                    // A missing IDFactura leaves the invoice identifier null and its flag false,
                    // and the issuer is then not examined.
                    bienDomain.IDFacturaInstantiated = bien.IDFactura != null;
                    if (bienDomain.IDFacturaInstantiated)
                    {
                        bienDomain.IDFactura = new Domain.Entities.Factura.IDFactura()
                        {
                            NumSerieFacturaEmisor = bien.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = bien.IDFactura.FechaExpedicionFacturaEmisor
                        };
                        bienDomain.IDFactura.IDEmisorFacturaInstantiated = bien.IDFactura.IDEmisorFactura != null;
                        if (bienDomain.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            bienDomain.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura();
                            // The runtime type of Item decides which identifier the domain gets:
                            // an IDOtroType becomes IDOtro and a string becomes NIF. Any other
                            // type, or null, leaves both flags false and only NombreRazon is
                            // copied.
                            bienDomain.IDFactura.IDEmisorFactura.IDOtroInstantiated = bien.IDFactura.IDEmisorFactura.Item is eus.araba.sii.bienesinversion.IDOtroType;
                            bienDomain.IDFactura.IDEmisorFactura.NIFInstantiated = bien.IDFactura.IDEmisorFactura.Item is string;
                            bienDomain.IDFactura.IDEmisorFactura.NombreRazon = bien.IDFactura.IDEmisorFactura.NombreRazon;
                            if (bienDomain.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                // IDOtro is filled through Item, so the IDOtro property read on
                                // the next line must reflect the object just assigned to Item.
                                bienDomain.IDFactura.IDEmisorFactura.Item = new Domain.Entities.Factura.IDOtro();
                                bienDomain.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = (bien.IDFactura.IDEmisorFactura.Item as eus.araba.sii.bienesinversion.IDOtroType).CodigoPaisSpecified;
                                // CodigoPais is copied only when CodigoPaisSpecified is true, the
                                // same rule the outgoing mapping uses.
                                if (bienDomain.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                    (bienDomain.IDFactura.IDEmisorFactura.Item as Domain.Entities.Factura.IDOtro).CodigoPais =
                                        (bien.IDFactura.IDEmisorFactura.Item as eus.araba.sii.bienesinversion.IDOtroType).CodigoPais;
                                (bienDomain.IDFactura.IDEmisorFactura.Item as Domain.Entities.Factura.IDOtro).ID = (bien.IDFactura.IDEmisorFactura.Item as eus.araba.sii.bienesinversion.IDOtroType).ID;
                                (bienDomain.IDFactura.IDEmisorFactura.Item as Domain.Entities.Factura.IDOtro).IDType = (bien.IDFactura.IDEmisorFactura.Item as eus.araba.sii.bienesinversion.IDOtroType).IDType;
                            }
                            else if (bienDomain.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // Item and NIF are both set so that either way of reading the
                                // domain issuer gives the same NIF string.
                                bienDomain.IDFactura.IDEmisorFactura.Item = bien.IDFactura.IDEmisorFactura.Item;
                                bienDomain.IDFactura.IDEmisorFactura.NIF = (string)bien.IDFactura.IDEmisorFactura.Item;
                            }
                        }
                    }
                    #endregion

                    #region DetalleBienInversion
                    bienDomain.DetalleBienInversionInstantiated = bien.BienesInversion != null;
                    if (bienDomain.DetalleBienInversionInstantiated)
                    {
                        bienDomain.DetalleBienInversion = new CallaBex.SII.Domain.Entities.BienesInversion.Alta.DetalleBienInversion()
                        {
                            FechaInicioUtilizacion = bien.BienesInversion.FechaInicioUtilizacion,
                            IdentificacionBien = bien.BienesInversion.IdentificacionBien,
                            IdentificacionEntrega = bien.BienesInversion.IdentificacionEntrega,
                            ProrrataAnualDefinitiva = bien.BienesInversion.ProrrataAnualDefinitiva,
                            RegularizacionAnualDeduccion = bien.BienesInversion.RegularizacionAnualDeduccion,
                            RegularizacionDeduccionEfectuada = bien.BienesInversion.RegularizacionDeduccionEfectuada,
                            RefExterna = bien.BienesInversion.RefExterna,
                            NumRegistroAcuerdoFacturacion = bien.BienesInversion.NumRegistroAcuerdoFacturacion
                        };

                        bienDomain.DetalleBienInversion.EntidadSucedidaInstantiated = bien.BienesInversion.EntidadSucedida != null;
                        if (bienDomain.DetalleBienInversion.EntidadSucedidaInstantiated)
                        {
                            // The successor entity also holds only a NIF in the service type, so
                            // Item and NIF both carry it and the entity is marked NIF-based.
                            bienDomain.DetalleBienInversion.EntidadSucedida = new CallaBex.SII.Domain.Entities.PersonaFisicaJuridica()
                            {
                                Item = bien.BienesInversion.EntidadSucedida.NIF,
                                IDOtroInstantiated = false,
                                NIFInstantiated = true,
                                NIF = bien.BienesInversion.EntidadSucedida.NIF,
                                NombreRazon = bien.BienesInversion.EntidadSucedida.NombreRazon
                            };
                        }

                    }
                    #endregion

                    domainEntity.RegistroBienesInversion.Add(bienDomain);

                }
            }
            #endregion

            return domainEntity;
        }
    }
}
