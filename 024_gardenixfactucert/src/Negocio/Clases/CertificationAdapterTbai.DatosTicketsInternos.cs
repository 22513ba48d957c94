/*
 * Builds and writes the TicketBAI record for one internal point-of-sale ticket issued as a
 * simplified invoice. GenerateTicketBaiDataTicketsInternal reads the ticket's rows from the
 * CONTADO and FCTICKETS tables and fills a TicketBaiCom model in order: issuer, header, correction
 * data, detail lines, VAT breakdown and chaining fingerprint. It then hands the model to a process
 * object created by CreateTicketBaiProcess, which writes the file and yields the signature, TBAI
 * code and QR text. Results come back through instance state (GeneratedSignature, GeneratedCode,
 * GeneratedQR, ErrorMessage), the shared _process field and the static
 * FacturasCreadasEstaSesionSinEnviar list. EscaparValorSql prepares the text values that are
 * spliced into the filters of those table reads.
 */
namespace gardenix.factucert.Negocio.Clases
{
    using brinoria.articulo;
    using brinoria.ewbase;
    using brinoria.contabilidad;
    using brinoria.db;
    using brinoria.docventatpv;
    using brinoria.empresa;
    using brinoria.@global;
    using CallaBex.ERP.SignXAdES;
    using CallaBex.TicketBAI;
    using CallaBex.TicketBAI.Entities.ComModel.Common.V1_0;
    using CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0;
    using gardenix.factucert.Negocio.Interficies;
    using System;
    using System.Data;
    using System.Linq;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Windows;
    using gardenix.factucert.DataAccess.Dto;
    using CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0;
    using CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0;

