// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Mappers/CobrosEmitidas/CobrosEmitidasAltaMapper.cs, with this web reference's namespaces.
using System;
using System.Linq;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosEmitidas
{
    using es.agenciatributaria.www.cobrosemitidas;
    using CallaBex.SII.Interfaces.Entities.Suministro;
    using VersionSiiTypeEmpresa = Interfaces.Enum.VersionSiiType;
    using CabeceraSii = Domain.Entities.Suministro.CabeceraSii;
    using CobroEmitidaEmpresa = Domain.Entities.PagosCobros.Alta.CobrosEmitidas.CobroEmitida;
    using CobrosEmitidasEmpresa = Domain.Entities.PagosCobros.Alta.CobrosEmitidas.AltaCobrosEmitidas;
    using CobrosEmitidaList = Domain.Entities.PagosCobros.Alta.CobrosEmitidas.CobrosEmitidaList;
    using DatosPagoCobroEmpresa = Domain.Entities.DatosPagoCobro;
    using DatosPagoCobroList = Domain.Entities.DatosPagoCobroList;
    using IDEmisorFacturaEmpresa = Domain.Entities.Factura.IDEmisorFactura;
    using IDFacturaEmpresa = Domain.Entities.Factura.IDFactura;
    using PersonaFisicaJuridicaEmpresa = Domain.Entities.PersonaFisicaJuridica;

    /// <summary>
    /// Maps a registration of collections on issued invoices between the domain model and the
    /// Canarias web service request, in both directions, covering header, holder, invoice identity
    /// and payment lines.
    /// </summary>
    public class CobrosEmitidasAltaMapper : MapperBase<ICobrosEmitidas, SuministroLRCobrosEmitidas>
    {
        public CobrosEmitidasAltaMapper(ISiiConfig config) : base(config)
        {
        }

        #region Mapper

        public override SuministroLRCobrosEmitidas MapDomainToInfra(ICobrosEmitidas cobros)
        {
            //------------------------- Objeto para la Clase -------------------------
            SuministroLRCobrosEmitidas roCobrosEmitidas = new SuministroLRCobrosEmitidas();

            //-------------------- Mapear Cabecera de la cobro -------------------
            if (cobros.CabeceraInstantiated)
            {
                roCobrosEmitidas.Cabecera = new CabeceraSiiCobrosPagos();

                // A configured version code takes precedence over the one carried in the domain
                // header; otherwise the domain enum is converted by member name, so both enums
                // must share names or Enum.Parse throws.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    roCobrosEmitidas.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    roCobrosEmitidas.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), cobros.Cabecera.IDVersionSii.ToString());


                if (cobros.Cabecera.TitularInstantiated)
                {
                    // The service holder type takes NIF, representative and name; the domain
                    // holder's other identification fields are not sent.
                    roCobrosEmitidas.Cabecera.Titular = new PersonaFisicaJuridicaESType
                    {
                        NIF = cobros.Cabecera.Titular.NIF,
                        NIFRepresentante = cobros.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = cobros.Cabecera.Titular.NombreRazon
                    };
                }
            }

            // When the domain flags the list as absent, RegistroLRCobros stays null; an empty list
            // instead yields a zero-length array.
            if (cobros.RegistroCobrosInstantiated)
            {
                // The array is sized from Count before ToList, so the list must not change during
                // mapping or the index i would run past or short of the array.
                roCobrosEmitidas.RegistroLRCobros = new LRCobrosEmitidasType[cobros.RegistroCobros.Count];
                var i = 0;
                foreach (var cobro in cobros.RegistroCobros.ToList())
                {
                    var item = new LRCobrosEmitidasType();
                    // Without an instantiated invoice identity the record is still added, with a
                    // null IDFactura.
                    if (cobro.IdFacturaInstantiated)
                    {
                        item.IDFactura = new IDFacturaExpedidaBCType
                        {
                            NumSerieFacturaEmisor = cobro.IdFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = cobro.IdFactura.FechaExpedicionFacturaEmisor
                        };

                        // Only the issuer NIF is copied, since this service type holds no other
                        // identifier for the issuer.
                        if (cobro.IdFactura.IDEmisorFacturaInstantiated)
                        {
                            item.IDFactura.IDEmisorFactura = new IDFacturaExpedidaBCTypeIDEmisorFactura
                            {
                                NIF = cobro.IdFactura.IDEmisorFactura.NIF,
                            };
                        }
                    }

                    if (cobro.CobrosInstantiated)
                    {
                        // Payment lines follow the same sizing rule as the outer array: Count and
                        // enumeration must agree.
                        item.Cobros = new DatosPagoCobroType[cobro.Cobros.Count];
                        var x = 0;
                        foreach (var cobrosItem in cobro.Cobros.ToList())
                        {
                            var cobroItem = new DatosPagoCobroType
                            {
                                Fecha = cobrosItem.Fecha,
                                Importe = cobrosItem.Importe,
                                Medio = cobrosItem.Medio,
                                Cuenta_O_Medio = cobrosItem.Cuenta_O_Medio
                            };
                            // Order of payment lines is kept, so output position x matches input
                            // position.
                            item.Cobros[x++] = cobroItem;
                        }
                    }

                    roCobrosEmitidas.RegistroLRCobros[i++] = item;

                }
            }

            return roCobrosEmitidas;
        }


        /// <summary>
        /// Rebuilds the domain registration from the service message, deriving every Instantiated
        /// flag from null checks so a round trip keeps which parts were present.
        /// </summary>
        public override ICobrosEmitidas MapInfraToDomain(SuministroLRCobrosEmitidas cobros)
        {
            var roCobrosEmitidas = new CobrosEmitidasEmpresa();

            roCobrosEmitidas.CabeceraInstantiated = cobros.Cabecera != null;
            if (roCobrosEmitidas.CabeceraInstantiated)
            {
                roCobrosEmitidas.Cabecera = new CabeceraSii();

                // The configured version again takes precedence over the value in the message, so
                // the domain header may not reflect what was received.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    roCobrosEmitidas.Cabecera.IDVersionSii = GetCode<VersionSiiTypeEmpresa>(_iDVersionSii);
                else
                    roCobrosEmitidas.Cabecera.IDVersionSii = (VersionSiiTypeEmpresa)Enum.Parse(typeof(VersionSiiTypeEmpresa), cobros.Cabecera.IDVersionSii.ToString());


                roCobrosEmitidas.Cabecera.TitularInstantiated = cobros.Cabecera.Titular != null;
                if (cobros.Cabecera.Titular != null)
                {
                    // The service holder always carries a NIF, so the domain holder is marked as
                    // NIF-identified and never as another identifier.
                    roCobrosEmitidas.Cabecera.Titular = new PersonaFisicaJuridicaEmpresa
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = cobros.Cabecera.Titular.NIF,
                        NombreRazon = cobros.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = cobros.Cabecera.Titular.NIFRepresentante
                    };
                }
            }

            // A null array gives RegistroCobrosInstantiated false and no list; an empty array
            // gives an empty list.
            roCobrosEmitidas.RegistroCobrosInstantiated = cobros.RegistroLRCobros != null;
            if (roCobrosEmitidas.RegistroCobrosInstantiated)
            {
                roCobrosEmitidas.RegistroCobros = new CobrosEmitidaList();

                foreach (var cobro in cobros.RegistroLRCobros)
                {
                    var item = new CobroEmitidaEmpresa();
                    item.IdFacturaInstantiated = cobro.IDFactura != null;
                    if (item.IdFacturaInstantiated)
                    {
                        item.IdFactura = new IDFacturaEmpresa
                        {
                            NumSerieFacturaEmisor = cobro.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = cobro.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        item.IdFactura.IDEmisorFacturaInstantiated = cobro.IDFactura.IDEmisorFactura != null;
                        if (item.IdFactura.IDEmisorFacturaInstantiated)
                        {
                            // Item is set to the same NIF as the NIF property, with
                            // NIFInstantiated true and IDOtroInstantiated false.
                            item.IdFactura.IDEmisorFactura = new IDEmisorFacturaEmpresa
                            {
                                NIF = cobro.IDFactura.IDEmisorFactura.NIF,
                                NIFInstantiated = true,
                                IDOtroInstantiated = false,
                                Item = cobro.IDFactura.IDEmisorFactura.NIF
                            };
                        }
                    }

                    // Records with null Cobros keep the flag false rather than an empty list, so
                    // the absence survives the round trip.
                    item.CobrosInstantiated = cobro.Cobros != null;
                    if (item.CobrosInstantiated)
                    {
                        item.Cobros = new DatosPagoCobroList();
                        foreach (var cobrosItem in cobro.Cobros)
                        {
                            var cobroItem = new DatosPagoCobroEmpresa
                            {
                                Fecha = cobrosItem.Fecha,
                                Importe = cobrosItem.Importe,
                                Medio = cobrosItem.Medio,
                                Cuenta_O_Medio = cobrosItem.Cuenta_O_Medio
                            };
                            item.Cobros.Add(cobroItem);
                        }
                    }
                    roCobrosEmitidas.RegistroCobros.Add(item);
                }
            }

            return roCobrosEmitidas;
        }



        #endregion Fin Mapper

    }
}
