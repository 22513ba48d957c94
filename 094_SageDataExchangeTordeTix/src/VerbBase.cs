using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using System.IO;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.Engine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Data;
using System.Reflection;

namespace Sage.Data.Exchange.TordeTix
{
    /// <summary>
    /// Base abstracta sobre la que definir cada verbo gestionado por el VerbHandler del Conector de Sage 50c.
    /// Incluye las funciones Helper necesarias para el desarrollo del conector de Sage 50c y las llamadas al código de bizrule de Sage 50c.
    /// El código de la clase derivada se encuentra en el bizrule de Sage 50c. 
    /// </summary>
    /// <seealso cref="IVerbHandlerImplementation" />
    /// <seealso cref="DbVerbImplementation" />
    /// <seealso cref="ParentVerbImplementation" />
    /// <seealso cref="Verbs" />
    /// <seealso cref="TordeTixVerbHandler" />
    public abstract partial class VerbBase : DbVerbImplementation
    {
        #region Variables publicas
        public const string ThrowWithMessage = "ThrowWithMessage";

        public const string ThrowException = "ThrowException";
        #endregion

        #region Variables Privadas
        private VerbDataContext _localVerbDataContext;
        private string _localVerbPayload;
        private string _cachedCompanyGUID;
        /// <summary>
        /// Static, so one value is shared by every verb instance in the process.
        /// </summary>
        private static Tuple<string, string, string> _databaseConnectionParameters;
        protected const string fileNameLibreriaClientes = "librerias\\brinoria.cliente.dll";
        protected const string fileNameLibreriaProveedor = "librerias\\brinoria.docscompra.dll";
        protected const string fileNameLibreriaContabilidad = "librerias\\brinoria.contabilidad.dll";
        protected const string fileNameLibreriaEwBase = "librerias\\brinoria.ewbase.dll";
        protected const string fileNameLibreriaDB = "librerias\\brinoria.db.dll";
        protected const string classNameLibreriaDB = "brinoria.db.DB";
        private Assembly assemblyDB = null;
        #endregion

        #region Delegados y Métodos abstractos
        /// <summary>
        /// Método de la clase derivada para realizar la llamada a las bizrules de Callevan para el verbo en cues
        /// Este método se sobrescribirá en cada una de las clases derivadas.
        /// </summary>
        protected abstract void ApplyVerbWithS50cESBizRule(string S50AppPath, JObject jsonObject);
        #endregion

        #region Métodos públicos         
        /// <summary>
        /// Rutina de inicio para desempaquetar el JSON en un JObject y almacenar en variables de clase el dataset del contexto del verbo y el propio objeto json suministrado por el Overdrive del Equipo Callevan.
        /// Al final de la misma se lanza a ejecutar el verbo en concreto
        /// </summary>
        /// <param name="connection">conexión a base de datos</param>
        /// <param name="context">contexto de la ejecución</param>
        /// <param name="jsonObject">Objeto json con los parámetros del verbo</param>
        ///  <exception cref="DbException">En caso de error de conexión/ejecución/cierre con la base de datos</exception>
        protected override void OnApplyVerb(IDbConnection connection, VerbDataContext context, String jsonObject)
        {
            TordeTixDebugWritter.WriteDebugLine("Procesando Verbo. Datos entrada: " + jsonObject);
            // Stored on the instance so the helpers below (UpdateVerbState, GetUsuarioVerbo, the
            // Capture image methods) can reach the context without it being passed through the
            // bizrule.
            _localVerbDataContext = context;
            _localVerbPayload = jsonObject;
            
            // Parsing and schema validation run before the dataset check, so a malformed or
            // invalid payload fails here first. This call reads the verb type from
            // _localVerbDataContext, so the context has to be stored on the line above before it
            // runs.
            JObject data = DeserializeAndPrepareVerbWithBizRule(jsonObject);
    
            TordeTixDataset contextDataset = null;
            if (context != null && context.Dataset != null)
            {
                contextDataset = context.Dataset as TordeTixDataset;
            }
            else
            {
                // Without a dataset there is no S50AppPath, so the verb cannot reach Sage 50c and
                // stops here.
                TordeTixDebugWritter.WriteDebugLine("DeserializeAndPrepareVerbWithBizRule: No existe el Dataset en el contexto del verbo");
                throw new VerbExecutionException(new NotificationMessage("No existe el Dataset en el contexto del verbo.", ""), false, null);
            }

            TordeTixDebugWritter.WriteDebugLine("JObject procesado: " + data.ToString());

            // Task.Run() NO mantiene la CultureInfo en curso. Tenemos que hacerlo de forma manual.
            var PrevCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            var PrevUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // es-ES is set on the calling thread before the task starts, so the bizrule code runs
            // with Spanish number and date formats. Decimal.Parse in the lookup helpers follows
            // the current thread culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es-ES");

            // Al haber creado un hilo con la bizrule hemos de dejar que se cargue bien antes de meter el siguiente hilo con los code de cada verbo.
            System.Threading.Tasks.Task.Run(() =>
            {
                // contextDataset cannot be null here, because the else branch above throws when
                // the context or its dataset is missing. The cast result is used as it is.
                ConnectAndApplyVerbWithS50cESBizRule(contextDataset.S50AppPath, data);
            }).Wait();

            // Restauramos las variables que posiblemente el hilo de DalClass ha podido modificar, ya que ese proceso cambia la cultura.
            System.Threading.Thread.CurrentThread.CurrentCulture = PrevCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = PrevUICulture;
        }

