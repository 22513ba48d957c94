/*
 * Builds one Verifactu invoice registration record (RegistroFacturacionAltaCom) from an invoice's
 * accounting data, then hands it to the process component, which writes the XML and returns the
 * signature, code and QR. Control runs in fixed stages. It first resolves the invoice number, row
 * data and party data, then the issuer and invoice type, then references to rectified or
 * substituted invoices, dates and description. After that come the recipient identity, one tax
 * breakdown entry per VAT line, the totals, the chaining to the previous record, and system and
 * agreement data. XML_generator_parameters is passed by ref and also receives derived values
 * (number, dates, type, customer name, totals, chaining) for later use. The record is disposed in
 * the finally block on every path.
 */
#region Using Directives
using Newtonsoft.Json;
using gardenix.factucert.DataAccess.Dto;
using brinoria.contabilidad;
using brinoria.@global;
using Sage.Reporting.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System.Diagnostics.CodeAnalysis;
#endregion

namespace gardenix.factucert.Negocio.Clases
{
    public partial class CertificationAdapterVerifactu : CertificationAdapter, Interficies.ICertificationManager, IDisposable
    {
        #region Methods VERIFACTU

        #region Methods VERIFACTU - GenerateVerifactuData
        /// <summary>
        /// Returns true only when the process component generates the XML for the assembled record;
        /// then GeneratedSignature, GeneratedCode and GeneratedQR hold its output. Checks that fail
        /// inside the method return false, mostly with ErrorMessage set. Any exception is traced,
        /// passed to DataAccess.Registrar_Error and turned into ErrorMessage, so callers must read
        /// ErrorMessage rather than catch. outputFilename is only handed to CreateVerifactuProcess.
        /// listaDatosAlbaranes supplies the description and, for cash customers, the series letter.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool GenerateVerifactuDataInternal(string outputFilename, List<DatosDeDocumento> listaDatosAlbaranes, AsientosFacturasGenerador datosFactura, ref Certification_XML_Parameters XML_generator_parameters)
        {
            // Declared outside the try so that the finally block can dispose it whatever happens.
            // It stays null if the method returns before the record is created, for example when
            // the draft number is missing.
            RegistroFacturacionAltaCom facturaPrincipalCom = null;

            // Cleared first so that a failed run does not leave the previous invoice's signature
            // visible to callers. GeneratedCode and GeneratedQR are only assigned on success.
            GeneratedSignature = "";

            GenerateTrace("Entrando en GenerateVerifactuDataInternal", "");

            try
            {
                #region recuperar datos
                NumeroFacturaCertificacion numeroFactura;
                DatosFacturaRowDTO datosFacturaRow;
                // Default document key for the header lookups. The self-invoice branch replaces it
                // with the certified number, because a self-invoice is read by that number rather
                // than by a draft number.
                string numDocBorrador = ObtenerNumBorradorOrNumCertificada(XML_generator_parameters);

                // Self-invoices build the number from the certified document number alone, with
                // operation 0 and empty strings for the two other parts. Ordinary invoices take
                // those parts from the invoice row.
                if (XML_generator_parameters.TratamientoAutofactura)
                {
                    numeroFactura = new NumeroFacturaCertificacion(XML_generator_parameters.NumDocumentoCertificado, 0, "", "");

                    numDocBorrador = XML_generator_parameters.NumDocumentoCertificado;

                    datosFacturaRow = new DatosFacturaRowDTO(DataAccess, XML_generator_parameters, numDocBorrador);
                }
                else
                {
                    GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Obteniendo datos de C_FACTUVEN", "");

                    // An ordinary invoice must carry a draft number. Without one, no row data can
                    // be read, so the method stops here with a message before anything is built.
                    if (string.IsNullOrWhiteSpace(XML_generator_parameters.NumDocumentoBorrador))
                    {
                        ErrorMessage = "El documento seleccionado no está correctamente marcado como Borrador y no se han podido obtener los datos necesarios para su certificación.";

                        return false;
                    }

                    datosFacturaRow = new DatosFacturaRowDTO(DataAccess, XML_generator_parameters, numDocBorrador);

                    // The invoice number comes from datosFactura._Factura trimmed, combined with
                    // the row's operation, Siinumder and Siiframod. GetFactura() gives the number
                    // sent in IDFactura, and GetSerie() is used later for the cash customer
                    // lookup.
                    numeroFactura = new NumeroFacturaCertificacion(datosFactura._Factura.Trim(), datosFacturaRow.Operacion, datosFacturaRow.Siinumder.Trim(), datosFacturaRow.Siiframod.Trim());
                }

                // Party data loaded through DataAccess. Self-invoices read its supplier fields
                // (NIFProveedor, NombreProveedor). Everything else in the method reads its
                // customer fields: NIF, Nombre, Pais, TipoNacionalidad, Codigo and
                // EsClienteContado.
                DatosDeFactura clienteProveedor = new DatosDeFactura(datosFactura, DataAccess);
                #endregion recuperar datos

                #region Inicializar factura
                // In a self-invoice the issuer is the supplier. Its NIF goes through
                // NormalizarCaracteresNif, and the type is fixed at F1 with no simplified check.
                // The rectification block below is also skipped for self-invoices, so F1 remains
                // unless the recipient section later finds an empty NIF.
                if (XML_generator_parameters.TratamientoAutofactura)
                {
                    GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Tratamiento de autofactura", "");

                    facturaPrincipalCom = new RegistroFacturacionAltaCom
                    {
                        IDVersion = VersionEnum.Item10,

                        IDFactura = new IDFacturaExpedidaCom
                        {
                            IDEmisorFactura = NormalizarCaracteresNif(clienteProveedor.NIFProveedor),
                            NumSerieFactura = numeroFactura.GetFactura(),
                            FechaExpedicionFactura = datosFactura._Fecha_Factura.ToString(MASACARA_FECHA)
                        },
                        NombreRazonEmisor = clienteProveedor.NombreProveedor,
                        Subsanacion = SubsanacionEnum.N,
                        RechazoPrevio = RechazoPrevioEnum.N,
                        TipoFactura = ClaveTipoFacturaEnum.F1
                    };
                }
                //CASO FACTURA                    
                else
                {
                    GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Tratamiento de factura", "");

                    string nombreRazonEmisor = ObtenerNombreRazonEmisor(XML_generator_parameters);

                    // For ordinary invoices the issuer NIF and name come from the parameters, not
                    // from the party data. TipoFactura is decided just below, after the object
                    // exists.
                    facturaPrincipalCom = new RegistroFacturacionAltaCom
                    {
                        IDVersion = VersionEnum.Item10,

                        IDFactura = new IDFacturaExpedidaCom
                        {
                            IDEmisorFactura = ObtenerCifEmisor(XML_generator_parameters),
                            NumSerieFactura = numeroFactura.GetFactura(),
                            FechaExpedicionFactura = datosFactura._Fecha_Factura.ToString(MASACARA_FECHA)
                        },
                        NombreRazonEmisor = nombreRazonEmisor,
                        Subsanacion = SubsanacionEnum.N,
                        RechazoPrevio = RechazoPrevioEnum.N,
                    };

                    // The type starts as F2 when Utils.TieneConsideracionDeSimplificada says so
                    // and F1 otherwise. Operation 28 then overrides both to F3. Later stages can
                    // still change it: the rectification block, the art. 7.2/7.3 promotion from F2
                    // to F1, and the fallback to F2 when there is no customer NIF.
                    bool claveSimplificada = Utils.TieneConsideracionDeSimplificada(datosFactura, datosFacturaRow);
                    facturaPrincipalCom.TipoFactura = !claveSimplificada ? ClaveTipoFacturaEnum.F1 : ClaveTipoFacturaEnum.F2;

                    if (datosFacturaRow.Operacion == 28)
                    {
                        facturaPrincipalCom.TipoFactura = ClaveTipoFacturaEnum.F3;
                    }
                }

                // Copied back right after initialisation. The date is the string already formatted
                // with MASACARA_FECHA, not a DateTime.
                XML_generator_parameters.NumSerieFactura = facturaPrincipalCom.IDFactura.NumSerieFactura;
                XML_generator_parameters.FechaExpedFactura = facturaPrincipalCom.IDFactura.FechaExpedicionFactura;
                #endregion Inicializar factura

                #region rectificativas - multiples
                // Stays null unless Siiorican is "2". The operation-date stage tests it for null
                // before counting it, so the two stages must stay in this order.
                IEnumerable<DetalleFacturaRectificativaDTO> registrosRectificadasMultiples = null;

                // Defaults for the header lookup: table FCFACTUVEN, matched on column BORRADOR
                // against the draft number, within the company from the global variable
                // wc_empresa.
                string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                string numeroBorrador = XML_generator_parameters.NumDocumentoBorrador;
                string tipoComparacion = "BORRADOR";
                string v_tabla = "FCFACTUVEN";

                // Self-invoices live in AUTOFACTUR under their certified number (column FACTURA).
                // Modifications of an already certified invoice (DatosModificables set) keep
                // FCFACTUVEN but match column NUMERO against the certified number. tipoComparacion
                // is reused later as the column name for the cash customer lookup.
                if (XML_generator_parameters.TratamientoAutofactura)
                {
                    v_tabla = "AUTOFACTUR";

                    numeroBorrador = XML_generator_parameters.NumDocumentoCertificado;
                    tipoComparacion = "FACTURA";
                }
                else if (XML_generator_parameters.DatosModificables != null)
                {
                    numeroBorrador = XML_generator_parameters.NumDocumentoCertificado;
                    tipoComparacion = "NUMERO";
                }

                string ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();

                // Built by string concatenation, with each single quote doubled so that a value
                // containing an apostrophe stays inside its quotes. For example, company O'B
                // becomes 'O''B'. A null document number is matched as an empty string.
                string condicion = "EMPRESA = '" + empresa.Replace("'", "''") + "' AND " + tipoComparacion + " = '" + (numeroBorrador ?? "").Replace("'", "''") + "' AND EJERCICIO = '" + ejercicio.Replace("'", "''") + "'";
                // Null when no row matches. The rejection-status, cash-customer and RefExterna
                // steps check for null, but the agreement fields near the end read it directly.
                DataRow registroCabecera = GetRowCompletoTabla("FACTUCERT", v_tabla, condicion);

                // The rectification, substitution and rejection logic that follows applies only to
                // ordinary invoices. Self-invoices keep the Subsanacion and RechazoPrevio values
                // set when the record was created.
                if (!XML_generator_parameters.TratamientoAutofactura)
                {
                    GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Viendo si es rectificativa a partir de SIIORIMOT", "");

                    #region TBRECTIFI
                    // Only "S" and "I" in Siioritip give a TipoRectificativa. Any other value
                    // leaves TipoRectificativaSpecified false, so the field is not serialised
                    // unless a later branch sets it.
                    string v_SIIORITIP = datosFacturaRow.Siioritip.Trim();

                    if (v_SIIORITIP.Equals("S") || v_SIIORITIP.Equals("I"))
                    {
                        if (v_SIIORITIP.Equals("I"))
                            facturaPrincipalCom.TipoRectificativa = ClaveTipoRectificativaEnum.I;
                        else
                            facturaPrincipalCom.TipoRectificativa = ClaveTipoRectificativaEnum.S;

                        facturaPrincipalCom.TipoRectificativaSpecified = true;
                    }
                    #endregion TBRECTIFI

                    #region SIIORIMOT / factura rectificada
                    // A non-blank Siiorimot marks a rectifying invoice. ConvertirTipoFacturaEnum
                    // derives the type from the trimmed motive and the operation, replacing the
                    // F1, F2 or F3 chosen above.
                    if (!string.IsNullOrWhiteSpace(datosFacturaRow.Siiorimot))
                    {
                        GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Es rectificativa, rellenamos datos", "");

                        string tipoRectificativa = datosFacturaRow.Siiorimot.Trim();

                        facturaPrincipalCom.TipoFactura = ConvertirTipoFacturaEnum(tipoRectificativa, datosFacturaRow.Operacion);

                        //DATOS FACTURA
                        if (datosFacturaRow.Siiorican != "2" && (v_SIIORITIP.Equals("S") || v_SIIORITIP.Equals("I")))
                        {
                            string facturaOriginal = ObtenerFacturaOriginal(datosFacturaRow);

                            IDFacturaARCom facturaRectificada = new IDFacturaARCom
                            {
                                IDEmisorFactura = ObtenerCifEmisor(XML_generator_parameters),
                                NumSerieFactura = facturaOriginal,
                                FechaExpedicionFactura = datosFacturaRow.Siiorifec.Value.ToString(MASACARA_FECHA),
                            };


                            // With operation 28 the reference is built but not attached. The op-28
                            // path below attaches devengo data as FacturasSustituidas instead.
                            if (datosFacturaRow.Operacion != 28)
                            {
                                facturaPrincipalCom.FacturasRectificadas = new IDFacturaARCom[] { facturaRectificada };
                            }

                            // Only a substitution ("S") carries rectified amounts. Each amount is
                            // formatted with _mascaraParaCertificacion, trimmed, and has its
                            // decimal comma turned into a dot, so "12,50" is sent as "12.50".
                            if (v_SIIORITIP.Equals("S"))
                            {
                                facturaPrincipalCom.ImporteRectificacion = new DesgloseRectificacionCom()
                                {
                                    BaseRectificada = datosFacturaRow.Siioribas.ToString(_mascaraParaCertificacion).Trim().Replace(",", "."),
                                    CuotaRectificada = datosFacturaRow.Siioriiva.ToString(_mascaraParaCertificacion).Trim().Replace(",", "."),
                                    CuotaRecargoRectificado = datosFacturaRow.Siiorirec.ToString(_mascaraParaCertificacion).Trim().Replace(",", ".")
                                };
                            }
                        }
                    }
                    #region modificación factura INICIAL
                    //---------------------------------------
                    // MODIFICACIÓN FACTURA INICIAL
                    //---------------------------------------
                    else if (datosFacturaRow.Operacion == 11)
                    {
                        GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Es Modificación factura inicial / Certificaciones obra AAPP, rellenamos datos", "");

                        facturaPrincipalCom.TipoFactura = ClaveTipoFacturaEnum.R4;
                        facturaPrincipalCom.TipoRectificativa = ClaveTipoRectificativaEnum.I;
                        facturaPrincipalCom.TipoRectificativaSpecified = true;

                        string facturaOriginal = ObtenerFacturaOriginal(datosFacturaRow);
                        string fechaOriginal = "";

                        bool esRectificativa = false;

                        // When an original number exists, the invoice is an "I" rectification
                        // dated with Siiorifec. Otherwise it is treated as an "S" substitution
                        // that takes its number and date from the devengo fields. esRectificativa
                        // then forces the amounts block further down.
                        if (!string.IsNullOrWhiteSpace(facturaOriginal))
                        {
                            facturaPrincipalCom.TipoRectificativa = ClaveTipoRectificativaEnum.I;
                            facturaPrincipalCom.TipoRectificativaSpecified = true;

                            fechaOriginal = datosFacturaRow.Siiorifec.Value.ToString(MASACARA_FECHA);
                        }
                        else
                        {
                            facturaPrincipalCom.TipoRectificativa = ClaveTipoRectificativaEnum.S;
                            facturaPrincipalCom.TipoRectificativaSpecified = true;

                            // This keeps the first two characters and the rest, each trimmed, so
                            // padding between a two-character prefix and the number disappears
                            // ("AB   123" becomes "AB123"). Values of two characters or fewer keep
                            // whatever ObtenerFacturaOriginal returned.
                            if (!string.IsNullOrWhiteSpace(datosFacturaRow.Siidevfra) && datosFacturaRow.Siidevfra.Length > 2)
                                facturaOriginal = datosFacturaRow.Siidevfra.Substring(0, 2).Trim() + datosFacturaRow.Siidevfra.ToString().Substring(2).Trim();

                            // A missing devengo date is sent as an empty string rather than
                            // throwing.
                            fechaOriginal = datosFacturaRow.Siidevfec?.ToString(MASACARA_FECHA) ?? "";
                            esRectificativa = true;
                        }

                        IDFacturaARCom facturaRectificada = new IDFacturaARCom
                        {
                            IDEmisorFactura = ObtenerCifEmisor(XML_generator_parameters),
                            NumSerieFactura = facturaOriginal,
                            FechaExpedicionFactura = fechaOriginal
                        };

                        // Unlike the Siiorimot path, this path attaches the reference without
                        // checking operation 28, since operation is already 11 here.
                        facturaPrincipalCom.FacturasRectificadas = new IDFacturaARCom[] { facturaRectificada };

                        // The amounts come from the Siidev* columns, not the Siiori* columns used
                        // above. They are included for an "S" in Siioritip or when the original
                        // was missing.
                        if (v_SIIORITIP.Equals("S") || esRectificativa)
                        {
                            facturaPrincipalCom.ImporteRectificacion = new DesgloseRectificacionCom()
                            {
                                BaseRectificada = datosFacturaRow.Siidevbas.ToString(_mascaraParaCertificacion).Trim().Replace(",", "."),
                                CuotaRectificada = datosFacturaRow.Siidevcuo.ToString(_mascaraParaCertificacion).Trim().Replace(",", "."),
                                CuotaRecargoRectificado = datosFacturaRow.Siidevrec.ToString(_mascaraParaCertificacion).Trim().Replace(",", ".")
                            };
                        }
                    }
                    #endregion modificación factura INICIAL
                    #endregion SIIORIMOT / factura rectificada

                    //---------------------------
                    //MULTIPLES
                    //---------------------------
                    if (datosFacturaRow.Siiorican == "2")
                    {
                        GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Datos facturas sustituidas a partir de D_FACTURECT", "");

                        List<IDFacturaARCom> facturasSustituidas = new List<IDFacturaARCom>();
                        decimal totalBase = 0;
                        decimal totalIva = 0;
                        decimal totalRec = 0;

                        // The query runs once here. The result is reused later for the operation
                        // date, where Count() and the Where/Select calls iterate it again.
                        registrosRectificadasMultiples = ObtenerDatosRectificadasMultiplesFacturas(ObtenerNumBorradorOrNumCertificada(XML_generator_parameters));

                        foreach (DetalleFacturaRectificativaDTO factRect in registrosRectificadasMultiples)
                        {
                            totalBase += factRect.Base_iva;
                            totalIva += factRect.Iva;
                            totalRec += factRect.Recargo;

                            string facturaOriginal = "";

                            // This applies the same two-character prefix normalisation as above. A
                            // null Factu_rect yields a null number through the ?. operator, and
                            // short values are only trimmed.
                            if (factRect.Factu_rect != null && factRect.Factu_rect.Length > 2)
                                facturaOriginal = factRect.Factu_rect?.ToString().Substring(0, 2).Trim() + factRect.Factu_rect?.ToString().Substring(2).Trim();
                            else
                                facturaOriginal = factRect.Factu_rect?.ToString().Trim();

                            IDFacturaARCom facturaX = new IDFacturaARCom
                            {
                                IDEmisorFactura = ObtenerCifEmisor(XML_generator_parameters),
                                NumSerieFactura = facturaOriginal,
                                FechaExpedicionFactura = factRect.Fecha.ToString(MASACARA_FECHA)
                            };
                            facturasSustituidas.Add(facturaX);
                        }

                        // Operation 28 gets no FacturasRectificadas list, in line with the
                        // single-invoice case. The totals still feed ImporteRectificacion when
                        // Siioritip is "S".
                        if (datosFacturaRow.Operacion != 28)
                        {
                            facturaPrincipalCom.FacturasRectificadas = facturasSustituidas.ToArray();
                        }

                        if (v_SIIORITIP.Equals("S"))
                        {
                            facturaPrincipalCom.ImporteRectificacion = new DesgloseRectificacionCom()
                            {
                                BaseRectificada = totalBase.ToString(_mascaraParaCertificacion).Trim().Replace(",", "."),
                                CuotaRectificada = totalIva.ToString(_mascaraParaCertificacion).Trim().Replace(",", "."),
                                CuotaRecargoRectificado = totalRec.ToString(_mascaraParaCertificacion).Trim().Replace(",", ".")
                            };
                        }
                    }
                    //------------------------
                    //BASICA
                    //------------------------
                    else if (datosFacturaRow.Operacion != 28 && datosFacturaRow.Operacion != 11)
                    {
                        GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Datos facturas sustituidas a partir de SIIORIFRA", "");

                        if (!string.IsNullOrWhiteSpace(datosFacturaRow.Siiorifra))
                        {
                            string facturaOriginal = ObtenerFacturaOriginal(datosFacturaRow);

                            facturaPrincipalCom.FacturasRectificadas = new[] {
                                new IDFacturaARCom
                                {
                                    IDEmisorFactura = ObtenerCifEmisor(XML_generator_parameters),
                                    NumSerieFactura = facturaOriginal,
                                    FechaExpedicionFactura = datosFacturaRow.Siiorifec?.ToString(MASACARA_FECHA) ?? ""
                                }
                            };
                        }
                    }
                    else
                    {
                        #region caso sust.simpl x complet
                        if (facturaPrincipalCom.TipoFactura == ClaveTipoFacturaEnum.R1 ||
                            facturaPrincipalCom.TipoFactura == ClaveTipoFacturaEnum.R2 ||
                            facturaPrincipalCom.TipoFactura == ClaveTipoFacturaEnum.R3 ||
                            facturaPrincipalCom.TipoFactura == ClaveTipoFacturaEnum.R4 ||
                            facturaPrincipalCom.TipoFactura == ClaveTipoFacturaEnum.R5)
                        {
                            if (datosFacturaRow.Operacion == 28)
                            {
                                facturaPrincipalCom.TipoRectificativa = ClaveTipoRectificativaEnum.S;
                                facturaPrincipalCom.TipoRectificativaSpecified = true;
                            }
                        }
                        else
                            facturaPrincipalCom.TipoRectificativaSpecified = false;

                        //DATOS DEVENGO
                        if (!string.IsNullOrWhiteSpace(datosFacturaRow.Siidevfra))
                        {
                            GenerateTrace("GenerateVerifactuDataInternal: Datos facturas sustituidas a partir de SIIDEVFRA", "");

                            string facturaDevengo = datosFacturaRow.Siidevfra.Substring(0, 2).Trim() + datosFacturaRow.Siidevfra.ToString().Substring(2).Trim();

                            if (datosFacturaRow.Operacion == 28)
                            {
                                facturaPrincipalCom.FacturasSustituidas = new IDFacturaARCom[] {
                                    new IDFacturaARCom
                                    {
                                        IDEmisorFactura = ObtenerCifEmisor(XML_generator_parameters),
                                        NumSerieFactura = facturaDevengo,
                                        FechaExpedicionFactura = datosFacturaRow.Siidevfec?.ToString(MASACARA_FECHA) ?? ""
                                    }
                                };
                            }
                            else if (datosFacturaRow.Operacion != 28)
                            {
                                facturaPrincipalCom.FacturasRectificadas = new IDFacturaARCom[] {
                                    new IDFacturaARCom
                                    {
                                        IDEmisorFactura = ObtenerCifEmisor(XML_generator_parameters),
                                        NumSerieFactura = facturaDevengo,
                                        FechaExpedicionFactura = datosFacturaRow.Siidevfec?.ToString(MASACARA_FECHA) ?? ""
                                    }
                                };
                            }
                        }
                        #endregion caso sust.simpl x complet
                    }

                    // The default is N and not specified. When the header row exists,
                    // DeterminarRechazoPrevio maps its "estado" column to a value and reports
                    // whether it should be specified.
                    bool rechazoPrevioSpecified = false;
                    RechazoPrevioEnum rechazoPrevio = RechazoPrevioEnum.N;

                    if (registroCabecera != null)
                    {
                        rechazoPrevioSpecified = DeterminarRechazoPrevio(Convert.ToInt16(registroCabecera["estado"]), out rechazoPrevio);
                    }

                    // A record with no rectified or substituted references always sends
                    // Subsanacion N and RechazoPrevio N explicitly. Otherwise the estado-based
                    // rejection values apply, and Subsanacion keeps its initial N with its
                    // Specified flag untouched.
                    if (facturaPrincipalCom.FacturasSustituidas == null && facturaPrincipalCom.FacturasRectificadas == null)
                    {
                        facturaPrincipalCom.Subsanacion = SubsanacionEnum.N;
                        facturaPrincipalCom.SubsanacionSpecified = true;
                        facturaPrincipalCom.RechazoPrevio = RechazoPrevioEnum.N;
                        facturaPrincipalCom.RechazoPrevioSpecified = true;
                    }
                    else
                    {
                        facturaPrincipalCom.RechazoPrevioSpecified = rechazoPrevioSpecified;
                        facturaPrincipalCom.RechazoPrevio = rechazoPrevio;
                    }
                }

                // Copied before the later type changes, namely the art. 7.2/7.3 promotion to F1
                // and the fallback to F2 with no NIF. Those later changes reach the XML record but
                // not this parameter.
                XML_generator_parameters.TipoFactura = ClaveTipoFactura(facturaPrincipalCom.TipoFactura);
                #endregion rectificativas - multiples

                #region fechas
                // A modification of an already certified invoice is always a correction:
                // Subsanacion S. RechazoPrevio is recomputed from the control records for this
                // invoice number, company and year, with an empty series. This overrides the
                // values set in the rectification block.
                if (XML_generator_parameters.DatosModificables != null)
                {
                    facturaPrincipalCom.Subsanacion = SubsanacionEnum.S;
                    facturaPrincipalCom.SubsanacionSpecified = true;

                    string empresaW = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                    string numFacA = datosFactura._Factura.Trim();
                    string serie = "";
                    List<EstvericerDTO> listaControl = DataAccess.ObtenerRegistroEstvericertLista(empresaW, numFacA, serie, ejercicio);
                    facturaPrincipalCom.RechazoPrevioSpecified = DeterminarRechazoPrevioModificaciones(listaControl, out RechazoPrevioEnum outRechazoPrevio);
                    facturaPrincipalCom.RechazoPrevio = outRechazoPrevio;
                }

                // campo FechaOperacion
                facturaPrincipalCom.FechaOperacion = datosFactura._Fecha_Operacion.ToString(MASACARA_FECHA);

                if (Convert.ToString(datosFacturaRow.Siiorican) == "2" && registrosRectificadasMultiples != null && registrosRectificadasMultiples.Count() > 0)
                {
                    // The first row flagged Ultfact wins. When no row is flagged, the latest
                    // Fecha_op among all rows is used, so rows dated at two different times give
                    // the later of the two.
                    DetalleFacturaRectificativaDTO ultimaRectificada = registrosRectificadasMultiples.Where(fr => fr.Ultfact.Equals(true)).FirstOrDefault();

                    if (ultimaRectificada != null)
                        facturaPrincipalCom.FechaOperacion = ultimaRectificada.Fecha_op.ToString(MASACARA_FECHA);
                    else
                        facturaPrincipalCom.FechaOperacion = registrosRectificadasMultiples.Select(fr => fr.Fecha_op).Max().ToString(MASACARA_FECHA);
                }
                else if (datosFacturaRow.Siiorifop.HasValue)
                {
                    facturaPrincipalCom.FechaOperacion = datosFacturaRow.Siiorifop.Value.ToString(MASACARA_FECHA);
                }
                else if (datosFacturaRow.Operacion == 28)
                {
                    facturaPrincipalCom.FechaOperacion = datosFacturaRow.Siidevfop?.ToString(MASACARA_FECHA) ?? "";
                }

                //Para uso posterior en modificaciones de facturas
                XML_generator_parameters.FechaOperacion = facturaPrincipalCom.FechaOperacion;


                // An operation date that formats to the same string as the issue date is dropped
                // from the record (set to null), so only a differing date is sent.
                if (datosFactura._Fecha_Factura.ToString(MASACARA_FECHA).Equals(facturaPrincipalCom.FechaOperacion))
                    facturaPrincipalCom.FechaOperacion = null;
                #endregion

                #region descripcion
                // campo Texto libre descripción factura. máx 500
                string descripcion = string.IsNullOrWhiteSpace(listaDatosAlbaranes.First().DescFac) ? "N/FRA " + datosFactura._Factura.Trim() + " " + datosFactura._Nombre.Trim() : listaDatosAlbaranes.First().DescFac.Trim();

                // Truncated to the first 500 characters, so a 620-character description loses its
                // last 120.
                facturaPrincipalCom.DescripcionOperacion = descripcion.Length > 500 ? descripcion.Substring(0, 500) : descripcion;
                #endregion

                #region CLIENTES CONTADO
                // The v_* values start empty and are filled only for cash customers on complete
                // invoices, or on operation 31 (not R5) with no customer NIF. The art. 7.2/7.3 and
                // recipient stages rely on them staying empty otherwise.
                bool esClienteContado = clienteProveedor.EsClienteContado;

                string v_numFact = string.Empty;
                string v_serie = string.Empty;
                string v_nif = string.Empty;
                string v_nombre = string.Empty;
                string v_pais = string.Empty;

                // Complete means any type other than F2 and R5. isRectificativa covers R1 to R4
                // only, so an R5 is neither complete nor subject to the NIF check below.
                bool esFacturaCompleta = facturaPrincipalCom.TipoFactura != ClaveTipoFacturaEnum.F2 && !(facturaPrincipalCom.TipoFactura == ClaveTipoFacturaEnum.R5);
                bool isSimplificadaRectificativa = facturaPrincipalCom.TipoFactura == ClaveTipoFacturaEnum.R5;
                bool isRectificativa = facturaPrincipalCom.TipoFactura == ClaveTipoFacturaEnum.R1 ||
                                       facturaPrincipalCom.TipoFactura == ClaveTipoFacturaEnum.R2 ||
                                       facturaPrincipalCom.TipoFactura == ClaveTipoFacturaEnum.R3 ||
                                       facturaPrincipalCom.TipoFactura == ClaveTipoFacturaEnum.R4;
                ContadoDTO _registroClienteContado = null;

                if (esClienteContado)
                {
                    if (esFacturaCompleta || (datosFacturaRow.Operacion == 31 && !isSimplificadaRectificativa && string.IsNullOrWhiteSpace(clienteProveedor.NIF)))
                    {
                        // The cash customer's document number is read from the header column named
                        // by tipoComparacion (BORRADOR, FACTURA or NUMERO), which is the same key
                        // used to find the row.
                        v_numFact = registroCabecera != null ? registroCabecera[tipoComparacion].ToString() : "";

                        // A single albaran supplies its own series letter. Several albaranes, or a
                        // null list, fall back to the series held in the invoice number.
                        if (listaDatosAlbaranes != null)
                        {
                            if (listaDatosAlbaranes.Count.Equals(1))
                                v_serie = listaDatosAlbaranes[0].Letra;
                            else
                                v_serie = numeroFactura.GetSerie();
                        }
                        else
                            v_serie = numeroFactura.GetSerie();

                        // A matching cash customer record gives NIF, name and country. Without
                        // one, the invoice's own CifCliProVarios and NombreCliProVarios are used,
                        // and the country stays empty.
                        _registroClienteContado = DataAccess.ObtenerRegistroClienteContado(EW_GLOBAL._GetVariable("wc_empresa").ToString(), v_numFact, v_serie);

                        if (_registroClienteContado != null)
                        {
                            v_nif = _registroClienteContado.Cif;
                            v_nombre = _registroClienteContado.Nombre;
                            v_pais = _registroClienteContado.Pais;
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(datosFactura._CifCliProVarios))
                                v_nif = datosFactura._CifCliProVarios.Trim();

                            if (!string.IsNullOrWhiteSpace(datosFactura._NombreCliProVarios))
                                v_nombre = datosFactura._NombreCliProVarios.Trim();
                        }

                        // For a modification, the edited customer NIF, name and country replace
                        // whatever was found, even when the edited values are empty.
                        if (XML_generator_parameters.DatosModificables != null)
                        {
                            v_nif = XML_generator_parameters.DatosModificables._CifCliente;
                            v_nombre = XML_generator_parameters.DatosModificables._NombreCliente;
                            v_pais = XML_generator_parameters.DatosModificables._PaisCliente;
                        }
                    }
                }
                #endregion

                #region simplificada art. 7.2 y 7.3
                // Reset first, so the flag is sent only when set below. It applies to operation 31
                // when the type is not R5, and is set to S when the customer has a NIF or when a
                // cash customer has a looked-up NIF.
                facturaPrincipalCom.FacturaSimplificadaArt7273Specified = false;

                if (datosFacturaRow.Operacion == 31 && !isSimplificadaRectificativa)
                {
                    if (string.IsNullOrWhiteSpace(clienteProveedor.NIF))
                    {
                        if (esClienteContado && !string.IsNullOrWhiteSpace(v_nif))
                        {
                            facturaPrincipalCom.FacturaSimplificadaArt7273 = SimplificadaCualificadaEnum.S;
                            facturaPrincipalCom.FacturaSimplificadaArt7273Specified = true;
                        }
                    }
                    else
                    {
                        facturaPrincipalCom.FacturaSimplificadaArt7273 = SimplificadaCualificadaEnum.S;
                        facturaPrincipalCom.FacturaSimplificadaArt7273Specified = true;
                    }
                }

                // An F2 flagged S under art. 7.2/7.3 is promoted to F1, and esFacturaCompleta
                // becomes true. The recipient identity is therefore built and added below.
                if (facturaPrincipalCom.FacturaSimplificadaArt7273Specified)
                {
                    if (facturaPrincipalCom.FacturaSimplificadaArt7273 == SimplificadaCualificadaEnum.S)
                    {
                        if (facturaPrincipalCom.TipoFactura == ClaveTipoFacturaEnum.F2)
                        {
                            facturaPrincipalCom.TipoFactura = ClaveTipoFacturaEnum.F1;
                            esFacturaCompleta = true;
                        }
                    }
                }

                // Complete rectifying invoices of type R1 to R4 must identify the customer. When
                // both the customer NIF and the cash customer NIF are blank, the method stops with
                // an error.
                if (esFacturaCompleta && isRectificativa && string.IsNullOrWhiteSpace(clienteProveedor.NIF) && string.IsNullOrWhiteSpace(v_nif))
                {
                    ErrorMessage = "Facturas rectificativa tipo R1, R2, R3 o R4 sin NIF informado." + Environment.NewLine + Environment.NewLine + "Imposible su certificación.";
                    return false;
                }
                #endregion

                #region control-clientes-varios
                // datosFactura is cast with 'as', which gives null when it is not a
                // AsientosFacturasVentaGenerador. The resulting deliveries object is passed to
                // every base and total calculation below.
                EntregasEnFactura entregasFactura = new EntregasEnFactura(datosFactura as AsientosFacturasVentaGenerador);

                //Importe total mayor que 100 000 000
                if (GetImporteTotalFactura(datosFactura, entregasFactura) > 100000000M)
                {
                    facturaPrincipalCom.Macrodato = MacrodatoEnum.S;
                    facturaPrincipalCom.MacrodatoSpecified = true;
                }
                else
                {
                    facturaPrincipalCom.MacrodatoSpecified = false;
                }
                #endregion

                #region Emitida por tercero o destinatario
                // Siitercero sends Art61d as S and marks EmitidaPorTerceroODestinatario as
                // specified. Tbtercero 1 gives T and 2 gives D, and any other value leaves the
                // enum's default while still marked specified. Art61d is overwritten again inside
                // the breakdown loop from Siif1noid.
                if (datosFacturaRow.Siitercero)
                {
                    facturaPrincipalCom.FacturaSinIdentifDestinatarioArt61d = CompletaSinDestinatarioEnum.S;
                    facturaPrincipalCom.FacturaSinIdentifDestinatarioArt61dSpecified = true;
                    facturaPrincipalCom.EmitidaPorTerceroODestinatarioSpecified = true;

                    if (datosFacturaRow.Tbtercero == 1)
                        facturaPrincipalCom.EmitidaPorTerceroODestinatario = TercerosODestinatarioEnum.T;
                    else if (datosFacturaRow.Tbtercero == 2)
                        facturaPrincipalCom.EmitidaPorTerceroODestinatario = TercerosODestinatarioEnum.D;
                }
                else
                {
                    facturaPrincipalCom.FacturaSinIdentifDestinatarioArt61d = CompletaSinDestinatarioEnum.N;
                    facturaPrincipalCom.FacturaSinIdentifDestinatarioArt61dSpecified = true;
                    facturaPrincipalCom.EmitidaPorTerceroODestinatarioSpecified = false;
                }
                #endregion

                #region destinatario
                PersonaFisicaJuridicaCom destinatario = new PersonaFisicaJuridicaCom();

                GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Obteniendo M_nombre2 de MODCONFI", "");
                // necesitamos si se debe informar razón comercial o nombre en los datos del cliente
                bool usarRazonComercial = DataAccess.UserRazonComercial(EW_GLOBAL._GetVariable("wc_empresa").ToString());

                // Name priority: the cash customer's name, then the trade name when the setting is
                // on and the name is non-blank, then the customer's name.
                // ObtenerModificacionNombreCliente may then replace the result with an edited
                // value.
                if (esClienteContado && !string.IsNullOrWhiteSpace(v_nombre))
                {
                    GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Rellenando destinatario con Nombre cliente contado", "Nombre cliente contado Factura -> " + v_nombre.Trim());
                    destinatario.NombreRazon = v_nombre;
                }
                else
                {
                    string nombreDestinatario = usarRazonComercial && !string.IsNullOrWhiteSpace(clienteProveedor.RazonComercial) ? clienteProveedor.RazonComercial.Trim() : clienteProveedor.Nombre.Trim();

                    GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Rellenando destinatario con "
                                                    + (usarRazonComercial ? "Razon Comercial" : "Nombre"), nombreDestinatario);

                    destinatario.NombreRazon = nombreDestinatario;
                }

