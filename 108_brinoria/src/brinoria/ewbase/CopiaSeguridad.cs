// Written from its callers (formul/Forms/frmCrearCopia.cs, formul/Forms/frmRestaurarCopia.cs,
// CallaBex/S50/NuevoEjercicio/Clases/NuevoEjercicio.cs, sage/_50/UserControls/ctCambioAnchuraCampos.cs)
// and the classes it drives: brinoria.db.Backups (SQL Server BACKUP/RESTORE of the group's
// databases), CopiaSeguridadSXP and CopiaSeguridadCloudId (cloud links and unified users), the
// add-ons' _CopiaSeguridad(1 copy / 2 restore, folder) and Overdrive (Local + Cloud copies).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using CallaBex.S50.Addons;
using Ionic.Zip;
using Newtonsoft.Json;

namespace brinoria.ewbase
{
    /// <summary>
    /// Copia de seguridad de un grupo de empresas y su restauración.
    /// <para>La copia deja en la ruta local un zip "GRUPO_gggg_ejercicio_50_aaaammdd_hhmmss.zip" con
    /// las copias .bak de las bases de datos del grupo (comunes, ejercicios y módulos), los datos
    /// de las conexiones cloud (SXP), de los usuarios unificados (CLOUDID), lo que guardan los
    /// add-ons, las carpetas pedidas (Reports, Imagenes, documentos exportados y facturas
    /// electrónicas) y el fichero metadatos.json con las propiedades públicas de este objeto, que
    /// es lo que lee la restauración.</para>
    /// <para>Los .bak se escriben en la carpeta "copiaseg" del servidor, porque los escribe el
    /// propio SQL Server. Las copias automáticas conservan en la ruta las _NumCopias últimas del
    /// grupo y avisan del resultado por correo; las Local + Cloud se envían además al servicio.</para>
    /// </summary>
    public class CopiaSeguridad
    {
        #region Constantes

        public const string FICHERO_METADATOS = "metadatos.json";
        public const string FICHERO_METADATOS_ORIGINAL = "metadatos_original.json";
        private const string CARPETA_TEMPORAL = "copiaseg";

        #endregion

        #region Delegados y eventos

        public delegate void _ActualizarEstadoProgreso(string tcEstado, int tnPorcentaje, ref bool tbCopiaCancelada);
        public delegate bool _PreguntarModuloNoInstalado(string tcModulo);
        /// <summary>tdBeforeAfter: 0 pide la clave guardada, 1 guarda la introducida, 2 la guarda y cancela.</summary>
        public delegate void _ObtenerClaveSqlServer(int tdBeforeAfter, ref string tcClave);
        public delegate void _ReconexionEmpresaSXPDelegate(string tcMensaje);
        public delegate bool _LicenciaDiferenteSXPDelegate(string tcMensaje);
        public delegate void _MostrarMensajeReconexionSXPDelegate(string tcMensaje, MessageBoxIcon toIcono);

        public event _ActualizarEstadoProgreso _ActualizarEstado;
        public event _PreguntarModuloNoInstalado _PreguntaModuloNoInstalado;
        public event _ObtenerClaveSqlServer _ClaveSqlServer;
        public event _ReconexionEmpresaSXPDelegate _ReconexionEmpresaSXP;
        public event _LicenciaDiferenteSXPDelegate _LicenciaDiferenteSXP;
        public event _MostrarMensajeReconexionSXPDelegate _MostrarMensajeReconexionSXP;

        #endregion

        #region Metadatos de la copia (se guardan en metadatos.json)

        public string _Grupo { get; set; } = "";
        public string _NombreGrupo { get; set; } = "";
        public string _Ejercicio { get; set; } = "Todos";
        public List<string> _EjerciciosCopiados { get; set; } = new List<string>();
        public bool _Reports { get; set; }
        public bool _Imagenes { get; set; }
        public bool _DocumentosExportados { get; set; }
        public bool _FacturasElectronicas { get; set; }
        public string _Version { get; set; } = "";
        public string _VersionSQLServer { get; set; } = "";
        public string _Licencia { get; set; } = "";
        public string _Fecha { get; set; } = "";
        /// <summary>Módulos (add-ons) del grupo en la copia y si estaban activados.</summary>
        public Dictionary<string, bool> _Modulos { get; set; } = new Dictionary<string, bool>();

        #endregion

        #region Propiedades del proceso (no se guardan)

