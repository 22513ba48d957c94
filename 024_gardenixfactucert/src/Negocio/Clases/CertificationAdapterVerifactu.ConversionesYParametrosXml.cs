/*
 * Turns the numeric and string codes held by the invoicing data into the Verifactu enum values
 * used when building certification records, writes an optional diagnostic log beside the output
 * file, and defines the value types that carry per-invoice record parameters and customer or
 * supplier data. The converters are plain switch lookups. ConvertirTipoIdFiscal and
 * ConvertirSiicanosuToCalificacionOperacion throw NotSupportedException on unknown codes, while
 * the exemption lookups fall back to E1. GenerateInfoFileLog only reads the shared _process state,
 * so it reports whatever earlier processing has already set there. DatosDeFactura chooses its data
 * source by the runtime type of the accounting generator: sales take the customer, and purchases
 * (self-billing) take the supplier plus a customer found through the data-access object.
 */
using CallaBex.Verifactu.Entities;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Interficies;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docscompra;
using brinoria.empresa;
using brinoria.functions;
using brinoria.@global;
using System;
using System.IO;
using Unity;
using gardenix.fendezo.Negocio.Clases;

namespace gardenix.factucert.Negocio.Clases
{
    public partial class CertificationAdapterVerifactu : CertificationAdapter, ICertificationManager, IDisposable
    {
        /// <summary>
        /// Codes 1 and 2 both give Item02, so the mapping cannot be reversed. Any code outside 1 to
        /// 7, including 0, throws NotSupportedException with the code in its message, so callers
        /// must not pass an unset value here.
        /// </summary>
        private PersonaFisicaJuridicaIDTypeEnum ConvertirTipoIdFiscal(int tipoIdFiscal50)
        {
            switch (tipoIdFiscal50)
            {
                case 1:
                case 2:
                    return PersonaFisicaJuridicaIDTypeEnum.Item02;
                case 3:
                    return PersonaFisicaJuridicaIDTypeEnum.Item03;
                case 5:
                    return PersonaFisicaJuridicaIDTypeEnum.Item05;
                case 4:
                    return PersonaFisicaJuridicaIDTypeEnum.Item04;
                case 6:
                    return PersonaFisicaJuridicaIDTypeEnum.Item06;
                case 7:
                    return PersonaFisicaJuridicaIDTypeEnum.Item07;
                default:
                    throw new NotSupportedException(string.Format("Tipo documento {0} no contemplado", tipoIdFiscal50));
            }
        }

        /// <summary>
        /// Only 1 and 2 are accepted, so 2 returns N2, while 0 or 3 throws. A stored value that was
        /// never filled in therefore stops the conversion instead of defaulting.
        /// </summary>
        private CalificacionOperacionEnum ConvertirSiicanosuToCalificacionOperacion(int siicanosu)
        {
            CalificacionOperacionEnum result;

            switch (siicanosu)
            {
                case 1:
                    result = CalificacionOperacionEnum.N1;
                    break;
                case 2:
                    result = CalificacionOperacionEnum.N2;
                    break;
                default:
                    throw new NotSupportedException(string.Format("No se reconoce el valor {0} como convertible a CalificacionOperacionEnum", siicanosu));
            }

            return result;
        }

        /// <summary>
        /// Codes "1" to "4" map straight across. From "5" up the result depends on esIgic: with
        /// esIgic true "6" gives E6, with false it gives E5, so non-IGIC codes drop by one and both
        /// "4" and "5" give E4. A null, empty or unknown code matches no case and keeps the E1
        /// start value, with no exception.
        /// </summary>
        private OperacionExentaEnum ObtenerCausaSujetaExentaEnBaseSiicasuex(string tcCausa, bool esIgic)
        {
            // This start value is the result whenever no case matches.
            OperacionExentaEnum tipo = OperacionExentaEnum.E1;

            switch (tcCausa)
            {
                case "1":
                    tipo = OperacionExentaEnum.E1;
                    break;
                case "2":
                    tipo = OperacionExentaEnum.E2;
                    break;
                case "3":
                    tipo = OperacionExentaEnum.E3;
                    break;
                case "4":
                    tipo = OperacionExentaEnum.E4;
                    break;
                case "5":
                    tipo = esIgic ? OperacionExentaEnum.E5 : OperacionExentaEnum.E4;
                    break;
                case "6":
                    tipo = esIgic ? OperacionExentaEnum.E6 : OperacionExentaEnum.E5;
                    break;
                case "7":
                    tipo = esIgic ? OperacionExentaEnum.E7 : OperacionExentaEnum.E6;
                    break;
            }

            return tipo;
        }