                destinatario.NombreRazon = ObtenerModificacionNombreCliente(XML_generator_parameters, destinatario.NombreRazon);

                //Mantenemos para guardar en el regitro de cetificacion
                XML_generator_parameters.NombreClienteFinal = destinatario.NombreRazon;

                bool isNifClienteVacio = false;

                GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Rellenando ID. Buscamos Id_Fiscal", "");
                // The fiscal identifier type drives the branches below. Types 0 and 1 are sent as
                // Item_NIF. Any other type is sent as IDOtro: 7 skips the country lookup and keeps
                // "ES", and 2 has the country prefixed to the ID.
                int tipoIdentificador = ObtenerTipoIdentificadorFiscal(XML_generator_parameters, clienteProveedor.Codigo);

                #region rellenar identificacion fiscal
                // Only complete invoices build a full fiscal identity. Simplified ones simply take
                // the customer or cash customer NIF, which may be empty.
                if (esFacturaCompleta)
                {
                    if (tipoIdentificador == 1 || tipoIdentificador == 0)
                    {
                        // For cash customers, a looked-up NIF wins. If no cash customer record was
                        // found, the customer's own NIF is used. If a record was found with an
                        // empty Cif, Item_NIF keeps its current value before the modification
                        // step.
                        if (esClienteContado)
                        {
                            if (!string.IsNullOrWhiteSpace(v_nif))
                            {
                                GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Id_Fiscal Nif o similar", "");
                                destinatario.Item_NIF = NormalizarCaracteresNif(v_nif);
                            }
                            else if (_registroClienteContado == null)
                            {
                                GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Id_Fiscal Nif o similar", "");
                                destinatario.Item_NIF = string.IsNullOrWhiteSpace(clienteProveedor.NIF) ? "" : NormalizarCaracteresNif(clienteProveedor.NIF);
                            }
                        }
                        else
                        {
                            GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Id_Fiscal Nif o similar", "");
                            destinatario.Item_NIF = string.IsNullOrWhiteSpace(clienteProveedor.NIF) ? "" : NormalizarCaracteresNif(clienteProveedor.NIF);
                        }

                        destinatario.Item_NIF = ObtenerModificacionCifCliente(XML_generator_parameters, destinatario.Item_NIF);

                        // Decides two things at the end of this section: whether the recipient is
                        // added, and whether the invoice falls back to F2.
                        isNifClienteVacio = string.IsNullOrWhiteSpace(destinatario.Item_NIF);
                    }
                    else
                    {
                        GenerateTrace("GenerateVerifactuDataInternal: Id_Fiscal Extranjero", "");

                        // Any exception while resolving the country or the ID is rethrown as
                        // NotSupportedException naming the customer code. The outer catch then
                        // turns it into ErrorMessage.
                        try
                        {
                            string codigoPaisClienteEmpresa = "ES";

                            if (tipoIdentificador != 7)
                            {
                                if (!esClienteContado)
                                {
                                    string paisCliente = ObtenerModificacionPaisCliente(XML_generator_parameters, clienteProveedor.Pais);

                                    // ObtenerCodigoPais failing ends the method with false. No
                                    // ErrorMessage is set here, so any message comes from that
                                    // helper.
                                    if (!ObtenerCodigoPais(paisCliente, out codigoPaisClienteEmpresa))
                                        return false;
                                }
                                else
                                {
                                    // A cash customer with no country keeps "ES". One whose
                                    // country gives an empty code falls back to the customer
                                    // account's country, after the edited-country override.
                                    if (!string.IsNullOrWhiteSpace(v_pais))
                                    {
                                        if (!ObtenerCodigoPais(v_pais, out codigoPaisClienteEmpresa))
                                            return false;

                                        if (string.IsNullOrEmpty(codigoPaisClienteEmpresa))
                                        {
                                            string paisCliente = ObtenerModificacionPaisCliente(XML_generator_parameters, clienteProveedor.Pais);

                                            if (!ObtenerCodigoPais(paisCliente, out codigoPaisClienteEmpresa))
                                                return false;
                                        }
                                    }
                                }
                            }

                            // The ID is taken from the customer NIF, replaced by the cash customer
                            // NIF when present, then by any edited NIF. The country code also
                            // passes through the edited-country override, called with its third
                            // argument true.
                            string v_nif_aux = string.IsNullOrWhiteSpace(clienteProveedor.NIF) ? "" : NormalizarCaracteresNif(clienteProveedor.NIF);

                            if (esClienteContado && !string.IsNullOrWhiteSpace(v_nif))
                                v_nif_aux = NormalizarCaracteresNif(v_nif);

                            v_nif_aux = ObtenerModificacionCifCliente(XML_generator_parameters, v_nif_aux);
                            codigoPaisClienteEmpresa = ObtenerModificacionPaisCliente(XML_generator_parameters, codigoPaisClienteEmpresa, true);

                            // Only identifier type 2 has the country code joined to the ID,
                            // through IncorporarPaisAlNif.
                            if (tipoIdentificador == 2)
                                v_nif_aux = IncorporarPaisAlNif(codigoPaisClienteEmpresa, v_nif_aux);

                            destinatario.Item_IDOtro = new IDOtroCom
                            {
                                CodigoPais = ConvertirPais(codigoPaisClienteEmpresa),
                                CodigoPaisSpecified = true,
                                IDType = ConvertirTipoIdFiscal(tipoIdentificador),
                                ID = v_nif_aux
                            };
                        }
                        catch
                        {
                            throw new NotSupportedException($"Es necesario informar código de país para la cuenta de cliente {clienteProveedor.Codigo} " +
                                                            "debido al tipo de identificación fiscal que tiene asignado. Revise el país y tipo de identificación fiscal del cliente.");
                        }
                    }
                }
                else
                {
                    // Non-complete invoices get only Item_NIF, possibly empty. isNifClienteVacio
                    // stays false here, so the type is not changed below and no recipient is
                    // added.
                    string nifCliente = string.IsNullOrWhiteSpace(clienteProveedor.NIF) ? "" : NormalizarCaracteresNif(clienteProveedor.NIF);

                    if (esClienteContado && !string.IsNullOrWhiteSpace(v_nif))
                        nifCliente = NormalizarCaracteresNif(v_nif);

                    destinatario.Item_NIF = nifCliente;
                }

