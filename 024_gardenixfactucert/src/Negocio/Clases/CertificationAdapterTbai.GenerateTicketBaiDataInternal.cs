/*
 * Builds a TicketBAI invoice model for one sales invoice, hands it to a process object that writes
 * and signs the XML, and reports the outcome as a boolean. The model is filled from four sources:
 * company globals, the C_FACTUVEN draft row, the delivery notes passed in, and the accounting
 * generator with its VAT lines. The fill runs in a fixed order: header and parties, invoice header
 * and rectification data, detail lines, regime keys, VAT breakdown, reimbursed expenses, then the
 * chaining fingerprint. Results reach the caller through the ErrorMessage, GeneratedSignature,
 * GeneratedCode and GeneratedQR members. A successful invoice number is also added to
 * FacturasCreadasEstaSesionSinEnviar.
 */
using System;
using System.Collections.Generic;
using brinoria.articulo;
using brinoria.docventatpv;
using brinoria.empresa;
using brinoria.functions;
using CallaBex.TicketBAI;
using CallaBex.TicketBAI.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0;
using System.Linq;
using brinoria.contabilidad;
using brinoria.@global;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.Negocio.Interficies;

namespace gardenix.factucert.Negocio.Clases
{
    public partial class CertificationAdapterTbai : CertificationAdapter, ICertificationManager, IDisposable
    {

