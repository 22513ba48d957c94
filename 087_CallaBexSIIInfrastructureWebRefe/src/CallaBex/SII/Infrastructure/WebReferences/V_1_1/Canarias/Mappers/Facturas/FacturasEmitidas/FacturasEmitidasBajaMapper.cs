// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Mappers/Facturas/FacturasEmitidas/FacturasEmitidasBajaMapper.cs, with this web reference's namespaces.
using System;
using System.Linq;

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using Fac = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factemitidas;
using Fac2 = CallaBex.SII.Interfaces.Entities.Factura;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasEmitidas
{
    /// <summary>
    /// Maps a request to cancel issued invoices between the domain model and the web-service
    /// message, in both directions. Each optional part is copied only when its Instantiated flag is
    /// set, or, going back, when the message part is non-null.
    /// </summary>
    public class FacturasEmitidasBajaMapper : MapperBase<Fac2.FacturasEmitidas.Baja.IBajaFacturasEmitidas, Fac.BajaLRFacturasEmitidas>
    {
        public FacturasEmitidasBajaMapper(ISiiConfig config)
            : base(config)
        {

        }
        public override Fac.BajaLRFacturasEmitidas MapDomainToInfra(Fac2.FacturasEmitidas.Baja.IBajaFacturasEmitidas bajaFacturasEmitidas)
        {
            Fac.BajaLRFacturasEmitidas retVal = new Fac.BajaLRFacturasEmitidas();

            if (bajaFacturasEmitidas.CabeceraInstantiated)
            {
                retVal.Cabecera = new Fac.CabeceraSiiBaja();
                // A configured version in _iDVersionSii takes precedence over the one carried in
                // the header. The fallback parses the enum's name, so both enums must share member
                // names or Enum.Parse throws.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    retVal.Cabecera.IDVersionSii = GetCode<Fac.VersionSiiType>(_iDVersionSii);
                else
                    retVal.Cabecera.IDVersionSii = (Fac.VersionSiiType)Enum.Parse(typeof(Fac.VersionSiiType),
                                                                bajaFacturasEmitidas.Cabecera.IDVersionSii.ToString());
                // Only the NIF form of the holder is sent. The message type has no alternative
                // identifier, so a holder identified only by another kind of ID gets no NIF here.
                if (bajaFacturasEmitidas.Cabecera.TitularInstantiated)
                {
                    retVal.Cabecera.Titular = new Fac.PersonaFisicaJuridicaESType
                    {
                        NIF = bajaFacturasEmitidas.Cabecera.Titular.NIF,
                        NIFRepresentante = bajaFacturasEmitidas.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = bajaFacturasEmitidas.Cabecera.Titular.NombreRazon
                    };
                }
            }
            if (bajaFacturasEmitidas.RegistroBajaExpedidaInstantiated)
            {
                // The array is sized from Count before the loop. It stays correct only while the
                // collection does not change during mapping, because every slot is filled in order
                // by i++.
                retVal.RegistroLRBajaExpedidas = new Fac.LRBajaExpedidasType[bajaFacturasEmitidas.RegistroBajaExpedida.Count];
                int i = 0;
                // ToList takes a snapshot, so the loop walks a fixed copy of the collection.
                foreach (var item in bajaFacturasEmitidas.RegistroBajaExpedida.ToList())
                {
                    Fac.LRBajaExpedidasType bajaExpedida = new Fac.LRBajaExpedidasType
                    {
                        RefExterna = item.RefExterna
                    };

                    // A record without a period or an invoice ID is still added with only
                    // RefExterna set. No element is skipped, so the array never has null gaps.
                    if (item.PeriodoImpositivoInstantiated)
                    {
                        bajaExpedida.PeriodoLiquidacion = new Fac.RegistroSiiPeriodoLiquidacion
                        {
                            Ejercicio = item.PeriodoImpositivo.Ejercicio,
                            Periodo = item.PeriodoImpositivo.Periodo
                        };
                    }
                    if (item.IDFacturaInstantiated)
                    {
                        bajaExpedida.IDFactura = new Fac.IDFacturaExpedidaBCType
                        {
                            NumSerieFacturaEmisor = item.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = item.IDFactura.FechaExpedicionFacturaEmisor
                        };
                        // The issuer is sent by NIF only. Any non-NIF identity in the domain
                        // issuer is dropped.
                        if (item.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            bajaExpedida.IDFactura.IDEmisorFactura = new Fac.IDFacturaExpedidaBCTypeIDEmisorFactura
                            {
                                NIF = item.IDFactura.IDEmisorFactura.NIF
                            };
                        }
                    }

                    retVal.RegistroLRBajaExpedidas[i++] = bajaExpedida;
                }
            }

            return retVal;
        }
        public override Fac2.FacturasEmitidas.Baja.IBajaFacturasEmitidas MapInfraToDomain(Fac.BajaLRFacturasEmitidas bajaFacturasEmitidas)
        {
            Fac2.FacturasEmitidas.Baja.IBajaFacturasEmitidas retVal = new Domain.Entities.Factura.FacturasEmitidas.Baja.BajaFacturasEmitidas();

            // Instantiated flags are taken from null checks on the message, so an absent part maps
            // to false rather than to an empty object.
            retVal.CabeceraInstantiated = bajaFacturasEmitidas.Cabecera != null;
            if (retVal.CabeceraInstantiated)
            {
                retVal.Cabecera = new Domain.Entities.Suministro.CabeceraSii();
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    retVal.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    retVal.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType),
                                                                bajaFacturasEmitidas.Cabecera.IDVersionSii.ToString());
                retVal.Cabecera.TitularInstantiated = bajaFacturasEmitidas.Cabecera.Titular != null;
                if (retVal.Cabecera.TitularInstantiated)
                {
                    // The message holder can only be a NIF, so the domain holder is marked as
                    // NIF-based and not as another kind of ID.
                    retVal.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = bajaFacturasEmitidas.Cabecera.Titular.NIF,
                        NIFRepresentante = bajaFacturasEmitidas.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = bajaFacturasEmitidas.Cabecera.Titular.NombreRazon
                    };
                }
            }
            // A null array gives RegistroBajaExpedidaInstantiated false. An empty array gives true
            // with an empty list.
            retVal.RegistroBajaExpedidaInstantiated = bajaFacturasEmitidas.RegistroLRBajaExpedidas != null;
            if(retVal.RegistroBajaExpedidaInstantiated)
            {
                retVal.RegistroBajaExpedida = new Domain.Entities.Factura.FacturaList();
                foreach (CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factemitidas.LRBajaExpedidasType item in bajaFacturasEmitidas.RegistroLRBajaExpedidas)
                {
                    Domain.Entities.Factura.Factura itemEnt = new Domain.Entities.Factura.Factura
                    {
                        RefExterna = item.RefExterna
                    };
                    itemEnt.PeriodoImpositivoInstantiated = item.PeriodoLiquidacion != null;
                    if (itemEnt.PeriodoImpositivoInstantiated)
                    {
                        itemEnt.PeriodoImpositivo = new Domain.Entities.Factura.PeriodoImpositivo
                        {
                            Ejercicio = item.PeriodoLiquidacion.Ejercicio,
                            Periodo = item.PeriodoLiquidacion.Periodo
                        };
                    }
                    itemEnt.IDFacturaInstantiated = item.IDFactura != null;
                    if(itemEnt.IDFacturaInstantiated)
                    {
                        itemEnt.IDFactura = new Domain.Entities.Factura.IDFactura
                        {
                            NumSerieFacturaEmisor = item.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = item.IDFactura.FechaExpedicionFacturaEmisor,
                        };
                        itemEnt.IDFactura.IDEmisorFacturaInstantiated = item.IDFactura.IDEmisorFactura != null;
                        if(itemEnt.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            // Item and NIF both receive the NIF, keeping the choice-style Item
                            // consistent with the NIF flag.
                            itemEnt.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura
                            {
                                NIFInstantiated = true,
                                IDOtroInstantiated = false,
                                Item = item.IDFactura.IDEmisorFactura.NIF,
                                NIF = item.IDFactura.IDEmisorFactura.NIF
                            };
                        }
                    }
                    retVal.RegistroBajaExpedida.Add(itemEnt);
                }
            }
            return retVal;
        }
    }
}
