/*
 * Builds the tax-registration record for a point-of-sale ticket and passes it to an XML-generation
 * component. It reads the ticket's FCTICKETS rows, then fills an alta record in order:
 * identification, correction flags, rectification data, recipient, tax breakdown, totals and
 * chaining to the previous record. Along the way it writes key values back into the ref parameter
 * object for the caller. Failures set ErrorMessage and return false; exceptions, including its own
 * throws, are logged and also end in false. On success the component's signature, code and QR
 * strings go into the class's shared properties and the series number joins a session-wide list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.Negocio.Interficies;

namespace gardenix.factucert.Negocio.Clases
{
    public partial class CertificationAdapterVerifactu : CertificationAdapter, ICertificationManager, IDisposable
    {
        #region Privados

        #region Tickets
        /// <summary>
        /// Generación del XML para los Tickets
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool GenerateVerifactuDataTicketsInternal(string outputFilename, brinoria.docventatpv.obveVanTPV datosTicket, ref Certification_XML_Parameters XML_generator_parameters)
        {
            CallaBex.Verifactu.Entities.ComModel.V1_0.RegFactuSistemaFacturacionCom fichero = null;
            // Cleared up front because only the success branch assigns it again, so a failed run
            // cannot leave the signature of an earlier ticket in this shared property.
            GeneratedSignature = "";
            GenerateTrace("Entrando en GenerateVerifactuDataTicketsInternal", ""); //TRAZA
            try
            {
                fichero = new CallaBex.Verifactu.Entities.ComModel.V1_0.RegFactuSistemaFacturacionCom();

                //Obtener los parámetros necesarios de C_FACTUVEN
                GenerateTrace("GenerateVerifactuDataTicketsInternal: Obteniendo datos de C_FACTUVEN", ""); //TRAZA
                // The draft number is needed by the second FCTICKETS lookup, which filters on
                // BORRADOR; a null, empty or blank value stops the method before any database
                // access.
                if (String.IsNullOrWhiteSpace(XML_generator_parameters.NumDocumentoBorrador))
                {
                    ErrorMessage = "El documento seleccionado no está correctamente marcado como Borrador y no se han podido obtener los datos necesarios para su certificación.";
                    return false;
                }

                GenerateTrace("GenerateVerifactuDataTicketsInternall: Obtenemos datos de tabla FCTICKETS", "Params: " + brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString() + " / " + brinoria.global.EW_GLOBAL._GetVariable("wc_any").ToString().Trim() + " / " + datosTicket._Letra + " / " + datosTicket._Numero); //TRAZA
                // First lookup keys FCTICKETS by company and fiscal year from the global variables
                // plus the ticket's letter and number, each escaped with EscaparValorSql. The year
                // is trimmed and the company is not. This row supplies the TBORI* rectification
                // columns and the IVA JSON used for the tax breakdown.
                DataRow row_cert = GetRowCompletoTabla(FACTUCERT._NombreAddOn, "FCTICKETS", "EMPRESA = '" + EscaparValorSql(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString()) + "' AND EJERCICIO = '" + EscaparValorSql(brinoria.global.EW_GLOBAL._GetVariable("wc_any").ToString().Trim()) + "' AND LETRA = '" + EscaparValorSql(datosTicket._Letra) + "' AND NUMERO = '" + EscaparValorSql(datosTicket._Numero) + "'");
                GenerateTrace("GenerateVerifactuDataTicketsInternal: Resultado consulta FCTICKETS -> " + (row_cert != null), ""); //TRAZA

                // Thrown rather than returned, so the message reaches ErrorMessage through the
                // outer catch, which also records it with Registrar_Error.
                if (row_cert == null)
                {
                    throw new Exception("No ha podido leerse correctamente la información de Factura Certificada del ticket " + datosTicket._Letra + " / " + datosTicket._Numero);
                }

                // Trimmed letter plus trimmed number: letter "T " and number " 125" give "T125".
                // The same string is used for the correction-history lookup and is added to the
                // session list on success.
                string IDFactura_serie = datosTicket._Letra.Trim() + datosTicket._Numero.Trim();
                string NombreRazonEmisor = ObtenerNombreRazonEmisor(XML_generator_parameters);
                // The record starts with the issuer tax id from ObtenerCifEmisor, the series
                // number and the ticket date formatted with MASACARA_FECHA.
                RegistroFacturacionAltaCom pr_factura = new RegistroFacturacionAltaCom
                {
                    IDVersion = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.VersionEnum.Item10,
                    IDFactura = new IDFacturaExpedidaCom
                    {
                        IDEmisorFactura = ObtenerCifEmisor(XML_generator_parameters),
                        NumSerieFactura = IDFactura_serie,
                        FechaExpedicionFactura = datosTicket._Fecha.ToString(MASACARA_FECHA),
                    },
                    NombreRazonEmisor = NombreRazonEmisor
                };

                // Written back before any later validation, so the caller holds these identity
                // values even when a later step fails.
                XML_generator_parameters.NumSerieFactura = pr_factura.IDFactura.NumSerieFactura;
                XML_generator_parameters.FechaExpedFactura = pr_factura.IDFactura.FechaExpedicionFactura;

                // Defaults that later steps may change: R1 for a rectifying ticket, F2 or R2 once
                // a client tax id is found, and Subsanacion S when modification data is present.
                pr_factura.Subsanacion = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SubsanacionEnum.N;
                pr_factura.RechazoPrevio = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.RechazoPrevioEnum.N;
                pr_factura.TipoFactura = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.ClaveTipoFacturaEnum.F1;
                
                // Second lookup finds the row by draft number rather than letter and number; here
                // only its GUID_ID column is used, and only when no external reference comes from
                // the parameters.
                DataRow row = GetRowCompletoTabla("FACTUCERT", "FCTICKETS", "EMPRESA = '" + EscaparValorSql(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString()) + "' AND BORRADOR = '" + EscaparValorSql(XML_generator_parameters.NumDocumentoBorrador) + "' AND EJERCICIO = '" + EscaparValorSql(brinoria.global.EW_GLOBAL._GetVariable("wc_any").ToString().Trim()) + "'");
                // Unlike the first lookup, a missing row ends with a message and false, without
                // throwing, so Registrar_Error is not called for it.
                if (row == null)
                {
                    ErrorMessage = "No se han encontrado datos. Prueba a recargar el documento y repetir la operación.";
                    return false;
                }
                // The caller's RefExterna is kept when modification data is present or
                // self-billing treatment is on; otherwise the draft row's GUID_ID, with trailing
                // padding removed, becomes the reference.
                if (XML_generator_parameters.DatosModificables != null || XML_generator_parameters.TratamientoAutofactura)
                {
                    pr_factura.RefExterna = XML_generator_parameters.RefExterna;
                }
                else
                {
                    string GUID_ID = Convert.ToString(row["GUID_ID"]).TrimEnd();
                    pr_factura.RefExterna = GUID_ID;
                }

                // The fiscal year is read again here only for the correction-history lookup below.
                string ejercicio = brinoria.global.EW_GLOBAL._GetVariable("wc_any").ToString().Trim();

                // With modification data the record is marked as a correction (Subsanacion S,
                // emitted). DeterminarRechazoPrevioModificaciones returns through out the
                // RechazoPrevio value from the stored status records for this series number and
                // year. Its return value decides whether that field is emitted. Without
                // modification data, SubsanacionSpecified is left untouched here.
                if (XML_generator_parameters.DatosModificables != null)
                {
                    pr_factura.Subsanacion = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SubsanacionEnum.S;
                    pr_factura.SubsanacionSpecified = true;
                    string emp = brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString();
                    List<EstvericerDTO> estvericertsLote = DataAccess.ObtenerRegistroEstvericertLista(emp, IDFactura_serie, "", ejercicio);
                    pr_factura.RechazoPrevioSpecified = DeterminarRechazoPrevioModificaciones(estvericertsLote, out RechazoPrevioEnum rechPrevio);
                    pr_factura.RechazoPrevio = rechPrevio;
                }

                //TICKETS: Factura Rectificativa
                GenerateTrace("GenerateVerifactuDataTicketsInternal: Viendo si es rectificativa a partir de TBORITIP", ""); //TRAZA
                if (row_cert["TBORITIP"] != null && row_cert["TBORITIP"] != DBNull.Value && !string.IsNullOrWhiteSpace(row_cert["TBORITIP"].ToString()))
                {
                    GenerateTrace("GenerateVerifactuDataTicketsInternal: Es rectificativa, rellenamos datos", ""); //TRAZA
                    bool rectificada = Convert.ToString(row_cert["TBORITIP"]) == "S" || Convert.ToString(row_cert["TBORITIP"]) == "I";
                    bool setImporteRectificacion = Convert.ToString(row_cert["TBORITIP"]) == "S";
                    pr_factura.TipoFactura = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.ClaveTipoFacturaEnum.R1;
                    pr_factura.TipoRectificativa = Convert.ToString(row_cert["TBORITIP"]) == "S" ? CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.ClaveTipoRectificativaEnum.S : CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.ClaveTipoRectificativaEnum.I;
                    pr_factura.TipoRectificativaSpecified = true;

                    IEnumerable<DetalleTicketRectificativoDTO> rectificadas = null;
                    // The multi-ticket path runs when TBORITIP is "S" or "I" and TBORICAN equals
                    // "2". The rectified tickets then come from
                    // ObtenerDatosRectificadasMultiplesTickets and their amounts are summed. Any
                    // other case uses the single reference stored in TBORIFRA.
                    if (rectificada && Convert.ToString(row_cert["TBORICAN"]) == "2")
                    {
                        GenerateTrace("GenerateVerifactuDataTicketsInternal: Datos facturas sustituidas a partir de D_TICKERECT", ""); //TRAZA
                        List<IDFacturaARCom> facRect = new List<IDFacturaARCom>();
                        decimal baseRectificada = 0;
                        decimal cuotaRectificada = 0;
                        decimal recargoRectificado = 0;
                        rectificadas = ObtenerDatosRectificadasMultiplesTickets(datosTicket._Numero, datosTicket._Letra);

                        // Example: two rectified tickets with bases 100 and 50 and IVA 21 and 10.5
                        // give BaseRectificada 150 and CuotaRectificada 31.5. Each total is
                        // formatted with _mascaraParaCertificacion, trimmed, and has commas turned
                        // into dots. Each entry's issuer id is the company's CifTC, normalised.
                        foreach (DetalleTicketRectificativoDTO registro in rectificadas)
                        {
                            baseRectificada += registro.Base_iva;
                            cuotaRectificada += registro.Iva;
                            recargoRectificado += registro.Recargo;
                            IDFacturaARCom rectificadaPr = new IDFacturaARCom
                            {
                                IDEmisorFactura = NormalizarCaracteresNif(brinoria.global.EW_GLOBAL._Empresa._CifTC),
                                NumSerieFactura = registro.Letra_rect.Trim() + registro.Ticket_rect.Trim(),
                                FechaExpedicionFactura = registro.Fecha.ToString(MASACARA_FECHA),
                            };
                            facRect.Add(rectificadaPr);
                        }
                        // An empty result leaves an empty array here and all three totals at 0.
                        pr_factura.FacturasRectificadas = facRect.ToArray();

                        if (setImporteRectificacion)
                        {
                            pr_factura.ImporteRectificacion = new DesgloseRectificacionCom
                            {
                                BaseRectificada = baseRectificada.ToString(_mascaraParaCertificacion).Trim().Replace(",", "."),
                                CuotaRectificada = cuotaRectificada.ToString(_mascaraParaCertificacion).Trim().Replace(",", "."),
                                CuotaRecargoRectificado = recargoRectificado.ToString(_mascaraParaCertificacion).Trim().Replace(",", ".")
                            };
                        }
                    }
                    else
                    {
                        // Only type "S" carries amounts here, taken from TBORIBAS, TBORIIVA and
                        // TBORIREC. A database null in any of them makes Convert.ToDecimal throw,
                        // which ends in the outer catch.
                        if (setImporteRectificacion) pr_factura.ImporteRectificacion = new DesgloseRectificacionCom
                        {
                            BaseRectificada = Convert.ToDecimal(row_cert["TBORIBAS"]).ToString(_mascaraParaCertificacion).Trim().Replace(",", "."),
                            CuotaRectificada = Convert.ToDecimal(row_cert["TBORIIVA"]).ToString(_mascaraParaCertificacion).Trim().Replace(",", "."),
                            CuotaRecargoRectificado = Convert.ToDecimal(row_cert["TBORIREC"]).ToString(_mascaraParaCertificacion).Trim().Replace(",", ".")
                        };
                        GenerateTrace("GenerateVerifactuDataTicketsInternal: Datos facturas sustituidas a partir de TBORIFRA", ""); //TRAZA
                        // Without a TBORIFRA value, FacturasRectificadas is left unset on this
                        // path.
                        if (row_cert["TBORIFRA"] != null && row_cert["TBORIFRA"] != DBNull.Value && !string.IsNullOrWhiteSpace(row_cert["TBORIFRA"].ToString()))
                        {
                            // The first two characters are the series and the rest the number,
                            // each trimmed: "T 000125" gives "T" plus "000125", that is "T000125".
                            // A value shorter than two characters throws from Substring and ends
                            // in the outer catch.
                            string numFacRectificada = row_cert["TBORIFRA"]?.ToString().Substring(0, 2).Trim() + row_cert["TBORIFRA"]?.ToString().Substring(2).Trim();
                            IDFacturaARCom[] facRect = new IDFacturaARCom[]
                            {
                                new IDFacturaARCom
                                {
                                    IDEmisorFactura = ObtenerCifEmisor(XML_generator_parameters),
                                    NumSerieFactura = numFacRectificada,
                                    FechaExpedicionFactura = (row_cert["TBORIFEC"] != null && row_cert["TBORIFEC"] != DBNull.Value) ? ((DateTime)row_cert["TBORIFEC"]).ToString(MASACARA_FECHA) : ""
                                }
                            };
                            pr_factura.FacturasRectificadas = facRect;
                        }
                    }


                    // rectificadas is non-null only after the multi-ticket path. Its latest ticket
                    // date wins; otherwise TBORIFOP is used if present.
                    if (rectificadas != null && rectificadas.Count() > 0)
                    {
                        pr_factura.FechaOperacion = rectificadas.Select(fr => fr.Fecha).Max().ToString(MASACARA_FECHA);
                    }
                    else if (row_cert["TBORIFOP"] != null && row_cert["TBORIFOP"] != DBNull.Value)
                    {
                        pr_factura.FechaOperacion = Convert.ToDateTime(row_cert["TBORIFOP"]).ToString(MASACARA_FECHA);
                    }

                    // An operation date on the same day as the ticket is dropped, so
                    // FechaOperacion is emitted only when it differs from the issue date.
                    if (datosTicket._Fecha.ToString(MASACARA_FECHA).Equals(pr_factura.FechaOperacion))
                    {
                        pr_factura.FechaOperacion = null;
                    }
                }
                // The parameters always receive the ticket date, even when the record's own
                // FechaOperacion was cleared or taken from rectified tickets.
                XML_generator_parameters.FechaOperacion = datosTicket._Fecha.ToString(MASACARA_FECHA);
                // Only F1 or R1 can be set at this point, so this starts false. It becomes true
                // wherever the type is switched to F2 or R2 below.
                bool simpOCompletaFactura = pr_factura.TipoFactura != CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.ClaveTipoFacturaEnum.F1 && pr_factura.TipoFactura != CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.ClaveTipoFacturaEnum.R1;
                
                //Base Fiscal TICKETS (Si se puede identificar como cliente, sólo podemos añadirlo como dato si se le ha identificado como cliente esta factura o si la factura es una F1 o R1)
                string clieCif = string.Empty;
                string clieNom = string.Empty;
                string clieidPais = string.Empty;
                ContadoDTO clieTCT = null;
                // escli comes from EsClienteContado for the ticket's client code. clieTCT is the
                // client record stored for this ticket number and letter, or null when none
                // exists.
                bool escli = CertificationAdapter.DataAccess.EsClienteContado(datosTicket._Cabecera._oCliente._Codigo);
                clieTCT = CertificationAdapter.DataAccess.ObtenerRegistroClienteContado(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString(), datosTicket._Numero, datosTicket._Letra);
                // With a stored client record, tax id, name and country each pass through the
                // ObtenerModificacion* helpers, which get the parameters along with the stored
                // value. The tax id is normalised only when non-blank.
                if (clieTCT != null)
                {
                    clieCif = ObtenerModificacionCifCliente(XML_generator_parameters, clieTCT.Cif);
                    clieNom = ObtenerModificacionNombreCliente(XML_generator_parameters, clieTCT.Nombre);
                    clieidPais = ObtenerModificacionPaisCliente(XML_generator_parameters, clieTCT.Pais, false);
                    if (!string.IsNullOrWhiteSpace(clieCif))
                    {
                        clieCif = NormalizarCaracteresNif(clieCif);
                    }
                    // The type change tests the stored Cif, not the possibly replaced clieCif: F1
                    // becomes F2 and R1 becomes R2. Either change makes the recipient block apply.
                    if (!string.IsNullOrWhiteSpace(clieTCT?.Cif))
                    {
                        if (pr_factura.TipoFactura == CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.ClaveTipoFacturaEnum.F1)
                        {
                            pr_factura.TipoFactura = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.ClaveTipoFacturaEnum.F2;
                            simpOCompletaFactura = true;
                        }
                        if (pr_factura.TipoFactura == CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.ClaveTipoFacturaEnum.R1)
                        {
                            pr_factura.TipoFactura = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.ClaveTipoFacturaEnum.R2;
                            simpOCompletaFactura = true;
                        }
                    }
                }

                // Stored descriptive text is cut to 500 characters. Without it, the description is
                // "N/FRA " plus letter, number and the name known so far: letter "T", number "125"
                // and no name give "N/FRA T125 ". Names found in the fallback below do not reach
                // this text.
                string objetoOpe = CertificationAdapter.DataAccess.ObtenerDescfacCAlbvenTickets(datosTicket._Empresa, datosTicket._Numero, datosTicket._Letra);
                if (string.IsNullOrWhiteSpace(objetoOpe))
                {
                    pr_factura.DescripcionOperacion = "N/FRA " + datosTicket._Letra.Trim() + datosTicket._Numero.Trim() + " " + clieNom.Trim();
                }
                else
                {
                    pr_factura.DescripcionOperacion = objetoOpe.Length > 500 ? objetoOpe.Substring(0, 500) : objetoOpe;
                }
                
                // Cleared by default; only the qualified-simplified block below sets it.
                pr_factura.FacturaSimplificadaArt7273Specified = false;
                // The condition reduces to "not escli, or no stored client record". A missing tax
                // id then falls back to the ticket header NIF. The name is RazonComercial when
                // UserRazonComercial is true for the company and that field is non-blank, else
                // _Nombre. The country is looked up only when a tax id was found.
                if (escli == false || (escli == true && clieTCT == null))
                {
                    if (string.IsNullOrWhiteSpace(clieCif))
                    {
                        clieCif = ObtenerModificacionCifCliente(XML_generator_parameters, datosTicket._Cabecera._oCliente._NIF);
                        GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataTicketsInternal: Obteniendo M_nombre2 de MODCONFI", ""); //TRAZA
                        clieNom = DataAccess.UserRazonComercial(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString()) && !string.IsNullOrWhiteSpace(datosTicket._Cabecera._oCliente._RazonComercial) ? datosTicket._Cabecera._oCliente._RazonComercial.Trim() : datosTicket._Cabecera._oCliente._Nombre.Trim();
                        if (!string.IsNullOrWhiteSpace(clieCif))
                        {
                            ObtenerCodigoPais(ObtenerModificacionPaisCliente(XML_generator_parameters, datosTicket._Cabecera._oCliente._Pais, false), out clieidPais);
                        }
                    }
                    // Any tax id found by this point marks the ticket FacturaSimplificadaArt7273 S
                    // and sets type F2, whatever type was set before.
                    if (!string.IsNullOrWhiteSpace(clieCif))
                    {
                        pr_factura.FacturaSimplificadaArt7273 = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.SimplificadaCualificadaEnum.S;
                        pr_factura.FacturaSimplificadaArt7273Specified = true;
                        pr_factura.TipoFactura = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.ClaveTipoFacturaEnum.F2;
                        simpOCompletaFactura = true;
                    }
                }
                // Strictly greater than the fixed threshold sets Macrodato S; a total exactly
                // equal to 100000000 leaves the field unemitted.
                if (GetImporteTotalFacturaTickets(datosTicket) > 100000000)
                {
                    pr_factura.Macrodato = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.MacrodatoEnum.S;
                    pr_factura.MacrodatoSpecified = true;
                }
                else
                {
                    pr_factura.MacrodatoSpecified = false;
                }
                
                GenerateTrace("GenerateVerifactuDataTicketsInternal: Comprobando SIITERCERO para datos TercerosODestinatario", ""); //TRAZA
                // Taken after every type change; nothing further down alters TipoFactura.
                XML_generator_parameters.TipoFactura = ClaveTipoFactura(pr_factura.TipoFactura);

                // Candidate recipient. It is added to the record only when simpOCompletaFactura is
                // true and an id was filled. Otherwise NombreClienteFinal is replaced by the
                // header name further down.
                PersonaFisicaJuridicaCom razonSocial = new PersonaFisicaJuridicaCom();
                razonSocial.NombreRazon = clieNom;
                XML_generator_parameters.NombreClienteFinal = clieNom;
                bool setid_empty = false;
                GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Rellenando ID. Buscamos Id_Fiscal", ""); //TRAZA
                // The identifier type selects the id form: values 0 and 1 fill Item_NIF, and every
                // other value builds an IDOtro with country and type.
                int idfiscaltyp = ObtenerTipoIdentificadorFiscal(XML_generator_parameters, datosTicket._Cabecera._oCliente._Codigo);

                // For an escli client with a blank clieCif but a stored record, Item_NIF is never
                // assigned, so setid_empty becomes true and no recipient is added.
                if (simpOCompletaFactura)
                {
                    if (idfiscaltyp == 1 || idfiscaltyp == 0)
                    {
                        if (escli)
                        {
                            if (!string.IsNullOrWhiteSpace(clieCif))
                            {
                                GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Id_Fiscal Nif o similar", ""); //TRAZA
                                razonSocial.Item_NIF = NormalizarCaracteresNif(clieCif);
                            }
                            else if (clieTCT == null)
                            {
                                GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Id_Fiscal Nif o similar", ""); //TRAZA
                                razonSocial.Item_NIF = String.IsNullOrWhiteSpace(datosTicket._Cabecera._oCliente._NIF) ? "" : NormalizarCaracteresNif(datosTicket._Cabecera._oCliente._NIF);
                            }
                        }
                        else
                        {
                            GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Id_Fiscal Nif o similar", ""); //TRAZA
                            razonSocial.Item_NIF = String.IsNullOrWhiteSpace(datosTicket._Cabecera._oCliente._NIF) ? "" : NormalizarCaracteresNif(datosTicket._Cabecera._oCliente._NIF);
                        }
                        // setid_empty is computed only for the NIF forms. The IDOtro form leaves
                        // it false, so that recipient is always added.
                        setid_empty = string.IsNullOrWhiteSpace(razonSocial.Item_NIF);
                    }
                    else
                    {
                        GenerateTrace("GenerateVerifactuDataInternal: Id_Fiscal Extranjero", ""); //TRAZA
                        try
                        {
                            string idpaisvalue = "ES";
                            // The country starts as "ES". It is converted only for types other
                            // than 7 with a non-blank clieidPais. A failed conversion returns
                            // false, and an empty result retries with the ticket header country.
                            if (idfiscaltyp != 7 && !string.IsNullOrWhiteSpace(clieidPais)) {
                                if (!ObtenerCodigoPais(clieidPais, out idpaisvalue)) return false;
                                if (string.IsNullOrEmpty(idpaisvalue) && !ObtenerCodigoPais(datosTicket._Cabecera._oCliente._Pais, out idpaisvalue)) return false;
                            }
                            string numNifForeign = string.Empty;
                            if (!string.IsNullOrWhiteSpace(clieCif))
                            {
                                numNifForeign = NormalizarCaracteresNif(clieCif);
                            }
                            else
                            {
                                numNifForeign = String.IsNullOrWhiteSpace(datosTicket._Cabecera._oCliente._NIF) ? "" : NormalizarCaracteresNif(datosTicket._Cabecera._oCliente._NIF);
                            }
                            // For type 2 the country code is joined to the number by
                            // IncorporarPaisAlNif before it goes into IDOtro.
                            if (idfiscaltyp == 2)
                            {
                                numNifForeign = IncorporarPaisAlNif(idpaisvalue, numNifForeign);
                            }
                            razonSocial.Item_IDOtro = new IDOtroCom
                            {
                                CodigoPais = ConvertirPais(idpaisvalue),
                                CodigoPaisSpecified = true,
                                IDType = ConvertirTipoIdFiscal(idfiscaltyp),
                                ID = numNifForeign
                            };
                        }
                        catch
                        {
                            // Any exception while building IDOtro, such as from ConvertirPais or
                            // ConvertirTipoIdFiscal, is replaced by this message naming the client
                            // code. The outer catch then turns it into ErrorMessage.
                            throw new NotSupportedException("Es necesario informar código de país para la cuenta de cliente " + datosTicket._Cabecera._oCliente._Codigo + " debido al tipo de identificación fiscal que tiene asignado. Revise el país y tipo de identificación fiscal del cliente.");
                        }
                    }
                }
                else
                {
                    // Without a qualified type the id is still filled, from clieCif or from the
                    // header NIF when there is no stored record. It is not added as recipient, but
                    // it feeds checkNIFForeign for the tax breakdown.
                    string numNif = string.Empty;
                    if (!string.IsNullOrWhiteSpace(clieCif))
                    {
                        numNif = NormalizarCaracteresNif(clieCif);
                    }
                    else if (clieTCT == null)
                    {
                        GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Id_Fiscal Nif o similar", ""); //TRAZA
                        numNif = String.IsNullOrWhiteSpace(datosTicket._Cabecera._oCliente._NIF) ? "" : NormalizarCaracteresNif(datosTicket._Cabecera._oCliente._NIF);
                    }
                    razonSocial.Item_NIF = numNif;
                    setid_empty = string.IsNullOrWhiteSpace(razonSocial.Item_NIF);
                }
                if (simpOCompletaFactura && !setid_empty)
                {
                    if (idfiscaltyp == 1 || idfiscaltyp == 0)
                    {
                        // setid_empty is false here, so the length is above zero and the test
                        // accepts exactly 9 characters: a 7-character NIF ends with a message and
                        // false.
                        int length = razonSocial.Item_NIF.Length;
                        if ((length > 0 && length < 9) || length > 9)
                        {
                            ErrorMessage = "La longitud del NIF/CIF del cliente " + razonSocial.Item_NIF + " no es correcta. Imposible su certificación.";
                            return false;
                        }
                    }
                    // Added only for qualified types with a filled id, which keeps NIF-less
                    // tickets without a recipient block.
                    pr_factura.AddDestinatario(razonSocial);
                }
                else
                {
                    // Without a recipient, the caller gets the plain header name instead of the
                    // modified or commercial name.
                    XML_generator_parameters.NombreClienteFinal = datosTicket._Cabecera._oCliente._Nombre.Trim();
                }

                pr_factura.CuponSpecified = false;

                // checkNIFForeign drives the tax-breakdown branches. It is the normalised
                // Item_NIF; if normalising throws, the IDOtro ID is used instead. An exception
                // there is swallowed and the value stays as already assigned.
                string checkNIFForeign = "";
                try
                {
                    checkNIFForeign = razonSocial.Item_NIF;
                    checkNIFForeign = NormalizarCaracteresNif(checkNIFForeign);
                }
                catch
                {
                    try
                    {
                        checkNIFForeign = razonSocial.Item_IDOtro.ID;
                    }
                    catch { }
                }

                GenerateTrace("GenerateVerifactuDataTicketInternal: Procesando Lineas de IVA Ticket", ""); //TRAZA

                // The IVA column holds JSON; code, base and rate are pulled into three lists with
                // the certification mask. The loop indexes the base and rate lists by the code
                // list's position, so the three must line up element by element.
                List<string> codIVaList = GetAllSimpleValuesFromJSON(row_cert["IVA"].ToString(), "_Codigo", _mascaraParaCertificacion);
                List<string> baseIVaList = GetAllSimpleValuesFromJSON(row_cert["IVA"].ToString(), "_Base", _mascaraParaCertificacion);
                List<string> porceIVaList = GetAllSimpleValuesFromJSON(row_cert["IVA"].ToString(), "_PrcIva", _mascaraParaCertificacion);

                for (int i = 0; i < codIVaList.Count; i++)
                {
                    // The regime key is Item07 when the ticket header's _Recc is set, else Item01,
                    // and it is the same for every IVA line of the ticket.
                    IdOperacionesTrascendenciaTributariaEnum clave = datosTicket._Cabecera._Recc ? IdOperacionesTrascendenciaTributariaEnum.Item07 : IdOperacionesTrascendenciaTributariaEnum.Item01;

                    string codIVa = codIVaList[i];
                    if (Utils.ComprobarExcluidos(codIVa)) //Si no lleva IVA, no hay que mandar este bloque de IVA
                        continue;
                    decimal porceIva = Convert.ToDecimal(porceIVaList[i]);
                    brinoria.articulo.TipoIVA ivArt = new brinoria.articulo.TipoIVA();
                    ivArt._Codigo = codIVa;
                    // The loaded IVA type supplies _Tipo, mapped to Impuesto on every detail, and
                    // _IVA_Exento, passed to the exempt-detail builder.
                    ivArt._Load();

                    //Nuevo Funcionamiento para SII
                    brinoria.contabilidad.eTipoOperacionEmitidasSII tipoOperacionIva = ObtenerTipoOperacionTicket(datosTicket, codIVa);
                    GenerateTrace("GenerateVerifactuDataTicketsInternal: TipoOperacionSII obtenido para IVA " + codIVa + " -> " + tipoOperacionIva.ToString(), ""); //TRAZA

                    //AutoFactura
                    bool esFecAutoFrIngreso = false;

                    // The first branch is taken when checkNIFForeign is null or empty. It is also
                    // taken when the id does not start with "N" and the operation is
                    // ComunitariaSujetaExenta, NacionalNoSujeta or NacionalSujetaExenta. A
                    // NacionalNoSujeta line for an id starting with "N" skips it.
                    if ((String.IsNullOrWhiteSpace(checkNIFForeign) || !checkNIFForeign.StartsWith("N")) && ((tipoOperacionIva == brinoria.contabilidad.eTipoOperacionEmitidasSII.ComunitariaSujetaExenta || tipoOperacionIva == brinoria.contabilidad.eTipoOperacionEmitidasSII.NacionalNoSujeta || tipoOperacionIva == brinoria.contabilidad.eTipoOperacionEmitidasSII.NacionalSujetaExenta) && !esFecAutoFrIngreso) || String.IsNullOrEmpty(checkNIFForeign))
                    {
                        // Here NacionalNoSujeta gives non-subject detail from the row, and
                        // NacionalSujetaExenta gives exempt detail using this line's base. Every
                        // other type, including any type when the id is empty, gives subject,
                        // non-exempt detail for line i.
                        switch (tipoOperacionIva)
                        {
                            case brinoria.contabilidad.eTipoOperacionEmitidasSII.NacionalNoSujeta:
                                {
                                    foreach (DetalleCom detalle in Tickets_GenerarDetalleIvaNoSujeto(row_cert))
                                    {
                                        // Every detail, in every branch, gets the IVA type's
                                        // Impuesto, the regime key and both Specified flags before
                                        // AddDesglose. A change to that mapping has to be repeated
                                        // in each loop.
                                        detalle.Impuesto = MapIVAtoImpuesto((int)ivArt._Tipo);
                                        detalle.ImpuestoSpecified = true;
                                        detalle.ClaveRegimen = clave;
                                        detalle.ClaveRegimenSpecified = true;
                                        pr_factura.AddDesglose(detalle);
                                    }
                                    break;
                                }
                            case brinoria.contabilidad.eTipoOperacionEmitidasSII.NacionalSujetaExenta:
                                {
                                    foreach (DetalleCom detalle in Tickets_GenerarDetalleParaIvaSujetoExento(row_cert, baseIVaList, i, ivArt._IVA_Exento))
                                    {
                                        detalle.Impuesto = MapIVAtoImpuesto((int)ivArt._Tipo);
                                        detalle.ImpuestoSpecified = true;
                                        detalle.ClaveRegimen = clave;
                                        detalle.ClaveRegimenSpecified = true;
                                        pr_factura.AddDesglose(detalle);
                                    }
                                    break;
                                }
                            default:
                                {
                                    foreach (DetalleCom detalle in Tickets_GenerarDetalleIvaSujetoNoExento(datosTicket, row_cert, i))
                                    {
                                        detalle.Impuesto = MapIVAtoImpuesto((int)ivArt._Tipo);
                                        detalle.ImpuestoSpecified = true;
                                        detalle.ClaveRegimen = clave;
                                        detalle.ClaveRegimenSpecified = true;
                                        pr_factura.AddDesglose(detalle);
                                    }
                                    break;
                                }
                        }
                    }
                    else if (tipoOperacionIva == brinoria.contabilidad.eTipoOperacionEmitidasSII.ComunitariaNoSujeta || ObtenerSiiIva303Ticket(datosTicket, "DEV_IS"))
                    {
                        // This branch covers ComunitariaNoSujeta lines and tickets for which
                        // ObtenerSiiIva303Ticket reports DEV_IS. Ids flagged by
                        // NifClienteEsEspecialOperaciones get exempt detail for
                        // NacionalSujetaExenta and subject detail otherwise. All other ids get
                        // non-subject detail.
                        if (tipoOperacionIva != brinoria.contabilidad.eTipoOperacionEmitidasSII.NacionalNoSujeta && NifClienteEsEspecialOperaciones(checkNIFForeign)) //Si el NIF es OP
                        {
                            if (tipoOperacionIva == brinoria.contabilidad.eTipoOperacionEmitidasSII.NacionalSujetaExenta)
                            {
                                foreach (DetalleCom detalle in Tickets_GenerarDetalleParaIvaSujetoExento(row_cert, baseIVaList, i, ivArt._IVA_Exento))
                                {
                                    detalle.Impuesto = MapIVAtoImpuesto((int)ivArt._Tipo);
                                    detalle.ImpuestoSpecified = true;
                                    detalle.ClaveRegimen = clave;
                                    detalle.ClaveRegimenSpecified = true;
                                    pr_factura.AddDesglose(detalle);
                                }
                            }
                            else
                            {
                                foreach (DetalleCom detalle in Tickets_GenerarDetalleIvaSujetoNoExento(datosTicket, row_cert, i))
                                {
                                    detalle.Impuesto = MapIVAtoImpuesto((int)ivArt._Tipo);
                                    detalle.ImpuestoSpecified = true;
                                    detalle.ClaveRegimen = clave;
                                    detalle.ClaveRegimenSpecified = true;
                                    pr_factura.AddDesglose(detalle);
                                }
                            }
                        }
                        else
                        {
                            foreach (DetalleCom detalle in Tickets_GenerarDetalleIvaNoSujeto(row_cert))
                            {
                                detalle.Impuesto = MapIVAtoImpuesto((int)ivArt._Tipo);
                                detalle.ImpuestoSpecified = true;
                                detalle.ClaveRegimen = clave;
                                detalle.ClaveRegimenSpecified = true;
                                pr_factura.AddDesglose(detalle);
                            }
                        }
                    }
                    else
                    {
                        // Remaining lines: the four subject types choose between exempt and
                        // subject detail, and any other type gets non-subject detail.
                        switch (tipoOperacionIva)
                        {
                            case brinoria.contabilidad.eTipoOperacionEmitidasSII.ComunitariaSujetaExenta:
                            case brinoria.contabilidad.eTipoOperacionEmitidasSII.NacionalSujetaExenta:
                            case brinoria.contabilidad.eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta:
                            case brinoria.contabilidad.eTipoOperacionEmitidasSII.NacionalSujetaNoExenta:
                                {
                                    // Traced case by case: a non-special id with
                                    // NacionalSujetaNoExenta gives subject detail, and a
                                    // non-special id with any of the three exempt types gives
                                    // exempt detail. A special id with ComunitariaSujetaExenta
                                    // gives subject detail, and a special id with the other three
                                    // types gives exempt detail.
                                    if (NifClienteEsEspecialOperaciones(checkNIFForeign) && !(tipoOperacionIva.Equals(brinoria.contabilidad.eTipoOperacionEmitidasSII.ComunitariaSujetaExenta)) || (!tipoOperacionIva.Equals(brinoria.contabilidad.eTipoOperacionEmitidasSII.NacionalSujetaNoExenta) && !NifClienteEsEspecialOperaciones(checkNIFForeign)))
                                    {
                                        foreach (DetalleCom detalle in Tickets_GenerarDetalleParaIvaSujetoExento(row_cert, baseIVaList, i, ivArt._IVA_Exento))
                                        {
                                            detalle.Impuesto = MapIVAtoImpuesto((int)ivArt._Tipo);
                                            detalle.ImpuestoSpecified = true;
                                            detalle.ClaveRegimen = clave;
                                            detalle.ClaveRegimenSpecified = true;
                                            pr_factura.AddDesglose(detalle);
                                        }
                                    }
                                    else
                                    {
                                        foreach (DetalleCom detalle in Tickets_GenerarDetalleIvaSujetoNoExento(datosTicket, row_cert, i))
                                        {
                                            detalle.Impuesto = MapIVAtoImpuesto((int)ivArt._Tipo);
                                            detalle.ImpuestoSpecified = true;
                                            detalle.ClaveRegimen = clave;
                                            detalle.ClaveRegimenSpecified = true;
                                            pr_factura.AddDesglose(detalle);
                                        }
                                    }
                                    break;
                                }
                            default:
                                {
                                    foreach (DetalleCom detalle in Tickets_GenerarDetalleIvaNoSujeto(row_cert))
                                    {
                                        detalle.Impuesto = MapIVAtoImpuesto((int)ivArt._Tipo);
                                        detalle.ImpuestoSpecified = true;
                                        detalle.ClaveRegimen = clave;
                                        detalle.ClaveRegimenSpecified = true;
                                        pr_factura.AddDesglose(detalle);
                                    }
                                    break;
                                }
                        }
                    }
                }

                // The same total that decided Macrodato is formatted with the mask and a dot
                // decimal separator for the record, and kept as a decimal in the parameters.
                decimal totalFactura = GetImporteTotalFacturaTickets(datosTicket);
                pr_factura.ImporteTotal = totalFactura.ToString(_mascaraParaCertificacion).Replace(",", ".");
                XML_generator_parameters.ImporteTotal = totalFactura;

                decimal totalFacturaIVA = GetCuotaTotalFacturaTickets(datosTicket);
                pr_factura.CuotaTotal = totalFacturaIVA.ToString(_mascaraParaCertificacion).Replace(",", ".");
                XML_generator_parameters.CuotaTotal = totalFacturaIVA;

                // Huella
                if (!String.IsNullOrWhiteSpace(XML_generator_parameters.NumDocumentoAnterior))
                {
                    // Chaining to the previous document: its status record supplies the issuer tax
                    // id and hash, while series, number and date come from the parameters. Without
                    // a date, FechaExpedicionFactura is an empty string.
                    EstvericerDTO estverc = ObtenerRegistroEstvericert(XML_generator_parameters.SerieDocumentoAnterior, XML_generator_parameters.NumDocumentoAnterior);
                    EncadenamientoFacturaAnteriorCom encadPrFac = new EncadenamientoFacturaAnteriorCom
                    {
                        IDEmisorFactura = estverc != null ? NormalizarCaracteresNif(estverc.Cif_emp.Trim()) : "",
                        NumSerieFactura = XML_generator_parameters.SerieDocumentoAnterior.Trim() + XML_generator_parameters.NumDocumentoAnterior.Trim(),
                        FechaExpedicionFactura = XML_generator_parameters.FechaDocumentoAnterior.HasValue ? XML_generator_parameters.FechaDocumentoAnterior.Value.ToString(MASACARA_FECHA) : "",
                        Huella = estverc?.Huella.Trim()
                    };

                    // A missing status record or blank issuer id stops the method, so a chained
                    // record is never generated without the previous issuer.
                    if (String.IsNullOrWhiteSpace(encadPrFac.IDEmisorFactura))
                    {
                        ErrorMessage = "Se ha producido una incidencia en la generación de la huella del registro de certificación. Intente certificarlo nuevamente";
                        return false;
                    }

                    pr_factura.Encadenamiento = new RegistroFacturacionAltaTypeEncadenamientoCom
                    {
                        Item_RegistroAnterior = encadPrFac
                    };
                }
                else
                {
                    // With no previous document number, the record is marked as the first of its
                    // chain.
                    pr_factura.Encadenamiento = new RegistroFacturacionAltaTypeEncadenamientoCom
                    {
                        Item_PrimerRegistroCadena = PrimerRegistroCadenaEnum.S
                    };
                }

                // The chaining block just chosen is handed back to the caller through the
                // parameters.
                XML_generator_parameters.Encadena = (RegistroFacturacionAltaTypeEncadenamientoCom)pr_factura.Encadenamiento;

                pr_factura.SistemaInformatico = Generar_SistemaInformaticoCom("", XML_generator_parameters.Terminal);

                // HoraCertificacion is a string parsed with Convert.ToDateTime under the current
                // culture and marked Local. An unparsable value throws into the outer catch.
                pr_factura.FechaHoraHusoGenRegistro = DateTime.SpecifyKind(Convert.ToDateTime(XML_generator_parameters.HoraCertificacion.Trim()), DateTimeKind.Local);
                    pr_factura.TipoHuella = TipoHuellaEnum.Item01;

                GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Creando la instancia del process del componente", ""); //TRAZA

                //Creamos intancia de Process de Generación de XML
                CreateVerifactuProcess(outputFilename, GetTerritorioEnvio(true, ""), false, false, ref _process, datosTicket._Fecha, -1);

                //Seteamos parámetros para añadir a la instancia del componente de generación de XML
                _process.ShowProgressbar = true;
                // _process is filled through ref by CreateVerifactuProcess. If it is still null,
                // nothing is generated and the method falls through to return false with
                // ErrorMessage unchanged.
                if (_process != null)
                {
                    _process.FacturasEmitidasCom = pr_factura;

                    GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Generando el XML desde el componente", ""); //TRAZA
                    // Only a successful GenerateCom clears ErrorMessage and copies the signature,
                    // code and QR strings into the shared properties that callers read after a
                    // true result.
                    if (_process.GenerateCom())
                    {
                        ErrorMessage = "";
                        GeneratedSignature = _process.SignatureString;
                        GeneratedCode = _process.GetStringVerifactu;
                        GeneratedQR = _process.GetStringQR;

                        GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Todo correcto, devolviendo datos.", ""); //TRAZA

                        // The list is reached through the base class name, so every adapter
                        // instance sees the series numbers generated during the session.
                        CertificationAdapter.FacturasCreadasEstaSesionSinEnviar.Add(IDFactura_serie);

                        GenerateInfoFileLog();
                        return true;
                    }
                    else
                    {

                        // The component's own error detail goes both to the trace and to
                        // ErrorMessage; the method then ends with false.
                        GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Componente devuelve error: " + _process.InfoError.Detalle, ""); //TRAZA
                        ErrorMessage = "Proceso de generación terminado con incidencias. Consulta el fichero de Log para ver los detalles." + Environment.NewLine + Environment.NewLine + "Error: " + _process.InfoError.Detalle;
                        GenerateInfoFileLog();
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception from the steps above ends here, including the explicit throws
                // for the missing FCTICKETS row and the country code. It is traced, recorded with
                // Registrar_Error and exposed through ErrorMessage.
                GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Excepción durante la generación." + ex.Message, ""); //TRAZA
                DataAccess.Registrar_Error(ex);
                ErrorMessage = "Error durante el proceso de generación. Mensaje: " + ex.Message;
            }
            finally
            {
                if (fichero != null)
                {
                    fichero.Dispose();
                    fichero = null;
                }
            }

            // Reached after the catch, after a failed GenerateCom, or when _process is null.
            return false;
        }

        /// <summary>
        /// Duplica las comillas simples de un valor que se incorpora a un filtro SQL
        /// </summary>
        private static string EscaparValorSql(string valor)
        {
            // Each single quote is doubled before the value is put inside quotes in a filter:
            // "A'B" becomes "A''B". A null value stays null, and string concatenation then writes
            // it as an empty value between the quotes.
            return valor?.Replace("'", "''");
        }
        #endregion

        #endregion

    }
}