        [ScriptIgnore] public string _RutaLocal { get; set; } = "";
        /// <summary>1 Local, 2 Local + Cloud (BackupConfig.TipoCloud).</summary>
        [ScriptIgnore] public int _TipoCopia { get; set; } = (int)BackupConfig.TipoCloud.Local;
        [ScriptIgnore] public bool _Automatico { get; set; }
        [ScriptIgnore] public string _CopiaPara { get; set; } = "";
        [ScriptIgnore] public string _CopiaCC { get; set; } = "";
        /// <summary>Copias del grupo que se conservan en la ruta en las copias automáticas.</summary>
        [ScriptIgnore] public int _NumCopias { get; set; } = 1;
        [ScriptIgnore] public bool _LinkForm { get; set; }
        [ScriptIgnore] public bool _CopiaTodosGrupos { get; set; }
        [ScriptIgnore] public bool _CopiaCancelada { get; set; }
        [ScriptIgnore] public string _ErrorMessage { get; set; } = "";
        [ScriptIgnore] public sage._50.SetupAddons _oControlAddons { get; set; }
        [ScriptIgnore] public DataTable _BankingCloudConfig { get; set; }
        [ScriptIgnore] public bool _IsMetadatosOrigenUsed { get; set; }
        [ScriptIgnore] public bool _LimpiarEjercicios { get; set; }
        [ScriptIgnore] public List<string> _EjerciciosMantener { get; set; } = new List<string>();
        [ScriptIgnore] public string _GrupoDestino { get; set; } = "";
        [ScriptIgnore] public bool _RestauracionMultiple { get; set; }
        /// <summary>Sufijo de las bases de datos de ejercicios y módulos del grupo destino.</summary>
        [ScriptIgnore] public string _Sufijo { get; set; } = "";
        /// <summary>Fichero zip creado por la última copia.</summary>
        [ScriptIgnore] public string _FicheroCopia { get; private set; } = "";

        #endregion

        #region Constructores

        public CopiaSeguridad()
        {
        }

        public CopiaSeguridad(string tcGrupo, string tcRutaLocal, string tcEjercicio, bool tbReports, bool tbImagenes,
            bool tbDocumentosExportados, bool tbFacturasElectronicas, int tnTipoCopia, bool tbAutomatico,
            string tcCopiaPara, string tcCopiaCC, int tnNumCopias, string tcVersion, string tcVersionSQLServer)
        {
            _Grupo = (tcGrupo ?? "").Trim();
            _RutaLocal = (tcRutaLocal ?? "").Trim();
            // Sin ejercicio se copian todos.
            _Ejercicio = string.IsNullOrWhiteSpace(tcEjercicio) ? "Todos" : tcEjercicio.Trim();
            _Reports = tbReports;
            _Imagenes = tbImagenes;
            _DocumentosExportados = tbDocumentosExportados;
            _FacturasElectronicas = tbFacturasElectronicas;
            _TipoCopia = tnTipoCopia;
            _Automatico = tbAutomatico;
            _CopiaPara = tcCopiaPara ?? "";
            _CopiaCC = tcCopiaCC ?? "";
            _NumCopias = tnNumCopias;
            _Version = tcVersion ?? "";
            _VersionSQLServer = tcVersionSQLServer ?? "";
        }

        #endregion

        #region Copia

