/*
 * Converts a batch of received-invoice registrations between the domain model
 * (IAltaFacturasRecibidas) and the Gipuzkoa web-reference type SuministroLRFacturasRecibidas, in
 * both directions. MapDomainToInfra walks the domain graph and builds only the parts whose
 * "Instantiated" flags are true, sizing output arrays from the input counts. MapInfraToDomain goes
 * the other way: it derives each "Instantiated" flag from whether the platform member is null,
 * then builds domain lists. Both methods pick the header version from the inherited _iDVersionSii
 * when it is non-empty. Identifiers that may be a NIF string or an IDOtro object travel through a
 * shared Item member.
 */
using System;
using System.Linq;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Interfaces;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.Facturas.FacturasRecibidas
{
    using Plataforma = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa;
    using Interfaces = CallaBex.SII.Interfaces.Entities;
    using Domain = CallaBex.SII.Domain.Entities;
    using InterfacesDetalle = CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas;
    using DomainDetalle = CallaBex.SII.Domain.Entities.Factura.FacturasRecibidas;

    /// <summary>
    /// Mapper for the Gipuzkoa received-invoice submission. The base type receives the
    /// configuration and provides GetCode and the _iDVersionSii member that both mapping methods
    /// read.
    /// </summary>
    public class FacturasRecibidasAltaMapper : MapperBase<Interfaces.Factura.FacturasRecibidas.Alta.IAltaFacturasRecibidas, Plataforma.eus.gipuzkoa.egoitza.factrecibidas.SuministroLRFacturasRecibidas>
    {

        #region Constructores

        /// <summary>
        /// Only forwards the configuration to the base class. The base class supplies the version
        /// override that both mapping methods read.
        /// </summary>
        public FacturasRecibidasAltaMapper(ISiiConfig config)
            : base(config)
        {
        }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Builds the platform request from the domain batch. Each optional section is copied only
        /// when its "Instantiated" flag is true, so a flag set to true over a null member fails
        /// when that member is dereferenced. The method also rewrites the IDOtroInstantiated and
        /// NIFInstantiated flags on the emitter and counterparty of the input, so the caller's
        /// object is changed.
        /// </summary>
        public override Plataforma.eus.gipuzkoa.egoitza.factrecibidas.SuministroLRFacturasRecibidas MapDomainToInfra(Interfaces.Factura.FacturasRecibidas.Alta.IAltaFacturasRecibidas altaFacturasRecibidas)
        {

            // Any section whose flag is false is never assigned, so it stays null on the result.
            Plataforma.eus.gipuzkoa.egoitza.factrecibidas.SuministroLRFacturasRecibidas result = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.SuministroLRFacturasRecibidas();

            // Without a header the result carries only the invoice list, and the version override
            // below is never consulted.
            if (altaFacturasRecibidas.CabeceraInstantiated)
            {

                result.Cabecera = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.CabeceraSii()
                {
                    TipoComunicacion = altaFacturasRecibidas.Cabecera.TipoComunicacion
                };

                // A non-empty configured version takes priority and goes through GetCode.
                // Otherwise the domain enum is turned into its name and parsed by name into the
                // platform enum, so both enums must share member names. Enum.Parse throws
                // ArgumentException when a name has no match.
                if (!string.IsNullOrEmpty(this._iDVersionSii))
                    result.Cabecera.IDVersionSii = this.GetCode<Plataforma.eus.gipuzkoa.egoitza.factrecibidas.VersionSiiType>(this._iDVersionSii);
                else
                    result.Cabecera.IDVersionSii = (Plataforma.eus.gipuzkoa.egoitza.factrecibidas.VersionSiiType)Enum.Parse(typeof(Plataforma.eus.gipuzkoa.egoitza.factrecibidas.VersionSiiType), altaFacturasRecibidas.Cabecera.IDVersionSii.ToString());

                // The holder maps only NIF, representative NIF and name. The platform holder type
                // here has no IDOtro branch.
                if (altaFacturasRecibidas.Cabecera.TitularInstantiated)
                {

                    result.Cabecera.Titular = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.PersonaFisicaJuridicaESType()
                    {
                        NIF = altaFacturasRecibidas.Cabecera.Titular.NIF,
                        NIFRepresentante = altaFacturasRecibidas.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = altaFacturasRecibidas.Cabecera.Titular.NombreRazon,
                    };

                }

            }

            // The collection count is read without a null check, so this flag must only be true
            // when FacturasRecibidas exists.
            if (altaFacturasRecibidas.FacturasRecibidasInstantiated)
            {

                // The output array is sized once from Count, and the loop fills it by position.
                // The count and the enumerated items must agree, or the array ends with null slots
                // or overflows.
                result.RegistroLRFacturasRecibidas = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.LRFacturasRecibidasType[altaFacturasRecibidas.FacturasRecibidas.Count];
                // Write position in the output array. With three invoices it takes 0, 1 and 2 and
                // ends at 3.
                Int32 i = 0;

                // Each element is cast to the concrete domain FacturaRecibida, so an item of
                // another type implementing the interface throws InvalidCastException here.
                foreach (Domain.Factura.FacturasRecibidas.Alta.FacturaRecibida reg in altaFacturasRecibidas.FacturasRecibidas.ToList())
                {

                    // One platform record per domain invoice. Its sections stay null when their
                    // flags are false, but the record is always stored.
                    Plataforma.eus.gipuzkoa.egoitza.factrecibidas.LRFacturasRecibidasType fra = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.LRFacturasRecibidasType();

                    // The domain PeriodoImpositivo becomes the platform PeriodoLiquidacion. Only
                    // the year and period are carried over.
                    if (reg.PeriodoImpositivoInstantiated)
                    {

                        fra.PeriodoLiquidacion = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.RegistroSiiPeriodoLiquidacion()
                        {
                            Ejercicio = reg.PeriodoImpositivo.Ejercicio,
                            Periodo = reg.PeriodoImpositivo.Periodo,
                        };

                    }

                    // The invoice identity carries series/number, the optional end-of-range number
                    // and the issue date. The emitter is added below only when flagged.
                    if (reg.IDFacturaInstantiated)
                    {

                        fra.IDFactura = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDFacturaRecibidaType()
                        {
                            NumSerieFacturaEmisor = reg.IDFactura.NumSerieFacturaEmisor,
                            NumSerieFacturaEmisorResumenFin = reg.IDFactura.NumSerieFacturaEmisorResumenFin,
                            FechaExpedicionFacturaEmisor = reg.IDFactura.FechaExpedicionFacturaEmisor,
                        };

                        // The emitter is created empty, and its Item is filled below only if an
                        // IDOtro with an ID or a NIF is present. With neither, Item stays null.
                        if (reg.IDFactura.IDEmisorFacturaInstantiated)
                        {

                            fra.IDFactura.IDEmisorFactura = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDFacturaRecibidaTypeIDEmisorFactura();
                            // Both flags are recomputed from the data rather than trusted, and
                            // written back onto the input model. A null IDOtro counts as
                            // absent, so the model needs no IDOtro object for a NIF-only
                            // emitter.
                            reg.IDFactura.IDEmisorFactura.IDOtroInstantiated = reg.IDFactura.IDEmisorFactura.IDOtro != null && reg.IDFactura.IDEmisorFactura.IDOtro.ID != null;
                            reg.IDFactura.IDEmisorFactura.NIFInstantiated = reg.IDFactura.IDEmisorFactura.NIF != null;

                            // IDOtro wins when both are present. With an IDOtro whose ID is set
                            // and a NIF as well, only the IDOtro is sent.
                            if (reg.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {

                                // Item holds the platform IDOtroType object. The following lines
                                // fill it through casts of that same object.
                                fra.IDFactura.IDEmisorFactura.Item = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType();
                                ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)fra.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified = reg.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified;

                                // The country code is copied only when flagged. XmlSerializer
                                // omits a value element whose companion Specified flag is false.
                                if (reg.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)fra.IDFactura.IDEmisorFactura.Item).CodigoPais = reg.IDFactura.IDEmisorFactura.IDOtro.CodigoPais;
                                }

                                ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)fra.IDFactura.IDEmisorFactura.Item).ID = reg.IDFactura.IDEmisorFactura.IDOtro.ID;
                                ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)fra.IDFactura.IDEmisorFactura.Item).IDType = reg.IDFactura.IDEmisorFactura.IDOtro.IDType;

                            }
                            else if (reg.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // On the NIF path Item is a plain string. MapInfraToDomain tells
                                // the two cases apart by testing whether Item is a string.
                                fra.IDFactura.IDEmisorFactura.Item = reg.IDFactura.IDEmisorFactura.NIF;
                            }

                        }

                    }

                    // The detail carries the accounting data. The initializer copies the scalar
                    // fields and every Specified flag, and the value fields guarded by those flags
                    // are copied afterwards.
                    if (reg.FacturaRecibidaDetalleInstantiated)
                    {

                        // The Specified flags are set here first, so the guarded assignments below
                        // test the flags on the output, which hold the same values as on the
                        // input.
                        fra.FacturaRecibida = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.FacturaRecibidaType()
                        {
                            FechaRegContable = reg.FacturaRecibidaDetalle.FechaRegContable,
                            CuotaDeducible = reg.FacturaRecibidaDetalle.CuotaDeducible,
                            BaseImponibleACoste = reg.FacturaRecibidaDetalle.BaseImponibleACoste,
                            ClaveRegimenEspecialOTrascendencia = reg.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendencia,
                            DescripcionOperacion = reg.FacturaRecibidaDetalle.DescripcionOperacion,
                            FechaOperacion = reg.FacturaRecibidaDetalle.FechaOperacion,
                            ImporteTotal = reg.FacturaRecibidaDetalle.ImporteTotal,
                            TipoFactura = reg.FacturaRecibidaDetalle.TipoFactura,
                            TipoRectificativaSpecified = reg.FacturaRecibidaDetalle.TipoRectificativaSpecified,
                            ClaveRegimenEspecialOTrascendenciaAdicional1Specified = reg.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified,
                            ClaveRegimenEspecialOTrascendenciaAdicional2Specified = reg.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional2Specified,
                            NumRegistroAcuerdoFacturacion = reg.FacturaRecibidaDetalle.NumRegistroAcuerdoFacturacion,
                            RefExterna = reg.FacturaRecibidaDetalle.RefExterna,
                            MacrodatoSpecified = reg.FacturaRecibidaDetalle.MacrodatoSpecified,
                            FacturaSimplificadaArticulos72_73Specified = reg.FacturaRecibidaDetalle.FacturaSimplificadaArticulos72_73Specified,
                            RegPrevioGGEEoREDEMEoCompetenciaSpecified = reg.FacturaRecibidaDetalle.RegPrevioGGEEoREDEMEoCompetenciaSpecified,
                        };

                        // When the flag is false the field keeps its default, and the serializer
                        // leaves it out.
                        if (fra.FacturaRecibida.RegPrevioGGEEoREDEMEoCompetenciaSpecified)
                        {
                            fra.FacturaRecibida.RegPrevioGGEEoREDEMEoCompetencia = reg.FacturaRecibidaDetalle.RegPrevioGGEEoREDEMEoCompetencia;
                        }

                        // Same pattern for Macrodato: the value is copied only when its flag on
                        // the output is true.
                        if (fra.FacturaRecibida.MacrodatoSpecified)
                        {
                            fra.FacturaRecibida.Macrodato = reg.FacturaRecibidaDetalle.Macrodato;
                        }

                        // Same pattern for the simplified-invoice articles 72/73 value.
                        if (fra.FacturaRecibida.FacturaSimplificadaArticulos72_73Specified)
                        {
                            fra.FacturaRecibida.FacturaSimplificadaArticulos72_73 = reg.FacturaRecibidaDetalle.FacturaSimplificadaArticulos72_73;
                        }

                        if (reg.FacturaRecibidaDetalle.DatosArticulo25Instantiated)
                        {

                            // Article 25 data (Canarias's), sized and filled as the invoice lists
                            // below, each detail with its documents when it has them.
                            fra.FacturaRecibida.DatosArticulo25 = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.DetalleArticulo25Type[reg.FacturaRecibidaDetalle.DatosArticulo25.Count];
                            // Write index for the article 25 array. It is declared again in each
                            // later block because each is a separate scope.
                            Int32 j = 0;

                            foreach (Interfaces.Factura.IDetalleArticulo25 art25 in reg.FacturaRecibidaDetalle.DatosArticulo25.ToList())
                            {
                                // When the documents flag is false, IDDocumentoArt25 stays null
                                // rather than becoming an empty array. Otherwise each document
                                // becomes one platform document, in the same order.
                                fra.FacturaRecibida.DatosArticulo25[j++] = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.DetalleArticulo25Type()
                                {
                                    IDDocumentoArt25 = !art25.IDDocumentoArt25Instantiated ? null : art25.IDDocumentoArt25.ToList().Select(doc => new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDDocumentoArt25Type()
                                    {
                                        TipoDocumArt25 = doc.TipoDocumArt25,
                                        TipoDocumArt25Specified = doc.TipoDocumArt25Specified,
                                        NumeroProtocolo = doc.NumeroProtocolo,
                                        ApellidosNombreNotario = doc.ApellidosNombreNotario
                                    }).ToArray(),
                                    PagoAnticipadoArt25 = art25.PagoAnticipadoArt25,
                                    TipoBienArt25 = art25.TipoBienArt25
                                };
                            }
                        }

                        // The breakdown object is created even if neither inner list is flagged.
                        // In that case an empty DesgloseFactura is sent.
                        if (reg.FacturaRecibidaDetalle.DesgloseFacturaInstantiated)
                        {

                            fra.FacturaRecibida.DesgloseFactura = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.DesgloseFacturaRecibidasType();

                            // The reverse-charge breakdown (InversionSujetoPasivo) is independent
                            // of DesgloseIVA below, so either, both or neither may be filled.
                            if (reg.FacturaRecibidaDetalle.DesgloseFactura.InversionSujetoPasivoInstantiated)
                            {

                                // Sized from Count and filled by j, like the invoice array.
                                // DetalleIVARecibida2Type lacks the REAGYP and investment-good
                                // fields of the ordinary line.
                                fra.FacturaRecibida.DesgloseFactura.InversionSujetoPasivo = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.DetalleIVARecibida2Type[reg.FacturaRecibidaDetalle.DesgloseFactura.InversionSujetoPasivo.Count];
                                Int32 j = 0;

                                foreach (InterfacesDetalle.IDetalleIvaRecibida2 detalle in reg.FacturaRecibidaDetalle.DesgloseFactura.InversionSujetoPasivo.ToList())
                                {

                                    Plataforma.eus.gipuzkoa.egoitza.factrecibidas.DetalleIVARecibida2Type di = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.DetalleIVARecibida2Type()
                                    {
                                        BaseImponible = detalle.BaseImponible,
                                        CuotaRecargoEquivalencia = detalle.CuotaRecargoEquivalencia,
                                        CuotaSoportada = detalle.CuotaSoportada,
                                        TipoImpositivo = detalle.TipoImpositivo,
                                        TipoRecargoEquivalencia = detalle.TipoRecargoEquivalencia,
                                    };

                                    // Stored by position. After two lines j is 2, which equals the
                                    // array length.
                                    fra.FacturaRecibida.DesgloseFactura.InversionSujetoPasivo[j++] = di;
                                }
                            }

                            // The ordinary VAT lines also carry the REAGYP compensation amount,
                            // its percentage and BienInversion.
                            if (reg.FacturaRecibidaDetalle.DesgloseFactura.DesgloseIVAInstantiated)
                            {

                                fra.FacturaRecibida.DesgloseFactura.DesgloseIVA = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.DetalleIVARecibidaType[reg.FacturaRecibidaDetalle.DesgloseFactura.DesgloseIVA.Count];
                                Int32 j = 0;

                                foreach (InterfacesDetalle.IDetalleIvaRecibida detalle in reg.FacturaRecibidaDetalle.DesgloseFactura.DesgloseIVA.ToList())
                                {

                                    Plataforma.eus.gipuzkoa.egoitza.factrecibidas.DetalleIVARecibidaType di = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.DetalleIVARecibidaType()
                                    {
                                        BaseImponible = detalle.BaseImponible,
                                        CuotaRecargoEquivalencia = detalle.CuotaRecargoEquivalencia,
                                        CuotaSoportada = detalle.CuotaSoportada,
                                        ImporteCompensacionREAGYP = detalle.ImporteCompensacionREAGYP,
                                        PorcentCompensacionREAGYP = detalle.PorcentCompensacionREAGYP,
                                        TipoImpositivo = detalle.TipoImpositivo,
                                        TipoRecargoEquivalencia = detalle.TipoRecargoEquivalencia,
                                        BienInversion = detalle.BienInversion,
                                    };

                                    // Stored by position, like the reverse-charge lines.
                                    fra.FacturaRecibida.DesgloseFactura.DesgloseIVA[j++] = di;
                                }
                            }
                        }

                        // The succeeded entity maps only NIF and name. The platform type has no
                        // Item or IDOtro branch here.
                        if (reg.FacturaRecibidaDetalle.EntidadSucedidaInstantiated)
                        {
                            fra.FacturaRecibida.EntidadSucedida = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.PersonaFisicaJuridicaUnicaESType()
                            {
                                NIF = reg.FacturaRecibidaDetalle.EntidadSucedida.NIF,
                                NombreRazon = reg.FacturaRecibidaDetalle.EntidadSucedida.NombreRazon,
                            };
                        }

                        if (reg.FacturaRecibidaDetalle.ContraparteInstantiated)
                        {
                            // The representative and name are copied first. The identifier is
                            // chosen after the flags are recomputed below.
                            fra.FacturaRecibida.Contraparte = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.PersonaFisicaJuridicaType()
                            {
                                NIFRepresentante = reg.FacturaRecibidaDetalle.Contraparte.NIFRepresentante,
                                NombreRazon = reg.FacturaRecibidaDetalle.Contraparte.NombreRazon,
                            };
                            // As with the emitter, the flags are recomputed and written back onto
                            // the input. A null IDOtro object counts as absent.
                            reg.FacturaRecibidaDetalle.Contraparte.IDOtroInstantiated = reg.FacturaRecibidaDetalle.Contraparte.IDOtro != null && reg.FacturaRecibidaDetalle.Contraparte.IDOtro.ID != null;
                            reg.FacturaRecibidaDetalle.Contraparte.NIFInstantiated = reg.FacturaRecibidaDetalle.Contraparte.NIF != null;

                            // Same precedence as for the emitter. A usable IDOtro beats a NIF, and
                            // with neither, Contraparte.Item stays null.
                            if (reg.FacturaRecibidaDetalle.Contraparte.IDOtroInstantiated)
                            {

                                fra.FacturaRecibida.Contraparte.Item = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType();
                                ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)fra.FacturaRecibida.Contraparte.Item).CodigoPaisSpecified = reg.FacturaRecibidaDetalle.Contraparte.IDOtro.CodigoPaisSpecified;

                                if (reg.FacturaRecibidaDetalle.Contraparte.IDOtro.CodigoPaisSpecified)
                                {
                                    ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)fra.FacturaRecibida.Contraparte.Item).CodigoPais = reg.FacturaRecibidaDetalle.Contraparte.IDOtro.CodigoPais;
                                }

                                ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)fra.FacturaRecibida.Contraparte.Item).ID = reg.FacturaRecibidaDetalle.Contraparte.IDOtro.ID;
                                ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)fra.FacturaRecibida.Contraparte.Item).IDType = reg.FacturaRecibidaDetalle.Contraparte.IDOtro.IDType;

                            }
                            else if (reg.FacturaRecibidaDetalle.Contraparte.NIFInstantiated)
                            {
                                // Plain NIF string, told apart on the way back by the test for
                                // string.
                                fra.FacturaRecibida.Contraparte.Item = reg.FacturaRecibidaDetalle.Contraparte.NIF;
                            }

                        }

                        // Grouped invoices map to IDFacturaARType, with only the number and issue
                        // date per entry.
                        if (reg.FacturaRecibidaDetalle.FacturasAgrupadasInstantiated)
                        {

                            // Sized from Count and filled by j. Five grouped invoices give a
                            // five-slot array written at 0 to 4.
                            fra.FacturaRecibida.FacturasAgrupadas = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDFacturaARType[reg.FacturaRecibidaDetalle.FacturasAgrupadas.Count];
                            Int32 j = 0;

                            foreach (Interfaces.Factura.IIDFacturaAR facAg in reg.FacturaRecibidaDetalle.FacturasAgrupadas.ToList())
                            {

                                Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDFacturaARType idFPA = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDFacturaARType()
                                {
                                    FechaExpedicionFacturaEmisor = facAg.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = facAg.NumSerieFacturaEmisor
                                };

                                fra.FacturaRecibida.FacturasAgrupadas[j++] = idFPA;
                            }
                        }

                        // Rectified invoices use the same IDFacturaARType and the same fill
                        // pattern as the grouped ones.
                        if (reg.FacturaRecibidaDetalle.FacturasRectificadasInstantiated)
                        {

                            fra.FacturaRecibida.FacturasRectificadas = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDFacturaARType[reg.FacturaRecibidaDetalle.FacturasRectificadas.Count];
                            Int32 j = 0;

                            foreach (Interfaces.Factura.IIDFacturaAR facRec in reg.FacturaRecibidaDetalle.FacturasRectificadas.ToList())
                            {
                                
                                Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDFacturaARType idFPA = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDFacturaARType()
                                {
                                    FechaExpedicionFacturaEmisor = facRec.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = facRec.NumSerieFacturaEmisor
                                };

                                // Stored by position. With four rectified invoices, j ends at 4.
                                fra.FacturaRecibida.FacturasRectificadas[j++] = idFPA;
                            }
                        }

                        // The rectification amounts (base, quota, surcharge quota) are copied only
                        // when flagged, as one object.
                        if (reg.FacturaRecibidaDetalle.ImporteRectificacionInstantiated)
                        {

                            fra.FacturaRecibida.ImporteRectificacion = new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.DesgloseRectificacionType()
                            {
                                BaseRectificada = reg.FacturaRecibidaDetalle.ImporteRectificacion.BaseRectificada,
                                CuotaRecargoRectificado = reg.FacturaRecibidaDetalle.ImporteRectificacion.CuotaRecargoRectificado,
                                CuotaRectificada = reg.FacturaRecibidaDetalle.ImporteRectificacion.CuotaRectificada,
                            };
                        }

                        // TipoRectificativaSpecified was already set in the initializer, so this
                        // copies only the value that the flag guards.
                        if (reg.FacturaRecibidaDetalle.TipoRectificativaSpecified)
                        {
                            fra.FacturaRecibida.TipoRectificativa = reg.FacturaRecibidaDetalle.TipoRectificativa;
                        }

                        reg.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified = reg.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified;
                        // The output Adicional1Specified came from the initializer, and the value
                        // is copied only under the input flag.
                        if (reg.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified)
                        {
                            fra.FacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional1 = reg.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1;
                        }

                        // Adicional2Specified on the output is set from the input again before the
                        // guarded copy of the value.
                        fra.FacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified = reg.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional2Specified;
                        if (reg.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional2Specified)
                        {
                            fra.FacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional2 = reg.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional2;
                        }

                    }

                    // Every record is stored whether or not its sections were flagged, so the
                    // array never skips a position.
                    result.RegistroLRFacturasRecibidas[i++] = fra;

                }

            }

            // Sections whose flags were false remain null on the returned request.
            return result;

        }

        /// <summary>
        /// Rebuilds the domain batch from a platform message. Here nothing is trusted from flags:
        /// each "Instantiated" flag is set from a null test on the platform member before that
        /// member is read. Arrays become domain list objects filled with Add, so no index
        /// bookkeeping is needed. Null entries inside platform arrays are not checked for.
        /// </summary>
        public override Interfaces.Factura.FacturasRecibidas.Alta.IAltaFacturasRecibidas MapInfraToDomain(Plataforma.eus.gipuzkoa.egoitza.factrecibidas.SuministroLRFacturasRecibidas altaFacturasRecibidas)
        {

            // A fresh domain object is built, and the platform input is only read, never written.
            Interfaces.Factura.FacturasRecibidas.Alta.IAltaFacturasRecibidas result = new Domain.Factura.FacturasRecibidas.Alta.AltaFacturasRecibidas();

            // The flag records whether the header existed, so MapDomainToInfra on the result
            // reproduces a null header.
            result.CabeceraInstantiated = altaFacturasRecibidas.Cabecera != null;

            if (result.CabeceraInstantiated)
            {

                result.Cabecera = new Domain.Suministro.CabeceraSii()
                {
                    TipoComunicacion = altaFacturasRecibidas.Cabecera.TipoComunicacion,
                };

                // Mirror of the header logic in MapDomainToInfra. A non-empty configured version
                // overrides the message, and otherwise the platform enum name is parsed into the
                // domain enum, which throws ArgumentException on a name the domain enum lacks.
                if (!string.IsNullOrEmpty(this._iDVersionSii))
                    result.Cabecera.IDVersionSii = this.GetCode<CallaBex.SII.Interfaces.Enum.VersionSiiType>(this._iDVersionSii);
                else
                    result.Cabecera.IDVersionSii = (CallaBex.SII.Interfaces.Enum.VersionSiiType)Enum.Parse(typeof(CallaBex.SII.Interfaces.Enum.VersionSiiType), altaFacturasRecibidas.Cabecera.IDVersionSii.ToString());

                // The holder flag comes from a null test, just like the header flag.
                result.Cabecera.TitularInstantiated = altaFacturasRecibidas.Cabecera.Titular != null;

                if (result.Cabecera.TitularInstantiated)
                {

                    // The platform holder has only a NIF, so the domain holder is fixed to the NIF
                    // branch with no IDOtro.
                    result.Cabecera.Titular = new Domain.PersonaFisicaJuridica()
                    {
                        IDOtroInstantiated = false,
                        NIFInstantiated = true,
                        NIF = altaFacturasRecibidas.Cabecera.Titular.NIF,
                        NIFRepresentante = altaFacturasRecibidas.Cabecera.Titular.NIFRepresentante,
                        NombreRazon = altaFacturasRecibidas.Cabecera.Titular.NombreRazon,
                    };

                }

            }

            // A null record array leaves FacturasRecibidas unset with the flag false. An empty
            // array gives an empty list with the flag true.
            result.FacturasRecibidasInstantiated = altaFacturasRecibidas.RegistroLRFacturasRecibidas != null;

            if (result.FacturasRecibidasInstantiated)
            {

                // The list starts empty and grows by one per platform record, keeping their order.
                result.FacturasRecibidas = new Domain.Factura.FacturasRecibidas.Alta.FacturaRecibidaList();

                // Each platform record is read directly, and a null element would fail at its
                // first member access.
                foreach (Plataforma.eus.gipuzkoa.egoitza.factrecibidas.LRFacturasRecibidasType reg in altaFacturasRecibidas.RegistroLRFacturasRecibidas)
                {

                    Domain.Factura.FacturasRecibidas.Alta.FacturaRecibida fra = new Domain.Factura.FacturasRecibidas.Alta.FacturaRecibida();

                    // Each invoice section flag is set from a null test before its section is
                    // built, so the domain object never carries a flag that disagrees with the
                    // data.
                    fra.PeriodoImpositivoInstantiated = reg.PeriodoLiquidacion != null;

                    if (fra.PeriodoImpositivoInstantiated)
                    {

                        fra.PeriodoImpositivo = new Domain.Factura.PeriodoImpositivo()
                        {
                            Ejercicio = reg.PeriodoLiquidacion.Ejercicio,
                            Periodo = reg.PeriodoLiquidacion.Periodo,
                        };

                    }

                    // The invoice identity maps field for field. The emitter is handled separately
                    // below.
                    fra.IDFacturaInstantiated = reg.IDFactura != null;

                    if (fra.IDFacturaInstantiated)
                    {

                        fra.IDFactura = new Domain.Factura.IDFactura()
                        {
                            NumSerieFacturaEmisor = reg.IDFactura.NumSerieFacturaEmisor,
                            NumSerieFacturaEmisorResumenFin = reg.IDFactura.NumSerieFacturaEmisorResumenFin,
                            FechaExpedicionFacturaEmisor = reg.IDFactura.FechaExpedicionFacturaEmisor,
                        };

                        // The emitter flag is true for any non-null emitter, even one whose Item
                        // is null. Such an emitter ends with both inner flags false.
                        fra.IDFactura.IDEmisorFacturaInstantiated = reg.IDFactura.IDEmisorFactura != null;

                        if (fra.IDFactura.IDEmisorFacturaInstantiated)
                        {

                            fra.IDFactura.IDEmisorFactura = new Domain.Factura.IDEmisorFactura();
                            // The kind of identifier is read from the runtime type of Item. Only
                            // one of IDOtroInstantiated and NIFInstantiated can be true.
                            fra.IDFactura.IDEmisorFactura.IDOtroInstantiated = reg.IDFactura.IDEmisorFactura.Item is Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType;
                            fra.IDFactura.IDEmisorFactura.NIFInstantiated = reg.IDFactura.IDEmisorFactura.Item is string;

                            // Foreign-identifier path. A domain IDOtro is built and filled from
                            // the cast platform IDOtroType.
                            if (fra.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                            {

                                // The new domain IDOtro is stored in Item, and the following lines
                                // write its fields through that Item.
                                fra.IDFactura.IDEmisorFactura.Item = new Domain.Factura.IDOtro();
                                fra.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified = ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.IDFactura.IDEmisorFactura.Item).CodigoPaisSpecified;

                                // The country code is copied only when its Specified flag is true,
                                // otherwise it keeps its default.
                                if (fra.IDFactura.IDEmisorFactura.IDOtro.CodigoPaisSpecified)
                                {
                                    ((Domain.Factura.IDOtro)fra.IDFactura.IDEmisorFactura.Item).CodigoPais = ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.IDFactura.IDEmisorFactura.Item).CodigoPais;
                                }

                                ((Domain.Factura.IDOtro)fra.IDFactura.IDEmisorFactura.Item).ID = ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.IDFactura.IDEmisorFactura.Item).ID;
                                ((Domain.Factura.IDOtro)fra.IDFactura.IDEmisorFactura.Item).IDType = ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.IDFactura.IDEmisorFactura.Item).IDType;

                            }
                            else if (fra.IDFactura.IDEmisorFactura.NIFInstantiated)
                            {
                                // The NIF string goes both into Item and into NIF, so the domain
                                // object shows the same value through either member.
                                fra.IDFactura.IDEmisorFactura.Item = reg.IDFactura.IDEmisorFactura.Item;
                                fra.IDFactura.IDEmisorFactura.NIF = (String)reg.IDFactura.IDEmisorFactura.Item;
                            }

                        }

                    }

                    // The detail flag follows the null test on the platform FacturaRecibida.
                    fra.FacturaRecibidaDetalleInstantiated = reg.FacturaRecibida != null;

                    if (fra.FacturaRecibidaDetalleInstantiated)
                    {

                        // Same field set as the initializer in MapDomainToInfra, including every
                        // Specified flag. The guarded value fields are then copied only when those
                        // flags are true.
                        fra.FacturaRecibidaDetalle = new DomainDetalle.FacturaRecibidaDetalle()
                        {
                            FechaRegContable = reg.FacturaRecibida.FechaRegContable,
                            CuotaDeducible = reg.FacturaRecibida.CuotaDeducible,
                            BaseImponibleACoste = reg.FacturaRecibida.BaseImponibleACoste,
                            ClaveRegimenEspecialOTrascendencia = reg.FacturaRecibida.ClaveRegimenEspecialOTrascendencia,
                            DescripcionOperacion = reg.FacturaRecibida.DescripcionOperacion,
                            FechaOperacion = reg.FacturaRecibida.FechaOperacion,
                            ImporteTotal = reg.FacturaRecibida.ImporteTotal,
                            TipoFactura = reg.FacturaRecibida.TipoFactura,
                            TipoRectificativaSpecified = reg.FacturaRecibida.TipoRectificativaSpecified,
                            ClaveRegimenEspecialOTrascendenciaAdicional1Specified = reg.FacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified,
                            ClaveRegimenEspecialOTrascendenciaAdicional2Specified = reg.FacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified,
                            NumRegistroAcuerdoFacturacion = reg.FacturaRecibida.NumRegistroAcuerdoFacturacion,
                            RefExterna = reg.FacturaRecibida.RefExterna,
                            MacrodatoSpecified = reg.FacturaRecibida.MacrodatoSpecified,
                            FacturaSimplificadaArticulos72_73Specified = reg.FacturaRecibida.FacturaSimplificadaArticulos72_73Specified,
                            RegPrevioGGEEoREDEMEoCompetenciaSpecified = reg.FacturaRecibida.RegPrevioGGEEoREDEMEoCompetenciaSpecified,
                        };

                        // Value copied only when its Specified flag is true, otherwise it keeps
                        // the domain default.
                        if (fra.FacturaRecibidaDetalle.RegPrevioGGEEoREDEMEoCompetenciaSpecified)
                        {
                            fra.FacturaRecibidaDetalle.RegPrevioGGEEoREDEMEoCompetencia = reg.FacturaRecibida.RegPrevioGGEEoREDEMEoCompetencia;
                        }

                        if (fra.FacturaRecibidaDetalle.MacrodatoSpecified)
                        {
                            fra.FacturaRecibidaDetalle.Macrodato = reg.FacturaRecibida.Macrodato;
                        }

                        if (fra.FacturaRecibidaDetalle.FacturaSimplificadaArticulos72_73Specified)
                        {
                            fra.FacturaRecibidaDetalle.FacturaSimplificadaArticulos72_73 = reg.FacturaRecibida.FacturaSimplificadaArticulos72_73;
                        }

                        // A null platform array clears the flag, and an empty array gives an empty
                        // domain list.
                        fra.FacturaRecibidaDetalle.DatosArticulo25Instantiated = reg.FacturaRecibida.DatosArticulo25 != null;

                        if (fra.FacturaRecibidaDetalle.DatosArticulo25Instantiated)
                        {
                            // Filled with Add, one domain detail per platform entry, in order.
                            fra.FacturaRecibidaDetalle.DatosArticulo25 = new Domain.Factura.DetalleArticulo25List();

                            foreach (var art25 in reg.FacturaRecibida.DatosArticulo25)
                            {
                                // The documents flag records whether the platform array was null,
                                // separately from how many documents it held.
                                var art25Dom = new Domain.Factura.DetalleArticulo25
                                {
                                    IDDocumentoArt25Instantiated = art25.IDDocumentoArt25 != null,
                                    PagoAnticipadoArt25 = art25.PagoAnticipadoArt25,
                                    TipoBienArt25 = art25.TipoBienArt25
                                };
                                // A null document array is replaced by an empty one, so the loop
                                // simply runs zero times instead of failing. The flag above still
                                // marks it as absent.
                                foreach (var doc in art25.IDDocumentoArt25 ?? new Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDDocumentoArt25Type[0])
                                {
                                    // Each document is appended to the domain detail's own
                                    // IDDocumentoArt25 collection.
                                    art25Dom.IDDocumentoArt25.Add(new Domain.Factura.IDDocumentoArt25
                                    {
                                        TipoDocumArt25 = doc.TipoDocumArt25,
                                        TipoDocumArt25Specified = doc.TipoDocumArt25Specified,
                                        NumeroProtocolo = doc.NumeroProtocolo,
                                        ApellidosNombreNotario = doc.ApellidosNombreNotario
                                    });
                                }
                                fra.FacturaRecibidaDetalle.DatosArticulo25.Add(art25Dom);
                            }
                        }

                        // As in MapDomainToInfra, the breakdown object can exist with both inner
                        // lists absent.
                        fra.FacturaRecibidaDetalle.DesgloseFacturaInstantiated = reg.FacturaRecibida.DesgloseFactura != null;

                        if (fra.FacturaRecibidaDetalle.DesgloseFacturaInstantiated)
                        {

                            fra.FacturaRecibidaDetalle.DesgloseFactura = new DomainDetalle.DesgloseFacturaRecibidas();

                            // Reverse-charge lines are built independently of the ordinary VAT
                            // lines below.
                            fra.FacturaRecibidaDetalle.DesgloseFactura.InversionSujetoPasivoInstantiated = reg.FacturaRecibida.DesgloseFactura.InversionSujetoPasivo != null;

                            if (fra.FacturaRecibidaDetalle.DesgloseFactura.InversionSujetoPasivoInstantiated)
                            {

                                fra.FacturaRecibidaDetalle.DesgloseFactura.InversionSujetoPasivo = new DomainDetalle.DetalleIVARecibida2List();

                                foreach (Plataforma.eus.gipuzkoa.egoitza.factrecibidas.DetalleIVARecibida2Type detalle in reg.FacturaRecibida.DesgloseFactura.InversionSujetoPasivo)
                                {

                                    Interfaces.Factura.FacturasRecibidas.IDetalleIvaRecibida2 di = new DomainDetalle.DetalleIVARecibida2()
                                    {
                                        BaseImponible = detalle.BaseImponible,
                                        CuotaRecargoEquivalencia = detalle.CuotaRecargoEquivalencia,
                                        CuotaSoportada = detalle.CuotaSoportada,
                                        TipoImpositivo = detalle.TipoImpositivo,
                                        TipoRecargoEquivalencia = detalle.TipoRecargoEquivalencia,
                                    };

                                    // Appended in platform order, so the list keeps the same order
                                    // as the platform array.
                                    fra.FacturaRecibidaDetalle.DesgloseFactura.InversionSujetoPasivo.Add(di);
                                }

                            }

                            // The ordinary VAT lines carry the same eight fields that
                            // MapDomainToInfra writes.
                            fra.FacturaRecibidaDetalle.DesgloseFactura.DesgloseIVAInstantiated = reg.FacturaRecibida.DesgloseFactura.DesgloseIVA != null;

                            if (fra.FacturaRecibidaDetalle.DesgloseFactura.DesgloseIVAInstantiated)
                            {

                                fra.FacturaRecibidaDetalle.DesgloseFactura.DesgloseIVA = new DomainDetalle.DetalleIVARecibidaList();

                                foreach (Plataforma.eus.gipuzkoa.egoitza.factrecibidas.DetalleIVARecibidaType detalle in reg.FacturaRecibida.DesgloseFactura.DesgloseIVA)
                                {

                                    Interfaces.Factura.FacturasRecibidas.IDetalleIvaRecibida di = new DomainDetalle.DetalleIVARecibida()
                                    {
                                        BaseImponible = detalle.BaseImponible,
                                        CuotaRecargoEquivalencia = detalle.CuotaRecargoEquivalencia,
                                        CuotaSoportada = detalle.CuotaSoportada,
                                        ImporteCompensacionREAGYP = detalle.ImporteCompensacionREAGYP,
                                        PorcentCompensacionREAGYP = detalle.PorcentCompensacionREAGYP,
                                        TipoImpositivo = detalle.TipoImpositivo,
                                        TipoRecargoEquivalencia = detalle.TipoRecargoEquivalencia,
                                        BienInversion = detalle.BienInversion,
                                    };

                                    // Appended in platform order, like the reverse-charge lines.
                                    fra.FacturaRecibidaDetalle.DesgloseFactura.DesgloseIVA.Add(di);
                                }
                            }
                        }

                        // The succeeded entity flag follows its null test.
                        fra.FacturaRecibidaDetalle.EntidadSucedidaInstantiated = reg.FacturaRecibida.EntidadSucedida != null;

                        if (fra.FacturaRecibidaDetalle.EntidadSucedidaInstantiated)
                        {
                            // The platform succeeded entity has only a NIF, so the domain object
                            // is fixed to the NIF branch. The NIF is put in both Item and NIF.
                            fra.FacturaRecibidaDetalle.EntidadSucedida = new Domain.PersonaFisicaJuridica()
                            {
                                Item = reg.FacturaRecibida.EntidadSucedida.NIF,
                                IDOtroInstantiated = false,
                                NIFInstantiated = true,
                                NIF = reg.FacturaRecibida.EntidadSucedida.NIF,
                                NombreRazon = reg.FacturaRecibida.EntidadSucedida.NombreRazon,
                            };
                        }

                        // The counterparty flag follows its null test.
                        fra.FacturaRecibidaDetalle.ContraparteInstantiated = reg.FacturaRecibida.Contraparte != null;

                        if (fra.FacturaRecibidaDetalle.ContraparteInstantiated)
                        {

                            // Representative and name first. The identifier branch is chosen from
                            // the runtime type of Item just below.
                            fra.FacturaRecibidaDetalle.Contraparte = new Domain.PersonaFisicaJuridica()
                            {
                                NombreRazon = reg.FacturaRecibida.Contraparte.NombreRazon,
                                NIFRepresentante = reg.FacturaRecibida.Contraparte.NIFRepresentante,
                            };

                            // Same type test as for the emitter. A null Item leaves both flags
                            // false and the domain Item unset.
                            fra.FacturaRecibidaDetalle.Contraparte.IDOtroInstantiated = reg.FacturaRecibida.Contraparte.Item is Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType;
                            fra.FacturaRecibidaDetalle.Contraparte.NIFInstantiated = reg.FacturaRecibida.Contraparte.Item is string;

                            // Foreign-identifier path, copied field by field with CodigoPais
                            // guarded by its Specified flag.
                            if (fra.FacturaRecibidaDetalle.Contraparte.IDOtroInstantiated)
                            {

                                fra.FacturaRecibidaDetalle.Contraparte.Item = new Domain.Factura.IDOtro();
                                fra.FacturaRecibidaDetalle.Contraparte.IDOtro.CodigoPaisSpecified = ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.FacturaRecibida.Contraparte.Item).CodigoPaisSpecified;

                                if (fra.FacturaRecibidaDetalle.Contraparte.IDOtro.CodigoPaisSpecified)
                                {
                                    ((Domain.Factura.IDOtro)fra.FacturaRecibidaDetalle.Contraparte.Item).CodigoPais = ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.FacturaRecibida.Contraparte.Item).CodigoPais;
                                }

                                ((Domain.Factura.IDOtro)fra.FacturaRecibidaDetalle.Contraparte.Item).ID = ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.FacturaRecibida.Contraparte.Item).ID;
                                ((Domain.Factura.IDOtro)fra.FacturaRecibidaDetalle.Contraparte.Item).IDType = ((Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDOtroType)reg.FacturaRecibida.Contraparte.Item).IDType;

                            }
                            else if (fra.FacturaRecibidaDetalle.Contraparte.NIFInstantiated)
                            {
                                // The NIF string goes into both Item and NIF, as for the emitter.
                                fra.FacturaRecibidaDetalle.Contraparte.Item = reg.FacturaRecibida.Contraparte.Item;
                                fra.FacturaRecibidaDetalle.Contraparte.NIF = (String)reg.FacturaRecibida.Contraparte.Item;
                            }

                        }

                        // Grouped invoices become domain IDFacturaAR entries, with only the number
                        // and issue date each.
                        fra.FacturaRecibidaDetalle.FacturasAgrupadasInstantiated = reg.FacturaRecibida.FacturasAgrupadas != null;

                        if (fra.FacturaRecibidaDetalle.FacturasAgrupadasInstantiated)
                        {

                            fra.FacturaRecibidaDetalle.FacturasAgrupadas = new Domain.Factura.IDFacturaARList();

                            foreach (Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDFacturaARType facAg in reg.FacturaRecibida.FacturasAgrupadas)
                            {

                                Interfaces.Factura.IIDFacturaAR idFPA = new Domain.Factura.IDFacturaAR()
                                {
                                    FechaExpedicionFacturaEmisor = facAg.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = facAg.NumSerieFacturaEmisor
                                };

                                fra.FacturaRecibidaDetalle.FacturasAgrupadas.Add(idFPA);

                            }

                        }

                        // Rectified invoices follow the same pattern as the grouped ones.
                        fra.FacturaRecibidaDetalle.FacturasRectificadasInstantiated = reg.FacturaRecibida.FacturasRectificadas != null;

                        if (fra.FacturaRecibidaDetalle.FacturasRectificadasInstantiated)
                        {

                            fra.FacturaRecibidaDetalle.FacturasRectificadas = new Domain.Factura.IDFacturaARList();

                            foreach (Plataforma.eus.gipuzkoa.egoitza.factrecibidas.IDFacturaARType facRec in reg.FacturaRecibida.FacturasRectificadas)
                            {

                                Interfaces.Factura.IIDFacturaAR idFPA = new Domain.Factura.IDFacturaAR()
                                {
                                    FechaExpedicionFacturaEmisor = facRec.FechaExpedicionFacturaEmisor,
                                    NumSerieFacturaEmisor = facRec.NumSerieFacturaEmisor
                                };

                                fra.FacturaRecibidaDetalle.FacturasRectificadas.Add(idFPA);

                            }

                        }

                        // The rectification amounts become a
                        // FacturasEmitidas.DesgloseRectificacion domain object with the same three
                        // fields.
                        fra.FacturaRecibidaDetalle.ImporteRectificacionInstantiated = reg.FacturaRecibida.ImporteRectificacion != null;

                        if (fra.FacturaRecibidaDetalle.ImporteRectificacionInstantiated)
                        {

                            fra.FacturaRecibidaDetalle.ImporteRectificacion = new Domain.Factura.FacturasEmitidas.DesgloseRectificacion()
                            {
                                BaseRectificada = reg.FacturaRecibida.ImporteRectificacion.BaseRectificada,
                                CuotaRecargoRectificado = reg.FacturaRecibida.ImporteRectificacion.CuotaRecargoRectificado,
                                CuotaRectificada = reg.FacturaRecibida.ImporteRectificacion.CuotaRectificada
                            };

                        }

                        // TipoRectificativaSpecified is set here from the platform flag, and the
                        // value is copied only when it is true.
                        fra.FacturaRecibidaDetalle.TipoRectificativaSpecified = reg.FacturaRecibida.TipoRectificativaSpecified;

                        if (fra.FacturaRecibidaDetalle.TipoRectificativaSpecified)
                        {
                            fra.FacturaRecibidaDetalle.TipoRectificativa = reg.FacturaRecibida.TipoRectificativa;
                        }

                        // Adicional1 and Adicional2 each get their flag and then their value only
                        // when flagged.
                        fra.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified = reg.FacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional1Specified;

                        if (fra.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified)
                        {
                            fra.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1 = reg.FacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional1;
                        }

                        fra.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional2Specified = reg.FacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional2Specified;

                        if (fra.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional2Specified)
                        {
                            fra.FacturaRecibidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional2 = reg.FacturaRecibida.ClaveRegimenEspecialOTrascendenciaAdicional2;
                        }
                    }

                    // Every record is added, so the domain list has as many entries as the
                    // platform array.
                    result.FacturasRecibidas.Add(fra);

                }

            }

            // The result's flags reflect exactly which platform members were non-null, so passing
            // it to MapDomainToInfra rebuilds the same set of sections.
            return result;

        }

        #endregion

    }
}
