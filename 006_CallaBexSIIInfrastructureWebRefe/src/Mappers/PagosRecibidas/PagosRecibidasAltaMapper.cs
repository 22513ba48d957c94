/*
 * Converts a batch of PagosRecibidas records in both directions between the domain model
 * (IPagosRecibidas) and the generated web-service type SuministroLRPagosRecibidas.
 * MapDomainToInfra walks the header and then each payment record, with its invoice id, issuer and
 * payment lines, and builds arrays sized to the source counts. MapInfraToDomain does the reverse
 * and builds lists. The domain side marks which parts exist with Instantiated flags.
 * MapDomainToInfra reads those flags, and MapInfraToDomain sets them from null checks and from the
 * runtime type of the issuer's Item. In both directions the SII version is the inherited
 * _iDVersionSii when it is set.
 */
using System;
using System.Linq;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta.PagosRecibidas;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Infrastructure.WebReferences.Bizkaia.eus.bizkaia.www.pagosrecibidas;

using IIDFACTURA = CallaBex.SII.Interfaces.Entities.Factura.IIDFactura;
using IIDEMISORFACTURA = CallaBex.SII.Interfaces.Entities.Factura.IIDEmisorFactura;
using IDFACTURA = CallaBex.SII.Domain.Entities.Factura.IDFactura;
using IDEMISORFACTURA = CallaBex.SII.Domain.Entities.Factura.IDEmisorFactura;
using IDOTRO = CallaBex.SII.Domain.Entities.Factura.IDOtro;

using PERSONAFISICAJURIDICATYPE1 = CallaBex.SII.Infrastructure.WebReferences.Bizkaia.eus.bizkaia.www.pagosrecibidas.PersonaFisicaJuridicaESType;
using PERSONAFISICAJURIDICAESTYPE = CallaBex.SII.Infrastructure.WebReferences.Bizkaia.eus.bizkaia.www.pagosrecibidas.PersonaFisicaJuridicaESType;

using IPERSONAFISICAJURIDICA = CallaBex.SII.Interfaces.Entities.IPersonaFisicaJuridica;
using PERSONAFISICAJURIDICA = CallaBex.SII.Domain.Entities.PersonaFisicaJuridica;

namespace CallaBex.SII.Infrastructure.WebReferences.Bizkaia.Mappers.PagosRecibidas
{
    /// <summary>
    /// The generic arguments fix the two types this mapper converts between, and the constructor
    /// hands the config to MapperBase.
    /// </summary>
    public class PagosRecibidasAltaMapper : MapperBase<IPagosRecibidas, eus.bizkaia.www.pagosrecibidas.SuministroLRPagosRecibidas>
    {
        public PagosRecibidasAltaMapper(ISiiConfig config) : base(config) { }

        #region MapDomainToInfra