        /// <summary>
        /// Returns true only when _process.GenerateCom succeeds. Validation failures return false
        /// with ErrorMessage set. Any exception raised inside the try, including the
        /// NotSupportedException thrown for country problems, is logged, caught and turned into
        /// ErrorMessage, so callers never see it. listaDatosAlbaranes must hold at least one
        /// document, because its first element supplies the address, the name and the description.
        /// On an empty list, First() throws and the method ends in the catch block.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool GenerateTicketBaiDataInternal(
            string outputFilename,
            List<obveVanTPV> listaDatosAlbaranes,
            AsientosFacturasGenerador datosFactura,
            Certification_XML_Parameters XML_generator_parameters)
        {
            // Declared outside the try so the finally block can dispose the model on every exit
            // path, early returns included.
            TicketBaiCom ticketBaiCom = null;

            // The signature is cleared first, so any false return leaves GeneratedSignature empty
            // rather than holding a previous invoice's value.
            this.GeneratedSignature = "";

            this.GenerateTrace("ExportadorFactuCertXML: Entrando en GenerateTicketBaiDataInternal", "");

            // Everything from here to the process call sits in one try. Exceptions from database
            // reads, conversions of row columns and Substring calls on short invoice numbers all
            // end in the same catch.
            try
            {

                // The header version string is fixed here and does not depend on the invoice or
                // the territory.
                ticketBaiCom = new TicketBaiCom
                {
                    Cabecera = new CabeceraCom
                    {
                        IDVersionTBAI = "1.2"
                    }
                };


                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando sujeto", "");

                // The issuer comes entirely from the global company record: its tax ID is
                // normalised, and its name is the surnames, a space, then the trimmed name.
                // VariosDestinatarios is always "N", because at most one recipient is ever added
                // below.
                ticketBaiCom.Sujetos = new SujetosCom
                {
                    Emisor = new EmisorCom
                    {
                        NIF = NormalizarCaracteresNif(EW_GLOBAL._Empresa._CifTC),

                        ApellidosNombreRazonSocial = EW_GLOBAL._Empresa._ApellidosTC + " " + EW_GLOBAL._Empresa._NombreTC.Trim()
                    },
                    VariosDestinatarios = "N",
                    VariosDestinatariosSpecified = true
                };

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Obteniendo datos de C_FACTUVEN", "");

                // The draft number is the key used to read C_FACTUVEN. It is also used later to
                // look up operation types and the 303 flags. Without it, none of those reads can
                // be made, so the method stops before touching the database.
                if (String.IsNullOrWhiteSpace(XML_generator_parameters.NumDocumentoBorrador))
                {
                    this.ErrorMessage = "No es posible certificar el documento. La factura no se guardó correctamente como tipo borrador. Deberá eliminar este documento y crearlo de nuevo.";
                    return false;
                }

                // Reads the full C_FACTUVEN row for the current company and the draft number.
                // Single quotes in both values are doubled so they stay inside the SQL string
                // literal. Most later decisions on rectification, exemption, non-subject causes
                // and operation codes read columns of this row.
                var rowFacturVen = base.GetRowCompletoTabla(
                    "GESTION",
                    "C_FACTUVEN",
                    $"EMPRESA = '{EW_GLOBAL._GetVariable("wc_empresa").ToString().Replace("'", "''")}' AND NUMERO = '{XML_generator_parameters.NumDocumentoBorrador.Replace("'", "''")}'");


                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Comprobando SIITERCERO para datos Sujeto.EmitidaPor", "");

                // When SIITERCERO is set, TBTERCERO picks the issuer kind: 1 gives "T", 2 gives
                // "D", and any other value gives an empty string. When SIITERCERO is not set, the
                // value is "N".
                if (Convert.ToBoolean(rowFacturVen["SIITERCERO"]))
                {
                    if (Convert.ToInt32(rowFacturVen["TBTERCERO"]) == 1)
                        ticketBaiCom.Sujetos.EmitidaPorTercerosODestinatario = "T";
                    else if (Convert.ToInt32(rowFacturVen["TBTERCERO"]) == 2)
                        ticketBaiCom.Sujetos.EmitidaPorTercerosODestinatario = "D";
                    else
                        ticketBaiCom.Sujetos.EmitidaPorTercerosODestinatario = "";

                }
                else
                    ticketBaiCom.Sujetos.EmitidaPorTercerosODestinatario = "N";

                // The Specified flag is set in every branch, including the one that leaves an
                // empty string.
                ticketBaiCom.Sujetos.EmitidaPorTercerosODestinatarioSpecified = true;
                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Generando destinatario", "");

                var destinatario = new IDDestinatarioCom();


                // DatosDeFactura wraps the accounting generator and data access. It supplies the
                // customer fields used from here on: name, commercial name, postal code, address,
                // NIF, country, nationality type, surcharge flag and cash-customer flag.
                var datosFacturaCliente = new DatosDeFactura(datosFactura, DataAccess);

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Obteniendo M_nombre2 de MODCONFI", "");

                // The commercial name is used only when the company's configuration asks for it
                // and the invoice actually has one. In every other case the customer's name is
                // used.
                if (DataAccess.UserRazonComercial((EW_GLOBAL._GetVariable("wc_empresa")).ToString()) && !String.IsNullOrWhiteSpace(datosFacturaCliente.RazonComercial))
                {
                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando destinatario con Razon Comercial", $"Razon Comercial Factura -> {datosFacturaCliente.RazonComercial.Trim()}");
                    destinatario.ApellidosNombreRazonSocial = datosFacturaCliente.RazonComercial.Trim();
                }
                else
                {
                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando destinatario con Nombre", $"Nombre Factura -> {datosFacturaCliente.Nombre.Trim()}");
                    destinatario.ApellidosNombreRazonSocial = datosFacturaCliente.Nombre.Trim();
                }

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando Codigo Postal", "");
                // The simplified flag decides two things: whether address placeholders are
                // applied, and whether a recipient block is emitted at all. The R5 flag also turns
                // off the placeholders.
                bool isFacturaSimplificada = Utils.TieneConsideracionDeSimplificada(datosFactura, rowFacturVen);
                Utils.SustituyeFraSimplificada(rowFacturVen);
                bool isFacturaR5or1 = Utils.EsRectificativaR5(rowFacturVen);

                // Non-simplified, non-R5 invoices must always carry a postal code and an address.
                // For these, blank values are replaced by the fixed placeholders below.
                var LibroReglaTercera = true;
                if (isFacturaSimplificada || isFacturaR5or1) LibroReglaTercera = false;

                // Address data from the first document's cash-sale block takes precedence field by
                // field. The customer's postal code or address is used only where the cash-sale
                // field is blank.
                string codigoPostal = (String.IsNullOrWhiteSpace(listaDatosAlbaranes.First()._Cabecera._DatosContado._CodPost) ? datosFacturaCliente.CodPost.Trim() : listaDatosAlbaranes.First()._Cabecera._DatosContado._CodPost.Trim());
                string Direccion = (String.IsNullOrWhiteSpace(listaDatosAlbaranes.First()._Cabecera._DatosContado._Direccion)? datosFacturaCliente.Direccion.Trim() : listaDatosAlbaranes.First()._Cabecera._DatosContado._Direccion.Trim());
                // If the cash-sale block has a name, all three fields come from that block, even
                // blank ones, and they are not trimmed. Any blank postal code or address then
                // falls through to the placeholder step.
                if (!String.IsNullOrWhiteSpace(listaDatosAlbaranes.First()._Cabecera._DatosContado._Nombre))
                {
                    destinatario.ApellidosNombreRazonSocial = listaDatosAlbaranes.First()._Cabecera._DatosContado._Nombre;
                    codigoPostal = listaDatosAlbaranes.First()._Cabecera._DatosContado._CodPost;
                    Direccion = listaDatosAlbaranes.First()._Cabecera._DatosContado._Direccion;
                }

                // Example: a standard invoice with an empty postal code and the address "C/ Mayor
                // 1" is sent as "00000" and "C/ Mayor 1". A simplified invoice keeps the empty
                // postal code.
                if (LibroReglaTercera)
                {
                    if (String.IsNullOrWhiteSpace(codigoPostal))
                        codigoPostal = "00000";
                    if (String.IsNullOrWhiteSpace(Direccion))
                        Direccion = "NO DIRECCIÓN";
                }
                
                destinatario.CodigoPostal = codigoPostal;
                destinatario.Direccion = Direccion;

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando ID. Buscamos Id_Fiscal", "");

                // The customer's fiscal ID type chooses the identifier shape. Codes 1, 0 and 7
                // produce a plain NIF. Any other code produces an IDOtro block with a country code
                // and a typed ID.
                int codTipoIDFiscal = DataAccess.ObternerTipoIdFiscal(datosFacturaCliente.Codigo);

                if (codTipoIDFiscal == 1 || codTipoIDFiscal == 0 || codTipoIDFiscal == 7)
                {
                    var NIF = string.Empty;

                    // Cash customers never use the account's NIF. For them, and for accounts with
                    // a blank NIF, the invoice-level sundry-customer CIF is used when present.
                    if (!datosFacturaCliente.EsClienteContado)
                    {
                        NIF = datosFacturaCliente.NIF;
                    }

                    if (string.IsNullOrWhiteSpace(NIF) && !String.IsNullOrWhiteSpace(datosFactura._CifCliProVarios))
                    {
                        NIF = datosFactura._CifCliProVarios;
                    }

                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Id_Fiscal Nif o similar", "");
                    // The NIF is left as an empty string, not null, when no source gave one. Later
                    // code reads Item_NIF to derive the recipient code.
                    destinatario.Item_NIF = String.IsNullOrWhiteSpace(NIF) ? "" : NormalizarCaracteresNif(NIF);
                }
                else
                {
                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Id_Fiscal Extranjero", "");
                    // Any exception in this block, including one from the country lookups, is
                    // replaced by a NotSupportedException about the missing country. The outer
                    // catch then turns that exception into ErrorMessage.
                    try
                    {
                        String CodigoSiglaPais = DataAccess.ObternerLetraPais(datosFacturaCliente.Pais);
                        // A country sigla that parses as a number is rejected with a message
                        // naming both the country code and the sigla. The method returns false
                        // here and does not throw.
                        if (CodigoSiglaPais.__IsNumber())
                        {
                            this.ErrorMessage = $"El pais con código {datosFacturaCliente.Pais} tiene por sigla {CodigoSiglaPais} y no pueden ser un número. Revise la codificación del país.";
                            return false;
                        }
                        var IDFiscal = String.IsNullOrWhiteSpace(datosFacturaCliente.NIF) ? "" : NormalizarCaracteresNif(datosFacturaCliente.NIF);
                        // Only fiscal ID type 2 gets the country sigla merged into the ID through
                        // IncorporarPaisAlNif. Other foreign types send the normalised NIF as it
                        // is.
                        if (codTipoIDFiscal == 2)
                        {
                            IDFiscal = IncorporarPaisAlNif(CodigoSiglaPais, IDFiscal);
                        }
                        
                        // IDType is "Item0" followed by the type code, so type 2 becomes "Item02"
                        // and type 4 becomes "Item04".
                        destinatario.Item_IDOtro = new IDOtroCom()
                        {
                            CodigoPais = CodigoSiglaPais,
                            CodigoPaisSpecified = true,
                            IDType = $"Item0{codTipoIDFiscal.ToString().Trim()}",
                            ID = IDFiscal
                        };
                    }
                    catch
                    {
                        throw new NotSupportedException($"Es necesario informar código de país para la cuenta de cliente {datosFacturaCliente.Codigo} debido al tipo de identificación fiscal que tiene asignado. Revise el país y tipo de identificación fiscal del cliente.");
                    }
                }

                // The recipient object is always built, but it is attached only for non-simplified
                // invoices. It is still read later to derive coddestinatario for the VAT
                // breakdown.
                if (!isFacturaSimplificada) ticketBaiCom.Sujetos.Destinatarios = new IDDestinatarioCom[] { destinatario };

                // The territory is read again when the process is created, so the process is
                // chosen by the same territory written into the issuer.
                ticketBaiCom.Sujetos.Emisor.Territorio = GetTerritorioEnvio(true, "");

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Generando la cabecera de la Factura", "");

                // The invoice number's first two characters are the series and the rest is the
                // number, each trimmed. For example, "FA000123" gives "FA" and "000123". Numbers
                // shorter than two characters throw here.
                var serieFactura = datosFactura._Factura.Substring(0, 2).Trim();
                var numeroFactura = datosFactura._Factura.Substring(2).Trim();

                // A non-blank SIIFRAMOD replaces the series and number completely: the series
                // becomes empty and the number is the trimmed value, cut to 20 characters. Failing
                // that, operation 12 with a non-blank SIINUMDER uses SIINUMDER as the number, also
                // with an empty series.
                if (!String.IsNullOrWhiteSpace((string)rowFacturVen["SIIFRAMOD"]))
                {
                    serieFactura = "";

                    if (rowFacturVen["SIIFRAMOD"].ToString().Trim().Length > 20)
                    {
                        numeroFactura = rowFacturVen["SIIFRAMOD"].ToString().Trim().Substring(0, 20);
                    }
                    else
                    {
                        numeroFactura = rowFacturVen["SIIFRAMOD"].ToString().Trim();
                    }


                }
                else if (Convert.ToInt32(rowFacturVen["OPERACION"]) == 12 && !String.IsNullOrWhiteSpace((string)rowFacturVen["SIINUMDER"]))
                {
                    serieFactura = "";
                    numeroFactura = (rowFacturVen["SIINUMDER"]).ToString().Trim();
                }

                // The issue date is written as dd-MM-yyyy text. The process creation below parses
                // this same string back with that exact pattern, so the two formats must stay in
                // step. The issue time comes from the parameters and may be null.
                ticketBaiCom.Factura = new FacturaCom
                {
                    CabeceraFactura = new CabeceraFacturaTypeCom
                    {
                        SerieFactura = serieFactura,
                        NumFactura = numeroFactura,
                        FechaExpedicionFactura = datosFactura._Fecha.ToString("dd-MM-yyyy"),
                        HoraExpedicionFactura = XML_generator_parameters.HoraCertificacion?.Trim(),
                        FacturaSimplificada = isFacturaSimplificada ? "S" : "N",
                        FacturaSimplificadaSpecified = true,
                        FacturaEmitidaSustitucionSimplificada = Utils.SustituyeFraSimplificada(rowFacturVen) ? "S" : "N",
                        FacturaEmitidaSustitucionSimplificadaSpecified= true
                    }
                };

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Viendo si es rectificativa a partir de SIIORIMOT", "");
                // A non-blank SIIORIMOT marks a rectifying invoice. Its code comes from SIIORIMOT
                // and its type from SIIORITIP.
                if (rowFacturVen["SIIORIMOT"] != null && rowFacturVen["SIIORIMOT"] != DBNull.Value && !String.IsNullOrWhiteSpace(rowFacturVen["SIIORIMOT"].ToString()))
                {
                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Es rectificativa, rellenamos datos", "");
                    ticketBaiCom.Factura.CabeceraFactura.FacturaRectificativa = new FacturaRectificativaTypeCom
                    {
                        Codigo = rowFacturVen["SIIORIMOT"]?.ToString().Trim(),
                        Tipo = rowFacturVen["SIIORITIP"]?.ToString().Trim()
                    };
                    // Only type "S" carries rectified amounts. They are the original base, VAT and
                    // surcharge from SIIORIBAS, SIIORIIVA and SIIORIREC, formatted with the
                    // TicketBAI mask.
                    if (Convert.ToString(rowFacturVen["SIIORITIP"]) == "S")
                    {
                        ticketBaiCom.Factura.CabeceraFactura.FacturaRectificativa.ImporteRectificacionSustitutiva = new ImporteRectificacionSustitutivaTypeCom
                        {
                            BaseRectificada = Convert.ToDecimal(rowFacturVen["SIIORIBAS"]).ToString(_mascaraParaTicketBAI).Trim(),
                            CuotaRectificada = Convert.ToDecimal(rowFacturVen["SIIORIIVA"]).ToString(_mascaraParaTicketBAI).Trim(),
                            CuotaRecargoRectificada = Convert.ToDecimal(rowFacturVen["SIIORIREC"]).ToString(_mascaraParaTicketBAI).Trim()
                        };
                    }
                }
                else if (Convert.ToInt32(rowFacturVen["OPERACION"]) == 11)
                {
                    // Without SIIORIMOT, operation 11 is always sent as rectification code R4,
                    // type "S". The rectified amounts come from the SIIDEV base, quota and
                    // surcharge columns.
                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Es Modificación factura inicial / Certificaciones obra AAPP, rellenamos datos", "");
                    ticketBaiCom.Factura.CabeceraFactura.FacturaRectificativa = new FacturaRectificativaTypeCom
                    {
                        Codigo = "R4",
                        Tipo = "S"
                    };

                    ticketBaiCom.Factura.CabeceraFactura.FacturaRectificativa.ImporteRectificacionSustitutiva = new ImporteRectificacionSustitutivaTypeCom
                    {
                        BaseRectificada = Convert.ToDecimal(rowFacturVen["SIIDEVBAS"]).ToString(_mascaraParaTicketBAI).Trim(),
                        CuotaRectificada = Convert.ToDecimal(rowFacturVen["SIIDEVCUO"]).ToString(_mascaraParaTicketBAI).Trim(),
                        CuotaRecargoRectificada = Convert.ToDecimal(rowFacturVen["SIIDEVREC"]).ToString(_mascaraParaTicketBAI).Trim(),
                    };
                }

                // SIICANOSU... SIIORICAN "2" lists several rectified invoices taken from the
                // detail table. For type "S", their summed amounts replace any figures written
                // above. That replacement needs FacturaRectificativa to already exist, which
                // happens only when SIIORIMOT was filled.
                if (Convert.ToString(rowFacturVen["SIIORICAN"]) == "2")
                {
                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Datos facturas sustituidas a partir de D_FACTURECT", "");
                    var FacturasRectificadas = new List<IDFacturaRectificadaSustituidaTypeCom>();

                    // The running totals of base, VAT and surcharge across all listed invoices.
                    // They are used only when the rectification type is "S".
                    decimal dB = 0m, cU = 0m, rE = 0m;
                    foreach (DetalleFacturaRectificativaDTO factura in ObtenerDatosRectificadasMultiplesFacturas(XML_generator_parameters.NumDocumentoBorrador))
                    {
                        dB += factura.Base_iva;
                        cU += factura.Iva;
                        rE += factura.Recargo;

                        IDFacturaRectificadaSustituidaTypeCom entry = new IDFacturaRectificadaSustituidaTypeCom();

                        var serieFacturaRect = "";
                        var numeroFacturaRect = "";
                        // References shorter than three characters are treated as a bare number
                        // with no series. Longer ones split after the second character, like the
                        // invoice's own number.
                        if (factura.Factu_rect.Length < 3)
                        {
                            serieFacturaRect = "";
                            numeroFacturaRect = factura.Factu_rect.Trim();
                        }
                        else
                        {
                            serieFacturaRect = factura.Factu_rect.Substring(0, 2).Trim();
                            numeroFacturaRect = factura.Factu_rect.Substring(2).Trim();

                            // References longer than 22 trimmed characters keep their last 20
                            // characters as the number, and everything before those becomes the
                            // series. For example, a 25-character reference gives a 5-character
                            // series and a 20-character number. Reversing, taking 20 characters
                            // and reversing back is how the tail is taken.
                            if (factura.Factu_rect.Trim().Length > 22)
                            {
                                var txtRevertido = String.Concat(factura.Factu_rect.Trim().Reverse());
                                numeroFacturaRect = String.Concat(txtRevertido.Substring(0, 20).Reverse());
                                serieFacturaRect = String.Concat(txtRevertido.Substring(20).Reverse());
                            }
                        }

                        entry.SerieFactura = serieFacturaRect;
                        entry.NumFactura = numeroFacturaRect;
                        entry.FechaExpedicionFactura = factura.Fecha.ToString("dd-MM-yyyy");
                        FacturasRectificadas.Add(entry);
                    }

                    // For type "S", the amounts written here replace those read from SIIORIBAS,
                    // SIIORIIVA and SIIORIREC earlier, so the totals of all listed invoices win.
                    if (Convert.ToString(rowFacturVen["SIIORITIP"]) == "S")
                    {
                        ticketBaiCom.Factura.CabeceraFactura.FacturaRectificativa.ImporteRectificacionSustitutiva = new ImporteRectificacionSustitutivaTypeCom
                        {
                            BaseRectificada = dB.ToString(_mascaraParaTicketBAI).Trim(),
                            CuotaRectificada = cU.ToString(_mascaraParaTicketBAI).Trim(),
                            CuotaRecargoRectificada = rE.ToString(_mascaraParaTicketBAI).Trim()
                        };
                    }
                    // The array is assigned even when the detail query returned nothing, in which
                    // case it is empty.
                    ticketBaiCom.Factura.CabeceraFactura.FacturasRectificadasSustituidas = FacturasRectificadas.ToArray();
                }
                else if (Convert.ToInt32(rowFacturVen["OPERACION"]) != 28 && Convert.ToInt32(rowFacturVen["OPERACION"]) != 11)
                {
                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Datos facturas sustituidas a partir de SIIORIFRA", "");
                    // Every operation except 28 and 11 takes its single rectified invoice from
                    // SIIORIFRA, using the same two-character series split. A missing SIIORIFEC
                    // leaves the date as an empty string.
                    if (rowFacturVen["SIIORIFRA"] != null && rowFacturVen["SIIORIFRA"] != DBNull.Value && !String.IsNullOrWhiteSpace(rowFacturVen["SIIORIFRA"].ToString()))
                    {
                        ticketBaiCom.Factura.CabeceraFactura.FacturasRectificadasSustituidas = new IDFacturaRectificadaSustituidaTypeCom[]{
                            new IDFacturaRectificadaSustituidaTypeCom
                            {
                                SerieFactura = rowFacturVen["SIIORIFRA"].ToString().Substring(0, 2).Trim(),
                                NumFactura = rowFacturVen["SIIORIFRA"].ToString().Substring(2).Trim(),
                                FechaExpedicionFactura = (rowFacturVen["SIIORIFEC"] == null || rowFacturVen["SIIORIFEC"] == DBNull.Value) ? "" : ((DateTime)rowFacturVen["SIIORIFEC"]).ToString("dd-MM-yyyy")
                            }
                        };
                    }
                }
                else
                {
                    // Operations 28 and 11 take the rectified invoice from SIIDEVFRA and SIIDEVFEC
                    // instead. Nothing is added when SIIDEVFRA is blank.
                    if (rowFacturVen["SIIDEVFRA"] != null && rowFacturVen["SIIDEVFRA"] != DBNull.Value && !String.IsNullOrWhiteSpace(rowFacturVen["SIIDEVFRA"].ToString()))
                    {
                        this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Datos facturas sustituidas a partir de SIIDEVFRA", "");
                        ticketBaiCom.Factura.CabeceraFactura.FacturasRectificadasSustituidas = new IDFacturaRectificadaSustituidaTypeCom[]{
                            new IDFacturaRectificadaSustituidaTypeCom
                            {
                                SerieFactura = rowFacturVen["SIIDEVFRA"].ToString().Substring(0, 2).Trim(),
                                NumFactura = rowFacturVen["SIIDEVFRA"].ToString().Substring(2).Trim(),
                                FechaExpedicionFactura = (rowFacturVen["SIIDEVFEC"] == null || rowFacturVen["SIIDEVFEC"] == DBNull.Value) ? "" : ((DateTime)rowFacturVen["SIIDEVFEC"]).ToString("dd-MM-yyyy")
                            }
                        };
                    }
                }

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Generando el cuerpo de la Factura", "");
                // The advance payments applied to the invoice are read once here. They feed the
                // invoice total, one negative detail line per advance, and every base sent in the
                // VAT breakdown.
                var entregasAplicadas = new EntregasEnFactura(datosFactura as AsientosFacturasVentaGenerador);

                // The description defaults to "N/FRA", the invoice number and the customer name
                // whenever the first document has no invoice description. The total and the
                // retention both go through TratarImporte with the TicketBAI mask.
                ticketBaiCom.Factura.DatosFactura = new DatosFacturaTypeCom
                {
                    FechaOperacion = datosFactura._Fecha_Operacion.ToString("dd-MM-yyyy"),
                    DescripcionFactura = (String.IsNullOrWhiteSpace(listaDatosAlbaranes.First()._Cabecera._DescFac) ? $"N/FRA {datosFactura._Factura.Trim()} {datosFactura._Nombre.Trim()}" : listaDatosAlbaranes.First()._Cabecera._DescFac.Trim()),
                    ImporteTotalFactura = TratarImporte(datosFactura, GetImporteTotalFactura(datosFactura, entregasAplicadas), _mascaraParaTicketBAI),
                    RetencionSoportada = TratarImporte(datosFactura, GetImporteRetencionFiscal(datosFactura), _mascaraParaTicketBAI)
                };

                // SIIORIFOP overrides the operation date for any invoice. Only when it is missing
                // does operation 28 fall back to SIIDEVFOP. Otherwise the generator's operation
                // date stays.
                if (rowFacturVen["SIIORIFOP"] != null && rowFacturVen["SIIORIFOP"] != DBNull.Value)
                {
                    ticketBaiCom.Factura.DatosFactura.FechaOperacion = Convert.ToDateTime(rowFacturVen["SIIORIFOP"]).ToString("dd-MM-yyyy");
                }
                else if (Convert.ToInt32(rowFacturVen["OPERACION"]) == 28)
                {
                    if (rowFacturVen["SIIDEVFOP"] != null && rowFacturVen["SIIDEVFOP"] != DBNull.Value)
                    {
                        ticketBaiCom.Factura.DatosFactura.FechaOperacion = Convert.ToDateTime(rowFacturVen["SIIDEVFOP"]).ToString("dd-MM-yyyy");
                    }
                }

                // Detail lines are collected in a list first, rather than added directly to the
                // model. This lets the later steps count them and reconcile their totals before
                // anything is committed.
                var detallesFactura = new List<IDDetalleFacturaTypeCom>();


                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Generando las líneas a partir de los Albaranes", "");
                foreach (obveVanTPV alb in listaDatosAlbaranes)
                {
                    // The extra environmental-tax line is produced only when the company flag
                    // wl_pverde is on and the document's customer is not marked as exempt from the
                    // article tax.
                    bool isExentoPuntoVerde = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pverde")) && !alb._Cabecera._oCliente._NoApli_Impuesto_Artic;
                    // Iterates a copy of the lines, so the document's own collection is never
                    // modified during the loop.
                    foreach (var linea in alb._Lineas.ToList())
                    {
                        this.GenerateTrace($"ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Procesando línea albarán {alb._Numero}-{linea._Linea}", "");

                        // Lines without a VAT type, or whose VAT type Utils reports as excluded,
                        // produce no detail, no environmental line and no quantity check.
                        if (String.IsNullOrWhiteSpace(linea._TipoIva) || Utils.ComprobarExcluidos(linea._TipoIva))
                        { continue; }

                        // The unit price keeps eight decimals. The total, quantity and discount
                        // use the territory-specific mask for their field names.
                        var detalle = new IDDetalleFacturaTypeCom
                        {
                            DescripcionDetalle = linea._Definicion.Trim(),
                            ImporteUnitario = linea._Precio.ToString(_mascara8decimales),
                        };

                        // With VAT-included prices and a surcharge customer, the line total is the
                        // VAT-inclusive amount plus the surcharge on the net amount. For example,
                        // net 100, with VAT 121, and a 5.2% surcharge gives 126.20. A VAT code
                        // with no matching line yields a 0% surcharge.
                        if (datosFactura._IvaIncluido && datosFacturaCliente.Recargo)
                        {
                            var importeTotalLinea = linea._ImporteIva;
                            var prcRecEquivLinea = datosFactura._TipoIvaLineas.Where(TI => TI._Codigo == linea._TipoIva).Select(TI => TI._PrcRecEquiv).FirstOrDefault();
                            importeTotalLinea += (linea._Importe * prcRecEquivLinea / 100m);

                            detalle.ImporteTotal = importeTotalLinea.ToString(GetMascaraEspecificaPorTerritorio("ImporteTotal", _mascaraParaTicketBAI));
                        }
                        else
                        {
                            detalle.ImporteTotal = linea._ImporteIva.ToString(GetMascaraEspecificaPorTerritorio("ImporteTotal", _mascaraParaTicketBAI));
                        }

                        decimal cantidad;
                        // The quantity depends on the price type. Types 0 and 2 use the weight
                        // when it is non-zero, or else the units. Type 1 uses boxes. Type 3
                        // divides by 1000, so a weight of 2500 gives 2.5. Any other type throws,
                        // and the outer catch reports that as a generation error.
                        switch (linea._TipoPrec)
                        {
                            case 0:
                            case 2:
                                cantidad = linea._Peso != 0 ? linea._Peso : linea._Unidades;
                                break;
                            case 1:
                                cantidad = linea._Cajas;
                                break;
                            case 3:
                                cantidad = linea._Peso != 0 ? linea._Peso / 1000 : linea._Unidades / 1000;
                                break;
                            default:
                                throw new NotSupportedException("El tipo de precio de la línea no está soportado");
                        }


                        detalle.Cantidad = cantidad.ToString(GetMascaraEspecificaPorTerritorio("Cantidad", _mascaraParaTicketBAI));

                        // The discount is not read from the line. It is derived as gross minus
                        // net. For example, a quantity of 10 at 5.00 with a net of 45.00 gives
                        // 5.00. Lines with neither discount percentage always send zero.
                        if (linea._Dto1 != 0 || linea._Dto2 != 0)
                        {
                            detalle.Descuento = ((cantidad * linea._Precio) - linea._Importe).ToString(GetMascaraEspecificaPorTerritorio("Descuento", _mascaraParaTicketBAI));
                        }
                        else
                        {
                            detalle.Descuento = (0).ToString(GetMascaraEspecificaPorTerritorio("Descuento", _mascaraParaTicketBAI));
                        }
                        
                        detallesFactura.Add(detalle);

                        // The environmental line goes right after its product line, at quantity 1
                        // and unit price equal to the line's environmental amount. It is skipped
                        // when that amount or the computed quantity is zero.
                        if (isExentoPuntoVerde)
                        {
                            var importePuntoVerde = linea._PuntoVerde;
                            if (!importePuntoVerde.Equals(0) && !cantidad.Equals(0))
                            {
                                var nomPuntoVerde = EW_GLOBAL._Empresa._TituloImpuestoArticulo.TrimEnd();
                                var linePuntoVerde = new IDDetalleFacturaTypeCom
                                {
                                    DescripcionDetalle = nomPuntoVerde,
                                    Cantidad = 1.ToString(_mascara8decimales),
                                    ImporteUnitario = linea._PuntoVerde.ToString(_mascara8decimales)
                                };

                                var prcIVALinea = datosFactura._TipoIvaLineas.Where(TI => TI._Codigo == linea._TipoIva).Select(TI => TI._PrcIva).FirstOrDefault();
                                // The environmental total adds the VAT rate of the product line's
                                // type and, for surcharge customers, that type's surcharge on the
                                // bare amount. For example, 0.50 at 21% VAT and 5.2% surcharge
                                // gives 0.605 + 0.026 = 0.631.
                                var importeTotalPVerde = linea._PuntoVerde * (1 + prcIVALinea / 100m);

                                if (datosFacturaCliente.Recargo)
                                {
                                    // Sumamos el % recargo
                                    var prcRecargo = datosFactura._TipoIvaLineas.Where(TI => TI._Codigo == linea._TipoIva).Select(TI => TI._PrcRecEquiv).FirstOrDefault();
                                    importeTotalPVerde = importeTotalPVerde + ((linea._PuntoVerde) * (prcRecargo / 100m));
                                }
               

                                linePuntoVerde.ImporteTotal = importeTotalPVerde.ToString(GetMascaraEspecificaPorTerritorio("ImporteTotal", _mascaraParaTicketBAI));
                                detallesFactura.Add(linePuntoVerde);
                            }
                        }
                    }

                    // Shipping charges are added once per document, after its product lines, and
                    // only when the charge amount is non-zero.
                    var portes = alb._Pie._Portes;
                    
                    if (portes != null)
                    {
                        var importePortes = portes._Importe;

                        if (!importePortes.Equals(0))
                        {
                            decimal importeParcialPortes = 0;
                            decimal importeTotalPortes = 0;

                            TipoIVA TI_PORTES = new TipoIVA();
                            TI_PORTES._Codigo = portes._Tipo_Iva;

                            // Shipping is split by the VAT of its own type code. Included VAT: 121
                            // at 21% gives a net of 100 and a total of 121. Excluded VAT: 100
                            // gives a total of 121. A surcharge customer then adds the surcharge
                            // rate on the net amount.
                            if (portes._Iva_Incluido)
                            {
                                importeParcialPortes = (portes._Importe / ((100m + TI_PORTES._IVA) / 100));
                                importeTotalPortes = portes._Importe;
                            }
                            else
                            {
                                importeParcialPortes = portes._Importe;
                                importeTotalPortes = portes._Importe * ((100m + TI_PORTES._IVA) / 100);
                            }

                            if (datosFacturaCliente.Recargo)
                            {
                                // Sumamos el % recargo
                                var prcRecargo = TI_PORTES._Recargo;
                                importeTotalPortes += (importeParcialPortes) * (prcRecargo / 100);
                            }
                            
                            // Shipping always appears as one unit described "PORTES", with a zero
                            // discount. Its unit price is the net charge.
                            var linePortes = new IDDetalleFacturaTypeCom
                            {
                                DescripcionDetalle = "PORTES",
                                ImporteUnitario = importeParcialPortes.ToString(_mascara8decimales),
                                Cantidad = 1.ToString(GetMascaraEspecificaPorTerritorio("Cantidad", _mascaraParaTicketBAI)),
                                Descuento = 0.ToString(GetMascaraEspecificaPorTerritorio("Descuento", _mascaraParaTicketBAI)),
                                ImporteTotal = importeTotalPortes.ToString(GetMascaraEspecificaPorTerritorio("ImporteTotal", _mascaraParaTicketBAI))
                            };
                            detallesFactura.Add(linePortes);

                            TI_PORTES = null;
                        }
                    }
                }

                // The early-payment line is added whenever any document carries an early-payment
                // discount. It reconciles the sum of the detail lines with the invoice figures so
                // both totals match.
                if (listaDatosAlbaranes.Any(alb=> !alb._Pie._DtoPP.Equals(0)))
                {
                    // Following the same rule as the VAT base calculation of the advance-payment
                    // class, subject VAT lines contribute their base and non-subject lines
                    // contribute base plus VAT.
                    decimal importeTotalLineas = 0;
                    decimal importeTotalLineasExcluidasDtoPP = 0;

                    // Recuperamos el importe total de líneas TPV sin dtoPP realizando los mismos cálculos que se realizan en
                    // CalcularBaseIva(TipoIvaLinea nTipoIva) de EntregasEnFactura.cs
                    foreach (var tipoIvaLinea in datosFactura._TipoIvaLineas)
                    {
                        if (EsSujeta(ObtenerTipoOperacionFactura(XML_generator_parameters.NumDocumentoBorrador, tipoIvaLinea._Codigo)))
                        {
                            importeTotalLineas += tipoIvaLinea._Base;
                        }
                        else
                        {
                            importeTotalLineasExcluidasDtoPP += (tipoIvaLinea._Base + tipoIvaLinea._TotalIva);
                        }
                    }

                    // The unit price of the early-payment line is the company-currency figure from
                    // the VAT lines minus the net of every detail line so far. The details are
                    // re-parsed from their formatted text, so the line also absorbs mask rounding.
                    // For example, 98.00 against details netting 100.00 gives -2.00.
                    var importeTotalDtoPP = ToMonedaEmpresa(datosFactura, importeTotalLineasExcluidasDtoPP + importeTotalLineas) - detallesFactura.Sum(ld => _DeTextoADecimal(ld.Cantidad) * _DeTextoADecimal(ld.ImporteUnitario) - _DeTextoADecimal(ld.Descuento));

                    var importeTotalDetallesFactura = detallesFactura.Sum(ld => _DeTextoADecimal(ld.ImporteTotal));
                    // The invoice total is taken without advance payments (null is passed), so the
                    // reconciliation covers only goods, charges and discounts. Advance lines are
                    // appended afterwards.
                    decimal importeTotalFactura = ToMonedaEmpresa(datosFactura, GetImporteTotalFactura(datosFactura, null));
                    // The line total is the invoice total minus the sum of every detail total. For
                    // example, 118.58 against 121.00 gives -2.42. The line is skipped only when
                    // both this and the unit difference are zero.
                    var importeTotalLineaDtoPP = importeTotalFactura - importeTotalDetallesFactura;

                    if (!importeTotalLineaDtoPP.Equals(0) || !importeTotalDtoPP.Equals(0))
                    {
                        var nomDescuentoPP = "DESCUENTO PRONTO PAGO";
                        var linePPago = new IDDetalleFacturaTypeCom
                        {
                            DescripcionDetalle = nomDescuentoPP,
                            Cantidad = 1.ToString(GetMascaraEspecificaPorTerritorio("Cantidad", _mascaraParaTicketBAI)),
                            ImporteUnitario = importeTotalDtoPP.ToString(_mascara8decimales),
                            Descuento = 0.ToString(GetMascaraEspecificaPorTerritorio("Descuento", _mascaraParaTicketBAI)),
                            ImporteTotal = importeTotalLineaDtoPP.ToString(GetMascaraEspecificaPorTerritorio("ImporteTotal", _mascaraParaTicketBAI))
                        };
                        detallesFactura.Add(linePPago);
                    }
                }

                // Each applied advance becomes one negative detail line, with its base as the unit
                // price and its full amount as the total. The line is labelled with the VAT code
                // the advance was applied to.
                if (entregasAplicadas.HayEntregasAplicadas)
                {
                    foreach (EntregasEnFactura.EntregaEnFactura entrega in entregasAplicadas.Entregas)
                    {
                        var lineEntrega = new IDDetalleFacturaTypeCom
                        {
                            DescripcionDetalle = "ANTICIPO DESCONTADO TIPO IVA " + entrega.CodigoIva,
                            Cantidad = 1.ToString(GetMascaraEspecificaPorTerritorio("Cantidad", _mascaraParaTicketBAI)),
                            ImporteUnitario = ((-1) * entrega.Base).ToString(_mascara8decimales),
                            Descuento = 0.ToString(GetMascaraEspecificaPorTerritorio("Descuento", _mascaraParaTicketBAI)),
                            ImporteTotal = ((-1) * entrega.Importe).ToString(GetMascaraEspecificaPorTerritorio("ImporteTotal", _mascaraParaTicketBAI))
                        };
                        detallesFactura.Add(lineEntrega);
                    }
                }

                // The 1000-line limit is checked after the shipping, environmental, early-payment
                // and advance lines are added, so an invoice with fewer product lines can still be
                // rejected.
                if (detallesFactura.Count > 1000)
                {
                    this.ErrorMessage = $"Imposible certificar la factura. {Environment.NewLine}{Environment.NewLine}Se ha superado el número máximo de líneas de 1000, admitido para el envío a la Hacienda Foral. {Environment.NewLine}Además de las líneas indicadas en el documento, se añaden líneas automáticas con portes, descuentos y ecotasas. Por favor, revise la factura para dividirla en varias. ";
                    return false;
                }

                // The lines are committed to the model only after the limit check passes.
                detallesFactura.ForEach(ld => ticketBaiCom.Factura.DatosFactura.AddDetalleFactura(ld));

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Identificando Regimen Especial Trascendencia", "");

                // The regime key inputs come from the row's operation and retention percentage,
                // the customer's nationality type and NIF, and the RECC flag. The first VAT line
                // alone supplies the rate and the type data.
                int tipoOperacion = Convert.ToInt32(rowFacturVen["OPERACION"]);
                decimal porcentajeRet = Convert.ToDecimal(rowFacturVen["RETPORCEN"]);
                byte tipoNacionalidad = (byte)datosFacturaCliente.TipoNacionalidad;
                // This is true when the first VAT line's rate is positive. It is then passed to
                // the key generator.
                bool isTipoIVANoSujetaNI = (datosFactura._TipoIvaLineas[0]._PrcIva > 0) ? true : false;
                string FRTR = NormalizarCaracteresNif(datosFacturaCliente.NIF);

                // En base a la información de la factura, calcular el valor de la ClaveRegimenIvaOpTrascendencia
                GenerarClaveRegimenEspecialTrascendencia(tipoOperacion, porcentajeRet, XML_generator_parameters, 1, 
                    tipoNacionalidad, FRTR, datosFactura._Recc, isTipoIVANoSujetaNI, 
                    datosFactura._TipoIvaLineas[0], out string ClaveRegimenIvaOpTr01, out string ClaveRegimenIvaOpTr02);
                
                this.GenerateTrace($"ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Resultado Regimen Especial Trascendencia {ClaveRegimenIvaOpTr01}", "");

                // A second key is emitted only when the generator returns a non-blank one. Both
                // keys get the "Item" prefix, so "01" becomes "Item01".
                if (String.IsNullOrWhiteSpace(ClaveRegimenIvaOpTr02))
                {
                    ticketBaiCom.Factura.DatosFactura.Claves = new IDClaveTypeCom[] 
                    {
                        new IDClaveTypeCom {ClaveRegimenIvaOpTrascendencia = $"Item{ClaveRegimenIvaOpTr01.Trim()}"}
                    };
                }
                else
                {
                    ticketBaiCom.Factura.DatosFactura.Claves = new IDClaveTypeCom[]
                    {
                        new IDClaveTypeCom {ClaveRegimenIvaOpTrascendencia = $"Item{ClaveRegimenIvaOpTr01.Trim()}"},
                        new IDClaveTypeCom {ClaveRegimenIvaOpTrascendencia = $"Item{ClaveRegimenIvaOpTr02.Trim()}"}
                    };
                }

                // The breakdown object starts empty. Its invoice-type or operation-type child is
                // created lazily by the loop below, depending on how each VAT line is classified.
                ticketBaiCom.Factura.TipoDesglose = new TipoDesgloseTypeCom();

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Procesando Lineas de IVA Factura", "");

                // coddestinatario holds the recipient's identifier for the prefix tests below. It
                // is the normalised NIF, or the foreign ID if reading the NIF throws, or it stays
                // empty if both fail.
                String coddestinatario = "";

                try
                {
                    coddestinatario = destinatario.Item_NIF;
                    coddestinatario = NormalizarCaracteresNif(coddestinatario);
                }
                catch
                {
                    try
                    {
                        coddestinatario = destinatario.Item_IDOtro.ID;
                    }
                    catch
                    {
                    }
                }

                // opSII is the row's operation code, read once and compared with many literal
                // codes in the loop. The row's operation is also read separately as an int above.
                short opSII = Convert.ToInt16(rowFacturVen["operacion"]);
                string valorIvaNoDual = "";
                // Set once the SIIEXENTA XML has been expanded into exempt entries. That XML
                // covers the whole invoice, so it is emitted once no matter how many exempt VAT
                // lines follow, and whichever branch sets the flag, all later exempt lines skip
                // it.
                bool bProcesadoFacturaExento = false;

                // Cálculo preliminar de si es operación de régimen REBU
                var isREBU = opSII.Equals(15) && datosFactura._TipoIvaLineas.Count == 2 &&
                             datosFactura._TipoIvaLineas.Count(i => i._Iva0) == 1;

                // Temporal para control desglose (si hay clausula de no duales, desglose bien)
                _desgloseActual = TipoDesglose.Indeterminado;

                // Each VAT line is classified on its own, then goes either into the breakdown by
                // invoice or into the breakdown by operation type. Within the latter it goes to
                // services or goods, then subject or non-subject, then exempt or not exempt.
                // Operation 15 with exactly two VAT lines, one of them at 0%, skips the 0% line.
                foreach (AsientosFacturasGenerador.TipoIvaLinea ivaFactura in datosFactura._TipoIvaLineas)
                {
                    if (Utils.ComprobarExcluidos(ivaFactura._Codigo))
                    { continue; }

                    // Régimen REBU - los registros IVA-0% de este tipo no se consideran en la presentación
                    if (isREBU && ivaFactura._Iva0)
                    {
                        this.GenerateTrace($"ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Omitiendo registro para IVA {ivaFactura._Codigo} (iva 0%) en tratamiento REBU ", "");
                        continue;
                    }
                    
                    // The operation type is looked up per VAT code. A NacionalSujetaNoExenta line
                    // for a type-2 customer on an exempt services VAT type is then reclassified as
                    // ComunitariaNoSujeta.
                    var TipoOperacionSII = ObtenerTipoOperacionFactura(XML_generator_parameters.NumDocumentoBorrador, ivaFactura._Codigo);

                    // For a European customer, a delivery on an exempt services VAT type is
                    // treated as ComunitariaNoSujeta.
                    if (TipoOperacionSII == eTipoOperacionEmitidasSII.NacionalSujetaNoExenta &&
                        tipoNacionalidad == 2 && ivaFactura._IvaServicios && ivaFactura._IvaExento)
                        TipoOperacionSII = eTipoOperacionEmitidasSII.ComunitariaNoSujeta;


                    this.GenerateTrace($"ExportadorFactuCertXML.GenerateTicketBaiDataInternal: TipoOperacionSII obtenido para IVA {ivaFactura._Codigo} -> {TipoOperacionSII.ToString()}", "");

                    
                    // 2023-02-14: La ley detallada ahora define a más de un tipo. --> Refactorización para detallar (más innecesario) los casos...
                    // El sistema intenta parecerse a esto https://sede.agenciatributaria.gob.es/Sede/procedimientoini/GI15.shtml

                    bool isNacional = tipoNacionalidad == 1;
                    // Nationality types 1, 2 and 3 set the three flags below. Other values set
                    // none of them.
                    bool isEuropa = tipoNacionalidad == 2;
                    bool isExtranjero = tipoNacionalidad == 3;
                    bool isDetallarIVA = ivaFactura._PrcIva > 0;

                    // A line counts on the services side when the 303 flag DEV_IS is set for its
                    // VAT code, or when the VAT type is a services type.
                    bool isIVASujetaOPNo = (ObtenerSiiIva303(XML_generator_parameters.NumDocumentoBorrador, "DEV_IS", ivaFactura._Codigo) || ivaFactura._IvaServicios);
                    // This is true when the recipient code starts with "N" or the nationality type
                    // is 2 or 3, and the line either has a positive rate or is on the services
                    // side.
                    bool isTipoIVASujetaOPNoNI = (coddestinatario.StartsWith("N") || tipoNacionalidad == 2 || tipoNacionalidad == 3) && (isDetallarIVA || isIVASujetaOPNo);
                    // The ODD390 flag is checked per invoice. It only affects the result together
                    // with operation 2 and a type 2 or 3 customer.
                    bool isExportacionNoJorf = ObtenerSiiIva303(XML_generator_parameters.NumDocumentoBorrador, "ODD390", "");
                    bool isOperacion02 = opSII.Equals(2);
                    bool isExportacionNoJorfTipoOperacion02 = (isEuropa || isExtranjero) && isExportacionNoJorf & isOperacion02;

                    // Unlike the other 303 lookups, DEV_OP is checked against the number returned
                    // by ObtenerNumeroDocumento, not the draft number.
                    string docComprobarRef = ObtenerNumeroDocumento(XML_generator_parameters);
                    // Devengo del impuesto en las operaciones = Se devenga el impuesto correspondiente a dichas operaciones, el derecho a la deducción del mismo y, en su caso, la regla de prorrata general
                    bool isOperacion30NoSujetaArt71 = ObtenerSiiIva303(docComprobarRef, "DEV_OP", "");

                    bool isTipoIVASujetaServicios = false;
                    bool isTipoIVANoSujetaServicios = false;
                    bool isTipoIVASujetaBienes = false;
                    bool isTipoIVANoSujetaBienes = false;

                    bool muestraDetalleB = false;
                    bool muestraDetalleC = false;

                    // The razon-social group is the same test used in isTipoIVASujetaOPNoNI
                    // without the rate condition. Everything outside it is the default group.
                    bool isTipoRazonSocial = coddestinatario.StartsWith("N") || tipoNacionalidad == 2 || tipoNacionalidad == 3;
                    bool isTipoFacturaPredeterminado = !isTipoRazonSocial;

                    // F1NOID indica que el idfiscal indicado en el cliente es incorrecto
                    bool isF1NOID = Convert.ToBoolean(rowFacturVen["SIIF1NOID"]);
                    // SIIF1NOID splits the non-subject goods cases. With the flag off, such a line
                    // feeds muestraDetalleB. With it on, it feeds muestraDetalleC.
                    bool isF1NOSIN = !isF1NOID;

                    // Por aquí se detecta como estan los IvaServicios
                    isTipoIVASujetaServicios = isIVASujetaOPNo && EsSujeta(TipoOperacionSII);
                    // EsSujeta and EsNoSujeta, crossed with the services/goods split, give four
                    // flags for this VAT line. Only the operation codes 32 to 35 tested below use
                    // them.
                    isTipoIVANoSujetaServicios = isIVASujetaOPNo && EsNoSujeta(TipoOperacionSII);


                    // Aquí sucede algo de lo mismo pero con los Bienes
                    isTipoIVASujetaBienes = !isIVASujetaOPNo && EsSujeta(TipoOperacionSII);
                    isTipoIVANoSujetaBienes = !isIVASujetaOPNo && EsNoSujeta(TipoOperacionSII);

                    // With operations 32, 33 or 35, non-subject services for the razon-social
                    // group push the line away from the invoice breakdown. Operations 32, 34 or 35
                    // do the same for goods when SIIF1NOID is off.
                    bool isNoSujetaServiciosRazonSocial = (opSII == 32 || opSII == 33 || opSII == 35) && isTipoRazonSocial && isTipoIVANoSujetaServicios;
                    bool isNoSujetaBienesRazonSocial = (opSII == 32 || opSII == 34 || opSII == 35) && isTipoRazonSocial && isF1NOSIN && isTipoIVANoSujetaBienes;
                    muestraDetalleB = isNoSujetaServiciosRazonSocial || isNoSujetaBienesRazonSocial;

                    // These three cases force the invoice breakdown: non-subject goods with
                    // SIIF1NOID set under operations 32, 34 or 35, and subject services or goods
                    // for the default group under the listed codes.
                    bool isNoSujetaBienesF1NOID = (opSII == 32 || opSII == 34 || opSII == 35) && isTipoRazonSocial && isF1NOID && isTipoIVANoSujetaBienes;
                    bool isSujetaServiciosPredeterminado = (opSII == 32 || opSII == 33) && isTipoFacturaPredeterminado && isTipoIVASujetaServicios;
                    bool isSujetaBienesPredeterminado = (opSII == 32 || opSII == 34) && isTipoFacturaPredeterminado && isTipoIVASujetaBienes;
                    muestraDetalleC = isNoSujetaBienesF1NOID || isSujetaServiciosPredeterminado || isSujetaBienesPredeterminado;

                    // Service provision, or ComunitariaNoSujeta with SIICANOSU equal to 4, is reported as
                    // non-subject even where the operation kind says otherwise.
                    bool isOperacionNoSujeta = TipoOperacionSII == eTipoOperacionEmitidasSII.ExtracomunitariaNoSujeta ||
                        (TipoOperacionSII == eTipoOperacionEmitidasSII.ComunitariaNoSujeta && Convert.ToInt16(rowFacturVen["SIICANOSU"]) == 4);

                    // SEGÚN https://sede.agenciatributaria.gob.es/Sede/iva/sistema-suministro-inmediato-informacion/formato-facturacion/determinacion-tipo-desglose-factura-informacion/tipo-desglose.html
                    // Deberá distinguirse el tipo de operación realizada según el tipo de cliente
                    bool isDesgloseFactura =
                        ((String.IsNullOrEmpty(coddestinatario) || !coddestinatario.StartsWith("N")) &&
                         (TipoOperacionSII == eTipoOperacionEmitidasSII.NacionalNoSujeta || TipoOperacionSII == eTipoOperacionEmitidasSII.NacionalSujetaExenta || TipoOperacionSII == eTipoOperacionEmitidasSII.NacionalSujetaNoExenta) &&
                         !isTipoIVASujetaOPNoNI && !muestraDetalleB)
                        || muestraDetalleC
                        || ((codTipoIDFiscal == 1 || codTipoIDFiscal == 0 || codTipoIDFiscal == 7) && isExtranjero)
                        || String.IsNullOrEmpty(coddestinatario)
                        || (isOperacion30NoSujetaArt71 && isNacional && !coddestinatario.StartsWith("N"));

                    // Even when the rules above chose the invoice breakdown, a set DEV_OP flag
                    // keeps it only when the customer is neither type 2 nor 3. In that case the
                    // customer must also not be national with a recipient code starting with "N".
                    isDesgloseFactura = isDesgloseFactura &&
                        (!isOperacion30NoSujetaArt71 || !(isEuropa || isExtranjero) && (!isNacional || !coddestinatario.StartsWith("N")));

                    // Example: a national customer whose code does not start with "N", on a
                    // NacionalSujetaNoExenta line without the services flag, gets the invoice
                    // breakdown. Type 2 or 3 customers usually fall to the operation-type branch.
                    if (isDesgloseFactura)
                    {
                        // Both branches check RequiereDesgloseDualNoSoportado before writing. If
                        // an invoice needs both breakdown kinds and that is not supported, it
                        // stops with the returned message.
                        if (RequiereDesgloseDualNoSoportado(TipoDesglose.Factura, out var mensajeDualNoSoportado))
                        {
                            this.ErrorMessage = mensajeDualNoSoportado;
                            return false;
                        }
                        if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType == null)
                        {
                            ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType = new DesgloseFacturaTypeCom();
                        }

                        // A line is subject unless it is NacionalNoSujeta, a non-subject good with
                        // SIIF1NOID, or a non-subject operation. The two default-group cases are
                        // always subject.
                        if (TipoOperacionSII != eTipoOperacionEmitidasSII.NacionalNoSujeta && !isNoSujetaBienesF1NOID && !isOperacionNoSujeta
                            || isSujetaServiciosPredeterminado
                            || isSujetaBienesPredeterminado)
                        {
                            // SUJETAS

                            if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType.Sujeta == null)
                            {
                                ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType.Sujeta = new SujetaTypeCom();
                            }

                            // Exempt handling applies to NacionalSujetaExenta and
                            // ComunitariaSujetaExenta, but not to the two default-group cases,
                            // which fall through to the non-exempt path.
                            if (TipoOperacionSII == eTipoOperacionEmitidasSII.NacionalSujetaExenta || TipoOperacionSII == eTipoOperacionEmitidasSII.ComunitariaSujetaExenta)
                            {
                                if (!isSujetaServiciosPredeterminado && !isSujetaBienesPredeterminado)
                                {
                                    // With no SIIEXENTA XML, each exempt VAT line adds its own
                                    // entry, so this path is not limited to one pass. The cause is
                                    // "E" plus SIICASUEX (for example "2" gives "E2"), or E6 for
                                    // operation 19, otherwise E1.
                                    if (rowFacturVen["SIIEXENTA"] == null || String.IsNullOrWhiteSpace(rowFacturVen["SIIEXENTA"].ToString()))
                                    {
                                        this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando desglose IVA por factura exento desde columna IVA", "");
                                        var causaEx = String.Empty;
                                        if (rowFacturVen["SIICASUEX"] == null || String.IsNullOrWhiteSpace(rowFacturVen["SIICASUEX"].ToString()))
                                        {
                                            if (opSII.Equals(19))
                                            {
                                                causaEx = "E6";
                                            }
                                            else
                                            {
                                                causaEx = "E1";
                                            }
                                        }
                                        else
                                        {
                                            causaEx = "E" + rowFacturVen["SIICASUEX"].ToString().Trim();
                                        }

                                        var exenta = new DetalleExentaTypeCom
                                        {
                                            CausaExencion = causaEx,
                                            BaseImponible = CalcularBaseIvaAplicandoEntregas(ivaFactura, datosFactura, entregasAplicadas)
                                        };
                                        
                                        ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType.Sujeta.AddExenta(exenta);

                                        // Exempt lines never reach the non-exempt code below.
                                        continue;
                                    }

                                    if (bProcesadoFacturaExento)
                                    {
                                        continue;
                                    }

                                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando desglose IVA por factura exento desde columna SIIEXENTA", "");
                                    // The causes and bases are read from the same XML and paired
                                    // by index. There must be at least as many causes as bases.
                                    // The bases are first reduced by the applied advance payments.
                                    var causasExencion = GetAllSimpleValuesFromXML(rowFacturVen["SIIEXENTA"].ToString(), "causa");
                                    var basesExentas = GetAllSimpleValuesFromXML(rowFacturVen["SIIEXENTA"].ToString(), "base");
                                    basesExentas = CalcularBasesExentasAplicandoEntregas(basesExentas, datosFactura, entregasAplicadas);
                                    
                                    for (var iCausaExencionBaseExenta = 0; iCausaExencionBaseExenta < basesExentas.Count; iCausaExencionBaseExenta++)
                                    {
                                        var exentaXml = new DetalleExentaTypeCom()
                                        {
                                            CausaExencion = ObtenerCausaSujetaExenta(causasExencion[iCausaExencionBaseExenta].Trim()),
                                            BaseImponible = basesExentas[iCausaExencionBaseExenta].Trim()
                                        };

                                        ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType.Sujeta.AddExenta(exentaXml);
                                    }

                                    bProcesadoFacturaExento = true;

                                    continue;
                                }
                            }

                            // In the non-exempt path, S2 is chosen only for services-side lines
                            // whose operation is not 19, 36 or 37. The default-group cases and
                            // goods-side lines get S1.
                            this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando desglose IVA por factura regular desde columna IVA", "");
                            // NoExenta
                            if (isSujetaServiciosPredeterminado || isSujetaBienesPredeterminado)
                            {
                                valorIvaNoDual = "S1";
                            }
                            else if (isIVASujetaOPNo)
                            {
                                if (opSII.Equals(19) || opSII.Equals(36) || opSII.Equals(37))
                                {
                                    valorIvaNoDual = "S1";
                                }
                                else
                                {
                                    valorIvaNoDual = "S2";
                                }
                            }
                            else
                            {
                                valorIvaNoDual = "S1";
                            }

                            DetalleNoExentaTypeCom nexenta;
                            // Keeps at most one non-exempt entry per type, in the order first
                            // seen. A new entry is added when none exist or when the single one
                            // has the other type. Otherwise the matching entry is reused. For
                            // example, S1 then S2 gives [S1, S2], and a later S2 line adds to
                            // index 1.
                            if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType.Sujeta.NoExenta == null ||
                                ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType.Sujeta.NoExenta.Length == 0 ||
                                ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType.Sujeta.NoExenta.Length == 1 && ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType.Sujeta.NoExenta[0].TipoNoExenta != valorIvaNoDual)
                            {
                                nexenta = new DetalleNoExentaTypeCom
                                {
                                    TipoNoExenta = valorIvaNoDual
                                };
                                ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType.Sujeta.AddNoExenta(nexenta);
                            }
                            else
                            {
                                if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType.Sujeta.NoExenta[0].TipoNoExenta == valorIvaNoDual)
                                {
                                    nexenta = ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType.Sujeta.NoExenta[0] as DetalleNoExentaTypeCom;
                                }
                                else
                                {
                                    nexenta = ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType.Sujeta.NoExenta[1] as DetalleNoExentaTypeCom;
                                }
                            }

                            this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Leidas bases de IVA. Rellenando DesgloseIVA componente", "");
                            
                            // The VAT detail for this line, with bases adjusted for advance
                            // payments, is appended to the chosen entry. Several VAT rates can
                            // therefore share one S1 or S2 entry.
                            var ivaDesgloseIVA = GenerarDetalleIvaTypoCom(ivaFactura, datosFactura, entregasAplicadas);

                            nexenta.AddDesgloseIVA(ivaDesgloseIVA);
                            
                        }
                        else  // NOSUJETAS
                        {
                            this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando desglose IVA por factura no sujeto desde columna IVA", "");

                            // The non-subject cause is SIICANOSU minus one. For example, 2 gives
                            // "1" and 0 gives "-1". The amount is the VAT line's base after
                            // advance payments.
                            var nsuj = new DetalleNoSujetaCom
                            {
                                Causa = (Convert.ToInt16(rowFacturVen["SIICANOSU"]) - 1).ToString().Trim(),
                                Importe = CalcularBaseIvaAplicandoEntregas(ivaFactura, datosFactura, entregasAplicadas)
                            };
                            
                            ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType.AddNoSujeta(nsuj);
                        }
                    }
                    else
                    {
                        // RequiereDesgloseDualNoSoportado
                        if (RequiereDesgloseDualNoSoportado(TipoDesglose.Operacion, out var mensajeDualNoSoportado))
                        {
                            this.ErrorMessage = mensajeDualNoSoportado;
                            return false;
                        }

                        // The operation-type breakdown is created on the first line that needs it
                        // and shared by all later lines.
                        if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType == null)
                        {
                            ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType = new DesgloseTipoOperacionTypeCom();
                        }

                        // Services side: an ExtracomunitariaNoSujeta line for a customer that is
                        // not special, a services VAT type, the DEV_IS flag, non-subject services
                        // for the razon-social group, or the ODD390 case with operation 2.
                        // Non-subject goods for the razon-social group always go to the goods
                        // side.
                        if ((TipoOperacionSII == eTipoOperacionEmitidasSII.ExtracomunitariaNoSujeta && !NifClienteEsEspecialOperaciones(coddestinatario)
                            || ivaFactura._IvaServicios
                            || isIVASujetaOPNo || isNoSujetaServiciosRazonSocial || isExportacionNoJorfTipoOperacion02) && !isNoSujetaBienesRazonSocial)
                        {
                            if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios == null)
                            {
                                ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios = new PrestacionServiciosCom();
                            }

                            // A services line is subject only when it is not national or EU
                            // non-subject, meets isTipoIVASujetaOPNoNI, and is neither
                            // razon-social non-subject nor a non-subject operation. The ODD390
                            // case with operation 2 is always subject.
                            if ((TipoOperacionSII != eTipoOperacionEmitidasSII.NacionalNoSujeta && TipoOperacionSII != eTipoOperacionEmitidasSII.ComunitariaNoSujeta) && isTipoIVASujetaOPNoNI && !isNoSujetaServiciosRazonSocial && !isOperacionNoSujeta
                                || isExportacionNoJorfTipoOperacion02)
                            {
                                // SUJETAS
                                if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta == null)
                                {
                                    ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta = new SujetaTypeCom();
                                }
                                // Extra-community exempt operations are also treated as exempt
                                // here, unlike in the invoice breakdown. Otherwise the exempt
                                // entries follow the same SIIEXENTA and SIICASUEX rules as above.
                                if (TipoOperacionSII == eTipoOperacionEmitidasSII.NacionalSujetaExenta || TipoOperacionSII == eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta ||
                                    TipoOperacionSII == eTipoOperacionEmitidasSII.ComunitariaSujetaExenta)
                                {
                                    if (rowFacturVen["SIIEXENTA"] == null || String.IsNullOrWhiteSpace(rowFacturVen["SIIEXENTA"].ToString()))
                                    {
                                        this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando desglose IVA por factura exento desde columna IVA", "");
                                        var causaEx = String.Empty;

                                        if (rowFacturVen["SIICASUEX"] == null || String.IsNullOrWhiteSpace(rowFacturVen["SIICASUEX"].ToString()))
                                        {
                                            if (opSII.Equals(19))
                                            {
                                                causaEx = "E6";
                                            }
                                            else
                                            {
                                                causaEx = "E1";
                                            }
                                        }
                                        else
                                        {
                                            causaEx = "E" + rowFacturVen["SIICASUEX"].ToString().Trim();
                                        }

                                        var exenta = new DetalleExentaTypeCom
                                        {
                                            CausaExencion = causaEx,
                                            BaseImponible = CalcularBaseIvaAplicandoEntregas(ivaFactura, datosFactura, entregasAplicadas).Trim()
                                        };
                                        
                                        ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.AddExenta(exenta);

                                        continue;
                                    }

                                    // The same invoice-wide flag as in the invoice breakdown, so
                                    // the SIIEXENTA XML is never emitted twice across branches.
                                    if (bProcesadoFacturaExento)
                                    {
                                        continue;
                                    }

                                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando desglose IVA por factura exento desde columna SIIEXENTA", "");
                                    var causasExencion = GetAllSimpleValuesFromXML(rowFacturVen["SIIEXENTA"].ToString(), "causa");
                                    var basesExentas = GetAllSimpleValuesFromXML(rowFacturVen["SIIEXENTA"].ToString(), "base");
                                    basesExentas = CalcularBasesExentasAplicandoEntregas(basesExentas, datosFactura, entregasAplicadas);
                                    
                                    for (var iCausaExencionBaseExenta = 0; iCausaExencionBaseExenta < basesExentas.Count; iCausaExencionBaseExenta++)
                                    {
                                        var exentaXml = new DetalleExentaTypeCom()
                                        {
                                            CausaExencion = ObtenerCausaSujetaExenta(causasExencion[iCausaExencionBaseExenta].Trim()),
                                            BaseImponible = basesExentas[iCausaExencionBaseExenta].Trim()
                                        };

                                        ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.AddExenta(exentaXml);

                                    }
                                    bProcesadoFacturaExento = true;

                                    continue;
                                }

                                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando desglose IVA por factura regular desde columna IVA", "");
                                // NoExenta
                                if (isIVASujetaOPNo)
                                {
                                    // The S1/S2 choice matches the invoice branch except that
                                    // there are no default-group overrides here.
                                    if (opSII.Equals(19) || opSII.Equals(36) || opSII.Equals(37))
                                    {
                                        valorIvaNoDual = "S1";
                                    }
                                    else
                                    {
                                        valorIvaNoDual = "S2";
                                    }
                                }
                                else
                                {
                                    valorIvaNoDual = "S1";
                                }

                                DetalleNoExentaTypeCom nexenta;
                                // The same at-most-two-entries rule is applied to the services
                                // subject block as to the invoice breakdown.
                                if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.NoExenta == null ||
                                    ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.NoExenta.Length == 0 ||
                                    ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.NoExenta.Length == 1 && ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.NoExenta[0].TipoNoExenta != valorIvaNoDual)
                                {
                                    nexenta = new DetalleNoExentaTypeCom
                                    {
                                        TipoNoExenta = valorIvaNoDual
                                    };
                                    ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.AddNoExenta(nexenta);
                                }
                                else
                                {
                                    if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.NoExenta[0].TipoNoExenta == valorIvaNoDual)
                                    {
                                        nexenta = ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.NoExenta[0] as DetalleNoExentaTypeCom;

                                    }
                                    else
                                    {
                                        nexenta = ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.Sujeta.NoExenta[1] as DetalleNoExentaTypeCom;
                                    }
                                }

                                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Leidas bases de IVA. Rellenando DesgloseIVA componente", "");

                                var desgloseIva = GenerarDetalleIvaTypoCom(ivaFactura, datosFactura, entregasAplicadas);

                                nexenta.AddDesgloseIVA(desgloseIva);

                            }
                            else  // NOSUJETAS
                            {
                                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando desglose IVA por operacion de servicios no sujeto desde columna IVA", "");

                                var nsuj = new DetalleNoSujetaCom();
                                // The cause is SIICANOSU minus one. A result of "-1", meaning
                                // SIICANOSU was 0, becomes "1" for razon-social non-subject
                                // services. The non-short-circuit & gives the same result as &&
                                // here.
                                var causaNoSujetaPorIVA = (Convert.ToInt16(rowFacturVen["SIICANOSU"]) - 1).ToString().Trim();

                                if (causaNoSujetaPorIVA.Equals("-1") & isNoSujetaServiciosRazonSocial)
                                {
                                    causaNoSujetaPorIVA = "1";
                                }

                                nsuj.Causa = causaNoSujetaPorIVA;

                                nsuj.Importe = CalcularBaseIvaAplicandoEntregas(ivaFactura, datosFactura, entregasAplicadas).Trim();
                                
                                ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.AddNoSujeta(nsuj);


                            }
                        }
                        else // Op Bienes --> Entrega 
                        {
                            // Goods-side lines share one Entrega block, created on first use.
                            if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega == null)
                            {
                                ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega = new EntregaCom();
                            }

                            // Goods are subject for national subject (exempt or not),
                            // extra-community exempt and community exempt operations, unless the
                            // line is a non-subject good for the razon-social group.
                            if ((TipoOperacionSII == eTipoOperacionEmitidasSII.NacionalSujetaNoExenta || TipoOperacionSII == eTipoOperacionEmitidasSII.NacionalSujetaExenta ||
                                 TipoOperacionSII == eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta || TipoOperacionSII == eTipoOperacionEmitidasSII.ComunitariaSujetaExenta)
                                && !isNoSujetaBienesRazonSocial)
                            {
                                // SUJETAS 01
                                if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta == null)
                                {
                                    ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta = new SujetaTypeCom();
                                }
                                // Goods go down the exempt path when the operation is not
                                // NacionalSujetaNoExenta and the customer is type 2 or 3 or
                                // special. A ComunitariaSujetaExenta operation for an ordinary
                                // customer does too. Other subject goods fall to the non-exempt
                                // code.
                                if ((TipoOperacionSII != eTipoOperacionEmitidasSII.NacionalSujetaNoExenta && (isEuropa || isExtranjero || NifClienteEsEspecialOperaciones(coddestinatario))) ||
                                    (!isEuropa && !isExtranjero && !NifClienteEsEspecialOperaciones(coddestinatario) && TipoOperacionSII == eTipoOperacionEmitidasSII.ComunitariaSujetaExenta))
                                {
                                    if (rowFacturVen["SIIEXENTA"] == null || String.IsNullOrWhiteSpace(rowFacturVen["SIIEXENTA"].ToString()))
                                    {
                                        this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando desglose IVA por operacion de bienes exento desde columna IVA", "");
                                        var causaEx = String.Empty;

                                        if (rowFacturVen["SIICASUEX"] == null || String.IsNullOrWhiteSpace(rowFacturVen["SIICASUEX"].ToString()))
                                        {
                                            if (opSII.Equals(19))
                                            {
                                                causaEx = "E6";
                                            }
                                            else
                                            {
                                                causaEx = "E1";
                                            }
                                        }
                                        else
                                        {
                                            causaEx = "E" + rowFacturVen["SIICASUEX"].ToString().Trim();
                                        }

                                        var exenta = new DetalleExentaTypeCom
                                        {
                                            CausaExencion = causaEx,
                                            BaseImponible = CalcularBaseIvaAplicandoEntregas(ivaFactura, datosFactura, entregasAplicadas)
                                        };
                                        
                                        ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.AddExenta(exenta);

                                        continue;
                                    }

                                    // As in the other branches, a second exempt line with
                                    // SIIEXENTA filled adds nothing once the XML has been
                                    // expanded.
                                    if (bProcesadoFacturaExento)
                                    {
                                        continue;
                                    }

                                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando desglose IVA por operacion de bienes exento desde columna SIIEXENTA", "");
                                    var causasExencion = GetAllSimpleValuesFromXML(rowFacturVen["SIIEXENTA"].ToString(), "causa");
                                    var basesExentas = GetAllSimpleValuesFromXML(rowFacturVen["SIIEXENTA"].ToString(), "base");
                                    basesExentas = CalcularBasesExentasAplicandoEntregas(basesExentas, datosFactura, entregasAplicadas);
                                    
                                    for (var iCausaExencionBaseExenta = 0; iCausaExencionBaseExenta < basesExentas.Count; iCausaExencionBaseExenta++)
                                    {
                                        var exentaXml = new DetalleExentaTypeCom()
                                        {
                                            CausaExencion = ObtenerCausaSujetaExenta(causasExencion[iCausaExencionBaseExenta].Trim()),
                                            BaseImponible = basesExentas[iCausaExencionBaseExenta].Trim()
                                        };

                                        ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.AddExenta(exentaXml);
                                    }
                                    bProcesadoFacturaExento = true;

                                    continue;
                                }

                                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando desglose IVA por tipo operación, Iva de entrega de bienes no exento", "");
                                // NoExenta
                                if (isIVASujetaOPNo)
                                {
                                    if (opSII.Equals(19) || opSII.Equals(36) || opSII.Equals(37))
                                    {
                                        valorIvaNoDual = "S1";
                                    }
                                    else
                                    {
                                        valorIvaNoDual = "S2";
                                    }
                                }
                                else
                                {
                                    valorIvaNoDual = "S1";
                                }

                                // The same at-most-two-entries rule is applied to the goods
                                // subject block.
                                DetalleNoExentaTypeCom nexe;
                                if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.NoExenta == null ||
                                    ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.NoExenta.Length == 0 ||
                                    ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.NoExenta.Length == 1 && ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.NoExenta[0].TipoNoExenta != valorIvaNoDual)
                                {
                                    nexe = new DetalleNoExentaTypeCom
                                    {
                                        TipoNoExenta = valorIvaNoDual
                                    };
                                    ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.AddNoExenta(nexe);
                                }
                                else
                                {
                                    if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.NoExenta[0].TipoNoExenta == valorIvaNoDual)
                                    {
                                        nexe = ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.NoExenta[0] as DetalleNoExentaTypeCom;
                                    }
                                    else
                                    {
                                        nexe = ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.Sujeta.NoExenta[1] as DetalleNoExentaTypeCom;
                                    }
                                }

                                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Leidas bases de IVA. Rellenando DesgloseIVA componente", "");

                                var nivareturn = GenerarDetalleIvaTypoCom(ivaFactura, datosFactura, entregasAplicadas);

                                nexe.AddDesgloseIVA(nivareturn);

                                // Without this continue, subject goods would also reach the
                                // non-subject code that follows.
                                continue;
                            }

                            // NOSUJETAS
                            this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Rellenando desglose IVA por operacion de bienes no sujeto desde columna IVA", "");

                            var nsuj = new DetalleNoSujetaCom();
                            // The same SIICANOSU minus one rule applies, with the "-1" to "1"
                            // fallback for razon-social non-subject goods.
                            var causaNoSujetaPorIVA = (Convert.ToInt16(rowFacturVen["SIICANOSU"]) - 1).ToString().Trim();

                            if (causaNoSujetaPorIVA.Equals("-1") & isNoSujetaBienesRazonSocial)
                            {
                                causaNoSujetaPorIVA = "1";
                            }

                            nsuj.Causa = causaNoSujetaPorIVA;

                            nsuj.Importe = CalcularBaseIvaAplicandoEntregas(ivaFactura, datosFactura, entregasAplicadas).Trim();
                            
                            ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.AddNoSujeta(nsuj);
                        }
                    }
                }

                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataTicketsInternal: Incluyendo suplidos", "");

                // Reimbursed expenses are reported once, as a non-subject entry with cause "VT"
                // carrying the invoice-wide _TotalSuplidos. The break after the first document
                // with a suplido line stops it being added again.
                foreach (obveVanTPV alb in listaDatosAlbaranes)
                {
                    // The first document that contains a reimbursed-expense line adds one "VT"
                    // non-subject entry, which carries the invoice-wide _TotalSuplidos.
                    if (alb._Lineas.ToList().Where(l => l._Suplido.Equals(true)).ToList().Any())
                    {
                        var nsuplido = new DetalleNoSujetaCom
                        {
                            Causa = "VT",
                            Importe = datosFactura._TotalSuplidos.ToString(_mascaraParaTicketBAI)
                        };



                        // If the operation-type breakdown was used, the entry goes to the goods
                        // block when it exists, or else to the services block. Otherwise it goes
                        // to the invoice breakdown, which is created if no VAT line created it.
                        if (ticketBaiCom.Factura.TipoDesglose.Item is DesgloseTipoOperacionTypeCom)
                        {
                            if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega != null)
                            {
                                ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.Entrega.AddNoSujeta(nsuplido);
                            }
                            else
                            {
                                ticketBaiCom.Factura.TipoDesglose.Item_DesgloseTipoOperacionType.PrestacionServicios.AddNoSujeta(nsuplido);
                            }
                        }
                        else
                        {
                            if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType == null)
                            {
                                ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType = new DesgloseFacturaTypeCom();
                            }
                            
                            if (ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType != null)
                            {
                                ticketBaiCom.Factura.TipoDesglose.Item_DesgloseFacturaType.AddNoSujeta(nsuplido);
                            }
                        }
                        break;
                    }
                }



                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Finalizado desglose IVA. Rellenando Huella TBAI", "");

                // The fingerprint is always created. Chaining to the previous invoice is added
                // only when the previous number, date and signature are all present. The previous
                // series may be empty.
                ticketBaiCom.HuellaTBAI = new HuellaTBAICom();

                if (!(String.IsNullOrWhiteSpace(XML_generator_parameters.NumDocumentoAnterior)) &&
                    XML_generator_parameters.FechaDocumentoAnterior != null &&
                    !(String.IsNullOrWhiteSpace(XML_generator_parameters.FirmaDocumentoAnterior))
                   )
                {
                    ticketBaiCom.HuellaTBAI.EncadenamientoFacturaAnterior = new EncadenamientoFacturaAnteriorTypeCom
                    {
                        SerieFacturaAnterior = String.IsNullOrWhiteSpace(XML_generator_parameters.SerieDocumentoAnterior) ? "" : XML_generator_parameters.SerieDocumentoAnterior.Trim(),
                        NumFacturaAnterior = String.IsNullOrWhiteSpace(XML_generator_parameters.NumDocumentoAnterior) ? "" : XML_generator_parameters.NumDocumentoAnterior.Trim(),
                        FechaExpedicionFacturaAnterior = XML_generator_parameters.FechaDocumentoAnterior != null ? ((DateTime)XML_generator_parameters.FechaDocumentoAnterior).ToString("dd-MM-yyyy") : "",
                        SignatureValueFirmaFacturaAnterior = XML_generator_parameters.FirmaDocumentoAnterior.Trim()
                    };
                }

                // The software block and the terminal serial number are filled for every invoice,
                // chained or not. The serial comes from a static member of the base class.
                ticketBaiCom.HuellaTBAI.Software = Generar_SoftwareFacturacionTypeCom();
                ticketBaiCom.HuellaTBAI.NumSerieDispositivo = Negocio.Clases.CertificationAdapter.TerminalSerialNumber.Trim();


                this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Creando la instancia del process del componente", "");


                bool bTratarXsdAlternativa = false;

                // The process is created for the issuer's territory and the expedition date. That
                // date is parsed back from the dd-MM-yyyy string written into the header. Both
                // flags passed are false.
                CreateTicketBaiProcess(outputFilename, ticketBaiCom.Sujetos.Emisor.Territorio, false, bTratarXsdAlternativa, ref _process,
                                       DateTime.ParseExact(ticketBaiCom.Factura.CabeceraFactura.FechaExpedicionFactura, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture));

                // If no process was created, nothing is generated and the method returns false at
                // the end without setting ErrorMessage here.
                if (_process != null)
                {

                    _process.TicketBaiCom_V1_0 = ticketBaiCom;

                    this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Generando el XML desde el componente", "");

                    // Only on success are the signature, TBAI code and QR string copied from the
                    // process. ErrorMessage is cleared and the invoice number is recorded for this
                    // session.
                    if (_process.GenerateCom())
                    {
                        this.ErrorMessage = "";

                        this.GeneratedSignature = _process.SignatureString;
                        this.GeneratedCode = _process.GetStringTBAI;
                        this.GeneratedQR = _process.GetStringQR;

                        this.GenerateTrace("ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Todo correcto, devolviendo datos.", "");


                        FacturasCreadasEstaSesionSinEnviar.Add(datosFactura._Factura.Trim());

                        return true;
                    }

                    // A component failure is traced with the raw MsgError. The user message shows
                    // it after it passes through GetErrorLegibleTBai.
                    this.GenerateTrace($"ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Componente devuelve error: {_process.MsgError}", "");
                    this.ErrorMessage = $"Proceso de generación terminado con incidencias. Consulta el fichero de Log para ver los detalles.{Environment.NewLine}{Environment.NewLine}Error: {GetErrorLegibleTBai(_process.MsgError)}";

                }
            }
            catch (Exception ex)
            {
                // An exception is traced, registered through DataAccess and reduced to its message
                // in ErrorMessage. The method then returns false at the end.
                this.GenerateTrace($"ExportadorFactuCertXML.GenerateTicketBaiDataInternal: Excepción durante la generación.{ex.Message}", "");

                DataAccess.Registrar_Error(ex);

                this.ErrorMessage = $"Error durante el proceso de generación. Mensaje: {ex.Message}";

            }
            finally
            {
                // The model is disposed whether generation succeeded, failed or threw, and also on
                // the early returns above.
                if (ticketBaiCom != null)
                {
                    ticketBaiCom.Dispose();
                    ticketBaiCom = null;
                }
            }

            return false;
        }
    }
}
