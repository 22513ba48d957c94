// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/Mappers/InmueblesAdicionales/InmueblesAdicionalesAltaMapper.cs, with this web reference's namespaces.
using System;
using System.Linq;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.InmueblesAdicionales
{
    /// <summary>
    /// Maps an additional-property registration between the domain model and the web service
    /// request, in both directions, keeping the Instantiated flags and the null checks in step.
    /// </summary>
    public class InmueblesAdicionalesAltaMapper : MapperBase<IAltaInmueblesAdicionales, SuministroLRInmueblesAdicionales>
    {
        public InmueblesAdicionalesAltaMapper(ISiiConfig config) : base(config)
        {
        }

        public override SuministroLRInmueblesAdicionales MapDomainToInfra(IAltaInmueblesAdicionales altaInmueblesAdicionales)
        {
            var altaPagos = new SuministroLRInmueblesAdicionales();

            // Only an instantiated header is built, so a false flag leaves Cabecera null in the
            // request.
            if (altaInmueblesAdicionales.CabeceraInstantiated)
            {
                altaPagos.Cabecera = new CabeceraSiiCobrosPagos();
                // A configured version string takes precedence over the version carried by the
                // entity, which is read only when the setting is null or empty.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    altaPagos.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    altaPagos.Cabecera.IDVersionSii =
                        (VersionSiiType) Enum.Parse(typeof (VersionSiiType), altaInmueblesAdicionales.Cabecera.IDVersionSii.ToString());

                if (altaInmueblesAdicionales.Cabecera.TitularInstantiated)
                {
                    altaPagos.Cabecera.Titular = new PersonaFisicaJuridicaESType
                    {
                        NIF = altaInmueblesAdicionales.Cabecera.Titular.NIF,
                        NIFRepresentante = altaInmueblesAdicionales.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = altaInmueblesAdicionales.Cabecera.Titular.NombreRazon
                    };
                }

            }

            if (altaInmueblesAdicionales.RegistroInmueblesAdicionalesInstantiated)
            {
                // The array is sized from Count before the loop, so the list must not change while
                // it is being copied, or the index will fall short or overrun.
                altaPagos.RegistroLRInmueblesAdicionales =
                    new LRInmueblesType[altaInmueblesAdicionales.RegistroInmueblesAdicionales.Count];
                int reg = 0;
                // ToList takes a snapshot, so the loop walks a fixed copy while reg indexes the
                // array sized above.
                foreach (var lrInmuebleAdicional in altaInmueblesAdicionales.RegistroInmueblesAdicionales.ToList())
                {
                    var lrInmueblesType = new LRInmueblesType();

                    if (lrInmuebleAdicional.IdFacturaInstantiated)
                    {
                        lrInmueblesType.IDFactura = new IDFacturaExpedidaBCType
                        {
                            NumSerieFacturaEmisor = lrInmuebleAdicional.IdFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = lrInmuebleAdicional.IdFactura.FechaExpedicionFacturaEmisor
                        };
                        if (lrInmuebleAdicional.IdFactura.IDEmisorFacturaInstantiated)
                        {
                            lrInmueblesType.IDFactura.IDEmisorFactura = new IDFacturaExpedidaBCTypeIDEmisorFactura
                            {
                                NIF = lrInmuebleAdicional.IdFactura.IDEmisorFactura.NIF
                            };
                        }
                    }

                    if (lrInmuebleAdicional.DatosInmuebleInstantiated)
                    {
                        // Same pattern as the outer array: the array is sized from Count and
                        // filled in order through dat.
                        lrInmueblesType.DatosInmueble = new DatosInmuebleType[lrInmuebleAdicional.DatosInmueble.Count];
                        int dat = 0;
                        foreach (var iDatosInmueble in lrInmuebleAdicional.DatosInmueble.ToList())
                        {
                            var datosInmueble = new DatosInmuebleType
                            {
                                ReferenciaCatastral = iDatosInmueble.ReferenciaCatastral,
                                SituacionInmueble = iDatosInmueble.SituacionInmueble
                            };
                            lrInmueblesType.DatosInmueble[dat++] = datosInmueble;
                        }

                    }

                    // A record whose flags are all false is still stored as an empty element, so
                    // the request keeps one entry per domain record.
                    altaPagos.RegistroLRInmueblesAdicionales[reg++] = lrInmueblesType;
                }
            }

            return altaPagos;
        }

        public override IAltaInmueblesAdicionales MapInfraToDomain(SuministroLRInmueblesAdicionales altaInmueblesAdicionales)
        {
            IAltaInmueblesAdicionales altaDom = new Domain.Entities.InmueblesAdicionales.Alta.AltaInmueblesAdicionales();

            // On the way back the Instantiated flags come from null checks, so a null in the
            // service object always maps to a false flag.
            altaDom.CabeceraInstantiated = altaInmueblesAdicionales.Cabecera != null;
            if (altaDom.CabeceraInstantiated)
            {
                altaDom.Cabecera = new Domain.Entities.Suministro.CabeceraSii();
                // The version override applies in this direction too, so the configured value
                // replaces the one received.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    altaDom.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    altaDom.Cabecera.IDVersionSii =
                        (Interfaces.Enum.VersionSiiType) Enum.Parse(typeof (Interfaces.Enum.VersionSiiType), altaInmueblesAdicionales.Cabecera.IDVersionSii.ToString());

                altaDom.Cabecera.TitularInstantiated = altaInmueblesAdicionales.Cabecera.Titular != null;
                if (altaDom.Cabecera.TitularInstantiated)
                {
                    // The service holder type carries only a NIF, so the domain holder is always
                    // marked as NIF-based and has no other identifier.
                    altaDom.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica()
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = altaInmueblesAdicionales.Cabecera.Titular.NIF,
                        NombreRazon = altaInmueblesAdicionales.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = altaInmueblesAdicionales.Cabecera.Titular.NIFRepresentante
                    };
                }
            }

            altaDom.RegistroInmueblesAdicionalesInstantiated = altaInmueblesAdicionales.RegistroLRInmueblesAdicionales != null;
            if (altaDom.RegistroInmueblesAdicionalesInstantiated)
            {
                // Unlike the outbound side, a list is built here, so a null entry inside the
                // service array throws NullReferenceException when IDFactura is read.
                altaDom.RegistroInmueblesAdicionales = new Domain.Entities.InmueblesAdicionales.Alta.InmuebleAdicionalList();
                foreach (var lrInmueblesType in altaInmueblesAdicionales.RegistroLRInmueblesAdicionales)
                {
                    IInmuebleAdicional lrInmuebleAdicional = new Domain.Entities.InmueblesAdicionales.Alta.InmuebleAdicional();

                    lrInmuebleAdicional.IdFacturaInstantiated = lrInmueblesType.IDFactura != null;
                    if (lrInmuebleAdicional.IdFacturaInstantiated)
                    {
                        lrInmuebleAdicional.IdFactura = new Domain.Entities.Factura.IDFactura()
                        {
                            NumSerieFacturaEmisor = lrInmueblesType.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = lrInmueblesType.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        lrInmuebleAdicional.IdFactura.IDEmisorFacturaInstantiated =
                            lrInmueblesType.IDFactura.IDEmisorFactura != null;
                        if (lrInmuebleAdicional.IdFactura.IDEmisorFacturaInstantiated)
                        {
                            lrInmuebleAdicional.IdFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura()
                            {
                                NIF = lrInmueblesType.IDFactura.IDEmisorFactura.NIF
                            };
                        }
                    }

                    // A null DatosInmueble gives a false flag and no list, while an empty array
                    // gives a true flag and an empty list.
                    lrInmuebleAdicional.DatosInmuebleInstantiated = lrInmueblesType.DatosInmueble != null;
                    if (lrInmuebleAdicional.DatosInmuebleInstantiated)
                    {
                        lrInmuebleAdicional.DatosInmueble = new Domain.Entities.Factura.FacturasEmitidas.DatosInmuebleList();
                        foreach (var datosInmueble in lrInmueblesType.DatosInmueble)
                        {
                            var iDatosInmueble = new Domain.Entities.Factura.FacturasEmitidas.DatosInmueble()
                            {
                                ReferenciaCatastral = datosInmueble.ReferenciaCatastral,
                                SituacionInmueble = datosInmueble.SituacionInmueble
                            };
                            lrInmuebleAdicional.DatosInmueble.Add(iDatosInmueble);
                        }
                    }

                    altaDom.RegistroInmueblesAdicionales.Add(lrInmuebleAdicional);
                }
            }
            return altaDom;
        }
    }
}