                // The recipient is attached only to complete invoices with a non-blank identifier.
                // IDOtro identities always qualify, because isNifClienteVacio is only set on the
                // NIF path.
                if (esFacturaCompleta && !isNifClienteVacio)
                {
                    //NIF o CIF deben ser de 9 dígitos
                    if (tipoIdentificador == 1 || tipoIdentificador == 0)
                    {
                        // Only NIF-type identifiers are checked. Any length other than 9 is
                        // rejected, so "12345678" fails and "123456789" passes. Length 0 cannot
                        // reach here because a blank NIF sets isNifClienteVacio.
                        int longitudCif = destinatario.Item_NIF.Length;

                        if ((longitudCif > 0 && longitudCif < 9) || longitudCif > 9)
                        {
                            ErrorMessage = "La longitud del NIF/CIF del cliente " + destinatario.Item_NIF + " no es correcta. Imposible su certificación.";
                            return false;
                        }
                    }

                    facturaPrincipalCom.AddDestinatario(destinatario);
                }
                else
                {
                    // A complete invoice without a customer NIF is sent as simplified F2. The
                    // stored customer name reverts to the account name, dropping a cash customer's
                    // name.
                    if (isNifClienteVacio)
                        facturaPrincipalCom.TipoFactura = ClaveTipoFacturaEnum.F2; // si no hay datos de cliente se envía como simplificada

                    XML_generator_parameters.NombreClienteFinal = ObtenerModificacionNombreCliente(XML_generator_parameters, clienteProveedor.Nombre.Trim());
                }

