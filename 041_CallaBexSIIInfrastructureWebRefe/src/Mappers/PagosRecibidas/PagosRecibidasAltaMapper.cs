using System;
using System.Linq;
using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.PagosCobros;
using CallaBex.SII.Domain.Entities.PagosCobros.Alta.PagosRecibidas;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.PagosRecibidas
{
    public class PagosRecibidasAltaMapper : MapperBase<IPagosRecibidas, SuministroLRPagosRecibidas>
    {
        public PagosRecibidasAltaMapper(ISiiConfig config) : base(config)
        {
        }

        #region [Overrides]

        public override SuministroLRPagosRecibidas MapDomainToInfra(IPagosRecibidas pagos)
        {
            SuministroLRPagosRecibidas o = new SuministroLRPagosRecibidas();

            if (pagos.CabeceraInstantiated)
            {
                o.Cabecera = new CabeceraSiiCobrosPagos();
                // A version configured on the mapper overrides the one carried by the domain
                // header; otherwise the domain enum is converted by its member name, so both enums
                // must share member names or Enum.Parse throws.
                if (!string.IsNullOrEmpty(this._iDVersionSii))
                    o.Cabecera.IDVersionSii = base.GetCode<VersionSiiType>(this._iDVersionSii);
                else
                    o.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), pagos.Cabecera.IDVersionSii.ToString());

                if (pagos.Cabecera.TitularInstantiated)
                {
                    o.Cabecera.Titular = new PersonaFisicaJuridicaESType()
                    {
                        NIF = pagos.Cabecera.Titular.NIF,
                        NIFRepresentante = pagos.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = pagos.Cabecera.Titular.NombreRazon
                    };
                }
            }

            if (pagos.RegistroPagosInstantiated)
            {
                // Records are written into an array sized from Count and filled by index, so Count
                // must match the number of items the enumeration yields or the array ends with
                // null slots or overflows.
                o.RegistroLRPagos = new eus.gipuzkoa.egoitza.pagosrecibidas.LRPagosEmitidasType[pagos.RegistroPagos.Count];
                int i = 0;
                foreach (var item in pagos.RegistroPagos.ToList())
                {
                    // The pagos-recibidas service reuses the type named for issued payments for
                    // each ledger record; the name is kept as generated.
                    eus.gipuzkoa.egoitza.pagosrecibidas.LRPagosEmitidasType registro = new eus.gipuzkoa.egoitza.pagosrecibidas.LRPagosEmitidasType();
                    if (item.IdFacturaInstantiated)
                    {
                        registro.IDFactura = new eus.gipuzkoa.egoitza.pagosrecibidas.IDFacturaRecibidaNombreBCType()
                        {
                            NumSerieFacturaEmisor = item.IdFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = item.IdFactura.FechaExpedicionFacturaEmisor
                        };

                        if (item.IdFactura.IDEmisorFacturaInstantiated)
                        {
                            registro.IDFactura.IDEmisorFactura = new eus.gipuzkoa.egoitza.pagosrecibidas.IDFacturaRecibidaNombreBCTypeIDEmisorFactura()
                            {
                                NombreRazon = item.IdFactura.IDEmisorFactura.NombreRazon
                            };

                            // These flags are recomputed from the data and written back onto the
                            // domain item, so the mapping mutates its input; IDOtro is checked by
                            // its ID being non-null, and an absent IDOtro counts as not set.
                            item.IdFactura.IDEmisorFactura.IDOtroInstantiated = item.IdFactura.IDEmisorFactura.IDOtro != null && item.IdFactura.IDEmisorFactura.IDOtro.ID != null;
                            item.IdFactura.IDEmisorFactura.NIFInstantiated = item.IdFactura.IDEmisorFactura.NIF != null;

                            // IDOtro wins over NIF: when both are set, only the foreign identifier
                            // is sent, because the single Item slot can hold one choice only.
                            if (item.IdFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                registro.IDFactura.IDEmisorFactura.Item = new eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType();
                                ((eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)(registro.IDFactura.IDEmisorFactura.Item)).CodigoPaisSpecified = item.IdFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;
                                // The specified flag is copied first so the serializer emits
                                // CodigoPais only when the domain marked it as present.
                                if (item.IdFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)(registro.IDFactura.IDEmisorFactura.Item)).CodigoPais = item.IdFactura.IDEmisorFactura.IDOtro.CodigoPais;
                                }
                                ((eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)(registro.IDFactura.IDEmisorFactura.Item)).ID = item.IdFactura.IDEmisorFactura.IDOtro.ID;
                                ((eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)(registro.IDFactura.IDEmisorFactura.Item)).IDType = item.IdFactura.IDEmisorFactura.IDOtro.IDType;
                            }
                            else if (item.IdFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                registro.IDFactura.IDEmisorFactura.Item = item.IdFactura.IDEmisorFactura.NIF;
                            }
                        }
                    }

                    if (item.PagosInstantiated)
                    {
                        // Same fixed-size fill as the outer records: one slot per payment, indexed
                        // by j in enumeration order, so payment order is preserved.
                        registro.Pagos = new eus.gipuzkoa.egoitza.pagosrecibidas.DatosPagoCobroType[item.Pagos.Count];
                        int j = 0;
                        foreach (var itemPago in item.Pagos.ToList())
                        {
                            // Date, amount, means and account are copied unchanged; no formatting
                            // or rounding is applied in either direction.
                            eus.gipuzkoa.egoitza.pagosrecibidas.DatosPagoCobroType pago = new eus.gipuzkoa.egoitza.pagosrecibidas.DatosPagoCobroType()
                            {
                                Fecha = itemPago.Fecha,
                                Importe = itemPago.Importe,
                                Medio = itemPago.Medio,
                                Cuenta_O_Medio = itemPago.Cuenta_O_Medio
                            };
                            registro.Pagos[j++] = pago;
                        }
                    }
                    o.RegistroLRPagos[i++] = registro;
                }
            }

            return o;
        }

        public override IPagosRecibidas MapInfraToDomain(SuministroLRPagosRecibidas pagos)
        {
            IPagosRecibidas o = new AltaPagosRecibidas();

            // Each Instantiated flag is derived from null checks on the incoming message, so
            // absent XML elements become unset domain parts instead of empty objects.
            o.CabeceraInstantiated = (pagos.Cabecera != null);

            if (o.CabeceraInstantiated)
            {
                o.Cabecera = new CabeceraSii();
                // Same precedence as the outgoing direction: the configured version first, else
                // the infrastructure enum converted by name into the domain enum.
                if (!string.IsNullOrEmpty(this._iDVersionSii))
                    o.Cabecera.IDVersionSii = base.GetCode<Interfaces.Enum.VersionSiiType>(this._iDVersionSii);
                else
                    o.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), pagos.Cabecera.IDVersionSii.ToString());

                o.Cabecera.TitularInstantiated = (pagos.Cabecera.Titular != null);
                // The taxpayer always comes back as a NIF holder; the header schema carries no
                // foreign identifier for the owner.
                if (o.Cabecera.TitularInstantiated)
                    o.Cabecera.Titular = new PersonaFisicaJuridica()
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = pagos.Cabecera.Titular.NIF,
                        NombreRazon = pagos.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = pagos.Cabecera.Titular.NIFRepresentante
                    };
            }

            o.RegistroPagosInstantiated = (pagos.RegistroLRPagos != null);
            if (o.RegistroPagosInstantiated)
            {
                // Incoming records are appended in message order, so a round trip keeps the same
                // sequence of invoices and payments.
                o.RegistroPagos = new PagosRecibidaList();
                foreach (var item in pagos.RegistroLRPagos)
                {
                    PagoRecibida registro = new PagoRecibida();

                    registro.IdFacturaInstantiated = (item.IDFactura != null);
                    if (registro.IdFacturaInstantiated)
                    {
                        registro.IdFactura = new IDFactura()
                        {
                            NumSerieFacturaEmisor = item.IDFactura.NumSerieFacturaEmisor,
                            FechaExpedicionFacturaEmisor = item.IDFactura.FechaExpedicionFacturaEmisor
                        };

                        registro.IdFactura.IDEmisorFacturaInstantiated = (item.IDFactura.IDEmisorFactura != null);
                        if (registro.IdFactura.IDEmisorFacturaInstantiated)
                        {
                            registro.IdFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura()
                                {
                                    NombreRazon = item.IDFactura.IDEmisorFactura.NombreRazon
                                };
                            // The choice element arrives as an object: an IDOtroType means a
                            // foreign identifier, a string means a Spanish NIF, and anything else,
                            // including null, leaves both flags false and no identifier is copied.
                            registro.IdFactura.IDEmisorFactura.IDOtroInstantiated = (item.IDFactura.IDEmisorFactura.Item is eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType);
                            registro.IdFactura.IDEmisorFactura.NIFInstantiated = (item.IDFactura.IDEmisorFactura.Item is String);

                            if (registro.IdFactura.IDEmisorFactura.IDOtroInstantiated)
                            {
                                // Assigning a new IDOtro to Item is what makes the IDOtro accessor
                                // return it; the following lines rely on that and cast Item back
                                // to fill it.
                                registro.IdFactura.IDEmisorFactura.Item = new IDOtro();
                                registro.IdFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)item.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;
                                // CodigoPais is copied only when flagged as specified, mirroring
                                // the XML serializer convention where an unspecified country code
                                // is omitted.
                                if (registro.IdFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtro)(registro.IdFactura.IDEmisorFactura.Item)).CodigoPais = ((eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)item.IDFactura.IDEmisorFactura.Item).CodigoPais;
                                }
                                ((IDOtro)(registro.IdFactura.IDEmisorFactura.Item)).ID = ((eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)item.IDFactura.IDEmisorFactura.Item).ID;
                                ((IDOtro)(registro.IdFactura.IDEmisorFactura.Item)).IDType = ((eus.gipuzkoa.egoitza.pagosrecibidas.IDOtroType)item.IDFactura.IDEmisorFactura.Item).IDType;
                            }
                            else if (registro.IdFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                registro.IdFactura.IDEmisorFactura.Item = item.IDFactura.IDEmisorFactura.Item;
                                registro.IdFactura.IDEmisorFactura.NIF = (String)item.IDFactura.IDEmisorFactura.Item;
                            }
                        }
                    }

                    registro.PagosInstantiated = (item.Pagos != null);
                    if (registro.PagosInstantiated)
                    {
                        registro.Pagos = new DatosPagoCobroList();
                        foreach (var itemPago in item.Pagos)
                        {
                            DatosPagoCobro pago = new DatosPagoCobro()
                            {
                                Fecha = itemPago.Fecha,
                                Importe = itemPago.Importe,
                                Medio = itemPago.Medio,
                                Cuenta_O_Medio = itemPago.Cuenta_O_Medio
                            };
                            registro.Pagos.Add(pago);
                        }
                    }
                    o.RegistroPagos.Add(registro);
                }
            }

            return o;
        }
        #endregion
    }
}