        /// <summary>
        /// Builds the request from the domain batch. A part whose Instantiated flag is false stays
        /// null in the result: with CabeceraInstantiated false, for example, the request has no
        /// Cabecera. The issuer flags of the input entity are rewritten further down.
        /// </summary>
        public override SuministroLRPagosRecibidas MapDomainToInfra(IPagosRecibidas pagos)
        {
            SuministroLRPagosRecibidas suministro = new SuministroLRPagosRecibidas();

            if (pagos.CabeceraInstantiated)
            {
                suministro.Cabecera = new CabeceraSiiCobrosPagos();
                // A non-empty configured version takes precedence over the domain header's value
                // and is converted by GetCode. Otherwise the domain enum value is converted by
                // name, so both enums need matching member names or Enum.Parse throws
                // ArgumentException.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    suministro.Cabecera.IDVersionSii = GetCode<eus.bizkaia.www.pagosrecibidas.VersionSiiType>(_iDVersionSii); else suministro.Cabecera.IDVersionSii = (eus.bizkaia.www.pagosrecibidas.VersionSiiType)Enum.Parse(typeof(eus.bizkaia.www.pagosrecibidas.VersionSiiType), pagos.Cabecera.IDVersionSii.ToString());

                if (pagos.Cabecera.TitularInstantiated)
                {
                    // The holder is mapped to PersonaFisicaJuridicaESType, which carries only NIF,
                    // NIFRepresentante and NombreRazon, so no other identification of the domain
                    // Titular reaches the request.
                    suministro.Cabecera.Titular = new PERSONAFISICAJURIDICAESTYPE()
                    {
                        NIF = pagos.Cabecera.Titular.NIF,
                        NIFRepresentante = pagos.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = pagos.Cabecera.Titular.NombreRazon
                    };
                }
            }

            if (pagos.RegistroPagosInstantiated)
            {
                int index = 0;
                // The array is sized from Count and filled by position through index, so each
                // source payment keeps its order. An empty source list gives an empty array, not
                // null.
                suministro.RegistroLRPagos = new LRPagosEmitidasType[pagos.RegistroPagos.Count];
                foreach (IPagoRecibida pago in pagos.RegistroPagos.ToList())
                {
                    LRPagosEmitidasType lRPagos = new LRPagosEmitidasType();

                    if (pago.IdFacturaInstantiated)
                    {
                        // Only the series number and issue date are copied here; the issuer is
                        // added below only when its own flag is set.
                        lRPagos.IDFactura = new IDFacturaRecibidaNombreBCType
                        {
                            NumSerieFacturaEmisor = pago.IdFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = pago.IdFactura.FechaExpedicionFacturaEmisor
                        };

                        if (pago.IdFactura.IDEmisorFacturaInstantiated)
                        {
                            lRPagos.IDFactura.IDEmisorFactura = new IDFacturaRecibidaNombreBCTypeIDEmisorFactura()
                            {
                                NombreRazon = pago.IdFactura.IDEmisorFactura.NombreRazon
                            };

                            // These flags are recomputed from the values, overriding what the
                            // caller set, and the input entity is changed. A null IDOtro counts
                            // as absent, so a NIF alone may be given.
                            pago.IdFactura.IDEmisorFactura.IDOtroInstantiated = pago.IdFactura.IDEmisorFactura.IDOtro != null && pago.IdFactura.IDEmisorFactura.IDOtro.ID != null;
                            pago.IdFactura.IDEmisorFactura.NIFInstantiated = pago.IdFactura.IDEmisorFactura.NIF != null;

                            // IDOtro takes precedence. When both an IDOtro with an ID and a NIF
                            // are present, only the IDOtro goes into the choice field Item. When
                            // neither is present, Item stays null and only NombreRazon is sent for
                            // the issuer.
                            if (pago.IdFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                lRPagos.IDFactura.IDEmisorFactura.Item = new IDOtroType()
                                {
                                    CodigoPaisSpecified = pago.IdFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified
                                };

                                // CodigoPais is copied only when its Specified flag is true,
                                // following the Specified convention of the generated serializer
                                // types, where a false flag leaves the element out.
                                if (pago.IdFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtroType)lRPagos.IDFactura.IDEmisorFactura.Item).CodigoPais = pago.IdFactura.IDEmisorFactura.IDOtro.CodigoPais;
                                }

                                ((IDOtroType)lRPagos.IDFactura.IDEmisorFactura.Item).ID = pago.IdFactura.IDEmisorFactura.IDOtro.ID;
                                ((IDOtroType)lRPagos.IDFactura.IDEmisorFactura.Item).IDType = pago.IdFactura.IDEmisorFactura.IDOtro.IDType;

                            }
                            else if (pago.IdFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // For a NIF, Item holds the plain string. MapInfraToDomain tells
                                // the two cases apart by the runtime type of Item.
                                lRPagos.IDFactura.IDEmisorFactura.Item = pago.IdFactura.IDEmisorFactura.NIF;
                            }

                        }
                    }

                    if (pago.PagosInstantiated)
                    {
                        int i = 0;
                        // The payment lines are copied field by field into an array sized to the
                        // source count, with i as the write position.
                        lRPagos.Pagos = new DatosPagoCobroType[pago.Pagos.Count];
                        foreach (IDatosPagoCobro dPagoCobro in pago.Pagos.ToList())
                        {
                            DatosPagoCobroType d = new DatosPagoCobroType
                            {
                                Fecha = dPagoCobro.Fecha,
                                Importe = dPagoCobro.Importe,
                                Medio = dPagoCobro.Medio,
                                Cuenta_O_Medio = dPagoCobro.Cuenta_O_Medio
                            };
                            lRPagos.Pagos[i++] = d;
                        }
                    }
                    // The record is stored even when it has neither IDFactura nor Pagos, so the
                    // output array always has as many entries as the input list.
                    suministro.RegistroLRPagos[index++] = lRPagos;
                }
            }
            return suministro;
        }

        #endregion

        #region MapInfraToDomain        

        /// <summary>
        /// Rebuilds the domain batch from a generated object. Each Instantiated flag is set from
        /// whether the matching generated member is null, and the matching domain part is created
        /// only when that flag is true.
        /// </summary>
        public override IPagosRecibidas MapInfraToDomain(SuministroLRPagosRecibidas pagos)
        {
            IPagosRecibidas result = new AltaPagosRecibidas();

            result.CabeceraInstantiated = pagos.Cabecera != null;
            if (result.CabeceraInstantiated)
            {
                result.Cabecera = new CabeceraSii();

                // This follows the same rule as MapDomainToInfra in the other direction: the
                // configured version wins, and otherwise the generated enum value is parsed by
                // name into the domain enum.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    result.Cabecera.IDVersionSii = GetCode<CallaBex.SII.Interfaces.Enum.VersionSiiType>(_iDVersionSii); else result.Cabecera.IDVersionSii = (CallaBex.SII.Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(CallaBex.SII.Interfaces.Enum.VersionSiiType), pagos.Cabecera.IDVersionSii.ToString());

                result.Cabecera.TitularInstantiated = pagos.Cabecera.Titular != null;
                if (result.Cabecera.TitularInstantiated)
                {
                    // The generated holder has no IDOtro choice, so the domain Titular is always
                    // marked as identified by NIF.
                    PERSONAFISICAJURIDICA titular = new PERSONAFISICAJURIDICA();
                    titular.IDOtroInstantiated = false;
                    titular.NIFInstantiated = true;
                    titular.NIF = pagos.Cabecera.Titular.NIF;
                    titular.NombreRazon = pagos.Cabecera.Titular.NombreRazon;
                    titular.NIFRepresentante = pagos.Cabecera.Titular.NIFRepresentante;
                    result.Cabecera.Titular = titular;
                }
            }

            result.RegistroPagosInstantiated = pagos.RegistroLRPagos != null;
            if (result.RegistroPagosInstantiated)
            {
                // The list starts empty and gets one PagoRecibida for each generated record, in
                // array order.
                result.RegistroPagos = new PagosRecibidaList();

                foreach (LRPagosEmitidasType rFactREmitida in pagos.RegistroLRPagos)
                {
                    PagoRecibida pago = new PagoRecibida();
                    // pagoCobro and pago refer to the same object, one typed as the base
                    // PagoCobro. The invoice id is set through pagoCobro and the payment lines
                    // through pago, all on the single record added at the end.
                    PagoCobro pagoCobro = pago;

                    pagoCobro.IdFacturaInstantiated = rFactREmitida.IDFactura != null;
                    if (pagoCobro.IdFacturaInstantiated)
                    {
                        pagoCobro.IdFactura = new IDFactura()
                        {
                            NumSerieFacturaEmisor = rFactREmitida.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = rFactREmitida.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        pagoCobro.IdFactura.IDEmisorFacturaInstantiated = rFactREmitida.IDFactura.IDEmisorFactura != null;
                        if (pagoCobro.IdFactura.IDEmisorFacturaInstantiated)
                        {
                            pagoCobro.IdFactura.IDEmisorFactura = new IDEmisorFactura()
                            {
                                NombreRazon = rFactREmitida.IDFactura.IDEmisorFactura.NombreRazon
                            };

                            // The flags follow the runtime type of the generated choice field. An
                            // IDOtroType sets IDOtroInstantiated and a string sets
                            // NIFInstantiated. A null Item, or one of any other type, leaves both
                            // flags false, so only NombreRazon is kept.
                            pagoCobro.IdFactura.IDEmisorFactura.IDOtroInstantiated = rFactREmitida.IDFactura.IDEmisorFactura.Item is IDOtroType;
                            pagoCobro.IdFactura.IDEmisorFactura.NIFInstantiated = rFactREmitida.IDFactura.IDEmisorFactura.Item is string;

                            if (pagoCobro.IdFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                // A new IDOtro is placed in Item and filled by the next lines,
                                // with CodigoPais copied only when CodigoPaisSpecified is true.
                                pagoCobro.IdFactura.IDEmisorFactura.Item = new IDOtro();

                                pagoCobro.IdFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((IDOtroType)rFactREmitida.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;
                                if (pagoCobro.IdFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtro)pagoCobro.IdFactura.IDEmisorFactura.Item).CodigoPais = ((IDOtroType)rFactREmitida.IDFactura.IDEmisorFactura.Item).CodigoPais;
                                }

                                ((IDOtro)pagoCobro.IdFactura.IDEmisorFactura.Item).ID = ((IDOtroType)rFactREmitida.IDFactura.IDEmisorFactura.Item).ID;
                                ((IDOtro)pagoCobro.IdFactura.IDEmisorFactura.Item).IDType = ((IDOtroType)rFactREmitida.IDFactura.IDEmisorFactura.Item).IDType;
                            }
                            else if (pagoCobro.IdFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // For a NIF, both Item and the NIF property get the same string.
                                pagoCobro.IdFactura.IDEmisorFactura.Item = rFactREmitida.IDFactura.IDEmisorFactura.Item;
                                pagoCobro.IdFactura.IDEmisorFactura.NIF = (string)rFactREmitida.IDFactura.IDEmisorFactura.Item;
                            }
                        }
                    }

                    pago.PagosInstantiated = rFactREmitida.Pagos != null;
                    if (pago.PagosInstantiated)
                    {
                        // Each generated payment line becomes a new DatosPagoCobro with the same
                        // four fields, added in array order.
                        pago.Pagos = new DatosPagoCobroList();

                        foreach (DatosPagoCobroType dPagos in rFactREmitida.Pagos)
                        {
                            DatosPagoCobro d = new DatosPagoCobro
                            {
                                Fecha = dPagos.Fecha,
                                Importe = dPagos.Importe,
                                Medio = dPagos.Medio,
                                Cuenta_O_Medio = dPagos.Cuenta_O_Medio
                            };

                            pago.Pagos.Add(d);
                        }
                    }

                    result.RegistroPagos.Add(pago);
                }

            }

            return result;
        }

        #endregion
 
    }
}