        /// <summary>
        /// Rutina para establecer el contexto del verbo.
        /// </summary>
        /// <param name="context">Contexto del verbo</param>
        protected void SetVerbDataContext(VerbDataContext context)
        {
            _localVerbDataContext = context;
        }

        /// <summary>
        /// Rutina para actualizar el último Id que ha dado de alta nuestra bizrule en el proceso del verbo en Overdrive.
        /// </summary>
        /// <param name="lastId">Último id dado de alta por la bizrule.</param>
        protected void UpdateLastCreatedRecordId(string lastId)
        {
            if (_localVerbDataContext != null)
            {
                _localVerbDataContext.LastCreatedId = lastId;
            }
        }

        /// <summary>
        /// Rutina para actualizar el estado del verbo actual del Overdrive. Grabado del PendingVerbResult.
        /// </summary>
        /// <param name="estado"></param>
        /// <param name="errorMessage"></param>
        protected PendingVerbResult UpdateVerbState(VerbState estado, String errorMessage = null)
        {
            // A null return means success to callers that check it. Bizrule code can call this
            // freely even when it runs outside the Overdrive verb flow.
            if (_localVerbDataContext == null)
            {
                // Devolvemos NULL simulando éxito si no se le pasa el contexto del verbo, porque estas rutinas solo se usan en el flujo de flujo del verbo vía Execute, si este retorna sabemos que todo ha ido bien y no queremos obligar a programarlo en la bizrule si hubiera sido llamada UpdateVerbState en su logica para informar de errores puntuales.
                // Este estado de respuesta del verbo se usa en caso de tener sobrecargada laa función SubmitVerb() del verbo y se quiere ser detallitas con las respuestas.
                return null;
            }

            IObjectStore objectStore = _localVerbDataContext.ServiceProvider.GetService<IObjectStore>();

            PendingVerbResult resultadoRespuesta = new PendingVerbResult()
            {
                State = estado
            };

            // An empty or null message adds no notification, leaving Messages empty for a plain
            // state change.
            if (!(String.IsNullOrEmpty(errorMessage)))
            {
                resultadoRespuesta.Messages.Add(new NotificationMessage(errorMessage, ""));
            }

            // The result only takes effect once it is stored in the object store against the
            // current context. Building the object alone records nothing.
            resultadoRespuesta.Set(objectStore, _localVerbDataContext);

            return resultadoRespuesta;
        }

        /// <summary>
        /// Rutina para validar el verbo en curso contra el schema 
        /// </summary>
        /// <returns>Los datos del verbo validados y tratados con StringifyObjectProperties</returns>
        protected JObject DeserializeAndPrepareVerbWithBizRule(String jsonObject)
        {
            TordeTixDebugWritter.WriteDebugLine("Entrando en DeserializeAndPrepareVerbWithBizRule. Json: " + jsonObject);
            var data = GetVerbData(jsonObject, this.ObjectPropertiesToUnflatten, this.ObjectPropertiesToSerialize);
            TordeTixDebugWritter.WriteDebugLine("Obtenido GetVerbData. Data obtenido: " + (data == null ? "null" : data.ToString()));

            // The schema comes from the verb type of the stored context. This method therefore
            // depends on _localVerbDataContext having been set beforehand.
            var schema = this._localVerbDataContext.VerbType.GetSchema();
            TordeTixDebugWritter.WriteDebugLine("Obtenido Schema para Validar. Resultado " + (schema == null ? "null" : schema.ToString()));
            try
            {
                ValidateVerb(schema, data);
            }
            catch (Exception excVal)
            {
                TordeTixDebugWritter.WriteDebugLine("Excepción al validar el JSON recibido. Mensaje: " + excVal.Message);
                // A bare throw keeps the original stack trace. The message is logged here because
                // the caller only sees the exception.
                throw;
            }
            TordeTixDebugWritter.WriteDebugLine("Data validado.");

            return data;
        }

