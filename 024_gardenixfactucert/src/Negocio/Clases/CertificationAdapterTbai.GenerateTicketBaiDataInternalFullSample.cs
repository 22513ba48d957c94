/*
 * Builds one complete TicketBai invoice object tree from fixed literal values, hands it to the
 * class's shared `_process` object and asks that process to produce the signed output. Control
 * runs in one order: `CreateTicketBaiProcess` sets up `_process` for `outputFilename`, the invoice
 * tree is attached to it, and `GenerateCom` is called. Only when `GenerateCom` reports success are
 * the signature, the TBAI string and the QR string copied into the class's `Generated*`
 * properties. Every failure path returns false and leaves its reason in `ErrorMessage`. The only
 * exception is a null process, which returns false and leaves `ErrorMessage` as it was. Because
 * the class is partial, `_process`, `ErrorMessage` and the `Generated*` properties are shared with
 * the other parts of the class and keep their values between calls.
 */
using System;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Interficies;
using Newtonsoft.Json;



namespace gardenix.factucert.Negocio.Clases
{
    public partial class CertificationAdapterTbai : CertificationAdapter, ICertificationManager, IDisposable
    {
        /// <summary>
        /// Returns true only after `GenerateCom` succeeds and its three results have been stored;
        /// false in every other case. Its input is fixed in code; the only parameter is the output
        /// file name, which is passed through to `CreateTicketBaiProcess` unchanged.
        /// </summary>
        bool GenerateTicketBaiDataInternal_FullSample(string outputFilename)
        {
            // This is a fake sample for testing purposes. You must run this with your real data data before shipping your solution.
            bool resultado = false;
            // Only the signature is cleared at the start. `GeneratedCode` and `GeneratedQR` keep
            // whatever an earlier call stored until a later successful run overwrites them.
            // Callers should therefore trust these values only when this method returns true.
            GeneratedSignature = "";
            // Everything is inside this try: building the tree, parsing the issue date, creating
            // the process and generating. Any exception from those steps skips the success
            // assignments and is handled by the single catch below.
            try
            {
                // The whole invoice is built in one object initializer as the resource of a using
                // statement, so `ticketBaiCom` is disposed when the block ends. For that reason
                // `GenerateCom` and every read of the process results are kept inside the block
                // rather than after it.
                using (CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.TicketBaiCom ticketBaiCom = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.TicketBaiCom()
                {
                    Cabecera = new CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.CabeceraCom() { IDVersionTBAI = "1.2" },
                    Sujetos = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.SujetosCom()
                    {
                        Emisor = new CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.EmisorCom()
                        {
                            NIF = "99999910G",
                            ApellidosNombreRazonSocial = "Apellidos/Razón social emisor del sujeto",
                            Territorio = "4"
                        },
                        Destinatarios = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.IDDestinatarioCom[]
                        {
                            new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.IDDestinatarioCom()
                            {
                                // The four recipients set their identifier in four different ways:
                                // `Item` holding a plain string, `Item_NIF`, `Item` holding an
                                // `IDOtroCom` object, and `Item_IDOtro`. `Item` takes both a
                                // string and an object here, so its declared type must be broad
                                // enough for both. The matching multiple-recipients flag on the
                                // subjects object is set alongside them.
                                ApellidosNombreRazonSocial = "Destinatario razón social 1",
                                CodigoPostal = "CP1",
                                Item = "12345678N"
                            },
                            new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.IDDestinatarioCom()
                            {
                                ApellidosNombreRazonSocial = "Destinatario razón social 2",
                                CodigoPostal = "CP2",
                                Item_NIF = "12345678N"
                            },
                            new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.IDDestinatarioCom()
                            {
                                ApellidosNombreRazonSocial = "Destinatario razón social 3",
                                CodigoPostal = "CP3",
                                Item = new CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.IDOtroCom()
                                {
                                    CodigoPais = "ES",
                                    CodigoPaisSpecified = true,
                                    IDType = "Item03",
                                    ID = "Otro id dest 3"
                                }
                            },
                            new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.IDDestinatarioCom()
                            {
                                ApellidosNombreRazonSocial = "Destinatario razón social 4",
                                CodigoPostal = "CP4",
                                Item_IDOtro = new CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.IDOtroCom()
                                {
                                    CodigoPais = "BR",
                                    CodigoPaisSpecified = true,
                                    IDType = "Item04",
                                    ID = "Otro id dest 4"
                                }
                            }
                        },
                        VariosDestinatarios = "S",
                        VariosDestinatariosSpecified = true,
                        EmitidaPorTercerosODestinatario = "N",
                        EmitidaPorTercerosODestinatarioSpecified = true
                    },
                    Factura = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.FacturaCom()
                    {
                        CabeceraFactura = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.CabeceraFacturaTypeCom()
                        {
                            SerieFactura = "Serie factura 1",
                            NumFactura = "Número factura 1",
                            FechaExpedicionFactura = "01-01-2020",
                            HoraExpedicionFactura = "11:11:11",
                            FacturaSimplificada = "S",
                            FacturaSimplificadaSpecified = true,
                            FacturaEmitidaSustitucionSimplificada = "S",
                            FacturaEmitidaSustitucionSimplificadaSpecified = true,
                            FacturaRectificativa = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.FacturaRectificativaTypeCom()
                            {
                                Codigo = "R3",
                                Tipo = "I",
                                ImporteRectificacionSustitutiva = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.ImporteRectificacionSustitutivaTypeCom()
                                {
                                    BaseRectificada = "1",
                                    CuotaRectificada = "2",
                                    CuotaRecargoRectificada = "3"
                                }
                            },
                            FacturasRectificadasSustituidas =new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.IDFacturaRectificadaSustituidaTypeCom[]{
                                new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.IDFacturaRectificadaSustituidaTypeCom()
                                {
                                    // Two invoices are listed as the ones being rectified or
                                    // substituted. The first repeats the series and number from
                                    // this invoice's own header, while its issue date differs from
                                    // the header's. All dates in the tree are strings in
                                    // day-month-year order with dashes.
                                    SerieFactura = "Serie factura 1",
                                    NumFactura = "Número factura 1",
                                    FechaExpedicionFactura = "11-11-2019"
                                },
                                new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.IDFacturaRectificadaSustituidaTypeCom()
                                {
                                    SerieFactura = "Serie factura 2",
                                    NumFactura = "Número factura 2",
                                    FechaExpedicionFactura = "12-12-2019"
                                }
                            }
                        },
                        DatosFactura = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DatosFacturaTypeCom()
                        {
                            FechaOperacion = "03-03-2020",
                            DescripcionFactura = "Descripción operación",
                            DetallesFactura = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.IDDetalleFacturaTypeCom[]
                            {
                                new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.IDDetalleFacturaTypeCom()
                                {
                                    // Each detail line carries quantity, unit amount, discount and
                                    // line total as separate strings. No arithmetic links them in
                                    // this method: nothing here multiplies quantity by unit amount
                                    // or checks the invoice total, so the values reach the process
                                    // exactly as written.
                                    DescripcionDetalle = "Descripción detalle 1",
                                    Cantidad = "1",
                                    ImporteUnitario = "3",
                                    Descuento = "0",
                                    ImporteTotal = "5"
                                },
                                new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.IDDetalleFacturaTypeCom()
                                {
                                    DescripcionDetalle = "Descripción detalle 2",
                                    Cantidad = "2",
                                    ImporteUnitario = "4",
                                    Descuento = "0",
                                    ImporteTotal = "6"
                                }
                            },
                            ImporteTotalFactura = "7",
                            RetencionSoportada = "8",
                            BaseImponibleACoste = "9",
                            Claves = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.IDClaveTypeCom[] {
                                new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.IDClaveTypeCom()
                                {
                                    // The regime keys are given as strings shaped like generated
                                    // enumeration member names. They are passed through as text;
                                    // this method neither maps nor validates them.
                                    ClaveRegimenIvaOpTrascendencia = "Item13"
                                },
                                new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.IDClaveTypeCom()
                                {
                                    ClaveRegimenIvaOpTrascendencia = "Item14"
                                }
                            }
                        },
                        TipoDesglose = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.TipoDesgloseTypeCom()
                        {
                            Item_DesgloseFacturaType = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DesgloseFacturaTypeCom()
                            {
                                Sujeta = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.SujetaTypeCom()
                                {
                                    Exenta = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleExentaTypeCom[] {
                                        new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleExentaTypeCom()
                                        {
                                            // This is the invoice-level breakdown. Under the
                                            // subject branch there are two exempt lines and two
                                            // non-exempt groups, each group with two VAT lines; a
                                            // separate array of two non-subject lines follows. The
                                            // same shape is repeated below for services and for
                                            // deliveries, with different amounts.
                                            CausaExencion = "E5",
                                            BaseImponible = "1"
                                        },
                                        new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleExentaTypeCom()
                                        {
                                            CausaExencion = "E6",
                                            BaseImponible = "2"
                                        }
                                    },
                                    NoExenta = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoExentaTypeCom[]
                                    {
                                        new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoExentaTypeCom()
                                        {
                                            // Each non-exempt group pairs a type code with its own
                                            // array of VAT lines. Changing the number of groups or
                                            // lines only changes the array sizes; nothing in this
                                            // method counts or sums them.
                                            TipoNoExenta = "S1",
                                            DesgloseIVA = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom[]
                                            {
                                                new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom()
                                                {
                                                    // A VAT line sets base, rate, tax amount,
                                                    // equivalence-surcharge rate and surcharge amount,
                                                    // plus an S/N flag. The flag's `...Specified`
                                                    // companion is set to true next to it; any new line
                                                    // that sets the flag should set its companion as
                                                    // well.
                                                    BaseImponible = "3",
                                                    TipoImpositivo = "4",
                                                    CuotaImpuesto = "5",
                                                    TipoRecargoEquivalencia = "6",
                                                    CuotaRecargoEquivalencia = "7",
                                                    OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "S",
                                                    OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = true
                                                },
                                                new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom()
                                                {
                                                    BaseImponible = "8",
                                                    TipoImpositivo = "9",
                                                    CuotaImpuesto = "10",
                                                    TipoRecargoEquivalencia = "11",
                                                    CuotaRecargoEquivalencia = "12",
                                                    OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "N",
                                                    OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = true
                                                }
                                            }
                                        },
                                        new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoExentaTypeCom()
                                        {
                                            TipoNoExenta = "S2",
                                            DesgloseIVA = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom[]
                                            {
                                                new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom()
                                                {
                                                    // The second non-exempt group repeats the structure
                                                    // of the first with the next run of amounts. Its
                                                    // first VAT line has the flag S and its second has
                                                    // N, the same alternation used in every group in
                                                    // this method.
                                                    BaseImponible = "13",
                                                    TipoImpositivo = "14",
                                                    CuotaImpuesto = "15",
                                                    TipoRecargoEquivalencia = "16",
                                                    CuotaRecargoEquivalencia = "17",
                                                    OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "S",
                                                    OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = true
                                                },
                                                new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom()
                                                {
                                                    BaseImponible = "18",
                                                    TipoImpositivo = "19",
                                                    CuotaImpuesto = "20",
                                                    TipoRecargoEquivalencia = "21",
                                                    CuotaRecargoEquivalencia = "22",
                                                    OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "N",
                                                    OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = true
                                                }
                                            }
                                        }
                                    }
                                },
                                NoSujeta =new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoSujetaCom[]
                                {
                                    new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoSujetaCom()
                                    {
                                        // The non-subject lines carry only a cause code and an
                                        // amount, with no base or rate. The same two cause codes
                                        // appear in all three breakdowns, each time with different
                                        // amounts.
                                        Causa = "OT",
                                        Importe = "23"
                                    },
                                    new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoSujetaCom()
                                    {
                                        Causa = "RL",
                                        Importe = "24"
                                    }
                                }
                            },
                            Item_DesgloseTipoOperacionType = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DesgloseTipoOperacionTypeCom()
                            {
                                PrestacionServicios = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.PrestacionServiciosCom()
                                {
                                    Sujeta = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.SujetaTypeCom()
                                    {
                                        Exenta = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleExentaTypeCom[] {
                                            new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleExentaTypeCom()
                                            {
                                                // `Item_DesgloseTipoOperacionType` is filled on the
                                                // same `TipoDesglose` object that already has
                                                // `Item_DesgloseFacturaType` set. This method
                                                // populates both and makes no choice between them;
                                                // the services branch starts here and mirrors the
                                                // invoice-level layout.
                                                CausaExencion = "E5",
                                                BaseImponible = "1"
                                            },
                                            new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleExentaTypeCom()
                                            {
                                                CausaExencion = "E6",
                                                BaseImponible = "2"
                                            }
                                        },
                                        NoExenta = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoExentaTypeCom[]
                                        {
                                            new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoExentaTypeCom()
                                            {
                                                // The services branch uses the same non-exempt type
                                                // codes as the invoice-level breakdown. Only the
                                                // amounts differ, so the two branches can be told
                                                // apart in the generated output by their numbers.
                                                TipoNoExenta = "S1",
                                                DesgloseIVA = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom[]
                                                {
                                                    new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom()
                                                    {
                                                        // The amounts here restart from 1 instead of
                                                        // continuing the invoice-level sequence. As a
                                                        // result, the base of this first services VAT line
                                                        // matches the base of the first invoice-level exempt
                                                        // line.
                                                        BaseImponible = "1",
                                                        TipoImpositivo = "2",
                                                        CuotaImpuesto = "3",
                                                        TipoRecargoEquivalencia = "4",
                                                        CuotaRecargoEquivalencia = "5",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "S",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified=true
                                                    },
                                                    new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom()
                                                    {
                                                        BaseImponible = "21",
                                                        TipoImpositivo = "22",
                                                        CuotaImpuesto = "23",
                                                        TipoRecargoEquivalencia = "24",
                                                        CuotaRecargoEquivalencia = "25",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "N",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified=true
                                                    }
                                                }
                                            },
                                            new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoExentaTypeCom()
                                            {
                                                TipoNoExenta = "S2",
                                                DesgloseIVA = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom[]
                                                {
                                                    new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom()
                                                    {
                                                        // The second services group continues with bases in
                                                        // steps of ten, 31 and then 41, each with rate and
                                                        // amounts following on consecutively. This keeps
                                                        // every services value distinct within its own
                                                        // branch.
                                                        BaseImponible = "31",
                                                        TipoImpositivo = "32",
                                                        CuotaImpuesto = "33",
                                                        TipoRecargoEquivalencia = "34",
                                                        CuotaRecargoEquivalencia = "35",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "S",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified=true
                                                    },
                                                    new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom()
                                                    {
                                                        BaseImponible = "41",
                                                        TipoImpositivo = "42",
                                                        CuotaImpuesto = "43",
                                                        TipoRecargoEquivalencia = "44",
                                                        CuotaRecargoEquivalencia = "45",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "N",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified=true
                                                    }
                                                }
                                            }
                                        }
                                    },
                                    NoSujeta = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoSujetaCom[]
                                    {
                                        new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoSujetaCom()
                                        {
                                            // The services non-subject amounts, 51 and 52, follow
                                            // on from the highest services VAT value (45). This
                                            // keeps them distinct from the invoice-level
                                            // non-subject amounts, 23 and 24.
                                            Causa = "OT",
                                            Importe = "51"
                                        },
                                        new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoSujetaCom()
                                        {
                                            Causa = "RL",
                                            Importe = "52"
                                        }
                                    }
                                },
                                Entrega = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.EntregaCom()
                                {
                                    Sujeta = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.SujetaTypeCom()
                                    {
                                        Exenta = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleExentaTypeCom[] {
                                            new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleExentaTypeCom()
                                            {
                                                // The delivery branch repeats the services
                                                // structure: two exempt lines, two non-exempt groups
                                                // of two VAT lines each, and two non-subject lines.
                                                // Its exempt bases are 61 and 62, so they cannot be
                                                // confused with the services values.
                                                CausaExencion = "E5",
                                                BaseImponible = "61"
                                            },
                                            new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleExentaTypeCom()
                                            {
                                                CausaExencion = "E6",
                                                BaseImponible = "62"
                                            }
                                        },
                                        NoExenta = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoExentaTypeCom[]
                                        {
                                            new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoExentaTypeCom()
                                            {
                                                // As in the other two branches, the first non-exempt
                                                // group uses the same type code, and its VAT lines
                                                // alternate the surcharge-or-simplified flag between
                                                // S and N.
                                                TipoNoExenta = "S1",
                                                DesgloseIVA = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom[]
                                                {
                                                    new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom()
                                                    {
                                                        // The delivery VAT lines continue in steps of ten
                                                        // from 71 up to 101. Within each line, rate and
                                                        // amounts follow on consecutively from the base, for
                                                        // example 71, 72, 73, 74 and 75.
                                                        BaseImponible = "71",
                                                        TipoImpositivo = "72",
                                                        CuotaImpuesto = "73",
                                                        TipoRecargoEquivalencia = "74",
                                                        CuotaRecargoEquivalencia = "75",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "S",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified=true
                                                    },
                                                    new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom()
                                                    {
                                                        BaseImponible = "81",
                                                        TipoImpositivo = "82",
                                                        CuotaImpuesto = "83",
                                                        TipoRecargoEquivalencia = "84",
                                                        CuotaRecargoEquivalencia = "85",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "N",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified=true
                                                    }
                                                }
                                            },
                                            new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoExentaTypeCom()
                                            {
                                                TipoNoExenta = "S2",
                                                DesgloseIVA = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom[]
                                                {
                                                    new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom()
                                                    {
                                                        // The second delivery group's bases are 91 and 101.
                                                        // Its last line ends at 105, the highest value used
                                                        // in any VAT line in this method.
                                                        BaseImponible = "91",
                                                        TipoImpositivo = "92",
                                                        CuotaImpuesto = "93",
                                                        TipoRecargoEquivalencia = "94",
                                                        CuotaRecargoEquivalencia = "95",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "S",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified=true
                                                    },
                                                    new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleIVATypeCom()
                                                    {
                                                        BaseImponible = "101",
                                                        TipoImpositivo = "102",
                                                        CuotaImpuesto = "103",
                                                        TipoRecargoEquivalencia = "104",
                                                        CuotaRecargoEquivalencia = "105",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "N",
                                                        OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified=true
                                                    }
                                                }
                                            }
                                        }
                                    },
                                    NoSujeta = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoSujetaCom[]
                                    {
                                        new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoSujetaCom()
                                        {
                                            // The delivery non-subject amounts, 106 and 107,
                                            // continue directly after 105, so every amount in the
                                            // delivery branch is unique in the whole tree. The
                                            // tree then ends with the chaining data for the
                                            // previous invoice and the software block.
                                            Causa = "OT",
                                            Importe = "106"
                                        },
                                        new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.DetalleNoSujetaCom()
                                        {
                                            Causa = "RL",
                                            Importe = "107"
                                        }
                                    }
                                }
                            }
                        }
                    },
                    HuellaTBAI = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.HuellaTBAICom()
                    {
                        EncadenamientoFacturaAnterior = new CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0.EncadenamientoFacturaAnteriorTypeCom()
                        {
                            SerieFacturaAnterior = "Serie anterior",
                            NumFacturaAnterior = "Número anterior",
                            FechaExpedicionFacturaAnterior = "01-01-2020",
                            SignatureValueFirmaFacturaAnterior = "Firma factura anterior"
                        },
                        Software = new CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.SoftwareFacturacionTypeCom()
                        {
                            LicenciaTBAI = "Licencia TBAI",
                            EntidadDesarrolladora = new CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.EntidadDesarrolladoraTypeCom()
                            {
                                Item_IDOtro = new CallaBex.TicketBAI.Entities.ComModel.Common.V1_0.IDOtroCom()
                                {
                                    CodigoPais = "ES",
                                    CodigoPaisSpecified = true,
                                    IDType = "Item06",
                                    ID = "(Item_IDOtro)"
                                }
                            },
                            Nombre = "Nombre",
                            Version = "Versión"
                        },
                        NumSerieDispositivo = "Númserie dispositivo"
                    }
                })
                {
                    // The territory argument passed here equals the issuer's `Territorio` value
                    // set above. The issue date is parsed from its string with
                    // `Convert.ToDateTime`, which follows the current culture; a string that
                    // culture cannot read throws a `FormatException`, which is caught below.
                    // `_process` is passed by ref so this call can assign it.
                    CreateTicketBaiProcess(outputFilename, "4", false, false, ref _process, Convert.ToDateTime(ticketBaiCom.Factura.CabeceraFactura.FechaExpedicionFactura));
                    // If `CreateTicketBaiProcess` leaves `_process` null, nothing else runs. The
                    // method returns false without setting `ErrorMessage`, so any message from an
                    // earlier call stays in place.
                    if (_process != null)
                    {
                        // The invoice tree must be attached before `GenerateCom` runs, because
                        // generation reads from `TicketBaiCom_V1_0`. This assignment must also
                        // stay inside the using block, since `ticketBaiCom` is disposed when the
                        // block ends.
                        _process.TicketBaiCom_V1_0 = ticketBaiCom;
                        // `GenerateCom` reports its outcome as a bool rather than by throwing. On
                        // false, the reason is read from `_process.MsgError`; an exception thrown
                        // from inside it goes to the catch instead.
                        if (_process.GenerateCom())
                        {
                            // On success, any message left from an earlier failed call is cleared.
                            // After this, `ErrorMessage` and a true return value always agree.
                            ErrorMessage = "";
                            // The three results are read from the process only after `GenerateCom`
                            // has succeeded, and are copied into the class's own properties so
                            // callers can read them after the process goes on to other work.
                            GeneratedSignature = _process.SignatureString;                        
                            GeneratedCode = _process.GetStringTBAI;
                            GeneratedQR = _process.GetStringQR;
                            resultado = true;
                        }
                        else
                        {
                            // The user-facing message combines a fixed text pointing to the log
                            // file, two line breaks, and the process error passed through
                            // `GetErrorLegibleTBai`. `resultado` stays false on this path.
                            ErrorMessage = "Proceso de generación terminado con incidencias. Consulta el fichero de Log para ver los detalles." + Environment.NewLine + Environment.NewLine + "Error: " + GetErrorLegibleTBai(_process.MsgError);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is handed to the base class's static `DataAccess` error recorder
                // before the message is built, so it is recorded even if the caller ignores
                // `ErrorMessage`.
                CertificationAdapter.DataAccess.Registrar_Error(ex);
                // Only `ex.Message` is shown to the user; the full exception goes to the recorder
                // above. The exception is not rethrown, so callers learn of the failure only
                // through the false return value and this message.
                ErrorMessage = "Error durante el proceso de generación. Mensaje: " + ex.Message;
            }
            // The result is false unless the success branch ran. A caller should check this value
            // before reading `GeneratedSignature`, `GeneratedCode` or `GeneratedQR`.
            return resultado;
        }


    }

}
