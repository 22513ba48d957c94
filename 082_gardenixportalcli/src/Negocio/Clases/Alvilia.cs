/*
 * Talks to a REST connector over HTTP. It gets and refreshes access tokens, lists companies,
 * builds a portal URL that carries a one-time security token, and runs an export in three steps:
 * create a task, PUT the spreadsheet to the URL the task returns, then start the task. Later polls
 * read each pending task's status and write process records. Every request picks its base address
 * from a database variable on each call. Most methods clear _cMensajeError first and set it on
 * failure, so read _MensajeError right after the call that failed. _Init should run before the
 * other calls, because the tokens it stores in the configuration go with later requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using brinoria.enumerations;
using brinoria.functions;
using brinoria.formul;
using brinoria.images;
using gardenix.portalcli.Negocio.Clases.API;
using gardenix.portalcli.Negocio.Enums;
using Newtonsoft.Json;
using RestSharp;
using System.Net;
using System.IO;
using brinoria.@global;

namespace gardenix.portalcli.Negocio.Clases
{
    public class Alvilia
    {
        #region Privadas:
        /// <summary>
        /// Read once in the constructor from the global variable "wl_prueva". When true, the status
        /// validators put the serialized task JSON in front of each log text they save.
        /// </summary>
        bool _lPruebas = false;
        /// <summary>
        /// Base address used when _Entorno reports the staging environment. Request paths such as
        /// the token or export-task path are appended to it.
        /// </summary>
        private string _cEndpointPreProduccionEncoded = "https://connector.staging.alvilia.es";
        /// <summary>
        /// Base address used in every other case, including when the database variable is empty or
        /// missing.
        /// </summary>
        private string _cEndpointProduccionEncoded = "https://connector.api.alvilia.es";
        /// <summary>
        /// Holds the text of the last failure. Nearly every public and private method blanks it on
        /// entry, so a later call erases an earlier message.
        /// </summary>
        private string _cMensajeError = string.Empty;
        #endregion Privadas:

        #region Públicas (internas):
        /// <summary>
        /// Holds the connection settings (office id), the user settings (token, refresh token, user
        /// names) and the company relation. DeserializarToken writes new tokens into the user
        /// section and saves it.
        /// </summary>
        protected internal CfgPortalCli _oCfgPortalCli;
        /// <summary>
        /// True only while _RefreshStatusFichero is polling. A nested call then returns at once.
        /// _ValidarToken reads it to choose the refresh flag and the wording of its generic error
        /// message.
        /// </summary>
        protected internal bool _RefreshStatus = false;
        /// <summary>
        /// Set by _ValidarToken during a status poll when a 401 reaches the refresh-token request.
        /// Once it is set, later 401s in polls skip the refresh attempt and report the credentials
        /// case as handled.
        /// </summary>
        protected internal bool _PresentarCredencialesRefresh = false;
        /// <summary>
        /// Same role as _PresentarCredencialesRefresh, but outside polling. Each new request clears
        /// it again unless the credentials dialog is open.
        /// </summary>
        protected internal bool _PresentarCredencialesToken = false;
        /// <summary>
        /// True only while _ShowCredencialesS50 has its dialog open. It forces _ValidarToken to
        /// treat a 401 as already handled, so no refresh attempt and no second dialog start from
        /// requests made while the dialog runs.
        /// </summary>
        protected internal bool _FormularioCredenciales = false;
        #endregion Públicas (internas):

        #region Públicas:
        public string _MensajeError { get { return _cMensajeError; } }
        #endregion Públicas:

        #region Constructor:
        /// <summary>
        /// Keeps the configuration by reference, so token changes made here are visible to every
        /// other holder of the same CfgPortalCli.
        /// </summary>
        public Alvilia(CfgPortalCli tocfgPortalCli)
        {
            _oCfgPortalCli = tocfgPortalCli;
            // Convert.ToBoolean on an object gives false for null and parses "True"/"False"
            // strings without regard to case. Any other text throws FormatException here, in the
            // constructor.
            _lPruebas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva"));
        }
        #endregion Constructor:

        #region Métodos Públicos:
        /// <summary>
        /// Checks that an office id exists, then requests a token with the given user and password.
        /// Returns false without any request when the id is blank or whitespace.
        /// </summary>
        public bool _Init(string tcUser, string tcPassword)
        {
            _cMensajeError = string.Empty;
            // Clears the token-credentials flag unless the credentials dialog is open, so a 401 on
            // this new operation may again try a refresh before asking the user.
            _PresentarCredencialesToken = _FormularioCredenciales && _PresentarCredencialesToken;
            //Comprobamos que hay un identificador de despacho.
            if (string.IsNullOrWhiteSpace(_oCfgPortalCli._CfgConnect._IdDespacho))
            {
                _cMensajeError = "No hay el identificador del despacho.";
                return false;
            }
            // The result comes straight from Token. On success the new tokens are already saved in
            // the user configuration.
            return Token(tcUser, tcPassword);
        }

        /// <summary>
        /// Asks the totp path for a portal address and a security token, using the company id, tax
        /// id and ERP id as the request body. Returns the address with the token as a query string,
        /// or an empty string on any failure, with the reason in _MensajeError.
        /// </summary>
        public string _GetUrlPortalWeb(string tcIdEmpresa, string tcCIF, string tcIdERP)
        {
            string lcUrl = string.Empty;
            _cMensajeError = string.Empty;
            _PresentarCredencialesToken = _FormularioCredenciales && _PresentarCredencialesToken;
            //EndPointEntorno
            string lcEndPointEntorno = EndPointEntorno() + "/totp";
            ///Prepraración del RequestBody:
            string lcRequestBody = new AlviliaTotpRequestBody(tcIdEmpresa, tcCIF, tcIdERP)._RequestBody();
            ///Generar el Request:
            HttpRequestAlvilia loRequest = new HttpRequestAlvilia(this);
            HttpWebResponse loRespuesta = null;
            if (loRequest._Post(lcEndPointEntorno, lcRequestBody, ref loRespuesta, true, false, false) && loRespuesta != null)
            {
                // DeserializarTotp may write an address into lcUrl before it finds an error detail
                // in the body, so the explicit empty return discards that partial address.
                if (!DeserializarTotp(loRespuesta, ref lcUrl))
                {
                    return string.Empty;
                }
            }
            else
            {
                // A failed or empty request leaves lcUrl empty. RequestValidarError sets and logs
                // the message, and its false result is ignored here.
                RequestValidarError("Acceso a web portal del cliente", loRequest, loRespuesta);
            }
            return lcUrl;
        }

        /// <summary>
        /// Gets the companies with a GET request. Any request or parse failure gives an empty list,
        /// not an exception, and the reason goes in _MensajeError.
        /// </summary>
        public List<AlviliaEmpresa> _GetEmpresas()
        {
            _cMensajeError = string.Empty;
            //EndPointEntorno
            string lcEndPointEntorno = EndPointEntorno() + "/empresas";
            List<AlviliaEmpresa> tlsEmpresas = new List<AlviliaEmpresa>();
            ///Generar el Request:
            HttpRequestAlvilia loRequest = new HttpRequestAlvilia(this);
            HttpWebResponse loRespuesta = null;
            if (loRequest._Get(lcEndPointEntorno, ref loRespuesta) && loRespuesta != null)
            {
                // A body of the literal JSON null deserializes without error into a null list, and
                // that value is returned as it is.
                if (!DeserializarEmpresas(loRespuesta, ref tlsEmpresas))
                {
                    // After a parse error the list is replaced with a fresh empty one, so the
                    // caller never receives a half-filled result.
                    tlsEmpresas = new List<AlviliaEmpresa>();
                }
            }
            else
            {
                RequestValidarError("Obtener lista de empresas", loRequest, loRespuesta);
            }
            return tlsEmpresas;
        }

        /// <summary>
        /// Runs the whole export for one file. First it checks the company relation and its export
        /// permission, then creates the task, uploads the file and starts the task. Only when all
        /// four succeed does it write a record in FicheroRecibido state and return true. Each
        /// failing step has already set _MensajeError, and some also write their own record.
        /// </summary>
        public bool _UploadFichero(string tcNombreFichero, Dictionary<string, object> tdicFiltrosOpcionesProceso)
        {
            _cMensajeError = string.Empty;
            // A null result means the check failed and has already set the message, and for a
            // missing relation also written a TokenCaducado record.
            EmpConnectRelacion loEmpresa = InformacionEmpresaExportacion(tcNombreFichero, tdicFiltrosOpcionesProceso);
            if (loEmpresa == null)
            {
                return false;
            }
            //Prepraración del RequestBody:
            string lcRequestBody = new AlviliaExportTaskRequestBody(loEmpresa._IdEmpresa, loEmpresa._Cif, loEmpresa._Emp_Desp)._RequestBody();
            AlviliaCreateExportTask loAlviliaCreateExportTask = null;
            //Crear proceso exportación:
            if (ExportacionCrearProceso(lcRequestBody, ref loAlviliaCreateExportTask))
            {
                //Subir fichero:
                if (ExportacionSubirFichero(loAlviliaCreateExportTask, tcNombreFichero, lcRequestBody, tdicFiltrosOpcionesProceso))
                {
                    //Inicial proceso exportación
                    if (ExportacionIniciarProceso(loAlviliaCreateExportTask, lcRequestBody))
                    {
                        //Registro generación proceso de exportación:
                        using (RegistroProceso loRegistroProceso = new RegistroProceso())
                        {
                            loRegistroProceso._Usuario = _oCfgPortalCli._CfgUser._Usuario;
                            loRegistroProceso._Enviado = true;
                            loRegistroProceso._Error = false;
                            loRegistroProceso._EstadoEnvio = EstadoEnvio.FicheroRecibido;
                            // The task id saved here is the value _RefreshStatusFichero later uses
                            // to ask for the task's status.
                            loRegistroProceso._IdTask = loAlviliaCreateExportTask._TaskId;
                            loRegistroProceso._Log = "URL: " + loAlviliaCreateExportTask._URL + Environment.NewLine + "Fichero de exportación generado y enviado. " +
                            "Finalizado proceso de exportación correctamente.";
                            // The entries are added to the process only when _New reports that the
                            // record was created.
                            if (loRegistroProceso._New(tcNombreFichero, tdicFiltrosOpcionesProceso, false))
                            {
                                loRegistroProceso._AddAsientosProceso(tdicFiltrosOpcionesProceso);
                            }
                        }
                        return true;
                    }
                    else
                    {
                        // A failed start replaces whatever the start request reported with the
                        // generic connection-incident export message. No record is written for
                        // this case.
                        ErrorConexionPortal(true);
                    }
                }
            }
            else
            {
                // When the create failure already carries the connection-incident wording, that
                // message is reworded for the export and returned without writing any record.
                if (ErrorConexionPortal())
                {
                    return false;
                }
                // Every other create failure is reported as needing the credentials again and is
                // recorded as TokenCaducado, with an empty task id and no file name.
                _cMensajeError = "No se ha podido realizar la exportación. Es necesario recordar las credenciales de usuario.";
                //Registro generación proceso de exportación:
                using (RegistroProceso loRegistroProceso = new RegistroProceso())
                {
                    loRegistroProceso._Usuario = _oCfgPortalCli._CfgUser._Usuario;
                    loRegistroProceso._Enviado = false;
                    loRegistroProceso._Error = true;
                    loRegistroProceso._EstadoEnvio = EstadoEnvio.TokenCaducado;
                    loRegistroProceso._IdTask = "";
                    loRegistroProceso._Log = _cMensajeError;
                    loRegistroProceso._New(string.Empty, tdicFiltrosOpcionesProceso, true);
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true and replaces the message with the export-specific incident text when called
        /// with true, or when the current message already contains the connection-incident wording.
        /// Otherwise it leaves the message untouched and returns false.
        /// </summary>
        private bool ErrorConexionPortal(bool tlExportacion = false)
        {
            if (tlExportacion || _cMensajeError.Contains("Ha ocurrido una incidencia al conectar con el Portal del cliente con Sage Despachos"))
            {
                _cMensajeError = "Ha ocurrido una incidencia al conectar con el Portal del cliente con Sage Despachos. No se puede realizar la exportación. " +
                    "Inténtalo de nuevo más tarde.";
                return true;
            }
            return false;
        }
        /// <summary>
        /// Opens the credentials dialog with the flag set, so requests made while it is open skip
        /// the refresh logic. The flag is reset once the dialog returns, and the dialog's result is
        /// passed on.
        /// </summary>
        public bool _ShowCredencialesS50()
        {
            _FormularioCredenciales = true;
            bool llResult = PORTALCLI._AddonPortalCli._ShowCredencialesS50(this, _RefreshStatus);
            _FormularioCredenciales = false;
            return llResult;
        }
        public bool _ShowCredencialesAlvilia()
        {
            // Passes only the portal user name from the user configuration. The result is the
            // addon's result, with no local state changed.
            return PORTALCLI._AddonPortalCli._ShowCredencialesAlvilia(this._oCfgPortalCli._CfgUser._UsuarioPortal);
        }

        /// <summary>
        /// Polls every pending process record once. Records in FicheroRecibido get a status query,
        /// and those at FicheroAutodespro or later get a result query. The query results are not
        /// checked here, and the method returns true in every case.
        /// </summary>
        public bool _RefreshStatusFichero()
        {
            // Re-entry guard: a call made while a poll is running returns true at once and does
            // nothing.
            if (_RefreshStatus)
            {
                return true;
            }

            // Set before any request, so _ValidarToken uses the refresh-poll flag and the poll
            // wording for any error that comes up during the loop.
            _RefreshStatus = true;
            using (RegistroProceso loRegistroProceso = new RegistroProceso())
            {
                List<RegistroProceso> tlsRegistrosProceso = loRegistroProceso._RegistrosProcesoPendientes();
                foreach (RegistroProceso oProceso in tlsRegistrosProceso)
                {
                    if (oProceso._EstadoEnvio == EstadoEnvio.FicheroRecibido)
                    {
                        //Estado proceso. ¿Ha recibido fichero?
                        ExportacionConsultarEstadoAlviliaProceso(oProceso._IdTask);
                    }
                    else if (oProceso._EstadoEnvio >= EstadoEnvio.FicheroAutodespro)
                    {
                        //Estado proceso. ¿El fichero se ha integrado en el despacho?
                        ExportacionConsultarEstadoAutodesproProceso(oProceso._IdTask);
                    }
                }
            }
            // Cleared after the loop so the next poll can run. An exception in the loop would
            // leave it set and block later polls.
            _RefreshStatus = false;
            return true;
        }
        #endregion Métodos Públicos:

        #region Métodos Privados:
        /// <summary>
        /// Evaluated on every request, so a change to the database variable takes effect without
        /// creating a new instance.
        /// </summary>
        private string EndPointEntorno()
        {
            string _cEndPoint = string.Empty;
            //Evaluar si el entorno es de Pruebas:
            if (_Entorno() == eEntornos.Staying)
            {
                _cEndPoint = _cEndpointPreProduccionEncoded;
            }
            else
            {
                _cEndPoint = _cEndpointProduccionEncoded;
            }
            return _cEndPoint;
        }
        /// <summary>
        /// Posts the user and password to the token path through GetToken with the refresh mode
        /// off.
        /// </summary>
        private bool Token(string tcUser, string tcPassword)
        {
            ///EndPoint:
            string lcEndPointEntorno = EndPointEntorno() + "/token";
            ///Prepraración del RequestBody:
            string lcRequestBody = new AlviliaTokenRequestBody(tcUser, tcPassword)._RequestBody();
            return GetToken(lcEndPointEntorno, lcRequestBody, false);
        }

        /// <summary>
        /// Shared by Token and RefreshToken. A call succeeds when the post returns a response that
        /// DeserializarToken accepts, or when the post reports success with no response and no
        /// error text. In that second case no tokens are written. Any other outcome is logged
        /// through RequestValidarError.
        /// </summary>
        private bool GetToken(string lcEndPointEntorno, string lcRequestBody, bool tlRefreshToken)
        {
            bool llResult = false;
            _cMensajeError = string.Empty;
            _PresentarCredencialesToken = _FormularioCredenciales && _PresentarCredencialesToken;
            ///Generar el Request:
            HttpRequestAlvilia loRequest = new HttpRequestAlvilia(this);
            HttpWebResponse loRespuesta = null;
            if (loRequest._Post(lcEndPointEntorno, lcRequestBody, ref loRespuesta, false, tlRefreshToken, true))
            {
                // The left alternative saves the new tokens as a side effect. The right one
                // accepts a bodiless success and leaves the stored tokens unchanged.
                if ((loRespuesta != null && DeserializarToken(loRespuesta)) || (loRespuesta == null && loRequest != null && string.IsNullOrWhiteSpace(loRequest._Error)))
                {
                    llResult = true;
                }
            }
            if (!llResult)
            {
                // The log label depends on the mode, for example " Actualizar tokens de acceso de
                // usuario" when refreshing and "Obtener token para acceso de usuario" otherwise.
                RequestValidarError((tlRefreshToken ? " Actualizar tokens de " : "Obtener token para ") + "acceso de usuario", loRequest, loRespuesta, tlRefreshToken);
            }
            return llResult;
        }

        /// <summary>
        /// Turns a failed request's HTTP status into a user message and decides whether the failure
        /// counts as handled. On 401 it first tries a refresh. If the refresh request itself gets a
        /// 401, it opens the credentials dialog. The return value is true when the refresh or the
        /// dialog resolved the failure, or when credentials were already being asked for.
        /// </summary>
        protected internal bool _ValidarToken(WebException toException, out string tcMensaje, bool tlRefreshToken = false)
        {
            bool llResult = false;
            // Picks the flag that matches the current activity (poll or normal call). The open
            // dialog always counts as credentials already being asked for.
            bool llPresentarCredencialesToken = (_RefreshStatus ? _PresentarCredencialesRefresh : _PresentarCredencialesToken) || _FormularioCredenciales;

            // Expects a WebException that carries an HTTP response, since the response is cast and
            // read without a null check.
            HttpStatusCode StatusCode = ((HttpWebResponse)toException.Response).StatusCode;
            if (StatusCode.Equals(HttpStatusCode.Unauthorized))
            {
                //Unauthorized
                tcMensaje = "No tienes permiso para acceder. Por favor, asegúrate de haber iniciado sesión con las credenciales correctas.";
                //Validar refres_token
                if (!llPresentarCredencialesToken)
                {
                    if (!tlRefreshToken)
                    {
                        // First 401 on a normal request: the result is whether a refresh with the
                        // stored refresh token produced and saved new tokens.
                        llResult = RefreshToken();
                    }
                    else
                    {
                        // A 401 on the refresh request itself: the matching flag is set so later
                        // 401s in the same activity go straight to the handled path.
                        if (_RefreshStatus)
                        {
                            _PresentarCredencialesRefresh = true;
                        }
                        else
                        {
                            _PresentarCredencialesToken = true;
                        }
                        // The dialog sets _FormularioCredenciales while it is open. A true result
                        // clears the message because the user gave credentials again.
                        llResult = _ShowCredencialesS50();
                        if (llResult)
                        {
                            tcMensaje = "";
                        }
                        else
                        {
                            // A cancelled dialog is still reported as handled (true), but the
                            // unauthorized text is kept in both the out message and
                            // _cMensajeError.
                            llResult = true;
                            tcMensaje = _cMensajeError = tcMensaje;
                        }
                    }
                }
            }
            else if (StatusCode.Equals(HttpStatusCode.Forbidden))
            {
                //Forbidden
                tcMensaje = "No tienes permiso para acceder. Es posible que tu cuenta no tenga los permisos necesarios o " +
                    "que la información esté restringida para ciertos usuarios.";
            }
            else if ((int)StatusCode == 422)
            {
                //Unprocessable Entity
                tcMensaje = "No se pudo procesar tu solicitud porque faltan datos o algunos datos son incorrectos.";
            }
            else
            {
                // Any status other than 401, 403 or 422 gets the connection-incident text. During
                // a poll the text says the export status could not be updated, and otherwise it
                // suggests trying the connection assistant later.
                if (_RefreshStatus)
                {
                    tcMensaje = "Ha ocurrido una incidencia al conectar con el Portal del cliente con Sage Despachos. " +
                        "No se ha podido actualizar estado del proceso de exportación de datos.";
                }
                else
                {
                    tcMensaje = "Ha ocurrido una incidencia al conectar con el Portal del cliente con Sage Despachos. " +
                    "Prueba a ejecutar el asistente para realizar la conexión más tarde.";
                }
            }
            // The message is stored only when the failure was not resolved, so a successful
            // refresh leaves the message that RefreshToken/GetToken produced.
            if (!llResult)
            {
                _cMensajeError = tcMensaje;
            }
            // Example: a 403 with no credentials flag set returns false and stores the forbidden
            // text. The same 403 while the dialog is open returns true.
            return (llResult || llPresentarCredencialesToken);
        }
        /// <summary>
        /// Reads the whole response body as text. Disposing the reader also closes the response
        /// stream, so each response can be read only once.
        /// </summary>
        private string GetRespuesta(HttpWebResponse toResp)
        {
            string lcMensaje = string.Empty;
            //Obtenemos la respuesta en un stream:
            using (StreamReader stream = new StreamReader(toResp.GetResponseStream()))
            {
                //Respuesta a String:
                lcMensaje = stream.ReadToEnd();
            }
            return lcMensaje;
        }
        /// <summary>
        /// Needs a stored refresh token. Without one it returns false with a message and makes no
        /// request. Otherwise it posts that token with the grant type "refresh_token".
        /// </summary>
        private bool RefreshToken()
        {
            _cMensajeError = string.Empty;
            if (string.IsNullOrWhiteSpace(_oCfgPortalCli._CfgUser._RefreshToken))
            {
                _cMensajeError = "No tenemos refresh_token.";
                return false;
            }

            ///EndPoint:
            string lcEndPointEntorno = EndPointEntorno() + "/token/refresh";
            ///Prepraración del RequestBody:
            string lcRequestBody = new AlviliaRefreshTokenRequestBody(_oCfgPortalCli._CfgUser._RefreshToken, "refresh_token")._RequestBody();
            return GetToken(lcEndPointEntorno, lcRequestBody, true);
        }

        /// <summary>
        /// Parses the token reply and, when it parses, writes both tokens into the user
        /// configuration and saves it. The tokens are stored before the error details are checked,
        /// so a reply that carries details still overwrites the saved tokens before the method
        /// returns false.
        /// </summary>
        private bool DeserializarToken(HttpWebResponse toResp)
        {
            _cMensajeError = string.Empty;
            bool llResult = true;
            string lcMensaje = GetRespuesta(toResp);
            if (string.IsNullOrWhiteSpace(lcMensaje))
            {
                _cMensajeError = "Respuesta vacía token.";
                return false;
            }
            AlviliaToken loToken = null;
            try
            {
                loToken = JsonConvert.DeserializeObject<AlviliaToken>(lcMensaje);
            }
            catch (Exception ex)
            {
                _cMensajeError = ex.Message;
                llResult = false;
            }
            if (llResult && loToken != null)
            {
                _oCfgPortalCli._CfgUser._Token = loToken._Access;
                _oCfgPortalCli._CfgUser._RefreshToken = loToken._Refresh;
                // The save result becomes the interim result, so a failed save fails the whole
                // token request even though the values are in memory.
                llResult = _oCfgPortalCli._CfgUser._Save();

                //Caso error
                if (loToken._Detalle != null && loToken._Detalle.Count > 0)
                {
                    llResult = false;
                }
            }
            // The final result also requires a non-blank refresh token in the configuration. A
            // reply with an access token but no refresh token therefore counts as a failure.
            llResult = llResult && !string.IsNullOrWhiteSpace(_oCfgPortalCli._CfgUser._RefreshToken) && !string.IsNullOrWhiteSpace(_oCfgPortalCli._CfgUser._RefreshToken);
            return llResult;
        }

        /// <summary>
        /// Turns the body into the company list. A blank body fails with its own message, and a
        /// parse error fails with the exception text added to a fixed prefix.
        /// </summary>
        private bool DeserializarEmpresas(HttpWebResponse toResp, ref List<AlviliaEmpresa> tlsEmpresas)
        {
            bool llResult = true;
            _cMensajeError = string.Empty;
            string lcMensaje = GetRespuesta(toResp);
            if (string.IsNullOrWhiteSpace(lcMensaje))
            {
                _cMensajeError = "Respuesta vacía empresas.";
                return false;
            }
            try
            {
                tlsEmpresas = new List<AlviliaEmpresa>();
                //Caso OK:
                tlsEmpresas = JsonConvert.DeserializeObject<List<AlviliaEmpresa>>(lcMensaje);
            }
            catch (Exception ex)
            {
                llResult = false;
                _cMensajeError = "Se ha producido un error al deserializar las empresas " + ex.Message.Trim() + ".";
            }
            return llResult;
        }
        /// <summary>
        /// Builds the portal address from the reply. Surrounding spaces are trimmed from the
        /// address, and "?security-token=" plus the token is added only when both are non-blank.
        /// Example: address " portal/acceso " with token "ab12" gives
        /// "portal/acceso?security-token=ab12". With a blank token the bare address is returned.
        /// </summary>
        private bool DeserializarTotp(HttpWebResponse toResp, ref string tcUrl)
        {
            bool llResult = true;
            _cMensajeError = string.Empty;
            string lcMensaje = GetRespuesta(toResp);
            if (string.IsNullOrWhiteSpace(lcMensaje))
            {
                _cMensajeError = "Respuesta vacía Totp.";
                return false;
            }
            AlviliaTotp loAlviliaTotp = null;
            try
            {
                loAlviliaTotp = JsonConvert.DeserializeObject<AlviliaTotp>(lcMensaje);
            }
            catch (Exception ex)
            {
                _cMensajeError = ex.Message;
                llResult = false;
            }
            if (llResult && loAlviliaTotp != null)
            {
                tcUrl = (loAlviliaTotp._URL ?? string.Empty).Trim();
                if (!string.IsNullOrWhiteSpace(tcUrl) && !string.IsNullOrWhiteSpace(loAlviliaTotp._Totp))
                {
                    tcUrl += "?security-token=" + loAlviliaTotp._Totp;
                }
                //Caso error
                if (loAlviliaTotp._Detalle != null && loAlviliaTotp._Detalle.Count > 0)
                {
                    _cMensajeError = "Se ha producido un error al obtener el acceso al portal del cliente.";
                    llResult = false;
                }
            }
            // A blank address is a failure even when the body parsed without details.
            llResult = llResult && !string.IsNullOrWhiteSpace(tcUrl);
            return llResult;
        }
        /// <summary>
        /// Parses the reply to the create request. It succeeds only for a non-null object without
        /// error details. The object is returned through the ref parameter even when details make
        /// the result false.
        /// </summary>
        private bool DeserializarCreateExportTask(HttpWebResponse toResp, ref AlviliaCreateExportTask toAlviliaCreateExportTask)
        {
            bool llResult = true;
            _cMensajeError = string.Empty;
            string lcMensaje = GetRespuesta(toResp);
            if (string.IsNullOrWhiteSpace(lcMensaje))
            {
                _cMensajeError = "Respuesta vacía Totp.";
                return false;
            }
            toAlviliaCreateExportTask = null;
            try
            {
                toAlviliaCreateExportTask = JsonConvert.DeserializeObject<AlviliaCreateExportTask>(lcMensaje);
            }
            catch (Exception ex)
            {
                _cMensajeError = ex.Message;
                llResult = false;
            }
            //Caso error:
            if (llResult && toAlviliaCreateExportTask != null && toAlviliaCreateExportTask._Detalle != null && toAlviliaCreateExportTask._Detalle.Count > 0)
            {
                llResult = false;
            }
            llResult = llResult && toAlviliaCreateExportTask != null;

            return llResult;
        }

        /// <summary>
        /// tcExport picks the status check, compared without case: "INICIAR", "ALVILIA" or
        /// "AUTODESPRO". Any other value checks only that the body deserialized.
        /// </summary>
        private bool DeserializarExportTask(HttpWebResponse toResp, ref AlviliaExportTask toAlviliaExportTask, string tcExport)
        {
            // A body that parses to null counts as a failure after the check below, whatever
            // tcExport is.
            bool llResult = true;
            _cMensajeError = string.Empty;
            string lcMensaje = GetRespuesta(toResp);
            if (string.IsNullOrWhiteSpace(lcMensaje))
            {
                _cMensajeError = "Respuesta vacía Export task.";
                return false;
            }
            toAlviliaExportTask = null;
            try
            {
                toAlviliaExportTask = JsonConvert.DeserializeObject<AlviliaExportTask>(lcMensaje);
            }
            catch (Exception ex)
            {
                _cMensajeError = ex.Message;
                llResult = false;
            }
            if (llResult && toAlviliaExportTask != null)
            {
                // ToUpper is called on tcExport for each comparison, so a null mode throws here
                // instead of being treated as an unknown value.
                if (tcExport.ToUpper() == "INICIAR")
                {
                    llResult = ValidarResultadoIniciar(toAlviliaExportTask);
                }
                else if (tcExport.ToUpper() == "ALVILIA")
                {
                    llResult = ValidarResultadoAlvilia(toAlviliaExportTask);
                }
                else if (tcExport.ToUpper() == "AUTODESPRO")
                {
                    llResult = ValidarResultadoAutodespro(toAlviliaExportTask);
                }
            }
            llResult = llResult && toAlviliaExportTask != null;

            return llResult;
        }
        /// <summary>
        /// True only when the task status is "en proceso", compared without case. Any other status,
        /// such as "procesada", fails the start step. A null status throws.
        /// </summary>
        private bool ValidarResultadoIniciar(AlviliaExportTask toAlviliaExportTask)
        {
            bool llResult = true;
            if (toAlviliaExportTask._TaskStatus.ToLower() == "en proceso")
            {
                llResult = true;
            }
            else
            {
                llResult = false;
            }
            return llResult;
        }
        /// <summary>
        /// Always returns true. For a "procesada" status it saves the record at FicheroAutodespro,
        /// so the next poll sends that task to the result query. For "en proceso" or any other
        /// status the record stays as it is.
        /// </summary>
        private bool ValidarResultadoAlvilia(AlviliaExportTask toAlviliaExportTask)
        {
            bool llResult = true;
            if (toAlviliaExportTask._TaskStatus.ToLower() == "en proceso")
            {
            }
            else if (toAlviliaExportTask._TaskStatus.ToLower() == "procesada")
            {
                //Registro generación proceso de exportación:
                using (RegistroProceso loRegistroProceso = new RegistroProceso())
                {
                    loRegistroProceso._Usuario = _oCfgPortalCli._CfgUser._Usuario;
                    loRegistroProceso._Enviado = true;
                    loRegistroProceso._Error = false;
                    loRegistroProceso._EstadoEnvio = EstadoEnvio.FicheroAutodespro;
                    loRegistroProceso._IdTask = toAlviliaExportTask._TaskId;
                    string lcTaskJson = string.Empty;
                    if (_lPruebas)
                    {
                        lcTaskJson = (JsonConvert.SerializeObject(toAlviliaExportTask) + Environment.NewLine);
                    }
                    loRegistroProceso._Log = lcTaskJson + "Exportación realizando envío. Fichero pasado a AUTODESPRO.";
                    loRegistroProceso._Save();
                }
            }
            return llResult;
        }

        /// <summary>
        /// Maps the reply of the result query onto the process record. For a "procesada" task with
        /// a result, the result's status code decides the new EstadoEnvio and the log text. Each
        /// branch saves the record under the task id. It returns false only when the task is
        /// neither processed with a result nor in process without one.
        /// </summary>
        private bool ValidarResultadoAutodespro(AlviliaExportTask toAlviliaExportTask)
        {
            bool llResult = true;
            if ((toAlviliaExportTask._TaskStatus.ToLower() == "procesada") && (toAlviliaExportTask._TaskResult != null))
            {
                string lcStatus = toAlviliaExportTask._TaskResult._Status;
                // String codes are compared exactly, so "3", any other value or a null status
                // falls through to the default incident branch.
                switch (lcStatus)
                {
                    // "0" keeps the task waiting for import, with no error flag.
                    case "0":
                        //Fichero pendiente de Importar en Sage Despachos:
                        using (RegistroProceso loRegistroProceso = new RegistroProceso())
                        {
                            loRegistroProceso._Usuario = _oCfgPortalCli._CfgUser._Usuario;
                            loRegistroProceso._Enviado = true;
                            loRegistroProceso._Error = false;
                            loRegistroProceso._EstadoEnvio = EstadoEnvio.FicheroAutodesproPendiente;
                            loRegistroProceso._IdTask = toAlviliaExportTask._TaskId;
                            string lcTaskJson = string.Empty;
                            if (_lPruebas)
                            {
                                lcTaskJson = (JsonConvert.SerializeObject(toAlviliaExportTask) + Environment.NewLine);
                            }
                            loRegistroProceso._Log = lcTaskJson + "Fichero pendiente de importación por el despacho.";
                            loRegistroProceso._Save();
                        }
                        break;
                    case "1":
                        //Fichero está siendo procesado en Sage Despachos:
                        using (RegistroProceso loRegistroProceso = new RegistroProceso())
                        {
                            loRegistroProceso._Usuario = _oCfgPortalCli._CfgUser._Usuario;
                            loRegistroProceso._Enviado = true;
                            loRegistroProceso._Error = false;
                            loRegistroProceso._EstadoEnvio = EstadoEnvio.FicheroAutodesproProcesando;
                            loRegistroProceso._IdTask = toAlviliaExportTask._TaskId;
                            string lcTaskJson = string.Empty;
                            if (_lPruebas)
                            {
                                lcTaskJson = (JsonConvert.SerializeObject(toAlviliaExportTask) + Environment.NewLine);
                            }
                            loRegistroProceso._Log = lcTaskJson + "Fichero pendiente de importación por el despacho.";
                            loRegistroProceso._Save();
                        }
                        break;
                    // "2" is the successful final state, FicheroProcesadoPorAutodesproOK, with no
                    // error flag.
                    case "2":
                        //Fichero a sido procesado en Sage Despachos:
                        using (RegistroProceso loRegistroProceso = new RegistroProceso())
                        {
                            loRegistroProceso._Usuario = _oCfgPortalCli._CfgUser._Usuario;
                            loRegistroProceso._Enviado = true;
                            loRegistroProceso._Error = false;
                            loRegistroProceso._EstadoEnvio = EstadoEnvio.FicheroProcesadoPorAutodesproOK;
                            loRegistroProceso._IdTask = toAlviliaExportTask._TaskId;
                            string lcTaskJson = string.Empty;
                            if (_lPruebas)
                            {
                                lcTaskJson = (JsonConvert.SerializeObject(toAlviliaExportTask) + Environment.NewLine);
                            }
                            loRegistroProceso._Log = lcTaskJson + "Fichero importado correctamente por el despacho. Proceso finalizado.";
                            loRegistroProceso._Save();
                        }
                        break;
                    // "4" is recorded as sent but in error, in state FicheroNoRecibidoAutodespro.
                    case "4":
                        //Autodespro no ha recibido el fichero:
                        using (RegistroProceso loRegistroProceso = new RegistroProceso())
                        {
                            loRegistroProceso._Usuario = _oCfgPortalCli._CfgUser._Usuario;
                            loRegistroProceso._Enviado = true;
                            loRegistroProceso._Error = true;
                            loRegistroProceso._EstadoEnvio = EstadoEnvio.FicheroNoRecibidoAutodespro;
                            loRegistroProceso._IdTask = toAlviliaExportTask._TaskId;
                            string lcTaskJson = string.Empty;
                            if (_lPruebas)
                            {
                                lcTaskJson = (JsonConvert.SerializeObject(toAlviliaExportTask) + Environment.NewLine);
                            }
                            loRegistroProceso._Log = lcTaskJson + "El despacho ha tenido problemas al descargar el fichero. Proceso finalizado.";
                            loRegistroProceso._Save();
                        }
                        break;
                    // "5" ends the process without error in state FicheroImportadoDespacho.
                    case "5":
                        //El cliente ha sido importado a Sage Despachos:
                        using (RegistroProceso loRegistroProceso = new RegistroProceso())
                        {
                            loRegistroProceso._Usuario = _oCfgPortalCli._CfgUser._Usuario;
                            loRegistroProceso._Enviado = true;
                            loRegistroProceso._Error = false;
                            loRegistroProceso._EstadoEnvio = EstadoEnvio.FicheroImportadoDespacho;
                            loRegistroProceso._IdTask = toAlviliaExportTask._TaskId;
                            string lcTaskJson = string.Empty;
                            if (_lPruebas)
                            {
                                lcTaskJson = (JsonConvert.SerializeObject(toAlviliaExportTask) + Environment.NewLine);
                            }
                            loRegistroProceso._Log = lcTaskJson + "Fichero importado por el despacho. Proceso finalizado.";
                            loRegistroProceso._Save();
                        }
                        break;
                    // "6" ends the process without error in state FicheroProcesado, with a log
                    // saying the file was already processed.
                    case "6":
                        using (RegistroProceso loRegistroProceso = new RegistroProceso())
                        {
                            loRegistroProceso._Usuario = _oCfgPortalCli._CfgUser._Usuario;
                            loRegistroProceso._Enviado = true;
                            loRegistroProceso._Error = false;
                            loRegistroProceso._EstadoEnvio = EstadoEnvio.FicheroProcesado;
                            loRegistroProceso._IdTask = toAlviliaExportTask._TaskId;
                            string lcTaskJson = string.Empty;
                            if (_lPruebas)
                            {
                                lcTaskJson = (JsonConvert.SerializeObject(toAlviliaExportTask) + Environment.NewLine);
                            }
                            loRegistroProceso._Log = lcTaskJson + "Fichero ya procesado. Proceso finalizado.";
                            loRegistroProceso._Save();
                        }
                        break;
                    // Any unlisted code is recorded as an error in state
                    // FicheroProcesadoAutodesproIncid.
                    default:
                        //Incidencia en el proceso de Sage Despachos. Problemas al integrar el fichero.
                        using (RegistroProceso loRegistroProceso = new RegistroProceso())
                        {
                            loRegistroProceso._Usuario = _oCfgPortalCli._CfgUser._Usuario;
                            loRegistroProceso._Enviado = true;
                            loRegistroProceso._Error = true;
                            loRegistroProceso._EstadoEnvio = EstadoEnvio.FicheroProcesadoAutodesproIncid;
                            loRegistroProceso._IdTask = toAlviliaExportTask._TaskId;
                            string lcTaskJson = string.Empty;
                            if (_lPruebas)
                            {
                                lcTaskJson = (JsonConvert.SerializeObject(toAlviliaExportTask) + Environment.NewLine);
                            }
                            loRegistroProceso._Log = lcTaskJson + "Fichero importado con errores por el despacho. Proceso finalizado.";
                            loRegistroProceso._Save();
                        }
                        break;
                }
            }
            else
            {
                // A task still "en proceso" with no result is saved as FicheroAutodesproPendiente,
                // the same state as code "0", so the next poll queries it again.
                if ((toAlviliaExportTask._TaskStatus.ToLower() == "en proceso") && (toAlviliaExportTask._TaskResult == null))
                {
                    //Fichero está siendo procesado en Sage Despachos:
                    using (RegistroProceso loRegistroProceso = new RegistroProceso())
                    {
                        loRegistroProceso._Usuario = _oCfgPortalCli._CfgUser._Usuario;
                        loRegistroProceso._Enviado = true;
                        loRegistroProceso._Error = false;
                        loRegistroProceso._EstadoEnvio = EstadoEnvio.FicheroAutodesproPendiente;
                        loRegistroProceso._IdTask = toAlviliaExportTask._TaskId;
                        string lcTaskJson = string.Empty;
                        if (_lPruebas)
                        {
                            lcTaskJson += (JsonConvert.SerializeObject(toAlviliaExportTask) + Environment.NewLine);
                        }
                        // The log here is always the plain text, whatever the test-mode flag is.
                        loRegistroProceso._Log = "Fichero pendiente de importación por el despacho.";
                        loRegistroProceso._Save();
                    }
                }
                else
                {
                    // Example: "procesada" with a null result lands here, returns false and writes
                    // no record.
                    llResult = false;
                }
            }
            return llResult;
        }
        /// <summary>
        /// Posts the shared body to the export-task path. On a response it parses the created task,
        /// with its id and upload address, into the ref parameter. On failure the error is logged
        /// through RequestValidarError.
        /// </summary>
        private bool ExportacionCrearProceso(string tcRequestBody, ref AlviliaCreateExportTask toAlviliaCreateExportTask)
        {
            bool llResult = false;
            //EndPointEntorno
            string lcEndPointEntorno = EndPointEntorno() + "/export-task";
            _cMensajeError = string.Empty;
            HttpRequestAlvilia loRequest = new HttpRequestAlvilia(this);
            HttpWebResponse loRespuesta = null;
            if (loRequest._Post(lcEndPointEntorno, tcRequestBody, ref loRespuesta, true, false, false) && loRespuesta != null)
            {
                llResult = DeserializarCreateExportTask(loRespuesta, ref toAlviliaCreateExportTask);
            }
            else
            {
                RequestValidarError("Crear proceso de exportación", loRequest, loRespuesta);
            }
            loRequest = null;
            return llResult;
        }

        /// <summary>
        /// Uploads the file to the address from the create step and retries after failures.
        /// Interactively the user chooses Retry or Cancel after each failure. In a scheduled run it
        /// logs the question and retries on its own. There are at most three attempts in both
        /// cases. Example: three failures in a row stop the loop with lnIntentos at 3 even if Retry
        /// was chosen.
        /// </summary>
        private bool ExportacionSubirFichero(AlviliaCreateExportTask toAlviliaCreateExportTask, string tcNombreFichero, string tcRequestBody,
            Dictionary<string, object> tdicFiltrosOpcionesProceso)
        {
            // Decides whether a dialog may be shown. Without the dictionary key this counts as an
            // interactive run.
            bool llEjecucionTareaProgramada = EsEjecucionTareaProgramada(tdicFiltrosOpcionesProceso);
            Dictionary<eBotonesMessagebox, string> Botones = new Dictionary<eBotonesMessagebox, string>
            {
                { eBotonesMessagebox.Retry, "Reintentar" },
                { eBotonesMessagebox.Cancel, "Cancelar" }
            };
            string lcPregunta = "Ha ocurrido un error en la subida del fichero al portal del cliente." + Environment.NewLine + Environment.NewLine +
                "Pulsa Reintentar para subir el fichero de nuevo o pulsa Cancelar si quieres finalizar el proceso de exportación e intentarlo más tarde.";
            bool llContinuar = false;
            int lnIntentos = 0;
            bool llResult = false;
            do
            {
                llContinuar = false;
                lnIntentos++;
                _cMensajeError = "";
                try
                {
                    // The file is read again on each attempt. A missing or locked file throws, is
                    // caught below, and counts as a failed attempt.
                    byte[] fileContent = System.IO.File.ReadAllBytes(tcNombreFichero);
                    // The PUT goes straight to the address returned by the create step through
                    // RestSharp. The request sets only a Content-Type header and sends the raw
                    // spreadsheet bytes as the body.
                    var client = new RestClient(toAlviliaCreateExportTask._URL);
                    client.Timeout = -1;
                    var request = new RestRequest(Method.PUT);
                    request.AddHeader("Content-Type", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
                    request.AddParameter("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", fileContent, ParameterType.RequestBody);
                    IRestResponse response = client?.Execute(request);

                    // Only status 200 counts as an upload. Any other status, including another 2xx
                    // code, starts the retry path.
                    llResult = response != null && response.StatusCode == HttpStatusCode.OK;
                    request = null;
                    response = null;
                }
                catch (Exception ex)
                {
                    llResult = false;
                    _cMensajeError = "Error al subir el fichero " + ex.Message;
                }
                if (!llResult)
                {
                    if (!llEjecucionTareaProgramada)
                    {
                        // eBotonesMessagebox.Retry is mapped to OK, so choosing Retry
                        // continues the loop.
                        llContinuar = FUNCTIONS._MessageBox(lcPregunta, "Exportación a Sage Despachos",
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button3, Botones) == DialogResult.OK;
                    }
                    else
                    {
                        // A scheduled run logs the question as information and retries at once,
                        // with no wait between attempts.
                        PORTALCLI._Log(TipoMensaje.Info, lcPregunta);
                        llContinuar = true;
                    }
                }
            } while (llContinuar && lnIntentos < 3);

            if (!llResult)
            {
                //Registro generación proceso de exportación:
                _cMensajeError = "Error al subir fichero de exportación al portal del cliente.";
                using (RegistroProceso loRegistroProceso = new RegistroProceso())
                {
                    loRegistroProceso._Usuario = _oCfgPortalCli._CfgUser._Usuario;
                    loRegistroProceso._Enviado = true;
                    loRegistroProceso._Error = false;
                    loRegistroProceso._EstadoEnvio = EstadoEnvio.ErrorSubirFichero;
                    loRegistroProceso._IdTask = "";
                    loRegistroProceso._Log = "No se ha podido realizar la exportación. " + _cMensajeError + Environment.NewLine +
                        "URL: " + toAlviliaCreateExportTask._URL;
                    // The record keeps the file name and an empty task id, in state
                    // ErrorSubirFichero.
                    loRegistroProceso._New(tcNombreFichero, tdicFiltrosOpcionesProceso, true);
                }
            }
            return llResult;
        }

        /// <summary>
        /// Sends the shared body with PUT to the path of the created task's id to start it. It
        /// succeeds only when the parsed reply reports the task as "en proceso". The response goes
        /// to DeserializarExportTask with no null check.
        /// </summary>
        private bool ExportacionIniciarProceso(AlviliaCreateExportTask toAlviliaCreateExportTask, string tcRequestBody)
        {
            bool llResult = false;
            //EndPointEntorno
            string lcEndPointEntorno = EndPointEntorno() + "/export-task/" + toAlviliaCreateExportTask._TaskId;
            HttpRequestAlvilia loRequest = new HttpRequestAlvilia(this);
            AlviliaExportTask loAlviliaExportTask = null;
            HttpWebResponse loRespuesta = null;
            if (loRequest._Put(lcEndPointEntorno, tcRequestBody, ref loRespuesta))
            {
                llResult = DeserializarExportTask(loRespuesta, ref loAlviliaExportTask, "INICIAR");
            }
            else
            {
                RequestValidarError("Iniciar proceso de exportación", loRequest, loRespuesta);
            }
            return llResult;
        }

        /// <summary>
        /// Gets the status path of one task. A "procesada" reply moves the record to
        /// FicheroAutodespro through ValidarResultadoAlvilia. A failed request is logged with the
        /// task id in the label.
        /// </summary>
        private bool ExportacionConsultarEstadoAlviliaProceso(string tcTaskId)
        {
            bool llResult = false;
            ///EndPointEntorno
            string lcEndPointEntorno = EndPointEntorno() + "/export-task/" + tcTaskId + "/status";
            HttpRequestAlvilia loRequest = new HttpRequestAlvilia(this);
            AlviliaExportTask loAlviliaExportTask = null;
            HttpWebResponse loRespuesta = null;
            if (loRequest._Get(lcEndPointEntorno, ref loRespuesta) && loRespuesta != null)
            {
                llResult = DeserializarExportTask(loRespuesta, ref loAlviliaExportTask, "ALVILIA");
            }
            else
            {
                RequestValidarError("Consultar estado de proceso exportación ALVILIA Task Id " + tcTaskId, loRequest, loRespuesta);
            }
            return llResult;
        }
        /// <summary>
        /// Gets the result path of one task and lets ValidarResultadoAutodespro save the record's
        /// new state. A failed request is logged without the task id.
        /// </summary>
        private bool ExportacionConsultarEstadoAutodesproProceso(string tcTaskId)
        {
            bool llResult = false;
            ///EndPointEntorno
            string lcEndPointEntorno = EndPointEntorno() + "/export-task/" + tcTaskId + "/result";
            HttpRequestAlvilia loRequest = new HttpRequestAlvilia(this);
            AlviliaExportTask loAlviliaExportTask = null;
            HttpWebResponse loRespuesta = null;
            if (loRequest._Get(lcEndPointEntorno, ref loRespuesta) && loRespuesta != null)
            {
                llResult = DeserializarExportTask(loRespuesta, ref loAlviliaExportTask, "AUTODESPRO");
            }
            else
            {
                RequestValidarError("Consultar estado de proceso exportación AUTODESPRO", loRequest, loRespuesta);
            }
            return llResult;
        }

        /// <summary>
        /// Builds the error message, logs it and always returns false. It starts from the request's
        /// own error text and replaces it for 401, 403, 404, 409 and 422. Status 402 and any
        /// unlisted code keep the request text, and a blank message falls back to a generic one.
        /// Example: a 404 while listing companies logs "No encontrado." and, on a new line, "
        /// (Obtener lista de empresas)".
        /// </summary>
        private bool RequestValidarError(string tcProceso, HttpRequestAlvilia toRequest, HttpWebResponse toRespuesta, bool tlRefreshToken = false)
        {
            if (toRequest != null)
            {
                _cMensajeError = toRequest._Error;
            }
            if (toRespuesta != null)
            {
                switch ((int)toRespuesta.StatusCode)
                {
                    case 402:
                        break;
                    case 422:
                        //Unprocessable Entity
                        _cMensajeError = "No se pudo procesar tu solicitud porque faltan datos o algunos datos son incorrectos.";
                        break;
                    case 401:
                        //Unauthorized
                        _cMensajeError = "No tienes permiso para acceder.";
                        break;
                    case 403:
                        //Forbidden
                        _cMensajeError = "No tienes permiso para acceder";
                        break;
                    case 404:
                        _cMensajeError = "No encontrado.";
                        break;
                    case 409:
                        //Conflict
                        _cMensajeError = "Conflicto.";
                        break;
                }
            }

            if (string.IsNullOrWhiteSpace(_cMensajeError))
            {
                _cMensajeError = "Se ha producido un error al realizar la petición.";
            }
            // A blank process label adds nothing. Otherwise the label goes in parentheses on its
            // own line.
            string lcMensajePortal = _cMensajeError + (string.IsNullOrWhiteSpace(tcProceso) ? "" : Environment.NewLine + " (" + tcProceso + ")");
            PORTALCLI._Log(TipoMensaje.Error, lcMensajePortal);
            return false;
        }

        /// <summary>
        /// Returns the company relation for the export only when it exists, no error message is
        /// pending and export permission is granted. A relation without permission fails with only
        /// a message. A missing relation or a pending message is recorded as TokenCaducado with the
        /// file name.
        /// </summary>
        private EmpConnectRelacion InformacionEmpresaExportacion(string tcNombreFichero, Dictionary<string, object> tdicFiltrosOpcionesProceso)
        {
            EmpConnectRelacion loEmpresa = this._oCfgPortalCli._EmpConnect._GetRelacion();
            // _UploadFichero blanks the message just before calling this, so on that path only
            // text set after that point blocks the export.
            if (loEmpresa == null || !string.IsNullOrWhiteSpace(_MensajeError) || !loEmpresa._PermisosExportacion)
            {
                if (loEmpresa != null && !loEmpresa._PermisosExportacion)
                {
                    _cMensajeError = "No tiene permisos para exportar.";
                }
                else
                {
                    _cMensajeError = "No se ha podido realizar la exportación. Es necesario recordar las credenciales de usuario.";
                    //Registro generación proceso de exportación:
                    using (RegistroProceso loRegistroProceso = new RegistroProceso())
                    {
                        loRegistroProceso._Usuario = _oCfgPortalCli._CfgUser._Usuario;
                        loRegistroProceso._Enviado = false;
                        loRegistroProceso._Error = false;
                        loRegistroProceso._EstadoEnvio = EstadoEnvio.TokenCaducado;
                        loRegistroProceso._IdTask = "";
                        loRegistroProceso._Log = _cMensajeError;
                        loRegistroProceso._New(tcNombreFichero, tdicFiltrosOpcionesProceso, true);
                    }
                }
                return null;
            }
            return loEmpresa;
        }
        /// <summary>
        /// Reads the scheduled-run flag from the options. A null dictionary or a missing key gives
        /// false. A present value goes through Convert.ToBoolean, so null gives false and text
        /// other than true/false throws.
        /// </summary>
        private bool EsEjecucionTareaProgramada(Dictionary<string, object> tdicFiltrosOpcionesProceso)
        {
            bool llEjecucionTareaProgramada = false;
            if (tdicFiltrosOpcionesProceso != null && tdicFiltrosOpcionesProceso.ContainsKey("EjecucionTareaProgramada"))
            {
                llEjecucionTareaProgramada = Convert.ToBoolean(tdicFiltrosOpcionesProceso["EjecucionTareaProgramada"]);
            }
            return llEjecucionTareaProgramada;
        }

        /// <summary>
        /// Reads the environment from the database variable "wc_entornokabiku". Production is the
        /// default, and Staying is chosen only when the upper-cased value equals "STAYING".
        /// Example: "staying" gives Staying, and an empty or null value (Convert.ToString gives "")
        /// keeps Production.
        /// </summary>
        protected internal eEntornos _Entorno()
        {
            eEntornos lnEntorno = eEntornos.Production;
            object db_loVariableDb = string.Empty;
            EW_GLOBAL._GetDbVariable("wc_entornokabiku", ref db_loVariableDb, "");
            if (Convert.ToString(db_loVariableDb).ToUpper() == "STAYING")
            {
                lnEntorno = eEntornos.Staying;
            }
            return lnEntorno;
        }
        #endregion Métodos Privados:
    }
}