        /// <summary>
        /// Rutina para establecer la conexión y el dataset del verbo para realizar el proceso con las bizrrules de CalleVan.
        /// </summary>
        /// <param name="jsonObject">Datos del verbo en el schema del plugin.</param>
        protected void ConnectAndApplyVerbWithS50cESBizRule(string S50AppPath, JObject jsonObject)
        {
            // The derived verb runs only after a successful connection. A failed connection
            // becomes a VerbExecutionException instead of a call into the bizrule.
            if (ConnectToPrivolia())
            {
                ApplyVerbWithS50cESBizRule(S50AppPath, jsonObject);
            }
            else
            {
                TordeTixDebugWritter.WriteDebugLine("ConnectAndApplyVerbWithS50cESBizRule: Fallo de conexion con Sage50.");
                throw new VerbExecutionException(new NotificationMessage("Fallo de conexion con Sage50.", ""), false, null);
            }    
        }
        #endregion        

        #region Métodos privados
        /// <summary>
        /// Rutina para gestionar las excepciones de todos los verbos del Conector de Sage 50 c.
        /// Actualmente solo se gestionan en este punto ya que no nos interesa delvolver nada a Overdrive, los errores simplemente serán escritos en el archivo de log de del conector. 
        /// </summary>
        /// <param name="caller">Nombre del método/verbo que provoca la excepción.</param>
        /// <param name="ex">Notificación de la excepción</param>
        protected void LogarExcepcion(string caller, Exception ex)
        {
            string errorMensaje = "Excepcion durante el proceso del verbo en " + caller + ": ";
            errorMensaje += Environment.NewLine + "          - Exception message: " + ex.Message + Environment.NewLine + "          - Pila: " + ex.StackTrace;
            if (ex.InnerException != null)
            {
                errorMensaje += Environment.NewLine + "          - Inner exception message: " + ex.InnerException.Message + Environment.NewLine + "          - Pila Inner Exception: " + ex.InnerException.StackTrace;
            }
            // Only the first notification message is logged. Any others in the list do not appear
            // in the log line.
            if (ex is VerbExecutionException && (ex as VerbExecutionException).NotificationMessages != null && (ex as VerbExecutionException).NotificationMessages.Count > 0)
            {
                errorMensaje += Environment.NewLine + "          - Verb exception message: " + (ex as VerbExecutionException).NotificationMessages[0].Message;
            }
            TordeTixDebugWritter.WriteDebugLine(errorMensaje);
            // The same text goes to both the debug log and the performance tracker's exception
            // log.
            TordeTixPerformanceTracker.WriteExceptionDebugLine(errorMensaje);
        }

        /// <summary>
        /// Rutina para desempaquetar el JSON en un JObject.
        /// </summary>
        /// <param name="jsonObject"></param>
        protected static JObject GetVerbDataTesting(string jsonObject)
        {
            // Uses empty lists, so no property is unflattened or turned into JSON text. The result
            // is the parsed payload re-parsed through UnflattenJson.
            var data = JsonConvert.DeserializeObject<JObject>(jsonObject);

            return StringifyObjectProperties(data, new List<string>(), new List<string>());
        }

        /// <summary>
        /// Rutina para desempaquetar el JSON en un JObject y tratar las propiedades de tipo objeto para pasarlas a string de tipo JSON.
        /// Esto se hace por cuestiones de seguridad para poder gestionar los datos con este formato en el bizrule 
        /// </summary>
        /// <param name="JSON"></param>
        /// <param name="ObjectPropertiesToUnflatten"></param>
        /// <param name="ObjectPropertiesToSerialize"></param>
        /// <returns></returns>
        protected static JObject GetVerbData(string jsonObject, IEnumerable<String> ObjectPropertiesToUnflatten, IEnumerable<String> ObjectPropertiesToSerialize)
        {
            var data = JsonConvert.DeserializeObject<JObject>(jsonObject);

            return StringifyObjectProperties(data, ObjectPropertiesToUnflatten, ObjectPropertiesToSerialize);
        }

        /// <summary>
        /// Rutina para tratar las propiedades de tipo objeto del JObject de los datos JSON de cada transacción convirtiéndolas en propiedades de tipo texto.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="ObjectPropertiesToUnflatten"></param>
        /// <param name="ObjectPropertiesToSerialize"></param>
        /// <returns></returns>
        protected static JObject StringifyObjectProperties(JObject data, IEnumerable<string> ObjectPropertiesToUnflatten, IEnumerable<string> ObjectPropertiesToSerialize)
        {
            // Procesar levendo el formato plano de los campos del nodo conector.
            data = JObject.Parse(Sage.Data.Exchange.Engine.JsonCommon.UnflattenJson(data.ToString(), ObjectPropertiesToUnflatten));

            // Procesar las propiedades que son objetos para pasarlos a string en formato JSON.
            // Propiedades de tipo objeto que se quieren mantener para su uso en la bizrule como texto/string en formato JSON
            foreach (var item in ObjectPropertiesToSerialize)
            {
                // A listed property that is missing is skipped. One that is present is replaced by
                // its JSON text, so the bizrule receives a string instead of an object.
                var objectProp = data[item];
                if (objectProp != null)
                {
                    var json = objectProp.ToString();
                    data[item] = json;
                }
            }

            return data;
        }