        /// <summary>
        /// Hace la copia del grupo. Los errores quedan en _ErrorMessage; la cancelación pedida por
        /// el usuario a través de _ActualizarEstado marca _CopiaCancelada y lanza
        /// CancelarCopiaException.
        /// </summary>
        public void _EjecutarCopia()
        {
            _ErrorMessage = "";
            _CopiaCancelada = false;

            if (string.IsNullOrWhiteSpace(_RutaLocal))
            {
                _ErrorMessage = "No se ha indicado la ruta de la copia de seguridad.";
                return;
            }

            string lcTemporal = _RutaTemporalCopia(_Grupo);
            try
            {
                Directory.CreateDirectory(_RutaLocal);
                _Progreso("Grupo " + _Grupo + ". Preparando la copia de seguridad ...", 5);
                _PrepararCarpeta(lcTemporal);

                GrupoEmpresa loGrupo = new GrupoEmpresa(_Grupo);
                _NombreGrupo = Convert.ToString(loGrupo._Nombre).Trim();
                _Licencia = Convert.ToString(EW_GLOBAL._GetVariable("wc_ewlicencia")).Trim();
                _Fecha = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                _Modulos = _ModulosGrupo(_Grupo);

                // Bases de datos del grupo
                _Progreso("Grupo " + _Grupo + ". Copiando bases de datos ...", 15);
                Backups loBackups = new Backups(_Grupo, lcTemporal, _Ejercicio);
                loBackups._BackupBasesDatosGrupo();
                _EjerciciosCopiados = _Ejercicio == "Todos" ? loBackups._EjerciciosCopiados : new List<string> { _Ejercicio };

                // Conexiones con servicios cloud y usuarios unificados
                _Progreso("Grupo " + _Grupo + ". Copiando configuración de servicios cloud ...", 50);
                string lcErrorSXP = new CopiaSeguridadSXP().BackupDatosSXP(Path.Combine(lcTemporal, "SXP"), _Grupo);
                if (!string.IsNullOrWhiteSpace(lcErrorSXP))
                    throw new Exception(lcErrorSXP);
                _CopiarUsuariosCloudId(Path.Combine(lcTemporal, "CLOUDID"));

                // Datos de los add-ons
                _Progreso("Grupo " + _Grupo + ". Copiando datos de los add-ons ...", 60);
                AddonsController.Instance.Methods.CopiaDeSeguridad(1, lcTemporal);

                // Carpetas del servidor
                _Progreso("Grupo " + _Grupo + ". Copiando carpetas ...", 70);
                foreach (string lcCarpeta in _CarpetasCopia(_Grupo))
                {
                    string lcOrigen = Path.Combine(_IniServidor(), lcCarpeta);
                    if (Directory.Exists(lcOrigen))
                        FUNCTIONS.DirectoryCopy(lcOrigen, Path.Combine(lcTemporal, lcCarpeta), true);
                }

                File.WriteAllText(Path.Combine(lcTemporal, FICHERO_METADATOS), new JavaScriptSerializer().Serialize(this));

                // Zip en la ruta local
                _Progreso("Grupo " + _Grupo + ". Comprimiendo la copia ...", 80);
                _FicheroCopia = Path.Combine(_RutaLocal, _NombreFicheroCopia(_Grupo, _Ejercicio, DateTime.Now));
                using (ZipFile loZip = new ZipFile())
                {
                    loZip.UseZip64WhenSaving = Zip64Option.AsNecessary;
                    loZip.AddDirectory(lcTemporal);
                    loZip.Save(_FicheroCopia);
                }

                if (_Automatico)
                    _BorrarCopiasAntiguas();

                if (_TipoCopia == (int)BackupConfig.TipoCloud.LocalCloud)
                {
                    _Progreso("Grupo " + _Grupo + ". Enviando la copia a Cloud Backup ...", 90);
                    // The upload answers "OK, complete" when it ends well (as the data sync, which
                    // GrupoEmpresa checks so); any other answer is the refusal or the engine's error.
                    string lcRespuesta = new Overdrive(_Grupo, _Automatico).EnviarCopiaCloud(_Grupo, _FicheroCopia) ?? "";
                    if (!lcRespuesta.Contains("OK, complete"))
                        _ErrorMessage = "No se ha podido enviar la copia de seguridad del grupo " + _Grupo + " a Cloud Backup. " + lcRespuesta;
                }

                _Progreso("Grupo " + _Grupo + ". Copia de seguridad finalizada.", 100);
            }
            catch (nortatro.CancelarCopiaException)
            {
                _BorrarCarpeta(lcTemporal);
                throw;
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                _ErrorMessage = loEx.Message;
            }

            _BorrarCarpeta(lcTemporal);
            _Notificar();
        }

        /// <summary>
        /// Las copias automáticas locales avisan del resultado por correo a _CopiaPara y _CopiaCC,
        /// si el grupo tiene activado el envío de notificaciones con su servidor SMTP. (Las Local +
        /// Cloud las notifica el propio servicio, que recibe los correos en la configuración del
        /// grupo.)
        /// </summary>
        private void _Notificar()
        {
            if (!_Automatico || _TipoCopia == (int)BackupConfig.TipoCloud.LocalCloud || string.IsNullOrWhiteSpace(_CopiaPara))
                return;
            GrupoEmpresa loGrupo = new GrupoEmpresa(_Grupo);
            // 0 es la conexión SMTP; las cuentas Microsoft y Google (1 y 2) no se usan aquí.
            if (!loGrupo._EnvioNotificaciones || loGrupo._TipoConexion != 0)
                return;

            SendMail loMail = new SendMail
            {
                _EnvioDirecto = true,
                _ShowEmailForm = false,
                _ConfigDirectEmail = new Dictionary<string, object>
                {
                    { "smtp", loGrupo._Smtp }, { "email", loGrupo._EmailFrom }, { "puertosmtp", loGrupo._Port },
                    { "ssl", loGrupo._CifradoSSL }, { "usuariosmtp", loGrupo._RequiereAutenticacion ? loGrupo._UserMail : "" },
                    { "passwordsmtp", loGrupo._RequiereAutenticacion ? loGrupo._ClaveMail : "" }
                },
                _Subject = "Copia de seguridad del grupo de empresas " + _Grupo + (string.IsNullOrWhiteSpace(_ErrorMessage) ? "" : " con errores"),
                _Body = string.IsNullOrWhiteSpace(_ErrorMessage)
                    ? "La copia de seguridad del grupo de empresas " + _Grupo + " se ha realizado con éxito en " + _FicheroCopia + "."
                    : "La copia de seguridad del grupo de empresas " + _Grupo + " ha finalizado con errores: " + _ErrorMessage
            };
            loMail._StringToEmails(_CopiaPara);
            foreach (string lcCopia in (_CopiaCC ?? "").Split(';').Where(c => !string.IsNullOrWhiteSpace(c)))
                loMail._AddEmailCC(lcCopia.Trim());
            if (!loMail._Send())
                DB.Registrar_Error(new Exception("No se ha podido enviar la notificación de la copia de seguridad (" + loMail._Error_Message + ")."));
        }