                #endregion rellenar identificacion fiscal
                #endregion destinatario

                #region Control-cliente-varios
                // Cupon is always sent as N.
                facturaPrincipalCom.Cupon = CuponEnum.N;
                facturaPrincipalCom.CuponSpecified = true;

                string nifCliente_NORMAL = "";

                // This takes the normalised Item_NIF. If anything in that throws, it falls back to
                // the IDOtro ID, and any second failure is ignored. The final ?? "" guarantees a
                // non-null string for the StartsWith("N") tests in the loop.
                try
                {
                    nifCliente_NORMAL = destinatario.Item_NIF;

                    nifCliente_NORMAL = NormalizarCaracteresNif(nifCliente_NORMAL);
                }
                catch
                {
                    try
                    {
                        nifCliente_NORMAL = destinatario.Item_IDOtro.ID;
                    }
                    catch
                    {
                    }
                }

                nifCliente_NORMAL = nifCliente_NORMAL ?? "";
                #endregion

                #region desglose
                int oper = datosFacturaRow.Operacion;
                bool desgloseExentoAnadido = false;
                // REBU handling applies to operation 15 with exactly two VAT lines, one of them
                // flagged 0%. The 0% line is then skipped, so only the other line produces a
                // breakdown entry.
                bool hayREBU = oper.Equals(15) && datosFactura._TipoIvaLineas.Count == 2 && datosFactura._TipoIvaLineas.Count(i => i._Iva0).Equals(1);