        /// <summary>
        /// Rutina para escapar las comillas simples de un valor que se incluye como literal en una consulta SQL.
        /// </summary>
        /// <param name="valor">Valor a incluir en la consulta.</param>
        /// <returns>Valor con las comillas simples duplicadas.</returns>
        private static string EscaparValorSql(string valor)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal; for
            // example O'Brien becomes O''Brien. Null is returned as null.
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Rutina para obetener la ruta del artefacto (imagen) de la transacción de Capture en curso.
        /// </summary>
        /// <returns>URL de la imagen en la siguiente transacción de Capture</returns>
        protected string GetRutaImagenCapture(JObject data, string S50AppPath)
        {
            // Representación del modelo de objeto del documento KNOWN.SCHEMA.CAPTURE ANS KNOWN.SCHEMA.CAPTURE.DATA
            string codigo = "";
            string urlImagen = "";
            ArtefactResourceSpecification singleSpecification;
            string response = "";

            try
            {
                // customer, supplier and bank links arrive as GUIDs and are translated into the
                // Sage 50c code. Any other link type uses linkId unchanged. bank is looked up in
                // the TPV payment methods table.
                switch (data["linkType"].Value<string>())
                {
                    case "customer":
                        codigo = GetCodigoClienteS50(S50AppPath, data["linkId"].Value<string>());
                        break;
                    case "supplier":
                        codigo = GetCodigoProveedorS50(S50AppPath, data["linkId"].Value<string>());
                        break;
                    case "bank":
                        codigo = GetCodigoFCobroS50(S50AppPath, data["linkId"].Value<string>());
                        break;
                    default:
                        codigo = data["linkId"].Value<string>();
                        break;
                }

                // The format is always "jpg", whatever the source image was.
                singleSpecification = new ArtefactResourceSpecification(data["linkType"].Value<string>(), codigo, data["type"].Value<string>(), data["created"].Value<DateTime>(), data["reference"].Value<string>(), "jpg");   // { 'linkType', 'linkId', 'type', 'created', 'reference', 'format' } // Find a unique ref.
                if (_localVerbDataContext != null)
                {
                    // .Result blocks until the URL is built. Failures arrive wrapped, which is why
                    // the catch below prefers the inner exception's message.
                    urlImagen = _localVerbDataContext.ServiceProvider.GetService<IFileResourceService>().BuildArtefactUrlAsync(_localVerbDataContext.Dataset, singleSpecification).Result;
                }
                else
                {
                    // Without a verb context no file service is available, so an empty string is
                    // returned.
                    return response;
                }
            }
            catch (Exception e)
            {
                // Errors are only logged. The method then returns whatever urlImagen holds, which
                // is an empty string if the failure happened before the URL was assigned.
                TordeTixDebugWritter.WriteDebugLine("Error generando la URL de una imagen de la siguiente transacción de Capture: " + data.ToString() + Environment.NewLine + "        - Excepcion: " + (e.InnerException == null ? e.Message : e.InnerException.Message));
            }

            return urlImagen;
        }

