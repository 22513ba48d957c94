/*
 * Receives offline synchronization data for a branch into the local databases. One entry point
 * downloads the branch control tables and the variables file as XML, bulk-inserts them into
 * OFFLINE and returns the SUCURSALES table. The other lists the remote zip files for a branch and
 * runs each one through a fixed sequence: validation, backup, data import, copying of
 * certification files and cleanup. The methods share static state from the base class, such as the
 * log id, _offlineConfig, the progress text and percentage fields, the temp folder and the
 * exercise fields, so each one relies on what earlier calls set. Log entries go through a
 * Log_comoff repository taken from a unit of work, which is saved in batches and disposed at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.UnitOfWork;
using brinoria.@global;
using brinoria.cliente.Clases;
using brinoria.db;
using brinoria.functions;
using brinoria.functions.Clases.DiccionariosLoader;
using DependencyInjection = brinoria.global.DependencyInjection;

namespace gardenix.offline.Negocio.Clases
{
  [ExcludeFromCodeCoverage]
  internal partial class OfflineDownloader : OfflineUpAndDown
  {
    /// <summary>
    /// Genera un nuevo identificador de log para la comunicación.
    /// </summary>
    internal static bool Download_Control_Files(int idConf, string tcSucursal)
    {
      // Both parameters are ignored. Only the shared log id is replaced, so entries written later
      // by Download_Control_Files_And_Get_Sucursales or Recibir_Datos are grouped under it. The
      // method always returns true.
      _cIdLog = _offlineConfig.GenerarRandomId();

      return true;
    }

    /// <summary>
    /// Downloads the branch control tables and the variables file for the configuration tnIdConf
    /// and returns the downloaded SUCURSALES table. The bar is initialised with 10, and each of the
    /// five downloads (four tables plus variables) advances it once.
    /// </summary>
    internal static DataTable Download_Control_Files_And_Get_Sucursales(int tnIdConf, string tcSucursal)
    {
      IOfflineUnitOfWork unitOfWork = DependencyInjection.DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>();
      ILog_comoffRepository logRepository = unitOfWork.Log_comoffRepository;
      OfflineDatosComunicaciones datos = new OfflineDatosComunicaciones();

      // Removing before adding leaves exactly one subscription of each handler, even when an
      // earlier run left them attached. Removing a handler that is not attached has no effect on a
      // C# event.
      _Mostrar_Progreso_Async -= OfflineDownloader__Mostrar_Progreso_Async;
      _Porcen_Progreso_Async -= OfflineDownloader__Porcen_Progreso_Async;
      _Mostrar_Progreso_Async += OfflineDownloader__Mostrar_Progreso_Async;
      _Porcen_Progreso_Async += OfflineDownloader__Porcen_Progreso_Async;

      // Reuses the id set by Download_Control_Files so that both calls log under the same id. A
      // new id is generated only when the field is null, empty or whitespace.
      if (string.IsNullOrWhiteSpace(_cIdLog))
        _cIdLog = _offlineConfig.GenerarRandomId();
      ComprobacionesPrevias(tnIdConf);

      // datos carries the context that GetTablaOffline and the log DTOs read. It is filled the
      // same way as the first block of EstablecerConfiguracion, but the dates, central flag,
      // notification settings and backup settings are left unset.
      datos._Log_ComoffID = _cIdLog;
      datos._IdConf = tnIdConf;
      datos._MultConf = DB.SQLValor("MULTCONF", "IDCONF", tnIdConf.ToString(), "CODIGO", "OFFLINE").ToString();
      datos._Usuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();
      datos._BdOffline = clsOfflineUtils.ObtenerNombreBdReal("OFFLINE");
      datos._Sucursal = tcSucursal;
      datos._PathFolderInicial = TempFolderName;
      datos._IniServidor = DB._GetVariable("wc_iniservidor").ToString().ToLower();
      // Articles sending counts as enabled only when the stored text equals ".T." exactly. The
      // comparison is case-sensitive, so ".t." or " .T." gives false.
      datos._EnvioArticulos = _offlineConfig.GetValorVariable(EnumVariables.ENVIOARTICULOS).Equals(".T.");

      InicializarBarraProgreso(10);

      // Every table follows the same pattern: set the detail and progress text, advance the bar,
      // download the XML with GetTablaOffline, then bulk-insert it into OFFLINE. The order is
      // SUCURALM, SUCURLET, SUCURCAJA, SUCURSALES.
      _TextStepDetalle = "Recibiendo fichero sucuralm.xml";
      _TextStepProgreso = _TextStepDetalle;
      _PorcenProgreso = IncrementarBarraProgreso();

      DataTable sucursalM = GetTablaOffline("OFFLINE", "SUCURALM", FormatoExportacion.XML, datos, logRepository);
      InsertarTablaBaseDatosBulk(sucursalM, "OFFLINE", "SUCURALM", false, true);

      _TextStepDetalle = "Recibiendo fichero sucurlet.xml";
      _TextStepProgreso = _TextStepDetalle;
      _PorcenProgreso = IncrementarBarraProgreso();

      DataTable sucurlet = GetTablaOffline("OFFLINE", "SUCURLET", FormatoExportacion.XML, datos, logRepository);
      InsertarTablaBaseDatosBulk(sucurlet, "OFFLINE", "SUCURLET", false, true);

      _TextStepDetalle = "Recibiendo fichero sucurcaja.xml";
      _TextStepProgreso = _TextStepDetalle;
      _PorcenProgreso = IncrementarBarraProgreso();

      DataTable sucurcaja = GetTablaOffline("OFFLINE", "SUCURCAJA", FormatoExportacion.XML, datos, logRepository);
      InsertarTablaBaseDatosBulk(sucurcaja, "OFFLINE", "SUCURCAJA", false, true);

      _TextStepDetalle = "Recibiendo fichero sucursales.xml";
      _TextStepProgreso = _TextStepDetalle;
      _PorcenProgreso = IncrementarBarraProgreso();

      DataTable sucursales = GetTablaOffline("OFFLINE", "SUCURSALES", FormatoExportacion.XML, datos, logRepository);
      InsertarTablaBaseDatosBulk(sucursales, "OFFLINE", "SUCURSALES", false, true);

      // Advances the bar a fifth time and stores ULTIMOLOG from the received variables, both in
      // the configuration and in datos.
      RecibirOfflineVariables(datos, logRepository);

      // Persists whatever GetTablaOffline and RecibirOfflineVariables added through logRepository.
      // The unit of work is disposed only after that.
      unitOfWork.SaveChanges();

      unitOfWork.Dispose();

      // Detaching here stops progress events raised later elsewhere from reaching this class's
      // handlers.
      _Mostrar_Progreso_Async -= OfflineDownloader__Mostrar_Progreso_Async;
      _Porcen_Progreso_Async -= OfflineDownloader__Porcen_Progreso_Async;

      return sucursales;
    }

    /// <summary>
    /// Only the ULTIMOLOG row is used; every other variable row is ignored. Its value is stored in
    /// the configuration as type "C" even when it is not numeric. It is then parsed into
    /// datos._UltimoLog, and a value such as "abc" or "" falls back to 6, the same default
    /// EstablecerConfiguracion uses. A null or empty table changes nothing.
    /// </summary>
    private static void RecibirOfflineVariables(OfflineDatosComunicaciones datos, ILog_comoffRepository logRepository)
    {
      DataTable offlineVariables = new DataTable();

      _TextStepDetalle = "Recibiendo fichero variables.xml";
      _TextStepProgreso = _TextStepDetalle;
      _PorcenProgreso = IncrementarBarraProgreso();

      offlineVariables = GetTablaOffline("OFFLINE", "VARIABLES", FormatoExportacion.XML, datos, logRepository);
      if (offlineVariables != null && offlineVariables.Rows.Count > 0)
        foreach (DataRow offvar in offlineVariables.Rows)
        {
          // Both the name and the value are trimmed, so a padded name such as "ULTIMOLOG   " still
          // matches.
          if (offvar.Field<string>("VARIABLE").Trim() == "ULTIMOLOG")
          {
            _offlineConfig.InsertOrUpdateVariable(EnumVariables.ULTIMOLOG, offvar.Field<string>("VALOR").Trim(), "C");
            try
            {
              datos._UltimoLog = Convert.ToInt32(offvar.Field<string>("VALOR").Trim());
            }
            catch
            {
              datos._UltimoLog = 6;
            }
          }
        }
    }

    /// <summary>
    /// Copies the message into _offBase's detail text. Any exception, including one caused by
    /// _offBase being null, is swallowed, so a progress update cannot stop the download.
    /// </summary>
    private static void OfflineDownloader__Mostrar_Progreso_Async(string message)
    {
      try
      {
        _offBase._TextStepDetalle = message;
      }
      catch (Exception ex)
      {
      }
    }

    /// <summary>
    /// Writes the message and percentage to _offBase only when it is set. Exceptions raised by the
    /// setters are swallowed.
    /// </summary>
    private static void OfflineDownloader__Porcen_Progreso_Async(Decimal porcen, string message)
    {
      try
      {
        if (_offBase != null)
        {
          _offBase._TextStepProgreso = message;
          _offBase._PorcenProgreso = porcen;
        }
      }
      catch (Exception ex)
      {
      }
    }

    /// <summary>
    /// Recepción de los ficheros de datos.
    /// </summary>
    internal static bool Download_Offline_Files(clsOfflineUtils.ReportProgress progressReporter, DateTime tdFechaMin,
      DateTime tdFechaMax, string tcSucursal, bool tlImagenes, bool tlAnterior, bool isCentral, int idConf, bool tlInicial = false, Dictionary<int, bool> prioridades = null)
    {
      // Detaches before attaching for the same reason as in
      // Download_Control_Files_And_Get_Sucursales. progressReporter, tlAnterior and tlInicial are
      // not passed on to Recibir_Datos.
      _Mostrar_Progreso_Async -= OfflineDownloader__Mostrar_Progreso_Async;
      _Porcen_Progreso_Async -= OfflineDownloader__Porcen_Progreso_Async;

      _Mostrar_Progreso_Async += OfflineDownloader__Mostrar_Progreso_Async;
      _Porcen_Progreso_Async += OfflineDownloader__Porcen_Progreso_Async;

      //Si no se ejecuta, no se borran los ficheros temporales correctamente.
      _cTempFolderName = string.Empty;

      // The folder must exist before Recibir_Datos runs, because EstablecerConfiguracion records
      // TempFolderName as the initial path for the whole reception.
      if (!Directory.Exists(TempFolderName))
        Directory.CreateDirectory(TempFolderName);

      // The result is false only when some file's pre-validation returns a negative value. Every
      // other path, including the case with no files, returns true.
      bool response = Recibir_Datos(tcSucursal, tlImagenes, tdFechaMin, tdFechaMax, isCentral, idConf, prioridades);

      _Mostrar_Progreso_Async -= OfflineDownloader__Mostrar_Progreso_Async;
      _Porcen_Progreso_Async -= OfflineDownloader__Porcen_Progreso_Async;

      return response;
    }

    /// <summary>
    /// Processes each remote zip file in list order. Each file is checked against the name pattern,
    /// downloaded, validated, backed up, has deletions applied, has its tables imported, has its
    /// reception dates updated, triggers a notification and is then cleaned up. After the loop the
    /// method recalculates client risk (central only) and reloads the company dictionaries.
    /// </summary>
    private static bool Recibir_Datos(string tcSucursal, bool _tlImagenes, DateTime tdFechaMin, DateTime tdFechaMax, bool isCentral, int idConf, Dictionary<int, bool> prioridades = null)
    {
      IOfflineUnitOfWork unitOfWork = DependencyInjection.DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>();
      ILog_comoffRepository logRepository = unitOfWork.Log_comoffRepository;

      _tablaOld = string.Empty;

      ReestablecerInfoConfig();

      bool response = true;
      // The sign of validaciones decides the flow. Zero continues with the file. A positive value
      // logs, notifies and skips to the next file. A negative value aborts the whole reception
      // with false.
      int validaciones = 0;

      string tipoFichero = string.Empty;
      OfflineDatosComunicaciones datos = EstablecerConfiguracion(tcSucursal, tdFechaMin, tdFechaMax, isCentral, idConf, logRepository);

      // With no files, the method logs result 2 with the branch code and the NOMBRE read from
      // SUCURSALES, then saves, notifies and disposes. A branch run returns true at once. A
      // central run falls through: the loop does nothing, but the risk recalculation and the
      // dictionary reload still run.
      List<string> listFiles = DescargarListaFicheros(tcSucursal, isCentral, idConf);
      if (listFiles.Count == 0)
      {
        Log_comoffDto log = logRepository.GetDto(datos);
        log.TipoDato = "01";
        log.Resultado = 2;
        log.Detalle = string.Format("No existen ficheros de datos en la carpeta de FTP o OneDrive de la sucursal {0} - {1}, por lo que no se realizará ninguna recepción de datos de dicha sucursal.",
          tcSucursal, DB.SQLValor("SUCURSALES", "CODIGO", tcSucursal, "NOMBRE", "OFFLINE").ToString().TrimEnd());
        logRepository.Insert(log);


        _TextStepDetalle = string.Format("No existen ficheros de datos en la carpeta de FTP o OneDrive de la sucursal {0}", tcSucursal);
        unitOfWork.SaveChanges();

        EnvioEmailNotificacion("", datos, logRepository);

        unitOfWork.SaveChanges();
        unitOfWork.Dispose();

        // Si las sucursales no tiene ficheros, retornamos como correcto, no hacemos el recálculo de riesgos de cliente
        if (!isCentral)
          return true;
      }

      foreach (string file in listFiles)
      {
        // A file whose name fails the pattern check is logged with result 3 and skipped. The bar
        // still advances by one step.
        if (!ValidarPatronNombreArchivo(file))
        {
          Log_comoffDto log = logRepository.GetDto(datos);
          log.TipoDato = "01";
          log.Resultado = 3;
          log.Detalle = string.Format("El fichero {0} no cumple con el patrón de nombre esperado.", file);
          logRepository.Insert(log);
          unitOfWork.SaveChanges();

          _TextStepDetalle = string.Format("El fichero {0} no cumple con el patrón de nombre esperado.", file);
          _TextStepProgreso = _TextStepDetalle;
          _PorcenProgreso = IncrementarBarraProgreso();
        }
        else
        {
          // The type letter is taken from the file name without its extension. "i" is logged as
          // "Carga inicial"; any other letter is logged as a data send. _TipoCom is set back to 3
          // for every file.
          tipoFichero = clsOfflineUtils.ObtenerTipoFichero(Path.GetFileNameWithoutExtension(file));
          datos._TipoCom = 3;

          // conCargaInicial only moves from false to true. Once any file in this run has type "i",
          // it stays true for the remaining files, and it is not reset in this method.
          conCargaInicial = conCargaInicial || tipoFichero == "i";

          // When GetFicheroZip returns false, the file is skipped: nothing is logged here and none
          // of the cleanup steps run for it.
          if (GetFicheroZip(file, datos))
          {
            Log_comoffDto log = logRepository.GetDto(datos);
            log.TipoDato = "01";
            log.Resultado = 1;
            log.Detalle = string.Format("Iniciando proceso de rececepción del fichero de {0}, con fecha {1}, fichero {2}.",
              tipoFichero == "i" ? "Carga inicial" : "Envío de datos", clsOfflineUtils.ObtenerFechaFicheroDatos(file), file);
            logRepository.Insert(log);

            validaciones = Validaciones_Previas(datos, logRepository);
            if (validaciones != 0)
            {
              unitOfWork.SaveChanges();
              EnvioEmailNotificacion(file, datos, logRepository);
              unitOfWork.SaveChanges();

              // Before this check the validation results have already been saved, and the
              // notification has been sent, for both positive and negative outcomes.
              if (validaciones < 0)
              {
                unitOfWork.Dispose();
                return false;
              }

              continue;
            }

            // The backup is taken only after validation passes, so a rejected file is never backed
            // up.
            SaveBackup(file, datos, logRepository);
            if (tipoFichero == "i")
            {
              // Sólo en carga inicial, porque en incremental ya nos aseguramos antes que existan las variables.
              // Para solo en carga inicial, recibimos directamente el fichero sucurvar en la variable datos.
              RecibirOfflineVariables(datos, logRepository);
            }

            // In an initial load this runs after RecibirOfflineVariables, so datos._UltimoLog
            // already holds the received value. In other loads it keeps the value read in
            // EstablecerConfiguracion.
            VaciarUltimoLog(datos, logRepository);

            // Cambiar de ejercicio antes de procesar cualquier dato
            if (_ejercicioNew != _ejercicioActual)
            {
              // This switch and the reverse one below bracket the deletions, the data updates and
              // the table import. Any new step that must read company data for the file's exercise
              // belongs between them.
              FUNCTIONS.CambiarEjercicio(_ejercicioActual, _ejercicioNew);
            }

            Tratamiento_Deletenet(datos, logRepository);

            // datos._IsCentral, copied from isCentral in EstablecerConfiguracion, selects whether
            // server data or branch data is updated.
            if (datos._IsCentral)
            {
              Actualizar_Datos_Servidor(datos, logRepository);
            }
            else
            {
              Actualizar_Datos_Sucursales(datos, logRepository);
            }

            EjecutarProcesoRecepcion(datos, tipoFichero, logRepository);

            // Restablecemos el ejercicio de empresa
            if(_ejercicioNew != _ejercicioActual)
            {
              FUNCTIONS.CambiarEjercicio(_ejercicioNew, _ejercicioActual);
            }

            // The reception dates are updated only after the import and the exercise restore
            // complete. The branch update also receives the file type.
            Actualizar_Fecha_Recepcion_Multiconf(datos);
            Actualizar_Fecha_Recepcion_Sucursales(datos, tipoFichero, logRepository);

            // After an initial load, the current local time is stored as text with type "D".
            if (tipoFichero == "i")
            {
              _offlineConfig.InsertOrUpdateVariable(EnumVariables.HORA_CARGAINI, Convert.ToString(DateTime.Now), "D");
            }

            // Saves before the email is sent. The second save below persists anything logged by
            // the email and cleanup steps.
            unitOfWork.SaveChanges();
            EnvioEmailNotificacion(file, datos, logRepository);

            DeleteFicheroZip(file, datos);
            Eliminar_Carpetas_Temporales(datos, logRepository);
            EliminarDataBaseTemporal();
            unitOfWork.SaveChanges();
          }
        }
      }

      // Runs once after all files rather than once per file, so pending risk entries from several
      // files are handled together.
      EjecutarRecalculoRiesgoCliente(datos);

      unitOfWork.Dispose();

      // Protegemos las importaciones por si abortas el proceso
      EW_GLOBAL._Empresa = null;
      // Dictionaries are loaded with the cash register when _cCaja is set, and by company only
      // otherwise. A new Empresa for _cEmpresa is then assigned and the dictionaries are reloaded.
      if (string.IsNullOrWhiteSpace(_cCaja))
        DiccionariosLoader.CargarDiccionarios(_cEmpresa);
      else
        DiccionariosLoader.CargarDiccionarios(_cEmpresa, _cCaja);
      EW_GLOBAL._Empresa = new brinoria.empresa.Empresa(_cEmpresa);

      DiccionariosLoader.ReCargarDiccionarios();

      return response;
    }

    /// <summary>
    /// Only the central receiver recalculates; a branch returns before touching ACTRIESGO. DISTINCT
    /// keeps one call per company and client: rows (01,C1), (01,C1), (02,C1) give two
    /// recalculations.
    /// </summary>
    private static void EjecutarRecalculoRiesgoCliente(OfflineDatosComunicaciones datos)
    {
      if (!datos._IsCentral)
        return;
      DataTable actriesgo = new DataTable();
      DB.SQLExec(string.Format(@"SELECT DISTINCT EMPRESA, CODIGO FROM {0}", DB.SQLDatabase("OFFLINE", "ACTRIESGO")), ref actriesgo);
      if (actriesgo != null && actriesgo.Rows.Count > 0)
      {
        _TextStepDetalle = "Recalculando riesgo de clientes";
        _TextStepProgreso = _TextStepDetalle;
        _PorcenProgreso = IncrementarBarraProgreso();
        clsLimiteCredito _objLimCred = new clsLimiteCredito();
        foreach (DataRow actriesgoDr in actriesgo.Rows)
        {
          _objLimCred._RecalcularRiesgoClienteOffline(actriesgoDr["empresa"].ToString(), actriesgoDr["codigo"].ToString());
        }

        // Dispose is called only inside the branch where the object was created.
        _objLimCred.Dispose();
      }
      // ACTRIESGO is emptied even when it had no rows. If a recalculation throws, this delete is
      // not reached and the pending rows stay for the next run.
      DB.SQLExec(string.Format(@"DELETE FROM {0}", DB.SQLDatabase("OFFLINE", "ACTRIESGO")));
    }

    /// <summary>
    /// Lists the remote folder "SUCURNET" plus the branch code for the configuration and keeps the
    /// entries whose name contains ".zip". The central receiver drops types "c" and "i", and a
    /// branch drops type "s". Remote order is kept.
    /// </summary>
    private static List<string> DescargarListaFicheros(string tcSucursal, bool isCentral, int tnIdConf)
    {
      List<string> remotelistFiles = UploadManager.GetListFiles("SUCURNET" + tcSucursal, tnIdConf);
      List<string> listFiles = new List<string>();
      string tipoFichero = string.Empty;

      for (int i = 0; i < remotelistFiles.Count; i++)
      {
        // Contains is case-sensitive and matches anywhere in the name, so "a.ZIP" is skipped and
        // "a.zip.old" is kept.
        if (remotelistFiles[i].Contains(".zip"))
        {
          tipoFichero = clsOfflineUtils.ObtenerTipoFichero(Path.GetFileNameWithoutExtension(remotelistFiles[i]));
          if ((isCentral && (tipoFichero == "c" || tipoFichero == "i")) || (!isCentral && tipoFichero == "s")) continue;
          listFiles.Add(remotelistFiles[i]);
        }
      }

      return listFiles;
    }

    /// <summary>
    /// Inicializa la estructura de datos del proceso con la configuración de comunicaciones, notificaciones y copia de seguridad.
    /// </summary>
    private static OfflineDatosComunicaciones EstablecerConfiguracion(string tcSucursal, DateTime tdFechaMin,
      DateTime tdFechaMax, bool isCentral, int idConf, ILog_comoffRepository logRepository)
    {
      OfflineDatosComunicaciones datos = new OfflineDatosComunicaciones();

      // Replaces the shared _offlineConfig with the injected instance. The later reads in this
      // file, such as RecibirOfflineVariables and the HORA_CARGAINI update, use this instance.
      _offlineConfig = DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();

      datos._Log_ComoffID = _cIdLog;
      datos._IdConf = idConf;
      datos._MultConf = DB.SQLValor("MULTCONF", "IDCONF", idConf.ToString(), "CODIGO", "OFFLINE").ToString();
      datos._Usuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();
      datos._BdOffline = clsOfflineUtils.ObtenerNombreBdReal("OFFLINE");
      datos._Sucursal = tcSucursal;
      datos._PathFolderInicial = TempFolderName;
      datos._IniServidor = DB._GetVariable("wc_iniservidor").ToString().ToLower();
      datos._EnvioArticulos = _offlineConfig.GetValorVariable(EnumVariables.ENVIOARTICULOS).Equals(".T.");

      datos._FechaInicial = tdFechaMin;
      datos._FechaFinal = tdFechaMax;
      datos._IsCentral = isCentral;
      datos._TipoCom = 3;

      // The four notification settings come from the MULTCONF row matching idConf in OFFLINE.
      datos._NotificacionEnvio = Convert.ToBoolean(DB.SQLValor("MULTCONF", "IDCONF", idConf.ToString(), "NOTIFICAEN", "OFFLINE"));
      datos._EmailNotificacionEnvio = Convert.ToString(DB.SQLValor("MULTCONF", "IDCONF", idConf.ToString(), "EMAILNOTEN", "OFFLINE"));
      datos._NotificacionRecepcion = Convert.ToBoolean(DB.SQLValor("MULTCONF", "IDCONF", idConf.ToString(), "NOTIFICARE", "OFFLINE"));
      datos._EmailNotificacionRecepcion = Convert.ToString(DB.SQLValor("MULTCONF", "IDCONF", idConf.ToString(), "EMAILNOTRE", "OFFLINE"));
      try
      {
        // Falls back to 6 whenever Convert.ToInt32 throws, which matches RecibirOfflineVariables.
        datos._UltimoLog = Convert.ToInt32(_offlineConfig.GetValorVariable(EnumVariables.ULTIMOLOG));
      }
      catch
      {
        datos._UltimoLog = 6;
      }

      // BACKUP_RECEP holds three pipe-separated fields: flag, path and file count. For example,
      // ".t.|D:\Copias  |5" gives _Backup true (the flag is upper-cased before comparing), the
      // path "D:\Copias" and 5 files.
      string[] Configuracion_Backup = _offlineConfig.GetValorVariable(EnumVariables.BACKUP_RECEP).Split('|');

      try
      {
        // Any other field count leaves the backup fields at their defaults without logging. A
        // non-numeric count throws after _Backup and _BackupPath are already set, and that error
        // is logged with result 2.
        if (Configuracion_Backup.Length == 3)
        {
          datos._Backup = Configuracion_Backup[0].ToUpper() == ".T." ? true : false;
          datos._BackupPath = Configuracion_Backup[1].TrimEnd();
          datos._BackupNumArchivos = Convert.ToInt32(Configuracion_Backup[2]);
        }
      }
      catch
      {
        Log_comoffDto log = logRepository.GetDto(datos);
        log.TipoDato = "01";
        log.Resultado = 2;
        log.Detalle = string.Format("Error al leer la configuración de la variable {0}", EnumVariables.BACKUP_RECEP);
        logRepository.Insert(log);
      }

      return datos;
    }

    #region Recepcion tablas

    /// <summary>
    /// Reads the configured reception tables and makes two passes over the rows whose visicond
    /// evaluates true. The first pass handles the "_CREATED" files of every table, and the second
    /// the "_MODIFIED" files. Afterwards come costs, invoice cancellations, branch-only risk
    /// records, images and certification files.
    /// </summary>
    private static void EjecutarProcesoRecepcion(OfflineDatosComunicaciones datos, string tcTipoRecepcion, ILog_comoffRepository logRepository)
    {
      DataTable dt = ObtenerDatosRecepcion(datos._IdConf);

      string tablaRelacionada = string.Empty;

      Log_comoffDto log = logRepository.GetDto(datos);
      log.TipoDato = "01";
      log.Resultado = 1;
      log.Detalle = string.Format("Obtener configuración de {0} para la sucursal {1}.",
        tcTipoRecepcion == "i" ? "la carga inicial" : "datos", datos._Sucursal);
      logRepository.Insert(log);

      // Creamos una base de datos temporal para descomprimir los ficheros .bak generados en la exportación para este WS
      CrearDataBaseTemporal(datos._Sucursal);

      // The bar gets one step per configured row, so 25 rows give 25 steps. A null table uses 99
      // steps and zero rows use 100.
      decimal porcenBarra = dt != null ? Convert.ToDecimal(dt.Rows.Count) : 99.0m;
      porcenBarra = porcenBarra == 0 ? 100 : porcenBarra;
      InicializarBarraProgreso(Convert.ToInt32(porcenBarra));
      // A null result becomes an empty table so that both loops simply do nothing.
      if (dt == null)
        dt = new DataTable();

      foreach (DataRow tablaDatos in dt.Rows)
      {
        if (clsOfflineUtils.EvaluarCondicion(tablaDatos.Field<string>("visicond").TrimEnd().ToLower()))
        {
          RegistroTabRel registroTabCreated = ComprobarFicheros(tablaDatos, "_CREATED");
          //FICHEROS NUEVOS
          tablaRelacionada = TratarTablasRecepcion(datos, registroTabCreated, logRepository);

          // When the import returns a related table name, that table is imported as an OFFLINE
          // secondary table with the same suffix, key, name and priority.
          if (!string.IsNullOrWhiteSpace(tablaRelacionada))
          {
            RegistroTabRel registroTabCreatedRel = new RegistroTabRel();
            registroTabCreatedRel._DBSecundaria = "OFFLINE";
            registroTabCreatedRel._TablaSecundaria = tablaRelacionada;
            registroTabCreatedRel._Sufijo = registroTabCreated._Sufijo;
            registroTabCreatedRel._Clave = registroTabCreated._Clave;
            registroTabCreatedRel._Nombre = registroTabCreated._Nombre;
            registroTabCreatedRel._Prioridad = registroTabCreated._Prioridad;

            TratarTablasRecepcion(datos, registroTabCreatedRel, logRepository);
          }

          if (!string.IsNullOrWhiteSpace(registroTabCreated._DBPrincipal) && !string.IsNullOrWhiteSpace(registroTabCreated._DBSecundaria))
          {
            // A second related table is looked up by "database!table" of the secondary table, and
            // only when both databases are set. The first pass's result in tablaRelacionada is
            // overwritten.
            tablaRelacionada = _offlineConfig.ObtenerTablaControlRelacionada(registroTabCreated._DBSecundaria + "!" + registroTabCreated._TablaSecundaria);
            if (!string.IsNullOrWhiteSpace(tablaRelacionada))
            {
              RegistroTabRel registroTabCreatedRel = new RegistroTabRel();
              registroTabCreatedRel._DBSecundaria = "OFFLINE";
              registroTabCreatedRel._TablaSecundaria = tablaRelacionada;
              registroTabCreatedRel._Sufijo = registroTabCreated._Sufijo;
              registroTabCreatedRel._Clave = registroTabCreated._Clave;
              registroTabCreatedRel._Nombre = registroTabCreated._Nombre;
              registroTabCreatedRel._Prioridad = registroTabCreated._Prioridad;

              TratarTablasRecepcion(datos, registroTabCreatedRel, logRepository);
            }
          }
        }
      }

      foreach (DataRow tablaDatos in dt.Rows)
      {
        if (clsOfflineUtils.EvaluarCondicion(tablaDatos.Field<string>("visicond").TrimEnd().ToLower()))
        {
          //FICHEROS ACTUALIZADOS
          RegistroTabRel registroTabModified = ComprobarFicheros(tablaDatos, "_MODIFIED");
          // In this pass only the main table of each row is processed; no related tables are
          // followed.
          tablaRelacionada = TratarTablasRecepcion(datos, registroTabModified, logRepository);
        }
      }

      // The bar is reinitialised with 10 steps for the post-import steps.
      InicializarBarraProgreso(10);

      TratarRegistrosPartesCostes();
      TratarRegistrosAnualacionFacturasVerifactu();
      // Branches handle risk records here. The central receiver recalculates in
      // EjecutarRecalculoRiesgoCliente after all files instead.
      if (!datos._IsCentral)
      {
        TratarRegistrosRiesgoCliente();
      }

      // Guardamos las imagenes en disco, una vez recibidas correctamente en el directorio temporal.
      ProcesarImagenesRecibidas(datos, logRepository);

      ProcesarFicherosCertificacion();
    }

    /// <summary>
    /// Copies certification files received in the temp folder to the server module folders. Each of
    /// three optional source folders has one subfolder per company. Destination folders are created
    /// as needed and mirror the relative subfolder. Same-named files are overwritten, and a failed
    /// copy is ignored.
    /// </summary>
    private static void ProcesarFicherosCertificacion()
    {
      string tcCodigoGrupo = brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual(),
        path1 = Path.Combine(TempFolderName, "XMLVERIFACTU"),
        path2 = Path.Combine(TempFolderName, "XMLTICKETBAI"),
        path3 = Path.Combine(TempFolderName, "XMLBATUZ"),
        cPath = string.Empty,
        cPathDestino = string.Empty,
        tcAny = EW_GLOBAL._GetVariable("wc_any").ToString(),
        tcEmpresa = string.Empty,
        tcNombreArchivoDestino = string.Empty;

      DirectoryInfo[] listDir;
      string[] carpetas, carpetasBatuz;

      if (Directory.Exists(path1))
      {
        DirectoryInfo directoryInfo = new DirectoryInfo(path1);
        listDir = directoryInfo.GetDirectories();

        // For this source the subfolders sit directly under the company folder, not under
        // "ficheros". Their destination adds the year from wc_any:
        // root/MODULOS/FACTUCERT/group/company/year.
        carpetas = new string[] { "C_E", Path.Combine("Envio", "Respuesta") };

        foreach (DirectoryInfo _dirInfo in listDir)
        {
          tcEmpresa = _dirInfo.Name;
          cPathDestino = Path.Combine(DB._GetVariable("wc_iniservidor").ToString().ToLower(), "MODULOS", "FACTUCERT", tcCodigoGrupo, tcEmpresa, tcAny );
          if (!Directory.Exists(cPathDestino))
          {
            Directory.CreateDirectory(cPathDestino);
          }

          foreach (string carpeta in carpetas)
          {
            cPath = Path.Combine(_dirInfo.FullName, carpeta);
            if (Directory.Exists(cPath))
            {
              if (!Directory.Exists(Path.Combine(cPathDestino, carpeta)))
              {
                Directory.CreateDirectory(Path.Combine(cPathDestino, carpeta));
              }

              DirectoryInfo directorioOrigen = new DirectoryInfo(cPath);
              foreach (FileInfo fileInfo in directorioOrigen.GetFiles())
              {
                tcNombreArchivoDestino = Path.Combine(cPathDestino, carpeta, fileInfo.Name);
                try
                {
                  // Overwrite is true, so a file already at the destination is replaced. An error
                  // on one file is ignored and the loop moves on to the next.
                  System.IO.File.Copy(fileInfo.FullName, tcNombreArchivoDestino, true);
                }
                catch (Exception ex)
                {
                }
              }
            }
          }
        }
      }

      if (Directory.Exists(path2))
      {
        DirectoryInfo directoryInfo = new DirectoryInfo(path2);
        listDir = directoryInfo.GetDirectories();

        // The empty entry makes Path.Combine point at "ficheros" itself, so files directly under
        // it go to the company folder root. The destination has no year segment.
        carpetas = new string[] { "", "Respuesta", "Anulados", Path.Combine("Anulados", "Respuesta")};

        foreach (DirectoryInfo _dirInfo in listDir)
        {
          tcEmpresa = _dirInfo.Name;
          cPathDestino = Path.Combine(DB._GetVariable("wc_iniservidor").ToString().ToLower(), "MODULOS", "FACTUCERT", tcCodigoGrupo, tcEmpresa);
          if (!Directory.Exists(cPathDestino))
          {
            Directory.CreateDirectory(cPathDestino);
          }

          foreach (string carpeta in carpetas)
          {
            cPath = Path.Combine(_dirInfo.FullName, "ficheros", carpeta);
            if (Directory.Exists(cPath))
            {
              if (!Directory.Exists(Path.Combine(cPathDestino, carpeta)))
              {
                Directory.CreateDirectory(Path.Combine(cPathDestino, carpeta));
              }

              DirectoryInfo directorioOrigen = new DirectoryInfo(cPath);
              foreach (FileInfo fileInfo in directorioOrigen.GetFiles())
              {
                tcNombreArchivoDestino = Path.Combine(cPathDestino, carpeta, fileInfo.Name);
                try
                {
                  System.IO.File.Copy(fileInfo.FullName, tcNombreArchivoDestino, true);
                }
                catch (Exception ex)
                {
                }
              }
            }
          }
        }
      }

      if (Directory.Exists(path3))
      {
        DirectoryInfo directoryInfo = new DirectoryInfo(path3);
        listDir = directoryInfo.GetDirectories();

        // The same empty-entry rule applies here: files under "ficheros" and "ficheros/Anulados"
        // go to the company root and "Anulados".
        carpetas = new string[] { "", "Anulados" };

        foreach (DirectoryInfo _dirInfo in listDir)
        {
          tcEmpresa = _dirInfo.Name;
          cPathDestino = Path.Combine(DB._GetVariable("wc_iniservidor").ToString().ToLower(), "MODULOS", "FACTUCERT", tcCodigoGrupo, tcEmpresa );
          if (!Directory.Exists(cPathDestino))
          {
            Directory.CreateDirectory(cPathDestino);
          }

          foreach (string carpeta in carpetas)
          {
            cPath = Path.Combine(_dirInfo.FullName, "ficheros", carpeta);
            if (Directory.Exists(cPath))
            {
              if (!Directory.Exists(Path.Combine(cPathDestino, carpeta)))
              {
                Directory.CreateDirectory(Path.Combine(cPathDestino, carpeta));
              }

              DirectoryInfo directorioOrigen = new DirectoryInfo(cPath);
              foreach (FileInfo fileInfo in directorioOrigen.GetFiles())
              {
                tcNombreArchivoDestino = Path.Combine(cPathDestino, carpeta, fileInfo.Name);
                try
                {
                  System.IO.File.Copy(fileInfo.FullName, tcNombreArchivoDestino, true);
                }
                catch (Exception ex)
                {
                }
              }
            }
          }
        }

        // GetFiles is not recursive, so each nested folder, including its "Respuesta" child, needs
        // its own entry. Each company folder is walked a second time for these paths, with the
        // destination from ObtenerRutaFicheroBatuz instead of FACTUCERT.
        carpetasBatuz = new string[] { Path.Combine("240", "files", "EMITIDASCERTIFICADAS"), Path.Combine("240", "files", "EMITIDASCERTIFICADAS", "Respuesta"),
          Path.Combine("140", "files", "EMITIDASCERTIFICADAS"), Path.Combine("140", "files", "EMITIDASCERTIFICADAS", "Respuesta") };

        // Origen /XMLBATUZ/[empresa]/ficheros/[140|240]/files/EMITIDASCERTIFICADAS/[Respuesta]
        // Destino: ruta de ficheros Batuz del grupo y la empresa
        foreach (DirectoryInfo _dirInfo in listDir)
        {
          tcEmpresa = _dirInfo.Name;
          cPathDestino = OfflineUpAndDown.ObtenerRutaFicheroBatuz(tcCodigoGrupo, tcEmpresa);
          if (!Directory.Exists(cPathDestino))
          {
            Directory.CreateDirectory(cPathDestino);
          }
          foreach (string carpeta in carpetasBatuz)
          {
            cPath = Path.Combine(_dirInfo.FullName, "ficheros", carpeta);
            if (Directory.Exists(cPath))
            {
              if (!Directory.Exists(Path.Combine(cPathDestino, carpeta)))
              {
                Directory.CreateDirectory(Path.Combine(cPathDestino, carpeta));
              }

              DirectoryInfo directorioOrigen = new DirectoryInfo(cPath);
              foreach (FileInfo fileInfo in directorioOrigen.GetFiles())
              {
                tcNombreArchivoDestino = Path.Combine(cPathDestino, carpeta, fileInfo.Name);
                try
                {
                  System.IO.File.Copy(fileInfo.FullName, tcNombreArchivoDestino, true);
                }
                catch (Exception ex)
                {
                }
              }
            }
          }
        }
      }
    }

    #endregion
  }
}
