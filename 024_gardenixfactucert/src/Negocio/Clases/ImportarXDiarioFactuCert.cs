using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Enums;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml;

namespace gardenix.factucert.Negocio.Clases
{
    public class ImportarXDiarioFactuCert
    {
        #region Propiedades Resultado
        private List<ResultadoFacturaTicket> _lstFacturas = new List<ResultadoFacturaTicket>();
        private List<ResultadoFacturaTicket> _lstTickets = new List<ResultadoFacturaTicket>();
        private string _cErrorMessage = "";

        public List<ResultadoFacturaTicket> _Facturas
        {
            get { return _lstFacturas; }
            set { _lstFacturas = value; }
        }
        public List<ResultadoFacturaTicket> _Tickets
        {
            get { return _lstTickets; }
            set { _lstTickets = value; }
        }

        public string _ErrorMessage
        {
            get { return _cErrorMessage; }
            set { _cErrorMessage = value; }
        }
        #endregion Propiedades Resultado

        #region Propiedades Core para recibir en getter/setter desde el "padre" = interfaz
        private frmProgreso _oFrmProgreso;
        private string _cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
        private string _cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
        private IEnumerable<Object> _oEnumAsientos;
        private object _oImportacionXDiario;
        private IImportarXDiarioFactuCertDA _accesoDatos;
        public object _ImportaXDiarioCore;
        private bool _lImportarFacturas = false;
        private bool _lImportarFacturasEnviadas = false;
        private bool _lImportarTickets = false;
        private string _cSerieFacturasNormales = "";
        private string _cSerieFacturasRectificativas = "";
        private string _cRutaFacturas = "";
        private string _cSerieTicketsNormales = "";
        private string _cSerieTicketsRectificativos = "";
        private string _cRutaTickets = "";

        public bool _ImportarFacturas
        {
            get { return _lImportarFacturas; }
            set { _lImportarFacturas = value; }
        }

        [ExcludeFromCodeCoverage]
        public bool _ImportarFacturasEnviadas
        {
            get { return _lImportarFacturasEnviadas; }
            set { _lImportarFacturasEnviadas = value; }
        }

        public string _SerieFacturasNormales
        {
            get { return _cSerieFacturasNormales; }
            set { _cSerieFacturasNormales = value; }
        }

        public string _SerieFacturasRectificativas
        {
            get { return _cSerieFacturasRectificativas; }
            set { _cSerieFacturasRectificativas = value; }
        }

        public string _RutaFacturas
        {
            get { return _cRutaFacturas; }
            set { _cRutaFacturas = value; }
        }

        public bool _ImportarTickets
        {
            get { return _lImportarTickets; }
            set { _lImportarTickets = value; }
        }

        public string _SerieTicketsNormales
        {
            get { return _cSerieTicketsNormales; }
            set { _cSerieTicketsNormales = value; }
        }

        public string _SerieTicketsRectificativos
        {
            get { return _cSerieTicketsRectificativos; }
            set { _cSerieTicketsRectificativos = value; }
        }

        public string _RutaTickets
        {
            get { return _cRutaTickets; }
            set { _cRutaTickets = value; }
        }
        #endregion Propiedades Core para recibir en getter/setter desde el "padre" = interfaz

        #region Reglas REGEX

        private Regex _RegFicheroFacturas = new Regex(@"[A-Z0-9]{1,2}[A-Z0-9]{1,9}-[0-3][0-9][0-1][0-9]20[2-5][0-9].xml", RegexOptions.IgnoreCase);
        private Regex _RegFicheroTickets = new Regex(@"[A-Z0-9]{1,2}[A-Z0-9]{1,10}T-[0-3][0-9][0-1][0-9]20[2-5][0-9].xml", RegexOptions.IgnoreCase);
        private Regex _RegFicheroOriginal = new Regex(@"_Original.xml$", RegexOptions.IgnoreCase);
        private Regex _regSerie = new Regex(@"[A-Z0-9]{1,2}", RegexOptions.IgnoreCase);
        private Regex _regNumFra = new Regex(@"[A-Z0-9]{1,9}", RegexOptions.IgnoreCase);
        private Regex _regFecha = new Regex(@"[0-3][0-9][0-1][0-9]20[2-5][0-9]", RegexOptions.IgnoreCase);


        #endregion Reglas REGEX

        private string _cGuid_Op = string.Empty;

        public ImportarXDiarioFactuCert()
            : this(new ImportarXDiarioFactuCertDA())
        {
        }

        //  Constructor para pruebas unitarias
        public ImportarXDiarioFactuCert(IImportarXDiarioFactuCertDA toAccesoDatos)
        {
            _accesoDatos = toAccesoDatos;
        }