        /// <summary>
        /// Copia de la base de datos del sistema (común a todos los grupos), en un zip
        /// "SAGESYS_50_aaaammdd_hhmmss.zip" de la ruta local.
        /// </summary>
        public void _EjecutarCopiaSagesys()
        {
            _ErrorMessage = "";
            string lcTemporal = _RutaTemporalCopia("SAGESYS");
            try
            {
                Directory.CreateDirectory(_RutaLocal);
                _Progreso("Copiando datos del sistema ...", 50);
                _PrepararCarpeta(lcTemporal);
                new Backups("", lcTemporal, _Ejercicio)._BackupSageSys();

                _FicheroCopia = Path.Combine(_RutaLocal, "SAGESYS_50_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".zip");
                using (ZipFile loZip = new ZipFile())
                {
                    loZip.UseZip64WhenSaving = Zip64Option.AsNecessary;
                    loZip.AddDirectory(lcTemporal);
                    loZip.Save(_FicheroCopia);
                }
                _Progreso("", 100);
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                _ErrorMessage = loEx.Message;
            }
            _BorrarCarpeta(lcTemporal);
        }

        /// <summary>Nombre del zip: GRUPO_0001_todos_50_20220527_130410.zip.</summary>
        public static string _NombreFicheroCopia(string tcGrupo, string tcEjercicio, DateTime tdFecha)
        {
            return "GRUPO_" + tcGrupo.Trim() + "_" + (string.IsNullOrWhiteSpace(tcEjercicio) ? "todos" : tcEjercicio.Trim().ToLower()) + "_50_" + tdFecha.ToString("yyyyMMdd_HHmmss") + ".zip";
        }

        /// <summary>Deja en la ruta local sólo las _NumCopias copias más recientes del grupo.</summary>
        private void _BorrarCopiasAntiguas()
        {
            if (_NumCopias <= 0)
                return;
            foreach (FileInfo loFichero in new DirectoryInfo(_RutaLocal).GetFiles("GRUPO_" + _Grupo + "_*.zip")
                         .OrderByDescending(f => f.CreationTime).Skip(_NumCopias))
            {
                try
                {
                    loFichero.Delete();
                }
                catch (Exception loEx)
                {
                    DB.Registrar_Error(loEx);
                }
            }
        }

        /// <summary>Usuarios unificados del grupo (ZALLAVIASYS UNIUSERS y ACCESOGRUP).</summary>
        private void _CopiarUsuariosCloudId(string tcRuta)
        {
            string lcIdSage50 = Convert.ToString(DB.SQLValor("GRUPOSEMP", "CODIGO", _Grupo, "IDSAGE50", "ZALLAVIASYS")).Trim();
            List<DB.QueryParams> laParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@idsage50", lcIdSage50, SqlDbType.NVarChar),
                new DB.QueryParams("@grupo", _Grupo, SqlDbType.NVarChar)
            };
            DataTable ldtUniusers = new DataTable();
            DataTable ldtAccesos = new DataTable();
            DB.SQLExecParams("SELECT * FROM " + DB.SQLDatabaseReal("ZALLAVIASYS", "UNIUSERS") + " WHERE idsage50 = @idsage50", ref ldtUniusers, laParams);
            DB.SQLExecParams("SELECT * FROM " + DB.SQLDatabaseReal("ZALLAVIASYS", "ACCESOGRUP") + " WHERE idsage50 = @idsage50 AND grupo = @grupo", ref ldtAccesos, laParams);

            Directory.CreateDirectory(tcRuta);
            File.WriteAllText(Path.Combine(tcRuta, "uniusers.json"), JsonConvert.SerializeObject(ldtUniusers));
            File.WriteAllText(Path.Combine(tcRuta, "accesogrup.json"), JsonConvert.SerializeObject(ldtAccesos));
        }