                // Accumulates only the quota and surcharge of subject, non-exempt entries. Exempt
                // and non-subject entries add nothing.
                decimal cuotaTotal = 0.0M;

                // Each VAT line yields at most one breakdown entry, except the Siiexenta path,
                // which adds one entry per listed base and runs only once per invoice. Every
                // branch ends in continue, so the order of the classifiers below decides which
                // entry a line gets.
                foreach (AsientosFacturasGenerador.TipoIvaLinea iva in datosFactura._TipoIvaLineas)
                {
                    // Codes excluded by Utils.ComprobarExcluidos produce no breakdown entry and
                    // add nothing to cuotaTotal.
                    if (Utils.ComprobarExcluidos(iva._Codigo))
                        continue;

                    if (hayREBU && iva._Iva0)
                    {
                        GenerateTrace("GenerateVerifactuDataInternal: Omitiendo registro para IVA " + iva._Codigo + " (iva 0%) en tratamiento REBU ", "");
                        continue;
                    }

                    #region RegimenEspecialOTrascendencia
                    GenerateTrace("Verifactu.GenerateVerifactuDataInternal: Identificando Regimen Especial Trascendencia", "");
                    // The regime key is computed per line. The VAT-applied argument uses the first
                    // line's rate (_TipoIvaLineas[0]), not the current line's.
                    GenerarClaveRegimenEspecialTrascendencia(datosFacturaRow.Operacion, datosFacturaRow.Retporcen, XML_generator_parameters,
                                                    1, clienteProveedor.TipoNacionalidad, clienteProveedor.NIF, datosFactura._Recc, datosFactura._TipoIvaLineas[0]._PrcIva > 0, iva, out string claveRegimen, out string conceptoRI);
                    GenerateTrace("Verifactu.GenerateVerifactuDataInternal: Resultado Regimen Especial Trascendencia " + claveRegimen.ToString(), "");
                    #endregion RegimenEspecialOTrascendencia

                    #region Asignacion Operacion, Regimen Especial o Trascendencia e IvaNosujeto
                    // The key is mapped to an enum member by name: key "01" is parsed as member
                    // "Item01". The return value is ignored, so an unknown key leaves the enum's
                    // default in every entry of this line.
                    Enum.TryParse("Item" + claveRegimen, out IdOperacionesTrascendenciaTributariaEnum outIdOperacionesTrascenTributaria);

                    eTipoOperacionEmitidasSII tipoOperacionSii = eTipoOperacionEmitidasSII.Ninguna;

                    // The SII operation type is looked up per VAT code. Self-invoices read it from
                    // the self-invoice's additional data, and other invoices from the draft or
                    // certified document.
                    if (XML_generator_parameters.TratamientoAutofactura)
                    {
                        DatosAdicionalesFactura _datosAdicionales = datosFacturaRow.ObtenerDatosAdicionalesFactura();

                        tipoOperacionSii = ObtenerTipoOperacionAutofactura(XML_generator_parameters.NumDocumentoCertificado, iva._Codigo, _datosAdicionales);
                    }
                    else
                        tipoOperacionSii = ObtenerTipoOperacionFactura(ObtenerNumBorradorOrNumCertificada(XML_generator_parameters), iva._Codigo);

                    #region ZI-ZE-ZS-ZU-ED-EX antes UE o NE
                    // Exempt community-type services to a customer with nationality 2 are
                    // reclassified as community not subject.
                    if (tipoOperacionSii == eTipoOperacionEmitidasSII.ComunitariaSujetaExenta
                        && clienteProveedor.TipoNacionalidad == 2 && iva._IvaServicios && iva._IvaExento)
                    {
                        tipoOperacionSii = eTipoOperacionEmitidasSII.ComunitariaNoSujeta;
                    }
                    #endregion ZI-ZE-ZS-ZU-ED-EX

                    GenerateTrace("GenerateVerifactuDataInternal: TipoOperacionSII obtenido para IVA " + iva._Codigo + " -> " + tipoOperacionSii.ToString(), "");

                    //varios modelos comparten exportaciones
                    int nacionalidad = clienteProveedor.TipoNacionalidad;
                    // Nationality 1, 2 and 3 are mutually exclusive flags. Any other value leaves
                    // all three false.
                    bool esClienteExtracomunitario = nacionalidad == 2;
                    bool esClienteIntracomunitario = nacionalidad == 3;
                    bool esClienteNacional = nacionalidad == 1;
                    bool tieneIVAAplicado = iva._PrcIva > 0;

                    // True when the document's SII data holds "DEV_IS" for this VAT code, or when
                    // the line is a service line.
                    bool tieneReglaEspecialObra = ObtenerSiiIva303(ObtenerNumBorradorOrNumCertificada(XML_generator_parameters), "DEV_IS", iva._Codigo) || iva._IvaServicios;

                    //si cliente es extra UE o tiene nif válido se envía a sujeto
                    bool clienteEsExtraUEoValidoNIF = (nifCliente_NORMAL.StartsWith("N") || esClienteExtracomunitario || esClienteIntracomunitario) && (tieneIVAAplicado || tieneReglaEspecialObra);

                    bool isServPorOrganizador = ObtenerSiiIva303(ObtenerNumBorradorOrNumCertificada(XML_generator_parameters), "ODD390", "");

                    bool isOperacionTipo2 = oper.Equals(2);

                    bool isServiciosObra = (esClienteExtracomunitario || esClienteIntracomunitario) && isServPorOrganizador && isOperacionTipo2;

                    string numBorrador = ObtenerNumeroDocumento(XML_generator_parameters);

                    bool clienteEsPAT = ObtenerSiiIva303(numBorrador, "DEV_OP", "");

                    // esSujeta uses the same customer test as above without the VAT condition.
                    // noSujeta is simply its negation.
                    bool esSujeta = nifCliente_NORMAL.StartsWith("N") || esClienteExtracomunitario || esClienteIntracomunitario;
                    bool noSujeta = !esSujeta;
                    //O informa el NIF en su factura
                    //O cliente no tiene NIF representándose por el numerador IDOtro, con la clave "07" ("CodigoPais" = "ES").
                    bool esFacturaSimplificadaEU = datosFacturaRow.Siif1noid;
                    // Rewritten for every line that reaches this point, so Siif1noid replaces the
                    // value set from Siitercero before the loop.
                    facturaPrincipalCom.FacturaSinIdentifDestinatarioArt61d = esFacturaSimplificadaEU ? CompletaSinDestinatarioEnum.S : CompletaSinDestinatarioEnum.N;
                    facturaPrincipalCom.FacturaSinIdentifDestinatarioArt61dSpecified = true;
                    bool esEmitidaACliente = !esFacturaSimplificadaEU;

                    // These four flags cross the special rule with EsSujeta and EsNoSujeta of the
                    // operation type. For example, a subject type without the rule sets only
                    // esOpInteriorNoSujetoIVALey_OE.
                    bool esOpInteriorSujetoPropio = tieneReglaEspecialObra && EsSujeta(tipoOperacionSii);
                    bool esOpInteriorNoSujetoIVALey = tieneReglaEspecialObra && EsNoSujeta(tipoOperacionSii);

                    bool esOpInteriorNoSujetoIVALey_OE = !tieneReglaEspecialObra && EsSujeta(tipoOperacionSii);
                    bool esOpInteriorNoSujetoIVA = !tieneReglaEspecialObra && EsNoSujeta(tipoOperacionSii);

                    // The certification flags apply only to operations 32 to 35. Each requires a
                    // specific mix of subject customer, recipient presence and operation
                    // classification. isCertPartSujeta and isCertPartOtras group them for the
                    // tests below.
                    bool isCertPartSujOpEntBienes = (oper == 32 || oper == 33 || oper == 35) && esSujeta && esOpInteriorNoSujetoIVALey;

                    bool isCertPartSujOpEntServ = (oper == 32 || oper == 34 || oper == 35) && esSujeta && esEmitidaACliente && esOpInteriorNoSujetoIVA;

                    bool isCertPartSujeta = isCertPartSujOpEntBienes || isCertPartSujOpEntServ;

                    bool isCertPartSinDestinatario = (oper == 32 || oper == 34 || oper == 35) && esSujeta && esFacturaSimplificadaEU && esOpInteriorNoSujetoIVA;

                    bool isCertPartSujOpEntBie = (oper == 32 || oper == 34) && noSujeta && esOpInteriorSujetoPropio;

                    bool isCertPartNoSujOpEntBie = (oper == 32 || oper == 34) && noSujeta && esOpInteriorNoSujetoIVALey_OE;

                    bool isCertPartOtras = isCertPartSinDestinatario || isCertPartSujOpEntBie || isCertPartNoSujOpEntBie;

                    bool apto_IVANOSUJETO = false;

                    // Non-subject reporting is forced for extra-community non-subject operations,
                    // and for community non-subject ones when Siicanosu is 4.
                    if (tipoOperacionSii == eTipoOperacionEmitidasSII.ExtracomunitariaNoSujeta
                        || (tipoOperacionSii == eTipoOperacionEmitidasSII.ComunitariaNoSujeta && datosFacturaRow.Siicanosu.Equals(4)))
                    {
                        apto_IVANOSUJETO = true;
                    }

                    // This covers non-subject or exempt types when the customer has no NIF
                    // starting with "N", is not treated as foreign or valid-NIF, and is not a
                    // subject certification.
                    bool esTipoSinNifValido = (string.IsNullOrEmpty(nifCliente_NORMAL) || !nifCliente_NORMAL.StartsWith("N"))
                        && (tipoOperacionSii == eTipoOperacionEmitidasSII.NacionalNoSujeta
                            || tipoOperacionSii == eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta
                            || tipoOperacionSii == eTipoOperacionEmitidasSII.ComunitariaSujetaExenta)
                        && !clienteEsExtraUEoValidoNIF && !isCertPartSujeta;

                    // The recipient counts as lacking a valid NIF in three cases: a community
                    // customer identified as NIF or type 7, an empty normalised identifier, or a
                    // national customer flagged by "DEV_OP" whose NIF does not start with "N".
                    bool esDestinatarioSinNifValido = ((tipoIdentificador == 1 || tipoIdentificador == 0 || tipoIdentificador == 7) && esClienteIntracomunitario)
                        || string.IsNullOrEmpty(nifCliente_NORMAL)
                        || (clienteEsPAT && esClienteNacional && !nifCliente_NORMAL.StartsWith("N"));

                    // This is the first classifier. Lines without a usable customer identity, or
                    // with the other certification flags, are handled here. If the condition two
                    // lines down rejects the line, control falls through to the services and goods
                    // classifier after this block.
                    if (esTipoSinNifValido || isCertPartOtras || esDestinatarioSinNifValido)
                    {
                        if (!clienteEsPAT || (!(esClienteExtracomunitario || esClienteIntracomunitario) && (!esClienteNacional || !nifCliente_NORMAL.StartsWith("N"))))
                        {
                            // This branch handles subject lines: any type other than national
                            // non-subject, unless it is a certification without recipient or a
                            // forced non-subject case. The two subject-certification flags always
                            // enter it.
                            if ((tipoOperacionSii != eTipoOperacionEmitidasSII.NacionalNoSujeta && !isCertPartSinDestinatario && !apto_IVANOSUJETO) || isCertPartSujOpEntBie || isCertPartNoSujOpEntBie)
                            {
                                // Only extra-community and national exempt types become exempt
                                // entries here, and subject certifications are excluded. Every
                                // other line in this branch is reported as subject with its rate.
                                if (tipoOperacionSii == eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta || tipoOperacionSii == eTipoOperacionEmitidasSII.NacionalSujetaExenta)
                                {
                                    if (!isCertPartSujOpEntBie && !isCertPartNoSujOpEntBie)
                                    {
                                        // With no Siiexenta data, the exemption cause comes from
                                        // Siicaseca for VAT type 1 and from Siicasuex otherwise.
                                        // If Siicasuex is blank, operation 19 gives E6 for VAT
                                        // type 1 and E4 for other types, and any other operation
                                        // gives E1.
                                        if (string.IsNullOrWhiteSpace(datosFacturaRow.Siiexenta))
                                        {
                                            GenerateTrace("GenerateVerifactuDataInternal: Rellenando desglose IVA por factura exento desde columna IVA", "");

                                            OperacionExentaEnum causa;

                                            if (string.IsNullOrWhiteSpace(datosFacturaRow.Siicasuex))
                                            {
                                                //cli. NORMAL a exento sin causa , pero la operacion es venta no sujeta a iva según modelo APLICACION IVA
                                                if (oper.Equals(19))
                                                {
                                                    if (iva._Tipo == 1)
                                                        causa = OperacionExentaEnum.E6;
                                                    else
                                                        causa = OperacionExentaEnum.E4;
                                                }
                                                else
                                                {
                                                    causa = OperacionExentaEnum.E1;
                                                }
                                            }
                                            else
                                            {
                                                bool soportado = iva._Tipo.Equals(1);

                                                string valorCausa = soportado ? datosFacturaRow.Siicaseca : datosFacturaRow.Siicasuex;

                                                causa = ObtenerCausaSujetaExentaEnBaseSiicasuex(valorCausa, soportado);
                                            }

                                            DetalleCom desgloseSujetoExento = new DetalleCom
                                            {
                                                Impuesto = MapIVAtoImpuesto(iva._Tipo),
                                                ImpuestoSpecified = true,
                                                ClaveRegimen = outIdOperacionesTrascenTributaria,
                                                ClaveRegimenSpecified = true,
                                                Item_OperacionExenta = causa,
                                                BaseImponibleOimporteNoSujeto = CalcularBaseIvaAplicandoEntregas(iva, datosFactura, entregasFactura)
                                            };

                                            facturaPrincipalCom.AddDesglose(desgloseSujetoExento);
                                            continue;
                                        }

                                        //solo la primera vez
                                        if (desgloseExentoAnadido)
                                            continue;

                                        GenerateTrace("GenerateVerifactuDataInternal: Rellenando desglose IVA por factura exento desde columna SIIEXENTA", "");

                                        List<string> causas = GetAllSimpleValuesFromXML(datosFacturaRow.Siiexenta, "causa");
                                        List<string> basesImponibles = GetAllSimpleValuesFromXML(datosFacturaRow.Siiexenta, "base");

                                        // The bases are adjusted for deliveries on account before
                                        // being sent. The comma is replaced per entry just below.
                                        basesImponibles = CalcularBasesExentasAplicandoEntregas(basesImponibles, datosFactura, entregasFactura);

                                        for (int i = 0; i < basesImponibles.Count; i++)
                                        {
                                            DetalleCom detalleSujetoExento = new DetalleCom();
                                            detalleSujetoExento.Impuesto = MapIVAtoImpuesto(iva._Tipo);
                                            detalleSujetoExento.ImpuestoSpecified = true;
                                            detalleSujetoExento.ClaveRegimen = outIdOperacionesTrascenTributaria;
                                            detalleSujetoExento.ClaveRegimenSpecified = true;
                                            detalleSujetoExento.Item_OperacionExenta = ObtenerCausaSujetaExentaEnBaseSiiexenta(causas[i].Trim(), iva._Tipo.Equals(1));
                                            detalleSujetoExento.BaseImponibleOimporteNoSujeto = basesImponibles[i].Trim().Replace(",", ".");

                                            facturaPrincipalCom.AddDesglose(detalleSujetoExento);
                                        }

                                        desgloseExentoAnadido = true;
                                        continue;
                                    }
                                }

                                GenerateTrace("GenerateVerifactuDataInternal: Rellenando desglose IVA por factura regular desde columna IVA", "");

                                CalificacionOperacionEnum calificacion;

                                // Certification flags and regime "03" always give S1. With the
                                // special rule, operations 19, 36 and 37, or types
                                // TipoFacturaAptoParaS2 rejects, give S1, and the rest give S2.
                                // Without the rule the result is S1.
                                if (isCertPartSujOpEntBie || isCertPartNoSujOpEntBie || claveRegimen == "03")
                                {
                                    calificacion = CalificacionOperacionEnum.S1;
                                }
                                else if (tieneReglaEspecialObra)
                                {
                                    if (oper.Equals(19) || oper.Equals(36) || oper.Equals(37))
                                        calificacion = CalificacionOperacionEnum.S1;
                                    else if (!TipoFacturaAptoParaS2(iva._Codigo, facturaPrincipalCom.TipoFactura))
                                        calificacion = CalificacionOperacionEnum.S1;
                                    else
                                        calificacion = CalificacionOperacionEnum.S2;
                                }
                                else
                                {
                                    calificacion = CalificacionOperacionEnum.S1;
                                }

                                DetalleCom desgloseSujNoExent = new DetalleCom
                                {
                                    Impuesto = MapIVAtoImpuesto(iva._Tipo),
                                    ImpuestoSpecified = true,
                                    ClaveRegimen = outIdOperacionesTrascenTributaria,
                                    ClaveRegimenSpecified = true,
                                    Item_CalificacionOperacion = calificacion
                                };

                                GenerateTrace("GenerateVerifactuDataInternal: Leidas bases de IVA. Rellenando DesgloseIVA componente", "");

                                // Base, quota, rate and surcharge come from the VAT line after
                                // deliveries on account. TratarImporte formats each amount using
                                // datosFactura.
                                DetalleIvaConEntregas desgloseIva303ConEntregas = new DetalleIvaConEntregas(iva, datosFactura, entregasFactura);

                                desgloseSujNoExent.TipoImpositivo = desgloseIva303ConEntregas.TipoImpositivo.ToString(_mascaraParaCertificacion).Replace(",", ".");
                                desgloseSujNoExent.BaseImponibleOimporteNoSujeto = TratarImporte(datosFactura, desgloseIva303ConEntregas.BaseIva, _mascaraParaCertificacion);

                                desgloseSujNoExent.CuotaRepercutida = TratarImporte(datosFactura, desgloseIva303ConEntregas.TotalIva, _mascaraParaCertificacion);

                                // Surcharge fields are sent only when the surcharge rate is
                                // non-zero. cuotaTotal still adds CuotaRecargoEquivalencia either
                                // way.
                                if (desgloseIva303ConEntregas.TipoRecargoEquivalencia != 0)
                                {
                                    desgloseSujNoExent.TipoRecargoEquivalencia = desgloseIva303ConEntregas.TipoRecargoEquivalencia.ToString(_mascaraParaCertificacion).Replace(",", ".");
                                    desgloseSujNoExent.CuotaRecargoEquivalencia = TratarImporte(datosFactura, desgloseIva303ConEntregas.CuotaRecargoEquivalencia, _mascaraParaCertificacion);
                                }

                                facturaPrincipalCom.AddDesglose(desgloseSujNoExent);
                                cuotaTotal += desgloseIva303ConEntregas.TotalIva + desgloseIva303ConEntregas.CuotaRecargoEquivalencia;
                                continue;
                            }

                            GenerateTrace("GenerateVerifactuDataInternal: Rellenando desglose IVA por factura no sujeto desde columna IVA", "");

                            // Non-subject entries take their qualification from Siicanosu and
                            // report the base after deliveries, with no rate or quota.
                            CalificacionOperacionEnum calificacionNoSujetoFactura = ConvertirSiicanosuToCalificacionOperacion(datosFacturaRow.Siicanosu);

                            DetalleCom desgloseNoSujetoFactura = new DetalleCom
                            {
                                Impuesto = MapIVAtoImpuesto(iva._Tipo),
                                ImpuestoSpecified = true,
                                ClaveRegimen = outIdOperacionesTrascenTributaria,
                                ClaveRegimenSpecified = true,
                                Item_CalificacionOperacion = calificacionNoSujetoFactura,
                                BaseImponibleOimporteNoSujeto = CalcularBaseIvaAplicandoEntregas(iva, datosFactura, entregasFactura)
                            };

                            facturaPrincipalCom.AddDesglose(desgloseNoSujetoFactura);
                            continue;
                        }
                    }

                    // This is the second classifier, covering services and special-rule lines.
                    // Extra-community non-subject counts unless the NIF is special, as do service
                    // VAT, the special rule, goods certification and services for works. Lines
                    // flagged isCertPartSujOpEntServ go to the goods classifier instead.
                    if (((tipoOperacionSii == eTipoOperacionEmitidasSII.ExtracomunitariaNoSujeta && !NifClienteEsEspecialOperaciones(nifCliente_NORMAL)) || iva._IvaServicios
                        || tieneReglaEspecialObra || isCertPartSujOpEntBienes || isServiciosObra) && !isCertPartSujOpEntServ)
                    {
                        //Servicios
                        if ((tipoOperacionSii != eTipoOperacionEmitidasSII.NacionalNoSujeta && clienteEsExtraUEoValidoNIF && !isCertPartSujOpEntBienes && !apto_IVANOSUJETO) || isServiciosObra)
                        {
                            // Unlike the first classifier, community exempt types are also exempt
                            // entries here. The same Siiexenta once-only rule and cause defaults
                            // apply.
                            if (tipoOperacionSii == eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta
                                || tipoOperacionSii == eTipoOperacionEmitidasSII.ComunitariaSujetaExenta
                                || tipoOperacionSii == eTipoOperacionEmitidasSII.NacionalSujetaExenta)
                            {
                                if (string.IsNullOrWhiteSpace(datosFacturaRow.Siiexenta))
                                {
                                    GenerateTrace("GenerateVerifactuDataInternal: Rellenando desglose IVA por factura exento desde columna IVA", "");

                                    OperacionExentaEnum causa;

                                    if (string.IsNullOrWhiteSpace(datosFacturaRow.Siicasuex))
                                    {
                                        //cli. NORMAL a exento sin causa , pero la operacion es venta no sujeta a iva según modelo APLICACION IVA
                                        if (oper.Equals(19))
                                        {
                                            if (iva._Tipo == 1)
                                                causa = OperacionExentaEnum.E6;
                                            else
                                                causa = OperacionExentaEnum.E4;
                                        }
                                        else
                                        {
                                            causa = OperacionExentaEnum.E1;
                                        }
                                    }
                                    else
                                    {
                                        bool soportado = iva._Tipo.Equals(1);

                                        string valorCausa = soportado ? datosFacturaRow.Siicaseca : datosFacturaRow.Siicasuex;

                                        causa = ObtenerCausaSujetaExentaEnBaseSiicasuex(valorCausa, soportado);
                                    }

                                    DetalleCom desgloseSujetoExento = new DetalleCom
                                    {
                                        Impuesto = MapIVAtoImpuesto(iva._Tipo),
                                        ImpuestoSpecified = true,
                                        ClaveRegimen = outIdOperacionesTrascenTributaria,
                                        ClaveRegimenSpecified = true,
                                        Item_OperacionExenta = causa,
                                        BaseImponibleOimporteNoSujeto = CalcularBaseIvaAplicandoEntregas(iva, datosFactura, entregasFactura)
                                    };

                                    facturaPrincipalCom.AddDesglose(desgloseSujetoExento);
                                    continue;
                                }

                                //solo la primera vez (solo se añaden una vez todos los valores, si hay varios ivas)
                                if (desgloseExentoAnadido)
                                    continue;

                                GenerateTrace("GenerateVerifactuDataInternal: Rellenando desglose IVA por factura exento desde columna SIIEXENTA", "");

                                List<string> causas = GetAllSimpleValuesFromXML(datosFacturaRow.Siiexenta, "causa");
                                List<string> basesImponibles = GetAllSimpleValuesFromXML(datosFacturaRow.Siiexenta, "base");

                                basesImponibles = CalcularBasesExentasAplicandoEntregas(basesImponibles, datosFactura, entregasFactura);

                                for (int i = 0; i < basesImponibles.Count; i++)
                                {
                                    DetalleCom detalleSujetoExento = new DetalleCom();
                                    detalleSujetoExento.Impuesto = MapIVAtoImpuesto(iva._Tipo);
                                    detalleSujetoExento.ImpuestoSpecified = true;
                                    detalleSujetoExento.ClaveRegimen = outIdOperacionesTrascenTributaria;
                                    detalleSujetoExento.ClaveRegimenSpecified = true;
                                    detalleSujetoExento.Item_OperacionExenta = ObtenerCausaSujetaExentaEnBaseSiiexenta(causas[i].Trim(), iva._Tipo.Equals(1));
                                    detalleSujetoExento.BaseImponibleOimporteNoSujeto = basesImponibles[i].Trim().Replace(",", ".");

                                    facturaPrincipalCom.AddDesglose(detalleSujetoExento);
                                }

                                desgloseExentoAnadido = true;
                                continue;
                            }

                            GenerateTrace("GenerateVerifactuDataInternal: Rellenando desglose IVA por factura regular desde columna IVA", "");

                            CalificacionOperacionEnum calificacion;

                            // Regime "03" always gives S1. Otherwise the S1/S2 rule matches the
                            // first classifier, without the certification shortcut.
                            if (claveRegimen == "03")
                            {
                                calificacion = CalificacionOperacionEnum.S1;
                            }
                            else if (tieneReglaEspecialObra)
                            {
                                if (oper.Equals(19) || oper.Equals(36) || oper.Equals(37))
                                    calificacion = CalificacionOperacionEnum.S1;
                                else if (!TipoFacturaAptoParaS2(iva._Codigo, facturaPrincipalCom.TipoFactura))
                                    calificacion = CalificacionOperacionEnum.S1;
                                else
                                    calificacion = CalificacionOperacionEnum.S2;
                            }
                            else
                            {
                                calificacion = CalificacionOperacionEnum.S1;
                            }

                            GenerateTrace("GenerateVerifactuDataInternal: Leidas bases de IVA. Rellenando DesgloseIVA componente", "");

                            // This entry sets neither Impuesto nor, except for regime keys "01"
                            // and "03", ClaveRegimen. Other keys leave both unspecified.
                            DetalleCom desgloseIvaSujNoExent = new DetalleCom() { Item_CalificacionOperacion = calificacion };

                            if (claveRegimen.Equals("01") || claveRegimen.Equals("03"))
                            {
                                desgloseIvaSujNoExent.ClaveRegimen = outIdOperacionesTrascenTributaria;
                                desgloseIvaSujNoExent.ClaveRegimenSpecified = true;
                            }

                            DetalleIvaConEntregas desgloseIvaNoExento303ConEntregas_2 = new DetalleIvaConEntregas(iva, datosFactura, entregasFactura);
                            desgloseIvaSujNoExent.TipoImpositivo = desgloseIvaNoExento303ConEntregas_2.TipoImpositivo.ToString(_mascaraParaCertificacion).Replace(",", ".");
                            desgloseIvaSujNoExent.BaseImponibleOimporteNoSujeto = TratarImporte(datosFactura, desgloseIvaNoExento303ConEntregas_2.BaseIva, _mascaraParaCertificacion);

                            desgloseIvaSujNoExent.CuotaRepercutida = TratarImporte(datosFactura, desgloseIvaNoExento303ConEntregas_2.TotalIva, _mascaraParaCertificacion);

                            if (desgloseIvaNoExento303ConEntregas_2.TipoRecargoEquivalencia != 0)
                            {
                                desgloseIvaSujNoExent.TipoRecargoEquivalencia = desgloseIvaNoExento303ConEntregas_2.TipoRecargoEquivalencia.ToString(_mascaraParaCertificacion).Replace(",", ".");
                                desgloseIvaSujNoExent.CuotaRecargoEquivalencia = TratarImporte(datosFactura, desgloseIvaNoExento303ConEntregas_2.CuotaRecargoEquivalencia, _mascaraParaCertificacion);
                            }

                            facturaPrincipalCom.AddDesglose(desgloseIvaSujNoExent);

                            cuotaTotal += desgloseIvaNoExento303ConEntregas_2.TotalIva + desgloseIvaNoExento303ConEntregas_2.CuotaRecargoEquivalencia;
                        }
                        else
                        {
                            GenerateTrace("GenerateVerifactuDataInternal: Rellenando desglose IVA por operacion de servicios no sujeto desde columna IVA", "");

                            // Siicanosu is converted to short here with Convert.ToInt16, while the
                            // other non-subject branches pass it as is.
                            CalificacionOperacionEnum calificacionNoSujeto = ConvertirSiicanosuToCalificacionOperacion(Convert.ToInt16(datosFacturaRow.Siicanosu));

                            DetalleCom desgloseNoSujetoNoExe = new DetalleCom
                            {
                                Impuesto = MapIVAtoImpuesto(iva._Tipo),
                                ImpuestoSpecified = true,
                                ClaveRegimen = outIdOperacionesTrascenTributaria,
                                ClaveRegimenSpecified = true,
                                Item_CalificacionOperacion = calificacionNoSujeto,
                                BaseImponibleOimporteNoSujeto = CalcularBaseIvaAplicandoEntregas(iva, datosFactura, entregasFactura).Trim()
                            };

                            facturaPrincipalCom.AddDesglose(desgloseNoSujetoNoExe);
                        }
                    }
                    else
                    {
                        // This is the third classifier. Exempt operation types count as goods
                        // deliveries; services certification lines are excluded.
                        bool esTipoEntregaBienes = tipoOperacionSii == eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta
                            || tipoOperacionSii == eTipoOperacionEmitidasSII.ComunitariaSujetaExenta
                            || tipoOperacionSii == eTipoOperacionEmitidasSII.NacionalSujetaExenta
                            || tipoOperacionSii == eTipoOperacionEmitidasSII.ComunitariaSujetaExenta;

                        if (esTipoEntregaBienes && !isCertPartSujOpEntServ)
                        {
                            bool esNifEspecial = NifClienteEsEspecialOperaciones(nifCliente_NORMAL);

                            // Exempt entries are produced here for non-community exempt types when
                            // the customer is foreign or the NIF is special, and for national
                            // exempt types with a domestic, non-special customer. Any other case,
                            // such as a community exempt type, is reported below as subject with
                            // its rate.
                            if ((tipoOperacionSii != eTipoOperacionEmitidasSII.ComunitariaSujetaExenta && (esClienteExtracomunitario || esClienteIntracomunitario || esNifEspecial))
                                || (!esClienteExtracomunitario && !esClienteIntracomunitario && !esNifEspecial && tipoOperacionSii == eTipoOperacionEmitidasSII.NacionalSujetaExenta))
                            {
                                //CASO CLIENTES IVA exento en factura
                                if (string.IsNullOrWhiteSpace(datosFacturaRow.Siiexenta))
                                {
                                    GenerateTrace("GenerateVerifactuDataInternal: Rellenando desglose IVA por operacion de bienes exento desde columna IVA", "");

                                    OperacionExentaEnum causa;

                                    if (string.IsNullOrWhiteSpace(datosFacturaRow.Siicasuex))
                                    {
                                        //cli. NORMAL a exento sin causa , pero la operacion es venta no sujeta a iva según modelo APLICACION IVA
                                        if (oper.Equals(19))
                                        {
                                            if (iva._Tipo == 1)
                                                causa = OperacionExentaEnum.E6;
                                            else
                                                causa = OperacionExentaEnum.E4;
                                        }
                                        else
                                        {
                                            causa = OperacionExentaEnum.E1;
                                        }
                                    }
                                    else
                                    {
                                        bool soportado = iva._Tipo.Equals(1);

                                        string valorCausa = soportado ? datosFacturaRow.Siicaseca : datosFacturaRow.Siicasuex;

                                        causa = ObtenerCausaSujetaExentaEnBaseSiicasuex(valorCausa, soportado);
                                    }

                                    DetalleCom desgloseSujetoExento = new DetalleCom
                                    {
                                        Impuesto = MapIVAtoImpuesto(iva._Tipo),
                                        ImpuestoSpecified = true,
                                        ClaveRegimen = outIdOperacionesTrascenTributaria,
                                        ClaveRegimenSpecified = true,

                                        Item_OperacionExenta = causa,

                                        BaseImponibleOimporteNoSujeto = CalcularBaseIvaAplicandoEntregas(iva, datosFactura, entregasFactura)
                                    };

                                    facturaPrincipalCom.AddDesglose(desgloseSujetoExento);
                                    continue;
                                }

                                //solo la primera vez
                                if (desgloseExentoAnadido)
                                    continue;

                                GenerateTrace("GenerateVerifactuDataInternal: Rellenando desglose IVA por operacion de bienes exento desde columna SIIEXENTA", "");

                                List<string> causas = GetAllSimpleValuesFromXML(datosFacturaRow.Siiexenta, "causa");
                                List<string> basesImponibles = GetAllSimpleValuesFromXML(datosFacturaRow.Siiexenta, "base");

                                basesImponibles = CalcularBasesExentasAplicandoEntregas(basesImponibles, datosFactura, entregasFactura);

                                for (int i = 0; i < basesImponibles.Count; i++)
                                {
                                    DetalleCom detalleSujetoExento = new DetalleCom
                                    {
                                        Impuesto = MapIVAtoImpuesto(iva._Tipo),
                                        ImpuestoSpecified = true,
                                        ClaveRegimen = outIdOperacionesTrascenTributaria,
                                        ClaveRegimenSpecified = true
                                    };

                                    detalleSujetoExento.Item_OperacionExenta = ObtenerCausaSujetaExentaEnBaseSiiexenta(causas[i].Trim(), iva._Tipo.Equals(1));
                                    detalleSujetoExento.BaseImponibleOimporteNoSujeto = basesImponibles[i].Trim().Replace(",", ".");

                                    facturaPrincipalCom.AddDesglose(detalleSujetoExento);
                                }

                                desgloseExentoAnadido = true;
                                continue;
                            }

                            GenerateTrace("Verifactu: Rellenando desglose IVA por tipo operación, Iva de entrega de bienes no exento", "");

                            CalificacionOperacionEnum calificacion;

                            // S1/S2 depends only on the special rule here. Neither certification
                            // flags nor regime "03" are tested.
                            if (tieneReglaEspecialObra)
                            {
                                if (oper.Equals(19) || oper.Equals(36) || oper.Equals(37))
                                    calificacion = CalificacionOperacionEnum.S1;
                                else if (!TipoFacturaAptoParaS2(iva._Codigo, facturaPrincipalCom.TipoFactura))
                                    calificacion = CalificacionOperacionEnum.S1;
                                else
                                    calificacion = CalificacionOperacionEnum.S2;
                            }
                            else
                            {
                                calificacion = CalificacionOperacionEnum.S1;
                            }

                            GenerateTrace("GenerateVerifactuDataInternal: Leidas bases de IVA. Rellenando DesgloseIVA componente", "");

                            DetalleCom desgloseIvaSujNoExent = new DetalleCom()
                            {
                                Impuesto = MapIVAtoImpuesto(iva._Tipo),
                                ImpuestoSpecified = true,
                                ClaveRegimen = outIdOperacionesTrascenTributaria,
                                ClaveRegimenSpecified = true,
                                Item_CalificacionOperacion = calificacion
                            };


                            // Same amount derivation as the other subject entries. The surcharge
                            // is sent only when its rate is non-zero, and quota plus surcharge go
                            // into cuotaTotal.
                            DetalleIvaConEntregas desgloseIvaSujNoExent303ConEntregas_2 = new DetalleIvaConEntregas(iva, datosFactura, entregasFactura);

                            desgloseIvaSujNoExent.TipoImpositivo = desgloseIvaSujNoExent303ConEntregas_2.TipoImpositivo.ToString(_mascaraParaCertificacion).Replace(",", ".");
                            desgloseIvaSujNoExent.BaseImponibleOimporteNoSujeto = TratarImporte(datosFactura, desgloseIvaSujNoExent303ConEntregas_2.BaseIva, _mascaraParaCertificacion);

                            desgloseIvaSujNoExent.CuotaRepercutida = TratarImporte(datosFactura, desgloseIvaSujNoExent303ConEntregas_2.TotalIva, _mascaraParaCertificacion);

                            if (desgloseIvaSujNoExent303ConEntregas_2.TipoRecargoEquivalencia != 0)
                            {
                                desgloseIvaSujNoExent.TipoRecargoEquivalencia = desgloseIvaSujNoExent303ConEntregas_2.TipoRecargoEquivalencia.ToString(_mascaraParaCertificacion).Replace(",", ".");
                                desgloseIvaSujNoExent.CuotaRecargoEquivalencia = TratarImporte(datosFactura, desgloseIvaSujNoExent303ConEntregas_2.CuotaRecargoEquivalencia, _mascaraParaCertificacion);
                            }

                            facturaPrincipalCom.AddDesglose(desgloseIvaSujNoExent);

                            cuotaTotal += desgloseIvaSujNoExent303ConEntregas_2.TotalIva + desgloseIvaSujNoExent303ConEntregas_2.CuotaRecargoEquivalencia;
                            continue;
                        }

                        GenerateTrace("GenerateVerifactuDataInternal: Rellenando desglose IVA por operacion de bienes no sujeto desde columna IVA", "");

                        // Lines that are neither goods-exempt types nor services, plus services
                        // certification lines, end as not subject with the Siicanosu
                        // qualification.
                        CalificacionOperacionEnum calificacionNoSujetoBienes = ConvertirSiicanosuToCalificacionOperacion(datosFacturaRow.Siicanosu);

                        DetalleCom desgloseNoSujetoBienes = new DetalleCom
                        {
                            Impuesto = MapIVAtoImpuesto(iva._Tipo),
                            ImpuestoSpecified = true,
                            ClaveRegimen = outIdOperacionesTrascenTributaria,
                            ClaveRegimenSpecified = true,
                            Item_CalificacionOperacion = calificacionNoSujetoBienes,
                            BaseImponibleOimporteNoSujeto = CalcularBaseIvaAplicandoEntregas(iva, datosFactura, entregasFactura).Trim()
                        };

                        facturaPrincipalCom.AddDesglose(desgloseNoSujetoBienes);
                    }
                    #endregion Asignacion Operacion, Regimen Especial o Trascendencia e IvaNosujeto
                }

