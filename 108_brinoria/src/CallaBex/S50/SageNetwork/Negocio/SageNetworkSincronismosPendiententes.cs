/*
 * Queues and sends sync uploads. Nuevo builds a zip through BulkSync and copies it into a
 * per-company folder under a timestamped name. It then writes a .json descriptor next to the zip
 * and stores the zip checksum in the sinclog row. EjecutarEnvios later reads every .json in that
 * folder and handles each item in turn: it creates a remote sync task, uploads the zip, updates
 * the task with the zip contents, and polls with a growing delay until the status is Completed or
 * Failed. The item's files are then deleted. The _ejecutandoEnvios flag stops a second run on the
 * same instance, and the static _interrumpirEnviosDeEmpresa stops the loop for a company after the
 * current item.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Newtonsoft.Json;

using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Negocio.Clases;
using CallaBex.S50.TalteTix.DataAccess;

using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses;
using static CallaBex.S50.SageNetwork.Negocio.SageNetworkOnboardingBU;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;


namespace CallaBex.S50.SageNetwork.Negocio
{
    internal class SageNetworkSincronismosPendiententes
    {
        private const string NOMBREADDON = "SageNetwork";
        private readonly SageNetworkDatosConfigSincro Config;
        private readonly ISageNetworkSincroDA DataAcces;
        private readonly SageSXSEnvironment EntornoComponente;
        /// <summary>
        /// A plain per-instance flag: it is set in EjecutarEnvios before the await and cleared in
        /// the finally block of EjecutarEnviosAsync.
        /// </summary>
        private bool _ejecutandoEnvios;
        /// <summary>
        /// Empty means GarantizarRutaFicheros computes the default folder the first time a path is
        /// needed.
        /// </summary>
        private string _rutaFicheros = string.Empty;
        /// <summary>
        /// Empty means every use reads the global wc_empresa variable instead of a fixed company.
        /// </summary>
        private readonly string _empresaEspecifica = string.Empty;
        /// <summary>
        /// A cid_credentials folder under the wc_pathinicio variable, passed to SageConnectLogic
        /// for token storage.
        /// </summary>
        private string tokenStorageFolder;

        /// <summary>
        /// Static, so it is shared by all instances. Enviar compares it with this instance's
        /// company after each item.
        /// </summary>
        internal static string _interrumpirEnviosDeEmpresa = "";
        #region constructores

        /// <summary>
        /// Both public constructors chain here, so DataAcces and the token folder are set before
        /// config and environment.
        /// </summary>
        private SageNetworkSincronismosPendiententes()
        {
            DataAcces = brinoria.global.DependencyInjection.DependencyInjector.Instance.Retrieve<ISageNetworkSincroDA>();
            tokenStorageFolder = Path.Combine(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials");
        }

        public SageNetworkSincronismosPendiententes(
            SageNetworkDatosConfigSincro config,
            SageSXSEnvironment environment) : this()
        {
            Config = config;
            EntornoComponente = environment;
        }

        /// <summary>
        /// A blank company throws NotSupportedException instead of falling back to the global
        /// company.
        /// </summary>
        public SageNetworkSincronismosPendiententes(
            string empresa,
            SageNetworkDatosConfigSincro config,
            SageSXSEnvironment environment) : this()
        {
            if (string.IsNullOrWhiteSpace(empresa))
            {
                throw new NotSupportedException("No se ha informado la empresa para la gestión de sincronismos pendientes");
            }

            _empresaEspecifica = empresa;
            Config = config;
            EntornoComponente = environment;
        }

        #endregion

        #region metodos publicos

        /// <summary>
        /// Establece la ruta donde se guardarán los ficheros de sincronismos pendientes
        /// </summary>
        /// <param name="ruta">Ruta destino</param>
        public void EstablecerRutaFicheros(string ruta)
        {
            // A blank path is ignored, which keeps the previous value or leaves the default to be
            // computed later.
            if (string.IsNullOrWhiteSpace(ruta))
            {
                return;
            }

            // ValidarDirectorio logs creation failures without throwing, so the path is assigned
            // even if the folder could not be created.
            ValidarDirectorio(ruta);
            _rutaFicheros = ruta;
        }

        /// <summary>
        /// Añade un nuevo sincronismo pendiente
        /// </summary>
        public async Task<bool> Nuevo(BulkSync fileZipper, string logSincroId)
        {
            BulkSync.BulkSyncZipData res = await fileZipper.CreateZipAsync();
            string zipOriginalName = res.fileName;
            SageConnectLogic.UploadedFileDetails zipContentDetails = res.zipContentDetails;
            string zipChecksum = res.fileChecksum;

            GarantizarRutaFicheros();

            // The 17-digit timestamp down to milliseconds gives the zip and the .json the same
            // base name, which Finalizar depends on. File.Copy without overwrite throws if that
            // zip name already exists.
            string fileName = Path.Combine(_rutaFicheros, "SageConnectSincroFile" + DateTime.Now.ToString("yyyyMMddHHmmssfff"));
            string zipFileName = fileName + ".zip";
            File.Copy(zipOriginalName, zipFileName);

            SincronismoPendienteInfo info = new SincronismoPendienteInfo
            {
                NombreFichero = zipFileName,
                ContenidoDelZip = zipContentDetails,
                GuidTablaSincro = logSincroId,
            };

            // The .json is written after the zip is copied. Items are found only through .json
            // files, so a zip becomes pending only once its descriptor exists.
            bool bOk = SerializarInformacionSincronismoPendiente(info, fileName + ".json");

            // Sincronizar el hash del zip en la tabla sinclog
            DataAcces.InsertarHashEnSinclog(logSincroId, zipChecksum);
            Trace.WriteLine("Nuevo fichero FINAL");
            return bOk;
        }

        /// <summary>
        /// Any exception, whether during serialization or the write, is logged and turned into
        /// false.
        /// </summary>
        private bool SerializarInformacionSincronismoPendiente(SincronismoPendienteInfo info, string nombreFichero)
        {
            bool bOk;
            try
            {
                string log = JsonConvert.SerializeObject(info);
                File.WriteAllText(nombreFichero, log);
                bOk = true;
            }
            catch (Exception ex)
            {
                DataAcces.Registrar_Error(ex);
                bOk = false;
            }

            return bOk;
        }
    
        /// <summary>
        /// Ejecuta los envíos de sincronismos pendientes que existan
        /// </summary>
        /// <param name="fullUpload"> true para realizar full upload</param>
        public async Task<bool> EjecutarEnvios(bool fullUpload)
        {
            // Returns true without sending when a run is already active, when the licence has
            // expired, or when both subscriptions are dropped; one active subscription is enough
            // to send.
            if (_ejecutandoEnvios || 
                brinoria.ewbase.LICENCIAS._LicenciaCaducada ||
                (brinoria.ewbase.LICENCIAS._BajaSuscripcion("ASF50SNETWORK") && brinoria.ewbase.LICENCIAS._BajaSuscripcion("ASF50SNETWORKEXT")))
            {
                return true;
            }

            _ejecutandoEnvios = true;

            // Awaited, so the returned task completes only after every pending item has been
            // handled or the run was interrupted.
            await EjecutarEnviosAsync(fullUpload);

            return true;
        }

        /// <summary>
        /// Elimina todos los sincronismos pendientes
        /// </summary>
        public void BorrarPendientes()
        {
           // Each item is marked LogFinalizado and its files deleted, so nothing is left for the
           // next run.
           foreach(var sincro in ObtenerSincronismosPendientes())
            {
                DataAcces.ActualizarEstadoRegistroSinclog(sincro.GuidIdTablaSincro, (int)SageNetworkSincroPendiente.EstadoSincroLog.LogFinalizado, $"Finalizado el proceso antes de procesar por desconexión de la empresa");
                sincro.Finalizar();
            }
        }

        #endregion

        #region envios

        private async Task EjecutarEnviosAsync(bool fullUpload)
        {
            try
            {
                var pendientes = ObtenerSincronismosPendientes();
                // The folder is read again after each batch, so items added by Nuevo during a
                // batch are also sent. The loop ends when no descriptors remain or when Enviar
                // returns false.
                while (pendientes != null && pendientes.Count() > 0)
                {
                    bool bContinuar = await Enviar(pendientes, fullUpload);
                    if (bContinuar)
                    {
                        pendientes = ObtenerSincronismosPendientes();
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                DataAcces.Registrar_Error(ex);
            }
            finally
            {
                // Cleared even after an exception, so a later EjecutarEnvios call can run again.
                _ejecutandoEnvios = false;
            }
        }

        /// <summary>
        /// Returns false only when the interruption company matches this instance's company. Every
        /// other path returns true.
        /// </summary>
        private async Task<bool> Enviar(IEnumerable<SageNetworkSincroPendiente> pendientes, bool fullUpload)
        {
            if (pendientes == null)
            {
                return true;
            }

            foreach (var pendiente in pendientes)
            {
                // The zip is missing, so the error is logged and the leftover files are removed
                // without calling the remote service.
                if (!pendiente.IsValid())
                {
                    DataAcces.Registrar_Error(new FileNotFoundException($"Fichero de sincronismo pendiente no encontrado: {pendiente.NombreFichero}"));
                    pendiente.Finalizar();
                    continue;
                }

                // On either outcome the item's files are deleted, so it leaves the queue. On
                // failure Fallido first writes ErrorAlProcesar.
                var syncTaskResult = await ExecuteSync(pendiente, fullUpload);
                if (syncTaskResult.Success)
                {
                    pendiente.Finalizar();
                }
                else
                {
                    pendiente.Fallido(syncTaskResult);
                }

                //si la ejecución del envío corresponde a la interrupción solicitada, salimos 
                if (!string.IsNullOrWhiteSpace(_interrumpirEnviosDeEmpresa))
                {
                    // The company is resolved the same way as in ExecuteSync. The global value is
                    // trimmed, and the comparison is exact and case-sensitive.
                    string _empresaEnviosPendientes = _empresaEspecifica;
                    if (string.IsNullOrWhiteSpace(_empresaEspecifica))
                    {
                        _empresaEnviosPendientes = brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
                    }

                    if (_empresaEnviosPendientes == _interrumpirEnviosDeEmpresa)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        [ExcludeFromCodeCoverage]
        private async Task<SincronismoPendienteResponse> ExecuteSync(SageNetworkSincroPendiente sincroPendiente, bool fullUpload)
        {
            SincronismoPendienteResponse resupuesta = new SincronismoPendienteResponse();
            // Reload is tried once. If the configuration is still invalid, the item fails without
            // any remote call.
            if (!Config.IsValid)
            {
                Config.Reload();

                if (!Config.IsValid)
                {
                    DataAcces.Registrar_Error(new Exception("Campos necesarios de configuración para envíos a Automatizar cobros no informados. " + Config._MensajeError));
                    resupuesta.Success = false;
                    return resupuesta;
                }
            }

            SXPUsuarioDA usuarioDA = new SXPUsuarioDA();

            string _empresa = _empresaEspecifica;
            if (string.IsNullOrWhiteSpace(_empresaEspecifica))
            {
                _empresa = brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            }

            // A non-empty SXP administrator email overrides the configured Sage ID email for both
            // the connection and the token info.
            string SXPAdministratorEmail = usuarioDA.ObtenerEmailAdministradorSXP(_empresa);
            string _userSageIdEmail = Config._UserSageIdEmail;
            if (!string.IsNullOrEmpty(SXPAdministratorEmail))
            {
                _userSageIdEmail = SXPAdministratorEmail;
            }

            SageConnectLogic sageNetworkLogic = new SageConnectLogic(EntornoComponente, _userSageIdEmail, new SageNetworkConnectorTextPersonalizationSage50(), tokenStorageFolder, "", false, true);

            NetworkSageIDTokenInfoDTO tokenInfo = new NetworkSageIDTokenInfoDTO
            {
                SageIDclientId = Config._SageIDclientId,
                SageIDredirectUri = Config._SageIDredirectUri,
                Device = Config._Device,
                UserSageIdEmail = _userSageIdEmail,
                SageIDLocale = Config._SageIdLocale,
            };

            try
            {
                // The Guid constructor throws on a malformed id. The catch below turns that into
                // Success false for this item.
                Guid datasetId = new Guid(Config._DatasetIdEmpresa);
                Guid businessId = new Guid(Config._BusinessIdEmpresa);

                // Creating the task returns the ids and the upload URI. The ids are written to
                // sinclog before the upload, so the row points to the task even if the upload
                // fails.
                SageConnectLogic.SyncTaskCreationResultInfo result = await sageNetworkLogic.CreateEmptySyncTask(datasetId, businessId, fullUpload, tokenInfo);

                Guid syncTaskId = result.SyncTaskId;
                string attachmentId = result.AttachmentId;
                sincroPendiente.SetSyncTaskInfo(syncTaskId.ToString(), attachmentId);

                await sageNetworkLogic.UploadSyncZipFile(datasetId, businessId, sincroPendiente.NombreFichero, sincroPendiente.HashFichero, result.UploadUri.ToString(), syncTaskId, tokenInfo);

                // The task is updated with the zip content details only after the upload has
                // finished.
                await sageNetworkLogic.UpdateSyncTask(datasetId, businessId, syncTaskId, attachmentId, sincroPendiente.ContenidoDelZip, tokenInfo);

                await Task.Delay(1000);
                bool pooling = true;
                int sleepTime = 5000;
                // Each unfinished poll adds 2000 before waiting while sleepTime is below 45000.
                // The waits are 7000, 9000 and so on up to 45000 after 20 polls, and stay at 45000
                // after that. The loop ends only when TareaCompletada returns true or a call
                // throws.
                int sleepTimeMaxTime = 45000; // 45 segundos

                while (pooling)
                {
                    string res = await sageNetworkLogic.RetreiveSyncTask(datasetId, businessId, syncTaskId, tokenInfo);
                    bool tareaCompletada = TareaCompletada(res, out string currentStatus, out bool todosErrorCountCero);
                    // Called on every poll; SetEstadoActual itself skips writes when the mapped
                    // state has not changed.
                    sincroPendiente.SetEstadoActual(currentStatus, todosErrorCountCero, res);
                    if (tareaCompletada)
                    {
                        pooling = false;
                    }
                    else
                    {
                        // Incremento del tiempo de sondeo hasta el tiempo máximo que configuremos
                        if (sleepTime < sleepTimeMaxTime)
                        {
                            sleepTime += 2000;
                        }
                        await Task.Delay(sleepTime);
                    }
                }

                // Success means the remote task reached a final status, including Failed. That
                // outcome was already written to sinclog through SetEstadoActual.
                resupuesta.Success = true;
                resupuesta.SyncTaskId = syncTaskId.ToString();
                resupuesta.AttachmentId = attachmentId;
            }
            catch (Exception ex)
            {
                DataAcces.Registrar_Error(ex);
                resupuesta.Success = false;
                resupuesta.ErrorMessage = ex.Message;
            }

            return resupuesta;
        }

        /// <summary>
        /// Reads Data.Attributes.Status. If parsing throws, the error is logged and the status
        /// stays "", so the task is treated as not finished.
        /// </summary>
        private bool TareaCompletada(string jsonString, out string currentStatus, out bool todosErrorCountCero)
        {
            currentStatus = "";
            todosErrorCountCero = false;
            try
            {
                var jsonDocument = System.Text.Json.JsonDocument.Parse(jsonString);
                var root = jsonDocument.RootElement;
                if (root.TryGetProperty("Data", out var d) &&
                        d.TryGetProperty("Attributes", out var a) &&
                             a.TryGetProperty("Status", out var status))
                {
                    currentStatus = status.GetString();
                }
                // The same JSON is parsed a second time for the error-count scan.
                todosErrorCountCero = VerificarTodosErrorCountCero(jsonString);
            }
            catch (Exception ex)
            {
                DataAcces.Registrar_Error(ex);
            }
            return currentStatus.Equals("Completed") || currentStatus.Equals("Failed");
        }

        /// <summary>
        /// Returns false, after logging, when the JSON cannot be parsed or a count cannot be read
        /// as Int32.
        /// </summary>
        private bool VerificarTodosErrorCountCero(string jsonString)
        {
            try
            {
                using (var jsonDocument = System.Text.Json.JsonDocument.Parse(jsonString))
                {
                    return RecorrerElementoRecursivo(jsonDocument.RootElement);
                }
            }
            catch(Exception ex)
            {
                DataAcces.Registrar_Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Searches the whole tree for properties named errorCount in any letter case. A non-zero
        /// number or numeric string returns false; non-numeric strings, booleans and nulls are
        /// ignored. For example, {"a":[{"errorCount":0},{"ErrorCount":"3"}]} gives false, and {}
        /// gives true.
        /// </summary>
        private bool RecorrerElementoRecursivo(System.Text.Json.JsonElement element)
        {
            switch (element.ValueKind)
            {
                case System.Text.Json.JsonValueKind.Object:
                    foreach (var property in element.EnumerateObject())
                    {
                        if (property.Name.Equals("errorCount", StringComparison.OrdinalIgnoreCase))
                        {
                            if (property.Value.ValueKind == System.Text.Json.JsonValueKind.Number)
                            {
                                if (property.Value.GetInt32() != 0)
                                {
                                    return false;
                                }
                            }
                            else if (property.Value.ValueKind == System.Text.Json.JsonValueKind.String)
                            {
                                if (int.TryParse(property.Value.GetString(), out int valor) && valor != 0)
                                {
                                    return false;
                                }
                            }
                        }

                        // Llamada recursiva para cada propiedad.
                        if (!RecorrerElementoRecursivo(property.Value))
                        {
                            return false;
                        }
                    }

                    break;
                case System.Text.Json.JsonValueKind.Array:
                    foreach (var item in element.EnumerateArray())
                    {
                        // Llamada recursiva para cada elemento del array.
                        if (!RecorrerElementoRecursivo(item))
                        {
                            return false;
                        }
                    }

                    break;
            }
            return true;
        }

        #endregion

        #region metodos privados para consulta y obtencion de sincronismos pendientes

        /// <summary>
        /// Establece la ruta donde se guardarán los ficheros de sincronismos pendientes por defecto
        /// </summary>
        private void EstablecerRutaFicherosPorDefecto()
        {
            string EmpresaPlanContable = _empresaEspecifica;

            if (string.IsNullOrWhiteSpace(_empresaEspecifica))
            {
                EmpresaPlanContable = brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            }

            // Takes the four characters starting at index 4 of DbComunes. Substring throws if that
            // value is shorter than eight characters.
            string CodigoDelPlan = brinoria.ewbase.DataAccess.BaseDA.DbComunes.Substring(4, 4);

            // The resulting folder is wc_IniServidor/MODULOS/SageNetwork/<plan code>/<company>.
            string _ruta = Path.Combine(brinoria.global.EW_GLOBAL._GetVariable("wc_IniServidor").ToString().Trim(), @"MODULOS");

            _ruta = Path.Combine(_ruta, NOMBREADDON);

            _ruta = Path.Combine(_ruta, CodigoDelPlan);

            _ruta = Path.Combine(_ruta, EmpresaPlanContable);

            if (!Directory.Exists(_ruta))
            {
                Directory.CreateDirectory(_ruta);
            }

            _rutaFicheros = _ruta;
        }

        /// <summary>
        /// Comprobamos que la ruta especificada es válida y la creamos si no existe
        /// </summary>
        /// <param name="ruta">ruta</param>
        private void ValidarDirectorio(string ruta)
        {
            try
            {
                if (!System.IO.Directory.Exists(ruta))
                {
                    System.IO.Directory.CreateDirectory(ruta);
                }
            }
            catch (Exception ex)
            {
                DataAcces.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Establece la ruta por defecto si esta no ha sido informada o si no existe ya
        /// </summary>
        private void GarantizarRutaFicheros()
        {
            if (string.IsNullOrEmpty(_rutaFicheros))
            {
                EstablecerRutaFicherosPorDefecto();
            }

            ValidarDirectorio(_rutaFicheros);
        }

        /// <summary>
        /// Obtiene lista de sincronismos pendientes
        /// </summary>
        /// <returns>lista de sincronismos pendientes</returns>
        private IEnumerable<SageNetworkSincroPendiente> ObtenerSincronismosPendientes()
        {
            List<SageNetworkSincroPendiente> sincroPendientes = new List<SageNetworkSincroPendiente>();

            GarantizarRutaFicheros();
            var ficheros = LeerFicherosJson(_rutaFicheros);
            // Buscamos los ficheros de tipo json
            foreach (var file in ficheros)
            {
                try
                {
                    SincronismoPendienteInfo info = JsonConvert.DeserializeObject<SincronismoPendienteInfo>(File.ReadAllText(file));
                    string hashFichero = DataAcces.LeerHashDeSinclog(info.GuidTablaSincro);
                    SageNetworkSincroPendiente sincroPendiente = new SageNetworkSincroPendiente(info, hashFichero);
                    sincroPendientes.Add(sincroPendiente);
                }
                catch (Exception ex)
                {
                    DataAcces.Registrar_Error(ex);
                }
            }
            return sincroPendientes;
        }

        /// <summary>
        /// lee y devuelve los ficheros json de la ruta indicada
        /// </summary>
        /// <param name="ruta">ruta a leer</param>
        private List<string> LeerFicherosJson(string ruta)
        {
            List<string> ficheros = new List<string>();
            try
            {
                foreach (var file in Directory.GetFiles(ruta).Where(file => Path.GetExtension(file).Equals(".json", StringComparison.OrdinalIgnoreCase)))
                {
                    ficheros.Add(file);
                }

            }
            catch (Exception ex)
            {
                DataAcces.Registrar_Error(ex);
            }

            return ficheros;
        }
        #endregion metodos privados
    }
}