    /// <summary>
    /// adaptador para certificacion de tickets (factura simplificada) a TicketBAI
    /// </summary>
    public partial class CertificationAdapterTbai : CertificationAdapter, ICertificationManager, IDisposable
    {
        /// <summary>
        /// Returns true only when the process generates the record. Otherwise it returns false. For
        /// an unknown territory, an unsupported dual breakdown, a failing component or any caught
        /// exception, it first sets ErrorMessage. When CreateTicketBaiProcess leaves _process null,
        /// it returns false without touching ErrorMessage. XML_generator_parameters supplies the
        /// issue time, the draft document number, and the previous document used for chaining.
        /// </summary>
        private bool GenerateTicketBaiDataTicketsInternal(string outputFilename, obveVanTPV datosTicket, Certification_XML_Parameters XML_generator_parameters)
        {
            // Declared outside the try so the finally block can dispose whatever model was built,
            // on early returns and exceptions alike.
            TicketBaiCom ticket = null;
            // Cleared first because no failure path sets it again, so a caller reading it after a
            // false result gets an empty string rather than a signature left from an earlier
            // ticket.
            this.GeneratedSignature = "";
            this.GenerateTrace("ExportadorFactuCertXML: Entrando en GenerateTicketBaiDataTicketsInternal", "");

            try
            {
                string nifCliente;
                string tipoNoExenta = "S1";

                ticket = new TicketBaiCom();

                // The TicketBAI format version is fixed at 1.2 for every ticket written here.
                ticket.Cabecera = new CabeceraCom
                {
                    IDVersionTBAI = "1.2"
                };

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Rellenando sujeto", "");
                // The issuer always comes from the active company in EW_GLOBAL, not from the
                // ticket. Its name joins surname and name with a space, so surname X and name ' Y
                // ' give 'X Y'. Each flag set to 'N' is paired with its Specified property set to
                // true, which is how XmlSerializer-generated classes are told to emit an optional
                // element.
                ticket.Sujetos = new SujetosCom
                {
                    Emisor = new EmisorCom
                    {
                        NIF = this.NormalizarCaracteresNif(EW_GLOBAL._Empresa._CifTC),
                        ApellidosNombreRazonSocial = EW_GLOBAL._Empresa._ApellidosTC + " " + EW_GLOBAL._Empresa._NombreTC.Trim()
                    },
                    VariosDestinatarios = "N",
                    VariosDestinatariosSpecified = true,
                    EmitidaPorTercerosODestinatario = "N",
                    EmitidaPorTercerosODestinatarioSpecified = true
                };

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Obteniendo datos de CONTADO", "");
                // Reads the cash-sale customer data for this ticket, filtered by company, letter
                // and number. Each value passes through EscaparValorSql before being placed inside
                // quotes. The result may be null, which the recipient block below handles.
                DataRow datosContado = this.GetRowCompletoTabla("GESTION", "CONTADO", "EMPRESA = '" + EscaparValorSql(EW_GLOBAL._GetVariable("wc_empresa").ToString()) + "' AND LETRA = '" + EscaparValorSql(datosTicket._Letra) + "' AND NUMERO = '" + EscaparValorSql(datosTicket._Numero) + "'");

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Generando destinatario", "");
                // Each field falls back to an empty string when the CONTADO row is missing or the
                // column is blank. A DBNull column prints as an empty string, so it falls back
                // too. Later code reads two parts of this object: its name feeds
                // DescripcionFactura and its NIF feeds nifCliente.
                var destinatario = new IDDestinatarioCom
                {
                    ApellidosNombreRazonSocial = (datosContado != null && datosContado["nombre"] != null && !string.IsNullOrWhiteSpace(datosContado["nombre"].ToString())) ? datosContado["nombre"].ToString().Trim() : "",
                    CodigoPostal = (datosContado != null && datosContado["codpost"] != null && !string.IsNullOrWhiteSpace(datosContado["codpost"].ToString())) ? datosContado["codpost"].ToString().Trim() : "",
                    Direccion = (datosContado != null && datosContado["direccion"] != null && !string.IsNullOrWhiteSpace(datosContado["direccion"].ToString())) ? datosContado["direccion"].ToString().Trim() : "",
                    Item_NIF = (datosContado != null && datosContado["CIF"] != null && !string.IsNullOrWhiteSpace(datosContado["CIF"].ToString())) ? this.NormalizarCaracteresNif(datosContado["CIF"].ToString()) : "",
                };

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Obtenemos datos de tabla FCTICKETS", "Params: " + EW_GLOBAL._GetVariable("wc_empresa").ToString() + " / " + EW_GLOBAL._GetVariable("wc_any").ToString().Trim() + " / " + datosTicket._Letra + " / " + datosTicket._Numero);
                // Loads the add-on's certification row for this ticket, keyed by company, the
                // wc_any variable in EJERCICIO, letter and number. It carries the territory, the
                // TBORI correction columns, the TBEXENTA and TBNOSUJE XML columns and the IVA JSON
                // that drive the breakdown below.
                DataRow rowTiquet = this.GetRowCompletoTabla(FACTUCERT._NombreAddOn, "FCTICKETS", "EMPRESA = '" + EscaparValorSql(EW_GLOBAL._GetVariable("wc_empresa").ToString()) + "' AND EJERCICIO = '" + EscaparValorSql(EW_GLOBAL._GetVariable("wc_any").ToString().Trim()) + "' AND LETRA = '" + EscaparValorSql(datosTicket._Letra) + "' AND NUMERO = '" + EscaparValorSql(datosTicket._Numero) + "'");
                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Resultado consulta FCTICKETS -> " + (rowTiquet != null).ToString(), "");

                // Nothing below can be built without this row. The thrown exception goes straight
                // to the catch, which stores its message in ErrorMessage and returns false.
                if (rowTiquet == null)
                {
                    throw new System.Exception("No ha podido leerse correctamente la información de Factura Certificada del ticket " + datosTicket._Letra + " / " + datosTicket._Numero);
                }

                var territorio = rowTiquet["territorio"].ToString();
                // Translates the territory code stored on the ticket into the code written for the
                // issuer: stored '1' becomes '2', '2' becomes '4' and '3' stays '3'. The
                // translated value is also what gets passed to CreateTicketBaiProcess.
                switch (territorio)
                {
                    case "1":
                        ticket.Sujetos.Emisor.Territorio = "2";
                        break;
                    case "2":
                        ticket.Sujetos.Emisor.Territorio = "4";
                        break;
                    case "3":
                        ticket.Sujetos.Emisor.Territorio = "3";
                        break;
                    // Any other value, including an empty one, stops generation without an
                    // exception. The finally block still disposes the partly built model.
                    default:
                        this.ErrorMessage = "El Ticket seleccionado para el envío no tiene correctamente especificado el Territorio de expedición. No es posible continuar con el envío.";
                        return false;
                }

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Rellenado el territorio " + ticket.Sujetos.Emisor.Territorio.ToString(), "");

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Generando la cabecera de la Factura", "");
                // Dates are written as dd-MM-yyyy. The same text is parsed back with that format
                // when the component is created, so a change to this format must change there too.
                ticket.Factura = new FacturaCom
                {
                    CabeceraFactura = new CabeceraFacturaTypeCom
                    {
                        SerieFactura = datosTicket._Letra.Trim(),
                        NumFactura = datosTicket._Numero.Trim(),
                        FechaExpedicionFactura = datosTicket._Fecha.ToString("dd-MM-yyyy"),
                        HoraExpedicionFactura = XML_generator_parameters.HoraCertificacion?.Trim(),
                        FacturaSimplificada = "S",
                        FacturaSimplificadaSpecified = true,
                        FacturaEmitidaSustitucionSimplificada = "N",
                        FacturaEmitidaSustitucionSimplificadaSpecified = true
                    }
                };

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Viendo si es rectificativa a partir de SIIORIMOT", "");
                // A ticket counts as a correction only when TBORITIP holds non-blank text. DBNull
                // and blank values leave FacturaRectificativa unset, and the ticket goes out as an
                // ordinary simplified invoice.
                if (rowTiquet["TBORITIP"] != null && rowTiquet["TBORITIP"] != System.DBNull.Value && !string.IsNullOrWhiteSpace(rowTiquet["TBORITIP"].ToString()))
                {
                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Es rectificativa, rellenamos datos", "");
                    // The correction code is always R5 for tickets, while the correction type is
                    // copied from TBORITIP as stored.
                    ticket.Factura.CabeceraFactura.FacturaRectificativa = new FacturaRectificativaTypeCom
                    {
                        Codigo = "R5",
                        Tipo = rowTiquet["TBORITIP"]?.ToString().Trim()
                    };

                    bool esSustitucionExplicita = System.Convert.ToString(rowTiquet["TBORITIP"]) == "S" || System.Convert.ToString(rowTiquet["TBORITIP"]) == "I";
                    if (esSustitucionExplicita && System.Convert.ToString(rowTiquet["TBORICAN"]) == "2")
                    {
                        // The three totals start at zero. With no detail rows, type S still writes
                        // zeros formatted with _mascaraParaTicketBAI and an empty replaced-invoice
                        // array.
                        decimal bases = 0, cuotas = 0, recargos = 0;
                        this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Datos facturas sustituidas a partir de D_TICKERECT", "");
                        var facturasSustituidas = new List<IDFacturaRectificadaSustituidaTypeCom>();

                        // Each detail row adds its base, VAT and surcharge to the running totals
                        // and contributes one replaced-ticket reference. For example, rows with
                        // bases 10 and 5.50 give a BaseRectificada of 15.50 before formatting.
                        foreach (DetalleTicketRectificativoDTO item in this.ObtenerDatosRectificadasMultiplesTickets(datosTicket._Numero, datosTicket._Letra))
                        {
                            bases += item.Base_iva;
                            cuotas += item.Iva;
                            recargos += item.Recargo;

                            var sustituida = new IDFacturaRectificadaSustituidaTypeCom
                            {
                                SerieFactura = item.Letra_rect,
                                NumFactura = item.Ticket_rect.Trim(),
                                FechaExpedicionFactura = item.Fecha.ToString("dd-MM-yyyy"),
                            };

                            facturasSustituidas.Add(sustituida);
                        }

                        if (System.Convert.ToString(rowTiquet["TBORITIP"]) == "S")
                        {
                            ticket.Factura.CabeceraFactura.FacturaRectificativa.ImporteRectificacionSustitutiva = new ImporteRectificacionSustitutivaTypeCom
                            {
                                BaseRectificada = bases.ToString(_mascaraParaTicketBAI).Trim(),
                                CuotaRectificada = cuotas.ToString(_mascaraParaTicketBAI).Trim(),
                                CuotaRecargoRectificada = recargos.ToString(_mascaraParaTicketBAI).Trim()
                            };
                        }

                        ticket.Factura.CabeceraFactura.FacturasRectificadasSustituidas = facturasSustituidas.ToArray();
                    }
                    else
                    {
                        // Here the amounts come from the TBORIBAS, TBORIIVA and TBORIREC columns
                        // of the ticket row. Convert.ToDecimal throws on a DBNull or unreadable
                        // value, which ends in the outer catch.
                        if (System.Convert.ToString(rowTiquet["TBORITIP"]) == "S")
                        {
                            ticket.Factura.CabeceraFactura.FacturaRectificativa.ImporteRectificacionSustitutiva = new ImporteRectificacionSustitutivaTypeCom
                            {
                                BaseRectificada = esSustitucionExplicita ? Convert.ToDecimal((rowTiquet["TBORIBAS"])).ToString(_mascaraParaTicketBAI).Trim() : "",
                                CuotaRectificada = esSustitucionExplicita ? Convert.ToDecimal((rowTiquet["TBORIIVA"])).ToString(_mascaraParaTicketBAI).Trim() : "",
                                CuotaRecargoRectificada = esSustitucionExplicita ? Convert.ToDecimal((rowTiquet["TBORIREC"])).ToString(_mascaraParaTicketBAI).Trim() : ""
                            };
                        }

                        this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Datos facturas sustituidas a partir de TBORIFRA", "");
                        // TBORIFRA holds the original reference as one string: its first two
                        // characters are the series and the rest is the number, so 'AB123' gives
                        // series 'AB' and number '123'. A value shorter than two characters makes
                        // Substring throw into the outer catch. TBORIFEC, when not null, must hold
                        // a DateTime for the cast to succeed.
                        if (rowTiquet["TBORIFRA"] != null && rowTiquet["TBORIFRA"] != System.DBNull.Value && !string.IsNullOrWhiteSpace(rowTiquet["TBORIFRA"].ToString()))
                        {
                            ticket.Factura.CabeceraFactura.FacturasRectificadasSustituidas = new IDFacturaRectificadaSustituidaTypeCom[]
                            {
                                    new IDFacturaRectificadaSustituidaTypeCom
                                    {
                                        SerieFactura = (rowTiquet["TBORIFRA"] != null && rowTiquet["TBORIFRA"] != System.DBNull.Value && !string.IsNullOrWhiteSpace(rowTiquet["TBORIFRA"].ToString())) ? rowTiquet["TBORIFRA"].ToString().Substring(0, 2).Trim() : "",
                                        NumFactura = (rowTiquet["TBORIFRA"] != null && rowTiquet["TBORIFRA"] != System.DBNull.Value && !string.IsNullOrWhiteSpace(rowTiquet["TBORIFRA"].ToString())) ? rowTiquet["TBORIFRA"].ToString().Substring(2).Trim() : "",
                                        FechaExpedicionFactura = (rowTiquet["TBORIFEC"] != null && rowTiquet["TBORIFEC"] != System.DBNull.Value) ? ((DateTime)rowTiquet["TBORIFEC"]).ToString("dd-MM-yyyy") : "",

                                    }
                            };
                        }
                    }
                }

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Generando el cuerpo de la Factura", "");
                // The description joins 'N/FRA ', the trimmed letter and number, a space and the
                // recipient name. Letter 'T', number '0042' and no name give 'N/FRA T0042 ' with a
                // trailing space. The total comes from GetImporteTotalFacturaTickets, not from the
                // lines added below.
                ticket.Factura.DatosFactura = new DatosFacturaTypeCom
                {
                    DescripcionFactura = "N/FRA " + datosTicket._Letra.Trim() + datosTicket._Numero.Trim() + " " + destinatario.ApellidosNombreRazonSocial.Trim(),
                    ImporteTotalFactura = this.GetImporteTotalFacturaTickets(datosTicket).ToString(_mascaraParaTicketBAI)
                };

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Generando las líneas a partir de los Albaranes", "");

                // Green-point extra lines are written only when the global wl_pverde option is on
                // and the ticket's customer is not flagged _NoApli_Impuesto_Artic.
                bool isPuntoVerde = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pverde")) && !datosTicket._Cabecera._oCliente._NoApli_Impuesto_Artic;
                List<obveVanLinTPV> lineasTicket = datosTicket._Lineas.ToList();
                // Below, only whether any supply line exists matters. The amount written for
                // supply lines is the header's _TotalSuplidos.
                List<obveVanLinTPV> lineasSuplidos = datosTicket._Lineas.Where(l => l._Suplido.Equals(true)).ToList();

                foreach (obveVanLinTPV linAlbaran in lineasTicket)
                {
                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Procesando línea albarán " + linAlbaran._Numero + "-" + linAlbaran._Linea, "");
                    // Lines with no VAT code, or whose code Utils.ComprobarExcluidos reports as
                    // excluded, produce neither a detail line nor a green-point line.
                    if (!string.IsNullOrWhiteSpace(linAlbaran._TipoIva) && !Utils.ComprobarExcluidos(linAlbaran._TipoIva))
                    {
                        IDDetalleFacturaTypeCom lineaFactura = new IDDetalleFacturaTypeCom();
                        lineaFactura.DescripcionDetalle = linAlbaran._Definicion.Trim();
                        // The unit price always uses the eight-decimal mask. Total, quantity and
                        // discount use the mask GetMascaraEspecificaPorTerritorio returns for each
                        // field name, with _mascaraParaTicketBAI as its fallback argument.
                        lineaFactura.ImporteUnitario = linAlbaran._Precio.ToString(_mascara8decimales);
                        lineaFactura.ImporteTotal = linAlbaran._ImporteIva.ToString(this.GetMascaraEspecificaPorTerritorio("ImporteTotal", _mascaraParaTicketBAI));
                        decimal cantidad;
                        // The quantity depends on the price type. Types 0 and 2 use weight when it
                        // is non-zero, otherwise units. Type 1 uses boxes. Type 3 uses weight or
                        // units divided by 1000, so a weight of 2500 gives 2.5. Any other type
                        // throws NotSupportedException, which aborts the whole ticket through the
                        // outer catch.
                        switch (linAlbaran._TipoPrec)
                        {
                            case 0:
                            case 2:
                                cantidad = (linAlbaran._Peso != 0) ? linAlbaran._Peso : linAlbaran._Unidades;
                                break;
                            case 1:
                                cantidad = linAlbaran._Cajas;
                                break;
                            case 3:
                                cantidad = (linAlbaran._Peso != 0) ? (linAlbaran._Peso / 1000m) : (linAlbaran._Unidades / 1000m);
                                break;
                            default:
                                throw new NotSupportedException("El tipo de precio de la línea no está soportado");
                        }
                        lineaFactura.Cantidad = cantidad.ToString(this.GetMascaraEspecificaPorTerritorio("Cantidad", _mascaraParaTicketBAI));
                        // The discount is quantity times unit price minus the line amount:
                        // quantity 3 at 2.50 with an amount of 7.00 gives 0.50. A line amount
                        // above quantity times price yields a negative value, which is written as
                        // is.
                        lineaFactura.Descuento = (cantidad * linAlbaran._Precio - linAlbaran._Importe).ToString(this.GetMascaraEspecificaPorTerritorio("Descuento", _mascaraParaTicketBAI));
                        ticket.Factura.DatosFactura.AddDetalleFactura(lineaFactura);

                        if (isPuntoVerde)
                        {
                            decimal puntoVerde = linAlbaran._PuntoVerde;
                            // Nothing is added when the green-point amount or the quantity is
                            // zero.
                            if (!puntoVerde.Equals(decimal.Zero) && !cantidad.Equals(decimal.Zero))
                            {
                                var DescripcionPuntoVerde = EW_GLOBAL._Empresa._TituloImpuestoArticulo.TrimEnd();

                                IDDetalleFacturaTypeCom lineaFacturaPuntoVerde = new IDDetalleFacturaTypeCom();
                                lineaFacturaPuntoVerde.DescripcionDetalle = DescripcionPuntoVerde;
                                // The green-point line is written as one unit at the per-unit
                                // green-point amount, so its total does not scale with the product
                                // line's quantity.
                                lineaFacturaPuntoVerde.Cantidad = 1.ToString(_mascara8decimales);
                                lineaFacturaPuntoVerde.ImporteUnitario = linAlbaran._PuntoVerde.ToString(_mascara8decimales);

                                // The TipoIVA object is built from the line's VAT code. Its _IVA
                                // and _Recargo properties supply the rates used for the
                                // green-point total.
                                TipoIVA tipoIva = new TipoIVA
                                {
                                    _Codigo = linAlbaran._TipoIva
                                };

                                decimal pcIva = tipoIva._IVA;
                                // The total adds VAT and, for surcharge customers, the surcharge
                                // to the green-point amount. For 0.10 at 21 percent VAT and 5.2
                                // percent surcharge: 0.121 + 0.0052 = 0.1262 before formatting.
                                decimal importeConIva = linAlbaran._PuntoVerde * (1 + pcIva / 100);

                                if (datosTicket._Cabecera._oCliente._Recargo)
                                {
                                    decimal pcRec = tipoIva._Recargo;
                                    importeConIva += linAlbaran._PuntoVerde * pcRec / 100;
                                }

                                lineaFacturaPuntoVerde.ImporteTotal = importeConIva.ToString(this.GetMascaraEspecificaPorTerritorio("ImporteTotal", _mascaraParaTicketBAI));

                                ticket.Factura.DatosFactura.AddDetalleFactura(lineaFacturaPuntoVerde);

                            }

                        }

                    }

                }

                // The regime key is 07 when the header's _Recc flag is set and 01 otherwise. The
                // 'Item' prefix added below turns it into text such as 'Item01'.
                string operacionTicket = (datosTicket._Cabecera._Recc) ?
                                        "07" :
                                        "01";
                string operacionTicketEspecial =
                    "";

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Rellenando Regimen Especial Trascendencia 01 siempre", "");
                if (string.IsNullOrWhiteSpace(operacionTicketEspecial))
                {
                    ticket.Factura.DatosFactura.Claves = new IDClaveTypeCom[]
                    {
                            new IDClaveTypeCom
                            {
                                ClaveRegimenIvaOpTrascendencia = "Item" + operacionTicket
                            }
                    };
                }
                else
                {
                    ticket.Factura.DatosFactura.Claves = new IDClaveTypeCom[]
                    {
                            new IDClaveTypeCom
                            {
                                ClaveRegimenIvaOpTrascendencia = "Item" + operacionTicket
                            },
                            new IDClaveTypeCom
                            {
                                ClaveRegimenIvaOpTrascendencia = "Item" + operacionTicketEspecial
                            }
                    };
                }




                // A fresh breakdown is created with neither kind set. The loop below sets the
                // per-invoice kind (Item_DesgloseFacturaType) or the per-operation kind
                // (Item_DesgloseTipoOperacionType), creating each on first use.
                ticket.Factura.TipoDesglose = new TipoDesgloseTypeCom();

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketInternal: Procesando Lineas de IVA Ticket", "");
                // The IVA column holds JSON with one entry per VAT rate, and each call pulls one
                // property into a list formatted with _mascaraParaTicketBAI. The six lists are
                // read in parallel by the same index, so they must have equal lengths; indexing
                // past the end throws into the outer catch.
                List<string> bId_IVA = this.GetAllSimpleValuesFromJSON(rowTiquet["IVA"].ToString(), "_Codigo", _mascaraParaTicketBAI);
                List<string> bId_Base = this.GetAllSimpleValuesFromJSON(rowTiquet["IVA"].ToString(), "_Base", _mascaraParaTicketBAI);
                List<string> bId_PrcIva = this.GetAllSimpleValuesFromJSON(rowTiquet["IVA"].ToString(), "_PrcIva", _mascaraParaTicketBAI);
                List<string> bId_ImpIva = this.GetAllSimpleValuesFromJSON(rowTiquet["IVA"].ToString(), "_ImpIva", _mascaraParaTicketBAI);
                List<string> bId_PrcRec = this.GetAllSimpleValuesFromJSON(rowTiquet["IVA"].ToString(), "_PrcRec", _mascaraParaTicketBAI);
                List<string> bId_ImpRec = this.GetAllSimpleValuesFromJSON(rowTiquet["IVA"].ToString(), "_ImpRec", _mascaraParaTicketBAI);

                // nifCliente starts empty and keeps whatever value it reached if normalisation
                // throws, because the exception is swallowed. An empty NIF later forces the
                // per-invoice breakdown.
                nifCliente = "";
                try
                {
                    nifCliente = destinatario.Item_NIF;
                    nifCliente = NormalizarCaracteresNif(nifCliente);
                }
                catch
                {
                }

                tipoNoExenta = "";

                _desgloseActual = TipoDesglose.Indeterminado;
                // Each iteration handles one VAT rate from the JSON, skipping codes that
                // Utils.ComprobarExcluidos excludes. It adds to the breakdown built by earlier
                // iterations, so several rates can end up under the same NoExenta entry.
                for (int fil = 0; fil < bId_IVA.Count; fil ++)
                {
                    string idIva = bId_IVA[fil];
                    decimal cuotaIva = Convert.ToDecimal(bId_PrcIva[fil]);
                    if (!Utils.ComprobarExcluidos(idIva))
                    {
                        // Obtenemos el tipo de operación para este IVA
                        eTipoOperacionEmitidasSII tipoOp = this.ObtenerTipoOperacionTicket(datosTicket, idIva);
                        this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketInternal: TipoOperacionSII obtenido para IVA " + idIva + " -> " + tipoOp.ToString(), "");


                        bool baseImponibleEsPositiva = cuotaIva > 0;
                        bool siiDevIs = this.ObtenerSiiIva303(XML_generator_parameters.NumDocumentoBorrador, "DEV_IS");
                        bool siiOdd390 = this.ObtenerSiiIva303(XML_generator_parameters.NumDocumentoBorrador, "ODD390");
                        bool esOddsr390 = false;

                        // Since && binds tighter than ||, the per-invoice breakdown is chosen when
                        // the NIF is empty. It is also chosen when the NIF does not start with 'N'
                        // and the type is NacionalNoSujeta, ExtracomunitariaSujetaExenta or
                        // ComunitariaSujetaExenta. Every other combination, such as any NIF
                        // starting with 'N', goes to the per-operation breakdown in the else
                        // branch.
                        if ((string.IsNullOrWhiteSpace(nifCliente) || !nifCliente.StartsWith("N")) &&
                           ((tipoOp == eTipoOperacionEmitidasSII.NacionalNoSujeta || tipoOp == eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta || tipoOp == eTipoOperacionEmitidasSII.ComunitariaSujetaExenta) && !esOddsr390) ||
                           string.IsNullOrEmpty(nifCliente))
                        {
                            //Si necesita desglose dual, no soportado: Marcar error y return
                            if (this.RequiereDesgloseDualNoSoportado(TipoDesglose.Factura, out string err0)) { this.ErrorMessage = err0; return false; }
                            // Created only once, so later VAT rows append to the same per-invoice
                            // breakdown.
                            if (ticket.Factura.TipoDesglose.Item_DesgloseFacturaType == null)
                            ticket.Factura.TipoDesglose.Item_DesgloseFacturaType = new DesgloseFacturaTypeCom();

                            // NacionalNoSujeta rows are written as non-subject lines from
                            // TBNOSUJE. Every other type takes the subject branch, where only
                            // ExtracomunitariaSujetaExenta is written as exempt and the rest,
                            // ComunitariaSujetaExenta included, as non-exempt.
                            if (tipoOp != eTipoOperacionEmitidasSII.NacionalNoSujeta)
                            {
                                var ticketSujeta = ticket.Factura.TipoDesglose.Item_DesgloseFacturaType;
                                if (ticketSujeta.Sujeta == null) ticketSujeta.Sujeta = new SujetaTypeCom();

                                if (tipoOp == eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta)
                                {
                                    // An empty TBEXENTA column (DBNull prints as empty) yields one
                                    // exempt entry with cause E6 and this VAT row's base.
                                    // Otherwise each cause/base pair parsed from the TBEXENTA XML
                                    // becomes its own entry, with the cause mapped by
                                    // ObtenerCausaSujetaExenta.
                                    if (rowTiquet["TBEXENTA"] == null || string.IsNullOrWhiteSpace(rowTiquet["TBEXENTA"].ToString()))
                                    {
                                        this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Rellenando desglose IVA por factura exento desde columna IVA", "");
                                        DetalleExentaTypeCom exento = new DetalleExentaTypeCom
                                        {
                                            CausaExencion = "E6",
                                            BaseImponible = bId_Base[fil].Trim()
                                        };
                                        ticketSujeta.Sujeta.AddExenta(exento);
                                    }
                                    else
                                    {
                                        this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Rellenando desglose IVA por factura exento desde columna TBEXENTA", "");
                                        List<string> arrId_causa = this.GetAllSimpleValuesFromXML(rowTiquet["TBEXENTA"].ToString(), "causa");
                                        List<string> arrId_base = this.GetAllSimpleValuesFromXML(rowTiquet["TBEXENTA"].ToString(), "base");
                                        // The loop runs over the base list and reads the cause
                                        // list at the same position, so the XML must hold at least
                                        // as many causes as bases.
                                        for (int linExenta = 0; linExenta < arrId_base.Count; linExenta++)
                                        {
                                            DetalleExentaTypeCom exento = new DetalleExentaTypeCom();
                                            exento.CausaExencion = this.ObtenerCausaSujetaExenta(arrId_causa[linExenta].Trim());
                                            exento.BaseImponible = arrId_base[linExenta].Trim();
                                            ticketSujeta.Sujeta.AddExenta(exento);
                                        }
                                    }
                                }
                                else
                                {
                                    // No exenta
                                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Rellenando desglose IVA por factura regular desde columna IVA", "");
                                    // The non-exempt type is S2 when ObtenerSiiIva303Ticket
                                    // reports the DEV_IS flag for this ticket, and S1 otherwise.
                                    if (this.ObtenerSiiIva303Ticket(datosTicket, "DEV_IS"))
                                    {
                                        tipoNoExenta = "S2";
                                    }
                                    else
                                    {
                                        tipoNoExenta = "S1";
                                    }

                                    DetalleNoExentaTypeCom detalleNoExenta;
                                    // At most two NoExenta entries are kept, one per type. A new
                                    // entry is added when none exists or when the single one has
                                    // the other type; otherwise the matching entry is reused.
                                    // Trace: an S1 row adds entry 0 and another S1 row reuses it.
                                    // An S2 row then adds entry 1, and a later S2 row, finding two
                                    // entries with S1 first, takes entry 1.
                                    if (ticketSujeta.Sujeta.NoExenta == null || ticketSujeta.Sujeta.NoExenta.Length == 0 || (ticketSujeta.Sujeta.NoExenta.Length == 1 && ticketSujeta.Sujeta.NoExenta[0].TipoNoExenta != tipoNoExenta))
                                    {
                                        detalleNoExenta = new DetalleNoExentaTypeCom
                                        {
                                            TipoNoExenta = tipoNoExenta,
                                        };
                                        ticketSujeta.Sujeta.AddNoExenta(detalleNoExenta);
                                    }
                                    else
                                    {
                                        if (ticketSujeta.Sujeta.NoExenta[0].TipoNoExenta == tipoNoExenta)
                                        {
                                            detalleNoExenta = (DetalleNoExentaTypeCom)ticketSujeta.Sujeta.NoExenta[0];
                                        }
                                        else
                                        {
                                            detalleNoExenta = (DetalleNoExentaTypeCom)ticketSujeta.Sujeta.NoExenta[1];
                                        }

                                    }
                                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Leidas bases de IVA. Rellenando DesgloseIVA componente", "");

                                    // Base, rate and VAT amount are copied as the already
                                    // formatted strings from the JSON lists, not recomputed.
                                    DetalleIVATypeCom detalleIVA = new DetalleIVATypeCom
                                    {
                                        BaseImponible = bId_Base[fil].Trim(),
                                        TipoImpositivo = bId_PrcIva[fil].Trim(),
                                        CuotaImpuesto = bId_ImpIva[fil].Trim(),
                                    };
                                    // A non-zero surcharge rate in the JSON adds both the
                                    // surcharge rate and amount. Dots in the rate text are turned
                                    // into commas before Convert.ToDecimal reads it with the
                                    // current culture.
                                    if (Convert.ToDecimal(bId_PrcRec[fil].Replace('.', ',')) != 0m)
                                    {
                                        detalleIVA.TipoRecargoEquivalencia = bId_PrcRec[fil].Trim();
                                        detalleIVA.CuotaRecargoEquivalencia = bId_ImpRec[fil].Trim();
                                    }
                                    // si no existe en JSON pero el cliente tiene recargo y el tipo IVA está habilitado (Sujeto0), aplicar R.E.
                                    else if (datosTicket._Cabecera._oCliente._Recargo)
                                    {
                                        TipoIVA tipoIvaInfoRE = new TipoIVA();
                                        tipoIvaInfoRE._Codigo = bId_IVA[fil].Trim();
                                        if (tipoIvaInfoRE._IVA_Sujeto0)
                                        {
                                            detalleIVA.TipoRecargoEquivalencia = bId_PrcRec[fil].Trim();
                                            detalleIVA.CuotaRecargoEquivalencia = bId_ImpRec[fil].Trim();
                                        }
                                    }
                                    // Every VAT detail is marked 'N' for surcharge or simplified
                                    // regime, with the Specified flag set so the element is
                                    // written.
                                    detalleIVA.OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "N";
                                    detalleIVA.OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = true;
                                    detalleNoExenta.AddDesgloseIVA(detalleIVA);
                                }
                            }
                            else
                            {
                                //    Rellenar NoSujeta sin DesgloseIVA
                                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Rellenando desglose IVA por factura no sujeto desde columna TBNOSUJE", "");
                                // Each cause/base pair in the TBNOSUJE XML becomes one non-subject
                                // line, and the stored cause is reduced by one, so '2' is written
                                // as '1'. Convert.ToInt16 throws on a non-numeric cause, which
                                // ends in the outer catch.
                                List<string> arrId_causaNoSujeta = this.GetAllSimpleValuesFromXML(rowTiquet["TBNOSUJE"].ToString(), "causa");
                                List<string> arrId_baseNoSujeta = this.GetAllSimpleValuesFromXML(rowTiquet["TBNOSUJE"].ToString(), "base");

                                for (int linNoSujeta = 0; linNoSujeta < arrId_baseNoSujeta.Count; linNoSujeta++)
                                {
                                    DetalleNoSujetaCom detalleNoSujeta = new DetalleNoSujetaCom
                                    {
                                        Causa = (Convert.ToInt16(arrId_causaNoSujeta[linNoSujeta]) - 1).ToString().Trim(),
                                        Importe = arrId_baseNoSujeta[linNoSujeta].ToString().Trim()
                                    };
                                    ticket.Factura.TipoDesglose.Item_DesgloseFacturaType.AddNoSujeta(detalleNoSujeta);
                                }
                            }
                        }
                        else
                        {
                            //Si necesita desglose dual, no soportado: Marcar error y return
                            if (this.RequiereDesgloseDualNoSoportado(TipoDesglose.Operacion, out string err1)) { this.ErrorMessage = err1; return false; }
                            // The per-operation breakdown is likewise created once and shared by
                            // every later row that lands in this branch.
                            if (ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType == null)
                            ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType = new DesgloseTipoOperacionTypeCom();

                            // Services are used when the operation is ComunitariaNoSujeta (reverse charge) or the ticket is
                            // flagged DEV_IS. Every other row goes to delivery of goods.
                            if (tipoOp == eTipoOperacionEmitidasSII.ComunitariaNoSujeta || this.ObtenerSiiIva303Ticket(datosTicket, "DEV_IS"))
                            {
                                //PrestacionServicio
                                if (ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios == null)
                                ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios = new PrestacionServiciosCom();

                                // Services are written as subject only when the type is not
                                // NacionalNoSujeta and NifClienteEsEspecialOperaciones accepts the
                                // NIF. Otherwise the row goes to the services non-subject list
                                // read from TBNOSUJE.
                                if (tipoOp != eTipoOperacionEmitidasSII.NacionalNoSujeta && tipoOp != eTipoOperacionEmitidasSII.NacionalNoSujeta && this.NifClienteEsEspecialOperaciones(nifCliente))
                                {

                                    if (ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta == null)
                                    ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta = new SujetaTypeCom();

                                    // The exempt/non-exempt split, the E6 fallback for an empty
                                    // TBEXENTA and the S1/S2 choice work as in the per-invoice
                                    // branch. Here the entries go under
                                    // PrestacionServicios.Sujeta.
                                    if (tipoOp == eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta)
                                    {
                                        if (rowTiquet["TBEXENTA"] == null || string.IsNullOrWhiteSpace(rowTiquet["TBEXENTA"].ToString()))
                                        {
                                            this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Rellenando desglose IVA prestacion de servicios por factura exento desde columna IVA", "");
                                            DetalleExentaTypeCom exento = new DetalleExentaTypeCom
                                            {
                                                CausaExencion = "E6",
                                                BaseImponible = bId_Base[fil].Trim()
                                            };
                                            ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.AddExenta(exento);
                                        }
                                        else
                                        {
                                            this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Rellenando desglose IVA prestacion de servicios por factura exento desde columna TBEXENTA", "");
                                            List<string> arrId_causa = this.GetAllSimpleValuesFromXML(rowTiquet["TBEXENTA"].ToString(), "causa");
                                            List<string> arrId_base = this.GetAllSimpleValuesFromXML(rowTiquet["TBEXENTA"].ToString(), "base");
                                            for (int linExenta = 0; linExenta < arrId_base.Count; linExenta++)
                                            {
                                                DetalleExentaTypeCom exento = new DetalleExentaTypeCom();
                                                exento.CausaExencion = this.ObtenerCausaSujetaExenta(arrId_causa[linExenta].Trim());
                                                exento.BaseImponible = arrId_base[linExenta].Trim();
                                                ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.AddExenta(exento);
                                            }
                                        }
                                    }
                                    else // No exenta
                                    {
                                        this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Rellenando desglose IVA prestacion de servicios por factura regular desde columna IVA", "");
                                        if (this.ObtenerSiiIva303Ticket(datosTicket, "DEV_IS"))
                                        {
                                            tipoNoExenta = "S2";
                                        }
                                        else
                                        {
                                            tipoNoExenta = "S1";
                                        }

                                        DetalleNoExentaTypeCom detalleNoExenta;
                                        // Same two-slot rule as the per-invoice branch: at most
                                        // one S1 and one S2 entry under PrestacionServicios,
                                        // reused by later VAT rows of the same type.
                                        if (ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.NoExenta == null || ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.NoExenta.Length == 0 || (ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.NoExenta.Length == 1 && ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.NoExenta[0].TipoNoExenta != tipoNoExenta))
                                        {
                                            detalleNoExenta = new DetalleNoExentaTypeCom
                                            {
                                                TipoNoExenta = tipoNoExenta,
                                            };
                                            ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.AddNoExenta(detalleNoExenta);
                                        }
                                        else
                                        {
                                            if (ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.NoExenta[0].TipoNoExenta == tipoNoExenta)
                                            {
                                                detalleNoExenta = (DetalleNoExentaTypeCom)ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.NoExenta[0];
                                            }
                                            else
                                            {
                                                detalleNoExenta = (DetalleNoExentaTypeCom)ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.NoExenta[1];
                                            }
                                        }

                                        this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Leidas bases de IVA. Rellenando Desglose IVA prestacion de servicios componente", "");

                                        DetalleIVATypeCom detalleIVA = new DetalleIVATypeCom
                                        {
                                            BaseImponible = bId_Base[fil].Trim(),
                                            TipoImpositivo = bId_PrcIva[fil].Trim(),
                                            CuotaImpuesto = bId_ImpIva[fil].Trim(),
                                        };
                                        if (Convert.ToDecimal(bId_PrcRec[fil].Replace('.', ',')) != 0m)
                                        {
                                            detalleIVA.TipoRecargoEquivalencia = bId_PrcRec[fil].Trim();
                                            detalleIVA.CuotaRecargoEquivalencia = bId_ImpRec[fil].Trim();
                                        }
                                        // si no existe en JSON pero el cliente tiene recargo y el tipo IVA está habilitado (Sujeto0), aplicar R.E.
                                        else if (datosTicket._Cabecera._oCliente._Recargo)
                                        {
                                            TipoIVA tipoIvaInfoRE = new TipoIVA();
                                            tipoIvaInfoRE._Codigo = bId_IVA[fil].Trim();
                                            if (tipoIvaInfoRE._IVA_Sujeto0)
                                            {
                                                detalleIVA.TipoRecargoEquivalencia = bId_PrcRec[fil].Trim();
                                                detalleIVA.CuotaRecargoEquivalencia = bId_ImpRec[fil].Trim();
                                            }
                                        }
                                        detalleIVA.OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "N";
                                        detalleIVA.OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = true;
                                        detalleNoExenta.AddDesgloseIVA(detalleIVA);
                                    }
                                }
                                else
                                {
                                    //PrestacionServicio NoSujeta
                                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Rellenando desglose IVA por operacion de servicios no sujeto desde columna TBNOSUJE", "");
                                    // Non-subject services are read from TBNOSUJE with the same
                                    // cause-minus-one mapping, so a stored cause '3' is written as
                                    // '2'.
                                    List<string> arrId_causaNoSujeta = this.GetAllSimpleValuesFromXML(rowTiquet["TBNOSUJE"].ToString(), "causa");
                                    List<string> arrId_baseNoSujeta = this.GetAllSimpleValuesFromXML(rowTiquet["TBNOSUJE"].ToString(), "base");
                                    for (int linNoSujeta = 0; linNoSujeta < arrId_baseNoSujeta.Count; linNoSujeta++)
                                    {
                                        DetalleNoSujetaCom detalleNoSujeta = new DetalleNoSujetaCom
                                        {
                                            Causa = (Convert.ToInt16(arrId_causaNoSujeta[linNoSujeta]) - 1).ToString().Trim(),
                                            Importe = arrId_baseNoSujeta[linNoSujeta].ToString().Trim()
                                        };
                                        ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.AddNoSujeta(detalleNoSujeta);
                                    }
                                }
                            }
                            else
                            {
                                //Entrega de Bienes
                                if (ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega == null)
                                ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega = new EntregaCom();

                                // Goods rows whose type is one of the exempt types listed go to
                                // Entrega.Sujeta. Every other type is written as non-subject from
                                // TBNOSUJE in the else branch.
                                if (tipoOp == eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta || tipoOp == eTipoOperacionEmitidasSII.NacionalSujetaExenta || tipoOp == eTipoOperacionEmitidasSII.NacionalSujetaExenta || tipoOp == eTipoOperacionEmitidasSII.ComunitariaSujetaExenta)
                                {
                                    if (ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta == null)
                                    ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta = new SujetaTypeCom();

                                    // A goods row is written as exempt in two cases: the NIF is
                                    // special-operations and the type is not
                                    // ComunitariaSujetaExenta, or the NIF is not
                                    // special-operations and the type is NacionalSujetaExenta.
                                    // Other pairs fall to the non-exempt branch, such as
                                    // ComunitariaSujetaExenta with any NIF, or
                                    // ExtracomunitariaSujetaExenta with a NIF that is not
                                    // special-operations.
                                    if ((tipoOp != eTipoOperacionEmitidasSII.ComunitariaSujetaExenta && this.NifClienteEsEspecialOperaciones(nifCliente)) || (!this.NifClienteEsEspecialOperaciones(nifCliente) && tipoOp == eTipoOperacionEmitidasSII.NacionalSujetaExenta))
                                    {
                                        if (rowTiquet["TBEXENTA"] == null || string.IsNullOrWhiteSpace(rowTiquet["TBEXENTA"].ToString()))
                                        {
                                            this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Rellenando desglose IVA por operacion de bienes exento desde columna IVA", "");
                                            DetalleExentaTypeCom exento = new DetalleExentaTypeCom
                                            {
                                                CausaExencion = "E6",
                                                BaseImponible = bId_Base[fil].Trim()
                                            };
                                            ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.AddExenta(exento);
                                        }
                                        else
                                        {
                                            this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Rellenando desglose IVA por operacion de bienes exento desde columna TBEXENTA", "");
                                            List<string> arrId_causa = this.GetAllSimpleValuesFromXML(rowTiquet["TBEXENTA"].ToString(), "causa");
                                            List<string> arrId_base = this.GetAllSimpleValuesFromXML(rowTiquet["TBEXENTA"].ToString(), "base");
                                            for (int linExenta = 0; linExenta < arrId_base.Count; linExenta++)
                                            {
                                                DetalleExentaTypeCom exento = new DetalleExentaTypeCom();
                                                exento.CausaExencion = this.ObtenerCausaSujetaExenta(arrId_causa[linExenta].Trim());
                                                exento.BaseImponible = arrId_base[linExenta].Trim();
                                                ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.AddExenta(exento);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // No exenta
                                        if (this.ObtenerSiiIva303Ticket(datosTicket, "DEV_IS"))
                                        {
                                            tipoNoExenta = "S2";
                                        }
                                        else
                                        {
                                            tipoNoExenta = "S1";
                                        }

                                        DetalleNoExentaTypeCom detalleNoExenta;
                                        // Same two-slot rule under Entrega.Sujeta: one entry per
                                        // S1/S2 type, reused by later rows.
                                        if (ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.NoExenta == null || ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.NoExenta.Length == 0 || (ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.NoExenta.Length == 1 && ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.NoExenta[0].TipoNoExenta != tipoNoExenta))
                                        {
                                            detalleNoExenta = new DetalleNoExentaTypeCom
                                            {
                                                TipoNoExenta = tipoNoExenta,
                                            };
                                            ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.AddNoExenta(detalleNoExenta);
                                        }
                                        else
                                        {
                                            if (ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.NoExenta[0].TipoNoExenta == tipoNoExenta)
                                            {
                                                detalleNoExenta = (DetalleNoExentaTypeCom)ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.NoExenta[0];
                                            }
                                            else
                                            {
                                                detalleNoExenta = (DetalleNoExentaTypeCom)ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.NoExenta[1];
                                            }
                                        }

                                        this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Leidas bases de IVA. Rellenando Desglose IVA entrega de bienes componente", "");

                                        DetalleIVATypeCom detalleIVA = new DetalleIVATypeCom
                                        {
                                            BaseImponible = bId_Base[fil].Trim(),
                                            TipoImpositivo = bId_PrcIva[fil].Trim(),
                                            CuotaImpuesto = bId_ImpIva[fil].Trim(),
                                        };
                                        if (Convert.ToDecimal(bId_PrcRec[fil].Replace('.', ',')) != 0m)
                                        {
                                            detalleIVA.TipoRecargoEquivalencia = bId_PrcRec[fil].Trim();
                                            detalleIVA.CuotaRecargoEquivalencia = bId_ImpRec[fil].Trim();
                                        }
                                        // si no existe en JSON pero el cliente tiene recargo y el tipo IVA está habilitado (Sujeto0), aplicar R.E.
                                        else if (datosTicket._Cabecera._oCliente._Recargo)
                                        {
                                            TipoIVA tipoIvaInfoRE = new TipoIVA();
                                            tipoIvaInfoRE._Codigo = bId_IVA[fil].Trim();
                                            if (tipoIvaInfoRE._IVA_Sujeto0)
                                            {
                                                detalleIVA.TipoRecargoEquivalencia = bId_PrcRec[fil].Trim();
                                                detalleIVA.CuotaRecargoEquivalencia = bId_ImpRec[fil].Trim();
                                            }
                                        }

                                        detalleIVA.OperacionEnRecargoDeEquivalenciaORegimenSimplificado = "N";
                                        detalleIVA.OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = true;
                                        detalleNoExenta.AddDesgloseIVA(detalleIVA);
                                    }
                                }
                                else
                                {
                                    //    Rellenar NoSujeta sin DesgloseIVA
                                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Rellenando desglose IVA por operacion de bienes no sujeto desde columna TBNOSUJE", "");
                                    // Non-subject goods lines also take their causes and amounts
                                    // from TBNOSUJE and are appended to Entrega after any entries
                                    // from earlier VAT rows.
                                    List<string> arrId_causaNoSujeta = this.GetAllSimpleValuesFromXML(rowTiquet["TBNOSUJE"].ToString(), "causa");
                                    List<string> arrId_baseNoSujeta = this.GetAllSimpleValuesFromXML(rowTiquet["TBNOSUJE"].ToString(), "base");
                                    for (int linNoSujeta = 0; linNoSujeta < arrId_baseNoSujeta.Count; linNoSujeta++)
                                    {
                                        DetalleNoSujetaCom detalleNoSujeta = new DetalleNoSujetaCom
                                        {
                                            Causa = (Convert.ToInt16(arrId_causaNoSujeta[linNoSujeta]) - 1).ToString().Trim(),
                                            Importe = arrId_baseNoSujeta[linNoSujeta].ToString().Trim()
                                        };
                                        ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.AddNoSujeta(detalleNoSujeta);
                                    }
                                }
                            }
                        }
                    }
                }

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Incluyendo suplidos", "");
                // Supply lines become a single extra non-subject entry with cause VT and the
                // header's _TotalSuplidos, however many such lines the ticket has.
                if (lineasSuplidos.Any())
                {
                    DetalleNoSujetaCom suplidoNoSujeta = new DetalleNoSujetaCom
                    {
                        Causa = "VT",
                        Importe = datosTicket._Cabecera._TotalSuplidos.ToString(_mascaraParaTicketBAI)
                    };

                    // The entry follows the breakdown kind already in use. With a per-operation
                    // breakdown it goes to Entrega when that exists, and to PrestacionServicios
                    // otherwise. Without one, the per-invoice breakdown is created if needed and
                    // receives it.
                    if ((ticket.Factura.TipoDesglose.Item) is DesgloseTipoOperacionTypeCom)
                    {
                        if (ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega != null)
                        {
                            ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.AddNoSujeta(suplidoNoSujeta);
                        }
                        else
                        {
                            ticket.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.AddNoSujeta(suplidoNoSujeta);
                        }
                    }
                    else
                    {
                        if (ticket.Factura.TipoDesglose.Item_DesgloseFacturaType == null)
                        ticket.Factura.TipoDesglose.Item_DesgloseFacturaType = new DesgloseFacturaTypeCom();
                        if (ticket.Factura.TipoDesglose.Item_DesgloseFacturaType != null)
                        ticket.Factura.TipoDesglose.Item_DesgloseFacturaType.AddNoSujeta(suplidoNoSujeta);
                    }
                }
                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Finalizado desglose IVA. Rellenando Huella TBAI", "");

                ticket.HuellaTBAI = new HuellaTBAICom();

                // Chaining is written only when the previous document's series, number, date and
                // signature are all present. If any one is missing, the fingerprint carries no
                // EncadenamientoFacturaAnterior.
                if (!string.IsNullOrWhiteSpace(XML_generator_parameters.SerieDocumentoAnterior) &&
                    !string.IsNullOrWhiteSpace(XML_generator_parameters.NumDocumentoAnterior) &&
                    XML_generator_parameters.FechaDocumentoAnterior.HasValue &&
                    !string.IsNullOrWhiteSpace(XML_generator_parameters.FirmaDocumentoAnterior))
                {
                    // The previous document's date uses the same dd-MM-yyyy format as this
                    // ticket's own date.
                    ticket.HuellaTBAI.EncadenamientoFacturaAnterior = new EncadenamientoFacturaAnteriorTypeCom
                    {
                        SerieFacturaAnterior = (string.IsNullOrWhiteSpace(XML_generator_parameters.SerieDocumentoAnterior)) ? "" : XML_generator_parameters.SerieDocumentoAnterior.Trim(),
                        NumFacturaAnterior = (string.IsNullOrWhiteSpace(XML_generator_parameters.NumDocumentoAnterior)) ? "" : XML_generator_parameters.NumDocumentoAnterior.Trim(),
                        FechaExpedicionFacturaAnterior = (XML_generator_parameters.FechaDocumentoAnterior.HasValue) ? XML_generator_parameters.FechaDocumentoAnterior.Value.ToString("dd-MM-yyyy") : "",
                        SignatureValueFirmaFacturaAnterior = XML_generator_parameters.FirmaDocumentoAnterior.Trim()
                    };
                }

                ticket.HuellaTBAI.Software = this.Generar_SoftwareFacturacionTypeCom();
                ticket.HuellaTBAI.NumSerieDispositivo = TerminalSerialNumber.Trim();

                //generar el XML en disco usando el componente
                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Creando la instancia del process del componente", "");
                // The process is created into the shared _process field by reference. It receives
                // the output path, the translated territory, two false flags and the issue date
                // parsed back from the header text.
                CreateTicketBaiProcess(outputFilename, ticket.Sujetos.Emisor.Territorio, false, false, ref this._process, DateTime.ParseExact(ticket.Factura.CabeceraFactura.FechaExpedicionFactura, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture));


                // If CreateTicketBaiProcess leaves _process null, no file is generated and the
                // method falls through to return false.
                if (this._process != null)
                {
                    //generar el XML en disco usando el componente
                    this._process.TicketBaiCom_V1_0 = ticket;

                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Generando el XML desde el componente", "");
                    // GenerateCom works from the model assigned just above. Only on success are
                    // the signature, TBAI code and QR text copied to the adapter's output
                    // properties.
                    if (this._process.GenerateCom())
                    {
                        this.ErrorMessage = "";

                        this.GeneratedSignature = this._process.SignatureString;
                        this.GeneratedCode = this._process.GetStringTBAI;
                        this.GeneratedQR = this._process.GetStringQR;

                        this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Todo correcto, devolviendo datos.", "");
                        // The trimmed letter and number are joined into the key added to the
                        // static session list, so letter 'A ' and number ' 15' add 'A15'.
                        CertificationAdapter.FacturasCreadasEstaSesionSinEnviar.Add(datosTicket._Letra.Trim() + datosTicket._Numero.Trim());
                        return true;
                    }
                    else
                    {
                        this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Componente devuelve error." + this._process.MsgError, "");
                        // The component's raw MsgError goes to the trace, while the user message
                        // carries the text returned by GetErrorLegibleTBai.
                        this.ErrorMessage = "Proceso de generación terminado con incidencias. Consulta el fichero de Log para ver los detalles." +
                                            Environment.NewLine + Environment.NewLine +
                                            "Error: " +
                                            this.GetErrorLegibleTBai(this._process.MsgError);
                    }
                }
            }
            catch (Exception ex)
            {
                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Excepción durante la generación." + ex.Message, "");
                // Exceptions are traced and also logged through DataAccess.Registrar_Error before
                // the message is exposed in ErrorMessage.
                DataAccess.Registrar_Error(ex);
                this.ErrorMessage = "Error durante el proceso de generación. Mensaje: " + ex.Message;
            }
            finally
            {
                // The model is disposed and cleared on every exit, including the early returns
                // inside the VAT loop and the successful return.
                if (ticket != null)
                {
                    ticket.Dispose();
                    ticket = null;
                }
            }
            // Reached after a component error, a caught exception or a null _process.
            return false;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted literal it is
        /// concatenated into: A'B becomes A''B. A null input returns null, which string
        /// concatenation turns into an empty string, so the filter then compares against ''.
        /// </summary>
        private static string EscaparValorSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
    }
}