                // The accumulated quota is formatted with TratarImporte before being added to
                // CuotaTotal. The raw decimal is kept in the parameters.
                facturaPrincipalCom.CuotaTotal += TratarImporte(datosFactura, cuotaTotal, _mascaraParaCertificacion);

                XML_generator_parameters.CuotaTotal = cuotaTotal;

                // Recomputed with the same inputs as the Macrodato check, so both always agree.
                decimal importeTotal = GetImporteTotalFactura(datosFactura, entregasFactura);

                facturaPrincipalCom.ImporteTotal = TratarImporte(datosFactura, importeTotal, _mascaraParaCertificacion);

                XML_generator_parameters.ImporteTotal = importeTotal;
                #endregion desglose

                #region Encadenamiento
                // A previous document links this record to it. The issuer NIF and hash come from
                // its control record, and the number is series plus number, both trimmed. A
                // missing control record leaves the issuer empty, which stops the method.
                if (!string.IsNullOrWhiteSpace(XML_generator_parameters.NumDocumentoAnterior))
                {
                    EstvericerDTO dto_estvericert = ObtenerRegistroEstvericert(XML_generator_parameters.SerieDocumentoAnterior, XML_generator_parameters.NumDocumentoAnterior);

                    EncadenamientoFacturaAnteriorCom facturaAnterior = new EncadenamientoFacturaAnteriorCom
                    {
                        IDEmisorFactura = dto_estvericert != null ? NormalizarCaracteresNif(dto_estvericert.Cif_emp.Trim()) : "",
                        NumSerieFactura = XML_generator_parameters.SerieDocumentoAnterior.Trim() + XML_generator_parameters.NumDocumentoAnterior.Trim(),
                        FechaExpedicionFactura = XML_generator_parameters.FechaDocumentoAnterior?.ToString(MASACARA_FECHA) ?? "",
                        Huella = dto_estvericert != null ? dto_estvericert.Huella.Trim() : ""
                    };

                    if (string.IsNullOrWhiteSpace(facturaAnterior.IDEmisorFactura))
                    {
                        ErrorMessage = "Se ha producido una incidencia en la generación de la huella del registro de certificación. Intente certificarlo nuevamente";
                        return false;
                    }

                    facturaPrincipalCom.Encadenamiento = new RegistroFacturacionAltaTypeEncadenamientoCom() { Item_RegistroAnterior = facturaAnterior };
                }
                else
                {
                    // Without a previous document, the record is marked as the first of the chain.
                    facturaPrincipalCom.Encadenamiento = new RegistroFacturacionAltaTypeEncadenamientoCom() { Item_PrimerRegistroCadena = PrimerRegistroCadenaEnum.S };
                }

