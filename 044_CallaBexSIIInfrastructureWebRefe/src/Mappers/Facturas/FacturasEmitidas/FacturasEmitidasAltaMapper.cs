namespace CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasEmitidas
{
    #region using directives

    using System;
    using System.Linq;

    using CallaBex.SII.Domain.Entities;
    using CallaBex.SII.Domain.Entities.Factura;
    using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas;
    using CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factemitidas;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.Factura;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
    using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
    using CallaBex.SII.Interfaces.Entities.Suministro;
    #endregion

    /// <summary>
    /// Maps an outgoing-invoice registration batch between the domain model and the proxy classes
    /// of the tax office web service, in both directions. The two methods mirror each other section
    /// by section, so a field added on one side usually needs the matching change on the other.
    /// </summary>
    public class FacturasEmitidasAltaMapper : MapperBase<IAltaFacturasEmitidas, SuministroLRFacturasEmitidas>
    {
        #region Methods

        /// <summary>
        /// The configuration goes to the base class. The _iDVersionSii value used by both mapping
        /// directions comes from there.
        /// </summary>
        public FacturasEmitidasAltaMapper(ISiiConfig config): base(config){ }

        /// <summary>
        /// Builds the service request from the domain batch. Only sections whose Instantiated flag
        /// is set are created, and value fields follow the Specified convention.
        /// </summary>
        public override SuministroLRFacturasEmitidas MapDomainToInfra(IAltaFacturasEmitidas altaFacturasEmitidas)
        {
            var infraObj = new SuministroLRFacturasEmitidas();
            // Outbound, sections are mapped only when the domain flag says they exist. An
            // unflagged section stays null on the service object and is therefore omitted from the
            // XML, whatever the domain property holds.
            if (altaFacturasEmitidas.CabeceraInstantiated)
            {
                infraObj.Cabecera = new CabeceraSii()
                {
                    TipoComunicacion = altaFacturasEmitidas.Cabecera.TipoComunicacion
                };
                // A non-empty version from the configuration overrides the version carried by the
                // domain header. Otherwise the domain enum is converted to the service enum by
                // member name through Enum.Parse. This only works while both enums keep matching
                // names; an unmatched name throws ArgumentException and the whole batch fails to
                // map.
                if (!string.IsNullOrEmpty(_iDVersionSii))
                    infraObj.Cabecera.IDVersionSii = GetCode<VersionSiiType>(_iDVersionSii);
                else
                    infraObj.Cabecera.IDVersionSii = (VersionSiiType)Enum.Parse(typeof(VersionSiiType),
                       altaFacturasEmitidas.Cabecera.IDVersionSii.ToString());

                if (altaFacturasEmitidas.Cabecera.TitularInstantiated)
                {
                    // Only NIF, representative NIF and name are copied. The service holder type
                    // has no foreign-identifier branch.
                    infraObj.Cabecera.Titular = new PersonaFisicaJuridicaESType()
                    {
                        NIF = altaFacturasEmitidas.Cabecera.Titular.NIF,
                        NIFRepresentante = altaFacturasEmitidas.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = altaFacturasEmitidas.Cabecera.Titular.NombreRazon
                    };
                }
            }
            // The output array keeps the domain order, one entry per invoice. The header is mapped
            // independently, so a batch can be produced without a header.
            if (altaFacturasEmitidas.FacturasEmitidasInstantiated)
            {
                // Each output array is sized from the domain list's Count and filled through a
                // running index. The ToList snapshot keeps the number of items written equal to
                // the size taken just before. For example, three invoices give an array of length
                // 3 with indices 0, 1 and 2. An empty list produces a zero-length array rather
                // than null. A zero-length array is still serialized as present, unlike a null,
                // which is omitted.
                infraObj.RegistroLRFacturasEmitidas =
                    new LRfacturasEmitidasType[altaFacturasEmitidas.FacturasEmitidas.Count];
                int contadorFacturas = 0;
                foreach (var facturaEmitida in altaFacturasEmitidas.FacturasEmitidas.ToList())
                {
                    // Each invoice record is built in full before being stored at its index. An
                    // invoice whose subsections are all unflagged still takes a slot, as an empty
                    // record.
                    var facturaEmitidaInfra = new LRfacturasEmitidasType();
                    //infraestructura
                    if (facturaEmitida.PeriodoImpositivoInstantiated)
                    {
                        facturaEmitidaInfra.PeriodoImpositivo = new RegistroSiiPeriodoImpositivo()
                        {
                            Ejercicio = facturaEmitida.PeriodoImpositivo.Ejercicio,
                            Periodo = facturaEmitida.PeriodoImpositivo.Periodo
                        };
                    }

                    if (facturaEmitida.IDFacturaInstantiated)
                    {
                        facturaEmitidaInfra.IDFactura = new IDFacturaExpedidaType()
                        {
                            NumSerieFacturaEmisor = facturaEmitida.IDFactura.NumSerieFacturaEmisor,
                            NumSerieFacturaEmisorResumenFin =
                                facturaEmitida.IDFactura.NumSerieFacturaEmisorResumenFin,
                            FechaExpedicionFacturaEmisor = facturaEmitida.IDFactura.FechaExpedicionFacturaEmisor,
                            IDEmisorFactura = new IDFacturaExpedidaTypeIDEmisorFactura()
                            {
                                NIF = facturaEmitida.IDFactura.IDEmisorFactura.NIF
                            }
                        };
                    }

                    if (facturaEmitida.FacturaEmitidaDetalleInstantiated)
                    {
                        facturaEmitidaInfra.FacturaExpedida = new FacturaExpedidaType
                        {
                            ImporteTransmisionInmueblesSujetoAIVA = facturaEmitida.FacturaEmitidaDetalle.ImporteTransmisionSujetoAIVA,
                            BaseImponibleACoste = facturaEmitida.FacturaEmitidaDetalle.BaseImponibleACoste,
                            ClaveRegimenEspecialOTrascendencia = facturaEmitida.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia,
                            DescripcionOperacion = facturaEmitida.FacturaEmitidaDetalle.DescripcionOperacion,
                            FechaOperacion = facturaEmitida.FacturaEmitidaDetalle.FechaOperacion,
                            ImporteTotal = facturaEmitida.FacturaEmitidaDetalle.ImporteTotal,
                            TipoFactura = facturaEmitida.FacturaEmitidaDetalle.TipoFactura,
                            NumRegistroAcuerdoFacturacion = facturaEmitida.FacturaEmitidaDetalle.NumRegistroAcuerdoFacturacion,
                            RefExterna = facturaEmitida.FacturaEmitidaDetalle.RefExterna,
                            FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified = facturaEmitida.FacturaEmitidaDetalle.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified,
                            MacrodatoSpecified = facturaEmitida.FacturaEmitidaDetalle.MacrodatoSpecified,
                            FacturaSimplificadaArticulos72_73Specified = facturaEmitida.FacturaEmitidaDetalle.FacturaSimplificadaArticulos72_73Specified,
                            FacturaSinIdentifDestinatarioAritculo61dSpecified = facturaEmitida.FacturaEmitidaDetalle.FacturaSinIdentifDestinatarioAritculo61dSpecified,
                            HidrocarburosExtraidosDepositoSpecified =
                                facturaEmitida.FacturaEmitidaDetalle.HidrocarburosExtraidosDepositoSpecified,                            
                            RegPrevioGGEEoREDEMEoCompetenciaSpecified = facturaEmitida.FacturaEmitidaDetalle.RegPrevioGGEEoREDEMEoCompetenciaSpecified 
                        };
                        // The service classes follow the XmlSerializer "Specified" convention. A
                        // value-type field is written only when its matching Specified flag is
                        // true. The flags are copied in the initializer above, and each value is
                        // copied only when its flag is set, so an unset field keeps its default
                        // and is omitted from the XML.
                        if(facturaEmitidaInfra.FacturaExpedida.RegPrevioGGEEoREDEMEoCompetenciaSpecified)
                        {
                            facturaEmitidaInfra.FacturaExpedida.RegPrevioGGEEoREDEMEoCompetencia = facturaEmitida.FacturaEmitidaDetalle.RegPrevioGGEEoREDEMEoCompetencia;
                        }
                        if(facturaEmitidaInfra.FacturaExpedida.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified)
                        {
                            facturaEmitidaInfra.FacturaExpedida.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas = facturaEmitida.FacturaEmitidaDetalle.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas;
                        }
                        if(facturaEmitidaInfra.FacturaExpedida.MacrodatoSpecified)
                        {
                            facturaEmitidaInfra.FacturaExpedida.Macrodato = facturaEmitida.FacturaEmitidaDetalle.Macrodato;
                        }
                        if(facturaEmitidaInfra.FacturaExpedida.FacturaSimplificadaArticulos72_73Specified)
                        {
                            facturaEmitidaInfra.FacturaExpedida.FacturaSimplificadaArticulos72_73 =facturaEmitida.FacturaEmitidaDetalle.FacturaSimplificadaArticulos72_73;
                        }
                        if(facturaEmitidaInfra.FacturaExpedida.FacturaSinIdentifDestinatarioAritculo61dSpecified)
                        {
                            facturaEmitidaInfra.FacturaExpedida.FacturaSinIdentifDestinatarioAritculo61d = facturaEmitida.FacturaEmitidaDetalle.FacturaSinIdentifDestinatarioAritculo61d;
                        }
                        if(facturaEmitidaInfra.FacturaExpedida.HidrocarburosExtraidosDepositoSpecified )
                        {
                            facturaEmitidaInfra.FacturaExpedida.HidrocarburosExtraidosDeposito =  facturaEmitida.FacturaEmitidaDetalle.HidrocarburosExtraidosDeposito;
                        }
                        

                        if (facturaEmitida.FacturaEmitidaDetalle.EntidadSucedidaInstantiated)
                        {
                            facturaEmitidaInfra.FacturaExpedida.EntidadSucedida = new PersonaFisicaJuridicaUnicaESType()
                            {
                                NIF = facturaEmitida.FacturaEmitidaDetalle.EntidadSucedida.NIF,
                                NombreRazon = facturaEmitida.FacturaEmitidaDetalle.EntidadSucedida.NombreRazon
                            };
                        }
                        if (facturaEmitida.FacturaEmitidaDetalle.ContraparteInstantiated)
                        {
                            // The counterparty identifier is not set in this initializer. It goes
                            // into the Item choice slot below, once the branch has been decided.
                            facturaEmitidaInfra.FacturaExpedida.Contraparte = new PersonaFisicaJuridicaType()
                            {
                                NIFRepresentante = facturaEmitida.FacturaEmitidaDetalle.Contraparte.NIFRepresentante,
                                NombreRazon = facturaEmitida.FacturaEmitidaDetalle.Contraparte.NombreRazon
                            };

                            // The domain flags for the counterparty identifier are recomputed here
                            // from the data, so any value they had before is overwritten. A
                            // non-null IDOtro.ID marks the foreign-identifier branch and a
                            // non-null NIF marks the NIF branch. The flags are written back onto
                            // the domain object, so calling this mapper changes its input as well
                            // as reading it.
                            facturaEmitida.FacturaEmitidaDetalle.Contraparte.IDOtroInstantiated = facturaEmitida.FacturaEmitidaDetalle.Contraparte.IDOtro != null && facturaEmitida.FacturaEmitidaDetalle.Contraparte.IDOtro.ID != null;
                            facturaEmitida.FacturaEmitidaDetalle.Contraparte.NIFInstantiated = facturaEmitida.FacturaEmitidaDetalle.Contraparte.NIF != null;

                            // Contraparte.Item is a single choice slot: it holds either an
                            // IDOtroType or a plain NIF string, never both. IDOtro is tested
                            // first, so when a counterparty has both an IDOtro.ID and a NIF, only
                            // the IDOtro is sent and the NIF is dropped. If neither is present,
                            // Item stays null.
                            if (facturaEmitida.FacturaEmitidaDetalle.Contraparte.IDOtroInstantiated)
                            {
                                // CodigoPais is a value field with a Specified flag, so the flag
                                // is copied first and the code only when it is set. ID and IDType
                                // are always copied.
                                facturaEmitidaInfra.FacturaExpedida.Contraparte.Item = new IDOtroType();
                                ((IDOtroType)facturaEmitidaInfra.FacturaExpedida.Contraparte.Item).CodigoPaisSpecified = facturaEmitida.FacturaEmitidaDetalle.Contraparte.IDOtro.CodigoPaisSpecified;
                                if (facturaEmitida.FacturaEmitidaDetalle.Contraparte.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtroType)facturaEmitidaInfra.FacturaExpedida.Contraparte.Item).CodigoPais =  facturaEmitida.FacturaEmitidaDetalle.Contraparte.IDOtro.CodigoPais;
                                }
                                ((IDOtroType)facturaEmitidaInfra.FacturaExpedida.Contraparte.Item).ID = facturaEmitida.FacturaEmitidaDetalle.Contraparte.IDOtro.ID;
                                ((IDOtroType)facturaEmitidaInfra.FacturaExpedida.Contraparte.Item).IDType = facturaEmitida.FacturaEmitidaDetalle.Contraparte.IDOtro.IDType;
                            }
                            else if (facturaEmitida.FacturaEmitidaDetalle.Contraparte.NIFInstantiated)
                            {
                                facturaEmitidaInfra.FacturaExpedida.Contraparte.Item = facturaEmitida.FacturaEmitidaDetalle.Contraparte.NIF;
                            }
                        }
                        // The flag is assigned unconditionally, not only when true, so a false
                        // value in the domain also clears it on the outgoing object. The Cupon
                        // value itself is copied only when the flag is set. The same pattern is
                        // used for EmitidaPorTerceros, VariosDestinatarios, TipoRectificativa and
                        // the two additional regime keys below.
                        facturaEmitidaInfra.FacturaExpedida.CuponSpecified = facturaEmitida.FacturaEmitidaDetalle.CuponSpecified;
                        if (facturaEmitida.FacturaEmitidaDetalle.CuponSpecified)
                        {
                            facturaEmitidaInfra.FacturaExpedida.Cupon = facturaEmitida.FacturaEmitidaDetalle.Cupon;
                        }
                        
                        if (facturaEmitida.FacturaEmitidaDetalle.DatosInmuebleInstantiated)
                        {
                            // The same sizing rule applies to property data. For example, two
                            // properties give DatosInmueble[0] and DatosInmueble[1].
                            facturaEmitidaInfra.FacturaExpedida.DatosInmueble = new DatosInmuebleType[facturaEmitida.FacturaEmitidaDetalle.DatosInmueble.Count];
                            int contadorDatosInmueble = 0;
                            foreach (var datosInmueble in facturaEmitida.FacturaEmitidaDetalle.DatosInmueble.ToList())
                            {
                                var datosInmueble1 = new DatosInmuebleType()
                                {
                                    ReferenciaCatastral = datosInmueble.ReferenciaCatastral,
                                    SituacionInmueble = datosInmueble.SituacionInmueble
                                };

                                facturaEmitidaInfra.FacturaExpedida.DatosInmueble[contadorDatosInmueble++] = datosInmueble1;
                            }
                        }
                        // The domain property EmitidaPorTerceros maps onto the service field
                        // EmitidaPorTercerosODestinatario. The names differ, so a search by name
                        // will not link the two sides.
                        facturaEmitidaInfra.FacturaExpedida.EmitidaPorTercerosODestinatarioSpecified = facturaEmitida.FacturaEmitidaDetalle.EmitidaPorTercerosSpecified;
                        if (facturaEmitida.FacturaEmitidaDetalle.EmitidaPorTercerosSpecified)
                        {
                            facturaEmitidaInfra.FacturaExpedida.EmitidaPorTercerosODestinatario = facturaEmitida.FacturaEmitidaDetalle.EmitidaPorTerceros;
                        }
                        if (facturaEmitida.FacturaEmitidaDetalle.TipoDesgloseInstantiated)
                        {
                            facturaEmitidaInfra.FacturaExpedida.TipoDesglose = new FacturaExpedidaTypeTipoDesglose();
                            // TipoDesglose.Item is a choice between a per-invoice breakdown
                            // (TipoSinDesgloseType) and a breakdown by operation type
                            // (TipoConDesgloseType). DesgloseFactura is tested first, so if a
                            // domain object has both flags set, only the per-invoice breakdown is
                            // sent. If neither flag is set, an empty TipoDesglose with a null Item
                            // is still created.
                            if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFacturaInstantiated)
                            {
                                facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item = new TipoSinDesgloseType();
                                if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.NoSujetaInstantiated)
                                {
                                    ((TipoSinDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).NoSujeta = new NoSujetaType()
                                    {
                                        ImportePorArticulos7_14_Otros = facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.NoSujeta.ImportePorArticulos7_14_Otros,
                                        ImporteTAIReglasLocalizacion = facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.NoSujeta.ImporteTAIReglasLocalizacion
                                    };
                                }
                                if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.SujetaInstantiated)
                                {
                                    ((TipoSinDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Sujeta = new SujetaType();
                                    // An exempt line carries a CausaExencion value field guarded
                                    // by its Specified flag. The cause is copied only when the
                                    // flag is set, so an unset cause is omitted rather than sent
                                    // as the enum default.
                                    if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.ExentaListInstantiated)
                                    {
                                        ((TipoSinDesgloseType) facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Sujeta.Exenta =
                                            new DetalleExentaType[facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.ExentaList.Count];
                                        int contadorExenta = 0;
                                        foreach (var sujetaExenta in facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.ExentaList.ToList())
                                        {
                                            var detalleExentaInfra = new DetalleExentaType
                                            {
                                                BaseImponible = sujetaExenta.BaseImponible,
                                                CausaExencionSpecified = sujetaExenta.CausaExencionSpecified
                                            };
                                            // Without this check the enum default would be copied,
                                            // and it would be serialized whenever the flag is
                                            // later set to true.
                                            if (sujetaExenta.CausaExencionSpecified)
                                            {
                                                detalleExentaInfra.CausaExencion = sujetaExenta.CausaExencion;
                                            }
                                            ((TipoSinDesgloseType) facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Sujeta.Exenta[contadorExenta++] =
                                                detalleExentaInfra;
                                        }
                                    }
                                    if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExentaInstantiated)
                                    {
                                        ((TipoSinDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Sujeta.NoExenta = new SujetaTypeNoExenta()
                                        {
                                            TipoNoExenta = facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.TipoNoExenta
                                        };
                                        // The VAT lines are sized and filled like the other
                                        // arrays, and for goods each line carries the surcharge
                                        // rate and amount.
                                        if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVAInstantiated)
                                        {
                                            ((TipoSinDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Sujeta.NoExenta.DesgloseIVA =
                                                new DetalleIVAEmitidaType[
                                                    facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVA.Count];
                                            int contadorIva = 0;
                                            foreach (var detalleIvaEmitida in facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVA.ToList())
                                            {
                                                var detalleIVAEmitidaType = new DetalleIVAEmitidaType
                                                {
                                                    BaseImponible = detalleIvaEmitida.BaseImponible,
                                                    CuotaRecargoEquivalencia = detalleIvaEmitida.CuotaRecargoEquivalencia,
                                                    CuotaRepercutida = detalleIvaEmitida.CuotaRepercutida,
                                                    TipoImpositivo = detalleIvaEmitida.TipoImpositivo,
                                                    TipoRecargoEquivalencia = detalleIvaEmitida.TipoRecargoEquivalencia
                                                };
                                                ((TipoSinDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Sujeta.NoExenta.DesgloseIVA[
                                                    contadorIva++] = detalleIVAEmitidaType;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacionInstantiated)
                            {
                                facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item = new TipoConDesgloseType();
                                if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.EntregaInstantiated)
                                {
                                    ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega = new TipoSinDesgloseType();
                                    if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.NoSujetaInstantiated)
                                    {
                                        ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.NoSujeta = new NoSujetaType()
                                        {
                                            ImportePorArticulos7_14_Otros = facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.NoSujeta.ImportePorArticulos7_14_Otros,
                                            ImporteTAIReglasLocalizacion = facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.NoSujeta.ImporteTAIReglasLocalizacion
                                        };
                                    }
                                    if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.SujetaInstantiated)
                                    {
                                        ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.Sujeta = new SujetaType();
                                        if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaListInstantiated)
                                        {
                                            ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.Sujeta.Exenta =
                                                new DetalleExentaType[
                                                    facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaList.Count];
                                            int contadorExenta = 0;
                                            foreach (var sujetaExenta in facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaList.ToList())
                                            {
                                                var detalleExentaType = new DetalleExentaType
                                                {
                                                    BaseImponible = sujetaExenta.BaseImponible,
                                                    CausaExencionSpecified = sujetaExenta.CausaExencionSpecified
                                                };
                                                if (sujetaExenta.CausaExencionSpecified)
                                                {
                                                    detalleExentaType.CausaExencion = sujetaExenta.CausaExencion;
                                                }
                                                ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.Sujeta.Exenta[contadorExenta
                                                    ++] = detalleExentaType;

                                            }
                                        }
                                        if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExentaInstantiated)
                                        {
                                            ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.Sujeta.NoExenta = new SujetaTypeNoExenta()
                                            {
                                                TipoNoExenta = facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.TipoNoExenta
                                            };
                                            if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVAInstantiated)
                                            {
                                                ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.Sujeta.NoExenta.DesgloseIVA =
                                                    new DetalleIVAEmitidaType[
                                                        facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVA.Count];
                                                int contadorIva = 0;
                                                foreach (var detalleIvaEmitida in facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVA.ToList())
                                                {
                                                    var detalleIVAEmitidaType = new DetalleIVAEmitidaType
                                                    {
                                                        BaseImponible = detalleIvaEmitida.BaseImponible,
                                                        CuotaRecargoEquivalencia = detalleIvaEmitida.CuotaRecargoEquivalencia,
                                                        CuotaRepercutida = detalleIvaEmitida.CuotaRepercutida,
                                                        TipoImpositivo = detalleIvaEmitida.TipoImpositivo,
                                                        TipoRecargoEquivalencia = detalleIvaEmitida.TipoRecargoEquivalencia
                                                    };
                                                    ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.Sujeta.NoExenta.DesgloseIVA[
                                                        contadorIva++] = detalleIVAEmitidaType;

                                                }
                                            }
                                        }
                                    }
                                }
                                // Service provision uses its own service types:
                                // TipoSinDesglosePrestacionType, SujetaPrestacionType and
                                // DetalleIVAEmitidaPrestacionType. The domain reuses the same
                                // types for both delivery and services, so this block cannot be a
                                // copy of the Entrega block with only the path changed.
                                if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServiciosInstantiated)
                                {
                                    ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios = new TipoSinDesglosePrestacionType();
                                    if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.NoSujetaInstantiated)
                                    {
                                        ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.NoSujeta = new NoSujetaType()
                                        {
                                            ImportePorArticulos7_14_Otros = facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.NoSujeta.ImportePorArticulos7_14_Otros,
                                            ImporteTAIReglasLocalizacion = facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.NoSujeta.ImporteTAIReglasLocalizacion
                                        };
                                    }
                                    if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.SujetaInstantiated)
                                    {
                                        ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.Sujeta = new SujetaPrestacionType();
                                        if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaListInstantiated)
                                        {
                                            ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.Sujeta.Exenta =
                                                new DetalleExentaType[facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaList.Count];
                                            int contadorExenta = 0;
                                            foreach (var sujetaExenta in facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaList.ToList())
                                            {
                                                var detalleExentaType = new DetalleExentaType
                                                {
                                                    BaseImponible = sujetaExenta.BaseImponible,
                                                    CausaExencionSpecified = sujetaExenta.CausaExencionSpecified
                                                };
                                                if (sujetaExenta.CausaExencionSpecified)
                                                {
                                                    detalleExentaType.CausaExencion = sujetaExenta.CausaExencion;
                                                }
                                                ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.Sujeta.Exenta[contadorExenta
                                                    ++] = detalleExentaType;

                                            }
                                        }
                                        if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExentaInstantiated)
                                        {
                                            ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.Sujeta.NoExenta = new SujetaPrestacionTypeNoExenta()
                                            {
                                                TipoNoExenta = facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.TipoNoExenta
                                            };
                                            if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVAInstantiated)
                                            {
                                                ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.Sujeta.NoExenta.DesgloseIVA =
                                                    new DetalleIVAEmitidaPrestacionType[
                                                        facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVA.Count];
                                                int contadorIva = 0;
                                                foreach (var detalleIvaEmitida in facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVA.ToList())
                                                {
                                                    // The service line type for service provision
                                                    // carries only base, rate and output tax. Any
                                                    // equivalence-surcharge rate or amount held on the
                                                    // domain line has no field to go to and is not sent.
                                                    var detalleIVAEmitidaType = new DetalleIVAEmitidaPrestacionType
                                                    {
                                                        BaseImponible = detalleIvaEmitida.BaseImponible,
                                                        TipoImpositivo = detalleIvaEmitida.TipoImpositivo,
                                                        CuotaRepercutida = detalleIvaEmitida.CuotaRepercutida
                                                    };
                                                    ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.Sujeta.NoExenta.DesgloseIVA[
                                                        contadorIva++] = detalleIVAEmitidaType;

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        facturaEmitidaInfra.FacturaExpedida.VariosDestinatariosSpecified = facturaEmitida.FacturaEmitidaDetalle.VariosDestinatariosSpecified;
                        if (facturaEmitida.FacturaEmitidaDetalle.VariosDestinatariosSpecified)
                        {
                            facturaEmitidaInfra.FacturaExpedida.VariosDestinatarios = facturaEmitida.FacturaEmitidaDetalle.VariosDestinatarios;
                        }
                        if (facturaEmitida.FacturaEmitidaDetalle.FacturasAgrupadasInstantiated)
                        {
                            // The grouped invoices and the corrected invoices use the same
                            // IDFacturaARType, which holds only a number/series and an issue date.
                            // Any other data on the domain items is not carried.
                            facturaEmitidaInfra.FacturaExpedida.FacturasAgrupadas = new IDFacturaARType[facturaEmitida.FacturaEmitidaDetalle.FacturasAgrupadas.Count];
                            int contadorFacturasAgrupadas = 0;
                            foreach (var facturasAgrupada in facturaEmitida.FacturaEmitidaDetalle.FacturasAgrupadas.ToList())
                            {
                                var facturaAgrupada = new IDFacturaARType
                                {
                                    FechaExpedicionFacturaEmisor = facturasAgrupada.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = facturasAgrupada.NumSerieFacturaEmisor
                                };
                                facturaEmitidaInfra.FacturaExpedida.FacturasAgrupadas[contadorFacturasAgrupadas++] = facturaAgrupada;
                            }
                        }
                        if (facturaEmitida.FacturaEmitidaDetalle.FacturasRectificadasInstantiated)
                        {
                            // The corrected invoices are mapped exactly like the grouped ones,
                            // into their own array sized from their own count.
                            facturaEmitidaInfra.FacturaExpedida.FacturasRectificadas = new IDFacturaARType[facturaEmitida.FacturaEmitidaDetalle.FacturasRectificadas.Count];
                            int contadorFacturasAgrupadas = 0;
                            foreach (var facturasRectificadas in facturaEmitida.FacturaEmitidaDetalle.FacturasRectificadas.ToList())
                            {
                                var facturaAgrupada = new IDFacturaARType
                                {
                                    FechaExpedicionFacturaEmisor = facturasRectificadas.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = facturasRectificadas.NumSerieFacturaEmisor
                                };
                                facturaEmitidaInfra.FacturaExpedida.FacturasRectificadas[contadorFacturasAgrupadas++] = facturaAgrupada;
                            }
                        }
                        if (facturaEmitida.FacturaEmitidaDetalle.ImporteRectificacionInstantiated)
                        {
                            // The correction amounts are copied as they are. This mapper does not
                            // recompute or check them against the breakdown.
                            facturaEmitidaInfra.FacturaExpedida.ImporteRectificacion = new DesgloseRectificacionType()
                            {
                                BaseRectificada = facturaEmitida.FacturaEmitidaDetalle.ImporteRectificacion.BaseRectificada,
                                CuotaRecargoRectificado = facturaEmitida.FacturaEmitidaDetalle.ImporteRectificacion.CuotaRecargoRectificado,
                                CuotaRectificada = facturaEmitida.FacturaEmitidaDetalle.ImporteRectificacion.CuotaRectificada
                            };
                        }
                        facturaEmitidaInfra.FacturaExpedida.TipoRectificativaSpecified = facturaEmitida.FacturaEmitidaDetalle.TipoRectificativaSpecified;
                        if (facturaEmitida.FacturaEmitidaDetalle.TipoRectificativaSpecified)
                        {
                            facturaEmitidaInfra.FacturaExpedida.TipoRectificativa = facturaEmitida.FacturaEmitidaDetalle.TipoRectificativa;
                        }
                        facturaEmitidaInfra.FacturaExpedida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified = facturaEmitida.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified;
                        if (facturaEmitida.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified)
                        {
                            facturaEmitidaInfra.FacturaExpedida.ClaveRegimenEspecialOTrascendenciaAdicional1 = facturaEmitida.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1;
                        }
                        facturaEmitidaInfra.FacturaExpedida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified = facturaEmitida.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional2Specified;
                        if (facturaEmitida.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional2Specified)
                        {
                            facturaEmitidaInfra.FacturaExpedida.ClaveRegimenEspecialOTrascendenciaAdicional2 = facturaEmitida.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional2;
                        }
                    }

                    infraObj.RegistroLRFacturasEmitidas[contadorFacturas++] = facturaEmitidaInfra;
                }
            }
            return infraObj;
        }


        /// <summary>
        /// Builds a domain batch from a service object. Each Instantiated flag is set from null
        /// checks, so the result can be passed back through MapDomainToInfra and keep the same
        /// shape, apart from the fields the service types do not carry.
        /// </summary>
        public override IAltaFacturasEmitidas MapInfraToDomain(SuministroLRFacturasEmitidas altaFacturasEmitidas)
        {
            IAltaFacturasEmitidas alta =  new AltaFacturasEmitidas();

            // On the way in, each "Instantiated" flag is derived from whether the service object
            // is null. Downstream code can therefore rely on the flag alone. A missing header
            // gives CabeceraInstantiated false and a null Cabecera.
            alta.CabeceraInstantiated = altaFacturasEmitidas.Cabecera != null;
            if (alta.CabeceraInstantiated)
            {
                alta.Cabecera = new CallaBex.SII.Domain.Entities.Suministro.CabeceraSii
                {
                    TipoComunicacion = altaFacturasEmitidas.Cabecera.TipoComunicacion
                };
                // This mirrors the outbound rule. The configured version, when present, wins over
                // the one received. Otherwise the service enum is converted to the domain enum by
                // member name, which throws if the names have drifted apart.
                if (!string.IsNullOrEmpty(_iDVersionSii)) 
                    alta.Cabecera.IDVersionSii = GetCode<CallaBex.SII.Interfaces.Enum.VersionSiiType>(_iDVersionSii); 
                else 
                    alta.Cabecera.IDVersionSii = (CallaBex.SII.Interfaces.Enum.VersionSiiType) Enum.Parse(typeof(CallaBex.SII.Interfaces.Enum.VersionSiiType), altaFacturasEmitidas.Cabecera.IDVersionSii.ToString());
                
                alta.Cabecera.TitularInstantiated = altaFacturasEmitidas.Cabecera.Titular != null;
                if (alta.Cabecera.TitularInstantiated)
                {
                    // The service holder type has no IDOtro choice, so the domain holder is always
                    // rebuilt as NIF-identified.
                    alta.Cabecera.Titular = new PersonaFisicaJuridica
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = altaFacturasEmitidas.Cabecera.Titular.NIF,
                        NombreRazon = altaFacturasEmitidas.Cabecera.Titular.NombreRazon,
                        NIFRepresentante = altaFacturasEmitidas.Cabecera.Titular.NIFRepresentante
                    };
                }
            }
            // A null record array gives FacturasEmitidasInstantiated false. An empty array gives
            // true with an empty list.
            alta.FacturasEmitidasInstantiated = altaFacturasEmitidas.RegistroLRFacturasEmitidas != null;
            if (alta.FacturasEmitidasInstantiated)
            {
                alta.FacturasEmitidas = new FacturaEmitidaList();
                foreach (var facturaEmitidaInfra in altaFacturasEmitidas.RegistroLRFacturasEmitidas)
                {
                    var facturaEmitida = new FacturaEmitida();
                    facturaEmitida.PeriodoImpositivoInstantiated = facturaEmitidaInfra.PeriodoImpositivo != null;
                    if (facturaEmitida.PeriodoImpositivoInstantiated)
                    {
                        facturaEmitida.PeriodoImpositivo = new PeriodoImpositivo
                        {
                            Ejercicio = facturaEmitidaInfra.PeriodoImpositivo.Ejercicio,
                            Periodo = facturaEmitidaInfra.PeriodoImpositivo.Periodo
                        };
                    }

                    facturaEmitida.IDFacturaInstantiated = facturaEmitidaInfra.IDFactura != null;
                    if (facturaEmitida.IDFacturaInstantiated)
                    {
                        facturaEmitida.IDFactura = new IDFactura()
                        {
                            NumSerieFacturaEmisor = facturaEmitidaInfra.IDFactura.NumSerieFacturaEmisor,
                            NumSerieFacturaEmisorResumenFin =
                                facturaEmitidaInfra.IDFactura.NumSerieFacturaEmisorResumenFin,
                            FechaExpedicionFacturaEmisor = facturaEmitidaInfra.IDFactura.FechaExpedicionFacturaEmisor
                        };
                        // The service issuer always carries a NIF, so the domain issuer is marked
                        // as the NIF branch with IDOtro off. The NIF is stored in both NIF and
                        // Item.
                        facturaEmitida.IDFactura.IDEmisorFacturaInstantiated = facturaEmitidaInfra.IDFactura.IDEmisorFactura != null;
                        if (facturaEmitida.IDFactura.IDEmisorFacturaInstantiated)
                        {
                            facturaEmitida.IDFactura.IDEmisorFactura = new IDEmisorFactura()
                            {
                                IDOtroInstantiated = false,
                                NIFInstantiated = true,
                                NIF = facturaEmitidaInfra.IDFactura.IDEmisorFactura.NIF, 
                                Item = facturaEmitidaInfra.IDFactura.IDEmisorFactura.NIF
                            };
                        }
                    }
                    facturaEmitida.FacturaEmitidaDetalleInstantiated = facturaEmitidaInfra.FacturaExpedida != null;
                    if (facturaEmitida.FacturaEmitidaDetalleInstantiated)
                    {
                        facturaEmitida.FacturaEmitidaDetalle = new FacturaEmitidaDetalle()
                        {
                            ImporteTransmisionSujetoAIVA = facturaEmitidaInfra.FacturaExpedida.ImporteTransmisionInmueblesSujetoAIVA,
                            BaseImponibleACoste = facturaEmitidaInfra.FacturaExpedida.BaseImponibleACoste,
                            ClaveRegimenEspecialOTrascendencia = facturaEmitidaInfra.FacturaExpedida.ClaveRegimenEspecialOTrascendencia,
                            DescripcionOperacion = facturaEmitidaInfra.FacturaExpedida.DescripcionOperacion,
                            FechaOperacion = facturaEmitidaInfra.FacturaExpedida.FechaOperacion,
                            ImporteTotal = facturaEmitidaInfra.FacturaExpedida.ImporteTotal,
                            TipoFactura = facturaEmitidaInfra.FacturaExpedida.TipoFactura,
                            NumRegistroAcuerdoFacturacion = facturaEmitidaInfra.FacturaExpedida.NumRegistroAcuerdoFacturacion,
                            RefExterna = facturaEmitidaInfra.FacturaExpedida.RefExterna,
                            FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified = facturaEmitidaInfra.FacturaExpedida.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified,
                            MacrodatoSpecified = facturaEmitidaInfra.FacturaExpedida.MacrodatoSpecified,
                            FacturaSimplificadaArticulos72_73Specified = facturaEmitidaInfra.FacturaExpedida.FacturaSimplificadaArticulos72_73Specified,
                            FacturaSinIdentifDestinatarioAritculo61dSpecified = facturaEmitidaInfra.FacturaExpedida.FacturaSinIdentifDestinatarioAritculo61dSpecified,
                            HidrocarburosExtraidosDepositoSpecified = facturaEmitidaInfra.FacturaExpedida.HidrocarburosExtraidosDepositoSpecified,    
                            RegPrevioGGEEoREDEMEoCompetenciaSpecified = facturaEmitidaInfra.FacturaExpedida.RegPrevioGGEEoREDEMEoCompetenciaSpecified 
                        };
                        // Inbound, the same convention applies. The Specified flags came across in
                        // the initializer, and a value is read only when the service marked it as
                        // present. Otherwise the domain field keeps its default.
                        if(facturaEmitida.FacturaEmitidaDetalle.RegPrevioGGEEoREDEMEoCompetenciaSpecified)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.RegPrevioGGEEoREDEMEoCompetencia = facturaEmitidaInfra.FacturaExpedida.RegPrevioGGEEoREDEMEoCompetencia;
                        }
                        if(facturaEmitida.FacturaEmitidaDetalle.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas = facturaEmitidaInfra.FacturaExpedida.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas;
                        }
                        if(facturaEmitida.FacturaEmitidaDetalle.MacrodatoSpecified)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.Macrodato = facturaEmitidaInfra.FacturaExpedida.Macrodato;
                        }
                        if(facturaEmitida.FacturaEmitidaDetalle.FacturaSimplificadaArticulos72_73Specified)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.FacturaSimplificadaArticulos72_73 = facturaEmitidaInfra.FacturaExpedida.FacturaSimplificadaArticulos72_73;
                        }
                        if(facturaEmitida.FacturaEmitidaDetalle.FacturaSinIdentifDestinatarioAritculo61dSpecified)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.FacturaSinIdentifDestinatarioAritculo61d = facturaEmitidaInfra.FacturaExpedida.FacturaSinIdentifDestinatarioAritculo61d;
                        }
                        if(facturaEmitida.FacturaEmitidaDetalle.HidrocarburosExtraidosDepositoSpecified )
                        {
                            facturaEmitida.FacturaEmitidaDetalle.HidrocarburosExtraidosDeposito =  facturaEmitidaInfra.FacturaExpedida.HidrocarburosExtraidosDeposito;
                        }
                        // A succeeded entity on the service side has only a NIF and a name, so the
                        // domain object is always marked as the NIF branch.
                        facturaEmitida.FacturaEmitidaDetalle.EntidadSucedidaInstantiated = facturaEmitidaInfra.FacturaExpedida.EntidadSucedida != null;
                        if (facturaEmitida.FacturaEmitidaDetalle.EntidadSucedidaInstantiated)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.EntidadSucedida = new PersonaFisicaJuridica()
                            {
                                Item = facturaEmitidaInfra.FacturaExpedida.EntidadSucedida.NIF,
                                IDOtroInstantiated = false,
                                NIFInstantiated = true,
                                NIF = facturaEmitidaInfra.FacturaExpedida.EntidadSucedida.NIF,
                                NombreRazon = facturaEmitidaInfra.FacturaExpedida.EntidadSucedida.NombreRazon
                            };
                        }

                        facturaEmitida.FacturaEmitidaDetalle.ContraparteInstantiated = facturaEmitidaInfra.FacturaExpedida.Contraparte != null;
                        if (facturaEmitida.FacturaEmitidaDetalle.ContraparteInstantiated)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.Contraparte = new PersonaFisicaJuridica
                            {
                                NombreRazon = facturaEmitidaInfra.FacturaExpedida.Contraparte.NombreRazon,
                                NIFRepresentante = facturaEmitidaInfra.FacturaExpedida.Contraparte.NIFRepresentante
                            };
                            // The branch is chosen from the runtime type of the choice slot. An
                            // IDOtroType becomes an IDOtro, and a string becomes a NIF. Any other
                            // content, including null, leaves both flags false and Item unset.
                            facturaEmitida.FacturaEmitidaDetalle.Contraparte.IDOtroInstantiated = facturaEmitidaInfra.FacturaExpedida.Contraparte.Item is IDOtroType;
                            facturaEmitida.FacturaEmitidaDetalle.Contraparte.NIFInstantiated = facturaEmitidaInfra.FacturaExpedida.Contraparte.Item is string;
                            if (facturaEmitida.FacturaEmitidaDetalle.Contraparte.IDOtroInstantiated)
                            {
                                facturaEmitida.FacturaEmitidaDetalle.Contraparte.Item = new IDOtro();
                                // The country code is copied only when the service marked it
                                // present, matching the Specified rule used elsewhere.
                                facturaEmitida.FacturaEmitidaDetalle.Contraparte.IDOtro.CodigoPaisSpecified = ((IDOtroType)facturaEmitidaInfra.FacturaExpedida.Contraparte.Item).CodigoPaisSpecified;
                                if (facturaEmitida.FacturaEmitidaDetalle.Contraparte.IDOtro.CodigoPaisSpecified)
                                {
                                    ((IDOtro)facturaEmitida.FacturaEmitidaDetalle.Contraparte.Item).CodigoPais = ((IDOtroType)facturaEmitidaInfra.FacturaExpedida.Contraparte.Item).CodigoPais;
                                }
                                ((IDOtro)facturaEmitida.FacturaEmitidaDetalle.Contraparte.Item).ID = ((IDOtroType)facturaEmitidaInfra.FacturaExpedida.Contraparte.Item).ID;
                                ((IDOtro)facturaEmitida.FacturaEmitidaDetalle.Contraparte.Item).IDType = ((IDOtroType)facturaEmitidaInfra.FacturaExpedida.Contraparte.Item).IDType;
                            }
                            else if (facturaEmitida.FacturaEmitidaDetalle.Contraparte.NIFInstantiated)
                            {
                                // For the NIF branch the same string is stored in both Item and
                                // NIF, so either accessor returns the counterparty NIF.
                                facturaEmitida.FacturaEmitidaDetalle.Contraparte.Item = facturaEmitidaInfra.FacturaExpedida.Contraparte.Item;
                                facturaEmitida.FacturaEmitidaDetalle.Contraparte.NIF = (string)facturaEmitidaInfra.FacturaExpedida.Contraparte.Item;
                            }

                        }
                        facturaEmitida.FacturaEmitidaDetalle.CuponSpecified = facturaEmitidaInfra.FacturaExpedida.CuponSpecified;
                        if (facturaEmitida.FacturaEmitidaDetalle.CuponSpecified)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.Cupon = facturaEmitidaInfra.FacturaExpedida.Cupon;
                        }

                        // Property data, grouped invoices and corrected invoices are each flagged
                        // present when the service array is non-null, even if it is empty. This
                        // matches the outbound side, which sends an empty array for an empty list.
                        facturaEmitida.FacturaEmitidaDetalle.DatosInmuebleInstantiated = facturaEmitidaInfra.FacturaExpedida.DatosInmueble != null;
                        if (facturaEmitida.FacturaEmitidaDetalle.DatosInmuebleInstantiated)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.DatosInmueble = new DatosInmuebleList();
                            foreach (var datosInmuebleType in facturaEmitidaInfra.FacturaExpedida.DatosInmueble)
                            {
                                var datosInmueble = new DatosInmueble()
                                {
                                    ReferenciaCatastral = datosInmuebleType.ReferenciaCatastral,
                                    SituacionInmueble = datosInmuebleType.SituacionInmueble
                                };
                                facturaEmitida.FacturaEmitidaDetalle.DatosInmueble.Add(datosInmueble);
                            }
                        }
                        facturaEmitida.FacturaEmitidaDetalle.EmitidaPorTercerosSpecified = facturaEmitidaInfra.FacturaExpedida.EmitidaPorTercerosODestinatarioSpecified;
                        if (facturaEmitida.FacturaEmitidaDetalle.EmitidaPorTercerosSpecified)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.EmitidaPorTerceros = facturaEmitidaInfra.FacturaExpedida.EmitidaPorTercerosODestinatario;
                        }

                        facturaEmitida.FacturaEmitidaDetalle.TipoDesgloseInstantiated = facturaEmitidaInfra.FacturaExpedida.TipoDesglose != null;
                        if (facturaEmitida.FacturaEmitidaDetalle.TipoDesgloseInstantiated)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.TipoDesglose = new FacturaExpedidaTipoDesglose();
                            // The breakdown kind is recovered from the runtime type of Item. A
                            // TipoSinDesgloseType fills DesgloseFactura. Otherwise the else branch
                            // tests for TipoConDesgloseType. A null or unknown Item leaves both
                            // breakdown flags false under a non-null TipoDesglose.
                            facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFacturaInstantiated = facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item is TipoSinDesgloseType;
                            if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFacturaInstantiated)
                            {
                                facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura = new TipoSinDesglose();
                                facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.NoSujetaInstantiated = ((TipoSinDesgloseType) facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).NoSujeta != null;
                                if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.NoSujetaInstantiated)
                                {
                                    facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.NoSujeta = new NoSujeta()
                                    {
                                        ImportePorArticulos7_14_Otros = ((TipoSinDesgloseType) facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).NoSujeta.ImportePorArticulos7_14_Otros,
                                        ImporteTAIReglasLocalizacion = ((TipoSinDesgloseType) facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).NoSujeta.ImporteTAIReglasLocalizacion
                                    };
                                }
                                facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.SujetaInstantiated = ((TipoSinDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Sujeta != null;
                                if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.SujetaInstantiated)
                                {
                                    facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta = new Sujeta();
                                    facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.ExentaListInstantiated = ((TipoSinDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Sujeta.Exenta != null;
                                    if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.ExentaListInstantiated)
                                    {
                                        facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.ExentaList = new SujetaExentaList();
                                        foreach (var detalleExenta in ((TipoSinDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Sujeta.Exenta)
                                        {
                                            var sujetaExenta = new SujetaExenta
                                            {
                                                BaseImponible = detalleExenta.BaseImponible,
                                                CausaExencionSpecified = detalleExenta.CausaExencionSpecified
                                            };
                                            // The exemption cause is read only when the service
                                            // marked it present.
                                            if (detalleExenta.CausaExencionSpecified)
                                            {
                                                sujetaExenta.CausaExencion = detalleExenta.CausaExencion;
                                            }
                                            facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.ExentaList.Add(sujetaExenta);
                                        }
                                    }
                                    facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExentaInstantiated = ((TipoSinDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Sujeta.NoExenta != null;
                                    if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExentaInstantiated)
                                    {
                                        facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta = new SujetaNoExenta()
                                        {
                                            TipoNoExenta = ((TipoSinDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Sujeta.NoExenta.TipoNoExenta
                                        };
                                        facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVAInstantiated = ((TipoSinDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Sujeta.NoExenta.DesgloseIVA != null;
                                        if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVAInstantiated)
                                        {
                                            facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVA = new DetalleIvaEmitidaList();
                                            foreach (var detalleIvaEmitidaType in ((TipoSinDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Sujeta.NoExenta.DesgloseIVA)
                                            {
                                                var detalleIvaEmitida = new DetalleIvaEmitida
                                                {
                                                    BaseImponible = detalleIvaEmitidaType.BaseImponible,
                                                    CuotaRecargoEquivalencia = detalleIvaEmitidaType.CuotaRecargoEquivalencia,
                                                    CuotaRepercutida = detalleIvaEmitidaType.CuotaRepercutida,
                                                    TipoImpositivo = detalleIvaEmitidaType.TipoImpositivo,
                                                    TipoRecargoEquivalencia = detalleIvaEmitidaType.TipoRecargoEquivalencia
                                                };
                                                facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVA.Add(detalleIvaEmitida);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // This branch is reached only when Item is not a
                                // TipoSinDesgloseType. The flag is true only for a
                                // TipoConDesgloseType.
                                facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacionInstantiated = facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item is TipoConDesgloseType;
                                if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacionInstantiated)
                                {
                                    facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion = new TipoConDesglose();
                                    // Delivery and service provision are independent. Either, both
                                    // or neither may be present, and each is mapped only when
                                    // non-null.
                                    facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.EntregaInstantiated =
                                        ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega != null;
                                    if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.EntregaInstantiated)
                                    {
                                        facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega = new TipoSinDesglose();
                                        facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.NoSujetaInstantiated = ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.NoSujeta != null;
                                        if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.NoSujetaInstantiated)
                                        {
                                            facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.NoSujeta = new NoSujeta()
                                            {
                                                ImportePorArticulos7_14_Otros = ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.NoSujeta.ImportePorArticulos7_14_Otros,
                                                ImporteTAIReglasLocalizacion = ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.NoSujeta.ImporteTAIReglasLocalizacion
                                            };
                                        }
                                        facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.SujetaInstantiated =
                                            ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.Sujeta != null;
                                        if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.SujetaInstantiated)
                                        {
                                            facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta = new Sujeta();
                                            facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaListInstantiated =
                                                ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.Sujeta.Exenta != null;
                                            if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaListInstantiated)
                                            {
                                                facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaList = new SujetaExentaList();
                                                foreach (var detalleExenta in ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.Sujeta.Exenta)
                                                {
                                                    var sujetaExenta = new SujetaExenta
                                                    {
                                                        BaseImponible = detalleExenta.BaseImponible,
                                                        CausaExencionSpecified = detalleExenta.CausaExencionSpecified
                                                    };
                                                    if (detalleExenta.CausaExencionSpecified)
                                                    {
                                                        sujetaExenta.CausaExencion = detalleExenta.CausaExencion;
                                                    }
                                                    facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaList.Add(sujetaExenta);
                                                }
                                            }
                                            facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExentaInstantiated =
                                                ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.Sujeta.NoExenta != null;
                                            if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExentaInstantiated)
                                            {
                                                facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta = new SujetaNoExenta()
                                                {
                                                    TipoNoExenta = ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.Sujeta.NoExenta.TipoNoExenta
                                                };
                                                facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVAInstantiated =
                                                    ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.Sujeta.NoExenta.DesgloseIVA != null;
                                                if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVAInstantiated)
                                                {
                                                    facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVA = new DetalleIvaEmitidaList();
                                                    foreach (var detalleIvaEmitidaType in ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).Entrega.Sujeta.NoExenta.DesgloseIVA)
                                                    {
                                                        var detalleIvaEmitida = new DetalleIvaEmitida
                                                        {
                                                            BaseImponible = detalleIvaEmitidaType.BaseImponible,
                                                            CuotaRecargoEquivalencia = detalleIvaEmitidaType.CuotaRecargoEquivalencia,
                                                            CuotaRepercutida = detalleIvaEmitidaType.CuotaRepercutida,
                                                            TipoImpositivo = detalleIvaEmitidaType.TipoImpositivo,
                                                            TipoRecargoEquivalencia = detalleIvaEmitidaType.TipoRecargoEquivalencia
                                                        };
                                                        facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.NoExenta.DesgloseIVA.Add(detalleIvaEmitida);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServiciosInstantiated = ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios != null;
                                    if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServiciosInstantiated)
                                    {
                                        // Both Entrega and PrestacionServicios are rebuilt as the
                                        // domain TipoSinDesglose and Sujeta types, although the
                                        // service side uses a distinct type for service provision.
                                        facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios = new TipoSinDesglose();
                                        facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.NoSujetaInstantiated =
                                            ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.NoSujeta != null;
                                        if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.NoSujetaInstantiated)
                                        {
                                            facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.NoSujeta = new NoSujeta()
                                            {
                                                ImportePorArticulos7_14_Otros = ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.NoSujeta.ImportePorArticulos7_14_Otros,
                                                ImporteTAIReglasLocalizacion = ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.NoSujeta.ImporteTAIReglasLocalizacion
                                            };
                                        }
                                        facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.SujetaInstantiated =
                                            ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.Sujeta != null;
                                        if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.SujetaInstantiated)
                                        {
                                            facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta = new Sujeta();
                                            facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaListInstantiated =
                                                ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.Sujeta.Exenta != null;
                                            if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaListInstantiated)
                                            {
                                                facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaList = new SujetaExentaList();
                                                foreach (var detalleExenta in ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.Sujeta.Exenta)
                                                {
                                                    var sujetaExenta = new SujetaExenta
                                                    {
                                                        BaseImponible = detalleExenta.BaseImponible,
                                                        CausaExencionSpecified = detalleExenta.CausaExencionSpecified
                                                    };
                                                    if (detalleExenta.CausaExencionSpecified)
                                                    {
                                                        sujetaExenta.CausaExencion = detalleExenta.CausaExencion;
                                                    }
                                                    facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaList.Add(sujetaExenta);
                                                }
                                            }
                                            facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExentaInstantiated =
                                                ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.Sujeta.NoExenta != null;
                                            if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExentaInstantiated)
                                            {
                                                facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta = new SujetaNoExenta()
                                                {
                                                    TipoNoExenta = ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.Sujeta.NoExenta.TipoNoExenta
                                                };
                                                facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVAInstantiated =
                                                    ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.Sujeta.NoExenta.DesgloseIVA != null;
                                                if (facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVAInstantiated)
                                                {
                                                    facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVA =
                                                        new DetalleIvaEmitidaList();
                                                    foreach (var detalleIvaEmitidaType in ((TipoConDesgloseType)facturaEmitidaInfra.FacturaExpedida.TipoDesglose.Item).PrestacionServicios.Sujeta.NoExenta.DesgloseIVA)
                                                    {
                                                        // The service-provision line on the service side has
                                                        // no surcharge fields, so the domain line is left
                                                        // with default surcharge values here. Lines for
                                                        // goods delivery, by contrast, copy the surcharge
                                                        // figures both ways.
                                                        var detalleIvaEmitida = new DetalleIvaEmitida
                                                        {
                                                            BaseImponible = detalleIvaEmitidaType.BaseImponible,
                                                            TipoImpositivo = detalleIvaEmitidaType.TipoImpositivo,
                                                            CuotaRepercutida = detalleIvaEmitidaType.CuotaRepercutida
                                                        };
                                                        facturaEmitida.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.DesgloseIVA.Add(detalleIvaEmitida);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        facturaEmitida.FacturaEmitidaDetalle.VariosDestinatariosSpecified = facturaEmitidaInfra.FacturaExpedida.VariosDestinatariosSpecified;
                        if (facturaEmitida.FacturaEmitidaDetalle.VariosDestinatariosSpecified)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.VariosDestinatarios = facturaEmitidaInfra.FacturaExpedida.VariosDestinatarios;
                        }

                        // The grouped and corrected invoice ids are rebuilt from number and date
                        // only.
                        facturaEmitida.FacturaEmitidaDetalle.FacturasAgrupadasInstantiated = facturaEmitidaInfra.FacturaExpedida.FacturasAgrupadas != null;
                        if (facturaEmitida.FacturaEmitidaDetalle.FacturasAgrupadasInstantiated)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.FacturasAgrupadas = new IDFacturaARList();
                            foreach (var facturasAgrupadasType in facturaEmitidaInfra.FacturaExpedida.FacturasAgrupadas)
                            {
                                var facturasAgrupadas = new IDFacturaAR
                                {
                                    FechaExpedicionFacturaEmisor = facturasAgrupadasType.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = facturasAgrupadasType.NumSerieFacturaEmisor
                                };
                                facturaEmitida.FacturaEmitidaDetalle.FacturasAgrupadas.Add(facturasAgrupadas);
                            }
                        }
                        facturaEmitida.FacturaEmitidaDetalle.FacturasRectificadasInstantiated = facturaEmitidaInfra.FacturaExpedida.FacturasRectificadas != null;
                        if (facturaEmitida.FacturaEmitidaDetalle.FacturasRectificadasInstantiated)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.FacturasRectificadas = new IDFacturaARList();
                            foreach (var facturasRectificadasType in facturaEmitidaInfra.FacturaExpedida.FacturasRectificadas)
                            {
                                var facturasAgrupadas = new IDFacturaAR
                                {
                                    FechaExpedicionFacturaEmisor = facturasRectificadasType.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = facturasRectificadasType.NumSerieFacturaEmisor
                                };
                                facturaEmitida.FacturaEmitidaDetalle.FacturasRectificadas.Add(facturasAgrupadas);
                            }
                        }
                        facturaEmitida.FacturaEmitidaDetalle.ImporteRectificacionInstantiated = facturaEmitidaInfra.FacturaExpedida.ImporteRectificacion != null;
                        if (facturaEmitida.FacturaEmitidaDetalle.ImporteRectificacionInstantiated)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.ImporteRectificacion = new DesgloseRectificacion()
                            {
                                BaseRectificada = facturaEmitidaInfra.FacturaExpedida.ImporteRectificacion.BaseRectificada,
                                CuotaRecargoRectificado = facturaEmitidaInfra.FacturaExpedida.ImporteRectificacion.CuotaRecargoRectificado,
                                CuotaRectificada = facturaEmitidaInfra.FacturaExpedida.ImporteRectificacion.CuotaRectificada
                            };
                        }
                        facturaEmitida.FacturaEmitidaDetalle.TipoRectificativaSpecified = facturaEmitidaInfra.FacturaExpedida.TipoRectificativaSpecified;
                        if (facturaEmitida.FacturaEmitidaDetalle.TipoRectificativaSpecified)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.TipoRectificativa = facturaEmitidaInfra.FacturaExpedida.TipoRectificativa;
                        }
                        facturaEmitida.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified = facturaEmitidaInfra.FacturaExpedida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified;
                        if (facturaEmitida.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1 = facturaEmitidaInfra.FacturaExpedida.ClaveRegimenEspecialOTrascendenciaAdicional1;
                        }
                        facturaEmitida.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional2Specified = facturaEmitidaInfra.FacturaExpedida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified;
                        if (facturaEmitida.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional2Specified)
                        {
                            facturaEmitida.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional2 = facturaEmitidaInfra.FacturaExpedida.ClaveRegimenEspecialOTrascendenciaAdicional2;
                        }
                    }
                    alta.FacturasEmitidas.Add(facturaEmitida);
                }
            }
            return alta;
        }
        #endregion

    }
}