        /// <summary>
        /// Función que determina si es posible acceder a las imágenes de la siguiente transacción de captura recibida en base a si la configuración de Sage 50c lo permite 
        /// y si es posible descargar la imagen del servidor Overdrive. Si es posible se descarga en %GrupoEmpresarial%\\comunes\\capture.
        /// </summary>
        /// <param name="data"> Subconjunto de datos del la respuesta del Pull del Verbo ConfirmTransactions que representa a un solo documento de Capture.</param>
        /// <param name="contadorTransaccion">Número asignado por el conector support-filers a la transacción de Capture en curso.</param>
        /// <returns>Nombre del archivo de la imagen para agregar a la ruta del capture</returns>
        protected string DescargaImagenCaptureSiProcede(string S50AppPath, JObject data, int contadorTransaccion)
        {
            // Obtener el nivel de acceso a la gestión de la imagen del grupo empresarial de la contabilidad en curso
            string GUIDComunesSage = GetCurrentComunesS50();
            // The group code is taken from the last four characters of the common-data identifier.
            // DES_FOTO tells whether image names may be managed for that group.
            string query = "SELECT [DES_FOTO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "ZALLAVIASYS", "gruposemp") + " WHERE [CODIGO] = '" + GUIDComunesSage.Substring(GUIDComunesSage.Length - 4, 4) + "'";
            // Only the exact text "False" stops the download. An empty result, meaning no matching
            // row, lets the process continue.
            if (GetDBQueryValue(S50AppPath, query, true) == "False")
            {
                // No hay acceso a la urls de la imagen por configuración de Sage 50 c (Menu Otros Datos de Empresa>Gestionar Ficheros>Permitir la gestión del campo nombres de las imágenes)
                return "";
            }

            string codigo;
            switch (data["linkType"].Value<string>())
            {
                case "customer":
                    codigo = GetCodigoClienteS50(S50AppPath, data["linkId"].Value<string>());
                    break;
                case "supplier":
                    codigo = GetCodigoProveedorS50(S50AppPath, data["linkId"].Value<string>());
                    break;
                case "bank":
                    codigo = GetCodigoFCobroS50(S50AppPath, data["linkId"].Value<string>());
                    break;
                default:
                    codigo = data["linkId"].Value<string>();
                    break;
            }

            // Representación del modelo de objeto del documento KNOWN.SCHEMA.CAPTURE ANS KNOWN.SCHEMA.CAPTURE.DATA
            string response = "";
            string filePath = "";
            try
            {
                ArtefactResourceSpecification singleSpecification = new ArtefactResourceSpecification(data["linkType"].Value<string>(), codigo, data["type"].Value<string>(), data["created"].Value<DateTime>(), data["reference"].Value<string>(), "jpg");

                // The transaction counter prefixes the generated name; counter 12 gives "12_"
                // followed by the name, so images from different transactions do not share a file.
                // The folder is comunes\capture under the server path.
                filePath = Path.Combine(GetS50cServerPath(S50AppPath), "comunes", "capture", contadorTransaccion.ToString() + "_" + singleSpecification.GenerateFileName());

                // Descargar el archivo adjunto del Pull del verbo si la cuenta existe en el lado Sage 50 c y no existe la imagen.
                if (_localVerbDataContext == null)
                {
                    return response;
                }

                IFileResourceServiceWithDownload fileResourceWithDownload = _localVerbDataContext.ServiceProvider.GetService<IFileResourceServiceWithDownload>();

                // The capture folder may not exist yet, and the download needs it in place before
                // writing the file.
                if (Directory.Exists(Path.GetDirectoryName(filePath)) == false)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                }

                // Descargamos de forma síncrona  la foto del grupo empresarial que procese en caso de que exista en el grupo Sage 50c actual.
                fileResourceWithDownload.DownloadArtefactAsync(_localVerbDataContext.Dataset, singleSpecification, filePath).Wait();
            }
            catch (Exception ex)
            {
                // A failed download returns an empty string instead of a file name, so the caller
                // does not link a file that may be missing.
                TordeTixDebugWritter.WriteDebugLine("Error descargando la URL de una imagen de la siguiente transacción de Capture: " + data.ToString() + Environment.NewLine + "        - Excepcion: " + (ex.InnerException == null ? ex.Message : ex.InnerException.Message));
                return response;
            }

            // filePath is set before the download, so on a successful path only the file name is
            // returned, without its folder.
            if (String.IsNullOrEmpty(filePath) == false)
            {
                return Path.GetFileName(filePath);
            }

            return response;
        }

        /// <summary>
        /// Rutina para retornar el contenido del suceso de OVERDRIVE (verbo en Curso).
        /// </summary>
        /// <returns>String con el contenido del último verbo gestionado.</returns>
        protected string GetVerbPayload(JObject dataBackup)
        {
            // Falls back to the supplied JObject when no raw payload has been stored, for example
            // when OnApplyVerb was not the entry point.
            if (String.IsNullOrEmpty(_localVerbPayload))
            {
                return dataBackup.ToString();
            }
            else
            {
                return _localVerbPayload;
            }
        }

        /// <summary>
        /// Rutina para retornar el código del usuario el sistema de OVERDRIVE (Usuario del proceso del verbo en Curso).
        /// Esta identificación se utilizará en determinados documentos del Conector de Sage 50 c
        /// </summary>
        /// <returns>String con el usuario en curso.</returns>
        protected String GetUsuarioVerbo()
        {
            // Outside the verb flow there is no user id, so the fixed text "OVERDRIVE USER" is
            // used instead.
            if (_localVerbDataContext == null)
            {
                // En el caso de no encontrar el ID de usuario, nuestro paliativo es poner OVERDRIVE USER
                return "OVERDRIVE USER";
            }
            else
            {
                return _localVerbDataContext.UserId;
            }
        }