                //Mantenemos para guardar en el regitro de cetificacion
                XML_generator_parameters.Encadena = (RegistroFacturacionAltaTypeEncadenamientoCom)facturaPrincipalCom.Encadenamiento;
                #endregion encadenamiento

                #region INFORMACION_SIST_GENERADOR
                // System data carries the terminal from the parameters. The first argument is an
                // empty string.
                facturaPrincipalCom.SistemaInformatico = Generar_SistemaInformaticoCom("", XML_generator_parameters.Terminal);

                // The generation timestamp is parsed from the HoraCertificacion string with the
                // current culture and marked as local time.
                facturaPrincipalCom.FechaHoraHusoGenRegistro = DateTime.SpecifyKind(Convert.ToDateTime(XML_generator_parameters.HoraCertificacion?.Trim()), DateTimeKind.Local);
                #endregion INFORMACION_SIST_GENERADOR

                // Ordinary invoices copy the agreement number and system agreement ID from the
                // header columns MODAUTORIZ and MODAUTORIF, trimmed at the end. Blank values are
                // skipped, and self-invoices send both as empty strings.
                if (!XML_generator_parameters.TratamientoAutofactura)
                {
                    string numAcuerdo = Convert.ToString(registroCabecera["MODAUTORIZ"]);
                    if (!string.IsNullOrWhiteSpace(numAcuerdo))
                        facturaPrincipalCom.NumRegistroAcuerdoFacturacion = numAcuerdo.TrimEnd();

                    string idAcuerdoSistFacturacion = Convert.ToString(registroCabecera["MODAUTORIF"]);
                    if (!string.IsNullOrWhiteSpace(idAcuerdoSistFacturacion))
                        facturaPrincipalCom.IdAcuerdoSistemaInformatico = idAcuerdoSistFacturacion.TrimEnd();
                }
                else
                {
                    facturaPrincipalCom.NumRegistroAcuerdoFacturacion = string.Empty;
                    facturaPrincipalCom.IdAcuerdoSistemaInformatico = string.Empty;
                }