        #endregion

        #region Restauración

        /// <summary>
        /// Descomprime el zip de una copia en una carpeta temporal que acaba en el código del grupo
        /// de la copia (el que da su nombre, GRUPO_gggg_...) y devuelve su metadatos.json, el de la
        /// exportación original si lo tiene y la configuración de la comunicación bancaria que
        /// guardó el add-on (BANKINGCLOUD_CFG\bankingcloudcfg.json).
        /// </summary>
        public static void _DescomprimirZipCopiaLocal(string tcFichero, out string tcRutaTemporal, out string tcJson, out string tcJsonOriginal, out DataTable tdtBankingCloud)
        {
            tcJson = "";
            tcJsonOriginal = "";
            tdtBankingCloud = null;

            string[] laPartes = Path.GetFileNameWithoutExtension(tcFichero).Split('_');
            string lcGrupo = laPartes.Length > 1 ? laPartes[1] : "GRUPO";
            tcRutaTemporal = Path.Combine(_IniServidor(), CARPETA_TEMPORAL, "restaurar_" + DateTime.Now.ToString("yyyyMMddHHmmss"), lcGrupo);

            try
            {
                _PrepararCarpeta(tcRutaTemporal);
                using (ZipFile loZip = ZipFile.Read(tcFichero))
                {
                    loZip.ExtractAll(tcRutaTemporal, ExtractExistingFileAction.OverwriteSilently);
                }

                string lcMetadatos = Path.Combine(tcRutaTemporal, FICHERO_METADATOS);
                if (File.Exists(lcMetadatos))
                    tcJson = File.ReadAllText(lcMetadatos);

                string lcMetadatosOriginal = Path.Combine(tcRutaTemporal, FICHERO_METADATOS_ORIGINAL);
                if (File.Exists(lcMetadatosOriginal))
                    tcJsonOriginal = File.ReadAllText(lcMetadatosOriginal);

                string lcBankingCloud = Path.Combine(tcRutaTemporal, "BANKINGCLOUD_CFG", "bankingcloudcfg.json");
                if (File.Exists(lcBankingCloud))
                    tdtBankingCloud = FUNCTIONS._JsonToDataTable(File.ReadAllText(lcBankingCloud));
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                FUNCTIONS._MessageBox("No se ha podido descomprimir la copia de seguridad " + tcFichero + "." + Environment.NewLine + loEx.Message,
                    "Restaurar copia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>Ejercicios incluidos en la copia descomprimida en tcRutaTemporal.</summary>
        public string[] _ObtenerListaEjerciciosCopia(string tcRutaTemporal)
        {
            if (_EjerciciosCopiados != null && _EjerciciosCopiados.Count > 0)
                return _EjerciciosCopiados.ToArray();

            // Copias sin la lista: la da el metadatos.json de la carpeta.
            string lcMetadatos = Path.Combine(tcRutaTemporal ?? "", FICHERO_METADATOS);
            if (File.Exists(lcMetadatos))
            {
                CopiaSeguridad loCopia = new JavaScriptSerializer().Deserialize<CopiaSeguridad>(File.ReadAllText(lcMetadatos));
                if (loCopia?._EjerciciosCopiados != null)
                    return loCopia._EjerciciosCopiados.ToArray();
            }
            return _Ejercicio != "Todos" ? new[] { _Ejercicio } : new string[0];
        }

        /// <summary>Borra la carpeta temporal de una restauración (y la que la contiene si queda vacía).</summary>
        public void LimpiarRutaTemporalRestauracion(string tcRutaTemporal)
        {
            if (string.IsNullOrWhiteSpace(tcRutaTemporal))
                return;
            _BorrarCarpeta(tcRutaTemporal);
            string lcPadre = Path.GetDirectoryName(tcRutaTemporal.TrimEnd('\\', '/'));
            if (!string.IsNullOrWhiteSpace(lcPadre) && Path.GetFileName(lcPadre).StartsWith("restaurar_") && Directory.Exists(lcPadre)
                && !Directory.EnumerateFileSystemEntries(lcPadre).Any())
            {
                _BorrarCarpeta(lcPadre);
            }
        }

        /// <summary>
        /// Restaura la copia descomprimida en tcRutaCopia sobre _GrupoDestino (el grupo activo).
        /// Los errores quedan en _ErrorMessage y, con formulario, se muestran.
        /// </summary>
        public void _RestaurarCopia(string tcRutaCopia)
        {
            _ErrorMessage = "";
            string lcGrupoDestino = string.IsNullOrWhiteSpace(_GrupoDestino) ? GrupoEmpresa._CodigoGrupoActual() : _GrupoDestino.Trim();

            // Módulos de la copia que no están instalados
            List<string> laNoInstalados = _ModulosNoInstalados();
            if (laNoInstalados.Count > 0 && _PreguntaModuloNoInstalado != null && !_PreguntaModuloNoInstalado(string.Join(", ", laNoInstalados)))
            {
                _FinRestauracion("Se ha cancelado la restauración de la copia de seguridad.");
                return;
            }

            string lcUsuario, lcPassword;
            bool llConexionSa;
            _DatosConexion(out lcUsuario, out lcPassword);
            if (!_ConectarAdministrador(lcUsuario, out llConexionSa))
            {
                _FinRestauracion("No se ha podido conectar con un usuario administrador de SQL Server. No se continúa con la restauración.");
                return;
            }

            try
            {
                // Comprobaciones de las conexiones con servicios cloud antes de tocar nada
                CopiaSeguridadSXP loSXP = new CopiaSeguridadSXP { _RutaOrigenTempRestauracion = tcRutaCopia, _LicenciaCopia = _Licencia };
                loSXP.OnReconexionEmpresa += lcMensaje => _ReconexionEmpresaSXP?.Invoke(lcMensaje);
                loSXP.OnLicenciaDiferenteDetectada += lcMensaje => _LicenciaDiferenteSXP == null || _LicenciaDiferenteSXP(lcMensaje);
                loSXP.OnMostrarMensajeReconexion += (lcMensaje, loIcono) => _MostrarMensajeReconexionSXP?.Invoke(lcMensaje, loIcono);
                _Progreso("Comprobando servicios cloud ...", 5);
                if (!loSXP.RestaurarProcesosSXP(lcGrupoDestino, true))
                {
                    _FinRestauracion(loSXP._ErrorMessage.Trim());
                    return;
                }

                CopiaSeguridadCloudId loCloudId = new CopiaSeguridadCloudId { _RutaOrigenTempRestauracion = tcRutaCopia };
                loCloudId._ObtenerDatosUnificacionUsuariosActual(lcGrupoDestino);

                // Bases de datos
                Backups loBackups = new Backups(lcGrupoDestino, tcRutaCopia, _Ejercicio, _Grupo, _Sufijo, _LimpiarEjercicios,
                    _EjerciciosMantener ?? new List<string>());
                loBackups._EjerciciosCopiados = _EjerciciosCopiados ?? new List<string>();
                loBackups._ActualizarEstado += (lcEstado, lnPorcentaje) => _Progreso(lcEstado, Math.Max(lnPorcentaje, 1));
                if (!loBackups._RestoreBasesDatosGrupo())
                {
                    _FinRestauracion(loBackups._ErrorMessage);
                    return;
                }
                _QuitarModulos(laNoInstalados, "COMU" + lcGrupoDestino);

                // Carpetas del servidor: las del grupo de la copia pasan a las del grupo destino
                _Progreso("Restaurando carpetas ...", 85);
                List<string> laCarpetasDestino = _CarpetasCopia(lcGrupoDestino);
                List<string> laCarpetasCopia = _CarpetasCopia(_Grupo);
                for (int i = 0; i < laCarpetasCopia.Count; i++)
                {
                    string lcOrigen = Path.Combine(tcRutaCopia, laCarpetasCopia[i]);
                    if (Directory.Exists(lcOrigen))
                        FUNCTIONS.DirectoryCopy(lcOrigen, Path.Combine(_IniServidor(), laCarpetasDestino[i]), true);
                }

                // Datos de los add-ons, servicios cloud y usuarios unificados
                _Progreso("Restaurando datos de los add-ons ...", 90);
                AddonsController.Instance.Methods.CopiaDeSeguridad(2, tcRutaCopia);
                loSXP.RestaurarProcesosSXP(lcGrupoDestino, false);
                loSXP.ReconectarSXP(lcGrupoDestino, false);
                loCloudId.RestaurarProcesosUnificacionUsuarios(lcGrupoDestino);

                _Progreso("Restauración finalizada.", 100);
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                _FinRestauracion(loEx.Message);
                return;
            }
            finally
            {
                // Se vuelve a la conexión del usuario.
                if (llConexionSa)
                    CallaBex.S50.NuevoEjercicio.Clases.Functions._ConectarUsuarioSA(lcUsuario, lcPassword);
            }

            if (_LinkForm && !_RestauracionMultiple)
            {
                FUNCTIONS._MessageBox("La restauración de la copia de seguridad se ha completado. Se procederá a salir de " +
                    Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + ".", "Restaurar copia", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// El usuario "sage50" de la instalación restaura con su conexión. Con otro, hace falta el
        /// usuario sa: con la clave que tenga guardada el formulario, sin clave, o con la que se pida.
        /// </summary>
        private bool _ConectarAdministrador(string tcUsuario, out bool tlConexionSa)
        {
            tlConexionSa = false;
            if ((tcUsuario ?? "").Trim().ToLower() == "sage50")
                return true;

            tlConexionSa = true;
            string lcClave = "";
            _ClaveSqlServer?.Invoke(0, ref lcClave);
            if (CallaBex.S50.NuevoEjercicio.Clases.Functions._ConectarUsuarioSA("sa", lcClave ?? ""))
                return true;

            CallaBex.S50.NuevoEjercicio.frmPassword loPass = new CallaBex.S50.NuevoEjercicio.frmPassword();
            loPass._ShowDialog();
            while (loPass.DialogResult == DialogResult.OK)
            {
                if (CallaBex.S50.NuevoEjercicio.Clases.Functions._ConectarUsuarioSA("sa", loPass._Password))
                {
                    lcClave = loPass._Password;
                    _ClaveSqlServer?.Invoke(1, ref lcClave);
                    return true;
                }
                FUNCTIONS._MessageBox("Contraseña del usuario sa incorrecta", "Contraseña SQL Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                loPass._ShowDialog();
            }

            _ClaveSqlServer?.Invoke(2, ref lcClave);
            tlConexionSa = false;
            return false;
        }

        private static void _DatosConexion(out string tcUsuario, out string tcPassword)
        {
            CallaBex.S50.NuevoEjercicio.Clases.Functions._DatosConexionActual(out tcUsuario, out tcPassword);
        }

        private void _FinRestauracion(string tcError)
        {
            _ErrorMessage = string.IsNullOrWhiteSpace(tcError) ? "Se ha producido un error en la restauración." : tcError;
            DB.Registrar_Error(new Exception("La restauración de la copia de seguridad no se ha completado (" + _ErrorMessage + ")."));
            if (_LinkForm)
            {
                FUNCTIONS._MessageBox("La restauración de la copia de seguridad no se ha completado correctamente." + Environment.NewLine + Environment.NewLine +
                    _ErrorMessage, "Restaurar copia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>Módulos de la copia que esta instalación no tiene (ni cargados ni inactivos).</summary>
        private List<string> _ModulosNoInstalados()
        {
            List<string> laNoInstalados = new List<string>();
            if (_Modulos == null || _Modulos.Count == 0)
                return laNoInstalados;
            HashSet<string> laInstalados = new HashSet<string>(_ModulosInstalados().Keys, StringComparer.OrdinalIgnoreCase);
            laNoInstalados.AddRange(_Modulos.Keys.Where(k => !laInstalados.Contains(k.Trim())));
            return laNoInstalados;
        }

        /// <summary>Quita del grupo restaurado los módulos no instalados: su base de datos y su fila de MODULOS.</summary>
        private static void _QuitarModulos(List<string> taModulos, string tcComunes)
        {
            foreach (string lcModulo in taModulos)
            {
                List<DB.QueryParams> laParams = new List<DB.QueryParams> { new DB.QueryParams("@nombre", lcModulo.Trim(), SqlDbType.NVarChar) };
                DataTable ldtModulo = new DataTable();
                DB.SQLExecParams("SELECT nom_conex FROM " + DB.SQLDatabaseReal(tcComunes, "MODULOS") + " WHERE UPPER(nombre) = UPPER(@nombre)", ref ldtModulo, laParams);
                foreach (DataRow loFila in ldtModulo.Rows)
                    DB._DBRemove(new System.Data.SqlClient.SqlConnection(DB.Conexion), Convert.ToString(loFila["nom_conex"]).Trim());
                DB.SQLExecParams("DELETE FROM " + DB.SQLDatabaseReal(tcComunes, "MODULOS") + " WHERE UPPER(nombre) = UPPER(@nombre)", laParams);
            }
        }

        #endregion

        #region Estáticos

        /// <summary>Nombre que se muestra de cada módulo (add-on) instalado, por su clave.</summary>
        public static Dictionary<string, string> InicializarDiccionarioModulos()
        {
            Dictionary<string, string> loNombres = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<string, IModulo> loModulo in _ModulosInstalados())
            {
                string lcNombre = loModulo.Value == null ? "" : (string.IsNullOrWhiteSpace(loModulo.Value._Nombre2) ? loModulo.Value._Nombre : loModulo.Value._Nombre2);
                loNombres[loModulo.Key] = string.IsNullOrWhiteSpace(lcNombre) ? loModulo.Key : lcNombre.Trim();
            }
            return loNombres;
        }

        /// <summary>
        /// Grupos con información de facturación certificada: los que tienen ficheros en su carpeta
        /// (tcRuta\grupo\...) del add-on de facturación certificada.
        /// </summary>
        public static bool ExisteInformacionFacturacionCertificada(string tcRuta, out List<string> lstGrupos)
        {
            lstGrupos = new List<string>();
            try
            {
                if (!string.IsNullOrWhiteSpace(tcRuta) && Directory.Exists(tcRuta))
                {
                    foreach (string lcCarpeta in Directory.GetDirectories(tcRuta))
                    {
                        if (Directory.EnumerateFiles(lcCarpeta, "*", SearchOption.AllDirectories).Any())
                            lstGrupos.Add(Path.GetFileName(lcCarpeta).Trim());
                    }
                }
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
            }
            return lstGrupos.Count > 0;
        }

        /// <summary>Add-ons instalados (cargados e inactivos) por su nombre.</summary>
        private static Dictionary<string, IModulo> _ModulosInstalados()
        {
            Dictionary<string, IModulo> loModulos = new Dictionary<string, IModulo>(StringComparer.OrdinalIgnoreCase);
            try
            {
                IAddonsManager loManager = AddonsController.Instance.AddonsManager;
                foreach (KeyValuePair<string, object> loAddon in loManager.GetAddons())
                    loModulos[loAddon.Key.Trim()] = loAddon.Value as IModulo;
                foreach (KeyValuePair<string, IModulo> loAddon in loManager.GetInactiveAddons())
                    if (!loModulos.ContainsKey(loAddon.Key.Trim()))
                        loModulos[loAddon.Key.Trim()] = loAddon.Value;
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
            }
            return loModulos;
        }

        /// <summary>Módulos del grupo (COMUNES!MODULOS) y si están activados.</summary>
        private static Dictionary<string, bool> _ModulosGrupo(string tcGrupo)
        {
            Dictionary<string, bool> loModulos = new Dictionary<string, bool>();
            DataTable ldtModulos = new DataTable();
            DB.SQLExec("SELECT nombre FROM " + DB.SQLDatabaseReal("COMU" + tcGrupo, "MODULOS"), ref ldtModulos, 0, false);
            foreach (DataRow loFila in ldtModulos.Rows)
            {
                string lcNombre = Convert.ToString(loFila["nombre"]).Trim().ToUpper();
                if (lcNombre.Length > 0 && !loModulos.ContainsKey(lcNombre))
                    loModulos.Add(lcNombre, EW_GLOBAL._ModuloActivo(lcNombre));
            }
            return loModulos;
        }

        /// <summary>
        /// Carpetas del servidor que lleva la copia según las opciones, relativas a la ruta del
        /// servidor y en el mismo orden para cualquier grupo.
        /// </summary>
        private List<string> _CarpetasCopia(string tcGrupo)
        {
            List<string> laCarpetas = new List<string>();
            if (_Reports)
                laCarpetas.Add("Reports");
            if (_Imagenes)
                laCarpetas.Add("Imagenes");
            if (_DocumentosExportados)
                laCarpetas.Add(Path.Combine("DOCS_SAGE", tcGrupo));
            if (_FacturasElectronicas)
                laCarpetas.Add(Path.Combine("FacturaE", tcGrupo));
            return laCarpetas;
        }

        private static string _IniServidor()
        {
            return Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim();
        }

        private static string _RutaTemporalCopia(string tcNombre)
        {
            return Path.Combine(_IniServidor(), CARPETA_TEMPORAL, tcNombre);
        }

        private static void _PrepararCarpeta(string tcRuta)
        {
            _BorrarCarpeta(tcRuta);
            Directory.CreateDirectory(tcRuta);
        }

        private static void _BorrarCarpeta(string tcRuta)
        {
            try
            {
                if (Directory.Exists(tcRuta))
                    Directory.Delete(tcRuta, true);
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
            }
        }

        #endregion

        /// <summary>
        /// Avisa del progreso. Si el usuario ha pedido cancelar (el manejador lo devuelve), marca la
        /// copia como cancelada y la detiene.
        /// </summary>
        private void _Progreso(string tcEstado, int tnPorcentaje)
        {
            bool llCancelada = _CopiaCancelada;
            _ActualizarEstado?.Invoke(tcEstado, tnPorcentaje, ref llCancelada);
            if (llCancelada)
            {
                _CopiaCancelada = true;
                throw new nortatro.CancelarCopiaException();
            }
        }
    }
}