        /// <summary>
        /// Función para obtener la ruta del servidor Sage 50c incluyendo el grupo empresarial actual.
        /// Busca el archivo CONFIG.INI en el Path de Sage 50c. En caso de no encontrar el archivo CONFIG.INI y si encuentra CFGCLISRV.XML, 
        ///  devuelve el path de Sage 50c.
        /// </summary>
        protected string GetS50cServerPath(string s50Path)
        {
            // Comprobamos la existencia del archivo del archivo CONFIG.INI del lado de Callevan
            string pathFileConfigIni = Path.Combine(s50Path, @"CONFIG.INI");
            // CONFIG.INI takes priority. CFGCLISRV.XML is only checked when CONFIG.INI is absent,
            // and in that case the application path itself is the server path.
            if (File.Exists(pathFileConfigIni))
            {
                // Leer el CONFIG.INI para buscar el Subfolder [SERVIDOR], que va seguido de la ruta del Servidor 

                String[] fileSageLines = File.ReadAllLines(pathFileConfigIni);
                for (int j = 0; j < fileSageLines.Length; j++)
                {
                    // The match is exact and case-sensitive. The line right after [SERVIDOR] is
                    // returned as the server path.
                    if (fileSageLines[j] == "[SERVIDOR]")
                    {
                        return fileSageLines[j + 1];
                    }
                }
            }
            else
            {
                // distribuida.....
                if (File.Exists(Path.Combine(s50Path, @"CFGCLISRV.XML")))
                {
                    // Path client
                    return s50Path;
                }
            }

            // An empty string means no server path was found, either because neither file exists
            // or because CONFIG.INI has no [SERVIDOR] line.
            return "";
        }

