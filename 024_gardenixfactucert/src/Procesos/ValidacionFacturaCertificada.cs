/*
 * Checks that a sales invoice or a point-of-sale ticket meets the conditions for certification.
 * Each class is one validation step derived from ValidacionFacturaCertificada. Its _Execute
 * computes a pass/fail flag, records it through _NewResult with a message and a severity, and
 * returns the flag. Invoice steps take a draft identifier, read the first row of a header
 * DataTable, or take an IAsientosFacturasGenerador. Ticket steps take an obveVanTPV document. The
 * date, VAT-type and lot rules themselves are delegated to FunctionsFactuCert, and configuration
 * is read from FACTUCERT._FactuCertConfig.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.docventatpv;

using brinoria.@global;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.DataAccess.Dto;

namespace gardenix.factucert.Procesos
{
    /// <summary>
    /// Validación de los datos de la factura rectificativa.
    /// </summary>
    public class ValidacionFacturaRectificativa : ValidacionFacturaCertificada
    {
        /// <summary>
        /// Draft identifier that acts as the on/off switch for the check: when it is blank,
        /// _Execute records nothing and returns true.
        /// </summary>
        private string _cBorrador = string.Empty;
        /// <summary>
        /// Header data of the document; only its first row is read, in the columns fact_rect,
        /// siiorican and siiorifra.
        /// </summary>
        private DataTable _dtDatosDocumento;

        public override string _Descripcion { get { return "Validación datos factura rectificativa"; } }

        public ValidacionFacturaRectificativa(string tcBorrador, DataTable tdtDatosDocumento)
        {
            _cBorrador = tcBorrador;
            _dtDatosDocumento = tdtDatosDocumento;
        }

        /// <summary>
        /// Passes whenever the table is null or empty, or fact_rect is false, and then records Info
        /// with an empty message. For a corrective invoice it fails only when siiorican is 0, or is
        /// 1 with siiorifra blank; any other count passes whatever siiorifra holds.
        /// </summary>
        public override bool _Execute()
        {
            bool lResult = true;
            if (!string.IsNullOrWhiteSpace(_cBorrador))
            {
                string cMensaje = string.Empty;
                TipoMensaje tipoMensaje;
                if (_dtDatosDocumento != null && _dtDatosDocumento.Rows.Count > 0)
                {
                    DataRow drDatosDocumento = _dtDatosDocumento.Rows[0];
                    if (Convert.ToBoolean(drDatosDocumento["fact_rect"]))
                    {
                        int nRectificadas = Convert.ToInt32(drDatosDocumento["siiorican"]);
                        string cFacturaRectificada = Convert.ToString(drDatosDocumento["siiorifra"]);
                        // Example: fact_rect true, siiorican 1 and siiorifra "" gives false and an
                        // Error. The same row with siiorican 2 passes, because the invoice-number
                        // test applies only when the count is exactly 1.
                        if (nRectificadas == 0 || (nRectificadas == 1 && string.IsNullOrWhiteSpace(cFacturaRectificada)))
                        {
                            lResult = false;
                        }
                    }
                }
                // Even a successful run records an entry, with Info and an empty message, so every
                // executed step leaves a result.
                tipoMensaje = TipoMensaje.Info;
                if (!lResult)
                {
                    tipoMensaje = TipoMensaje.Error;
                    cMensaje = "La factura que intenta contabilizar es una factura rectificativa, es necesario informar el tipo de rectificación y los datos de la factura que se rectifica.";
                }
                _NewResult(lResult, cMensaje, tipoMensaje);
            }
            return lResult;
        }
    }

    /// <summary>
    /// Validación de rectificaciones por sustitución.
    /// </summary>
    public class ValidacionRectificaciones : ValidacionFacturaCertificada
    {
        private string _cBorrador = string.Empty;
        /// <summary>
        /// Ticket flag: it switches the message wording to the ticket form and turns off the
        /// multi-invoice database path in _Execute.
        /// </summary>
        private bool _lTicket;
        private DataTable _dtDatosDocumento;

        /// <summary>
        /// Data-access object resolved from the global dependency injector when the validation is
        /// constructed; only ObtenerDatosRectificadasMultiplesFacturas uses it.
        /// </summary>
        private gardenix.factucert.DataAccess.Interfaz.ICertificationDA DataAccess = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<gardenix.factucert.DataAccess.Interfaz.ICertificationDA>();

        public override string _Descripcion { get { return "Validación de rectificación por sustitución"; } }

        public ValidacionRectificaciones(string tcBorrador, DataTable tdtDatosDocumento, bool tlTicket = false)
        {
            _cBorrador = tcBorrador;
            _dtDatosDocumento = tdtDatosDocumento;
            _lTicket = tlTicket;
        }

        /// <summary>
        /// Only documents whose siioritip is "S" are inspected; any other value leaves the result
        /// true. A failure is recorded as a Warning, not an Error, and the method still returns
        /// false.
        /// </summary>
        public override bool _Execute()
        {

            bool lResult = true;
            // Wording placed in the failure message; it becomes "sustitución" only when the
            // tboritip column exists and holds "S".
            string cTipoRectificativa = "diferencias";
            #region COMPROBACIÓN DE IMPORTES RECTIFICACIÓN
            if (!string.IsNullOrWhiteSpace(_cBorrador))
            {
                string cMensaje = string.Empty;
                TipoMensaje tipoMensaje;
                // Si el el documento es de rectificativas por sustitución se compruba que los importes de la cabecera son distintos de 0.00 =>(siioribas + siioriiva + siiorirec != "").                     
                if (_dtDatosDocumento != null && _dtDatosDocumento.Rows.Count > 0)
                {

                    DataRow drDatosDocumento = _dtDatosDocumento.Rows[0];
                    if (Convert.ToString(drDatosDocumento["siioritip"]).Equals("S"))
                    {  // Se tiene que comprobar si es por multiples factura
                        // For an invoice whose siiorican is 2, the totals come from the database
                        // rows of every rectified invoice. Tickets, and every other count, use the
                        // three amounts stored in the header row.
                        if (!_lTicket && Convert.ToInt16(drDatosDocumento["siiorican"]).Equals(2))
                        {
                            lResult = ValidacionVariasFacturas(Convert.ToString(drDatosDocumento["factura"]));
                        }
                        else
                        {
                            // Fails only when base, VAT and surcharge are all exactly zero. For
                            // example, base 0.00, VAT 0.00 and surcharge 0.01 passes.
                            lResult = !(Convert.ToDecimal(drDatosDocumento["siioribas"]) == 0.00m && Convert.ToDecimal(drDatosDocumento["siioriiva"]) == 0.00m && Convert.ToDecimal(drDatosDocumento["siiorirec"]) == 0.00m);
                        }
                    }

                    // Checking that the column exists first keeps tables without tboritip from
                    // throwing an exception on the indexer. The label is looked up only after a
                    // failure, because it is used only in the message.
                    if (!lResult && _dtDatosDocumento.Columns.Contains("tboritip") && Convert.ToString(drDatosDocumento["tboritip"]).Equals("S"))
                    {
                        cTipoRectificativa = "sustitución";
                    }

                }
                tipoMensaje = (lResult ? TipoMensaje.Info : TipoMensaje.Warning);
                if (!lResult)
                {
                    string cTipoDocumento = _lTicket ? "El ticket" : "La factura";
                    string cRectificativa = _lTicket ? "rectificativo" : "rectificativa";
                    // Example for an invoice with the default label: "La factura que intenta
                    // certificar es rectificativa de tipo diferencias, la base, cuota y recargo
                    // del documento rectificado que ha informado es 0.00."
                    cMensaje = (cTipoDocumento) + " que intenta certificar es " + cRectificativa + " de tipo " + cTipoRectificativa + ", la base, cuota y recargo del documento rectificado que ha informado es 0.00.";
                    // Ticket messages end with two extra line breaks; invoice messages do not.
                    if (_lTicket) { cMensaje += System.Environment.NewLine + System.Environment.NewLine; }
                }
                _NewResult(lResult, cMensaje, tipoMensaje);
            }
            #endregion
            return lResult;
        }

        /// <summary>
        /// Método para obtener los datos referidos al documento (tipo rectificativa por sustitución).
        /// Se recorren las facturas (para cuando hay multi factura/s) y
        /// se realiza la suma para obtener el total de las facturas: BASE IVA, IVA y RECARGO.
        /// </summary>
        private bool ValidacionVariasFacturas(string tcDocumento)
        {
            // The totals start at zero, so a null or empty result from the data access keeps all
            // three at zero and the method returns false.
            decimal nBaseIva = 0.00m;
            decimal nIva = 0.00m;
            decimal nRecargo = 0.00m;
            var tRectificaMultiplesFacturas = ObtenerDatosRectificadasMultiplesFacturas(tcDocumento);

            // Count() and each Sum enumerate the sequence separately. Example: two rows with bases
            // 100 and -100, VAT 21 and -21, and surcharge 0 sum to zero in every field, so the
            // check fails.
            if (tRectificaMultiplesFacturas != null && tRectificaMultiplesFacturas.Count() > 0)
            {
                nBaseIva = tRectificaMultiplesFacturas.Sum(l => l.Base_iva);
                nIva = tRectificaMultiplesFacturas.Sum(l => l.Iva);
                nRecargo = tRectificaMultiplesFacturas.Sum(l => l.Recargo);
            }

            // Succeeds when at least one of the three summed totals is non-zero.
            return !(nBaseIva == 0.00m && nIva == 0.00m && nRecargo == 0.00m);
        }

        /// <summary>
        /// Recupera de la base de datos los datos visibles en el imprimible correspondientes a las facturas relacionadas en la rectificativa.
        /// </summary>
        /// <param name="factura">Número de factura.</param>
        /// <returns>Detalle de las facturas rectificadas.</returns>
        private IEnumerable<DetalleFacturaRectificativaDTO> ObtenerDatosRectificadasMultiplesFacturas(string factura)
        {
            // The year and the company come from the global variables wc_any and wc_empresa.
            // Convert.ToString returns an empty string for null, while the ToString call on the
            // next line needs a non-null value.
            string nDocumento = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            string cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

            // The rectified invoices are looked up by year, company and the invoice number taken
            // from the header's factura column.
            return DataAccess.ObtenerDatosFacturasRectificadas(nDocumento, cEmpresa, factura);
        }
    }

    /// <summary>
    /// Validación del TIPO DE OPERACIÓN de la cabecera de la factura.
    /// </summary>
    public class ValidacionTiposOperacionAsientoFactura : ValidacionFacturaCertificada
    {
        private string _cBorrador = string.Empty;
        private DataTable _dtDatosFactura;
        public override string _Descripcion { get { return "Validación de tipos de operación de asientos"; } }
        /// <summary>
        /// Returns true, the same flag the other invoice steps in this file set that run against a
        /// draft or a generator.
        /// </summary>
        public override bool _ValidarAntesFacturar { get { return true; } }

        public ValidacionTiposOperacionAsientoFactura(string tcBorrador, DataTable tdtDatosFactura)
        {
            _cBorrador = tcBorrador;
            _dtDatosFactura = tdtDatosFactura;
        }

        /// <summary>
        /// Operations 5, 14 and 30 always fail, with their name placed in the message. Operation 28
        /// fails unless the original invoice number, date and operation date are all present. Every
        /// other code passes. The local tipoMensaje is not used; the result is always recorded as
        /// Error.
        /// </summary>
        public override bool _Execute()
        {
            bool lResult = true;
            if (!string.IsNullOrWhiteSpace(_cBorrador))
            {
                string cMensaje = string.Empty;
                string cTipoOperacion = string.Empty;
                TipoMensaje tipoMensaje = TipoMensaje.Error;
                int nOperacion = 0;
                if (_dtDatosFactura != null && _dtDatosFactura.Rows.Count > 0)
                {
                    DataRow drDatosFactura = _dtDatosFactura.Rows[0];
                    // The operacion column must hold a numeric value, because Convert.ToInt16
                    // throws on DBNull or text. nOperacion stays 0 when the table is null or
                    // empty, and the check then passes.
                    nOperacion = Convert.ToInt16(drDatosFactura["operacion"]);
                    switch (nOperacion)
                    {
                        case 5:
                            cTipoOperacion = "Entidades aseguradoras – Primas de seguro";
                            break;
                        case 14:
                            cTipoOperacion = "Entidades aseguradoras – Indemnizaciones";
                            break;
                        case 28:
                            // Example: siidevfra "A-15" with both dates set passes. A blank
                            // number, or a DBNull in either date, fails and selects the second
                            // message.
                            lResult = (!string.IsNullOrWhiteSpace(Convert.ToString(drDatosFactura["siidevfra"])) && drDatosFactura["siidevfec"] != DBNull.Value && drDatosFactura["siidevfop"] != DBNull.Value);
                            break;
                        case 30:
                            cTipoOperacion = "Factura resumen tickets";
                            break;
                        default:
                            break;
                    }
                }
                // Any recognised non-certifiable operation sets a description, and that alone
                // decides the failure for codes 5, 14 and 30.
                if (!string.IsNullOrWhiteSpace(cTipoOperacion)) { lResult = false; }
                if (!lResult)
                {
                    // Code 28 never sets cTipoOperacion, so it needs its own message about the
                    // missing original-invoice data instead of the generic text.
                    if (nOperacion != 28)
                    {
                        cMensaje = "No se puede certificar documento si el tipo de operación del mismo es "
                            + cTipoOperacion + ", porque este tipo de operaciones no se deben certificar, por lo que deberá crear una factura no certificable para registrar dicha operación.";
                    }
                    else
                    {
                        cMensaje = "No se puede certificar el documento. Para la correcta certificación del tipo de operación Factura emitida en sustitución de factura simplificada sin identificación debe informar obligatoriamente "
                            + "los datos de factura original, Número factura, fecha y fecha de operación.";
                    }
                }
                // On success the message is empty, but the severity passed is still Error.
                _NewResult(lResult, cMensaje, TipoMensaje.Error);
            }
            return lResult;
        }
    }

    /// <summary> Validación del TIPO DE IVA del documento. </summary>
    public class ValidacionTiposIVAFactura : ValidacionFacturaCertificada
    {
        private string _cBorrador = string.Empty;
        public override string _Descripcion { get { return "Validación de tipos de IVA"; } }
        public override bool _ValidarAntesFacturar { get { return true; } }

        public ValidacionTiposIVAFactura(string tcBorrador)
        {
            _cBorrador = tcBorrador;
        }

        /// <summary>
        /// The rule is delegated entirely to FunctionsFactuCert. This invoice variant passes the
        /// draft identifier, an empty second argument and false, while the ticket variant passes
        /// number, letter and true.
        /// </summary>
        public override bool _Execute()
        {
            #region COMPROBACIÓN DE TIPO DE IVA
            bool lResult = true;
            // Se  tiene que comprobar que uno de los 5 tipos de iva configurados no tiene activadas las siguientes opciones:
            // TIPOS DE IVA -> Varios -> Opciones de certificación de Facturas -> Compra ( ), Venta (X), Def Unión europea (X), Operaciones para el libro  de determinadas opreraciones intracomunitaria (X).
            // En el momento que se detecte uno de estos tipos de IVA en las líneas del documento, se evitará la certificación de la factura mostrando un mensaje.
            #endregion

            if (!string.IsNullOrWhiteSpace(_cBorrador))
            {
                string cMensaje = string.Empty;
                TipoMensaje tipoMensaje = TipoMensaje.Error;
                // Returns false when any line of the draft uses a VAT type flagged for the
                // intra-community operations book. The step skips entirely when the draft
                // identifier is blank.
                lResult = FunctionsFactuCert._ValidacionCertificacionFacturaTiposIVADOI(_cBorrador, "", false);

                if (!lResult)
                {
                    cMensaje = "No se puede certificar el documento porque incluye tipos de IVA configurados para incluir la operación en"
                        + " ‘Libro de determinadas operaciones intracomunitarias’. "
                        + "Este tipo de operaciones no se deben certificar por lo que deberá crear un documento no certificable para registrar este tipo de operaciones.";
                }
                _NewResult(lResult, cMensaje, TipoMensaje.Error);
            }
            return lResult;
        }
    }

    /// <summary> Validación de la fecha del documento de la FACTURA ventas certificado. </summary>
    public class ValidacionFechaDocumentos : ValidacionFacturaCertificada
    {
        private string _cBorrador = string.Empty;
        private string _cDocumento = string.Empty;
        private string _cAlbaranes = string.Empty;
        /// <summary>
        /// Default of today's date, which both constructors overwrite with the document date they
        /// receive.
        /// </summary>
        private DateTime _dFechaDocumento = DateTime.Now.Date;
        private bool _lTicket;
        /// <summary>
        /// Defaults to true. Only the second constructor can set it to false, and that downgrades a
        /// failure reported as a Warning into a pass.
        /// </summary>
        private bool _lWarningsValidarFechaTicket = true;
        public override string _Descripcion { get { return "Validación de la fecha de " + (_lTicket ? "del ticket" : "la factura"); } }

        /// <summary>
        /// Draft and delivery-note list are optional and default to empty strings; the warning
        /// behaviour keeps its default of true.
        /// </summary>
        public ValidacionFechaDocumentos(bool tlTicket, string tcDocumento, DateTime tdFechaDocumento, string tcBorrador = "", string tcAlbaranes = "")
        {
            _lTicket = tlTicket;
            _cDocumento = tcDocumento;
            _cBorrador = tcBorrador;
            _dFechaDocumento = tdFechaDocumento;
            _cAlbaranes = tcAlbaranes;
        }

        public ValidacionFechaDocumentos(bool tlTicket, string tcDocumento, DateTime tdFechaDocumento, bool tlWarningsValidarFechaTicket, string tcBorrador = "", string tcAlbaranes = "")
        {
            _lTicket = tlTicket;
            _cDocumento = tcDocumento;
            _cBorrador = tcBorrador;
            _dFechaDocumento = tdFechaDocumento;
            _cAlbaranes = tcAlbaranes;
            _lWarningsValidarFechaTicket = tlWarningsValidarFechaTicket;
        }
        

        /// <summary>
        /// Unlike the draft-based checks, this one requires a document number: a blank one fails at
        /// once and records the description as the message.
        /// </summary>
        public override bool _Execute()
        {
            bool lResult = false;
            if (string.IsNullOrWhiteSpace(_cDocumento))
            {
                _NewResult(lResult, _Descripcion, TipoMensaje.Error);
                return lResult;
            }

            #region COMPROBACIÓN DE LA FECHA DE CERTIFICACIÓN
            DateTime dFechaMax = DateTime.Now.Date;
            string cMensaje = string.Empty;
            TipoMensaje tipoMensaje = TipoMensaje.Info;
            // The helper returns the verdict and fills dFechaMax, cMensaje and tipoMensaje by
            // reference; dFechaMax is not read afterwards.
            lResult = FunctionsFactuCert._ValidarFechaDocumentos(_lTicket, _cBorrador, _cDocumento, _dFechaDocumento, _cAlbaranes, ref dFechaMax, ref cMensaje, ref tipoMensaje);

            // En caso de error, verificar si solo ese al obtener la fecha de expedición del tiket y el usuario solo debe de ser informado
            if (!_lWarningsValidarFechaTicket && !lResult && tipoMensaje == TipoMensaje.Warning) { lResult = true; tipoMensaje = TipoMensaje.Info; }
            // These adjustments depend on their order. A downgraded warning becomes true with
            // Info, so it is no longer promoted to Error, and it is neither prefixed nor given a
            // title. A failure the helper reported as Info is promoted to Error, and then gets the
            // prefix below.
            if (!lResult && tipoMensaje == TipoMensaje.Info) { tipoMensaje = TipoMensaje.Error; }
            // Error messages get a fixed heading followed by a blank line before the helper's own
            // text.
            if (tipoMensaje == TipoMensaje.Error) { cMensaje = $"No se puede certificar el documento.{Environment.NewLine}{Environment.NewLine}{cMensaje}"; }
            // A Warning sets the inherited _Titulo, worded for a ticket or an invoice, and the
            // result may still be false.
            if (tipoMensaje == TipoMensaje.Warning) { _Titulo = $"Antes de certificar, compruebe que es correcta la fecha {(_lTicket ? "del ticket" : "de expedición de la factura")}."; }

            _NewResult(lResult, cMensaje, tipoMensaje);

            #endregion 
            return lResult;
        }
    }

    /// <summary> Validación de la fecha de la FACTURA </summary>
    public class ValidacionFechaFactura : ValidacionFacturaCertificada
    {
        private string _cBorrador = string.Empty;
        /// <summary>
        /// Source of the invoice number and invoice date, and of the delivery notes that
        /// FunctionsFactuCert._AlbaranesFactura gathers from it.
        /// </summary>
        private IAsientosFacturasGenerador _oAsientosFacturasGenerador;
        public override string _Descripcion { get { return "Validación de la la fecha de la factura"; } }
        public override bool _ValidarAntesFacturar { get { return true; } }

        public ValidacionFechaFactura(IAsientosFacturasGenerador toAsientosFacturasGenerador, string tcBorrador)
        {
            _cBorrador = tcBorrador;
            _oAsientosFacturasGenerador = toAsientosFacturasGenerador;
        }

        /// <summary>
        /// A null generator fails with the description as the message. Otherwise the same
        /// normalisation as in ValidacionFechaDocumentos applies, with no option to downgrade
        /// warnings.
        /// </summary>
        public override bool _Execute()
        {
            bool lResult = false;
            if (_oAsientosFacturasGenerador == null)
            {
                _NewResult(lResult, _Descripcion, TipoMensaje.Error);
                return lResult;
            }

            #region COMPROBACIÓN DE LA FECHA DE CERTIFICACIÓN
            DateTime dFechaMax = DateTime.Now.Date;
            string cMensaje = string.Empty;
            TipoMensaje tipoMensaje = TipoMensaje.Info;
            // Delivery-note text built from the generator and passed to the date rule in place of
            // a caller-supplied list.
            string cAlbarn = FunctionsFactuCert._AlbaranesFactura(_oAsientosFacturasGenerador);
            lResult = FunctionsFactuCert._ValidarFechaFactura(_cBorrador, _oAsientosFacturasGenerador._Factura, _oAsientosFacturasGenerador._Fecha_Factura, cAlbarn, ref dFechaMax, ref cMensaje, ref tipoMensaje);

            if (!lResult && tipoMensaje == TipoMensaje.Info) { tipoMensaje = TipoMensaje.Error; }
            // Here the prefix is joined inline with a colon, with no blank line as in the document
            // variant.
            if (tipoMensaje == TipoMensaje.Error) { cMensaje = "No se puede certificar la factura: " + cMensaje; }

            _NewResult(lResult, cMensaje, tipoMensaje);
            #endregion 
            return lResult;
        }
    }

    /// <summary>
    /// Validación de la fecha del sistema con la fecha de la factura
    /// </summary>
    public class ValidacionFechaSistema : ValidacionFacturaCertificada
    {
        private string _cBorrador = string.Empty;
        private IAsientosFacturasGenerador _oAsientosFacturasGenerador;

        public override string _Descripcion { get { return "Validación de la la fecha de sistema/factura"; } }
        public override bool _ValidarAntesFacturar { get { return true; } }
        public ValidacionFechaSistema(IAsientosFacturasGenerador toAsientosFacturasGenerador, string tcBorrador)
        {
            _cBorrador = tcBorrador;
            _oAsientosFacturasGenerador = toAsientosFacturasGenerador;
        }

        /// <summary>
        /// Compara la fecha actual de ew con la fecha del documento
        /// </summary>
        /// <returns>Resultado de la comparacion. PROGID</returns>
        public override bool _Execute()
        {
            bool lResult = false;
            if (_oAsientosFacturasGenerador == null)
            {
                _NewResult(lResult, _Descripcion, TipoMensaje.Error);
                return lResult;
            }

            // Only the date parts are compared. An invoice dated today passes whatever its time of
            // day, and one dated tomorrow fails.
            lResult = DateTime.Now.Date >= _oAsientosFacturasGenerador._Fecha_Factura.Date;
            TipoMensaje tipoMensaje = lResult ? TipoMensaje.Info : TipoMensaje.Error;

            // The same sentence, with the draft identifier embedded, is recorded whether or not
            // the check passes; only the severity changes between Info and Error.
            _NewResult(lResult, "La fecha de la factura " + _cBorrador + " a certificar es posterior a la fecha del sistema, se dejará como factura no certificada.", tipoMensaje);

            return lResult;
        }
    }

    /// <summary>
    /// Validación del número de serie del dispositivo del terminal.
    /// </summary>
    public class ValidacionDispositivoTerminal : ValidacionFacturaCertificada
    {
        private bool _lTicket;

        public override string _Descripcion { get { return "Validación del número de serie del dispositivo del terminal"; } }
        public override bool _ValidarAntesFacturar { get { return true; } }
        
        public ValidacionDispositivoTerminal(bool tlTicket)
        {
            _lTicket = tlTicket;
        }

        public override bool _Execute()
        {
            bool lResult = true;

            // Fails only when all three hold: the configured system is 1, the _Enc_Disp option is
            // on, and the terminal serial returned by _SerieTerminal(false) is blank.
            if ((FACTUCERT._FactuCertConfig._Sistema == 1) && FACTUCERT._FactuCertConfig._Enc_Disp && string.IsNullOrWhiteSpace(FunctionsFactuCert._SerieTerminal(false)))
            {
                lResult = false;
                _NewResult(lResult, 
                    "Es necesario configurar el número de serie del dispositivo del terminal para la firma de la facturación certificada." + Environment.NewLine + "Esta configuración la puedes establecer en el menú Herramientas / Configuración / Terminal / Facturación certificada.", 
                    TipoMensaje.Error);
            }

            // On success the description is recorded as the message, so a passing run still leaves
            // an entry.
            if (lResult) { _NewResult(true, _Descripcion, TipoMensaje.Error); }

            return lResult;
        }
    }


    /// <summary>Validación lotes del documento de ventas.</summary>
    public class ValidacionLotesFactura : ValidacionFacturaCertificada
    {
        private string _cBorrador = string.Empty;
        public override string _Descripcion { get { return "Validación de lotes de la factura"; } }

        public ValidacionLotesFactura(string tcBorrador)
        {
            _cBorrador = tcBorrador;
        }
        public override bool _ValidarAntesFacturar { get { return true; } }

        public override bool _Execute()
        {
            bool lResult = true;
            if (!string.IsNullOrWhiteSpace(_cBorrador))
            {
                string cMensaje = string.Empty;
                TipoMensaje tipoMensaje = TipoMensaje.Error;
                #region COMPROBAR QUE EL DOCUMENTO NO CONTIENE LOTES VACÍOS
                // The helper reports whether lines are missing lots, so its result is negated.
                // True means every line that needs lots has them.
                lResult = !FunctionsFactuCert._FaltanLotesDocumentoFactura(_cBorrador);

                if (!lResult) { cMensaje = "No se puede certificar la factura: Existen líneas en el documento de artículos sin lotes asignados. Debe completarse toda la información de la factura ya que una vez certificada no es modificable."; }

                #endregion

                _NewResult(lResult, cMensaje, TipoMensaje.Error);
            }
            return lResult;
        }
    }

    /// <summary>
    /// Validación de la fecha de operación de la FACTURA.
    /// </summary>
    public class ValidacionFechaOperacion : ValidacionFacturaCertificada
    {
        private string _cBorrador = string.Empty;
        private DataTable _dtDatosFactura;
        private DateTime _dFechaFactura;

        public override string _Descripcion { get { return "Validación de la fecha de operación de la factura"; } }
        public override bool _ValidarAntesFacturar { get { return true; } }

        public ValidacionFechaOperacion(string tcBorrador, DataTable tdtDatosFactura, DateTime tdFechafactura)
        {
            _cBorrador = tcBorrador;
            _dtDatosFactura = tdtDatosFactura;
            _dFechaFactura = tdFechafactura;
        }

        /// <summary>
        /// Fails only when the operation date in fecha_oper is later than the invoice date and the
        /// operation code is not 10, 11 or 26. For example, a later operation date with code 11
        /// passes, and with code 12 it fails.
        /// </summary>
        public override bool _Execute()
        {
            bool lResult = true;
            if (!string.IsNullOrWhiteSpace(_cBorrador))
            {
                string cMensaje = string.Empty;
                string cTipoVenta = string.Empty;
                TipoMensaje tipoMensaje = TipoMensaje.Error;
                int nOperacion = 0;
                if (_dtDatosFactura != null && _dtDatosFactura.Rows.Count > 0)
                {
                    DataRow drDatosFactura = _dtDatosFactura.Rows[0];
                    // The comparison is strict, so an operation date equal to the invoice date
                    // passes without reading operacion. A DBNull in fecha_oper makes
                    // Convert.ToDateTime throw.
                    if (Convert.ToDateTime(drDatosFactura["fecha_oper"]) > _dFechaFactura)
                    {
                        nOperacion = Convert.ToInt16(drDatosFactura["operacion"]);
                        if ((nOperacion >= 10 && nOperacion <= 11) || nOperacion == 26)
                        {
                            lResult = true;
                        }
                        else
                        {
                            lResult = false;
                            // Set first and then extended with += below, so the draft-mode notice
                            // comes before the explanation and the list of allowed operations.
                            cMensaje = "No se puede certificar el documento, se creará la factura en modo borrador." + Environment.NewLine + Environment.NewLine;
                        }
                    }
                }
                if (!lResult)
                {
                    cMensaje += "La fecha de operacion es superior a la fecha factura." + Environment.NewLine + Environment.NewLine +
                        "Sólo se permite tener una fecha de operación superior al certificar, si en las pestañas: Datos contabilización está seleccionado alguno de estos tipos de operación de factura:" + Environment.NewLine + Environment.NewLine +
                        " - IVA pdt.devengo certificaciones obra AAPP." + Environment.NewLine +
                        " - Modificación factura inicial/ Certificaciones obra AAPP." + Environment.NewLine +
                        " - Operación tracto sucesivo.";
                }
                _NewResult(lResult, cMensaje, TipoMensaje.Error);
            }
            return lResult;
        }
    }

    /// <summary>
    /// Validación de que el el documento no tiene lotes sin completar en el caso de factura certificada.
    /// </summary>
    public class ValidacionLotesTicket : ValidacionFacturaCertificada
    {
        private obveVanTPV _oDocumento;

        public override string _Descripcion { get { return "Validación de lotes del ticket"; } }

        public ValidacionLotesTicket(obveVanTPV toDocumento)
        {
            _oDocumento = toDocumento;
        }

        public override bool _Execute()
        {
            bool lResult = false;
            if (_oDocumento == null)
            {
                _NewResult(lResult, _Descripcion, TipoMensaje.Error);
                return lResult;
            }
            string cMensaje = string.Empty;
            TipoMensaje tipoMensaje = TipoMensaje.Error;

            #region COMPROBAR QUE EL DOCUMENTO NO CONTIENE LOTES VACÍOS
            // Ticket lots are looked up by the document's number and letter rather than a draft
            // identifier.
            lResult = !FunctionsFactuCert._FaltanLotesDocumentoTicket(_oDocumento._Numero, _oDocumento._Letra);

            if (!lResult) { cMensaje = "No se puede certificar el ticket: Existen líneas en el documento de artículos sin lotes asignados. Debe completarse toda la información del ticket ya que una vez certificado no es modificable."; }

            #endregion

            _NewResult(lResult, cMensaje, TipoMensaje.Error);
            return lResult;
        }
    }

    /// <summary>Validación de la fecha del sistema con la fecha del documento ventas a certificar. </summary>
    public class ValidacionFechaSistemaTicket : ValidacionFacturaCertificada
    {

        private obveVanTPV _oDocumento;

        public override string _Descripcion { get { return "Validación de la la fecha de sistema/factura"; } }

        public ValidacionFechaSistemaTicket(obveVanTPV toDocumento)
        {
            _oDocumento = toDocumento;
        }

        /// <summary>
        /// Compara la fecha actual de ew con la fecha del documento
        /// </summary>
        /// <returns>Resultado de la comparacion. PROGID</returns>
        public override bool _Execute()
        {
            bool lResult = false;
            if (_oDocumento == null)
            {
                _NewResult(lResult, _Descripcion, TipoMensaje.Error);
                return lResult;
            }
            DateTime dFechaHoy = DateTime.Now.Date;
            // Compares the whole DateTime value. The ticket's _Fecha must equal today at midnight,
            // so a value that carries a time of day does not match.
            lResult = (_oDocumento._Fecha == dFechaHoy);
            TipoMensaje tipoMensaje = lResult ? TipoMensaje.Info : TipoMensaje.Error;
            // The error text is built before the outcome is known and recorded in either case;
            // only the severity reflects the result.
            string cMensajeError = "Imposible usar la fecha indicada." + Environment.NewLine + Environment.NewLine +
                "La fecha " + _oDocumento._Fecha.ToString("dd/MM/yyyy") + " no se puede utilizar como fecha de emisión de tickets certificados porque es distinta a la fecha del sistema " + dFechaHoy.ToString("dd/MM/yyyy") + "." + Environment.NewLine + Environment.NewLine + "Es obligatorio certificar a fecha de sistema.";

            _NewResult(lResult, cMensajeError, tipoMensaje);
            return lResult;
        }

    }

    /// <summary>Validación de la fecha del sistema con la fecha del documento ventas a certificar. </summary>
    public class ValidacionFechaTicket : ValidacionFacturaCertificada
    {

        private obveVanTPV _oDocumento;

        public override string _Descripcion { get { return "Validación de la la fecha del ticket"; } }

        public ValidacionFechaTicket(obveVanTPV toDocumento)
        {
            _oDocumento = toDocumento;
        }

        /// <summary>
        /// Compara la fecha actual de ew con la fecha del documento
        /// </summary>
        /// <returns>Resultado de la comparacion. PROGID</returns>
        public override bool _Execute()
        {
            bool lResult = false;
            if (_oDocumento == null)
            {
                _NewResult(lResult, _Descripcion, TipoMensaje.Error);
                return lResult;
            }
            DateTime dFechaMax = DateTime.Now.Date;
            string cMensaje = string.Empty;
            TipoMensaje tipoMensaje = TipoMensaje.Info;
            // Uses the header date in _Cabecera._Fecha rather than the document's _Fecha, and
            // passes number and letter so the helper can find the ticket.
            lResult = FunctionsFactuCert._ValidarFechaTicket(_oDocumento._Numero, _oDocumento._Letra, _oDocumento._Cabecera._Fecha, ref dFechaMax, ref cMensaje, ref tipoMensaje);

            if (!lResult && tipoMensaje == TipoMensaje.Info) { tipoMensaje = TipoMensaje.Error; }
            // A failure reported as Info is promoted to Error before the prefix is added, so every
            // blocking failure carries the "No se puede certificar el ticket" heading.
            if (tipoMensaje == TipoMensaje.Error) { cMensaje = "No se puede certificar el ticket: " + cMensaje; }

            _NewResult(lResult, cMensaje, tipoMensaje);
            return lResult;
        }

    }

    /// <summary>
    /// Validación de la fecha del ticket con la fecha del sistema.
    /// </summary>
    public class ValidacionFechaTicketFechaSistema : ValidacionFacturaCertificada
    {
        private obveVanTPV _oDocumento;

        public override string _Descripcion { get { return "Validación de la fecha del ticket con la fecha del sistema"; } }

        public ValidacionFechaTicketFechaSistema(obveVanTPV toDocumento)
        {
            _oDocumento = toDocumento;
        }

        public override bool _Execute()
        {
            bool lResult = false;
            if (_oDocumento == null)
            {
                _NewResult(lResult, _Descripcion, TipoMensaje.Error);
                return lResult;
            }
            string cMensaje = "";
            TipoMensaje tipoMensaje = TipoMensaje.Info;
            // The helper supplies both the verdict and the message, and the severity here is only
            // Info or Error.
            lResult = FunctionsFactuCert._ValidarFechaCertificacionSistema(_oDocumento._Cabecera._Fecha, ref cMensaje);
            if (!lResult) { tipoMensaje = TipoMensaje.Error; }

            _NewResult(lResult, cMensaje, tipoMensaje);
            return lResult;
        }
    }

    /// <summary>
    /// Validación del TIPO DE IVA del ticket.
    /// </summary>
    public class ValidacionTiposIVATicket : ValidacionFacturaCertificada
    {
        private obveVanTPV _oDocumento;

        public override string _Descripcion { get { return "Validación de tipos de IVA"; } }

        public ValidacionTiposIVATicket(obveVanTPV toDocumento)
        {
            _oDocumento = toDocumento;
        }

        /// <summary>
        /// Comprueba los tipos de IVA de las líneas del ticket
        /// </summary>
        /// <returns>Resultado de la comprobación</returns>
        public override bool _Execute()
        {
            bool lResult = false;
            if (_oDocumento == null)
            {
                _NewResult(lResult, _Descripcion, TipoMensaje.Error);
                return lResult;
            }
            #region COMPROBACIÓN DE TIPO DE IVA
            // Se  tiene que comprobar que uno de los 5 tipos de iva configurados no tiene activadas las siguientes opciones:
            // TIPOS DE IVA -> Varios -> Opciones de certificación de Facturas -> Compra ( ), Venta (X), Def Unión europea (X), Operaciones para el libro  de determinadas opreraciones intracomunitaria (X).
            // En el momento que se detecte uno de estos tipos de IVA en las líneas del documento, se evitará la certificación de la factura mostrando un mensaje.
            string cMensaje = string.Empty;
            TipoMensaje tipoMensaje = TipoMensaje.Error;


            // The same helper as the invoice variant, called with the ticket number, the letter
            // and true instead of a draft identifier.
            lResult = FunctionsFactuCert._ValidacionCertificacionFacturaTiposIVADOI(_oDocumento._Numero, _oDocumento._Letra, true);

            if (!lResult)
            {
                cMensaje = "No se puede certificar el documento porque incluye tipos de IVA configurados para incluir la operación en ‘Libro de determinadas operaciones intracomunitarias’. " +
                            "Este tipo de operaciones no se deben certificar por lo que deberá crear un documento no certificable para registrar este tipo de operaciones.";
            }
            #endregion
            _NewResult(lResult, cMensaje, TipoMensaje.Error);
            return lResult;
        }
    }

    /// <summary>
    /// Validación de la fecha de alta de la certificación del documento de ventas a certificar
    /// </summary>
    public class ValidarConfiguracionFechaAltaCertificacion : ValidacionFacturaCertificada
    {
        private DateTime _dFechaDocumento;

        public override string _Descripcion { get { return "Validación de la la fecha de alta de certificación"; } }
        public override bool _ValidarAntesFacturar { get { return true; } }

        public ValidarConfiguracionFechaAltaCertificacion(DateTime tdFechaDocumento)
        {
            _dFechaDocumento = tdFechaDocumento;
        }

        /// <summary>
        /// Compara la fecha de alta de la certificación con la fecha del documento
        /// </summary>
        /// <returns>Resultado de la comparacion. PROGID</returns>
        public override bool _Execute()
        {
            bool lResult = true;
            string cMensaje = string.Empty;
            TipoMensaje tipoMensaje = TipoMensaje.Error;
            // The comparison is skipped, and the step passes with an empty message, unless
            // certification counts as active for the document date.
            if (FACTUCERT.SeConsideraActivadaFacturacionCertificada(_dFechaDocumento))
            {
                // _Fec_Alta must be convertible to a date, because Convert.ToDateTime throws on
                // text it cannot parse.
                DateTime dFechaCert = Convert.ToDateTime(FACTUCERT._FactuCertConfig._Fec_Alta);

                // Strictly later only: a document dated on the registration day passes. If
                // registration is one day after the document date, the check fails.
                if (dFechaCert > _dFechaDocumento)
                {
                    cMensaje = "La fecha del documento a certificar es anterior a la fecha de alta " + dFechaCert.ToShortDateString() + " en el sistema de certificación " + FACTUCERT._DescripcionCertificacion + ". " + Environment.NewLine +
                        "No se puede certificar el documento." + Environment.NewLine + "Modifique la fecha del documento o use una serie no certificable para crear el documento.";
                }
                // The result follows from whether a message was produced rather than from a
                // separate flag.
                lResult = string.IsNullOrWhiteSpace(cMensaje);
            }
            _NewResult(lResult, cMensaje, tipoMensaje);

            return lResult;
        }
    }

    /// <summary>
    /// Validación de la configuración del terminal.
    /// </summary>
    public class ValidacionFacturaCertificadaTerminal : ValidacionFacturaCertificada
    {
        public override string _Descripcion { get { return "Validació del terminal"; } }

        public override bool _Execute()
        {

            // Delegates entirely to _ConfiguracionTerminal. The configuration-required message is
            // recorded with Error severity whether or not the check passes.
            bool lResult = FunctionsFactuCert._ConfiguracionTerminal();
            _NewResult(lResult, "Es necesario configurar el terminal actual en la configuración del terminal." + Environment.NewLine + "Esta configuración la puedes establecer yendo al menú Herramientas / Configuración / Terminal.", TipoMensaje.Error);

            return lResult;
        }
    }
}
