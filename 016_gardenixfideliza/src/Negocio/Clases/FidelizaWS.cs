/*
 * Connects the point of sale to a loyalty points and gift card web service. Most public operations
 * fill a one-row DataTable of string columns, serialize it with _CursorToXml under an
 * operation-named node, post it through _EnviarXML and _EnviarXMLFinal, and read the reply with
 * _XmlToCursor, whose Ok, Error and MsgError columns decide success. Later calls read the series
 * key in _cLicencia and the store fields that _Load sets from session globals. State carries
 * across calls: _NumeroIntentos counts failed sends, _cMensajeError keeps the last failure, and
 * failed sends are saved to FIDELILOG, from where _EnviarXMLLog replays those of write operations
 * by operation code.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;

namespace gardenix.fideliza.Negocio.Clases
{
    /// <summary>
    /// Keeps one set of connection settings and server options per instance; no member here is
    /// static, but the constructors change the static TLS setting and certificate callback of the
    /// process.
    /// </summary>
    public class FidelizaWS
    {
        /// <summary>
        /// Subscribes the two empty private handlers, so for instances built here _Send_Before and
        /// _Send_After are never null and _EnviarXML invokes them on each send; the six-argument
        /// constructor skips this, leaving the events null until a caller subscribes.
        /// </summary>
        public FidelizaWS()
        {
            _Send_Before += new _Before_Send_Handler(FidelizaWS__Send_Before);
            _Send_After += new _After_Send_Handler(FidelizaWS__Send_After);

            /* Establecemos que sólo se acepten certificados sin errores y establecemos el protocolo de seguridad TLS1.2 */
            FUNCTIONS.EstablecerProtocoloTLS();
            // ServerCertificateValidationCallback is a static ServicePointManager property, so
            // this delegate replaces any earlier callback for HTTPS requests made through
            // ServicePointManager in the application domain; a server certificate is accepted only
            // when SslPolicyErrors is None, meaning no name mismatch, chain error or missing
            // certificate.
            ServicePointManager.ServerCertificateValidationCallback = delegate (object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == SslPolicyErrors.None; };
        }

        /// <summary>
        /// Copies the arguments straight into the backing fields, so tcURL is used exactly as given
        /// and skips the prefix and host completion done by the _URL setter; the store fields keep
        /// their defaults, single store and code 0, until _Load or the properties change them.
        /// </summary>
        public FidelizaWS(string tcURL, string tcUsuario, string tcEjercicio, string tcEmpresa, string tcLicencia, string tcOperario)
        {
            _cURL = tcURL;
            _cUsuario = tcUsuario;
            _cEjercicio = tcEjercicio;
            _cEmpresa = tcEmpresa;
            _cLicencia = tcLicencia;
            _cOperario = tcOperario;
            _cMensajeError = string.Empty;
            // A zero counter means _EnviarXMLFinal does not hold back typed operations and
            // _ValorPunto still asks the server instead of using cached point values.
            _nNumeroIntentos = 0;

            /* Establecemos que sólo se acepten certificados sin errores y establecemos el protocolo de seguridad TLS1.2 */
            FUNCTIONS.EstablecerProtocoloTLS();
            // Same process-wide TLS and certificate setup as the parameterless constructor; the
            // delegate of the last constructed instance is the one in effect, and both delegates
            // behave the same way.
            ServicePointManager.ServerCertificateValidationCallback = delegate (object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == SslPolicyErrors.None; };
        }

        /// <summary>
        /// Base address of the service; _EnviarXMLFinal appends a slash when missing and then the
        /// current _EndPoint script name. A blank value makes _Load return false before any request
        /// is made.
        /// </summary>
        private string _cURL = string.Empty;
        public string _URL
        {
            get { return _cURL; }
            set
            {
                // Trimmed values of five or more characters that begin with http, which also
                // covers https, are taken as a complete address. Anything else, including a bare
                // host name or a value of four characters or fewer, is treated as a subdomain of
                // the service.
                if (value.Trim().Length >= 5 && (value.Trim().Substring(0, 4) == "http" || value.Trim().Substring(0, 5) == "https"))
                {
                    _cURL = value.Trim();
                }
                else
                {
                    // Builds the address from FIDELIZA._ProtocoloWeb, the trimmed value and an
                    // optional environment segment: protocol https, value shop1 and environment
                    // test give https, then ://shop1.test., then the fixed service domain and a
                    // trailing slash; with a blank environment the .test part is left out.
                    _cURL = FIDELIZA._ProtocoloWeb + "://" + value.Trim() + (!string.IsNullOrWhiteSpace(FIDELIZA._Entorno) ? "." + FIDELIZA._Entorno : "") + ".puntos-servicio.example/";
                }
            }
        }

        private string _cUsuario = string.Empty;
        public string _Usuario
        {
            get { return _cUsuario; }
            set { _cUsuario = value; }
        }

        private string _cEjercicio = string.Empty;
        public string _Ejercicio
        {
            get { return _cEjercicio; }
            set { _cEjercicio = value; }
        }

        private string _cEmpresa = string.Empty;
        public string _Empresa
        {
            get { return _cEmpresa; }
            set { _cEmpresa = value; }
        }

        private string _cLicencia = string.Empty;
        public string _Licencia
        {
            get { return _cLicencia; }
            set { _cLicencia = value; }
        }

        /// <summary>
        /// Script name appended to the base URL by _EnviarXMLFinal. The default soap_request.php is
        /// the only endpoint whose body gets the m= form prefix.
        /// </summary>
        private string _cEndPoint = "soap_request.php";
        public string _EndPoint
        {
            get { return _cEndPoint; }
            set
            {
                // A null or blank value restores the default, which is how _ExisteFideliza returns
                // the instance to the normal endpoint after its probe of existe.php.
                if (string.IsNullOrWhiteSpace(value))
                    _cEndPoint = "soap_request.php";
                else
                    _cEndPoint = value;
            }
        }

        /// <summary>
        /// Number of sends that ended in an exception since the last HTTP 200 reply; a non-200
        /// status does not raise it. Once it exceeds 10, _EnviarXMLFinal stores typed operations as
        /// error 888 without contacting the server, and _ValorPunto serves cached point values when
        /// it has both.
        /// </summary>
        private int _nNumeroIntentos;
        public int _NumeroIntentos
        {
            get { return _nNumeroIntentos; }
            set { _nNumeroIntentos = value; }
        }

        /// <summary>
        /// Last failure text. Several methods clear it on entry and set it only on failure, so a
        /// caller reads it after a false, zero or empty result; _EnviarXMLFinal also writes the
        /// HTTP status name or exception text here.
        /// </summary>
        private string _cMensajeError = string.Empty;
        public string _Error_Message
        {
            get { return _cMensajeError; }
            set { _cMensajeError = value; }
        }

        private int _nTimeout = 15000;
        public int _Timeout
        {
            get { return _nTimeout; }
            set { _nTimeout = value; }
        }

        /// <summary>
        /// Point values from the last successful _ValorPunto reply. _ValorPunto returns them
        /// instead of a live answer only when both are nonzero and either no reply was obtained or
        /// more than 10 sends have failed.
        /// </summary>
        private decimal _dValorPuntoAcumOffline;
        public decimal _ValorPuntoAcumOffline
        {
            get { return _dValorPuntoAcumOffline; }
            set { _dValorPuntoAcumOffline = value; }
        }

        private decimal _dValorPuntoLiqOffline;
        public decimal _ValorPuntoLiqOffline
        {
            get { return _dValorPuntoLiqOffline; }
            set { _dValorPuntoLiqOffline = value; }
        }

        private string _cOperario;
        public string _Operario
        {
            get { return _cOperario; }
            set { _cOperario = value; }
        }

        /// <summary>
        /// Scale of the last liquidation point value, read from the decimal itself by
        /// _ObtenerDecimalesLiquidacion after each successful _ValorPunto; it stays 2 until then.
        /// </summary>
        private int _nDecimalesLiquidacion = 2;
        public int _DecimalesLiquidacion
        {
            get { return _nDecimalesLiquidacion; }
            set { _nDecimalesLiquidacion = value; }
        }

        private string _cNombreSistema = string.Empty;
        public string _NombreSistema
        {
            get { return _cNombreSistema; }
            set { _cNombreSistema = value; }
        }

        /// <summary>
        /// With _MultiTienda false, _ObtenerCodigoMultitienda does not query the MULTITIEND table
        /// and returns _CodTienda, so the last segment of the series key is this fixed store code.
        /// </summary>
        private bool _bMultiTienda;
        public bool _MultiTienda
        {
            get { return _bMultiTienda; }
            set { _bMultiTienda = value; }
        }

        private int _nCodTienda;
        public int _CodTienda
        {
            get { return _nCodTienda; }
            set { _nCodTienda = value; }
        }

        /// <summary>
        /// Server options loaded by _OpcionesAdministracion. The two creation flags start true and
        /// the numeric options start at zero, and they keep those starting values or the last
        /// loaded ones whenever the options call fails.
        /// </summary>
        private bool _bCreacionTarjetasPuntos = true;
        public bool _CreacionTarjetasPuntos
        {
            get { return _bCreacionTarjetasPuntos; }
            set { _bCreacionTarjetasPuntos = value; }
        }

        private bool _bCreacionTarjetasRegalo = true;
        public bool _CreacionTarjetasRegalo
        {
            get { return _bCreacionTarjetasRegalo; }
            set { _bCreacionTarjetasRegalo = value; }
        }

        private int _nCaducidadTarjetasRegalo;
        public int _CaducidadTarjetasRegalo
        {
            get { return _nCaducidadTarjetasRegalo; }
            set { _nCaducidadTarjetasRegalo = value; }
        }

        private int _nLongitudTarjetasPuntos;
        public int _LongitudTarjetasPuntos
        {
            get { return _nLongitudTarjetasPuntos; }
            set { _nLongitudTarjetasPuntos = value; }
        }

        private int _nLongitudTarjetasRegalo;
        public int _LongitudTarjetasRegalo
        {
            get { return _nLongitudTarjetasRegalo; }
            set { _nLongitudTarjetasRegalo = value; }
        }

        private int _nRedondeoPuntos;
        public int _RedondeoPuntos
        {
            get { return _nRedondeoPuntos; }
            set { _nRedondeoPuntos = value; }
        }

        /// <summary>
        /// Kept as the raw text of the server's Max_Tarjeta column; nothing in this class parses
        /// it.
        /// </summary>
        private string _cMaxTarjeta = "";
        public string _MaxTarjeta
        {
            get { return _cMaxTarjeta; }
            set { _cMaxTarjeta = value; }
        }

        private bool _bAutoTicket;
        public bool _AutoTicket
        {
            get { return _bAutoTicket; }
            set { _bAutoTicket = value; }
        }

        /* eventos para que el proceso que está llamando pueda controlar las
		   acciones al enviar información que quiera hacer en cada momento */
        public delegate void _Before_Send_Handler();
        /// <summary>
        /// Raised by _EnviarXML around every send, including the existence probe and replays from
        /// _EnviarXMLLog, even when _EnviarXMLFinal returns early without contacting the server.
        /// </summary>
        public event _Before_Send_Handler _Send_Before;

        public delegate void _After_Send_Handler();
        public event _After_Send_Handler _Send_After;

        /// <summary>
        /// Empty; attached by the parameterless constructor, these give both events a subscriber
        /// that does nothing.
        /// </summary>
        private void FidelizaWS__Send_Before()
        {
        }

        private void FidelizaWS__Send_After()
        {
        }

        /* cargar las variables globales del proceso actual, sobreescribiendo el establecimiento por defecto */
        public bool _Load(string tcUrl, bool tbMultiplesTiendas, int tnCodigoTienda)
        {
            // Reloads the session: store mode and code, URL, user, company, exercise and operator
            // from global variables, a reset failure counter and error text, and the series key.
            // Returns true only when the URL is not blank and the server confirms through
            // _ExisteFideliza; the administration options are fetched only in that case.
            bool lbRetorno = false;

            // Both store fields are set before _ObtenerCodigoMultitienda runs below, because it
            // reads _bMultiTienda and, for a single store, returns _nCodTienda.
            _CodTienda = tnCodigoTienda;
            _bMultiTienda = tbMultiplesTiendas;
            // Assigned through the property so a bare host name is expanded into a full address.
            _URL = tcUrl;
            _cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            _cEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            _cOperario = Convert.ToString(EW_GLOBAL._GetVariable("wc_operario"));
            _nNumeroIntentos = 0;
            _cMensajeError = string.Empty;
            // Series key prefix: licence, hyphen, last four characters of the trimmed common
            // database name, hyphen, company, hyphen; the store code is appended next. Licence L9,
            // a database name ending in 0042, company 01 and store 3 give L9-0042-01-3. The
            // trimmed database name needs at least four characters, or Substring throws.
            _cLicencia = Convert.ToString(EW_GLOBAL._GetVariable("wc_ewlicencia")) + "-" + DB.DbComunes.Trim().Substring(DB.DbComunes.Trim().Length - 4) + "-" + _cEmpresa + "-";

            // No letter is passed, so in multi-store mode this looks up the store of the session
            // company among MULTITIEND rows with a non-empty letter.
            int lnTiendaWs = _ObtenerCodigoMultitienda(_cEmpresa);
            _cLicencia += lnTiendaWs.ToString();

            if (!string.IsNullOrWhiteSpace(_cURL))
            {
                // The out store type is discarded; only the success flag decides whether the
                // options are loaded.
                lbRetorno = _ExisteFideliza(out _);
                if (lbRetorno)
                {
                    /* Obtenemos los parámetros de configuración de fideliza para controlar las opciones de creación
					   de tarjetas de fidelización y de regalo */
                    _OpcionesAdministracion();
                }
            }

            return lbRetorno;
        }

        /// <summary>
        /// Resolves the numeric store code that forms the last segment of the series key. In
        /// multi-store mode it reads CODIGO from MULTITIEND through the addon's database alias,
        /// filtering by the session company from wc_empresa and, when tcLetra is given, by that
        /// letter; otherwise it returns _nCodTienda.
        /// </summary>
        public int _ObtenerCodigoMultitienda(string tcEmpresa, string tcLetra = "")
        {
            string lcLetra = string.Empty;
            int lnTienda = 0;

            // The addon instance supplies _AliasDB for the MULTITIEND lookups below; it is only
            // read in multi-store mode.
            var ContPrin = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(FIDELIZA._NombreAddOn);
            gardenix.fideliza.fideliza vContprinComunes = null;

            if (ContPrin != null)
            {
                vContprinComunes = (gardenix.fideliza.fideliza)ContPrin;
            }

            if (_bMultiTienda)
            {
                if (string.IsNullOrWhiteSpace(tcLetra))
                {
                    // Without a letter, the condition fragment and the session company are passed
                    // separately to DB.SQLValor, whose CODIGO result is converted here to int.
                    lnTienda = Convert.ToInt32(DB.SQLValor("MULTITIEND", "LETRA != '' AND EMPRESA ", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), "CODIGO", vContprinComunes._AliasDB));
                }
                else
                {
                    // With a letter, the company is formatted into the condition through
                    // DB.SQLString and the letter is passed as the value compared against LETRA.
                    lnTienda = Convert.ToInt32(DB.SQLValor("MULTITIEND", "EMPRESA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), 0, ' ', false) + " AND LETRA ", tcLetra, "CODIGO", vContprinComunes._AliasDB));
                }
            }
            else
            {
                lnTienda = _nCodTienda;
            }

            return lnTienda;
        }

        /// <summary>
        /// Comprobamos que en el servidor correspondiente existe una aplicación fideliza para poder usar los
        /// diferentes métodos de fidelización
        /// return true > ok; false > no se ha podido comprobar
        /// </summary>
        /// <returns></returns>
        public bool _ExisteFideliza(out int tnTipo)
        {
            // Probes existe.php with an empty body. Returns true only when the estado node has Ok
            // equal to 1; tnTipo receives the raw Ok value, or 0 when there is no row. On failure
            // the server message or the exception text is copied to _cMensajeError.
            string lcXMLResult;
            bool lbOk = false;

            tnTipo = 0;
            string lcMensajeError = string.Empty;
            DataTable ldtResult = new DataTable();

            // Switching the endpoint first means the body gets no m= prefix in _EnviarXMLFinal,
            // since only soap_request.php receives it.
            _EndPoint = "existe.php";
            lcXMLResult = _EnviarXML("");

            try
            {
                // An empty reply from a failed send makes LoadXml throw, which lands in the catch
                // below and turns into a false result carrying the parser's message.
                ldtResult = _XmlToCursor(lcXMLResult, "estado");
                if (ldtResult.Rows.Count > 0)
                {
                    lbOk = Convert.ToInt32(ldtResult.Rows[0]["Ok"]) == 1;
                    tnTipo = Convert.ToInt32(ldtResult.Rows[0]["Ok"]);
                    lcMensajeError = Convert.ToString(ldtResult.Rows[0]["MsgError"]);
                }
            }
            catch (Exception ex)
            {
                lbOk = false;
                lcMensajeError = ex.Message;
            }

            if (!lbOk)
            {
                _cMensajeError = lcMensajeError;
            }

            // Resets to soap_request.php through the setter; the other operations of this instance
            // rely on that default endpoint.
            _EndPoint = "";

            return lbOk;
        }

        /// <summary>
        /// Devolvemos el valor del punto para acumulación o liquidación dependiendo del tipo de valor que pasemos
        /// </summary>
        /// <param name="tnTipoValor">
        /// 1. Tipo al que convertir puntos en euros (máximo 2 decimales) - ACUMULACIÓN (euros (máximo 2 decimales) = punto)
        /// 2. Tipo al que convertir euros en puntos (máximo 6 decimales) - LIQUIDACIÓN (euros (máximo 2 decimales) = puntos (máximo 2 decimales))
        /// </param>
        /// <returns>decimal</returns>
        public decimal _ValorPunto(int tnTipoValor, string tcNumero = "", string tcLetra = "")
        {
            // Cleared first so that, after a zero result, _Error_Message shows whether a failure
            // happened during this call.
            _cMensajeError = string.Empty;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            string lcSerieEW = string.Empty;
            int lnParteTienda = 0;
            DataTable ldtEnvio;
            DataTable ldtResult;
            decimal ldValorAcumula = 0;
            decimal ldValorLiquida = 0;

            // Defaults to the session series key; only when both document number and letter are
            // given is the store segment replaced by the store resolved from the letter.
            lcSerieEW = _cLicencia;

            if (!string.IsNullOrWhiteSpace(tcNumero) && !string.IsNullOrWhiteSpace(tcLetra))
            {
                lnParteTienda = _ObtenerCodigoMultitienda(_Empresa, tcLetra);
                // Keeps everything up to and including the last hyphen and appends the resolved
                // store code, so L9-0042-01-3 with a letter that maps to store 7 becomes
                // L9-0042-01-7.
                lcSerieEW = _cLicencia.Substring(0, _cLicencia.LastIndexOf("-") + 1) + lnParteTienda.ToString();
            }

            /* etiquetas dentro de valorpunto */
            ldtEnvio = _CrearCursorEnvio(new List<string>() { "serieew",
                                                              "usuario",
                                                              "operario",
                                                              "fecha",
                                                              "sincronizado"
                                                            });

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["serieew"] = lcSerieEW;
            toRowEnvio["usuario"] = _Usuario;
            toRowEnvio["operario"] = _Operario;
            toRowEnvio["fecha"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            toRowEnvio["sincronizado"] = 1;
            ldtEnvio.Rows.Add(toRowEnvio);

            lcCursorToXML = _CursorToXml(ldtEnvio, "valorpunto");

            /* Si ha fallado en 10 ocasiones o más ya no volvemos a realizar la llamada al WS y pondremos al propio TPV el valor del punto */
            if (_NumeroIntentos > 10)
            {
                // After more than 10 failed sends, both cached values being nonzero means no
                // request is made; lcXMLResult stays empty and the no-reply branch below returns
                // the cache. If either cached value is zero the server is still tried, since
                // untyped calls are not held back by _EnviarXMLFinal.
                if (_dValorPuntoAcumOffline != 0 && _dValorPuntoLiqOffline != 0)
                {
                    ldValorAcumula = _dValorPuntoAcumOffline;
                    ldValorLiquida = _dValorPuntoLiqOffline;
                }
                else
                {
                    lcXMLResult = _EnviarXML(lcCursorToXML);
                }
            }
            else
            {
                lcXMLResult = _EnviarXML(lcCursorToXML);
            }

            // An empty string here means no request was made or the send failed; _EnviarXMLFinal
            // returns empty on a non-200 status and on exceptions.
            if (!string.IsNullOrWhiteSpace(lcXMLResult))
            {
                try
                {
                    ldtResult = _XmlToCursor(lcXMLResult, "valor");
                    if (ldtResult.Rows.Count > 0)
                    {
                        bool lbOk = Convert.ToInt32(ldtResult.Rows[0]["Ok"]) == 1;

                        lcMensajeError = Convert.ToString(ldtResult.Rows[0]["MsgError"]);

                        if (lbOk && string.IsNullOrWhiteSpace(lcMensajeError))
                        {
                            // The en culture fixes the dot as decimal separator whatever the
                            // workstation culture, so 0.05 is read as five hundredths. Both values
                            // then become the offline fallback.
                            ldValorAcumula = Convert.ToDecimal(ldtResult.Rows[0]["valor_acumula"], CultureInfo.GetCultureInfo("en"));
                            ldValorLiquida = Convert.ToDecimal(ldtResult.Rows[0]["valor_liquida"], CultureInfo.GetCultureInfo("en"));
                            _dValorPuntoAcumOffline = ldValorAcumula;
                            _dValorPuntoLiqOffline = ldValorLiquida;
                            // The scale is taken from the parsed decimal, so a reply of 0.050
                            // gives 3 decimals because decimal parsing keeps trailing zeros.
                            _nDecimalesLiquidacion = _ObtenerDecimalesLiquidacion(ldValorLiquida);
                        }
                        else
                        {
                            // A reply with Ok not 1 or a non-blank message leaves both values at
                            // zero; the cache is not used in this case.
                            _cMensajeError = lcMensajeError;
                        }
                    }

                }
                catch (Exception ex)
                {
                    lcMensajeError = ex.Message;

                    _cMensajeError = lcMensajeError;
                    // A parse or conversion failure here is also shown to the operator in a
                    // message box titled with _NombreSistema, unlike the other operations of this
                    // class.
                    FUNCTIONS._MessageBox(lcMensajeError, "Comunicaciones " + _NombreSistema, MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                }
            }
            else
            {
                /* si no hay comunicación y tenemos valores almacenados previamente, los pasaremos... 
				   en caso contrario el propio TPV establecera los valores del punto */

                if (_dValorPuntoAcumOffline != 0 && _dValorPuntoLiqOffline != 0)
                {
                    ldValorAcumula = _dValorPuntoAcumOffline;
                    ldValorLiquida = _dValorPuntoLiqOffline;
                }
            }

            // Type 1 selects the accumulation value and any other number selects liquidation. Both
            // are 0 when nothing was received and nothing was cached.
            if (tnTipoValor == 1)
            {
                return ldValorAcumula;
            }
            else
            {
                return ldValorLiquida;
            }
        }

        public bool _EnviarPuntos(string tcNumero, string tcLetra, string tcTarjeta, decimal tnImporte, int tnPuntos,
                                  string tcEjerAbono, string tcNumAbono, string tcLetraAbono, DateTime tdFecha)
        {
            // Records points earned by a document and returns true only when the reply has Ok 1.
            // The request uses operation code 1, so _TratarRespuestaWebservice stores a rejected
            // request for replay or replays earlier stored code 1 requests.
            bool lbOk = false;
            _cMensajeError = string.Empty;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            string lcValidacionMd5 = string.Empty;
            string lcSerieEW = string.Empty;
            int lnParteTienda = 0;

            lnParteTienda = _ObtenerCodigoMultitienda(_Empresa, tcLetra);
            // The store is resolved from tcLetra even when it is blank, in which case multi-store
            // mode falls back to the lookup without a letter.
            lcSerieEW = _cLicencia.Substring(0, _cLicencia.LastIndexOf("-") + 1) + lnParteTienda.ToString();

            // Checksum from FUNCTIONS._Md5 over series key, exercise, company and trimmed number
            // and letter joined with no separator; _ActivarTarjetaRegalo uses the same inputs,
            // while _LiquidarPuntos and _CobroSaldoTarjetaRegalo add type and line.
            lcValidacionMd5 = FUNCTIONS._Md5(lcSerieEW + _Ejercicio + _Empresa + tcNumero.Trim() + tcLetra.Trim());

            /* etiquetas dentro de enviarpuntos */
            DataTable ldtEnvio = _CrearCursorEnvio(new List<string>() { "serieew",
                                                                        "checksum",
                                                                        "usuario",
                                                                        "operario",
                                                                        "fecha",
                                                                        "ejercicio",
                                                                        "empresa",
                                                                        "numero",
                                                                        "letra",
                                                                        "tarjeta",
                                                                        "importe",
                                                                        "puntos",
                                                                        "ejercicio_abono",
                                                                        "numero_abono",
                                                                        "letra_abono"
                                                                     });

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["serieew"] = lcSerieEW;
            toRowEnvio["checksum"] = lcValidacionMd5;
            toRowEnvio["usuario"] = _Usuario;
            toRowEnvio["operario"] = _Operario;
            // Uses the caller's document date rather than the current time used by the other
            // operations.
            toRowEnvio["fecha"] = tdFecha.ToString("yyyy-MM-ddTHH:mm:ss");
            toRowEnvio["ejercicio"] = _Ejercicio;
            toRowEnvio["empresa"] = _Empresa;
            toRowEnvio["numero"] = tcNumero.Trim();
            toRowEnvio["letra"] = tcLetra;
            toRowEnvio["tarjeta"] = tcTarjeta.Trim();
            // Six decimals in invariant culture, so 12.5 becomes 12.500000 with a dot regardless
            // of workstation settings.
            toRowEnvio["importe"] = tnImporte.ToString("F6", CultureInfo.InvariantCulture);
            toRowEnvio["puntos"] = tnPuntos.ToString();
            toRowEnvio["ejercicio_abono"] = tcEjerAbono.Trim();
            toRowEnvio["numero_abono"] = tcNumAbono.Trim();
            toRowEnvio["letra_abono"] = tcLetraAbono.Trim();
            ldtEnvio.Rows.Add(toRowEnvio);

            lcCursorToXML = _CursorToXml(ldtEnvio, "enviarpuntos");
            lcXMLResult = _EnviarXML(lcCursorToXML, 1);

            // Sets lbOk from the estado node and handles storing or replay for code 1, passing the
            // request XML as built, without the m= prefix.
            _TratarRespuestaWebservice(ref lbOk, lcXMLResult, "estado", 1, true, lcCursorToXML);

            return lbOk;
        }

        public bool _LiquidarPuntos(string tcNumero, string tcLetra, int tnTipo, int tnLinea, string tcTarjeta, int tnPuntos, string tcObserva)
        {
            // Redeems points against a document line with operation code 2 for storing and replay.
            // Type and line are part of the checksum, so separate redemptions on one document get
            // different checksums.
            bool lbOk = false;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            string lcValidacionMd5 = string.Empty;
            string lcSerieEW = string.Empty;
            int lnParteTienda = 0;

            lnParteTienda = _ObtenerCodigoMultitienda(_Empresa, tcLetra);
            lcSerieEW = _cLicencia.Substring(0, _cLicencia.LastIndexOf("-") + 1) + lnParteTienda.ToString();

            lcValidacionMd5 = FUNCTIONS._Md5(lcSerieEW + _Ejercicio + _Empresa + tcNumero.Trim() + tcLetra.Trim() + Convert.ToString(tnTipo) + Convert.ToString(tnLinea));

            /* etiquetas dentro de liquidarpuntos */
            DataTable ldtEnvio = _CrearCursorEnvio(new List<string>() { "serieew",
                                                                        "checksum",
                                                                        "usuario",
                                                                        "operario",
                                                                        "fecha",
                                                                        "ejercicio",
                                                                        "empresa",
                                                                        "numero",
                                                                        "letra",
                                                                        "tipo",
                                                                        "linea",
                                                                        "tarjeta",
                                                                        "puntos_liquidar",
                                                                        "observaciones"
                                                                    });

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["serieew"] = lcSerieEW;
            toRowEnvio["checksum"] = lcValidacionMd5;
            toRowEnvio["usuario"] = _Usuario;
            toRowEnvio["operario"] = _Operario;
            toRowEnvio["fecha"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            toRowEnvio["ejercicio"] = _Ejercicio;
            toRowEnvio["empresa"] = _Empresa;
            toRowEnvio["numero"] = tcNumero.Trim();
            toRowEnvio["letra"] = tcLetra;
            toRowEnvio["tipo"] = tnTipo.ToString();
            toRowEnvio["linea"] = tnLinea.ToString();
            toRowEnvio["tarjeta"] = tcTarjeta.Trim();
            toRowEnvio["puntos_liquidar"] = tnPuntos.ToString();
            toRowEnvio["observaciones"] = tcObserva;
            ldtEnvio.Rows.Add(toRowEnvio);

            lcCursorToXML = _CursorToXml(ldtEnvio, "liquidarpuntos");
            lcXMLResult = _EnviarXML(lcCursorToXML, 2);

            _TratarRespuestaWebservice(ref lbOk, lcXMLResult, "estado", 2, true, lcCursorToXML);

            return lbOk;
        }

        /// <summary>
        /// Keeps only the main card and discards the customer details and permission flags of the
        /// full overload.
        /// </summary>
        public int _PuntosAcumulados(string tcTarjeta, out string tcPrincipal)
        {
            return _PuntosAcumulados(tcTarjeta, out string _, out tcPrincipal, out string _, out string _, out string _, out string _, out bool _, out bool _);
        }

        /// <summary>
        /// Queries the balance and holder data of a card. Returns the points, or 0 when the send
        /// fails, the reply is not Ok or it carries a message; the out values then keep their
        /// defaults: empty strings and both permission flags true.
        /// </summary>
        public int _PuntosAcumulados(string tcTarjeta, out string tcNif, out string tcTPrincipal, out string tcNombre, out string tcApe1,
                                     out string tcApe2, out string tcAniversario, out bool tbPuedeAcumular, out bool tbPuedeLiquidar,
                                     string tcNumero = "", string tcLetra = "", bool tbInActiva = false)
        {
            int lnPuntos = 0;
            bool lbOk = false;
            tcTPrincipal = string.Empty;
            tcNif = string.Empty;
            tcNombre = string.Empty;
            tcApe2 = string.Empty;
            tcApe1 = string.Empty;
            tcAniversario = string.Empty;
            tbPuedeAcumular = true;
            tbPuedeLiquidar = true;

            _cMensajeError = string.Empty;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            string lcSerieEW = string.Empty;
            int lnParteTienda = 0;

            // The series uses the session store unless both number and letter are supplied.
            lcSerieEW = _cLicencia;
            if (!string.IsNullOrWhiteSpace(tcNumero) && !string.IsNullOrWhiteSpace(tcLetra))
            {
                lnParteTienda = _ObtenerCodigoMultitienda(_Empresa, tcLetra);
                lcSerieEW = _cLicencia.Substring(0, _cLicencia.LastIndexOf("-") + 1) + lnParteTienda.ToString();
            }

            DataTable ldtEnvio = _CrearCursorEnvio(new List<string>() { "serieew",
                                                                        "usuario",
                                                                        "operario",
                                                                        "fecha",
                                                                        "tarjeta",
                                                                        "ejercicio",
                                                                        "empresa",
                                                                        "numero",
                                                                        "letra",
                                                                        "inactiva"
                                                                    });

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["serieew"] = lcSerieEW;
            toRowEnvio["usuario"] = _Usuario;
            toRowEnvio["operario"] = _Operario;
            toRowEnvio["fecha"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            toRowEnvio["tarjeta"] = tcTarjeta.Trim();
            toRowEnvio["ejercicio"] = _Ejercicio;
            toRowEnvio["empresa"] = _Empresa;
            toRowEnvio["numero"] = tcNumero.Trim();
            toRowEnvio["letra"] = tcLetra;
            toRowEnvio["inactiva"] = tbInActiva ? "1" : "0";
            ldtEnvio.Rows.Add(toRowEnvio);

            lcCursorToXML = _CursorToXml(ldtEnvio, "puntosacumulados");
            lcXMLResult = _EnviarXML(lcCursorToXML);

            if (!string.IsNullOrWhiteSpace(lcXMLResult))
            {
                try
                {
                    DataTable ldtResult = _XmlToCursor(lcXMLResult, "puntos");
                    if (ldtResult.Rows.Count > 0)
                    {
                        lbOk = Convert.ToInt32(ldtResult.Rows[0]["Ok"]) == 1;

                        int lnResError = Convert.ToInt32(ldtResult.Rows[0]["Error"]);
                        lcMensajeError = Convert.ToString(ldtResult.Rows[0]["MsgError"]);

                        if (lbOk && string.IsNullOrWhiteSpace(lcMensajeError))
                        {
                            lnPuntos = Convert.ToInt32(ldtResult.Rows[0]["puntos"]);
                            tcNif = Convert.ToString(ldtResult.Rows[0]["NIF"]);
                            tcNombre = Convert.ToString(ldtResult.Rows[0]["nombre"]);
                            tcApe1 = Convert.ToString(ldtResult.Rows[0]["apellido1"]);
                            tcApe2 = Convert.ToString(ldtResult.Rows[0]["apellido2"]);
                            tcAniversario = Convert.ToString(ldtResult.Rows[0]["aniversario"]);
                            tcTPrincipal = Convert.ToString(ldtResult.Rows[0]["tprincipal"]);
                            // When a reply lacks these columns the flags stay true; only the exact
                            // text 1 after trimming counts as true.
                            if (ldtResult.Columns.Contains("puedeacumular"))
                                tbPuedeAcumular = Convert.ToString(ldtResult.Rows[0]["puedeacumular"]).Trim() == "1" ? true : false;
                            if (ldtResult.Columns.Contains("puedeliquidar"))
                                tbPuedeLiquidar = Convert.ToString(ldtResult.Rows[0]["puedeliquidar"]).Trim() == "1" ? true : false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    lbOk = false;
                    lcMensajeError = ex.Message;
                }
            }

            // Only a non-blank message is copied, so text already stored by _EnviarXMLFinal for a
            // failed send is not overwritten with an empty string.
            if (!lbOk && !string.IsNullOrWhiteSpace(lcMensajeError))
            {
                _cMensajeError = lcMensajeError;
            }

            return lnPuntos;
        }

        /// <summary>
        /// Activates a gift card with an initial amount for a document using operation code 5, the
        /// same checksum inputs as _EnviarPuntos and the amount as six-decimal invariant text.
        /// </summary>
        public bool _ActivarTarjetaRegalo(string tcNumero, string tcLetra, string tcTarjeta, decimal tdImporte)
        {
            bool lbOk = false;
            _cMensajeError = string.Empty;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            string lcValidacionMd5 = string.Empty;
            string lcSerieEW = string.Empty;
            int lnParteTienda = 0;

            lnParteTienda = _ObtenerCodigoMultitienda(_Empresa, tcLetra);
            lcSerieEW = _cLicencia.Substring(0, _cLicencia.LastIndexOf("-") + 1) + lnParteTienda.ToString();

            lcValidacionMd5 = FUNCTIONS._Md5(lcSerieEW + _Ejercicio + _Empresa + tcNumero.Trim() + tcLetra.Trim());

            DataTable ldtEnvio = _CrearCursorEnvio(new List<string>() { "serieew",
                                                                        "checksum",
                                                                        "usuario",
                                                                        "operario",
                                                                        "fecha",
                                                                        "ejercicio",
                                                                        "empresa",
                                                                        "numero",
                                                                        "letra",
                                                                        "tarjeta",
                                                                        "importe"
                                                                     });

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["serieew"] = lcSerieEW;
            toRowEnvio["checksum"] = lcValidacionMd5;
            toRowEnvio["usuario"] = _Usuario;
            toRowEnvio["operario"] = _Operario;
            toRowEnvio["fecha"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            toRowEnvio["ejercicio"] = _Ejercicio;
            toRowEnvio["empresa"] = _Empresa;
            toRowEnvio["numero"] = tcNumero.Trim();
            toRowEnvio["letra"] = tcLetra;
            toRowEnvio["tarjeta"] = tcTarjeta.Trim();
            toRowEnvio["importe"] = tdImporte.ToString("F6", CultureInfo.InvariantCulture);
            ldtEnvio.Rows.Add(toRowEnvio);

            lcCursorToXML = _CursorToXml(ldtEnvio, "activartarjeta_regalo");
            lcXMLResult = _EnviarXML(lcCursorToXML, 5);

            _TratarRespuestaWebservice(ref lbOk, lcXMLResult, "estado", 5, true, lcCursorToXML);

            return lbOk;
        }

        /// <summary>
        /// Charges or, with lbAbono true, credits a gift card balance for a document line. The flag
        /// picks both the XML node name and the operation code, 4 for a credit and 3 for a charge.
        /// </summary>
        public bool _CobroSaldoTarjetaRegalo(string tcNumero, string tcLetra, int tnTipo, int tnLinea, string tcTarjeta, decimal tdImporte, bool lbAbono = false)
        {
            bool lbOk = false;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            string lcValidacionMd5 = string.Empty;
            string lcSerieEW = string.Empty;
            int lnParteTienda = 0;

            lnParteTienda = _ObtenerCodigoMultitienda(_Empresa, tcLetra);
            lcSerieEW = _cLicencia.Substring(0, _cLicencia.LastIndexOf("-") + 1) + lnParteTienda.ToString();

            lcValidacionMd5 = FUNCTIONS._Md5(lcSerieEW + _Ejercicio + _Empresa + tcNumero.Trim() + tcLetra.Trim() + Convert.ToString(tnTipo) + Convert.ToString(tnLinea));

            /* etiquetas dentro de cobrosaldotarjeta_regalo / abonosaldotarjeta_regalo */
            DataTable ldtEnvio = _CrearCursorEnvio(new List<string>() { "serieew",
                                                                        "checksum",
                                                                        "usuario",
                                                                        "operario",
                                                                        "fecha",
                                                                        "ejercicio",
                                                                        "empresa",
                                                                        "numero",
                                                                        "letra",
                                                                        "tipo",
                                                                        "linea",
                                                                        "tarjeta",
                                                                        "importe"
                                                                     });

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["serieew"] = lcSerieEW;
            toRowEnvio["checksum"] = lcValidacionMd5;
            toRowEnvio["usuario"] = _Usuario;
            toRowEnvio["operario"] = _Operario;
            toRowEnvio["fecha"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            toRowEnvio["ejercicio"] = _Ejercicio;
            toRowEnvio["empresa"] = _Empresa;
            toRowEnvio["numero"] = tcNumero.Trim();
            toRowEnvio["letra"] = tcLetra;
            toRowEnvio["tipo"] = tnTipo.ToString();
            toRowEnvio["linea"] = tnLinea.ToString();
            toRowEnvio["tarjeta"] = tcTarjeta.Trim();
            toRowEnvio["importe"] = tdImporte.ToString("F6", CultureInfo.InvariantCulture);
            ldtEnvio.Rows.Add(toRowEnvio);

            if (lbAbono)
            {
                lcCursorToXML = _CursorToXml(ldtEnvio, "abonosaldotarjeta_regalo");
                lcXMLResult = _EnviarXML(lcCursorToXML, 4);
            }
            else
            {
                lcCursorToXML = _CursorToXml(ldtEnvio, "cobrosaldotarjeta_regalo");
                lcXMLResult = _EnviarXML(lcCursorToXML, 3);
            }

            // Derived from the same flag as the send above; if this code and the one passed to
            // _EnviarXML differed, failures would be stored under one code while replays ran for
            // the other.
            int lnCodigoReenvio = lbAbono ? 4 : 3;
            _TratarRespuestaWebservice(ref lbOk, lcXMLResult, "estado", lnCodigoReenvio, true, lcCursorToXML);

            return lbOk;
        }

        /// <summary>
        /// Delegates with lbAbono true, so the request goes out as abonosaldotarjeta_regalo with
        /// code 4.
        /// </summary>
        public bool _AbonoSaldoTarjetaRegalo(string tcNumero, string tcLetra, int tnTipo, int tnLinea, string tcTarjeta, decimal tdImporte)
        {
            // Llama al método de cobrar saldo de fideliza, pero le pasa true en lbAbono para que sepa que tiene que mirar en el nuevo campo "haberinicial" de la base de datos y registrar
            // el movimiento como un abono en lugar de un cobro
            return _CobroSaldoTarjetaRegalo(tcNumero, tcLetra, tnTipo, tnLinea, tcTarjeta, tdImporte, true);
        }

        /// <summary>
        /// Sends the checksum a document had under the old exercise and the one it has under the
        /// new exercise, computed with the same inputs as _EnviarPuntos but with the given
        /// exercises instead of _Ejercicio. Code 0 with registration off, so
        /// _TratarRespuestaWebservice neither stores a rejected request nor replays.
        /// </summary>
        public bool _ActualizarChecksum(string tcEjercicioOld, string tcEjercicioNew, string tcNumero, string tcLetra)
        {
            bool lbOk = false;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            string lcValidacionMd5Old = string.Empty;
            string lcValidacionMd5New = string.Empty;
            string lcSerieEW = string.Empty;
            int lnParteTienda = 0;

            lnParteTienda = _ObtenerCodigoMultitienda(_Empresa, tcLetra);
            lcSerieEW = _cLicencia.Substring(0, _cLicencia.LastIndexOf("-") + 1) + lnParteTienda.ToString();

            lcValidacionMd5Old = FUNCTIONS._Md5(lcSerieEW + tcEjercicioOld + _Empresa + tcNumero.Trim() + tcLetra.Trim());
            lcValidacionMd5New = FUNCTIONS._Md5(lcSerieEW + tcEjercicioNew + _Empresa + tcNumero.Trim() + tcLetra.Trim());

            // The body carries no series, user or date fields, only the two exercises and their
            // checksums.
            DataTable ldtEnvio = _CrearCursorEnvio(new List<string>() { "ejercicio_old",
                                                                        "checksum_old",
                                                                        "ejercicio_new",
                                                                        "checksum_new"
                                                                     });

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["ejercicio_old"] = tcEjercicioOld;
            toRowEnvio["checksum_old"] = lcValidacionMd5Old;
            toRowEnvio["ejercicio_new"] = tcEjercicioNew;
            toRowEnvio["checksum_new"] = lcValidacionMd5New;
            ldtEnvio.Rows.Add(toRowEnvio);

            lcCursorToXML = _CursorToXml(ldtEnvio, "actualizar_checksum");
            lcXMLResult = _EnviarXML(lcCursorToXML);

            _TratarRespuestaWebservice(ref lbOk, lcXMLResult, "estado", 0, false);

            return lbOk;
        }

        /// <summary>
        /// Activates an existing loyalty card using the session series key, with operation code 6
        /// for storing and replay.
        /// </summary>
        public bool _ActivarTarjetaFidelizacion(string tcTarjeta)
        {
            bool lbOk = false;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            string lcSerieEW = string.Empty;

            lcSerieEW = _cLicencia;

            /* etiquetas dentro de activartarjeta_fidelización_existente */
            DataTable ldtEnvio = _CrearCursorEnvio(new List<string>() { "serieew",
                                                                        "usuario",
                                                                        "operario",
                                                                        "fecha",
                                                                        "tarjeta",
                                                                     });

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["serieew"] = lcSerieEW;
            toRowEnvio["usuario"] = _Usuario;
            toRowEnvio["operario"] = _Operario;
            toRowEnvio["fecha"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            toRowEnvio["tarjeta"] = tcTarjeta.Trim();
            ldtEnvio.Rows.Add(toRowEnvio);

            lcCursorToXML = _CursorToXml(ldtEnvio, "activartarjeta_fidelizacion_existente");
            lcXMLResult = _EnviarXML(lcCursorToXML, 6);

            _TratarRespuestaWebservice(ref lbOk, lcXMLResult, "estado", 6, true, lcCursorToXML);

            return lbOk;
        }

        /// <summary>
        /// Searches cards by type and any of CIF, phone, mobile, email or card number. Returns the
        /// first table read from the VFPData reply, or an empty table when there is no reply or
        /// parsing fails; a parse failure also sets _cMensajeError.
        /// </summary>
        public DataTable _BuscarTarjeta(int tnTipo, string tcCIF = "", string tcTelefono = "", string tcMovil = "", string tcEmail = "", string tcTarjeta = "", bool tbInactiva = false)
        {
            bool lbOk = false;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            string lcSerieEW = string.Empty;
            lcSerieEW = _cLicencia;

            /* etiquetas dentro en buscar */
            DataTable ldtEnvio = _CrearCursorEnvio(new List<string> () { 	"serieew",
				                        					"usuario",
				                        					"operario",
				                        					"fecha",
				                        					"tipo",
				                        					"cif",
				                        					"telefono",
				                        					"movil",
				                        					"email",
				                        					"tarjeta",
                                                            "inactiva"
			                        					});

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["serieew"] = lcSerieEW;
            toRowEnvio["usuario"] = _Usuario;
            toRowEnvio["operario"] = _Operario;
            toRowEnvio["fecha"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            toRowEnvio["tipo"] = Convert.ToString(tnTipo);
            toRowEnvio["cif"] = tcCIF;
            toRowEnvio["telefono"] = tcTelefono;
            toRowEnvio["movil"] = tcMovil;
            toRowEnvio["email"] = tcEmail;
            toRowEnvio["tarjeta"] = tcTarjeta;
            toRowEnvio["inactiva"] = tbInactiva ? "1" : "0";
            ldtEnvio.Rows.Add(toRowEnvio);

            DataTable ldtResult = new DataTable();

            lcCursorToXML = _CursorToXml(ldtEnvio, "buscar");
            lcXMLResult = _EnviarXML(lcCursorToXML);

            if (!string.IsNullOrWhiteSpace(lcXMLResult))
            {
                try
                {
                    // The whole VFPData root is read, so the result is the first table the DataSet
                    // infers from its children rather than a single status row.
                    ldtResult = _XmlToCursor(lcXMLResult, "VFPData");
                }
                catch (Exception ex)
                {
                    lbOk = false;
                    lcMensajeError = ex.Message;
                }
            }

            if (!lbOk && !string.IsNullOrWhiteSpace(lcMensajeError))
            {
                _cMensajeError = lcMensajeError;
            }

            return ldtResult;
        }

        /// <summary>
        /// Returns the current gift card balance and, through tnSaldoIni, the initial amount; both
        /// are 0 on failure, with the message in _cMensajeError when one is available.
        /// </summary>
        public decimal _SaldoTarjetaRegalo(string tcTarjeta, out decimal tnSaldoIni)
        {
            bool lbOk = false;
            decimal lnSaldo = 0.0m;
            tnSaldoIni = 0.0m;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            string lcSerieEW = string.Empty;

            _cMensajeError = string.Empty;
            DataTable ldtEnvio;
            DataTable ldtResult = new DataTable();

            lcSerieEW = _cLicencia;

            ldtEnvio = _CrearCursorEnvio(new List<string>() { 	"serieew",
				                        					"usuario",
				                        					"operario",
				                        					"fecha",
				                        					"tarjeta"
			                        					});

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["serieew"] = lcSerieEW;
            toRowEnvio["usuario"] = _Usuario;
            toRowEnvio["operario"] = _Operario;
            toRowEnvio["fecha"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            toRowEnvio["tarjeta"] = tcTarjeta;
            ldtEnvio.Rows.Add(toRowEnvio);

            lcCursorToXML = _CursorToXml(ldtEnvio, "saldotarjeta_regalo");
            lcXMLResult = _EnviarXML(lcCursorToXML);

            if (!string.IsNullOrWhiteSpace(lcXMLResult))
            {
                try
                {
                    ldtResult = _XmlToCursor(lcXMLResult, "saldo");
                    if (ldtResult.Rows.Count > 0)
                    {
                        lbOk = Convert.ToInt32(ldtResult.Rows[0]["Ok"]) == 1;

                        if (!string.IsNullOrWhiteSpace(Convert.ToString(ldtResult.Rows[0]["Error"])))
                        {
                            int lnResError = Convert.ToInt32(ldtResult.Rows[0]["Error"]);
                        }

                        lcMensajeError = Convert.ToString(ldtResult.Rows[0]["MsgError"]);

                        if (lbOk && string.IsNullOrWhiteSpace(lcMensajeError))
                        {
                            // Both amounts use the en culture so a dot is read as the decimal
                            // separator.
                            lnSaldo = Convert.ToDecimal(ldtResult.Rows[0]["importe"], CultureInfo.GetCultureInfo("en"));
                            tnSaldoIni = Convert.ToDecimal(ldtResult.Rows[0]["importeini"], CultureInfo.GetCultureInfo("en"));
                        }
                    }

                }
                catch (Exception ex)
                {
                    lbOk = false;
                    lcMensajeError = ex.Message;
                }
            }
            if (!lbOk && !string.IsNullOrWhiteSpace(lcMensajeError))
            {
                _cMensajeError = lcMensajeError;
            }

            return lnSaldo;
        }

        /// <summary>
        /// Returns whether the card of the given type exists. The result comes from the Existe
        /// column alone; Ok only decides whether a message is stored.
        /// </summary>
        public bool _ExisteTarjeta(int tnTipo, string tcTarjeta)
        {
            bool lbOk = false, lbExiste = false;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            string lcSerieEW = string.Empty;

            _cMensajeError = string.Empty;
            DataTable ldtEnvio;
            DataTable ldtResult = new DataTable();

            lcSerieEW = _cLicencia;

            ldtEnvio = _CrearCursorEnvio(new List<string>() {
                                            "serieew",
                                            "usuario",
                                            "operario",
                                            "fecha",
                                            "tarjeta",
                                            "tipo"
                                        });

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["serieew"] = lcSerieEW;
            toRowEnvio["usuario"] = _Usuario;
            toRowEnvio["operario"] = _Operario;
            toRowEnvio["fecha"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            toRowEnvio["tarjeta"] = tcTarjeta;
            toRowEnvio["tipo"] = tnTipo.ToString();
            ldtEnvio.Rows.Add(toRowEnvio);

            lcCursorToXML = _CursorToXml(ldtEnvio, "existetarjeta");
            lcXMLResult = _EnviarXML(lcCursorToXML);

            if (!string.IsNullOrWhiteSpace(lcXMLResult))
            {
                try
                {
                    ldtResult = _XmlToCursor(lcXMLResult, "estado");
                    if (ldtResult.Rows.Count > 0)
                    {
                        lbOk = Convert.ToInt32(ldtResult.Rows[0]["Ok"]) == 1;

                        if (!string.IsNullOrWhiteSpace(Convert.ToString(ldtResult.Rows[0]["Error"])))
                        {
                            int lnResError = Convert.ToInt32(ldtResult.Rows[0]["Error"]);
                        }

                        lcMensajeError = Convert.ToString(ldtResult.Rows[0]["MsgError"]);
                        // A blank Existe counts as not existing instead of reaching
                        // Convert.ToInt32, which would throw on empty text.
                        if (Convert.ToString(ldtResult.Rows[0]["Existe"]).Trim().Length > 0)
                        {
                            lbExiste = Convert.ToInt32(ldtResult.Rows[0]["Existe"]) == 1;
                        }
                        else
                        {
                            lbExiste = false;
                        }
                    }

                }
                catch (Exception ex)
                {
                    lbOk = false;
                    lcMensajeError = ex.Message;
                }
            }
            if (!lbOk && !string.IsNullOrWhiteSpace(lcMensajeError))
            {
                _cMensajeError = lcMensajeError;
            }

            // False also covers failed sends, so a caller reads _Error_Message to tell a missing
            // card from a failed query.
            return lbExiste;
        }

        /// <summary>
        /// Registers a customer from a TarjetasFideliza object together with a card, initial points
        /// and an optional main card. Birth date goes in the same format as the request date; code
        /// 0 with registration off, so a rejection is reported only through the return value and
        /// _cMensajeError.
        /// </summary>
        public bool _AltaClienteTarjeta(int tnTienda, TarjetasFideliza toCliente, string tcTarjeta = "", int tnPuntos = 0, string tcTarjetaPrincipal = "")
        {
            bool lbOk = false;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            DataTable ldtResult = new DataTable();
            string lcSerieEW = string.Empty;

            lcSerieEW = _cLicencia;

            /* etiquetas dentro de altaclientetarjeta */
            DataTable ldtEnvio = _CrearCursorEnvio(new List<string>() { "serieew",
                                                                        "usuario",
                                                                        "fecha",
                                                                        "nombre",
                                                                        "ape1",
                                                                        "ape2",
                                                                        "nif",
                                                                        "email",
                                                                        "telefono",
                                                                        "movil",
                                                                        "direccion",
                                                                        "codpost",
                                                                        "poblacion",
                                                                        "provincia",
                                                                        "pais",
                                                                        "tarjeta",
                                                                        "codigocta",
                                                                        "puntos",
                                                                        "empresa",
                                                                        "fax",
                                                                        "fechanac",
                                                                        "sexo",
                                                                        "hijos",
                                                                        "principal"
                                                                       });

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["serieew"] = lcSerieEW;
            toRowEnvio["usuario"] = _Usuario;
            toRowEnvio["fecha"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            toRowEnvio["nombre"] = toCliente._Nombre;
            toRowEnvio["ape1"] = toCliente._Apellido1;
            toRowEnvio["ape2"] = toCliente._Apellido2;
            toRowEnvio["nif"] = toCliente._Cif;
            toRowEnvio["email"] = toCliente._Email;
            toRowEnvio["telefono"] = toCliente._Telefono;
            toRowEnvio["movil"] = toCliente._Movil;
            toRowEnvio["direccion"] = toCliente._Direccion;
            toRowEnvio["codpost"] = toCliente._CodPost;
            toRowEnvio["poblacion"] = toCliente._Poblacion;
            toRowEnvio["provincia"] = toCliente._Provincia;
            toRowEnvio["pais"] = toCliente._Pais;
            toRowEnvio["tarjeta"] = tcTarjeta;
            toRowEnvio["codigocta"] = toCliente._Cuenta;
            toRowEnvio["puntos"] = tnPuntos.ToString();
            toRowEnvio["empresa"] = toCliente._Empresa;
            toRowEnvio["fax"] = toCliente._Fax;
            toRowEnvio["fechanac"] = toCliente._Fecha_Nacimiento.Value.ToString("yyyy-MM-ddTHH:mm:ss");
            toRowEnvio["sexo"] = toCliente._Sexo;
            toRowEnvio["hijos"] = toCliente._Hijos.ToString();
            toRowEnvio["principal"] = tcTarjetaPrincipal;
            ldtEnvio.Rows.Add(toRowEnvio);

            lcCursorToXML = _CursorToXml(ldtEnvio, "altaclientetarjeta");
            lcXMLResult = _EnviarXML(lcCursorToXML);

            _TratarRespuestaWebservice(ref lbOk, lcXMLResult, "estado", 0, false);

            return lbOk;
        }

        /// <summary>
        /// Asks the server to remove a store number. The body identifies the installation by series
        /// key, last four characters of the common database name, company and store; the reply is
        /// handled like _AltaClienteTarjeta.
        /// </summary>
        public bool _EliminarNumeroTienda(int tnTienda)
        {
            bool lbOk = false;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            DataTable ldtResult = new DataTable();
            string lcSerieEW = string.Empty;

            lcSerieEW = _cLicencia;

            /* etiquetas dentro de eliminar_numero_tienda */
            DataTable ldtEnvio;
            // Same rule as in _Load: the trimmed common database name needs at least four
            // characters or Substring throws.
            string lcLastDigits = DB.DbComunes.Trim().Substring(DB.DbComunes.Trim().Length - 4);
            ldtEnvio = _CrearCursorEnvio(new List<string>() { "licencia",
                                                            "digitosme",
			                        					"empresa",
			                        					"tienda"
			                        					});

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["licencia"] = lcSerieEW;
            toRowEnvio["digitosme"] = lcLastDigits;
            toRowEnvio["empresa"] = _cEmpresa;
            toRowEnvio["tienda"] = tnTienda.ToString();
            ldtEnvio.Rows.Add(toRowEnvio);

            lcCursorToXML = _CursorToXml(ldtEnvio, "eliminar_numero_tienda");

            lcXMLResult = _EnviarXML(lcCursorToXML);

            _TratarRespuestaWebservice(ref lbOk, lcXMLResult, "estado", 0, false);

            return lbOk;
        }

        /// <summary>
        /// Lists the cards attached to a main card, with the same VFPData handling as
        /// _BuscarTarjeta and no date in the request.
        /// </summary>
        public DataTable _ListarSecundarias(string tcTarjeta)
        {
            bool lbOk = false;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            string lcSerieEW = string.Empty;
            lcSerieEW = _cLicencia;

            /* etiquetas dentro de listar_secundarias */
            DataTable ldtEnvio = _CrearCursorEnvio(new List<string>() { 	    "serieew",
				                                                                "usuario",
				                                                                "operario",
				                                                                "tarjeta"
			                                                                });

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["serieew"] = lcSerieEW;
            toRowEnvio["usuario"] = _Usuario;
            toRowEnvio["operario"] = _Operario;
            toRowEnvio["tarjeta"] = tcTarjeta.Trim();
            ldtEnvio.Rows.Add(toRowEnvio);

            DataTable ldtResult = new DataTable();

            lcCursorToXML = _CursorToXml(ldtEnvio, "listar_secundarias");

            lcXMLResult = _EnviarXML(lcCursorToXML);

            if (!string.IsNullOrWhiteSpace(lcXMLResult))
            {
                try
                {
                    ldtResult = _XmlToCursor(lcXMLResult, "VFPData");
                }
                catch (Exception ex)
                {
                    lbOk = false;
                    lcMensajeError = ex.Message;
                }
            }

            if (!lbOk && !string.IsNullOrWhiteSpace(lcMensajeError))
            {
                _cMensajeError = lcMensajeError;
            }

            return ldtResult;
        }

        /// <summary>
        /// Reads back what the server stored for a document: amount, points, card and date and
        /// time. Returns true only on Ok 1 with no message; otherwise tdFecha keeps the current
        /// time set here rather than a server value.
        /// </summary>
        public bool _ObtenerDatosDocumento(string tcNumero, string tcLetra, out decimal tdImporte, out int tnPuntos, out string tcTarjeta, out DateTime tdFecha)
        {
            bool lbOk = false;
            tdImporte = 0.0m;
            tnPuntos = 0;
            tcTarjeta = string.Empty;
            tdFecha = DateTime.Now;

            _cMensajeError = string.Empty;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            string lcSerieEW = string.Empty;
            int lnParteTienda = 0;
            int lnResError = 0;

            lcSerieEW = _cLicencia;
            if (!string.IsNullOrWhiteSpace(tcNumero) && !string.IsNullOrWhiteSpace(tcLetra))
            {
                lnParteTienda = _ObtenerCodigoMultitienda(_Empresa, tcLetra);
                lcSerieEW = _cLicencia.Substring(0, _cLicencia.LastIndexOf("-") + 1) + lnParteTienda.ToString();
            }

            /* etiquetas dentro de obtener_datos_documento */
            DataTable ldtEnvio = _CrearCursorEnvio(new List<string>() { "serieew",
                                                                        "usuario",
                                                                        "operario",
                                                                        "fecha",
                                                                        "ejercicio",
                                                                        "empresa",
                                                                        "numero",
                                                                        "letra"
                                                                    });

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["serieew"] = lcSerieEW;
            toRowEnvio["usuario"] = _Usuario;
            toRowEnvio["operario"] = _Operario;
            toRowEnvio["fecha"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            toRowEnvio["ejercicio"] = _Ejercicio;
            toRowEnvio["empresa"] = _Empresa;
            toRowEnvio["numero"] = tcNumero.Trim();
            toRowEnvio["letra"] = tcLetra;
            ldtEnvio.Rows.Add(toRowEnvio);

            lcCursorToXML = _CursorToXml(ldtEnvio, "obtener_datos_documento");
            lcXMLResult = _EnviarXML(lcCursorToXML);

            if (!string.IsNullOrWhiteSpace(lcXMLResult))
            {
                try
                {
                    DataTable ldtResult = _XmlToCursor(lcXMLResult, "estado");
                    if (ldtResult.Rows.Count > 0)
                    {
                        lbOk = Convert.ToInt32(ldtResult.Rows[0]["Ok"]) == 1;

                        // TryParse leaves 0 for a blank or non-numeric Error, so this column
                        // cannot throw here.
                        int.TryParse(Convert.ToString(ldtResult.Rows[0]["Error"]), out lnResError);
                        lcMensajeError = Convert.ToString(ldtResult.Rows[0]["MsgError"]);

                        if (lbOk && string.IsNullOrWhiteSpace(lcMensajeError))
                        {
                            tdImporte = Convert.ToDecimal(ldtResult.Rows[0]["importe"], CultureInfo.GetCultureInfo("en"));
                            tnPuntos = Convert.ToInt32(ldtResult.Rows[0]["puntos"]);
                            tcTarjeta = Convert.ToString(ldtResult.Rows[0]["tarjeta"]);
                            // fechahora is parsed with Convert.ToDateTime under the current
                            // culture, unlike the amounts, which use the en culture.
                            tdFecha = Convert.ToDateTime(ldtResult.Rows[0]["fechahora"]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    lbOk = false;
                    lnResError = 0;
                    lcMensajeError = ex.Message;
                }
            }

            if (!lbOk && !string.IsNullOrWhiteSpace(lcMensajeError))
            {
                _cMensajeError = lcMensajeError;
            }

            return lbOk;
        }

        /// <summary>
        /// Returns the line number the server gives to a charge of the given type on the document:
        /// the linea value on success, -1 when Ok is not 1, Error is non-blank or parsing fails,
        /// and 0 when there is no reply or no row.
        /// </summary>
        public int ObtenerLineaCobro(int tnTipo, string tcNumero, string tcLetra)
        {
            bool lbOk = false;
            int lnLinea = 0;

            _cMensajeError = string.Empty;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            string lcSerieEW = string.Empty;
            int lnParteTienda = 0;

            lcSerieEW = _cLicencia;
            if (!string.IsNullOrWhiteSpace(tcNumero) && !string.IsNullOrWhiteSpace(tcLetra))
            {
                lnParteTienda = _ObtenerCodigoMultitienda(_Empresa, tcLetra);
                lcSerieEW = _cLicencia.Substring(0, _cLicencia.LastIndexOf("-") + 1) + lnParteTienda.ToString();
            }

            /* etiquetas dentro de ObtenerLineaCobro */
            DataTable ldtEnvio = _CrearCursorEnvio(new List<string>() { "serieew",
                                                                        "usuario",
                                                                        "operario",
                                                                        "fecha",
                                                                        "ejercicio",
                                                                        "empresa",
                                                                        "tipo",
                                                                        "numero",
                                                                        "letra"
                                                                    });

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["serieew"] = lcSerieEW;
            toRowEnvio["usuario"] = _Usuario;
            toRowEnvio["operario"] = _Operario;
            toRowEnvio["fecha"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            toRowEnvio["ejercicio"] = _Ejercicio;
            toRowEnvio["tipo"] = tnTipo.ToString();
            toRowEnvio["empresa"] = _Empresa;
            toRowEnvio["numero"] = tcNumero.Trim();
            toRowEnvio["letra"] = tcLetra;
            ldtEnvio.Rows.Add(toRowEnvio);

            lcCursorToXML = _CursorToXml(ldtEnvio, "obtener_linea_cobro");
            lcXMLResult = _EnviarXML(lcCursorToXML);

            if (!string.IsNullOrWhiteSpace(lcXMLResult))
            {
                try
                {
                    DataTable ldtResult = _XmlToCursor(lcXMLResult, "estado");
                    if (ldtResult.Rows.Count > 0)
                    {
                        lbOk = Convert.ToInt32(ldtResult.Rows[0]["Ok"]) == 1;

                        // Success here is judged by a blank Error column, not by MsgError as in
                        // several other reads.
                        if (lbOk && string.IsNullOrWhiteSpace(Convert.ToString(ldtResult.Rows[0]["Error"])))
                        {
                            lnLinea = Convert.ToInt32(ldtResult.Rows[0]["linea"]);
                        }
                        else
                        {
                            lnLinea = -1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    lbOk = false;
                    lnLinea = -1;
                    lcMensajeError = ex.Message;
                }
            }

            if (!lbOk && !string.IsNullOrWhiteSpace(lcMensajeError))
            {
                _cMensajeError = lcMensajeError;
            }

            return lnLinea;
        }

        /// <summary>
        /// Loads the server's administration options into the instance fields. Fields are
        /// overwritten only when Ok is 1 and Error is blank; otherwise earlier values stay, and
        /// only an exception message is recorded because MsgError is not read here.
        /// </summary>
        public void _OpcionesAdministracion()
        {
            bool lbOk = false;
            _cMensajeError = string.Empty;
            string lcXMLResult = string.Empty;
            string lcCursorToXML = string.Empty;
            string lcMensajeError = string.Empty;
            string lcSerieEW = string.Empty;

            lcSerieEW = _cLicencia;

            /* etiquetas dentro de opcionesadministracion */
            DataTable ldtEnvio = _CrearCursorEnvio(new List<string>() {  "serieew",
                                                                    "usuario",
                                                                    "operario",
                                                                    "fecha"
                                                                    });

            DataRow toRowEnvio = ldtEnvio.NewRow();
            toRowEnvio["serieew"] = lcSerieEW;
            toRowEnvio["usuario"] = _Usuario;
            toRowEnvio["operario"] = _Operario;
            toRowEnvio["fecha"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            ldtEnvio.Rows.Add(toRowEnvio);

            lcCursorToXML = _CursorToXml(ldtEnvio, "opcionesadministracion");
            lcXMLResult = _EnviarXML(lcCursorToXML);

            if (!string.IsNullOrWhiteSpace(lcXMLResult))
            {
                try
                {
                    DataTable ldtResult = _XmlToCursor(lcXMLResult, "estado");
                    if (ldtResult.Rows.Count > 0)
                    {
                        lbOk = Convert.ToInt32(ldtResult.Rows[0]["Ok"]) == 1;

                        if (lbOk && string.IsNullOrWhiteSpace(Convert.ToString(ldtResult.Rows[0]["Error"])))
                        {
                            // Each flag is true only for an exact 1. A missing column throws into
                            // the catch, leaving fields assigned before it already updated.
                            _bCreacionTarjetasPuntos = Convert.ToInt32(ldtResult.Rows[0]["Creacion_Tarjetas_Puntos"]) == 1;
                            _bCreacionTarjetasRegalo = Convert.ToInt32(ldtResult.Rows[0]["Creacion_Tarjetas_Regalo"]) == 1;
                            _nCaducidadTarjetasRegalo = Convert.ToInt32(ldtResult.Rows[0]["Caducidad_Tarjetas_Regalo"]);
                            _nLongitudTarjetasPuntos = Convert.ToInt32(ldtResult.Rows[0]["Longitud_Tarjetas_Puntos"]);
                            _nLongitudTarjetasRegalo = Convert.ToInt32(ldtResult.Rows[0]["Longitud_Tarjetas_Regalo"]);
                            _nRedondeoPuntos = Convert.ToInt32(ldtResult.Rows[0]["Redondeo_Puntos"]);
                            _cMaxTarjeta = Convert.ToString(ldtResult.Rows[0]["Max_Tarjeta"]);
                            _bAutoTicket = Convert.ToInt32(ldtResult.Rows[0]["Auto_Ticket"]) == 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    lbOk = false;
                    lcMensajeError = ex.Message;
                }
            }

            if (!lbOk && !string.IsNullOrWhiteSpace(lcMensajeError))
            {
                _cMensajeError = lcMensajeError;
            }
        }

        /// <summary>
        /// Interprets the reply of a write operation and updates tbOk. tbOk is only assigned when
        /// the reply parses into a row or an exception occurs, so with an empty reply it keeps the
        /// caller's value, which is false in each caller here.
        /// </summary>
        private void _TratarRespuestaWebservice(ref bool tbOk, string tcXMLResult,
                                                string tcTagRetorno = "estado", int tnCodigoReenvio = 0,
                                                bool tbRegistrar = false, string tcXMLEnvio = "")
        {


            int lnResError = 0;
            string lcMensajeError = string.Empty;

            if (!string.IsNullOrWhiteSpace(tcXMLResult))
            {
                try
                {
                    DataTable ldtResult = _XmlToCursor(tcXMLResult, tcTagRetorno);
                    if (ldtResult.Rows.Count > 0)
                    {
                        tbOk = Convert.ToInt32(ldtResult.Rows[0]["Ok"]) == 1;

                        // A blank Error maps to code 0; otherwise it must be numeric, or the
                        // conversion throws into the catch, which also resets the code to 0.
                        if (string.IsNullOrWhiteSpace(Convert.ToString(ldtResult.Rows[0]["Error"])))
                        {
                            lnResError = 0;
                        }
                        else
                        {
                            lnResError = Convert.ToInt32(ldtResult.Rows[0]["Error"]);

                        }

                        lcMensajeError = Convert.ToString(ldtResult.Rows[0]["MsgError"]);
                    }
                }
                catch (Exception ex)
                {
                    tbOk = false;
                    lnResError = 0;
                    lcMensajeError = ex.Message;
                }
            }

            // With a failure message and registration on, the request is stored through
            // _RegistrarError under this operation code and the server's error number. An empty
            // reply reaches this point with no message, because _EnviarXMLFinal has already stored
            // that failure itself.
            if (!tbOk && !string.IsNullOrWhiteSpace(lcMensajeError))
            {
                _cMensajeError = lcMensajeError;
                if (tbRegistrar)
                {
                    _RegistrarError(tcXMLEnvio, lnResError, _cMensajeError, tnCodigoReenvio);
                }
            }
            else
            {
                // Reached when tbOk is true or no message was produced, which includes the
                // empty-reply case. With registration on and a positive code, every stored request
                // of that code is replayed through _EnviarXMLLog, which sends directly and does
                // not call back into this method.
                if (tbRegistrar)
                {
                    if (tnCodigoReenvio > 0)
                    {
                        _EnviarXMLLog(tnCodigoReenvio);
                    }
                }
            }
        }

        /// <summary>
        /// For a value parsed from the text 0.050, the scale held in bits 16 to 23 of the flags
        /// word is 3, so 3 is returned; 1m gives 0.
        /// </summary>
        private int _ObtenerDecimalesLiquidacion(decimal lnLiquidacion)
        {
            // Split decimal into its constituent bits
            int[] decimalBits = decimal.GetBits(lnLiquidacion);

            // Get the 'scale' (number of decimal places) from the fourth element
            return (byte)(decimalBits[3] >> 16);
        }

        /// <summary>
        /// Builds an empty table whose columns, in the given order, are all strings; that order
        /// becomes the element order of the serialized request, and each caller fills exactly these
        /// names.
        /// </summary>
        private DataTable _CrearCursorEnvio(List<string> tlstCols)
        {
            DataTable ldtXML = new DataTable();

            foreach (var lcColumn in tlstCols)
            {
                DataColumn dc = ldtXML.Columns.Add();
                dc.ColumnName = lcColumn;
                dc.DataType = typeof(System.String);
            }

            return ldtXML;
        }

        /// <summary>
        /// Parses tcXML and reads the first element named tcNombreNodo, wherever it sits, into a
        /// new DataSet, returning its first inferred table or an empty table when the tag is
        /// absent. Empty or malformed input makes LoadXml throw XmlException, which every caller in
        /// this class catches.
        /// </summary>
        public DataTable _XmlToCursor(string tcXML, string tcNombreNodo)
        {
            DataSet oDs = new DataSet();
            XmlDocument oDoc = new XmlDocument();
            // A null resolver stops XmlDocument from fetching external DTDs or entities referenced
            // by the reply.
            oDoc.XmlResolver = null;
            oDoc.LoadXml(tcXML);

            XmlNodeList tNode = oDoc.GetElementsByTagName(tcNombreNodo);
            if (tNode != null && tNode.Count > 0)
            {
                // Only the first match is read; further elements with the same name are not
                // included.
                XmlReader oXmlReader = new XmlNodeReader(tNode[0]);
                oDs.ReadXml(oXmlReader);
            }

            if (oDs.Tables.Count > 0)
            {
                return oDs.Tables[0];
            }
            else
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Serializes tdtCursor as a VFPData root holding one element named tcNombreNodo per row,
        /// preceded by an XML declaration. The table is renamed and added to a new DataSet, so it
        /// must not already belong to another DataSet, or Tables.Add throws; each caller here
        /// passes a freshly built table.
        /// </summary>
        public string _CursorToXml(DataTable tdtCursor, string tcNombreNodo)
        {
            //Casting DataTable to Dataset to get Serialized XML of the data
            string lcXML = string.Empty;
            DataSet ldsCursor = new DataSet("VFPData");
            tdtCursor.TableName = tcNombreNodo;
            ldsCursor.Tables.Add(tdtCursor);

            using (var ms = new System.IO.MemoryStream())
            {
                // The XmlWriter only writes the declaration, marked standalone; Flush pushes it
                // into the stream so DataSet.WriteXml appends the data after it.
                XmlWriter xmlWriter = XmlWriter.Create(ms);
                xmlWriter.WriteStartDocument(true);
                xmlWriter.Flush();
                ldsCursor.WriteXml(ms);
                // Rewinds so the reader returns the whole buffer, declaration included.
                ms.Position = 0;
                lcXML = new System.IO.StreamReader(ms).ReadToEnd();
            }
            return lcXML;
        }

        /// <summary>
        /// Replays stored requests of one operation code from FIDELILOG. Each is resent with
        /// tbReenvio true, so _EnviarXMLFinal neither holds it back after more than 10 failures nor
        /// stores it again; a row is deleted only when its reply has Ok 1 and no message.
        /// </summary>
        public void _EnviarXMLLog(int tnTipo)
        {
            DataTable ldtXML = new DataTable();
            string lcSQL = " WHERE TIPO = " + DB.SQLString(tnTipo);
            string lcClave = string.Empty;
            string lcXMLEnv = string.Empty;
            string lcXMLRet = string.Empty;
            bool lbOk = false;
            string lcMensajeError = string.Empty;

            // Reads the log table that DB.SQLDatabase resolves for TUEFID, filtered by the code
            // formatted through DB.SQLString.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("TUEFID", "FIDELILOG") + lcSQL, ref ldtXML);
            if (ldtXML != null && ldtXML.Rows.Count > 0)
            {
                foreach (DataRow loRow in ldtXML.Rows)
                {
                    lcXMLEnv = Convert.ToString(loRow["ENVXML"]);
                    lbOk = false;
                    lcMensajeError = string.Empty;
                    lcXMLRet = _EnviarXML(lcXMLEnv, Convert.ToInt32(loRow["tipo"]), true);

                    // An empty reply means the resend failed, so the loop stops and the remaining
                    // rows stay for a later replay.
                    if (string.IsNullOrWhiteSpace(lcXMLRet))
                    {
                        //El numero de intentos ha llegado a 10, damos por caído el servicio.
                        return;
                    }

                    if (!string.IsNullOrWhiteSpace(lcXMLRet))
                    {
                        try
                        {
                            DataTable ldtResult = _XmlToCursor(lcXMLRet, "estado");
                            if (ldtResult.Rows.Count > 0)
                            {
                                lbOk = Convert.ToInt32(ldtResult.Rows[0]["Ok"]) == 1;

                                int.TryParse(Convert.ToString(ldtResult.Rows[0]["Error"]), out int lnResError);
                                lcMensajeError = Convert.ToString(ldtResult.Rows[0]["MsgError"]);
                            }
                        }
                        catch (Exception ex)
                        {
                            lbOk = false;
                            lcMensajeError = ex.Message;
                        }
                    }

                    if (lbOk && string.IsNullOrWhiteSpace(lcMensajeError))
                    {
                        // Removes the replayed row identified by its CLAVE and TIPO values.
                        DB.SQLExec("DELETE FROM " + DB.SQLDatabase("TUEFID", "FIDELILOG") + " WHERE CLAVE = " + Convert.ToString(loRow["clave"]) + " AND TIPO = " + Convert.ToString(loRow["tipo"]));
                    }

                }
            }
        }

        /// <summary>
        /// Wraps _EnviarXMLFinal between the before and after events. Handlers run even when no
        /// request is made, and an exception from a handler propagates to the caller.
        /// </summary>
        private string _EnviarXML(string tcXML, int tnTipo = 0, bool tbReenvio = false)
        {
            string lcTipo = "";

            /* eventos antes del envío */
            if (_Send_Before != null)
            {
                _Send_Before();
            }

            string lcXMLResult = _EnviarXMLFinal(tcXML, tnTipo, tbReenvio);

            /* eventos después del envío */
            if (_Send_After != null)
            {
                _Send_After();
            }

            return lcXMLResult;
        }

        /// <summary>
        /// Posts tcXML to the current endpoint and returns the response text, or an empty string
        /// when the send is held back, the status is not 200 or an exception occurs. On failure it
        /// stores the message and, unless replaying, writes the request to FIDELILOG under tnTipo.
        /// </summary>
        private string _EnviarXMLFinal(string tcXML, int tnTipo = 0, bool tbReenvio = false)
        {
            string lcXMLResult = string.Empty;
            string lcMsgError = string.Empty;
            string lcJsonResult = string.Empty;

            // Only typed operations, codes above 0, are held back after more than 10 failed sends,
            // and they are stored as error 888 for later replay. Queries with code 0 and replays
            // still go out, so a reachable server resets the counter through them.
            if (tnTipo != 0 && _NumeroIntentos > 10 && !tbReenvio)
            {
                _RegistrarError(tcXML, 888, "The operation timed out", tnTipo);
                return lcXMLResult;
            }

            string lcEndpoint = _cURL.Trim();

            // Ensures a single slash between base and script, so a base ending in /app becomes
            // /app/ before the script name is appended.
            if (lcEndpoint.Substring(lcEndpoint.Length - 1) != "/")
            {
                lcEndpoint += "/";
            }

            lcEndpoint += _EndPoint;

            try
            {
                // Only the default script receives the body as a form field named m; existe.php
                // and other endpoints get the raw XML.
                if (_EndPoint == "soap_request.php")
                {
                    tcXML = "m=" + tcXML;
                }

                lcMsgError = "";

                // Cuts off the script name, keeping the address up to its last slash, so a URL
                // ending in /app/soap_request.php gives the part ending in /app/.
                string lcBaseEndpointWithoutPhp = lcEndpoint.Substring(0, lcEndpoint.LastIndexOf('/') + 1);
                // The key is read from the session global named wc_ followed by that base address,
                // so each server address has its own key variable.
                string lcApiKey = Convert.ToString(EW_GLOBAL._GetVariable("wc_" + lcBaseEndpointWithoutPhp));

                // The login script is ws_login.php in the same folder as the target script,
                // whatever the endpoint.
                string lcLoginEndpoint = lcBaseEndpointWithoutPhp + (_EndPoint == "soap_request.php" ? "ws_login.php" : "ws_login.php");
                // The JWT helper receives the target URL, the key and the login URL; the POST
                // result is its return value and the HTTP status is read from lastRequestStatus.
                JWT oJwt = new JWT(lcEndpoint, lcApiKey, lcLoginEndpoint);
                // Perform the POST request
                lcJsonResult = oJwt._HttpRequest(JWT.HttpMethod.POST, tcXML);

                // Check if the request was successful (HTTP status code 200)
                if (oJwt.lastRequestStatus == HttpStatusCode.OK)
                {
                    lcXMLResult = lcJsonResult;
                    // Each tilde in the reply becomes a carriage return before parsing, and a 200
                    // reply resets the failure counter to 0.
                    lcXMLResult = lcXMLResult.Replace('~', '\r');
                    _nNumeroIntentos = 0;
                }
                else
                {
                    // A non-200 status records the status name, such as NotFound, as the message
                    // but does not increase _NumeroIntentos; only exceptions do.
                    _cMensajeError = oJwt.lastRequestStatus.ToString();

                    // The m= prefix is removed before storing so the saved XML can be resent
                    // through _EnviarXMLLog, which goes through this method again and adds the
                    // prefix when the endpoint is soap_request.php.
                    if (tcXML.Length >= 2 && tcXML.Substring(0, 2) == "m=")
                    {
                        tcXML = tcXML.Substring(2);
                    }

                    if (!tbReenvio)
                    {
                        _RegistrarError(tcXML, 999, _cMensajeError, tnTipo);
                    }
                }
            }
            catch (Exception ex)
            {
                // Each exception raises the counter that holds back typed operations and makes
                // _ValorPunto prefer its cache.
                lcMsgError = ex.Message;
                _nNumeroIntentos += 1;
            }

            // lcMsgError is only set in the catch, so this block stores exception failures; the
            // non-200 case was stored above. Both use error code 999.
            if (!string.IsNullOrWhiteSpace(lcMsgError))
            {
                _cMensajeError = lcMsgError;

                if (tcXML.Length >= 2 && tcXML.Substring(0, 2) == "m=")
                {
                    tcXML = tcXML.Substring(2);
                }

                if (!tbReenvio)
                {
                    _RegistrarError(tcXML, 999, _cMensajeError, tnTipo);
                }
            }

            return lcXMLResult;
        }

        /// <summary>
        /// Appends a failed request to FIDELILOG with a new CLAVE, a hash key, the operation code,
        /// the current time, the request XML and the message. Error 11 is never stored.
        /// </summary>
        private void _RegistrarError(string tcXML, int tnError, string tcMsgError, int tnTipo)
        {
            int lnClave = 0;
            string lcTabla = "FIDELILOG";
            string lcMd5 = string.Empty;
            DataTable ldtCursor = new DataTable();


            if (tnError == 11)
            {
                return;
            }

            /* 14 > excepción con algún campo */
            /* 999 > excepción desde el TPV web */
            /* 888 > excepción de más de 10 intentos */
            if (tnError != 14 && tnError != 999 && tnError != 888)
            {
                // Only codes 14, 999 and 888 keep the operation code; other server errors are
                // stored under code 0, and _TratarRespuestaWebservice only replays codes above 0,
                // so this class does not resend those rows.
                tnTipo = 0;
            }

            // The next key is MAX(CLAVE) plus 1, or 1 when the table is empty or the maximum is
            // null.
            DB.SQLExec("SELECT MAX(CLAVE) AS MAXCLAVE FROM " + DB.SQLDatabase("TUEFID", lcTabla), ref ldtCursor);
            if (ldtCursor != null && ldtCursor.Rows.Count > 0 && !string.IsNullOrWhiteSpace(Convert.ToString(ldtCursor.Rows[0]["MAXCLAVE"])))
            {
                lnClave = Convert.ToInt32(ldtCursor.Rows[0]["MAXCLAVE"]);
            }

            // CLAVEMD5 hashes the current time, to the second, joined with the series key.
            lcMd5 = FUNCTIONS._Md5(DateTime.Now.ToString("yyyyMMddHHmmss") + _Licencia);
            // Values go through DB.SQLString except CLAVE and TIPO, which are written as plain
            // integers.
            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("TUEFID", lcTabla) + " (CLAVE, CLAVEMD5, TIPO, FECHA, ENVXML, ERRXML) " +
                            " VALUES (" + (lnClave + 1).ToString() + ", "
                                        + DB.SQLString(lcMd5) + ", "
                                        + tnTipo.ToString() + ", "
                                        + DB.SQLString(DateTime.Now) + ", "
                                        + DB.SQLString(tcXML) + ", "
                                        + DB.SQLString(tcMsgError) + ")");
        }
    }
}