                // Modifications and self-invoices take RefExterna from the parameters. Other
                // invoices use the header's GUID_ID, or an empty string when no header row exists.
                if (XML_generator_parameters.DatosModificables != null || XML_generator_parameters.TratamientoAutofactura)
                {
                    // REF EXTERNA
                    facturaPrincipalCom.RefExterna = XML_generator_parameters.RefExterna;
                }
                else
                    facturaPrincipalCom.RefExterna = registroCabecera != null ? Convert.ToString(registroCabecera["GUID_ID"]).TrimEnd() : string.Empty;

                // Tipo huella identificador
                facturaPrincipalCom.TipoHuella = TipoHuellaEnum.Item01;

                //----------------
                // GENERAR XML
                GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Creando la instancia del process del componente", "");
                // Creates this._process, passing it by ref, for the submission territory and the
                // invoice date. The record must be complete before GenerateCom runs below.
                CreateVerifactuProcess(outputFilename, GetTerritorioEnvio(true, ""), false, false, ref this._process, datosFactura._Fecha, -1);

                _process.ShowProgressbar = true;

                if (_process != null)
                {
                    _process.FacturasEmitidasCom = facturaPrincipalCom;
                    GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Generando el XML desde el componente", "");

                    // On success the signature, code and QR are copied from the component, and the
                    // invoice number joins the list of records created in this session but not yet
                    // sent. The log file is written before returning true.
                    if (_process.GenerateCom())
                    {
                        ErrorMessage = "";
                        GeneratedSignature = _process.SignatureString;
                        GeneratedCode = _process.GetStringVerifactu;
                        GeneratedQR = _process.GetStringQR;

                        GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Todo correcto, devolviendo datos.", "");

                        FacturasCreadasEstaSesionSinEnviar.Add(datosFactura._Factura.Trim());

                        GenerateInfoFileLog();

                        return true;
                    }
                    else
                    {
                        // The component's error detail goes both to the trace and to ErrorMessage.
                        // Execution then falls through to the final return false.
                        GenerateTrace($"CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Componente devuelve error: {_process.InfoError.Detalle}", "");
                        ErrorMessage = "Proceso de generación terminado con incidencias. Consulta el fichero de Log para ver los detalles." + Environment.NewLine + Environment.NewLine + $"Error: {_process.InfoError.Detalle}";
                        GenerateInfoFileLog();
                    }
                }
            }
            catch (Exception Ex)
            {
                // Covers exceptions raised in any stage, including the NotSupportedException from
                // the fiscal identity block. The exception is traced, registered through
                // DataAccess, and its message is exposed in ErrorMessage.
                GenerateTrace($"CertificationAdapterVerifactu.GenerateVerifactuDataInternal: Excepción durante la generación.{Ex.Message}", "");

                DataAccess.Registrar_Error(Ex);

                ErrorMessage = $"Error durante el proceso de generación. Mensaje: {Ex.Message}";
            }
            finally
            {
                // Runs after every return, including the successful one. The component's outputs
                // have already been copied by then, so disposing the record does not affect them.
                if (facturaPrincipalCom != null)
                {
                    facturaPrincipalCom.Dispose();
                    facturaPrincipalCom = null;
                }
            }
            // Reached when generation reports an error, when an exception was caught, or when
            // _process is null after creation.
            return false;
        }
        #endregion
        #endregion
    }
}
