/*
 * Converts a cash-payment submission between the domain model (IAltaCobrosMetalicos /
 * AltaCobrosMetalicos) and the Gipuzkoa web-service proxy type SuministroLRCobrosMetalico, in both
 * directions. MapDomainToInfra copies a section only when its domain *Instantiated flag is set,
 * and MapInfraToDomain sets those flags from whether the proxy section is non-null. In both
 * directions the header version comes from the base field _iDVersionSii when it is non-empty, and
 * otherwise is parsed by enum member name from the source header. A counterparty is identified by
 * a single Item that holds either an IDOtroType/IDOtro or a NIF string.
 */
using System;
using System.Linq;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces.Entities;
using GIPUZKOA = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Domain.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Domain.Entities.Suministro;
using CallaBex.SII.Interfaces.Entities.Suministro;
using CallaBex.SII.Interfaces.Enum;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.CobrosMetalicos
{
    public class CobrosMetalicosAltaMapper
        : MapperBase<IAltaCobrosMetalicos, GIPUZKOA.SuministroLRCobrosMetalico>
    {
        #region Constructors

        /// <summary>
        /// Only hands the config to MapperBase; this class keeps no state of its own.
        /// </summary>
        public CobrosMetalicosAltaMapper(ISiiConfig config)
            : base(config)
        {
        }

        #endregion

        #region Override MapperBase

        /// <summary>
        /// Sections are chosen by the *Instantiated flags, not by null checks, so a flag set to
        /// true on a null section throws NullReferenceException.
        /// </summary>
        public override GIPUZKOA.SuministroLRCobrosMetalico MapDomainToInfra(IAltaCobrosMetalicos cobros)
        {
            var suministro = new GIPUZKOA.SuministroLRCobrosMetalico();

            if (cobros.CabeceraInstantiated)
            {
                // If _iDVersionSii is empty, Enum.Parse works on the member name, so both
                // VersionSiiType enums must share names; an unmatched name throws
                // ArgumentException.
                suministro.Cabecera = new GIPUZKOA.CabeceraSii
                {
                    TipoComunicacion = cobros.Cabecera.TipoComunicacion,
                };
                //Para poder enviar VersionSiiType por webservice y no tener que instalarlos en el Gateway!!!
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    suministro.Cabecera.IDVersionSii = GetCode<GIPUZKOA.VersionSiiType>(_iDVersionSii);
                else
                    suministro.Cabecera.IDVersionSii =
                        (GIPUZKOA.VersionSiiType)Enum.Parse(typeof(GIPUZKOA.VersionSiiType), cobros.Cabecera.IDVersionSii.ToString());

                if (cobros.Cabecera.TitularInstantiated)
                {
                    // The holder is copied field by field, with NIF, representative and name only.
                    suministro.Cabecera.Titular = new GIPUZKOA.PersonaFisicaJuridicaESType
                    {
                        NIF = cobros.Cabecera.Titular.NIF,

                        NIFRepresentante = cobros.Cabecera.Titular.NIFRepresentante,

                        NombreRazon = cobros.Cabecera.Titular.NombreRazon
                    };
                }
            }

            if (cobros.RegistroInstantiated)
            {
                // The array length is taken from Registro.Count before the loop, so the number of
                // items enumerated must match it or the index overruns or leaves null slots.
                suministro.RegistroLRCobrosMetalico = new GIPUZKOA.LRCobrosMetalicoType[cobros.Registro.Count];

                int index = 0;
                // ToList enumerates Registro into a new list before the loop starts.
                foreach (var cobro in cobros.Registro.ToList())
                {
                    // ImporteTotal is copied for every record, whatever its optional sections
                    // hold.
                    var input = new GIPUZKOA.LRCobrosMetalicoType { ImporteTotal = cobro.ImporteTotal };

                    if (cobro.ContraparteInstantiated)
                    {
                        // NIF is not set here; the identifier goes into Item below.
                        input.Contraparte = new GIPUZKOA.PersonaFisicaJuridicaType
                        {
                            NIFRepresentante = cobro.Contraparte.NIFRepresentante,
                            NombreRazon = cobro.Contraparte.NombreRazon
                        };

                        // Recomputes both flags from the data, overwriting the caller's values;
                        // a null IDOtro counts as absent.
                        cobro.Contraparte.IDOtroInstantiated = (cobro.Contraparte.IDOtro != null && cobro.Contraparte.IDOtro.ID != null);
                        cobro.Contraparte.NIFInstantiated = (cobro.Contraparte.NIF != null);

                        // IDOtro wins when both identifiers are present: with IDOtro.ID set and
                        // NIF set, Item becomes an IDOtroType and the NIF is dropped; with neither
                        // present, Item stays null.
                        if (cobro.Contraparte.IDOtroInstantiated)
                        {
                            input.Contraparte.Item = new GIPUZKOA.IDOtroType();
                            ((GIPUZKOA.IDOtroType)input.Contraparte.Item).CodigoPaisSpecified = cobro.Contraparte.IDOtro.CodigoPaisSpecified;

                            // CodigoPais is copied only when flagged; the Specified flag itself is
                            // always carried across.
                            if (cobro.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((GIPUZKOA.IDOtroType)input.Contraparte.Item).CodigoPais = cobro.Contraparte.IDOtro.CodigoPais;
                            }
                            ((GIPUZKOA.IDOtroType)input.Contraparte.Item).ID = cobro.Contraparte.IDOtro.ID;
                            ((GIPUZKOA.IDOtroType)input.Contraparte.Item).IDType = cobro.Contraparte.IDOtro.IDType;
                        }
                        else if (cobro.Contraparte.NIFInstantiated)
                        {
                            // Item holds the bare NIF string, which MapInfraToDomain later
                            // recognises by its string type.
                            input.Contraparte.Item = cobro.Contraparte.NIF;
                        }
                    }

                    // Only NIF and NombreRazon carry over to the single-identifier proxy type.
                    if (cobro.EntidadSucedidaInstantiated)
                    {
                        input.EntidadSucedida = new GIPUZKOA.PersonaFisicaJuridicaUnicaESType
                        {
                            NIF = cobro.EntidadSucedida.NIF,
                            NombreRazon = cobro.EntidadSucedida.NombreRazon
                        };
                    }

                    // The domain PeriodoImpositivo becomes the proxy PeriodoLiquidacion, with year
                    // and period copied unchanged.
                    if (cobro.PeriodoImpositivoInstantiated)
                    {
                        input.PeriodoLiquidacion = new GIPUZKOA.RegistroSiiPeriodoLiquidacion
                        {
                            Ejercicio = cobro.PeriodoImpositivo.Ejercicio,
                            Periodo = cobro.PeriodoImpositivo.Periodo
                        };
                    }

                    // Post-increment writes slots in the same order as Registro.
                    suministro.RegistroLRCobrosMetalico[index++] = input;
                }
            }

            return suministro;
        }
        #endregion

        /// <summary>
        /// Rebuilds every *Instantiated flag from null checks on the proxy object, so the flags on
        /// the result match the sections that are actually present.
        /// </summary>
        public override IAltaCobrosMetalicos MapInfraToDomain(GIPUZKOA.SuministroLRCobrosMetalico cobros)
        {
            var suscripcion = new AltaCobrosMetalicos();

            suscripcion.CabeceraInstantiated = (cobros.Cabecera != null);

            if (suscripcion.CabeceraInstantiated)
            {
                suscripcion.Cabecera = new CabeceraSii
                {
                    TipoComunicacion = cobros.Cabecera.TipoComunicacion
                };

                //Para poder enviar VersionSiiType por webservice y no tener que instalarlos en el Gateway!!!
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    suscripcion.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    suscripcion.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), cobros.Cabecera.IDVersionSii.ToString());

                // A null Titular leaves the flag false and Titular unassigned.
                suscripcion.Cabecera.TitularInstantiated = (cobros.Cabecera.Titular != null);

                if (suscripcion.Cabecera.TitularInstantiated)
                {
                    // The proxy holder has only a NIF, so the domain copy is marked NIF-identified
                    // with IDOtro off; Item is not set.
                    suscripcion.Cabecera.Titular = new PersonaFisicaJuridica
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = cobros.Cabecera.Titular.NIF,
                        NombreRazon = cobros.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = cobros.Cabecera.Titular.NIFRepresentante
                    };
                }
            }

            // When the proxy array is null, Registro is never created and only the flag reports
            // its absence.
            suscripcion.RegistroInstantiated = (cobros.RegistroLRCobrosMetalico != null);

            if (suscripcion.RegistroInstantiated)
            {
                suscripcion.Registro = new CobrosMetalicoList();

                // Records are added in array order, one domain record per proxy entry.
                foreach (GIPUZKOA.LRCobrosMetalicoType suscripciondb in cobros.RegistroLRCobrosMetalico)
                {
                    var record = new CobroMetalico
                    {
                        ImporteTotal = suscripciondb.ImporteTotal,
                        ContraparteInstantiated = suscripciondb.Contraparte != null
                    };

                    if (record.ContraparteInstantiated)
                    {
                        record.Contraparte = new PersonaFisicaJuridica
                        {
                            NombreRazon = suscripciondb.Contraparte.NombreRazon,
                            NIFRepresentante = suscripciondb.Contraparte.NIFRepresentante
                        };
                        // The runtime type of Item decides the identifier kind; a null Item makes
                        // both flags false and leaves Item and NIF unset.
                        record.Contraparte.IDOtroInstantiated = (suscripciondb.Contraparte.Item is GIPUZKOA.IDOtroType);
                        record.Contraparte.NIFInstantiated = (suscripciondb.Contraparte.Item is string);

                        if (record.Contraparte.IDOtroInstantiated)
                        {
                            // Only the country-code flag goes in the initialiser; the other fields
                            // are assigned onto the same IDOtro through casts of Item.
                            record.Contraparte.Item = new IDOtro
                            {
                                CodigoPaisSpecified = ((GIPUZKOA.IDOtroType)suscripciondb.Contraparte.Item).CodigoPaisSpecified
                            };
                            // The country code is copied only when the flag copied just above is
                            // set.
                            if (record.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtro)record.Contraparte.Item).CodigoPais = ((GIPUZKOA.IDOtroType)suscripciondb.Contraparte.Item).CodigoPais;
                            }
                            ((IDOtro)record.Contraparte.Item).ID = ((GIPUZKOA.IDOtroType)suscripciondb.Contraparte.Item).ID;
                            ((IDOtro)record.Contraparte.Item).IDType = ((GIPUZKOA.IDOtroType)suscripciondb.Contraparte.Item).IDType;
                        }
                        else if (record.Contraparte.NIFInstantiated)
                        {
                            // A NIF counterparty is stored both as Item and as NIF, so code
                            // reading either property sees it.
                            record.Contraparte.Item = suscripciondb.Contraparte.Item;
                            record.Contraparte.NIF = (string)suscripciondb.Contraparte.Item;
                        }
                    }

                    record.EntidadSucedidaInstantiated = (suscripciondb.EntidadSucedida != null);

                    if (record.EntidadSucedidaInstantiated)
                    {
                        // The proxy successor entity has only a NIF, so it is mirrored into Item
                        // and NIF and flagged as NIF-identified.
                        record.EntidadSucedida = new PersonaFisicaJuridica
                        {
                            Item = suscripciondb.EntidadSucedida.NIF,
                            IDOtroInstantiated = false,
                            NIFInstantiated = true,
                            NIF = suscripciondb.EntidadSucedida.NIF,
                            NombreRazon = suscripciondb.EntidadSucedida.NombreRazon
                        };
                    }

                    // PeriodoLiquidacion maps back onto PeriodoImpositivo, the reverse of the
                    // domain-to-proxy step.
                    record.PeriodoImpositivoInstantiated = (suscripciondb.PeriodoLiquidacion != null);

                    if (record.PeriodoImpositivoInstantiated)
                    {
                        record.PeriodoImpositivo = new PeriodoImpositivo
                        {
                            Ejercicio = suscripciondb.PeriodoLiquidacion.Ejercicio,
                            Periodo = suscripciondb.PeriodoLiquidacion.Periodo
                        };
                    }

                    suscripcion.Registro.Add(record);
                }
            }

            return suscripcion;
        }
    }
}
