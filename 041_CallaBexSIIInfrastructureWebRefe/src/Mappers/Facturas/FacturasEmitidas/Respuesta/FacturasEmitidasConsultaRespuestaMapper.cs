#region Imports
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.factemitidas;
using CallaBex.SII.Domain.Services.Mappers;
using System;
using System.Linq;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces;
#endregion
namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.Facturas.FacturasEmitidas.Respuesta
{
    /// <summary>
    /// FacturasEmitidasConsultaRespuestaMapper
    /// </summary>
    public class FacturasEmitidasConsultaRespuestaMapper : MapperBase<Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta.IRespuestaConsultaFacturasEmitidas, RespuestaConsultaLRFacturasEmitidasType>
    {
        /// <summary>
        /// FacturasEmitidasConsultaRespuestaMapper
        /// </summary>
        public FacturasEmitidasConsultaRespuestaMapper(ISiiConfig config) : base(config)
        {
        }

        /// <summary>
        /// MapDomainToInfra
        /// </summary>
        public override RespuestaConsultaLRFacturasEmitidasType MapDomainToInfra(Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta.IRespuestaConsultaFacturasEmitidas respuesta)
        {
            // Converts the domain reply to the service's XML type. Every optional part is copied
            // only when its "Instantiated" flag is set, so an unset flag leaves the matching
            // service property null. That null property is then omitted when serialized.
            RespuestaConsultaLRFacturasEmitidasType obj = new RespuestaConsultaLRFacturasEmitidasType
            {
                IndicadorPaginacion = respuesta.IndicadorPaginacion,
                ResultadoConsulta = respuesta.ResultadoConsulta
            };

            if (respuesta.CabeceraInstantiated)
            {
                obj.Cabecera = new eus.gipuzkoa.egoitza.factemitidas.CabeceraConsultaSii();
                // A configured version string takes priority over whatever the domain header says.
                // Otherwise the domain enum is converted by member name, so both enums must share
                // names. Enum.Parse throws an ArgumentException when a name has no match.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    obj.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    obj.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                if (respuesta.Cabecera.TitularInstantiated)
                {
                    obj.Cabecera.Titular = new eus.gipuzkoa.egoitza.factemitidas.PersonaFisicaJuridicaUnicaESType
                    {
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            if (respuesta.PeriodoImpositivoInstantiated)
            {
                obj.PeriodoImpositivo = new eus.gipuzkoa.egoitza.factemitidas.RespuestaConsultaLRFacturasTypePeriodoImpositivo
                {
                    Ejercicio = respuesta.PeriodoImpositivo.Ejercicio,
                    Periodo = respuesta.PeriodoImpositivo.Periodo
                };
            }

            if (respuesta.RespuestaConsultaLrFacturasEmitidasInstantiated)
            {
                // The array is sized from Count before enumeration and filled through a running
                // index. The list therefore must not change while it is being mapped. An empty
                // list yields an empty array, not null.
                obj.RegistroRespuestaConsultaLRFacturasEmitidas = new RegistroRespuestaConsultaEmitidasType[respuesta.RespuestaConsultaLrFacturasEmitidas.Count];
                int i = 0;
                // ToList takes a snapshot so the loop walks a fixed sequence. Each element fills
                // exactly one array slot in original order.
                foreach (var r in respuesta.RespuestaConsultaLrFacturasEmitidas.ToList())
                {
                    var obj2 = new RegistroRespuestaConsultaEmitidasType();

                    if (r.IDFacturaInstantiated)
                    {
                        obj2.IDFactura = new eus.gipuzkoa.egoitza.factemitidas.IDFacturaExpedidaType
                        {
                            NumSerieFacturaEmisor = r.IDFactura.NumSerieFacturaEmisor,
                            NumSerieFacturaEmisorResumenFin = r.IDFactura.NumSerieFacturaEmisorResumenFin,
                            FechaExpedicionFacturaEmisor = r.IDFactura.FechaExpedicionFacturaEmisor,
                            IDEmisorFactura = new IDFacturaExpedidaTypeIDEmisorFactura()
                            {
                                NIF = r.IDFactura.IDEmisorFactura.NIF,
                            },
                        };
                    }

                    if (r.DatosFacturaEmitidaInstantiated)
                    {
                        // The XmlSerializer writes a value-type optional field only when its
                        // matching "Specified" property is true. The flags are copied here, and
                        // each value is then copied below only under its own flag. A flag set
                        // without its value would send the type's default.
                        obj2.DatosFacturaEmitida = new eus.gipuzkoa.egoitza.factemitidas.FacturaRespuestaExpedidaType()
                        {
                            ImporteTransmisionInmueblesSujetoAIVA = r.DatosFacturaEmitida.ImporteTransmisionSujetoAIVA,
                            EmitidaPorTercerosODestinatarioSpecified = r.DatosFacturaEmitida.EmitidaPorTercerosSpecified,
                            VariosDestinatariosSpecified = r.DatosFacturaEmitida.VariosDestinatariosSpecified,
                            CuponSpecified = r.DatosFacturaEmitida.CuponSpecified,
                            Cobros = r.DatosFacturaEmitida.Cobros,
                            TipoFactura = r.DatosFacturaEmitida.TipoFactura,
                            TipoRectificativaSpecified = r.DatosFacturaEmitida.TipoRectificativaSpecified,
                            FechaOperacion = r.DatosFacturaEmitida.FechaOperacion,
                            ClaveRegimenEspecialOTrascendencia = r.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendencia,
                            ClaveRegimenEspecialOTrascendenciaAdicional1Specified = r.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified,
                            ClaveRegimenEspecialOTrascendenciaAdicional2Specified = r.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified,
                            NumRegistroAcuerdoFacturacion = r.DatosFacturaEmitida.NumRegistroAcuerdoFacturacion,
                            ImporteTotal = r.DatosFacturaEmitida.ImporteTotal,
                            BaseImponibleACoste = r.DatosFacturaEmitida.BaseImponibleACoste,
                            DescripcionOperacion = r.DatosFacturaEmitida.DescripcionOperacion,
                            RefExterna = r.DatosFacturaEmitida.RefExterna,
                            FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified = r.DatosFacturaEmitida.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified,
                            MacrodatoSpecified = r.DatosFacturaEmitida.MacrodatoSpecified,
                            FacturaSimplificadaArticulos72_73Specified = r.DatosFacturaEmitida.FacturaSimplificadaArticulos72_73Specified,
                            FacturaSinIdentifDestinatarioAritculo61dSpecified = r.DatosFacturaEmitida.FacturaSinIdentifDestinatarioAritculo61dSpecified,
                            HidrocarburosExtraidosDepositoSpecified = r.DatosFacturaEmitida.HidrocarburosExtraidosDepositoSpecified,
                            RegPrevioGGEEoREDEMEoCompetenciaSpecified = r.DatosFacturaEmitida.RegPrevioGGEEoREDEMEoCompetenciaSpecified
                        };

                        // The following optional values are copied only when flagged. With a false
                        // flag the service field keeps its default and is not serialized.
                        if (r.DatosFacturaEmitida.RegPrevioGGEEoREDEMEoCompetenciaSpecified)
                        {
                            obj2.DatosFacturaEmitida.RegPrevioGGEEoREDEMEoCompetencia = r.DatosFacturaEmitida.RegPrevioGGEEoREDEMEoCompetencia;
                        }

                        if (r.DatosFacturaEmitida.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified)
                        {
                            obj2.DatosFacturaEmitida.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas = r.DatosFacturaEmitida.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas;
                        }
                        if (r.DatosFacturaEmitida.MacrodatoSpecified)
                        {
                            obj2.DatosFacturaEmitida.Macrodato = r.DatosFacturaEmitida.Macrodato;
                        }

                        if (r.DatosFacturaEmitida.FacturaSimplificadaArticulos72_73Specified)
                        {
                            obj2.DatosFacturaEmitida.FacturaSimplificadaArticulos72_73 = r.DatosFacturaEmitida.FacturaSimplificadaArticulos72_73;
                        }

                        if (r.DatosFacturaEmitida.FacturaSinIdentifDestinatarioAritculo61dSpecified)
                        {
                            obj2.DatosFacturaEmitida.FacturaSinIdentifDestinatarioAritculo61d = r.DatosFacturaEmitida.FacturaSinIdentifDestinatarioAritculo61d;
                        }
                        if (r.DatosFacturaEmitida.HidrocarburosExtraidosDepositoSpecified)
                        {
                            obj2.DatosFacturaEmitida.HidrocarburosExtraidosDeposito = r.DatosFacturaEmitida.HidrocarburosExtraidosDeposito;
                        }

                        if (r.DatosFacturaEmitida.DatosInmuebleInstantiated)
                        {
                            // Property entries are copied one for one. The array length equals the
                            // domain list's Count at this point.
                            obj2.DatosFacturaEmitida.DatosInmueble = new DatosInmuebleType[r.DatosFacturaEmitida.DatosInmueble.Count];
                            int j = 0;
                            foreach (var w in r.DatosFacturaEmitida.DatosInmueble.ToList())
                            {
                                var obj3 = new DatosInmuebleType()
                                {
                                    ReferenciaCatastral = w.ReferenciaCatastral,
                                    SituacionInmueble = w.SituacionInmueble
                                };
                                obj2.DatosFacturaEmitida.DatosInmueble[j++] = obj3;
                            }
                        }
                        // The domain name EmitidaPorTerceros maps to the service's
                        // EmitidaPorTercerosODestinatario. The flag was already copied in the
                        // initializer above.
                        if (r.DatosFacturaEmitida.EmitidaPorTercerosSpecified)
                        {
                            obj2.DatosFacturaEmitida.EmitidaPorTercerosODestinatario = r.DatosFacturaEmitida.EmitidaPorTerceros;
                        }

                        if (r.DatosFacturaEmitida.VariosDestinatariosSpecified)
                        {
                            obj2.DatosFacturaEmitida.VariosDestinatarios = r.DatosFacturaEmitida.VariosDestinatarios;
                        }

                        if (r.DatosFacturaEmitida.CuponSpecified)
                        {
                            obj2.DatosFacturaEmitida.Cupon = r.DatosFacturaEmitida.Cupon;
                        }

                        if (r.DatosFacturaEmitida.EntidadSucedidaInstantiated)
                        {
                            obj2.DatosFacturaEmitida.EntidadSucedida = new PersonaFisicaJuridicaUnicaESType()
                            {
                                NIF = r.DatosFacturaEmitida.EntidadSucedida.NIF,
                                NombreRazon = r.DatosFacturaEmitida.EntidadSucedida.NombreRazon
                            };
                        }

                        if (r.DatosFacturaEmitida.ContraparteInstantiated)
                        {
                            // NIF and IDOtro are not set here. They go into the choice slot Item
                            // below, once the flags have decided which identifier applies.
                            obj2.DatosFacturaEmitida.Contraparte = new PersonaFisicaJuridicaType()
                            {
                                NIFRepresentante = r.DatosFacturaEmitida.Contraparte.NIFRepresentante,
                                NombreRazon = r.DatosFacturaEmitida.Contraparte.NombreRazon
                            };

                            // These two flags are recomputed from the domain values here, and the
                            // input object is changed as a side effect. The IDOtro test comes
                            // first and wins. A domain party that has both an IDOtro ID and a NIF
                            // is therefore sent with the IDOtro only.
                            r.DatosFacturaEmitida.Contraparte.IDOtroInstantiated = (r.DatosFacturaEmitida.Contraparte.IDOtro != null && r.DatosFacturaEmitida.Contraparte.IDOtro.ID != null);
                            r.DatosFacturaEmitida.Contraparte.NIFInstantiated = (r.DatosFacturaEmitida.Contraparte.NIF != null);
                            if (r.DatosFacturaEmitida.Contraparte.IDOtroInstantiated)
                            {
                                // Item is a choice slot. It holds either an IDOtroType or a plain
                                // NIF string, and the serializer picks the element name from the
                                // runtime type. Assigning anything else would not serialize as
                                // either element.
                                obj2.DatosFacturaEmitida.Contraparte.Item = new IDOtroType();
                                ((IDOtroType)obj2.DatosFacturaEmitida.Contraparte.Item).CodigoPaisSpecified = r.DatosFacturaEmitida.Contraparte.IDOtro.CodigoPaisSpecified;
                                if (r.DatosFacturaEmitida.Contraparte.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtroType)obj2.DatosFacturaEmitida.Contraparte.Item).CodigoPais = r.DatosFacturaEmitida.Contraparte.IDOtro.CodigoPais;
                                }
                                ((IDOtroType)obj2.DatosFacturaEmitida.Contraparte.Item).ID = r.DatosFacturaEmitida.Contraparte.IDOtro.ID;
                                ((IDOtroType)obj2.DatosFacturaEmitida.Contraparte.Item).IDType = r.DatosFacturaEmitida.Contraparte.IDOtro.IDType;
                            }
                            else if (r.DatosFacturaEmitida.Contraparte.NIFInstantiated)
                            {
                                // The NIF path stores the bare string in Item. The serializer will
                                // write it as the NIF element because it is a string.
                                obj2.DatosFacturaEmitida.Contraparte.Item = r.DatosFacturaEmitida.Contraparte.NIF;
                            }
                        }

                        if (r.DatosFacturaEmitida.TipoDesgloseInstantiated)
                        {
                            obj2.DatosFacturaEmitida.TipoDesglose = new FacturaRespuestaExpedidaTypeTipoDesglose();
                            // The domain model may flag both breakdown kinds. The whole-invoice
                            // breakdown takes priority, because the service slot can hold only one
                            // of the two shapes.
                            if (r.DatosFacturaEmitida.TipoDesglose.DesgloseFacturaInstantiated)
                            {
                                // TipoDesglose.Item takes either a TipoSinDesgloseType or a
                                // TipoConDesgloseType. The serializer chooses the element from
                                // whichever object is stored here.
                                obj2.DatosFacturaEmitida.TipoDesglose.Item = new TipoSinDesgloseType();
                                if (r.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.NoSujetaInstantiated)
                                {
                                    ((TipoSinDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).NoSujeta = new NoSujetaType()
                                    {
                                        ImportePorArticulos7_14_Otros = r.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.NoSujeta.ImportePorArticulos7_14_Otros,
                                        ImporteTAIReglasLocalizacion = r.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.NoSujeta.ImporteTAIReglasLocalizacion
                                    };
                                }

                                if (r.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.SujetaInstantiated)
                                {
                                    ((TipoSinDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).Sujeta = new SujetaType();
                                    // Exempt lines keep their order. The cause of exemption is
                                    // written only when flagged, because it is an optional
                                    // value-type element.
                                    if (r.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.ExentaListInstantiated)
                                    {
                                        ((TipoSinDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).Sujeta.Exenta = new DetalleExentaType[r.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.ExentaList.Count];
                                        int z = 0;
                                        foreach (var y in r.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.ExentaList.ToList())
                                        {
                                            var obj3 = new DetalleExentaType
                                            {
                                                BaseImponible = y.BaseImponible,
                                                CausaExencionSpecified = y.CausaExencionSpecified
                                            };
                                            // With CausaExencionSpecified false the cause stays at
                                            // its default and the serializer leaves it out.
                                            if (y.CausaExencionSpecified)
                                            {
                                                obj3.CausaExencion = y.CausaExencion;
                                            }
                                            ((TipoSinDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).Sujeta.Exenta[z++] = obj3;
                                        }
                                    }
                                    if (r.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.NoExentaInstantiated)
                                    {
                                        ((TipoSinDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).Sujeta.NoExenta = new SujetaTypeNoExenta()
                                        {
                                            TipoNoExenta = r.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.TipoNoExenta
                                        };
                                        // Each VAT line is copied with base, rate, charged tax and
                                        // the equivalence-surcharge rate and amount.
                                        if (r.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVAInstantiated)
                                        {
                                            ((TipoSinDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).Sujeta.NoExenta.DesgloseIVA = new DetalleIVAEmitidaType[r.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVA.Count];
                                            int x = 0;
                                            foreach (var v in r.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVA.ToList())
                                            {
                                                var obj3 = new DetalleIVAEmitidaType()
                                                {
                                                    BaseImponible = v.BaseImponible,
                                                    CuotaRecargoEquivalencia = v.CuotaRecargoEquivalencia,
                                                    CuotaRepercutida = v.CuotaRepercutida,
                                                    TipoImpositivo = v.TipoImpositivo,
                                                    TipoRecargoEquivalencia = v.TipoRecargoEquivalencia
                                                };
                                                ((TipoSinDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).Sujeta.NoExenta.DesgloseIVA[x++] = obj3;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacionInstantiated)
                            {
                                // Split breakdown by operation type. Goods deliveries and services
                                // are held in separate sub-objects, and either, both or neither
                                // may be present.
                                obj2.DatosFacturaEmitida.TipoDesglose.Item = new TipoConDesgloseType();
                                if (r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.EntregaInstantiated)
                                {
                                    ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).Entrega = new TipoSinDesgloseType();
                                    if (r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.NoSujetaInstantiated)
                                    {
                                        ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).Entrega.NoSujeta = new NoSujetaType()
                                        {
                                            ImportePorArticulos7_14_Otros = r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.NoSujeta.ImportePorArticulos7_14_Otros,
                                            ImporteTAIReglasLocalizacion = r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.NoSujeta.ImporteTAIReglasLocalizacion
                                        };
                                    }
                                    if (r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.SujetaInstantiated)
                                    {
                                        ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).Entrega.Sujeta = new SujetaType();
                                        // The delivery exempt lines follow the same rule as the
                                        // whole-invoice breakdown above.
                                        if (r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaListInstantiated)
                                        {
                                            ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).Entrega.Sujeta.Exenta = new DetalleExentaType[r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaList.Count];
                                            int z = 0;
                                            foreach (var y in r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaList.ToList())
                                            {
                                                var obj3 = new DetalleExentaType
                                                {
                                                    BaseImponible = y.BaseImponible,
                                                    CausaExencionSpecified = y.CausaExencionSpecified
                                                };
                                                if (y.CausaExencionSpecified)
                                                {
                                                    obj3.CausaExencion = y.CausaExencion;
                                                }
                                                ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).Entrega.Sujeta.Exenta[z++] = obj3;
                                            }
                                        }
                                        if (r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExentaInstantiated)
                                        {
                                            ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).Entrega.Sujeta.NoExenta = new SujetaTypeNoExenta()
                                            {
                                                TipoNoExenta = r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.TipoNoExenta
                                            };
                                            // The delivery VAT lines carry the surcharge fields,
                                            // unlike the service lines further down.
                                            if (r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVAInstantiated)
                                            {
                                                ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).Entrega.Sujeta.NoExenta.DesgloseIVA = new DetalleIVAEmitidaType[r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVA.Count];
                                                int x = 0;
                                                foreach (var v in r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVA.ToList())
                                                {
                                                    var obj3 = new DetalleIVAEmitidaType()
                                                    {
                                                        BaseImponible = v.BaseImponible,
                                                        CuotaRecargoEquivalencia = v.CuotaRecargoEquivalencia,
                                                        CuotaRepercutida = v.CuotaRepercutida,
                                                        TipoImpositivo = v.TipoImpositivo,
                                                        TipoRecargoEquivalencia = v.TipoRecargoEquivalencia
                                                    };
                                                    ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).Entrega.Sujeta.NoExenta.DesgloseIVA[x++] = obj3;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServiciosInstantiated)
                                {
                                    ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios = new TipoSinDesglosePrestacionType();
                                    if (r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.NoSujetaInstantiated)
                                    {
                                        ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.NoSujeta = new NoSujetaType()
                                        {
                                            ImportePorArticulos7_14_Otros = r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.NoSujeta.ImportePorArticulos7_14_Otros,
                                            ImporteTAIReglasLocalizacion = r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.NoSujeta.ImporteTAIReglasLocalizacion
                                        };
                                    }
                                    if (r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.SujetaInstantiated)
                                    {
                                        ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.Sujeta = new SujetaPrestacionType();
                                        if (r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaListInstantiated)
                                        {
                                            ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.Sujeta.Exenta = new DetalleExentaType[r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaList.Count];
                                            int z = 0;
                                            foreach (var y in r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaList.ToList())
                                            {
                                                var obj3 = new DetalleExentaType
                                                {
                                                    BaseImponible = y.BaseImponible,
                                                    CausaExencionSpecified = y.CausaExencionSpecified
                                                };
                                                if (y.CausaExencionSpecified)
                                                {
                                                    obj3.CausaExencion = y.CausaExencion;
                                                }
                                                ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.Sujeta.Exenta[z++] = obj3;
                                            }
                                        }
                                        if (r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExentaInstantiated)
                                        {
                                            ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.Sujeta.NoExenta = new SujetaPrestacionTypeNoExenta()
                                            {
                                                TipoNoExenta = r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.TipoNoExenta
                                            };
                                            if (r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVAInstantiated)
                                            {
                                                ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.Sujeta.NoExenta.DesgloseIVA = new DetalleIVAEmitidaPrestacionType[r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVA.Count];
                                                int x = 0;
                                                foreach (var v in r.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVA.ToList())
                                                {
                                                    // The service line type carries only base, rate and
                                                    // charged tax. Any equivalence-surcharge values on
                                                    // the domain line are not sent for services.
                                                    var obj3 = new DetalleIVAEmitidaPrestacionType()
                                                    {
                                                        BaseImponible = v.BaseImponible,
                                                        TipoImpositivo = v.TipoImpositivo,
                                                        CuotaRepercutida = v.CuotaRepercutida
                                                    };
                                                    ((TipoConDesgloseType)obj2.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.Sujeta.NoExenta.DesgloseIVA[x++] = obj3;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (r.DatosFacturaEmitida.TipoRectificativaSpecified)
                        {
                            obj2.DatosFacturaEmitida.TipoRectificativa = r.DatosFacturaEmitida.TipoRectificativa;
                        }

                        if (r.DatosFacturaEmitida.FacturasAgrupadasInstantiated)
                        {
                            // Grouped invoices carry only a number and an issue date. The issuer
                            // is the invoice's own.
                            obj2.DatosFacturaEmitida.FacturasAgrupadas = new IDFacturaARType[r.DatosFacturaEmitida.FacturasAgrupadas.Count];
                            int k = 0;
                            foreach (var crd in r.DatosFacturaEmitida.FacturasAgrupadas.ToList())
                            {
                                var obj3 = new IDFacturaARType()
                                {
                                    FechaExpedicionFacturaEmisor = crd.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = crd.NumSerieFacturaEmisor
                                };
                                obj2.DatosFacturaEmitida.FacturasAgrupadas[k++] = obj3;
                            }
                        }

                        if (r.DatosFacturaEmitida.FacturasRectificadasInstantiated)
                        {
                            // Rectified invoices use the same two-field identifier as grouped
                            // invoices.
                            obj2.DatosFacturaEmitida.FacturasRectificadas = new IDFacturaARType[r.DatosFacturaEmitida.FacturasRectificadas.Count];
                            int k = 0;
                            foreach (var crd in r.DatosFacturaEmitida.FacturasRectificadas.ToList())
                            {
                                var obj3 = new IDFacturaARType()
                                {
                                    FechaExpedicionFacturaEmisor = crd.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = crd.NumSerieFacturaEmisor
                                };
                                obj2.DatosFacturaEmitida.FacturasRectificadas[k++] = obj3;
                            }
                        }

                        if (r.DatosFacturaEmitida.ImporteRectificacionInstantiated)
                        {
                            // Created only when the domain flags it. Otherwise the rectification
                            // amounts stay absent from the message.
                            obj2.DatosFacturaEmitida.ImporteRectificacion = new eus.gipuzkoa.egoitza.factemitidas.DesgloseRectificacionType()
                            {
                                BaseRectificada = r.DatosFacturaEmitida.ImporteRectificacion.BaseRectificada,
                                CuotaRecargoRectificado = r.DatosFacturaEmitida.ImporteRectificacion.CuotaRecargoRectificado,
                                CuotaRectificada = r.DatosFacturaEmitida.ImporteRectificacion.CuotaRectificada
                            };
                        }

                        if (r.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified)
                        {
                            obj2.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional1 = r.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional1;
                        }

                        if (r.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified)
                        {
                            obj2.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional2 = r.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional2;
                        }
                    }

                    if (r.DatosPresentacionInstantiated)
                    {
                        obj2.DatosPresentacion = new eus.gipuzkoa.egoitza.factemitidas.DatosPresentacion2Type()
                        {
                            CSV = r.DatosPresentacion.CSV,
                            NIFPresentador = r.DatosPresentacion.NIFPresentador,
                            TimestampPresentacion = r.DatosPresentacion.TimestampPresentacion
                        };
                    }

                    if (r.EstadoFacturaInstantiated)
                    {
                        // The registration status is set to a fixed value here and not taken from
                        // the domain object. The error code and description are still copied as
                        // they are.
                        obj2.EstadoFactura = new EstadoFacturaType()
                        {
                            EstadoCuadreSpecified = r.EstadoFactura.EstadoCuadreSpecified,
                            TimestampEstadoCuadre = r.EstadoFactura.TimestampEstadoCuadre,
                            TimestampUltimaModificacion = r.EstadoFactura.TimestampUltimaModificacion,
                            EstadoRegistro = Interfaces.Enum.EstadoRegistroSIIType.Correcta,
                            CodigoErrorRegistro = r.EstadoFactura.CodigoErrorRegistro,
                            DescripcionErrorRegistro = r.EstadoFactura.DescripcionErrorRegistro
                        };

                        // The reconciliation status is a value type, so it is written only when
                        // its Specified flag is true.
                        if (r.EstadoFactura.EstadoCuadreSpecified)
                        {
                            obj2.EstadoFactura.EstadoCuadre = r.EstadoFactura.EstadoCuadre;
                        }
                    }
                    if (r.DatosDescuadreContraparteInstantiated)
                    {
                        // Totals reported when the counterparty's declaration does not match this
                        // invoice, copied as given.
                        obj2.DatosDescuadreContraparte = new eus.gipuzkoa.egoitza.factemitidas.DatosDescuadreContraparteType()
                        {
                            SumBaseImponibleISP = r.DatosDescuadreContraparte.SumBaseImponibleISP,
                            SumBaseImponible = r.DatosDescuadreContraparte.SumBaseImponible,
                            SumCuota = r.DatosDescuadreContraparte.SumCuota,
                            SumCuotaRecargoEquivalencia = r.DatosDescuadreContraparte.SumCuotaRecargoEquivalencia,
                            ImporteTotal = r.DatosDescuadreContraparte.ImporteTotal
                        };
                    }
                    // Stores the built record at the next slot, matching the snapshot order.
                    obj.RegistroRespuestaConsultaLRFacturasEmitidas[i++] = obj2;
                }
            }
            return obj;
        }


        /// <summary>
        /// MapInfraToDomain
        /// </summary>
        public override Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta.IRespuestaConsultaFacturasEmitidas MapInfraToDomain(RespuestaConsultaLRFacturasEmitidasType respuesta)
        {
            // The reverse mapping uses the same convention: each "Instantiated" flag is derived
            // from whether the service object is non-null, and the nested object is built only
            // when its flag is true. Later code reads only the flags, never the null check again.
            var result = new Domain.Entities.Factura.FacturasEmitidas.Consulta.Respuesta.RespuestaConsultaFacturasEmitidas
            {
                IndicadorPaginacion = respuesta.IndicadorPaginacion,
                ResultadoConsulta = respuesta.ResultadoConsulta,
                CabeceraInstantiated = (respuesta.Cabecera != null),
            };

            if (result.CabeceraInstantiated)
            {
                result.Cabecera = new Domain.Entities.Consulta.CabeceraConsultaSii
                {
                    TitularInstantiated = (respuesta.Cabecera.Titular != null),
                };
                // Same rule as the outgoing direction. The configured version wins when it is
                // non-empty, and otherwise the reply's value is converted by name between the two
                // enums, throwing if a name is missing.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    result.Cabecera.IDVersionSii = GetCode<Interfaces.Enum.VersionSiiType>(_iDVersionSii);
                else
                    result.Cabecera.IDVersionSii = (Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(Interfaces.Enum.VersionSiiType), respuesta.Cabecera.IDVersionSii.ToString());

                if (result.Cabecera.TitularInstantiated)
                {
                    // The header holder is always a NIF-identified party in this reply. IDOtro is
                    // forced off and NIF on, so domain code never tries to read a foreign ID here.
                    result.Cabecera.Titular = new Domain.Entities.PersonaFisicaJuridica
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = respuesta.Cabecera.Titular.NIF,
                        NombreRazon = respuesta.Cabecera.Titular.NombreRazon
                    };
                }
            }

            result.PeriodoImpositivoInstantiated = (respuesta.PeriodoImpositivo != null);
            if (result.PeriodoImpositivoInstantiated)
            {
                result.PeriodoImpositivo = new Domain.Entities.Respuesta.RespuestaConsultaPeriodoImpositivo
                {
                    Ejercicio = respuesta.PeriodoImpositivo.Ejercicio,
                    Periodo = respuesta.PeriodoImpositivo.Periodo
                };
            }

            result.RespuestaConsultaLrFacturasEmitidasInstantiated = (respuesta.RegistroRespuestaConsultaLRFacturasEmitidas != null);
            if (result.RespuestaConsultaLrFacturasEmitidasInstantiated)
            {
                result.RespuestaConsultaLrFacturasEmitidas = new Domain.Entities.Factura.FacturasEmitidas.Consulta.Respuesta.RespuestaConsultaFacturaEmitidaList();
                // Records keep the service order in the domain list. A null array leaves the list
                // unset, while an empty array gives an empty list.
                foreach (var r in respuesta.RegistroRespuestaConsultaLRFacturasEmitidas)
                {
                    var item = new Domain.Entities.Factura.FacturasEmitidas.Consulta.Respuesta.RespuestaConsultaFacturaEmitida
                    {
                        IDFacturaInstantiated = (r.IDFactura != null)
                    };

                    if (item.IDFacturaInstantiated)
                    {
                        item.IDFactura = new Domain.Entities.Factura.IDFactura
                        {
                            NumSerieFacturaEmisor = r.IDFactura.NumSerieFacturaEmisor,
                            NumSerieFacturaEmisorResumenFin = r.IDFactura.NumSerieFacturaEmisorResumenFin,
                            FechaExpedicionFacturaEmisor = r.IDFactura.FechaExpedicionFacturaEmisor,
                            IDEmisorFacturaInstantiated = (r.IDFactura.IDEmisorFactura != null)
                        };
                        
                        if (item.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            item.IDFactura.IDEmisorFactura = new Domain.Entities.Factura.IDEmisorFactura
                            {
                                IDOtroInstantiated = false,
                                NIFInstantiated = true,
                                NIF = r.IDFactura.IDEmisorFactura.NIF,
                                Item = r.IDFactura.IDEmisorFactura.NIF
                            };
                        }
                    }

                    // Invoice data is optional per record. Without it only the identifier,
                    // submission and status parts can be present.
                    item.DatosFacturaEmitidaInstantiated = (r.DatosFacturaEmitida != null);
                    if (item.DatosFacturaEmitidaInstantiated)
                    {
                        // The initializer copies the Specified flags. Several are assigned again
                        // below just before their values, with the same result.
                        item.DatosFacturaEmitida = new Domain.Entities.Factura.FacturasEmitidas.Consulta.Respuesta.FacturaEmitidaDetalleConCobros
                        {
                            ImporteTransmisionSujetoAIVA = r.DatosFacturaEmitida.ImporteTransmisionInmueblesSujetoAIVA,
                            EmitidaPorTercerosSpecified = r.DatosFacturaEmitida.EmitidaPorTercerosODestinatarioSpecified,
                            VariosDestinatariosSpecified = r.DatosFacturaEmitida.VariosDestinatariosSpecified,
                            CuponSpecified = r.DatosFacturaEmitida.CuponSpecified,
                            Cobros = r.DatosFacturaEmitida.Cobros,
                            TipoFactura = r.DatosFacturaEmitida.TipoFactura,
                            TipoRectificativaSpecified = r.DatosFacturaEmitida.TipoRectificativaSpecified,
                            FechaOperacion = r.DatosFacturaEmitida.FechaOperacion,
                            ClaveRegimenEspecialOTrascendencia = r.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendencia,
                            ClaveRegimenEspecialOTrascendenciaAdicional1Specified = r.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified,
                            ClaveRegimenEspecialOTrascendenciaAdicional2Specified = r.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified,
                            NumRegistroAcuerdoFacturacion = r.DatosFacturaEmitida.NumRegistroAcuerdoFacturacion,
                            ImporteTotal = r.DatosFacturaEmitida.ImporteTotal,
                            BaseImponibleACoste = r.DatosFacturaEmitida.BaseImponibleACoste,
                            DescripcionOperacion = r.DatosFacturaEmitida.DescripcionOperacion,
                            RefExterna = r.DatosFacturaEmitida.RefExterna,
                            FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified = r.DatosFacturaEmitida.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified,
                            MacrodatoSpecified = r.DatosFacturaEmitida.MacrodatoSpecified,
                            FacturaSimplificadaArticulos72_73Specified = r.DatosFacturaEmitida.FacturaSimplificadaArticulos72_73Specified,
                            FacturaSinIdentifDestinatarioAritculo61dSpecified = r.DatosFacturaEmitida.FacturaSinIdentifDestinatarioAritculo61dSpecified,
                            HidrocarburosExtraidosDepositoSpecified = r.DatosFacturaEmitida.HidrocarburosExtraidosDepositoSpecified,
                            RegPrevioGGEEoREDEMEoCompetenciaSpecified = r.DatosFacturaEmitida.RegPrevioGGEEoREDEMEoCompetenciaSpecified
                        };

                        if (r.DatosFacturaEmitida.RegPrevioGGEEoREDEMEoCompetenciaSpecified)
                        {
                            item.DatosFacturaEmitida.RegPrevioGGEEoREDEMEoCompetencia = r.DatosFacturaEmitida.RegPrevioGGEEoREDEMEoCompetencia;
                        }

                        // From here the flag is read from the domain object already filled. It
                        // holds the same value as the service flag copied in the initializer.
                        if (item.DatosFacturaEmitida.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified)
                        {
                            item.DatosFacturaEmitida.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas = r.DatosFacturaEmitida.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas;
                        }
                        if (item.DatosFacturaEmitida.MacrodatoSpecified)
                        {
                            item.DatosFacturaEmitida.Macrodato = r.DatosFacturaEmitida.Macrodato;
                        }

                        if (item.DatosFacturaEmitida.FacturaSimplificadaArticulos72_73Specified)
                        {
                            item.DatosFacturaEmitida.FacturaSimplificadaArticulos72_73 = r.DatosFacturaEmitida.FacturaSimplificadaArticulos72_73;
                        }

                        if (item.DatosFacturaEmitida.FacturaSinIdentifDestinatarioAritculo61dSpecified)
                        {
                            item.DatosFacturaEmitida.FacturaSinIdentifDestinatarioAritculo61d = r.DatosFacturaEmitida.FacturaSinIdentifDestinatarioAritculo61d;
                        }
                        if (item.DatosFacturaEmitida.HidrocarburosExtraidosDepositoSpecified)
                        {
                            item.DatosFacturaEmitida.HidrocarburosExtraidosDeposito = r.DatosFacturaEmitida.HidrocarburosExtraidosDeposito;
                        }

                        // A null property array leaves the domain list unset, while an empty array
                        // gives an empty list.
                        item.DatosFacturaEmitida.DatosInmuebleInstantiated = (r.DatosFacturaEmitida.DatosInmueble != null);
                        if (item.DatosFacturaEmitida.DatosInmuebleInstantiated)
                        {
                            item.DatosFacturaEmitida.DatosInmueble = new Domain.Entities.Factura.FacturasEmitidas.DatosInmuebleList();
                            foreach (var w in r.DatosFacturaEmitida.DatosInmueble)
                            {
                                var obj3 = new Domain.Entities.Factura.FacturasEmitidas.DatosInmueble()
                                {
                                    ReferenciaCatastral = w.ReferenciaCatastral,
                                    SituacionInmueble = w.SituacionInmueble
                                };
                                item.DatosFacturaEmitida.DatosInmueble.Add(obj3);
                            }
                        }

                        // The service's EmitidaPorTercerosODestinatario is stored as the domain's
                        // EmitidaPorTerceros.
                        item.DatosFacturaEmitida.EmitidaPorTercerosSpecified = r.DatosFacturaEmitida.EmitidaPorTercerosODestinatarioSpecified;
                        if (item.DatosFacturaEmitida.EmitidaPorTercerosSpecified)
                        {
                            item.DatosFacturaEmitida.EmitidaPorTerceros = r.DatosFacturaEmitida.EmitidaPorTercerosODestinatario;
                        }

                        item.DatosFacturaEmitida.VariosDestinatariosSpecified = r.DatosFacturaEmitida.VariosDestinatariosSpecified;
                        if (item.DatosFacturaEmitida.VariosDestinatariosSpecified)
                        {
                            item.DatosFacturaEmitida.VariosDestinatarios = r.DatosFacturaEmitida.VariosDestinatarios;
                        }

                        item.DatosFacturaEmitida.CuponSpecified = r.DatosFacturaEmitida.CuponSpecified;
                        if (r.DatosFacturaEmitida.CuponSpecified)
                        {
                            item.DatosFacturaEmitida.Cupon = r.DatosFacturaEmitida.Cupon;
                        }

                        item.DatosFacturaEmitida.EntidadSucedidaInstantiated = (r.DatosFacturaEmitida.EntidadSucedida != null);
                        if (item.DatosFacturaEmitida.EntidadSucedidaInstantiated)
                        {
                            item.DatosFacturaEmitida.EntidadSucedida = new Domain.Entities.PersonaFisicaJuridica
                            {
                                Item = r.DatosFacturaEmitida.EntidadSucedida.NIF,
                                IDOtroInstantiated = false,
                                NIFInstantiated = true,
                                NIF = r.DatosFacturaEmitida.EntidadSucedida.NIF,
                                NombreRazon = r.DatosFacturaEmitida.EntidadSucedida.NombreRazon
                            };
                        }

                        // Name and representative are copied first. The identifier is taken from
                        // the choice slot below.
                        item.DatosFacturaEmitida.ContraparteInstantiated = (r.DatosFacturaEmitida.Contraparte != null);
                        if (item.DatosFacturaEmitida.ContraparteInstantiated)
                        {
                            item.DatosFacturaEmitida.Contraparte = new Domain.Entities.PersonaFisicaJuridica
                            {
                                NombreRazon = r.DatosFacturaEmitida.Contraparte.NombreRazon,
                                NIFRepresentante = r.DatosFacturaEmitida.Contraparte.NIFRepresentante
                            };

                            // Which identifier the counterparty has is decided by the runtime type
                            // of the choice slot. An IDOtroType means a foreign ID and a string
                            // means a NIF. If Item is null, both flags end up false and the domain
                            // party keeps only its name and representative.
                            item.DatosFacturaEmitida.Contraparte.IDOtroInstantiated = (r.DatosFacturaEmitida.Contraparte.Item is IDOtroType);
                            item.DatosFacturaEmitida.Contraparte.NIFInstantiated = (r.DatosFacturaEmitida.Contraparte.Item is string);
                            if (item.DatosFacturaEmitida.Contraparte.IDOtroInstantiated)
                            {
                                // Item is set to a new IDOtro before the IDOtro property is read.
                                // The next line depends on IDOtro exposing that same object
                                // through Item.
                                item.DatosFacturaEmitida.Contraparte.Item = new Domain.Entities.Factura.IDOtro();
                                item.DatosFacturaEmitida.Contraparte.IDOtro.CodigoPaisSpecified = ((IDOtroType)r.DatosFacturaEmitida.Contraparte.Item).CodigoPaisSpecified;
                                if (item.DatosFacturaEmitida.Contraparte.IDOtro.CodigoPaisSpecified)
                                {
                                    ((Domain.Entities.Factura.IDOtro)item.DatosFacturaEmitida.Contraparte.Item).CodigoPais = ((IDOtroType)r.DatosFacturaEmitida.Contraparte.Item).CodigoPais;
                                }
                                ((Domain.Entities.Factura.IDOtro)item.DatosFacturaEmitida.Contraparte.Item).ID = ((IDOtroType)r.DatosFacturaEmitida.Contraparte.Item).ID;
                                ((Domain.Entities.Factura.IDOtro)item.DatosFacturaEmitida.Contraparte.Item).IDType = ((IDOtroType)r.DatosFacturaEmitida.Contraparte.Item).IDType;
                            }
                            else if (item.DatosFacturaEmitida.Contraparte.NIFInstantiated)
                            {
                                // For the NIF case the value goes into both Item and NIF. Domain
                                // code that reads either property then sees the same string.
                                item.DatosFacturaEmitida.Contraparte.Item = r.DatosFacturaEmitida.Contraparte.Item;
                                item.DatosFacturaEmitida.Contraparte.NIF = (string)r.DatosFacturaEmitida.Contraparte.Item;
                            }
                        }

                        item.DatosFacturaEmitida.TipoDesgloseInstantiated = (r.DatosFacturaEmitida.TipoDesglose != null);
                        if (item.DatosFacturaEmitida.TipoDesgloseInstantiated)
                        {
                            item.DatosFacturaEmitida.TipoDesglose = new Domain.Entities.Factura.FacturasEmitidas.FacturaExpedidaTipoDesglose();
                            // The breakdown choice is decided by the type in Item.
                            // TipoSinDesgloseType means a whole-invoice breakdown. Only when that
                            // test fails is TipoConDesgloseType checked, so at most one of the two
                            // branches is filled.
                            item.DatosFacturaEmitida.TipoDesglose.DesgloseFacturaInstantiated = r.DatosFacturaEmitida.TipoDesglose.Item is TipoSinDesgloseType;
                            if (item.DatosFacturaEmitida.TipoDesglose.DesgloseFacturaInstantiated)
                            {
                                item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura = new Domain.Entities.Factura.FacturasEmitidas.TipoSinDesglose();
                                item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.NoSujetaInstantiated = (((TipoSinDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).NoSujeta != null);
                                if (item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.NoSujetaInstantiated)
                                {
                                    item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.NoSujeta = new Domain.Entities.Factura.FacturasEmitidas.NoSujeta
                                    {
                                        ImportePorArticulos7_14_Otros = ((TipoSinDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).NoSujeta.ImportePorArticulos7_14_Otros,
                                        ImporteTAIReglasLocalizacion = ((TipoSinDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).NoSujeta.ImporteTAIReglasLocalizacion
                                    };
                                }

                                item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.SujetaInstantiated = (((TipoSinDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Sujeta != null);
                                if (item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.SujetaInstantiated)
                                {
                                    item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta = new Domain.Entities.Factura.FacturasEmitidas.Sujeta();
                                    // Each nested level follows the same null-to-flag rule, so a
                                    // missing Exenta or NoExenta in the reply simply leaves its
                                    // flag false.
                                    item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.ExentaListInstantiated = (((TipoSinDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Sujeta.Exenta != null);
                                    if (item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.ExentaListInstantiated)
                                    {
                                        item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.ExentaList = new Domain.Entities.Factura.FacturasEmitidas.SujetaExentaList();
                                        foreach (var y in ((TipoSinDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Sujeta.Exenta)
                                        {
                                            var obj3 = new Domain.Entities.Factura.FacturasEmitidas.SujetaExenta
                                            {
                                                BaseImponible = y.BaseImponible,
                                                CausaExencionSpecified = y.CausaExencionSpecified
                                            };
                                            // The exemption cause is copied only under its flag,
                                            // so an unflagged cause keeps the domain default.
                                            if (y.CausaExencionSpecified)
                                            {
                                                obj3.CausaExencion = y.CausaExencion;
                                            }
                                            item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.ExentaList.Add(obj3);
                                        }
                                    }

                                    item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.NoExentaInstantiated = (((TipoSinDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Sujeta.NoExenta != null);
                                    if (item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.NoExentaInstantiated)
                                    {
                                        item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.NoExenta = new Domain.Entities.Factura.FacturasEmitidas.SujetaNoExenta
                                        {
                                            TipoNoExenta = ((TipoSinDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Sujeta.NoExenta.TipoNoExenta
                                        };
                                        item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVAInstantiated = (((TipoSinDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Sujeta.NoExenta.DesgloseIVA != null);
                                        if (item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVAInstantiated)
                                        {
                                            item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVA = new Domain.Entities.Factura.FacturasEmitidas.DetalleIvaEmitidaList();
                                            foreach (var v in ((TipoSinDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Sujeta.NoExenta.DesgloseIVA)
                                            {
                                                var obj3 = new Domain.Entities.Factura.FacturasEmitidas.DetalleIvaEmitida
                                                {
                                                    BaseImponible = v.BaseImponible,
                                                    CuotaRecargoEquivalencia = v.CuotaRecargoEquivalencia,
                                                    CuotaRepercutida = v.CuotaRepercutida,
                                                    TipoImpositivo = v.TipoImpositivo,
                                                    TipoRecargoEquivalencia = v.TipoRecargoEquivalencia
                                                };
                                                item.DatosFacturaEmitida.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVA.Add(obj3);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Reached only when Item is not a TipoSinDesgloseType. If Item is
                                // null or another type, both breakdown flags stay false and
                                // TipoDesglose is left empty.
                                item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacionInstantiated = (r.DatosFacturaEmitida.TipoDesglose.Item is TipoConDesgloseType);
                                if (item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacionInstantiated)
                                {
                                    item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion = new Domain.Entities.Factura.FacturasEmitidas.TipoConDesglose();
                                    item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.EntregaInstantiated = (((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Entrega != null);
                                    if (item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.EntregaInstantiated)
                                    {
                                        item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega = new Domain.Entities.Factura.FacturasEmitidas.TipoSinDesglose();
                                        item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.NoSujetaInstantiated = (((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Entrega.NoSujeta != null);
                                        if (item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.NoSujetaInstantiated)
                                        {
                                            item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.NoSujeta = new Domain.Entities.Factura.FacturasEmitidas.NoSujeta
                                            {
                                                ImportePorArticulos7_14_Otros = ((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Entrega.NoSujeta.ImportePorArticulos7_14_Otros,
                                                ImporteTAIReglasLocalizacion = ((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Entrega.NoSujeta.ImporteTAIReglasLocalizacion
                                            };
                                        }
                                        item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.SujetaInstantiated = (((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Entrega.Sujeta != null);
                                        if (item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.SujetaInstantiated)
                                        {
                                            item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta = new Domain.Entities.Factura.FacturasEmitidas.Sujeta();
                                            item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaListInstantiated = (((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Entrega.Sujeta.Exenta != null);
                                            if (item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaListInstantiated)
                                            {
                                                item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaList = new Domain.Entities.Factura.FacturasEmitidas.SujetaExentaList();
                                                foreach (var y in ((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Entrega.Sujeta.Exenta)
                                                {
                                                    var obj3 = new Domain.Entities.Factura.FacturasEmitidas.SujetaExenta
                                                    {
                                                        BaseImponible = y.BaseImponible,
                                                        CausaExencionSpecified = y.CausaExencionSpecified
                                                    };
                                                    if (y.CausaExencionSpecified)
                                                    {
                                                        obj3.CausaExencion = y.CausaExencion;
                                                    }
                                                    item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaList.Add(obj3);
                                                }
                                            }

                                            item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExentaInstantiated = (((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Entrega.Sujeta.NoExenta != null);
                                            if (item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExentaInstantiated)
                                            {
                                                item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta = new Domain.Entities.Factura.FacturasEmitidas.SujetaNoExenta
                                                {
                                                    TipoNoExenta = ((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Entrega.Sujeta.NoExenta.TipoNoExenta
                                                };
                                                item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVAInstantiated = (((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Entrega.Sujeta.NoExenta.DesgloseIVA != null);
                                                if (item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVAInstantiated)
                                                {
                                                    item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVA = new Domain.Entities.Factura.FacturasEmitidas.DetalleIvaEmitidaList();
                                                    foreach (var v in ((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).Entrega.Sujeta.NoExenta.DesgloseIVA)
                                                    {
                                                        var obj3 = new Domain.Entities.Factura.FacturasEmitidas.DetalleIvaEmitida
                                                        {
                                                            BaseImponible = v.BaseImponible,
                                                            CuotaRecargoEquivalencia = v.CuotaRecargoEquivalencia,
                                                            CuotaRepercutida = v.CuotaRepercutida,
                                                            TipoImpositivo = v.TipoImpositivo,
                                                            TipoRecargoEquivalencia = v.TipoRecargoEquivalencia
                                                        };
                                                        item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVA.Add(obj3);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServiciosInstantiated = (((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios != null);
                                    if (item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServiciosInstantiated)
                                    {
                                        // The domain reuses the delivery breakdown type for
                                        // services. The service-specific service types are
                                        // unpacked into the same shape.
                                        item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios = new Domain.Entities.Factura.FacturasEmitidas.TipoSinDesglose();
                                        item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.NoSujetaInstantiated = (((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.NoSujeta != null);
                                        if (item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.NoSujetaInstantiated)
                                        {
                                            item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.NoSujeta = new Domain.Entities.Factura.FacturasEmitidas.NoSujeta
                                            {
                                                ImportePorArticulos7_14_Otros = ((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.NoSujeta.ImportePorArticulos7_14_Otros,
                                                ImporteTAIReglasLocalizacion = ((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.NoSujeta.ImporteTAIReglasLocalizacion
                                            };
                                        }
                                        item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.SujetaInstantiated = (((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.Sujeta != null);
                                        if (item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.SujetaInstantiated)
                                        {
                                            item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta = new Domain.Entities.Factura.FacturasEmitidas.Sujeta();
                                            item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaListInstantiated = (((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.Sujeta.Exenta != null);
                                            if (item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaListInstantiated)
                                            {
                                                item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaList = new Domain.Entities.Factura.FacturasEmitidas.SujetaExentaList();
                                                foreach (var y in ((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.Sujeta.Exenta)
                                                {
                                                    var obj3 = new Domain.Entities.Factura.FacturasEmitidas.SujetaExenta
                                                    {
                                                        BaseImponible = y.BaseImponible,
                                                        CausaExencionSpecified = y.CausaExencionSpecified
                                                    };
                                                    if (y.CausaExencionSpecified)
                                                    {
                                                        obj3.CausaExencion = y.CausaExencion;
                                                    }
                                                    item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaList.Add(obj3);
                                                }
                                            }

                                            item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExentaInstantiated = (((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.Sujeta.NoExenta != null);
                                            if (item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExentaInstantiated)
                                            {
                                                item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta = new Domain.Entities.Factura.FacturasEmitidas.SujetaNoExenta
                                                {
                                                    TipoNoExenta = ((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.Sujeta.NoExenta.TipoNoExenta
                                                };
                                                item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVAInstantiated = (((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.Sujeta.NoExenta.DesgloseIVA != null);
                                                if (item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVAInstantiated)
                                                {
                                                    item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVA = new Domain.Entities.Factura.FacturasEmitidas.DetalleIvaEmitidaList();
                                                    foreach (var v in ((TipoConDesgloseType)r.DatosFacturaEmitida.TipoDesglose.Item).PrestacionServicios.Sujeta.NoExenta.DesgloseIVA)
                                                    {
                                                        // The service line has no surcharge fields in the
                                                        // service schema. CuotaRecargoEquivalencia and
                                                        // TipoRecargoEquivalencia keep their defaults on the
                                                        // domain line.
                                                        var obj3 = new Domain.Entities.Factura.FacturasEmitidas.DetalleIvaEmitida
                                                        {
                                                            BaseImponible = v.BaseImponible,
                                                            TipoImpositivo = v.TipoImpositivo,
                                                            CuotaRepercutida = v.CuotaRepercutida
                                                        };
                                                        item.DatosFacturaEmitida.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVA.Add(obj3);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The correction type is a value type guarded by its flag. Without the
                        // flag it stays at its default.
                        item.DatosFacturaEmitida.TipoRectificativaSpecified = r.DatosFacturaEmitida.TipoRectificativaSpecified;
                        if (item.DatosFacturaEmitida.TipoRectificativaSpecified)
                        {
                            item.DatosFacturaEmitida.TipoRectificativa = r.DatosFacturaEmitida.TipoRectificativa;
                        }

                        // Grouped and rectified invoice references carry only a number and an
                        // issue date.
                        item.DatosFacturaEmitida.FacturasAgrupadasInstantiated = (r.DatosFacturaEmitida.FacturasAgrupadas != null);
                        if (item.DatosFacturaEmitida.FacturasAgrupadasInstantiated)
                        {
                            item.DatosFacturaEmitida.FacturasAgrupadas = new Domain.Entities.Factura.IDFacturaARList();
                            foreach (var crd in r.DatosFacturaEmitida.FacturasAgrupadas)
                            {
                                var obj3 = new Domain.Entities.Factura.IDFacturaAR()
                                {
                                    FechaExpedicionFacturaEmisor = crd.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = crd.NumSerieFacturaEmisor
                                };
                                item.DatosFacturaEmitida.FacturasAgrupadas.Add(obj3);
                            }
                        }

                        item.DatosFacturaEmitida.FacturasRectificadasInstantiated = (r.DatosFacturaEmitida.FacturasRectificadas != null);
                        if (item.DatosFacturaEmitida.FacturasRectificadasInstantiated)
                        {
                            item.DatosFacturaEmitida.FacturasRectificadas = new Domain.Entities.Factura.IDFacturaARList();
                            foreach (var crd in r.DatosFacturaEmitida.FacturasRectificadas)
                            {
                                var obj3 = new Domain.Entities.Factura.IDFacturaAR()
                                {
                                    FechaExpedicionFacturaEmisor = crd.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = crd.NumSerieFacturaEmisor
                                };
                                item.DatosFacturaEmitida.FacturasRectificadas.Add(obj3);
                            }
                        }

                        // The three correction amounts are copied only when the reply has the
                        // block.
                        item.DatosFacturaEmitida.ImporteRectificacionInstantiated = (r.DatosFacturaEmitida.ImporteRectificacion != null);
                        if (item.DatosFacturaEmitida.ImporteRectificacionInstantiated)
                        {
                            item.DatosFacturaEmitida.ImporteRectificacion = new Domain.Entities.Factura.FacturasEmitidas.DesgloseRectificacion
                            {
                                BaseRectificada = r.DatosFacturaEmitida.ImporteRectificacion.BaseRectificada,
                                CuotaRecargoRectificado = r.DatosFacturaEmitida.ImporteRectificacion.CuotaRecargoRectificado,
                                CuotaRectificada = r.DatosFacturaEmitida.ImporteRectificacion.CuotaRectificada
                            };
                        }

                        item.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified = r.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified;
                        if (item.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified)
                        {
                            item.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional1 = r.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional1;
                        }

                        item.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified = r.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified;
                        if (item.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified)
                        {
                            item.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional2 = r.DatosFacturaEmitida.ClaveRegimenEspecialOTrascendenciaAdicional2;
                        }
                    }

                    item.DatosPresentacionInstantiated = (r.DatosPresentacion != null);
                    if (item.DatosPresentacionInstantiated)
                    {
                        item.DatosPresentacion = new Domain.Entities.DatosPresentacion
                        {
                            CSV = r.DatosPresentacion.CSV,
                            NIFPresentador = r.DatosPresentacion.NIFPresentador,
                            TimestampPresentacion = r.DatosPresentacion.TimestampPresentacion
                        };
                    }

                    // The status block is copied as received, including the registration status.
                    // The reconciliation status is taken only when flagged.
                    item.EstadoFacturaInstantiated = (r.EstadoFactura != null);
                    if (item.EstadoFacturaInstantiated)
                    {
                        item.EstadoFactura = new Domain.Entities.Factura.EstadoFactura
                        {
                            EstadoCuadreSpecified = r.EstadoFactura.EstadoCuadreSpecified,
                            TimestampEstadoCuadre = r.EstadoFactura.TimestampEstadoCuadre,
                            TimestampUltimaModificacion = r.EstadoFactura.TimestampUltimaModificacion,
                            EstadoRegistro = r.EstadoFactura.EstadoRegistro,
                            CodigoErrorRegistro = r.EstadoFactura.CodigoErrorRegistro,
                            DescripcionErrorRegistro = r.EstadoFactura.DescripcionErrorRegistro
                        };

                        if (item.EstadoFactura.EstadoCuadreSpecified)
                        {
                            item.EstadoFactura.EstadoCuadre = r.EstadoFactura.EstadoCuadre;
                        }

                    }
                    // The mismatch totals are present only when the reply has them.
                    item.DatosDescuadreContraparteInstantiated = (r.DatosDescuadreContraparte != null);
                    if (item.DatosDescuadreContraparteInstantiated)
                    {
                        item.DatosDescuadreContraparte = new Domain.Entities.Factura.DatosDescuadreContraparte
                        {
                            SumBaseImponibleISP = r.DatosDescuadreContraparte.SumBaseImponibleISP,
                            SumBaseImponible = r.DatosDescuadreContraparte.SumBaseImponible,
                            SumCuota = r.DatosDescuadreContraparte.SumCuota,
                            SumCuotaRecargoEquivalencia = r.DatosDescuadreContraparte.SumCuotaRecargoEquivalencia,
                            ImporteTotal = r.DatosDescuadreContraparte.ImporteTotal
                        };
                    }

                    // One domain entry per reply record, in the same order.
                    result.RespuestaConsultaLrFacturasEmitidas.Add(item);
                }
            }

            return result;
        }
    }
}
