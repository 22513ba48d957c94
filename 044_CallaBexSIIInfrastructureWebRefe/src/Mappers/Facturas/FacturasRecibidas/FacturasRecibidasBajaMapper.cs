using System;
using System.Linq;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja;
using CallaBex.SII.Interfaces.Entities.Suministro;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factrecibidas;

namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasRecibidas
{
    public class FacturasRecibidasBajaMapper : MapperBase<IBajaFacturasRecibidas, BajaLRFacturasRecibidas>
    {
        public FacturasRecibidasBajaMapper(ISiiConfig config) : base(config) { }

        public override BajaLRFacturasRecibidas MapDomainToInfra(IBajaFacturasRecibidas bajaFacturasRecibidas)
        {
            var result = new BajaLRFacturasRecibidas();

            #region Cabecera
            // Each optional section is written only when its Instantiated flag is set; sections
            // left unset stay null and are omitted from the request.
            if (bajaFacturasRecibidas.CabeceraInstantiated)
            {
                result.Cabecera = new CabeceraSiiBaja();
                // A configured version code overrides the version carried by the filing; otherwise
                // the domain enum is converted to the service enum by name, so both enums must
                // share member names or Enum.Parse throws.
                if (!String.IsNullOrEmpty(_iDVersionSii))
                    result.Cabecera.IDVersionSii = GetCode<es.gob.agenciatributaria.www.factrecibidas.VersionSiiType>(_iDVersionSii);
                else
                    result.Cabecera.IDVersionSii = (es.gob.agenciatributaria.www.factrecibidas.VersionSiiType)Enum.Parse(typeof(es.gob.agenciatributaria.www.factrecibidas.VersionSiiType), bajaFacturasRecibidas.Cabecera.IDVersionSii.ToString());

                if (bajaFacturasRecibidas.Cabecera.TitularInstantiated)
                {
                    result.Cabecera.Titular = new PersonaFisicaJuridicaESType
                    {
                        NIF = bajaFacturasRecibidas.Cabecera.Titular.NIF,
                        NIFRepresentante = bajaFacturasRecibidas.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = bajaFacturasRecibidas.Cabecera.Titular.NombreRazon
                    };
                }
            }
            #endregion

            #region RegistroBaja
            if (bajaFacturasRecibidas.RegistroBajaInstantiated)
            {
                // The array is sized from Count before the list is walked, so every slot is filled
                // only if the enumeration yields exactly Count items.
                result.RegistroLRBajaRecibidas = new LRBajaRecibidasType[bajaFacturasRecibidas.RegistroBaja.Count];

                int index = 0;
                // ToList takes a snapshot, so the loop enumerates a copy rather than the live
                // collection.
                foreach (IFactura factura in bajaFacturasRecibidas.RegistroBaja.ToList())
                {
                    // RefExterna is always copied, even when the period and invoice ID are absent.
                    var baja = new LRBajaRecibidasType { RefExterna = factura.RefExterna };

                    if (factura.PeriodoImpositivoInstantiated)
                    {
                        baja.PeriodoImpositivo = new RegistroSiiPeriodoImpositivo
                        {
                            Ejercicio = factura.PeriodoImpositivo.Ejercicio,
                            Periodo = factura.PeriodoImpositivo.Periodo
                        };
                    }

                    if (factura.IDFacturaInstantiated)
                    {
                        baja.IDFactura = new IDFacturaRecibidaNombreBCType
                        {
                            NumSerieFacturaEmisor = factura.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = factura.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        if (factura.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            baja.IDFactura.IDEmisorFactura = new IDFacturaRecibidaNombreBCTypeIDEmisorFactura
                            {
                                NombreRazon = factura.IDFactura.IDEmisorFactura.NombreRazon
                            };

                            // Both flags are recomputed from the data, overwriting whatever the
                            // caller set, so the branch below follows which identifier is actually
                            // present. A null IDOtro counts as absent, so a NIF alone may be
                            // supplied.
                            factura.IDFactura.IDEmisorFactura.IDOtroInstantiated = factura.IDFactura.IDEmisorFactura.IDOtro != null && factura.IDFactura.IDEmisorFactura.IDOtro.ID != null;
                            factura.IDFactura.IDEmisorFactura.NIFInstantiated = factura.IDFactura.IDEmisorFactura.NIF != null;

                            // You can only fill the ID or NIF (never both at the same time)
                            if (factura.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                // Item holds either an IDOtroType or a plain NIF string; IDOtro
                                // takes precedence, so when both ID and NIF are present only the
                                // foreign ID is sent.
                                baja.IDFactura.IDEmisorFactura.Item = new IDOtroType();
                                ((IDOtroType)baja.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = factura.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                                if (factura.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtroType)baja.IDFactura.IDEmisorFactura.Item).CodigoPais = factura.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
                                }
                                ((IDOtroType)baja.IDFactura.IDEmisorFactura.Item).ID = factura.IDFactura.IDEmisorFactura.IDOtro.ID;
                                ((IDOtroType)baja.IDFactura.IDEmisorFactura.Item).IDType = factura.IDFactura.IDEmisorFactura.IDOtro.IDType;
                            }
                            else if (factura.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // A NIF is sent as a bare string in Item, and MapInfraToDomain
                                // relies on that string type to recognise it.
                                baja.IDFactura.IDEmisorFactura.Item = factura.IDFactura.IDEmisorFactura.NIF;
                            }
                        }
                    }

                    result.RegistroLRBajaRecibidas[index++] = baja;
                }

            }
            #endregion

            return result;

        }

        public override IBajaFacturasRecibidas MapInfraToDomain(BajaLRFacturasRecibidas bajaFacturasRecibidas)
        {
            IBajaFacturasRecibidas result = new BajaFacturasRecibidas();

            #region Cabecera
            // In this direction the Instantiated flags are derived from null checks on the service
            // objects, since the generated types carry no such flags.
            result.CabeceraInstantiated = bajaFacturasRecibidas.Cabecera != null;
            if (result.CabeceraInstantiated)
            {
                result.Cabecera = new Domain.Entities.Suministro.CabeceraSii();

                // Same version rule as in MapDomainToInfra: configuration wins over the value in
                // the response.
                if (!String.IsNullOrEmpty(_iDVersionSii))
                    result.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    result.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), bajaFacturasRecibidas.Cabecera.IDVersionSii.ToString());

                result.Cabecera.TitularInstantiated = bajaFacturasRecibidas.Cabecera.Titular != null;
                if (result.Cabecera.TitularInstantiated)
                {
                    // The service header holder is always a Spanish natural or legal person, so
                    // the domain holder is marked as NIF-identified and never as IDOtro.
                    result.Cabecera.Titular = new PersonaFisicaJuridica
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = bajaFacturasRecibidas.Cabecera.Titular.NIF,
                        NombreRazon = bajaFacturasRecibidas.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = bajaFacturasRecibidas.Cabecera.Titular.NIFRepresentante
                    };
                }
            }
            #endregion

            #region RegistroLRBajaRecibidas
            // A null register array leaves RegistroBaja null; an empty array produces an empty
            // list.
            result.RegistroBajaInstantiated = bajaFacturasRecibidas.RegistroLRBajaRecibidas != null;
            if (result.RegistroBajaInstantiated)
            {
                result.RegistroBaja = new FacturaList();
                foreach (LRBajaRecibidasType baja in bajaFacturasRecibidas.RegistroLRBajaRecibidas)
                {
                    IFactura factura = new Domain.Entities.Factura.Factura
                    {
                        RefExterna = baja.RefExterna,
                    };

                    factura.PeriodoImpositivoInstantiated = baja.PeriodoImpositivo != null;
                    if (factura.PeriodoImpositivoInstantiated)
                    {
                        factura.PeriodoImpositivo = new PeriodoImpositivo
                        {
                            Ejercicio = baja.PeriodoImpositivo.Ejercicio,
                            Periodo = baja.PeriodoImpositivo.Periodo
                        };
                    }

                    factura.IDFacturaInstantiated = baja.IDFactura != null;
                    if (factura.IDFacturaInstantiated)
                    {
                        factura.IDFactura = new Domain.Entities.Factura.IDFactura
                        {
                            NumSerieFacturaEmisor = baja.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = baja.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        factura.IDFactura.IDEmisorFacturaInstantiated = baja.IDFactura.IDEmisorFactura != null;
                        if (factura.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            factura.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura
                            {
                                NombreRazon = baja.IDFactura.IDEmisorFactura.NombreRazon
                            };

                            // The runtime type of Item tells the identifier kind: IDOtroType means
                            // a foreign ID, string means a NIF; any other value leaves both flags
                            // false and no identifier is mapped.
                            factura.IDFactura.IDEmisorFactura.IDOtroInstantiated = baja.IDFactura.IDEmisorFactura.Item is IDOtroType;
                            factura.IDFactura.IDEmisorFactura.NIFInstantiated = baja.IDFactura.IDEmisorFactura.Item is string;

                            // You can only fill the ID or NIF (never both at the same time)
                            if (factura.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                // Item is replaced with a fresh IDOtro before the IDOtro property
                                // is read, so the following assignments go to this new object.
                                factura.IDFactura.IDEmisorFactura.Item = new IDOtro();
                                factura.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((IDOtroType)baja.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;
                                if (factura.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtro)factura.IDFactura.IDEmisorFactura.Item).CodigoPais = ((IDOtroType)baja.IDFactura.IDEmisorFactura.Item).CodigoPais;
                                }
                                ((IDOtro)factura.IDFactura.IDEmisorFactura.Item).ID = ((IDOtroType)baja.IDFactura.IDEmisorFactura.Item).ID;
                                ((IDOtro)factura.IDFactura.IDEmisorFactura.Item).IDType = ((IDOtroType)baja.IDFactura.IDEmisorFactura.Item).IDType;
                            }
                            else if (factura.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // Both Item and NIF receive the same string so that either
                                // accessor returns the NIF.
                                factura.IDFactura.IDEmisorFactura.Item = baja.IDFactura.IDEmisorFactura.Item;
                                factura.IDFactura.IDEmisorFactura.NIF = (string)baja.IDFactura.IDEmisorFactura.Item;
                            }
                        }
                    }

                    result.RegistroBaja.Add(factura);
                }
            }
            #endregion

            return result;
        }
    }
}
