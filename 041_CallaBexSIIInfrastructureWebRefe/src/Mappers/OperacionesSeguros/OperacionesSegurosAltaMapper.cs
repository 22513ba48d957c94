namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.OperacionesSeguros
{
    using System.Linq;
    using CallaBex.SII.Domain.Services.Mappers;
    using System;

    using eus.gipuzkoa.egoitza.optrascendtribu;

    /// <summary>
    /// Maps insurance-operation submissions between the domain model and the immediate VAT
    /// reporting service types, in both directions.
    /// </summary>
    public class OperacionesSegurosAltaMapper : MapperBase<Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.IAltaOperacionesSeguros, SuministroLROperacionesSeguros>
    {
        #region Constructors and Destructors

        public OperacionesSegurosAltaMapper(Interfaces.ISiiConfig config)
            : base(config)
        {
        }

        #endregion

        #region Public Methods

        public override SuministroLROperacionesSeguros MapDomainToInfra(Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.IAltaOperacionesSeguros agencias)
        {
            var mapped = new SuministroLROperacionesSeguros();
            // Each optional section is emitted only when its Instantiated flag is set; the flag,
            // not a null check, governs the outgoing message.
            if (agencias.CabeceraInstantiated)
            {
                mapped.Cabecera = new CabeceraSii { TipoComunicacion = agencias.Cabecera.TipoComunicacion };
                // A configured version overrides whatever the header carries; when none is
                // configured the enum is converted by name, so both enum types must keep matching
                // member names or Parse throws.
                if (!string.IsNullOrEmpty(this._iDVersionSii))
                    mapped.Cabecera.IDVersionSii = GetCode<VersionSiiType>(this._iDVersionSii);
                else
                    mapped.Cabecera.IDVersionSii = (VersionSiiType)System.Enum.Parse(typeof(VersionSiiType), agencias.Cabecera.IDVersionSii.ToString());

                if (agencias.Cabecera.TitularInstantiated)
                {
                    mapped.Cabecera.Titular = new PersonaFisicaJuridicaESType
                        {
                            NIF = agencias.Cabecera.Titular.NIF,
                            NIFRepresentante = agencias.Cabecera.Titular.NIFRepresentante,
                            NombreRazon = agencias.Cabecera.Titular.NombreRazon
                        };
                }
            }

            if (agencias.RegistroInstantiated)
            {
                // The array is sized from Count before iterating, so the snapshot taken by ToList
                // must hold the same number of items or the indexed write below will overrun or
                // leave null slots.
                mapped.RegistroLROperacionesSeguros = new LROperacionesSegurosType[agencias.Registro.Count];
                int j = 0;
                foreach (var oTI in agencias.Registro.ToList())
                {
                    var oItem = new LROperacionesSegurosType
                    {
                        ImporteTotal = oTI.ImporteTotal,
                        ClaveOperacion = oTI.ClaveOperacion
                    };

                    if (oTI.ContraparteInstantiated)
                    {
                        oItem.Contraparte = new PersonaFisicaJuridicaType
                        {
                            NIFRepresentante = oTI.Contraparte.NIFRepresentante,
                            NombreRazon = oTI.Contraparte.NombreRazon
                        };

                        // These flags are recomputed from the data rather than trusted, and this
                        // writes them back onto the caller's domain object. A null IDOtro counts
                        // as absent, so a counterparty may have only a NIF.
                        oTI.Contraparte.IDOtroInstantiated = oTI.Contraparte.IDOtro != null && oTI.Contraparte.IDOtro.ID != null;
                        oTI.Contraparte.NIFInstantiated = oTI.Contraparte.NIF != null;

                        // IDOtro takes precedence: when both an ID and a NIF are present, only the
                        // foreign ID reaches the outgoing choice element and the NIF is dropped.
                        if (oTI.Contraparte.IDOtroInstantiated)
                        {
                            oItem.Contraparte.Item = new IDOtroType();
                            ((IDOtroType)oItem.Contraparte.Item).CodigoPaisSpecified = oTI.Contraparte.IDOtro.CodigoPaisSpecified;
                            // CodigoPais is copied only when flagged as specified, so the
                            // serializer omits the element instead of sending a default country
                            // value.
                            if (oTI.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((IDOtroType)oItem.Contraparte.Item).CodigoPais = oTI.Contraparte.IDOtro.CodigoPais;
                            }
                            ((IDOtroType)oItem.Contraparte.Item).ID = oTI.Contraparte.IDOtro.ID;
                            ((IDOtroType)oItem.Contraparte.Item).IDType = oTI.Contraparte.IDOtro.IDType;
                        }
                        else if (oTI.Contraparte.NIFInstantiated)
                        {
                            oItem.Contraparte.Item = oTI.Contraparte.NIF;
                        }

                    }

                    if (oTI.PeriodoImpositivoInstantiated)
                    {
                        oItem.PeriodoImpositivo = new RegistroSiiPeriodoImpositivo { Ejercicio = oTI.PeriodoImpositivo.Ejercicio, Periodo = oTI.PeriodoImpositivo.Periodo };
                    }

                    if (oTI.EntidadSucedidaInstantiated)
                    {
                        oItem.EntidadSucedida = new PersonaFisicaJuridicaUnicaESType
                            {
                                NIF = oTI.EntidadSucedida.NIF,
                                NombreRazon = oTI.EntidadSucedida.NombreRazon
                            };
                    }

                    mapped.RegistroLROperacionesSeguros[j++] = oItem;
                }
            }

            return mapped;
        }

        public override Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.IAltaOperacionesSeguros MapInfraToDomain(SuministroLROperacionesSeguros agencias)
        {
            var mapped = new Domain.Entities.OperacionTributaria.OperacionesSeguro.Alta.AltaOperacionesSeguros();
            // In this direction the Instantiated flags are derived from null checks on the service
            // object, so a missing element maps to a false flag rather than an empty section.
            mapped.CabeceraInstantiated = agencias.Cabecera != null;
            if (mapped.CabeceraInstantiated)
            {
                mapped.Cabecera = new Domain.Entities.Suministro.CabeceraSii { TipoComunicacion = agencias.Cabecera.TipoComunicacion };
                // Same precedence as the outgoing direction: configured version first, otherwise a
                // by-name conversion between enum types.
                if (!string.IsNullOrEmpty(this._iDVersionSii))
                    mapped.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(this._iDVersionSii);
                else
                    mapped.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)System.Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), agencias.Cabecera.IDVersionSii.ToString());

                mapped.Cabecera.TitularInstantiated = agencias.Cabecera.Titular != null;
                if (mapped.Cabecera.TitularInstantiated)
                {
                    // The header holder in the service type has no foreign-ID alternative, so it
                    // is always rebuilt as NIF-identified.
                    mapped.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                        {
                            IDOtroInstantiated = false,
                            NIFInstantiated = true,
                            NIF = agencias.Cabecera.Titular.NIF,
                            NombreRazon = agencias.Cabecera.Titular.NombreRazon,
                            NIFRepresentante = agencias.Cabecera.Titular.NIFRepresentante
                        };
                }
            }

            // A null record array leaves Registro unset; an empty array yields an empty list with
            // the flag set.
            mapped.RegistroInstantiated = agencias.RegistroLROperacionesSeguros != null;
            if (mapped.RegistroInstantiated)
            {
                mapped.Registro = new Domain.Entities.OperacionTributaria.OperacionesSeguro.Alta.OperacionesSeguroList();
                foreach (var oE in agencias.RegistroLROperacionesSeguros)
                {

                    var oietml = new Domain.Entities.OperacionTributaria.OperacionesSeguro.Alta.OperacionesSeguro
                    {
                        ImporteTotal = oE.ImporteTotal,
                        ClaveOperacion = oE.ClaveOperacion
                    };

                    oietml.ContraparteInstantiated = oE.Contraparte != null;
                    if (oietml.ContraparteInstantiated)
                    {
                        oietml.Contraparte = new Domain.Entities.PersonaFisicaJuridica
                            {
                                NombreRazon = oE.Contraparte.NombreRazon,
                                NIFRepresentante = oE.Contraparte.NIFRepresentante
                            };

                        // The service type carries either an IDOtroType or a NIF string in the
                        // single Item member, so the runtime type of Item alone decides which
                        // domain flag is set; any other value leaves both false and no identifier
                        // is copied.
                        oietml.Contraparte.IDOtroInstantiated = oE.Contraparte.Item is IDOtroType;
                        oietml.Contraparte.NIFInstantiated = oE.Contraparte.Item is string;

                        if (oietml.Contraparte.IDOtroInstantiated)
                        {
                            // Item is assigned first and IDOtro is read straight after, so the
                            // domain IDOtro accessor has to resolve to this same instance for the
                            // following writes to land on it.
                            oietml.Contraparte.Item = new Domain.Entities.Factura.IDOtro();
                            oietml.Contraparte.IDOtro.CodigoPaisSpecified =
                                ((IDOtroType)oE.Contraparte.Item).CodigoPaisSpecified;
                            if (oietml.Contraparte.IDOtro.CodigoPaisSpecified)
                            {
                                ((Domain.Entities.Factura.IDOtro)oietml.Contraparte.Item).CodigoPais =
                                    ((IDOtroType)oE.Contraparte.Item).CodigoPais;
                            }

                            ((Domain.Entities.Factura.IDOtro)oietml.Contraparte.Item).ID =
                                ((IDOtroType)oE.Contraparte.Item).ID;
                            ((Domain.Entities.Factura.IDOtro)oietml.Contraparte.Item).IDType =
                                ((IDOtroType)oE.Contraparte.Item).IDType;
                        }
                        else if (oietml.Contraparte.NIFInstantiated)
                        {
                            oietml.Contraparte.Item = oE.Contraparte.Item;
                            oietml.Contraparte.NIF = (string)oE.Contraparte.Item;
                        }
                    }

                    oietml.PeriodoImpositivoInstantiated = oE.PeriodoImpositivo != null;
                    if (oietml.PeriodoImpositivoInstantiated)
                    {
                        oietml.PeriodoImpositivo = new Domain.Entities.Factura.PeriodoImpositivo
                            {
                                Ejercicio = oE.PeriodoImpositivo.Ejercicio,
                                Periodo = oE.PeriodoImpositivo.Periodo
                            };
                    }

                    oietml.EntidadSucedidaInstantiated = oE.EntidadSucedida != null;
                    if (oietml.EntidadSucedidaInstantiated)
                    {
                        // A predecessor entity is likewise NIF-only on the wire, so both Item and
                        // NIF receive the same value and the foreign-ID flag stays off.
                        oietml.EntidadSucedida = new Domain.Entities.PersonaFisicaJuridica
                            {
                                Item = oE.EntidadSucedida.NIF,
                                IDOtroInstantiated = false,
                                NIFInstantiated = true,
                                NIF = oE.EntidadSucedida.NIF,
                                NombreRazon = oE.EntidadSucedida.NombreRazon
                            };
                    }

                    mapped.Registro.Add(oietml);
                }
            }

            return mapped;
        }

        #endregion
    }
}