        /// <summary>
        /// Función para obtener el código del cliente en Sage 50c. 
        /// </summary>
        /// <param name="GUID_Cliente"></param>
        /// <returns></returns>
        protected string GetCodigoClienteS50(string S50AppPath, string GUID_Cliente)
        {
            // The GUID lookups below share one pattern: the value is escaped into a quoted literal
            // and a single column from the matched row is returned as text.
            string query = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "clientes") + " WHERE [GUID_ID] = '" + EscaparValorSql(GUID_Cliente) + "'";
            return GetDBQueryValue(S50AppPath, query, true);
        }

        protected string GetCodigoProveedorS50(string S50AppPath, string GUID_Proveedor)
        {
            string query = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "proveed") + " WHERE [GUID_ID] = '" + EscaparValorSql(GUID_Proveedor) + "'";
            return GetDBQueryValue(S50AppPath, query, true);
        }

        protected string GetCodigoCuentaS50(string S50AppPath, string GUID_Cuenta)
        {
            string query = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "cuentas") + " WHERE [GUID_ID] = '" + EscaparValorSql(GUID_Cuenta) + "'";
            return GetDBQueryValue(S50AppPath, query, true);
        }

        protected string GetCodigoArticuloS50(string S50AppPath, string GUID_Articulo)
        {
            string query = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "articulo") + " WHERE [GUID_ID] = '" + EscaparValorSql(GUID_Articulo) + "'";
            return GetDBQueryValue(S50AppPath, query, true);
        }

        protected string GetIvaArticuloS50(string S50AppPath, string GUID_Articulo)
        {
            string query = "SELECT [TIPO_IVA] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "articulo") + " WHERE [GUID_ID] = '" + EscaparValorSql(GUID_Articulo) + "'";
            return GetDBQueryValue(S50AppPath, query, true);
        }

        protected Decimal GetCajasArticuloS50(string S50AppPath, string GUID_Articulo)
        {
            string query = "SELECT [UNICAJA] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "articulo") + " WHERE [GUID_ID] = '" + EscaparValorSql(GUID_Articulo) + "'";
            string result = GetDBQueryValue(S50AppPath, query, true);

            // An article without a row or without UNICAJA counts as zero units per box.
            if (String.IsNullOrWhiteSpace(result))
            {
                return Decimal.Zero;
            }

            return Decimal.Parse(result);
        }

        protected string[] GetClavePedidoS50(string S50AppPath, string guidPedido)
        {
            // The three key parts are joined with '|' in SQL, so a single scalar query returns the
            // whole order key.
            string query = "SELECT [EMPRESA] + '|' + [NUMERO] + '|' + [LETRA] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "c_pedive") + " WHERE [GUID_ID] = '" + EscaparValorSql(guidPedido) + "'";
            string result = GetDBQueryValue(S50AppPath, query, true);

            // On a match the array holds EMPRESA, NUMERO and LETRA in that order; for example
            // "A|B|C" gives three entries.
            return result.Split(new char[] { '|' });
        }

        protected bool ArticuloTrabajaConTallasColores(string S50AppPath, string cod_articulo)
        {
            string query = "SELECT [LCOLOR] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "articulo") + " WHERE [CODIGO] = '" + EscaparValorSql(cod_articulo) + "'";
            string result = GetDBQueryValue(S50AppPath, query, true);

            // No row and the text "False" both mean the article does not work with sizes and
            // colours. Any other value means it does.
            if (String.IsNullOrWhiteSpace(result) || result == "False")
            {
                return false;
            }

            return true;
        }

        protected string GetCodigoFCobroS50(string S50AppPath, string GUID_FCobro)
        {
            string query = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "TPV", "f_cobros") + " WHERE [GUID_ID] = '" + EscaparValorSql(GUID_FCobro) + "'";
            return GetDBQueryValue(S50AppPath, query, true);
        }      

        protected string GetTipoIvaS50(string S50AppPath, string GUID_IVA)
        {
            string query = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "tipo_iva") + " WHERE [GUID_ID] = '" + EscaparValorSql(GUID_IVA) + "'";
            return GetDBQueryValue(S50AppPath, query, true);
        }

        protected string GetTipoIvaCero(string S50AppPath)
        {
            // Picks a code for a deductible, non-exempt 0% tax type. If several rows match, the
            // one returned is the one GetDBQueryValue picks.
            string query = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "tipo_iva") + " WHERE [DEDUCE] = 1 AND [EXENTO] = 0 AND [IVA] = 0";
            return GetDBQueryValue(S50AppPath, query, true);
        }

        protected string GetTipoIvaComunitarioOGeneral(string S50AppPath, Decimal tax, bool incluyeRE)
        {
            // The decimal is written with a dot for SQL whatever the culture; 21,5 becomes 21.5.
            // With incluyeRE the rate is compared against IVA plus RECARG, so 21 plus 5.2 matches
            // a tax of 26.2.
            string query = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "tipo_iva") + " WHERE [DEDUCE] = 1 AND [EXENTO] = 0 AND [IVA_CEE] <> '' AND " + (incluyeRE ? "[IVA] + [RECARG]" : "[IVA]") + " = " + tax.ToString().Replace(',', '.');
            string result = GetDBQueryValue(S50AppPath, query, true);
            // The first query prefers types with an intra-community code (IVA_CEE not empty). This
            // second query drops that condition and accepts any matching deductible, non-exempt
            // type.
            if (String.IsNullOrWhiteSpace(result))
            {
                query = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "tipo_iva") + " WHERE [DEDUCE] = 1 AND [EXENTO] = 0 AND " + (incluyeRE ? "[IVA] + [RECARG]" : "[IVA]") + " = " + tax.ToString().Replace(',', '.');
                result = GetDBQueryValue(S50AppPath, query, true);
            }

            return result;
        }

        protected Decimal GetPorcentajeIvaS50(string S50AppPath, string codigo_iva, bool incluirRecargo)
        {
            string query = "SELECT " + (incluirRecargo ? "[IVA] + [RECARG] " : "[IVA]") + " FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "tipo_iva") + " WHERE [CODIGO] = '" + EscaparValorSql(codigo_iva) + "'";
            string result = GetDBQueryValue(S50AppPath, query, true);

            if (String.IsNullOrWhiteSpace(result))
            {
                // -1 marks an unknown tax code so callers can tell it apart from a real 0% rate.
                return Decimal.MinusOne;
            } 

            return Decimal.Parse(result);
        }

        protected Decimal GetPorcentajeRecargoS50(string S50AppPath, string codigo_iva)
        {
            string query = "SELECT [RECARG] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "tipo_iva") + " WHERE [CODIGO] = '" + EscaparValorSql(codigo_iva) + "'";
            string result = GetDBQueryValue(S50AppPath, query, true);

            if (String.IsNullOrWhiteSpace(result))
            {
                // -1 again marks an unknown code, as distinct from a type with no surcharge.
                return Decimal.MinusOne;
            }

            return Decimal.Parse(result);
        }

        protected string GetLineaDireccionClienteS50(string S50AppPath, string GUID_DIR_CLI)
        {
            string query = "SELECT [LINEA] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "env_cli") + " WHERE [GUID_ID] = '" + EscaparValorSql(GUID_DIR_CLI) + "'";
            return GetDBQueryValue(S50AppPath, query, false);
        }

        protected string GetTipoIVAClienteS50(string S50AppPath, string GUID_CLI)
        {
            string query = "SELECT CLI.[TIPO_IVA] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "clientes") + " CLI " +
                "WHERE CLI.[GUID_ID] = '" + EscaparValorSql(GUID_CLI) + "'";
            return GetDBQueryValue(S50AppPath, query, true);
        }

        protected Decimal GetPorcentajeIVAClienteS50(string S50AppPath, string GUID_CLI)
        {
            string query = "SELECT TI.[IVA] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "tipo_iva") + " TI " +
                "INNER JOIN " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "clientes") + " CLI ON CLI.TIPO_IVA = TI.CODIGO " +
                "WHERE CLI.[GUID_ID] = '" + EscaparValorSql(GUID_CLI) + "'";
            string result = GetDBQueryValue(S50AppPath, query, true);

            if (String.IsNullOrWhiteSpace(result))
            {
                // A customer that is missing or has no tax type yields 0 here, so it cannot be
                // told apart from a 0% customer.
                return Decimal.Zero;
            }

            return Decimal.Parse(result);
        }

        protected Decimal GetPorcentajeRecargoClienteS50(string S50AppPath, string GUID_CLI)
        {
            string query = "SELECT TI.[RECARG] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "tipo_iva") + " TI " +
                "INNER JOIN " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "clientes") + " CLI ON CLI.TIPO_IVA = TI.CODIGO " +
                "WHERE CLI.[GUID_ID] = '" + EscaparValorSql(GUID_CLI) + "'";
            string result = GetDBQueryValue(S50AppPath, query, true);

            if (String.IsNullOrWhiteSpace(result))
            {
                return Decimal.Zero;
            }

            return Decimal.Parse(result);
        }

        protected bool GetRecargoClienteS50(string S50AppPath, string GUID_CLI)
        {
            string query = "SELECT [RECARGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "clientes") + " WHERE [GUID_ID] = '" + EscaparValorSql(GUID_CLI) + "'";
            string result = GetDBQueryValue(S50AppPath, query, true);

            // Accepts "1" or "true" in any letter case, so both bit and boolean text forms of
            // RECARGO count as set.
            return result == "1" || result.ToUpper() == "TRUE";
        }

        protected string GetPaisS50(string S50AppPath, string pais)
        {
            // Looks the country up by name first, then by LETRA, then ISO, then ISO2, stopping at
            // the first non-empty code. The input is trimmed before each lookup.
            string query = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "paises") + " WHERE [NOMBRE] = '" + EscaparValorSql(pais.Trim()) + "'";
            string result = GetDBQueryValue(S50AppPath, query, true);

            if (String.IsNullOrWhiteSpace(result))
            {
                query = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "paises") + " WHERE [LETRA] = '" + EscaparValorSql(pais.Trim()) + "'";
                result = GetDBQueryValue(S50AppPath, query, true);
                if (String.IsNullOrWhiteSpace(result))
                {
                    query = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "paises") + " WHERE [ISO] = '" + EscaparValorSql(pais.Trim()) + "'";
                    result = GetDBQueryValue(S50AppPath, query, true);
                    if (String.IsNullOrWhiteSpace(result))
                    {
                        query = "SELECT [CODIGO] FROM " + GetDBGetQualifiedTableName(S50AppPath, "COMUNES", "paises") + " WHERE [ISO2] = '" + EscaparValorSql(pais.Trim()) + "'";
                        result = GetDBQueryValue(S50AppPath, query, true);
                    }
                }
            }

            // An empty string means none of the four columns matched.
            return result;
        }

        protected string GetFormaPagoECommerceS50(string S50AppPath, string nombreFPago)
        {
            string libreria = "librerias\\gardenix.ecommerce.dll";

            // The add-on library is loaded from the application folder at run time and called
            // through dynamic, so a missing method or library only shows up when this line runs.
            dynamic obj = Activator.CreateInstance(Assembly.LoadFrom(Path.Combine(S50AppPath, libreria)).GetType("gardenix.ecommerce.Negocio.Clases.AdapterHelpers"));

            // Returns the payment-method code that the add-on's CheckCreatePaymentMethod gives
            // back for that name.
            return obj.CheckCreatePaymentMethod(nombreFPago);
        }

        protected string GetFormaPagoClienteS50(string S50AppPath, string GUID_CLI)
        {
            string query = "SELECT [FPAG] FROM " + GetDBGetQualifiedTableName(S50AppPath, "GESTION", "clientes") + " WHERE [GUID_ID] = '" + EscaparValorSql(GUID_CLI) + "'";
            return GetDBQueryValue(S50AppPath, query, true);
        }

        protected string GetFormaPagoPreventaS50(string S50AppPath, string nombreFPago)
        {
            string libreria = "librerias\\gardenix.preventa.dll";
            // Same pattern as the e-commerce helper, but using the pre-sales add-on library.
            dynamic obj = Activator.CreateInstance(Assembly.LoadFrom(Path.Combine(S50AppPath, libreria)).GetType("gardenix.preventa.Negocio.Clases.AdapterHelpers"));

            return obj.CheckCreatePaymentMethod(nombreFPago);
        }
        #endregion 
    }
}