        /// <summary>
        /// Obtener datos de las facturas certificadas a través de la lectura de los ficheros XML y de los asientos del fichero de importación
        /// En los resultados facturas, tendremos:
        /// -El resultado correcto o error
        /// la información a rellenar si procede según resultado siempre que se haya encontrado correctamente el asiento para relacionar con el fichero XML
        /// a) facturas.Asiento = el número de asiento contable en el que está contabilizada la factura. Si el asiento contiene más de una factura
        ///    se marca como multifactura
        /// b) facturas._Factura = serie + número de la factura.
        ///    facturas._OrigenFactura = donde se ha encontrado la factura del asiento
        /// c) facturas._FechaHora, importe, base y número de serie del dispositivo se obtienen leyendo el XML
        ///     
        /// Serie + número + fecha se toman del nombre del fichero si cumple el patrón, si no del propio XML.
        /// La factura se busca en el asiento por factura, documento y factura externa, primero por fecha de expedición y luego por fecha.
        /// Los asientos que no se relacionen con ningún fichero se devuelven con el error de que no están relacionados
        /// </summary>
        /// <returns></returns>
        public bool _LeerFacturas()
        {
            string lcNombreFichero = "";
            string lcSerie = "";
            string lcNumero = "";
            string lcNumeroCompleto = ""; //Serie+Numero, clave única para localizar asiento
            string lcFechaSinFormate = "";
            string lcHora = "";
            string lcNumSerieDisp = "";
            decimal lnBase = 0.00M;
            object loAsi = null;
            OrigenFactura teOrigenAsiento = OrigenFactura.SinNumero;
            DateTime ldFecha;
            int lnAsiento = 0;
            string lcImporte;

            _regSerie = ObtenerRegexSerie();
            _cErrorMessage = "";
            List<string> lcFicheros;
            //Ahora todos los ficheros patrón de facturas del directorio
            if (!ValidacionesLeerFacturas(out lcFicheros))
            {
                return false;
            }
            _Facturas = new List<ResultadoFacturaTicket>();
            progressBarInicializar("Leyendo ficheros XML de facturas certificadas", lcFicheros.Count);

            //Una vez leídos los que cumplen el nombre del patrón de nuestros ficheros, buscamos:
            //Si cumplen el patrón leemos y cogemos la Serie + Número del propio fichero XML porque el posible nombrado es el siguiente
            //{Nombre de la serie de facturación}{número de factura}-{fecha}.xml
            //A B C 1234567 12112023.xml. Hasta 2 caracteres para la serie + Hasta 9 caracteres para el número
            //Si no cumple con el patrón se toman los datos del propio fichero XML.
            foreach (string lcThisFichero in lcFicheros)
            {
                lnAsiento = 0;
                loAsi = null;
                lcNombreFichero = System.IO.Path.GetFileName(lcThisFichero);
                progressBarCambiarCaption("Leyendo factura certificada: " + lcNombreFichero);
                progressBarActualizar();
                //En la carpeta pueden estar también los ficheros Original y el de Tickets
                if (_RegFicheroOriginal.IsMatch(lcNombreFichero) || _RegFicheroTickets.IsMatch(lcNombreFichero))
                {
                    continue;
                }

                //Intentar desencriptar y obtener documento XML
                string lcXmlSinBase64 = Base64DecodeXml(System.IO.File.ReadAllText(lcThisFichero));
                if (string.IsNullOrWhiteSpace(lcXmlSinBase64))
                {
                    AddResultadoFactura(TipoValidacion.Error, OrigenFactura.SinNumero, TipoFactura.Certificada, 0, "", lcNombreFichero, "No se ha podido decodificar el fichero XML.", false, "", "");
                    continue;
                }

                //Intentar obtener los valores factura y fecha del nombre de archivo
                bool lEstructuraNombreArchivoCorrecta = _RegFicheroFacturas.IsMatch(lcNombreFichero);
                // This regex is rebuilt from the series codes in the LETRAS table. It is anchored
                // at the start and the codes are sorted in descending order, so a longer code such
                // as "AB" is tried before "A" when both exist.
                lcSerie = _regSerie.Match(System.IO.Path.GetFileName(lcNombreFichero)).Groups[0].Value;
                if (lEstructuraNombreArchivoCorrecta && !string.IsNullOrWhiteSpace(lcSerie))
                {
                    // The number is read starting just after the series characters. The date is
                    // then read starting after series plus number, so each match depends on the
                    // length of the previous match.
                    lcNumero = _regNumFra.Match(System.IO.Path.GetFileName(lcNombreFichero), lcSerie.Length).Groups[0].Value;
                    // The key is the series padded on the right to 2 characters plus the number
                    // padded on the left to 8 characters, so it always has 10 characters when both
                    // parts fit. For example, series "A" and number "123" become "A " + "
                    // 123". The entry lookup compares against this exact layout after Trim, so the
                    // padding widths must match the key used in the journal.
                    lcNumeroCompleto = lcSerie.Trim().PadRight(2,' ') + lcNumero.Trim().PadLeft(8,' '); //serie con 2 + numero con 8 porque es la clave única que tenemos
                    lcFechaSinFormate = _regFecha.Match(System.IO.Path.GetFileName(lcNombreFichero), lcSerie.Length + lcNumero.Length).Groups[0].Value;
                    // This ParseExact throws if the eight digits in the file name are not a real
                    // date. For example, "31022024" passes the name regex but has no valid date,
                    // and the loop has no catch.
                    ldFecha = DateTime.ParseExact(lcFechaSinFormate, "ddMMyyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                else//No cumple reglas nombrado archivos, buscamos serie y número de factura en la estructura XML obteniendo datos de ahí
                {
                    lcSerie = GetAllSimpleValuesFromXML(lcXmlSinBase64, "SerieFactura").FirstOrDefault();
                    lcNumero = GetAllSimpleValuesFromXML(lcXmlSinBase64, "NumFactura").FirstOrDefault();
                    // If the XML has no SerieFactura or NumFactura element, FirstOrDefault returns
                    // null and the file is recorded as an error.
                    if (lcSerie == null || lcNumero == null)
                    {
                        AddResultadoFactura(TipoValidacion.Error, OrigenFactura.SinNumero, TipoFactura.Certificada, 0, "", lcNombreFichero, "La estructura del fichero XML seleccionado no es correcta, compruebe que el fichero se corresponde con un fichero XML de documento certificado.", false, "", "");
                        continue;
                    }
                    lcNumeroCompleto = lcSerie.Trim().PadRight(2, ' ') + lcNumero.Trim().PadLeft(8, ' '); //serie con 2 + numero con 8 porque es la clave única que tenemos
                    lcFechaSinFormate = GetAllSimpleValuesFromXML(lcXmlSinBase64, "FechaExpedicionFactura").FirstOrDefault();
                    ldFecha = DateTime.ParseExact(lcFechaSinFormate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }

                //El archivo verifactu cumple las estructura buscamos asiento
                loAsi = BuscarFacturaEnAsientos(lcNumeroCompleto, ldFecha, ref teOrigenAsiento);

                //Validaciones foto
                if (loAsi == null || Convert.ToString(ObtenerValorRegistro(loAsi, "Validacion")).ToLower().Trim() == "error")
                {
                    continue;
                }

                //Información correcta
                lnAsiento = Convert.ToInt32(ObtenerValorRegistro(loAsi, "Asiento"));

                //Es multifactura
                if (EsAsientoMultiFactura(lnAsiento))
                {
                    AddResultadoFactura(TipoValidacion.Correcto, OrigenFactura.SinNumero, TipoFactura.NoCertificada, lnAsiento, "", "", "", true, "", "", 0.00M, "");
                    continue;
                }

                //Obtener información del fichero XML para almacenar
                lcFechaSinFormate = GetAllSimpleValuesFromXML(lcXmlSinBase64, "FechaExpedicionFactura").FirstOrDefault();
                lcHora = GetAllSimpleValuesFromXML(lcXmlSinBase64, "HoraExpedicionFactura").FirstOrDefault();
                lcNumSerieDisp = GetAllSimpleValuesFromXML(lcXmlSinBase64, "NumSerieDispositivo").FirstOrDefault();
                lcImporte = GetAllSimpleValuesFromXML(lcXmlSinBase64, "ImporteTotalFactura").FirstOrDefault();
                lnBase = ObtenerBaseFactura(lcXmlSinBase64);

                //Almacenamos resultado con todos los datos obtenidos de asiento y fichero documento certificado
                AddResultadoFactura(TipoValidacion.Correcto, teOrigenAsiento, TipoFactura.Certificada, lnAsiento, lcNumeroCompleto, lcNombreFichero, "", false, lcFechaSinFormate + " " + lcHora, lcImporte, lnBase, lcNumSerieDisp);
            }
            progressBarCerrar();

            //Leer la lista de facturas que están en asientos pero no están relacionada con el fichero
            AddResultadosFacturaSinRelacion();

            return true;
        }

        /// <summary>
        /// Obtener datos de los tickets certificados mediante la lectura de los archivos XML
        /// </summary>
        /// <returns></returns>
        public bool _LeerTickets()
        {
            string lcNombreFichero = "";
            string lcSerie = "";
            string lcNumero = "";
            string lcNumeroCompleto = "";
            string lcFechaSinFormate = "";
            string lcHora = "";
            string lcSimplificada;
            string lcImporte;
            string lcRectificada = "";
            DateTime? ldFecha;
            string lcNumSerieDisp = "";
            decimal lnBase = 0.00M;
            bool lEsRectificada = false;
            _cErrorMessage = "";
            List<string> lcFicheros;

            //Ahora todos los ficheros de tickets
            if (!ValidacionesLeerTickets(out lcFicheros))
            {
                return false;
            }
            _Tickets = new List<ResultadoFacturaTicket>();
            progressBarInicializar("Leyendo ficheros XML de tickets certificados", lcFicheros.Count);

            //Conseguir los datos necesarios fichero XML si es ticket o ticket rectificativo
            foreach (string lcThisFichero in lcFicheros)
            {
                lcNombreFichero = System.IO.Path.GetFileName(lcThisFichero);
                progressBarCambiarCaption("Leyendo ticket certificado: " + lcNombreFichero);
                progressBarActualizar();
                //En la carpeta pueden estar también los ficheros Original
                if (_RegFicheroOriginal.IsMatch(lcNombreFichero))
                {
                    continue;
                }

                //Intentar desencriptar y obtener documento XML
                string lcXmlSinBase64 = Base64DecodeXml(System.IO.File.ReadAllText(lcThisFichero));
                if (string.IsNullOrWhiteSpace(lcXmlSinBase64))
                {
                    AddResultadoTicket(TipoValidacion.Error, "", null, lcNombreFichero, "", false, "", "", 0.00M, "");
                    continue;
                }

                //Serie, número y fecha se obtienen de la estructura XML
                lcSerie = GetAllSimpleValuesFromXML(lcXmlSinBase64, "SerieFactura").FirstOrDefault();
                lcNumero = GetAllSimpleValuesFromXML(lcXmlSinBase64, "NumFactura").FirstOrDefault();
                lcNumeroCompleto = (lcSerie ?? "").Trim().PadRight(2, ' ') + (lcNumero ?? "").Trim().PadLeft(8, ' '); //serie con 2 + numero con 8 porque es la clave única que tenemos
                lcFechaSinFormate = GetAllSimpleValuesFromXML(lcXmlSinBase64, "FechaExpedicionFactura").FirstOrDefault();
                // The date is parsed only when FechaExpedicionFactura is present, so a missing
                // element is reported by the structure check below.
                ldFecha = string.IsNullOrWhiteSpace(lcFechaSinFormate) ? null : DateTime.ParseExact(lcFechaSinFormate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                //Obtener información del fichero XML para almacenar
                lcHora = GetAllSimpleValuesFromXML(lcXmlSinBase64, "HoraExpedicionFactura").FirstOrDefault();
                lcImporte = GetAllSimpleValuesFromXML(lcXmlSinBase64, "ImporteTotalFactura").FirstOrDefault();
                lcSimplificada = GetAllSimpleValuesFromXML(lcXmlSinBase64, "FacturaSimplificada").FirstOrDefault();
                lcRectificada = GetAllSimpleValuesFromXML(lcXmlSinBase64, "FacturaRectificativa").FirstOrDefault();
                lEsRectificada = !string.IsNullOrWhiteSpace(lcRectificada);
                lcNumSerieDisp = GetAllSimpleValuesFromXML(lcXmlSinBase64, "NumSerieDispositivo").FirstOrDefault();
                lnBase = ObtenerBaseFactura(lcXmlSinBase64);

                //Es un ticket sigue el proceso
                if (!string.IsNullOrWhiteSpace(lcSimplificada) && lcSimplificada != "N")
                {   
                    //No existe contenido
                    if (string.IsNullOrWhiteSpace(lcSerie) || string.IsNullOrWhiteSpace(lcNumero) || string.IsNullOrWhiteSpace(lcFechaSinFormate) || string.IsNullOrWhiteSpace(lcHora) || string.IsNullOrWhiteSpace(lcImporte))
                    {
                        AddResultadoTicket(TipoValidacion.Error, lcNumeroCompleto, ldFecha, lcNombreFichero, "La estructura del fichero XML seleccionado no es correcta, compruebe que el fichero se corresponde con un fichero XML de documento certificado.", false, "", "", 0.00M, "");
                        continue;
                    }

                    // A rectifying ticket is rejected only when its series has not been set. It is
                    // still flagged as rectifying so the user sees why.
                    if (!string.IsNullOrWhiteSpace(lcRectificada) && string.IsNullOrWhiteSpace(_cSerieTicketsRectificativos))
                    {
                        AddResultadoTicket(TipoValidacion.Error, lcNumeroCompleto, ldFecha, lcNombreFichero, "Ticket rectificativo, no se ha definido serie para tickets rectificativos en el paso de Selección de ficheros.", true, "", "", 0.00M, "");
                        continue;
                    }
                    AddResultadoTicket(TipoValidacion.Correcto, lcNumeroCompleto, ldFecha, lcNombreFichero, "", lEsRectificada, lcFechaSinFormate + " " + lcHora, lcImporte, lnBase, lcNumSerieDisp);
                }
            }
            progressBarCerrar();

            return true;
        }

        /// <summary>
        /// Runs before each journal entry is generated. toParams["ListLineasAsi"] holds the lines
        /// of one entry, and all of them share the entry number of line 0. Only entries marked
        /// Correcto in _Facturas are handled; a missing entry returns false. When there are no
        /// parameters, nothing is done and the method returns true.
        /// </summary>
        public bool _ImportarFacturaBefore(Dictionary<string, object> toParams)
        {
            // The null and empty cases return true so that the import goes on when the hook is
            // called without data.
            if (toParams == null || toParams != null && toParams.Count <= 0)
            {
                return true;
            }
            if (toParams.ContainsKey("ImportacionXDiario"))
            {
                _oImportacionXDiario = toParams["ImportacionXDiario"];
            }
            _cErrorMessage = "";
            string lcNumeroFactura = string.Empty;
            dynamic loLstLinAsi = toParams["ListLineasAsi"];
            string lcRutaFicheroAsi = Convert.ToString(toParams["RutaFicheroAsi"]).Trim();
            string lcEmail = "";
            int lnAsientoCore = loLstLinAsi[0]._Asiento;
            ResultadoFacturaTicket resFacts = _Facturas.Where(f => f._Resultado == TipoValidacion.Correcto && f._Asiento == lnAsientoCore).FirstOrDefault();
            if (resFacts == null)
            {
                return false;
            }

            //Si es certificada y rectificada usar serie de doc.certificadas especificada y serie de doc.rectificativas
            if (resFacts._TipoFactura == TipoFactura.Certificada)
            {
                // If any line of the entry is flagged as rectifying, the whole entry uses the
                // rectifying series.
                string lcSerie = EsFacturaRectificada(loLstLinAsi) ? _cSerieFacturasRectificativas : _cSerieFacturasNormales;//Saldrá del importador la serie del diario contable
                // The next number is requested with increment 0, so it is read but not reserved
                // here. Two entries handled before the counter advances could get the same number.
                string lcNum = CONTABILIDAD._Suma_Numero_Factura_Venta(_cEmpresa, lcSerie, 0); // por serie siguiente
                DateTime ldCoreFecha = Convert.ToDateTime(resFacts._FechaHora).Date;
                foreach (dynamic loSi in loLstLinAsi)
                {
                    // Each line keeps the certified number from the XML as the external invoice
                    // and receives the new series and number as both invoice and document.
                    loSi._FacturaExterna = resFacts._Factura;//Número factura original
                    loSi._SerieFactura = lcSerie;
                    loSi._Factura = lcNum;
                    loSi._Documento = lcNum;
                    if (CONTABILIDAD._EsCliente(loSi._Cuenta))
                    {
                        // Despite its name, lcEmail holds the customer account of the last line
                        // that is a customer. That account is stored as the client in the
                        // certification record.
                        lcEmail = loSi._Cuenta;
                    }
                }
                // The XML is copied to the company folder under the new series, number and date
                // before any records are written. A failed copy leaves the entry untouched.
                if (!CopiarFicheroXml(_RutaFacturas, resFacts._FicheroXML, lcSerie, lcNum, ldCoreFecha, ref lcNumeroFactura))
                {
                    return false;
                }
                string lcCnombre = "FACTURA IMPORTADA IMEXASI";
                string lcClipro = lcSerie.Trim().PadRight(2, ' ') + lcNum.Trim().PadLeft(8, ' ');
                // The draft key uses 7 number digits plus "B", giving the same 10-character width
                // as lcClipro. For example, series "A" and number 123 give "A     123B".
                string lcBorrador = lcSerie.Trim().PadRight(2, ' ') + lcNum.Trim().PadLeft(7, ' ') + "B";
                string lcUsuario = "Factura importada usando Add-on Importación/Exportación de asientos a partir de asiento " + lnAsientoCore.ToString().Trim() + " de fichero de importación " + System.IO.Path.GetFileName(lcRutaFicheroAsi).Trim();
                if (!CrearRegistroFCFactuven(resFacts, lcClipro, lcBorrador, lcEmail, ldCoreFecha, lcRutaFicheroAsi, lcCnombre))
                {
                    return false;
                }

                //Crear registro de certificación. 
                if (!FACTUCERT._CrearRegistroCertificacion(_cEmpresa, _cEjercicio, "", lcClipro, lcBorrador, TipoDocumentoCertificar.Factura, TipoRegistroCertif.DocumentoImportadoCertificadoPorTerceros, lcUsuario, lcCnombre))
                {
                    _ErrorMessage = "GenerarAsiento() -> Evento _OnBefore -> Método _CrearRegistroCertificacion: " + Environment.NewLine + " " + DB.Error_Message;
                    return false;
                }

                EscribirLog("Se ha importado la factura certificada por terceros " + resFacts._Factura.Trim() + " con el número " + lcClipro, TipoMensaje.Info);
            }

            return true;
        }

        /// <summary>
        /// This variant is for invoices sent with a third-party certified series. It renumbers the
        /// lines and keeps the original reference as the external invoice, but copies no XML and
        /// writes no certification record.
        /// </summary>
        public bool _ImportarFacturaEnviadosBefore(Dictionary<string, object> toParams)
        {
            if (toParams == null || toParams != null && toParams.Count <= 0)
            {
                return true;
            }
            if (toParams.ContainsKey("ImportacionXDiario"))
            {
                _oImportacionXDiario = toParams["ImportacionXDiario"];
            }
            _cErrorMessage = "";
            dynamic loLstLinAsi = toParams["ListLineasAsi"];
            int lnAsientoCore = loLstLinAsi[0]._Asiento;
            string lcFactOrdImport = BuscarFacturaExp(loLstLinAsi);
            lcFactOrdImport = string.IsNullOrEmpty(lcFactOrdImport) ? "" : lcFactOrdImport.Trim();
            string lcSerie = EsFacturaRectificada(loLstLinAsi) ? _cSerieFacturasRectificativas : _cSerieFacturasNormales;//Saldrá del importador la serie del diario contable
            // The number comes from the data-access interface instead of CONTABILIDAD, so tests
            // can supply it.
            string lcFacturaNum = _accesoDatos.SumaNumeroFacturaVenta(_cEmpresa, lcSerie, 0); // por serie siguiente
            foreach (dynamic loSi in loLstLinAsi)
            {
                loSi._FacturaExterna = lcFactOrdImport;
                loSi._SerieFactura = lcSerie;
                loSi._Factura = lcFacturaNum;
                loSi._Documento = lcFacturaNum;
            }
            // This concatenation only affects the log text; the lines have already received the
            // number without the series.
            lcFacturaNum = lcSerie + lcFacturaNum;
            EscribirLog("Se ha importado la factura con serie certificada por terceros enviada " + lcFactOrdImport.Trim() + " con el número " + lcFacturaNum, TipoMensaje.Info);
            return true;
        }


        private void EscribirLog(string tcMensaje, TipoMensaje toTipoMensaje = TipoMensaje.Info)
        {
            // _Tipo is always Informacion, whatever toTipoMensaje says.
            Mensaje loDatosLog = new Mensaje() { _Descripcion = tcMensaje, _Tipo = TipoMensaje.Info };
            // Logging is skipped when no importer object has been passed in through toParams.
            if(_oImportacionXDiario != null)
            {
                ((dynamic)_oImportacionXDiario)._EscribirLog(loDatosLog);
            }
        }
        /// <summary>
        /// Copiar los ficheros XML de los tickets correctos, crear sus registros de certificación y guardar la relación de tickets importados
        /// </summary>
        /// <param name="toParams"></param>
        /// <returns></returns>
        public bool _ImportarTicketsAfter(Dictionary<string, object> toParams)
        {
            _cErrorMessage = "";
            string lcNumeroTicketDevuelto = string.Empty;
            int lnIdentificador = 0;
            IEnumerable<ResultadoFacturaTicket> resTickets = _Tickets.Where(t => t._Resultado == TipoValidacion.Correcto);
            // Where never returns null, so this only checks for an empty result.
            if (resTickets is null || (resTickets != null && resTickets.Count() <= 0))
            {
                return true;
            }

            //Obtenemos el GUID_op
            //Además el Guid tiene relación con el ISV para mostrar los tickets que no están etiquetados.
            if (toParams != null)
            {
                if (toParams.ContainsKey("ImportacionXDiario"))
                {
                    _oImportacionXDiario = toParams["ImportacionXDiario"];
                }
                if (toParams.ContainsKey("Guid_Op"))
                {
                    _cGuid_Op = Convert.ToString(toParams["Guid_Op"]);
                }
            }

            string lcClienteContado = ObtenerClienteContado();
            using (ISV_Tickets loISV_Tickets = new ISV_Tickets())
            {
                foreach (ResultadoFacturaTicket oTix in resTickets) //Resultados de todos los tickets validos y correctos
                {
                    string lcSerie = oTix._Retificativo ? _cSerieTicketsRectificativos : _cSerieTicketsNormales;
                    // Increment 2 is passed here. The result is padded to 10 characters and then
                    // trimmed again for the certification keys below.
                    string lcNum = CONTABILIDAD._Suma_Numero_Factura_Venta(_cEmpresa, lcSerie, 2).Trim().PadLeft(10); // por serie siguiente 
                    //Copiar fichero XML en carpeta definida
                    if (!CopiarFicheroXml(_RutaTickets, oTix._FicheroXML, lcSerie, lcNum, Convert.ToDateTime(oTix._Fecha), ref lcNumeroTicketDevuelto))
                    {
                        return false;
                    } 
                    
                    string lcCnombre = "TICKET IMPORTADO IMEXASI";
                    string lcCertif = lcSerie.Trim().PadRight(2, ' ') + lcNum.Trim().PadLeft(8, ' ');
                    //CLIProv = SERIE + 7 núm
                    string lcBorrador = lcSerie.Trim().PadRight(2, ' ') + lcNum.Trim().PadLeft(7, ' ') + "B";
                    string lcNombreUsuario = "Ticket importado usando Add-on Importación/Exportación de asientos a partir de fichero de documento certificado " + System.IO.Path.GetFileName(oTix._FicheroXML).Trim();
                    // The ticket record is written before the certification record. If the
                    // certification step fails, the ticket record already exists.
                    if (CrearRegistroFCTickets(oTix, lcSerie, lcNum, lcBorrador, lcClienteContado, lcCnombre))
                    {
                        lnIdentificador += 1;
                        EscribirLog("Se ha importado el ticket certificado por terceros " + oTix._Ticket.Trim() + " con el número " + lcCertif, TipoMensaje.Info);
                        loISV_Tickets._AddTicket(lcNumeroTicketDevuelto, lcCertif);
                    }
                    else
                    {
                        return false;
                    }

                    //FC_controlenvios -> Crear registro de certificación.
                    if (!FACTUCERT._CrearRegistroCertificacion(_cEmpresa, _cEjercicio, "", lcCertif, lcBorrador, TipoDocumentoCertificar.Ticket, TipoRegistroCertif.DocumentoImportadoCertificadoPorTerceros, lcNombreUsuario, lcCnombre))
                    {
                        _ErrorMessage = "ImportarAsientosYObserva() -> Evento _OnAfter -> Método _CrearRegistroCertificacion: " + Environment.NewLine + " " + DB.Error_Message;
                        return false;
                    }
                }
                string lcPlural = lnIdentificador > 1 ? "s" : "";
                EscribirLog(String.Format("Se han importado {0} ticket{1} certificado{2} por terceros", lnIdentificador, lcPlural, lcPlural), TipoMensaje.Info);
                // This insert runs once after every ticket has been handled. Its result is
                // ignored, and any exception is swallowed inside, so a failure here is not
                // reported.
                InsertDataISV_Ticket(loISV_Tickets);
            }
            return true;
        }

        private bool InsertDataISV_Ticket(ISV_Tickets toISV_Tickets)
        {
            bool lRetorno = true;
            string lcEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
            string lcIdPro = _cGuid_Op;
            string lcEjercicio = brinoria.db.DB.Ejercicio_EW;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // The whole ISV_Tickets object is serialized as JSON into the detalle column, keyed by
            // company, year and the process Guid.
            string lcJSONString = serializer.Serialize(toISV_Tickets);
            try
            {
                brinoria.db.DB.SQLExec("INSERT INTO " + brinoria.db.DB.SQLDatabase(FACTUCERT._NombreAddOn, "ISV_TICKET") + " ( empresa, ejercicio, id_pro, detalle) " +
                                "VALUES (" + brinoria.db.DB.SQLString(lcEmpresa, 0, ' ') + "," + brinoria.db.DB.SQLString(lcEjercicio, 0, ' ') + "," + brinoria.db.DB.SQLString(lcIdPro, 0, ' ') + "," + brinoria.db.DB.SQLString(lcJSONString, 0, ' ') + ")");
            }
            catch (Exception)
            {
                //No necesitamos más opciones en este caso, ante cualquier problema no seguimos
            }

            return lRetorno;
        }

        /// <summary>
        /// The TPV cash register's customer is used when a register code is set; otherwise the
        /// global cash customer is used.
        /// </summary>
        private string ObtenerClienteContado()
        {
            string lcCliente = "";
            string lcCodigoTpv = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_cajatpv"));

            if (!string.IsNullOrWhiteSpace(lcCodigoTpv))
            {
                lcCliente = Convert.ToString(DB.SQLValor("CAJAS", "CODIGO", lcCodigoTpv, "CLIENTE", "TPV"));
            }
            else
            {
                lcCliente = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_cliente"));
            }

            return lcCliente;
        }

        /// <summary>
        /// Sumar la base de las líneas del fichero
        /// </summary>
        /// <param name="tcXmlSinBase64"></param>
        /// <returns></returns>
        private decimal ObtenerBaseFactura(string tcXmlSinBase64)
        {
            decimal lnBase = 0.00M;
            List<string> descripciones = GetAllSimpleValuesFromXML(tcXmlSinBase64, "DescripcionDetalle");
            List<string> precios = GetAllSimpleValuesFromXML(tcXmlSinBase64, "ImporteUnitario");
            List<string> lineas = GetAllSimpleValuesFromXML(tcXmlSinBase64, "Cantidad");
            List<string> descuentos = GetAllSimpleValuesFromXML(tcXmlSinBase64, "Descuento"); //Descuento por línea
            int lnNumeroLinea = 0;
            //La correspondencia lineas y precios es la posición de cada valor, contamos y multiplicamos cantidad x precio de líneas normales pues descuento
            foreach (string lcLinea in lineas)
            {
                // The lists are paired by position, so each line must have a description, price
                // and discount. A missing tag shifts the values or throws
                // ArgumentOutOfRangeException.
                if (Convert.ToString(descripciones[lnNumeroLinea]).ToUpper().Trim() == "DESCUENTO PRONTO PAGO")
                {
                    lnNumeroLinea += 1;//NO SUMA AL 2% de la base
                    continue;
                }
                // Values are parsed with the invariant culture because the XML uses a dot as the
                // decimal separator.
                lnBase += Convert.ToDecimal(lcLinea, System.Globalization.CultureInfo.InvariantCulture) * Convert.ToDecimal(precios[lnNumeroLinea], System.Globalization.CultureInfo.InvariantCulture);
                //Gastos no se restará porque ya van en el PVP y los incluye directamente aprovechando impuestos de cada línea.
                lnBase -= Convert.ToDecimal(descuentos[lnNumeroLinea], System.Globalization.CultureInfo.InvariantCulture);
                lnNumeroLinea += 1;
            }
            return lnBase;
        }

        private void AddResultadosFacturaSinRelacion()
        {
            int lnAsientoDisp = 0;
            string lcFacturaDisp = "";
            OrigenFactura teOrigenAsiento = OrigenFactura.SinNumero;
            // Every entry line not marked "error" whose entry number is not already in _Facturas
            // is included. An entry with several lines therefore appears once per line.
            IEnumerable<object> asientosDisponibles = _oEnumAsientos
                .Where(a => Convert.ToString(a?.GetType().GetProperty("Validacion")?.GetValue(a, null)) != "error")
                .Where(a => !BuscarEnRelacionados(a?.GetType().GetProperty("Asiento")?.GetValue(a, null)));

            if (asientosDisponibles != null && asientosDisponibles.Count() > 0)
            {
                progressBarInicializar("Añadiendo asientos sin relacionar con facturas certificadas", asientosDisponibles.Count());
                foreach (object thisAsi in asientosDisponibles)
                {
                    lnAsientoDisp = Convert.ToInt32(ObtenerValorRegistro(thisAsi, "Asiento"));
                    teOrigenAsiento = OrigenFactura.SinNumero;
                    progressBarCambiarCaption("Añadiendo asiento sin relacionar: " + lnAsientoDisp.ToString().Trim());
                    progressBarActualizar();

                    //Obtener factura para mostrar en el resultado, original/serie/doc/
                    lcFacturaDisp = Convert.ToString(ObtenerValorRegistro(thisAsi, "Factura"));
                    // A value of "0" counts as empty for the invoice field.
                    if (!string.IsNullOrWhiteSpace(lcFacturaDisp) && lcFacturaDisp.Trim() != "0")
                    {
                        teOrigenAsiento = OrigenFactura.SerieFactura;
                    }
                    else //No tenía serie factura la que estaba informada factura u otro campo?
                    {
                        lcFacturaDisp = Convert.ToString(ObtenerValorRegistro(thisAsi, "Documento"));
                    }

                    // This check also runs when the invoice field was filled, so a non-empty
                    // invoice ends up labelled Documento and then FacturaEx. Only an empty value
                    // keeps the earlier origin.
                    if (!string.IsNullOrWhiteSpace(lcFacturaDisp))
                    {
                        teOrigenAsiento = OrigenFactura.Documento;
                    }
                    else //No tenía documento la que estaba informada documento u otro campo?
                    {
                        lcFacturaDisp = Convert.ToString(ObtenerValorRegistro(thisAsi, "FacturaEx"));
                    }

                    if (!string.IsNullOrWhiteSpace(lcFacturaDisp))
                    {
                        teOrigenAsiento = OrigenFactura.FacturaEx;
                    }
                    AddResultadoFactura(TipoValidacion.Error, teOrigenAsiento, TipoFactura.Certificada, lnAsientoDisp, lcFacturaDisp, "", "Asiento sin relacionar con fichero XML.", false, "", "");
                }
                progressBarCerrar();
            }
        }

        private bool BuscarEnRelacionados(object toNumAsiento)
        {
            int lnAsiento = Convert.ToInt32(toNumAsiento);
            return _Facturas.Where(f => f._Asiento == lnAsiento).Count() > 0;
        }

        private bool EsFacturaRectificada(dynamic loAsi)
        {
            bool lRectificada = false;
            foreach (dynamic loThisSi in loAsi)
            {
                if (loThisSi._Rectificada)
                {
                    lRectificada = true;
                }
            }
            return lRectificada;
        }

        /// <summary>
        /// Default dates of 1/1/0001 and 1/1/2001 count as not set.
        /// </summary>
        private bool FechaValida(DateTime? tdFecha)
        {
            if (tdFecha != null && tdFecha != new DateTime(1, 1, 1) && tdFecha != new DateTime(2001, 1, 1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creamos la línea si es ticket en la tabla de FACTUCERT que contendrá información del ticket certificado
        /// </summary>
        /// <param name="toRes"></param>
        /// <param name="tcSerie"></param>
        /// <param name="tcNumero"></param>
        /// <param name="tcBorrador"></param>
        /// <param name="tcCliente"></param>
        /// <param name="tcUsuario"></param>
        private bool CrearRegistroFCTickets(ResultadoFacturaTicket toRes, string tcSerie, string tcNumero, string tcBorrador, string tcCliente, string tcUsuario)
        {
            DatosTicket loDatosTickets = new DatosTicket();
            loDatosTickets._Usuario = tcUsuario;
            loDatosTickets._Empresa = _cEmpresa;
            loDatosTickets._Ejercicio = _cEjercicio;
            loDatosTickets._Letra = tcSerie;
            loDatosTickets._Numero = tcNumero;
            loDatosTickets._Borrador = tcBorrador;
            loDatosTickets._Sistema = 1;
            loDatosTickets._Territorio = 3;
            loDatosTickets._TipoCert = TipoDocCrearFactura.Certificada;
            loDatosTickets._Estado = 1;
            loDatosTickets._TipoEnvio = 2;
            loDatosTickets._TBFraMod = toRes._Ticket;
            loDatosTickets._Hora = toRes._FechaHora;
            loDatosTickets._NSerie = toRes._NumSerieDisp;
            loDatosTickets._TotalDocumento = toRes._Importe;
            loDatosTickets._CertificadaTercerosNoEnviada = true;
            loDatosTickets._Cliente = tcCliente;
            loDatosTickets._Fecha_fac = toRes._Fecha;
            loDatosTickets._Base = toRes._Base;
            bool llRes =loDatosTickets._Save();
            if (!llRes)
            {
                _ErrorMessage = "ImportarAsientosYObserva() -> Evento _OnAfter -> Método CrearRegistroFCTickets: " + Environment.NewLine + " " + loDatosTickets._MensajeError;
                DB.Registrar_Error(new NotSupportedException(_ErrorMessage));
            }
            return llRes;
        }


        private bool CrearRegistroFCFactuven(ResultadoFacturaTicket toRes, string tcFactura, string tcBorrador, string tcCliente, DateTime? tdFechaFac, string tcRutaFicheroAsiCore, string tcUsuario)
        {

            DatosAdicionalesFacturarAlbaran datAdicionales = new DatosAdicionalesFacturarAlbaran();
            datAdicionales._Usuario = tcUsuario;
            datAdicionales._Empresa = _cEmpresa;
            datAdicionales._Ejercicio = _cEjercicio;
            datAdicionales._Numero = tcFactura;
            datAdicionales._Borrador = tcBorrador;
            datAdicionales._Sistema = 1;
            datAdicionales._Territorio = 3;
            datAdicionales._TipoCert = TipoDocCrearFactura.Certificada;
            datAdicionales._Estado = 1;
            datAdicionales._TipoEnvio = 2;
            datAdicionales._Hora = toRes._FechaHora;
            datAdicionales._NSerie = toRes._NumSerieDisp;
            datAdicionales._Cliente = tcCliente;
            datAdicionales._Fecha_fac = tdFechaFac;
            datAdicionales._TotalDocumento = toRes._Importe;
            datAdicionales._Base = toRes._Base;
            datAdicionales._CertificadaTercerosNoEnviada = true;

            //Crear registro asociado en ciertos ficheros
            bool llRes = datAdicionales._Save(_cEmpresa, tcFactura);
            if (!llRes)
            {
                _ErrorMessage = "GenerarAsiento() -> Evento _OnBefore -> Método CrearRegistroFCFactuven: " + Environment.NewLine + " " + datAdicionales._MensajeError;
                DB.Registrar_Error(new NotSupportedException(_ErrorMessage));
            }
            return llRes;
        }

        private bool CopiarFicheroXml(string tcRuta, string tcFichero, string tcSerie, string tcFactura, DateTime tdFecha, ref string tcFicheroXML)
        {
            bool llRes = true;
            string lcRutaGrupo = (Convert.ToString(EW_GLOBAL._GetVariable("wc_iniServidor")).Trim() + FACTUCERT._RutaGrupoEmpresa());
            string lcNombreFicheroXml = tcSerie.Trim() + tcFactura.Trim() + "-" + tdFecha.ToString("ddMMyyyy") + ".xml";
            string lcRutaDocOriginal = System.IO.Path.Combine(tcRuta, tcFichero);
            string lcRutaDocusign = System.IO.Path.Combine(lcRutaGrupo, lcNombreFicheroXml);
            try
            {
                // Verificar si la ruta existe y crearla si no existe
                if (!System.IO.Directory.Exists(lcRutaGrupo))
                {
                    System.IO.Directory.CreateDirectory(lcRutaGrupo);
                }
                System.IO.File.Copy(lcRutaDocOriginal, lcRutaDocusign, true);
                tcFicheroXML = lcNombreFicheroXml;
            }
            catch (Exception lo)
            {
                llRes = false;
                _ErrorMessage = "GenerarAsiento() -> Evento _OnBefore -> Método CopiarFicheroXml: " + Environment.NewLine + " " + lo.Message;
                DB.Registrar_Error(lo);
            }
            return llRes;
        }

        /// <summary>
        /// When LETRAS is empty, a generic pattern of 1 to 2 alphanumerics is returned.
        /// </summary>
        private Regex ObtenerRegexSerie()
        {
            string series = @"[A-Z0-9]{1,2}";
            DataTable loDataTable = new DataTable();
            DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("COMUNES", "LETRAS") + " ORDER BY codigo DESC", ref loDataTable);
            if (loDataTable != null && loDataTable.Rows.Count > 0)
            {
                List<string> letras = loDataTable.AsEnumerable().Select(l => l.Field<string>("codigo").Trim()).ToList();
                series = @"^(" + string.Join("|", letras) + @")";
            }
            return new Regex(series);
        }


        /// <summary>
        /// Buscar la factura (serie + número) en los asientos del fichero de importación.
        /// Se busca por factura, después por documento y por último por factura externa;
        /// en cada caso primero por fecha de expedición y después por fecha.
        /// </summary>
        /// <param name="tcFactura"></param>
        /// <param name="tdFecha"></param>
        /// <param name="teOrigen"></param>
        /// <returns>Devuelve un objeto con los datos del asiento</returns>
        /// 
        private object BuscarFacturaEnAsientos(string tcFactura, DateTime tdFecha, ref OrigenFactura teOrigen)
        {
            // The search order is invoice, then document, then external invoice. For each field
            // the issue date (FechaEx) is tried before the posting date (Fecha). The first match
            // wins, and teOrigen reports which field matched.
            teOrigen = OrigenFactura.SerieFactura;//En la factura de lleva en lo core en factura completo, serie + número
            //Primero en cruce se busca igual en el campo serie factura que normalmente contendrá serie+numero
            //El valor siempre tiene que coincidir la fecha será en caso de que existan distintas facturas con numSerieNum
            object loAsi = BuscarRegistroEnObjetoEnumerable(_oEnumAsientos, "Factura", tcFactura, "FechaEx", tdFecha);
            if (loAsi is null)//Si no la encuentra pruebo buscar en factura por fechaContabilizacion.
            {
                loAsi = BuscarRegistroEnObjetoEnumerable(_oEnumAsientos, "Factura", tcFactura, "Fecha", tdFecha);
            }

            //Obtener si es documento o facturaExterna
            if (loAsi is null)
            {
                loAsi = BuscarRegistroEnObjetoEnumerable(_oEnumAsientos, "Documento", tcFactura, "FechaEx", tdFecha);
                if (loAsi is null)//Sucede lo mismo que con las facturas
                {
                    loAsi = BuscarRegistroEnObjetoEnumerable(_oEnumAsientos, "Documento", tcFactura, "Fecha", tdFecha);
                }

                //El origen se obtendrá del campo que tenga información de donde se ha obtenido la factura asiento para mostrar en resultado
                if (loAsi != null)
                {
                    teOrigen = OrigenFactura.Documento;
                }
            }

            //Obtener si es documento o facturaExterna
            if (loAsi is null)
            {
                loAsi = BuscarRegistroEnObjetoEnumerable(_oEnumAsientos, "FacturaExterna", tcFactura, "FechaEx", tdFecha);
                if (loAsi is null)//Sucede lo mismo que con las facturas
                {
                    loAsi = BuscarRegistroEnObjetoEnumerable(_oEnumAsientos, "FacturaExterna", tcFactura, "Fecha", tdFecha);
                }

                //El origen se obtendrá del campo que tenga información de donde se ha obtenido la factura asiento para mostrar en resultado
                if (loAsi != null)
                {
                    teOrigen = OrigenFactura.FacturaEx;
                }
            }

            return loAsi;
        }

        /// <summary>
        /// Busca el primer registro cuyo valor de texto y fecha coincidan con los indicados
        /// </summary>
        /// <param name="toObject"></param>
        /// <param name="tcPropiedadString"></param>
        /// <param name="tcValorBuscarString"></param>
        /// <param name="tcPropiedadDate"></param>
        /// <param name="tdValorBuscarDate"></param>
        /// <returns></returns>
        private object BuscarRegistroEnObjetoEnumerable(IEnumerable<object> toObject, string tcPropiedadString, string tcValorBuscarString, string tcPropiedadDate, DateTime tdValorBuscarDate)
        {
            // Values are trimmed before comparison, so the padded 10-character key also matches an
            // unpadded stored value only when the inner spaces are equal. A missing property gives
            // an empty string and a minimum date, which never match.
            return toObject.Where(a =>
                    Convert.ToString(a?.GetType().GetProperty(tcPropiedadString)?.GetValue(a, null)).Trim() == tcValorBuscarString.Trim() &&
                    Convert.ToDateTime(a?.GetType().GetProperty(tcPropiedadDate)?.GetValue(a, null)) == tdValorBuscarDate
            ).FirstOrDefault();
        }

        /// <summary>
        /// Extraer y devolver propiedad del objeto
        /// </summary>
        /// <param name="toObject"></param>
        /// <param name="tcPropiedad"></param>
        /// <returns></returns>
        private object ObtenerValorRegistro(object toObject, string tcPropiedad)
        {
            return toObject.GetType().GetProperty(tcPropiedad)?.GetValue(toObject, null);
        }

        /// <summary>
        /// The lookup order is series + " " + invoice, then the external invoice, then the
        /// document. It returns null when none of them is filled in.
        /// </summary>
        private string BuscarFacturaExp(dynamic loAsi)
        {
            string lcFactExportacion = string.Empty;
            //Buscar la primera línea con serie + factura informadas
            lcFactExportacion = ((IEnumerable<dynamic>)loAsi)
                            .Where(x => !string.IsNullOrWhiteSpace(x._Factura) && x._Factura != "0" && !string.IsNullOrWhiteSpace(x._SerieFactura))
                            .Select(x => (string)x._SerieFactura + " " + x._Factura)
                            .FirstOrDefault();

            if (!String.IsNullOrWhiteSpace(lcFactExportacion))
            {
                return lcFactExportacion.Trim();
            }
            //Si no, la primera factura externa informada
            lcFactExportacion = ((IEnumerable<dynamic>)loAsi).Where(x => !string.IsNullOrWhiteSpace(x._FacturaExterna)).Select(x => (string)x._FacturaExterna).FirstOrDefault();
            if (!String.IsNullOrWhiteSpace(lcFactExportacion))
            {
                return lcFactExportacion.Trim();
            }
            //Si no, el primer documento informado
            lcFactExportacion = ((IEnumerable<dynamic>)loAsi).Where(x => !string.IsNullOrWhiteSpace(x._Documento)).Select(x => (string)x._Documento).FirstOrDefault();
            return lcFactExportacion;
        }

        /// <summary>
        /// An entry counts as multi-invoice when it has more than one line and more than one
        /// distinct non-empty, non-"0" value in Factura, Documento or FacturaExterna. A single-line
        /// entry is never multi-invoice.
        /// </summary>
        private bool EsAsientoMultiFactura(int tnAsiento)
        {
            IEnumerable<object> filas = _oEnumAsientos.Where(a => Convert.ToInt32(a?.GetType().GetProperty("Asiento")?.GetValue(a, null)) == tnAsiento);
            if (filas.Count() > 1)
            {
                if (filas.Where(a => Convert.ToString(a?.GetType().GetProperty("Factura")?.GetValue(a, null)).Trim() != "" &&
                                Convert.ToString(a?.GetType().GetProperty("Factura")?.GetValue(a, null)).Trim() != "0")
                            .Select(a => Convert.ToString(a?.GetType().GetProperty("Factura")?.GetValue(a, null))).Distinct().Count() > 1)
                {
                    return true;
                }

                if (filas.Where(a => Convert.ToString(a?.GetType().GetProperty("Documento")?.GetValue(a, null)).Trim() != "" &&
                                Convert.ToString(a?.GetType().GetProperty("Documento")?.GetValue(a, null)).Trim() != "0")
                            .Select(a => Convert.ToString(a?.GetType().GetProperty("Documento")?.GetValue(a, null))).Distinct().Count() > 1)
                {
                    return true;
                }

                if (filas.Where(a => Convert.ToString(a?.GetType().GetProperty("FacturaExterna")?.GetValue(a, null)).Trim() != "" &&
                                Convert.ToString(a?.GetType().GetProperty("FacturaExterna")?.GetValue(a, null)).Trim() != "0")
                            .Select(a => Convert.ToString(a?.GetType().GetProperty("FacturaExterna")?.GetValue(a, null))).Distinct().Count() > 1)
                {
                    return true;
                }
            }
            return false;
        }

        private void AddResultadoFactura(TipoValidacion toTipoValidacion, OrigenFactura toOrigen, TipoFactura toTipoFra, int tnAsiento, string tcFactura, string tcFileName, string tcError, bool tlMultifactura = false, string tcFechaHora = "", string tcImporte = "", decimal tnBase = 0.00M, string tcNumSerieDisp = "")
        {
            ResultadoFacturaTicket loAdd = new ResultadoFacturaTicket();
            loAdd._Resultado = toTipoValidacion;
            loAdd._Asiento = tnAsiento;
            loAdd._OrigenFactura = toOrigen;
            loAdd._Factura = tcFactura;
            loAdd._TipoFactura = toTipoFra;
            loAdd._FicheroXML = tcFileName;
            loAdd._Multifactura = tlMultifactura;
            loAdd._NumSerieDisp = tcNumSerieDisp;
            loAdd._Base = tnBase;
            loAdd._Error = tcError;
            if (!String.IsNullOrWhiteSpace(tcFechaHora))
            {
                // The date and time string must match "dd-MM-yyyy HH:mm:ss" exactly; any other
                // format throws.
                loAdd._FechaHora = DateTime.ParseExact(tcFechaHora, "dd-MM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            if (!String.IsNullOrWhiteSpace(tcImporte))
            {
                loAdd._Importe = Convert.ToDecimal(tcImporte, System.Globalization.CultureInfo.InvariantCulture);//En XML una opción que tenemos es punto
            }
            _Facturas.Add(loAdd);
        }

        private void AddResultadoTicket(TipoValidacion toTipoValidacion, string tcTicket, DateTime? tdFecha, string tcFileName, string tcError, bool tlRectificada = false, string tcFechaHora = "", string tcImporte = "", decimal tnBase = 0.00M, string tcNumSerieDisp = "")
        {
            ResultadoFacturaTicket loAdd = new ResultadoFacturaTicket();
            loAdd._Resultado = toTipoValidacion;
            loAdd._Ticket = tcTicket;
            loAdd._Fecha = tdFecha;
            loAdd._FicheroXML = tcFileName;
            loAdd._Error = tcError;
            loAdd._Retificativo = tlRectificada;
            loAdd._NumSerieDisp = tcNumSerieDisp;
            loAdd._Base = tnBase;
            if (!String.IsNullOrWhiteSpace(tcFechaHora))
            {
                loAdd._FechaHora = DateTime.ParseExact(tcFechaHora, "dd-MM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            if (!String.IsNullOrWhiteSpace(tcImporte))
            {
                loAdd._Importe = Convert.ToDecimal(tcImporte, System.Globalization.CultureInfo.InvariantCulture);//En XML una opción que tenemos es punto
            }
            _Tickets.Add(loAdd);
        }

        private bool ValidacionesLeerFacturas(out List<string> toFicheros)
        {
            toFicheros = null;
            if (!_lImportarFacturas)
            {
                _cErrorMessage = "No ha marcado la opción para importar facturas en el paso de selección.";
                return false;
            }

            if (!Directory.Exists(_cRutaFacturas))
            {
                _cErrorMessage = "La ruta seleccionada para la importación de facturas no existe: " + _cRutaFacturas;
                return false;
            }

            string[] lcAllFichero = System.IO.Directory.GetFiles(_RutaFacturas, "*.xml");
            if (lcAllFichero.Count() <= 0)
            {
                _cErrorMessage = "No existen ficheros XML en la ruta seleccionada para la importación de facturas: " + _cRutaFacturas;
                return false;
            }

            toFicheros = lcAllFichero.ToList();

            // Entries are loaded once from the core importer and cached, so later calls reuse the
            // same enumerable.
            if (_oEnumAsientos == null)
            {
                object loAllAsientosYlin = ((IMethodFind)_ImportaXDiarioCore)._Find("_Asientos");
                if (loAllAsientosYlin == null)
                {
                    _cErrorMessage = "No existe información en el fichero de asientos seleccionado.";
                    return false;
                }
                _oEnumAsientos = (IEnumerable<object>)loAllAsientosYlin; //Ahora tenemos el enumerable con datos de líneas y de cabecera de plan de cuentas
            }
            return true;
        }

        private bool ValidacionesLeerTickets(out List<string> toFicheros)
        {
            toFicheros = null;
            if (!_lImportarTickets)
            {
                _cErrorMessage = "No ha marcado la opción para importar tickets en el paso de selección.";
                return false;
            }

            if (!Directory.Exists(_cRutaTickets))
            {
                _cErrorMessage = "La ruta seleccionada para la importación de tickets no existe: " + _cRutaTickets;
                return false;
            }

            string[] lcAllFichero = System.IO.Directory.GetFiles(_cRutaTickets, "*.xml");
            if (lcAllFichero.Count() <= 0)
            {
                _cErrorMessage = "No existen ficheros XML en la ruta seleccionada para la importación de tickets: " + _cRutaTickets;
                return false;
            }

            toFicheros = lcAllFichero.ToList();

            return true;
        }

        /// <summary>
        /// Returns the inner text of every element with the given tag name, in document order,
        /// wherever it sits in the tree. Callers take FirstOrDefault for single values, so a
        /// missing tag yields null and a later Trim or ParseExact on it throws. ObtenerBaseFactura
        /// relies on the list order to pair values from different tags by position.
        /// </summary>
        private List<string> GetAllSimpleValuesFromXML(string xmlContent, string tagName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                // Load the XML
                doc.LoadXml(xmlContent);
            }
            catch (Exception)
            {
                //Ocurre a veces que el documento XML empieza con el preámbulo UTF8
                string utf8Preamble = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.UTF8.GetPreamble());
                // The preamble only appears as a leading character when the decoded bytes began
                // with it; it is stripped and the load is retried once, so any other parse error
                // is thrown to the caller.
                if (!string.IsNullOrWhiteSpace(utf8Preamble) && xmlContent.StartsWith(utf8Preamble))
                {
                    xmlContent = xmlContent.Remove(0, utf8Preamble.Length);
                }
                doc.LoadXml(xmlContent);
            }

            // Get all elements with the specified tag name
            XmlNodeList nodeList = doc.GetElementsByTagName(tagName);

            // Store the simple values in a list
            List<string> values = new List<string>();
            foreach (XmlNode node in nodeList)
            {
                values.Add(node.InnerText);
            }

            return values;
        }

        /// <summary>
        /// Returns an empty string when the whole file text is not strict base64: no whitespace, no
        /// line breaks, and length a multiple of four. Callers treat the empty result as "could not
        /// decode". A file holding plain XML is also rejected here, because characters such as
        /// '&lt;' fail the pattern.
        /// </summary>
        private string Base64DecodeXml(string tcBase64EncodedData)
        {
            //Comprobar la cadena como si fuera un base64
            Regex base64Regex = new Regex(@"^([A-Za-z0-9+/]{4})*([A-Za-z0-9+/]{3}=|[A-Za-z0-9+/]{2}==)?$");
            // This regex check comes first so that Convert.FromBase64String is never reached with
            // invalid input, which would throw a FormatException.
            if (!base64Regex.IsMatch(tcBase64EncodedData))
            {
                return "";
            }

            //Convertir de base64 a bytes
            byte[] data = Convert.FromBase64String(tcBase64EncodedData);

            //Convertir bytes a string (texto)
            return System.Text.Encoding.UTF8.GetString(data);
        }

        /// <summary>
        /// This uses its own pattern that allows only digits after the series.
        /// </summary>
        private List<string> ObtenerFicherosPatron(List<string> toFicheros)
        {
            Regex reg = new Regex(@"[A-Z0-9]{1,2}\d{1,10}-[0-3][0-9][0-1][0-9]20[2-5][0-9].xml", RegexOptions.IgnoreCase);
            return toFicheros.Where(f => reg.IsMatch(System.IO.Path.GetFileName(f))).ToList();
        }

        private void progressBarInicializar(string tcCaption = "Progreso", int tnValorMaximo = 100)
        {
            _oFrmProgreso = new frmProgreso();
            _oFrmProgreso.Left += 400;//Más a la derecha del padre
            _oFrmProgreso._ValorMaximo = tnValorMaximo;
            _oFrmProgreso._CaptionProgreso = tcCaption;
            _oFrmProgreso._ewprogressbar.Width += 100;
            _oFrmProgreso.Width += 100;
            if (!_oFrmProgreso.Visible)
            {
                _oFrmProgreso.WindowState = FormWindowState.Normal;
                _oFrmProgreso._Show();
                _oFrmProgreso.BringToFront();
            }
        }

        private void progressBarActualizar()
        {
            if (!_oFrmProgreso.Visible)
            {
                _oFrmProgreso.WindowState = FormWindowState.Normal;
                _oFrmProgreso._Show();
                _oFrmProgreso.BringToFront();
            }
            // These short sleeps let the form repaint while the work runs on the UI thread.
            System.Threading.Thread.Sleep(20);
            _oFrmProgreso._PerformStep();
        }

        private void progressBarCambiarCaption(string tcCaption)
        {
            if (_oFrmProgreso != null)
            {
                _oFrmProgreso._CaptionProgreso = tcCaption;
            }
        }

        private void progressBarCerrar()
        {
            if (_oFrmProgreso != null)
            {
                ewprogressbar lo = _oFrmProgreso._ewprogressbar;
                // The bar is filled to the maximum on close, because skipped files and non-ticket
                // files never step it.
                if (lo.Value != lo.Maximum)
                {
                    lo.Value = lo.Maximum;
                }
                lo.Refresh();
                System.Threading.Thread.Sleep(500);
                _oFrmProgreso.Close();
            }
        }
    }

}