        /// <summary>
        /// Uses exactly the same table as ObtenerCausaSujetaExentaEnBaseSiicasuex, including the E1
        /// fallback and the one-step drop for non-IGIC codes "5" to "7", so both give the same enum
        /// for the same code.
        /// </summary>
        private OperacionExentaEnum ObtenerCausaSujetaExentaEnBaseSiiexenta(string tcCausa, bool esIgic)
        {
            OperacionExentaEnum tipo = OperacionExentaEnum.E1;

            switch (tcCausa)
            {
                case "1":
                    tipo = OperacionExentaEnum.E1;
                    break;
                case "2":
                    tipo = OperacionExentaEnum.E2;
                    break;
                case "3":
                    tipo = OperacionExentaEnum.E3;
                    break;
                case "4":
                    tipo = OperacionExentaEnum.E4;
                    break;
                case "5":
                    tipo = esIgic ? OperacionExentaEnum.E5 : OperacionExentaEnum.E4;
                    break;
                case "6":
                    tipo = esIgic ? OperacionExentaEnum.E6 : OperacionExentaEnum.E5;
                    break;
                case "7":
                    tipo = esIgic ? OperacionExentaEnum.E7 : OperacionExentaEnum.E6;
                    break;
            }

            return tipo;
        }

        /// <summary>
        /// Writes a plain-text .log next to _process.OutputFileName holding the send host, the hash
        /// string, the QR URL and text, and any component error detail. It runs only when the
        /// setting, after trimming and upper-casing, equals "SI" or "PERMANENTE", so " si " also
        /// turns it on. Exceptions inside the try block go to DataAccess.Registrar_Error and are
        /// swallowed, so logging does not interrupt the caller.
        /// </summary>
        private void GenerateInfoFileLog()
        {
            // A blank or whitespace setting skips all logging.
            var loggingSecurityPoints = FUNCTIONS.LeerConfigIni("[PRUEVAS]", "", "");
            if (!string.IsNullOrWhiteSpace(loggingSecurityPoints))
            {
                if (loggingSecurityPoints.Trim().ToUpper() == "SI"
                    || loggingSecurityPoints.Trim().ToUpper() == "PERMANENTE")
                {
                    try
                    {
                        string outputFileName = string.Empty;
                        string logFileName = string.Empty;
                        string verifactuSendFactHost = string.Empty;
                        string verifactuOutputQRUrl = string.Empty;
                        string verifactuOutputStringQR = string.Empty;
                        string verifactuGetStringVerifactu = string.Empty;

                        outputFileName = _process.OutputFileName;
                        // Keeps the directory and swaps the extension, so an output of
                        // C:\out\fac1.xml gives C:\out\fac1.log. A bare file name has an empty
                        // directory, so the log is then resolved against the current directory.
                        logFileName = Path.Combine(Path.GetDirectoryName(outputFileName), Path.GetFileNameWithoutExtension(outputFileName) + ".log");

                        // A log from an earlier run is removed and an empty file created, so the
                        // log exists and starts empty even if writing fails below.
                        if (File.Exists(logFileName))
                        {
                            File.Delete(logFileName);
                        }
                        File.Create(logFileName).Dispose();

                        // SendFact may be null. The ?. then leaves the host null and the blank
                        // check below omits that line, but Config itself is read without a null
                        // check.
                        verifactuSendFactHost = _process.Config.SendFact?.Host;
                        verifactuOutputQRUrl = _process.Config.UrlQR;
                        verifactuOutputStringQR = _process.GetStringQR;
                        verifactuGetStringVerifactu = _process.GetStringVerifactu;

                        // Each optional line is written only when its value is non-blank, so a log
                        // always has at least the Fichero line.
                        using (StreamWriter sw = new StreamWriter(logFileName, false))
                        {
                            sw.WriteLine("Fichero: " + outputFileName);

                            if (!string.IsNullOrWhiteSpace(verifactuSendFactHost))
                            {
                                sw.WriteLine("Url para envio: " + verifactuSendFactHost);
                            }

                            if (!string.IsNullOrWhiteSpace(verifactuGetStringVerifactu))
                            {
                                sw.WriteLine("Huella: " + verifactuGetStringVerifactu + " ");
                            }

                            if (!string.IsNullOrWhiteSpace(verifactuOutputQRUrl))
                            {
                                sw.WriteLine("Url para QR: " + verifactuOutputQRUrl);
                            }

                            if (!string.IsNullOrWhiteSpace(verifactuOutputStringQR))
                            {
                                sw.WriteLine("QR generado: " + verifactuOutputStringQR);
                            }

                            // InfoError is checked for null before Detalle is read, because no
                            // error may have been recorded.
                            if (_process.InfoError != null && !string.IsNullOrWhiteSpace(_process.InfoError.Detalle))
                            {
                                sw.WriteLine("Error componente: " + _process.InfoError.Detalle);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DataAccess.Registrar_Error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Declares a delegate type with no parameters and no return value, nested in this class.
        /// </summary>
        private delegate void delegadeParaExecuteMassiveSend_Internal();
    }

    /// <summary>
    /// Being a struct, this is copied whole on assignment or when passed by value. The
    /// reference-typed members such as Encadena and DatosModificables still point to the same
    /// objects after a copy.
    /// </summary>
    public struct Certification_XML_Parameters
    {
        public string NumSerieFactura { get; set; }
        public string FechaOperacion { get; set; }
        public string FechaExpedFactura { get; set; }
        public decimal CuotaTotal { get; set; }
        public decimal ImporteTotal { get; set; }
        public string TipoFactura { get; set; }
        public RegistroFacturacionAltaTypeEncadenamientoCom Encadena { get; set; }
        public string NombreClienteFinal { get; set; }
        public string NumDocumentoBorrador;
        public string RefExterna { get; set; }
        public string IdFc { get; set; }
        public string SerieDocumentoAnterior;
        public string NumDocumentoAnterior;
        /// <summary>
        /// Nullable, so a missing previous document can carry no date rather than a default
        /// DateTime.
        /// </summary>
        public DateTime? FechaDocumentoAnterior;
        public string FirmaDocumentoAnterior;
        public string HoraCertificacion;
        public DatosModificablesFraCertifVerifactu DatosModificables { get; set; }
        public string NumDocumentoCertificado { get; set; }
        public bool TratamientoAutofactura { get; set; }
        public string Terminal { get; set; }
    }

    /// <summary>
    /// The annulment counterpart of Certification_XML_Parameters. It keeps the same value-copy
    /// behaviour and adds two HuellaDetalle values.
    /// </summary>
    public struct Certification_Annulment_XML_Parameters
    {
        public string NumDocumentoCertificado { get; set; }
        public string NumSerieFactura { get; set; }
        public string FechaOperacion { get; set; }
        public string FechaExpedFactura { get; set; }
        public decimal CuotaTotal { get; set; }
        public decimal ImporteTotal { get; set; }
        public string TipoFactura { get; set; }
        public RegistroFacturacionAnulacionTypeEncadenamientoCom Encadena { get; set; }
        public string RefExterna { get; set; }
        public HuellaDetalle HuellaOriginal;
        public HuellaDetalle HuellaUltimaCertificacion;
        public string HoraCertificacion;
    }

    /// <summary>
    /// Collects DescFac and Letra from either document type. A purchase delivery note has no letter
    /// here, so its constructor sets Letra to an empty string.
    /// </summary>
    internal struct DatosDeDocumento
    {
        public string Letra;
        public string DescFac;

        public DatosDeDocumento(ewDocCompraALBARAN documento)
        {
            DescFac = documento._Cabecera._DescFac;
            Letra = "";
        }

        public DatosDeDocumento(brinoria.docventatpv.obveVanTPV documento)
        {
            DescFac = documento._Cabecera._DescFac;
            Letra = documento._Letra;
        }
    }

    /// <summary>
    /// Flattens customer data, and for self-billing supplier data too, into one set of fields so
    /// later steps need not know which generator produced the invoice.
    /// </summary>
    internal struct DatosDeFactura
    {
        public string NIF;
        public string Codigo;
        public string Pais;
        public int TipoNacionalidad;
        public bool EsClienteContado;
        public string Nombre;
        public string RazonComercial;
        public string CodPost;
        public string Direccion;
        public bool Recargo;
        public string NIFProveedor;
        public string NombreProveedor;
        public string RazonComercialProveedor;

        /// <summary>
        /// Every branch assigns all thirteen fields, which a struct constructor must do. Any field
        /// left out of a new branch would stop the constructor from compiling.
        /// </summary>
        public DatosDeFactura(AsientosFacturasGenerador datosFactura, ICertificationDA dataAcces)
        {
            // In the sales branch the supplier fields are blank, so their presence alone marks a
            // self-billed invoice.
            if (datosFactura is AsientosFacturasVentaGenerador)
            {
                var ventaGenerador = (AsientosFacturasVentaGenerador)datosFactura;
                NIF = ventaGenerador._oCliente._NIF;
                Codigo = ventaGenerador._oCliente._Codigo;
                Pais = ventaGenerador._oCliente._Pais;
                TipoNacionalidad = (int)ventaGenerador._oCliente._TipoCliente;
                // Each construction makes one extra data-access call to decide whether the
                // customer is a cash customer.
                EsClienteContado = dataAcces.EsClienteContado(ventaGenerador._oCliente._Codigo);
                Nombre = ventaGenerador._oCliente._Nombre;
                RazonComercial = ventaGenerador._oCliente._RazonComercial;
                CodPost = ventaGenerador._oCliente._CodPost;
                Direccion = ventaGenerador._oCliente._Direccion;
                Recargo = ventaGenerador._oCliente._Recargo;
                NIFProveedor = "";
                NombreProveedor = "";
                RazonComercialProveedor = "";
            }
            else if (datosFactura is AsientosFacturasCompraGenerador) // AUTOFACTURA
            {
                var compraGenerador = (AsientosFacturasCompraGenerador)datosFactura;
                NIFProveedor = compraGenerador._oProveedor._NIF;
                NombreProveedor = compraGenerador._oProveedor._Nombre;
                RazonComercialProveedor = compraGenerador._oProveedor._RazonComercial;
                // The company code comes from the global variable "wc_empresa" and, with the
                // invoice and supplier code, identifies the customer linked to the self-billed
                // invoice.
                var empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                var factura = compraGenerador._Factura;
                var codigo = compraGenerador._oProveedor._Codigo;
                var codigoClienteAutofactura = dataAcces.ObtenerCodigoClienteAutofactura(empresa, factura, codigo);
                // When no linked customer is found, the customer fields are blanked but the
                // supplier fields set above are kept.
                if (!string.IsNullOrWhiteSpace(codigoClienteAutofactura))
                {
                    // The customer record is built from the code returned by the lookup, and its
                    // fields are copied the same way as in the sales branch.
                    var oCliente = new Cliente(codigoClienteAutofactura);
                    NIF = oCliente._NIF;
                    Codigo = oCliente._Codigo;
                    Pais = oCliente._Pais;
                    TipoNacionalidad = (int)oCliente._TipoCliente;
                    EsClienteContado = dataAcces.EsClienteContado(oCliente._Codigo);
                    Nombre = oCliente._Nombre;
                    RazonComercial = oCliente._RazonComercial;
                    CodPost = oCliente._CodPost;
                    Direccion = oCliente._Direccion;
                    Recargo = oCliente._Recargo;
                }
                else
                {
                    NIF = "";
                    Codigo = "";
                    Pais = "";
                    TipoNacionalidad = 0;
                    EsClienteContado = false;
                    Nombre = "";
                    RazonComercial = "";
                    CodPost = "";
                    Direccion = "";
                    Recargo = false;
                }
            }
            else
            {
                // Any other generator type gives all-empty data without throwing, so downstream
                // code must cope with blank NIF and name values.
                NIF = "";
                Codigo = "";
                Pais = "";
                TipoNacionalidad = 0;
                EsClienteContado = false;
                Nombre = "";
                RazonComercial = "";
                CodPost = "";
                Direccion = "";
                Recargo = false;
                NIFProveedor = "";
                NombreProveedor = "";
                RazonComercialProveedor = "";
            }
        }
    }
}
