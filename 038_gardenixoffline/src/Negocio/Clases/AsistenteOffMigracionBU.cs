/*
 * Migrates the offline communications add-on from its "FOX" setup to its "NET" setup, on an
 * installation configured as central or as branch (sucursal). A caller checks SePuedeMigrar and
 * then calls Ejecutar. Ejecutar backs up the add-on database and rebuilds the configuration
 * tables, from local VARIABLES rows on a central or from XML files in a downloaded migration zip
 * on a branch. It then recreates the scheduled tasks and rewrites VARIABLES, restoring the backup
 * if anything throws. On a central, EjecutarEnvioEspecial then uploads one migration zip per
 * branch, which each branch needs before it can migrate. The _estadoActual field gates cancelling
 * and advancing, LogProceso feeds an event and a log file, and observers receive percentages.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.Negocio.Interficies;
using gardenix.offline.Negocio.Mantes;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;

namespace gardenix.offline.Negocio.Clases
{
    public class AsistenteOffMigracionBU : IProgresoObservable<ProgresoProceso>
    {
        /// <summary>
        /// These three data-access dependencies are resolved once in the constructor from the
        /// dependency injector. _offlineUnitOfWork holds the repositories and the SaveChanges calls
        /// that persist the migration. _baseDA is used only to record errors, and _offlineDA is
        /// used only for the customer risk recalculation after a successful run.
        /// </summary>
        private readonly IBaseDA _baseDA;
        private readonly IOfflineDA _offlineDA;
        private readonly IOfflineUnitOfWork _offlineUnitOfWork;
        /// <summary>
        /// LogProceso raises _Mostrar_Progreso_Async with every log message before writing that
        /// message to the file. The event stays null until a handler subscribes, which is why it is
        /// invoked through the null-conditional operator.
        /// </summary>
        protected internal delegate void _Mostrar_Progreso(string message);
        protected internal event _Mostrar_Progreso _Mostrar_Progreso_Async = null;

        /// <summary>
        /// The states move as follows. The constructor sets SinEmpezar. Ejecutar sets Migrando
        /// while it works, then Migrado on a central or Completado on a branch when it succeeds, or
        /// SinEmpezar when it fails. EjecutarEnvioEspecial moves a central to Completado once every
        /// upload succeeds. A successful backup restore also returns the state to SinEmpezar.
        /// </summary>
        private enum EstadoMigracion
        {
            SinEmpezar = 0,
            Migrando = 1,
            Migrado = 2,
            SinConfigurar = 3,
            Completado = 4
        }

        /// <summary>
        /// This is the single source of truth for SePuedeCancelar, PasoMigracionCompletado and
        /// MigracionCompletamenteEjecutada. Only methods of this instance change it, so a new
        /// instance always starts at SinEmpezar.
        /// </summary>
        private EstadoMigracion _estadoActual;
        /// <summary>
        /// The log path is fixed when the instance is built. LogProceso recomputes it only if it
        /// has been cleared to null or empty, so a long-running instance keeps writing to the file
        /// named for the day it was created.
        /// </summary>
        public string LogFile { get; set; }
        /// <summary>
        /// Progress observers registered through Subscribe. The two migration methods call OnStart,
        /// OnNext and OnCompleted on each observer, in that order.
        /// </summary>
        private List<IProgresoObserver<ProgresoProceso>> _lisObservadores = new List<IProgresoObserver<ProgresoProceso>>();

        /// <summary>
        /// LogFile is computed here, so the constructor already queries the VARIABLES repository
        /// through EsCentral to choose between the CENTRAL_ and SUCURSAL_ log names.
        /// </summary>
        public AsistenteOffMigracionBU()
        {
            _baseDA = DependencyInjector.Instance.Retrieve<IBaseDA>();
            _offlineDA = DependencyInjector.Instance.Retrieve<IOfflineDA>();
            _offlineUnitOfWork = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>();
            _estadoActual = EstadoMigracion.SinEmpezar;
            LogFile = FicheroDeLog_ObtenerRuta();
        }

        /// <summary>
        /// Reads the role only from configuration 0 of the VARIABLES repository. EsSucursal does
        /// the same for the branch role, and SePuedeMigrar rejects an installation for which both
        /// return false.
        /// </summary>
        public bool EsCentral()
        {
            return _offlineUnitOfWork.VariablesRepository.EsCentral(0);
        }

        public bool EsSucursal()
        {
            return _offlineUnitOfWork.VariablesRepository.EsSucursal(0);
        }

        /// <summary>
        /// Returns the branch code stored for the given configuration. Callers in this class pass 0
        /// or rely on the default, so the code always comes from configuration 0.
        /// </summary>
        public string GetCodigoSucursal(int idConf = 0)
        {
            return _offlineUnitOfWork.VariablesRepository.GetCodigoSucursal(idConf);
        }

        /// <summary>
        /// Cancelling is allowed before the migration starts and after it is fully complete. It is
        /// refused in every intermediate state, and the refusal message is passed to callback when
        /// one is supplied. A null callback simply suppresses the message, and the boolean result
        /// is unaffected.
        /// </summary>
        public bool SePuedeCancelar(Action<string> callback)
        {
            bool result = true;

            switch (_estadoActual)
            {
                case EstadoMigracion.SinEmpezar:
                    {
                        result = true;
                        break;
                    }
                case EstadoMigracion.Migrando:
                case EstadoMigracion.Migrado:
                    {
                        result = false;
                        if (callback != null)
                        {
                            callback("No se puede cancelar el asistente, debe continuar al siguiente paso y finalizar la migración");
                        }
                        break;
                    }
                case EstadoMigracion.SinConfigurar:
                    {
                        result = false;
                        if (callback != null)
                        {
                            callback("No se puede cancelar el asistente, debe finalizar la migración pulsando botón Finalizar");
                        }
                        break;
                    }
                case EstadoMigracion.Completado:
                    {
                        result = true;
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// This is true only after a branch migration succeeds in Ejecutar, or after a central's
        /// EjecutarEnvioEspecial uploads every branch file successfully.
        /// </summary>
        public bool MigracionCompletamenteEjecutada()
        {
            return _estadoActual.Equals(EstadoMigracion.Completado);
        }

        /// <summary>
        /// The wizard may move past the migration step only once Ejecutar has succeeded, that is
        /// from Migrado onward. SinEmpezar and Migrando refuse, with a message sent to callback.
        /// </summary>
        public bool PasoMigracionCompletado(Action<string> callback)
        {
            bool result = true;

            switch (_estadoActual)
            {
                case EstadoMigracion.SinEmpezar:
                case EstadoMigracion.Migrando:
                    {
                        result = false;
                        if (callback != null)
                        {
                            callback("Para poder avanzar al siguiente paso se debe ejecutar el proceso de migración");
                        }
                        break;
                    }
                case EstadoMigracion.Migrado:
                case EstadoMigracion.SinConfigurar:
                case EstadoMigracion.Completado:
                    {
                        result = true;
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// The checks run in a fixed order and the first failure returns false. First,
        /// COMUNICAOFFLINE must not already mark a migrated install. Next, the process must run
        /// with administrator rights. A branch must then find its central's migration zip. Finally,
        /// the install must be either a central or a branch.
        /// </summary>
        public bool SePuedeMigrar(Action<string> callback)
        {
            var tipoComun = _offlineUnitOfWork.VariablesRepository.GetValorVariable(EnumVariables.COMUNICAOFFLINE);

            // A blank value or "FOX" (trailing spaces ignored) passes this check. Any other value,
            // such as the "NET" written by the consolidation step, blocks a second migration.
            if ((string.IsNullOrWhiteSpace(tipoComun) == false) && tipoComun.TrimEnd().Equals("FOX") == false)
            {
                if (callback != null)
                {
                    callback("No se puede ejecutar el proceso de migración del Add-on Comunicaciones Offline porque ya sea migrado a la nueva versión");
                }
                return false;
            }

            if (FUNCTIONS.IsAdministrator() == false)
            {
                if (callback != null)
                {
                    callback("No se puede ejecutar el asistente de migración de Add-on Comunicaciones Offline. " + Environment.NewLine +
                            "Para ejecutarlo debe iniciar " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + " como administrador. Botón derecho sobre el icono, Ejecutar como administrador. ");
                }
                return false;
            }

            // A branch depends on the central having already run EjecutarEnvioEspecial. Only then
            // does a migracion_<code>.zip for this branch exist in one of its communication
            // folders.
            if (EsSucursal())
            {
                string codigoSucursal = GetCodigoSucursal(0);

                if (ExisteFicheroMigracion(codigoSucursal) == false)
                {
                    if (callback != null)
                    {
                        callback("No se puede ejecutar el proceso de migración del Add-on Comunicaciones Offline. " + Environment.NewLine +
                                "En la instalación configurada como central que está relacionada con esta sucursal no se ha ejecutado el proceso de migración, " +
                                "es necesario que la central se migre antes que sus sucursales");
                    }
                    return false;
                }
            }

            // This check comes after the branch check, so an unconfigured install skips the branch
            // file lookup entirely and fails here.
            if (EsSucursal() == false && EsCentral() == false)
            {
                if (callback != null)
                {
                    callback("No se puede ejecutar el proceso de migración del Add-on Comunicaciones Offline. " + Environment.NewLine +
                            "La instalación no está configurada ni como central ni como sucursal, es necesario desactivar el Add-on Comunicaciones Offline y activarlo de nuevo.");
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the expected zip name from the branch code, upper-cased with trailing spaces
        /// removed. For example, "s01 " becomes "migracion_S01.zip". A null or blank code returns
        /// false without any remote lookup. The COMUNICAOFFLINE value then decides where the file
        /// is searched for.
        /// </summary>
        public bool ExisteFicheroMigracion(string codigoSucursal)
        {
            if (string.IsNullOrWhiteSpace(codigoSucursal))
            {
                return false;
            }

            var sNombreFichero = String.Concat("migracion_", codigoSucursal.ToUpper().TrimEnd(), ".zip");

            // The temp folder is created here because the later steps download into it and read
            // from it.
            if (Directory.Exists(OfflineUpAndDown.TempFolderName) == false)
            {
                Directory.CreateDirectory(OfflineUpAndDown.TempFolderName);
            }

            bool result;

            var tipoComun = _offlineUnitOfWork.VariablesRepository.GetValorVariable(EnumVariables.COMUNICAOFFLINE);

            // Before migration (blank or "FOX"), the connection data lives encrypted in the
            // FTP_USER variables, so those are searched. Otherwise the branch's configured upload
            // destinations are listed through the upload manager.
            if (string.IsNullOrWhiteSpace(tipoComun) || tipoComun.TrimEnd().Equals("FOX"))
            {
                result = BuscarFicheroMigracionFOX(sNombreFichero);
            }
            else
            {
                result = BuscarFicheroMigracionNET(codigoSucursal, sNombreFichero);
            }

            return result;
        }

        /// <summary>
        /// Downloads this branch's migration zip into the temp folder. It tries the FTP settings of
        /// each configuration in turn and stops at the first successful download. It returns false
        /// for a blank code or when no configuration yields the file.
        /// </summary>
        private bool DescargarFicheroMigracion(string codigoSucursal)
        {
            if (string.IsNullOrWhiteSpace(codigoSucursal))
            {
                return false;
            }

            var sNombreFichero = String.Concat("migracion_", codigoSucursal.ToUpper().TrimEnd(), ".zip");

            if (Directory.Exists(OfflineUpAndDown.TempFolderName) == false)
            {
                Directory.CreateDirectory(OfflineUpAndDown.TempFolderName);
            }
            else
            {
                // A leftover zip from an earlier attempt is deleted before the download. If
                // deleting fails, the error is recorded and the download is still attempted.
                string sRutaFichero = Path.Combine(OfflineUpAndDown.TempFolderName, sNombreFichero);
                if (File.Exists(sRutaFichero))
                {
                    try
                    {
                        File.Delete(sRutaFichero);
                    }
                    catch (Exception ex)
                    {
                        DB.Registrar_Error(ex);
                    }
                }
            }

            var clsOff = new clsOffLine();
            var ftpManager = new OfflineUpAndDownFTP_Impl();

            var varsConfigs = _offlineUnitOfWork.VariablesRepository.Get();

            // VARIABLES rows are grouped by IDCONF so that each configuration contributes at most
            // one FTP_USER value, taking the first one if there are several.
            foreach (var configByIdconf in varsConfigs.AsEnumerable().GroupBy(v => new { v.IDCONF })
                .Select(gcs => new { idconf = gcs.Key.IDCONF, variables = gcs.ToList() }))
            {
                var varFTPUser = configByIdconf.variables.Where(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.FTP_USER.ToString())).FirstOrDefault();

                if (varFTPUser != null)
                {
                    // The decrypted FTP_USER value is a '~'-separated record. Only records of
                    // exactly 7 or 9 fields are turned into FtpUserData.
                    var ftpUserChain = clsOff.Cadena_Desencriptar(varFTPUser.VALOR.TrimEnd()).Split('~');
                    FtpUserData ftpUserData = null;

                    // Field order: server, user, password, port, proxy and remote path, then the
                    // active flag. The 9-field form adds the SSL/TLS flag and the certificate
                    // validation flag. Flags count as true only when the trimmed, upper-cased text
                    // equals "SI". For example, "si " is true and "S" is false.
                    if (ftpUserChain.Length == 7)
                    {
                        ftpUserData = new FtpUserData()
                        {
                            server = ftpUserChain[0].Trim(),
                            user = ftpUserChain[1].Trim(),
                            password = ftpUserChain[2].Trim(),
                            port = Convert.ToDecimal(ftpUserChain[3]),
                            proxy = ftpUserChain[4].Trim(),
                            rutaserv = ftpUserChain[5].Trim(),
                            ftp_activo = ftpUserChain[6].Trim().ToUpper() == "SI",
                        };
                    }
                    else if (ftpUserChain.Length == 9)
                    {
                        ftpUserData = new FtpUserData()
                        {
                            server = ftpUserChain[0].Trim(),
                            user = ftpUserChain[1].Trim(),
                            password = ftpUserChain[2].Trim(),
                            port = Convert.ToDecimal(ftpUserChain[3]),
                            proxy = ftpUserChain[4].Trim(),
                            rutaserv = ftpUserChain[5].Trim(),
                            ftp_activo = ftpUserChain[6].Trim().ToUpper() == "SI",
                            use_ssl_tls = ftpUserChain[7].Trim().ToUpper() == "SI",
                            validate_server_cert = ftpUserChain[8].Trim().ToUpper() == "SI"
                        };
                    }

                    // A successful download ends the search at once. The branch name in the log
                    // line comes from GetSucursalComunica for the same code.
                    if (ftpManager.DescargarArchivoFTP(ftpUserData, sNombreFichero, OfflineUpAndDown.TempFolderName, true, false))
                    {
                        var sucursal = _offlineUnitOfWork.SucursalesRepository.GetSucursalComunica(codigoSucursal);
                        LogProceso("Descargado fichero de carga inicial especial para sucursal " + codigoSucursal + " - " + sucursal.NOMBRE);
                        return true;
                    }
                }
            }

            return false;
        }

        public void CerrarAplicacion()
        {
            FUNCTIONS._CerrarAplicacion();
        }

        /// <summary>
        /// Looks up the zip name in the remote file listing of each configuration's FTP_USER
        /// settings, which are parsed exactly as in DescargarFicheroMigracion. It returns true at
        /// the first listing that contains the name.
        /// </summary>
        private bool BuscarFicheroMigracionFOX(string nombreFichero)
        {
            var clsOff = new clsOffLine();
            var ftpManager = new OfflineUpAndDownFTP_Impl();

            var varsConfigs = _offlineUnitOfWork.VariablesRepository.Get();

            foreach (var configByIdconf in varsConfigs.AsEnumerable().GroupBy(v => new { v.IDCONF })
                .Select(gcs => new { idconf = gcs.Key.IDCONF, variables = gcs.ToList() }))
            {
                var varFTPUser = configByIdconf.variables.Where(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.FTP_USER.ToString())).FirstOrDefault();

                if (varFTPUser != null)
                {
                    var ftpUserChain = clsOff.Cadena_Desencriptar(varFTPUser.VALOR.TrimEnd()).Split('~');
                    FtpUserData ftpUserData = null;

                    if (ftpUserChain.Length == 7)
                    {
                        ftpUserData = new FtpUserData()
                        {
                            server = ftpUserChain[0].Trim(),
                            user = ftpUserChain[1].Trim(),
                            password = ftpUserChain[2].Trim(),
                            port = Convert.ToDecimal(ftpUserChain[3]),
                            proxy = ftpUserChain[4].Trim(),
                            rutaserv = ftpUserChain[5].Trim(),
                            ftp_activo = ftpUserChain[6].Trim().ToUpper() == "SI"
                        };
                    }
                    else if (ftpUserChain.Length == 9)
                    {
                        ftpUserData = new FtpUserData()
                        {
                            server = ftpUserChain[0].Trim(),
                            user = ftpUserChain[1].Trim(),
                            password = ftpUserChain[2].Trim(),
                            port = Convert.ToDecimal(ftpUserChain[3]),
                            proxy = ftpUserChain[4].Trim(),
                            rutaserv = ftpUserChain[5].Trim(),
                            ftp_activo = ftpUserChain[6].Trim().ToUpper() == "SI",
                            use_ssl_tls = ftpUserChain[7].Trim().ToUpper() == "SI",
                            validate_server_cert = ftpUserChain[8].Trim().ToUpper() == "SI"
                        };
                    }

                    // Configurations whose decrypted record has neither 7 nor 9 fields produce no
                    // FtpUserData and are skipped. A listing matches only when an entry equals
                    // nombreFichero exactly, including case.
                    if(ftpUserData != null)
                    {
                        if (ftpManager.GetListFiles(ftpUserData).Any(f => f.Equals(nombreFichero)))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// After migration the branch's configurations are taken from SUCURCONF rows whose SUCURSAL
        /// equals the code as passed, without trimming or upper-casing. The upload manager then
        /// lists each configuration's folder, with an empty path, until one of them contains the
        /// file.
        /// </summary>
        private bool BuscarFicheroMigracionNET(string codigoSucursal, string nombreFichero)
        {
            var listaIdconfs = (from s in _offlineUnitOfWork.SucurconfRepository.Queryable()
                                where s.SUCURSAL.Equals(codigoSucursal)
                                select s.IDCONF).ToList();

            foreach (var idconf in listaIdconfs)
            {
                var listaficherosUp = OfflineUpAndDown.UploadManager.GetListFiles("", idconf);

                if (listaficherosUp.Any(f => f.Equals(nombreFichero)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A central returns every branch. Any other install returns a one-element list holding
        /// whatever GetSucursalComunica returns for its own branch code from configuration 0.
        /// </summary>
        public IList<SucursalesDto> ObtenerDatosEstado()
        {
            if (EsCentral())
            {
                return _offlineUnitOfWork.SucursalesRepository.GetSucursales();
            }
            else
            {
                var sucursal = _offlineUnitOfWork.SucursalesRepository.GetSucursalComunica(GetCodigoSucursal());
                return new List<SucursalesDto>() { sucursal };
            }
        }

        /// <summary>
        /// Builds a suggested priority for each visible tabrelnet entry. Every entry starts as
        /// "Central", then the listed ids are switched to "Sucursal", and the final two calls set
        /// their ids to "Central". Each EstablecerPrioridad call overwrites earlier values, so the
        /// last call for an id decides its priority. Ids not present in the data are ignored.
        /// </summary>
        public IList<TabrelnetDto> ObtenerPrioridadesRecomendadas()
        {
            IList<TabrelnetDto> datos = _offlineUnitOfWork.TabrelnetRepository.GetTabrelnetsVisibles();

            // A null or empty result from the repository is returned as is, without any priorities
            // assigned.
            if (datos != null && datos.Count.Equals(0) == false)
            {
                datos.ToList().ForEach(p => p.Prioridad = "Central");

                EstablecerPrioridad(ref datos, 63, "Sucursal");
                EstablecerPrioridad(ref datos, 159, "Sucursal");
                EstablecerPrioridad(ref datos, 66, "Sucursal");
                EstablecerPrioridad(ref datos, 62, "Sucursal");
                EstablecerPrioridad(ref datos, 1, "Sucursal");
                EstablecerPrioridad(ref datos, 161, "Sucursal");
                EstablecerPrioridad(ref datos, 70, "Sucursal");
                EstablecerPrioridad(ref datos, 6, "Sucursal");
                EstablecerPrioridad(ref datos, 76, "Sucursal");
                EstablecerPrioridad(ref datos, 160, "Sucursal");
                EstablecerPrioridad(ref datos, 95, "Sucursal");
                EstablecerPrioridad(ref datos, 75, "Sucursal");
                EstablecerPrioridad(ref datos, 282, "Sucursal");
                EstablecerPrioridad(ref datos, 59, "Sucursal");
                EstablecerPrioridad(ref datos, 292, "Sucursal");
                EstablecerPrioridad(ref datos, 58, "Sucursal");
                EstablecerPrioridad(ref datos, 56, "Sucursal");
                EstablecerPrioridad(ref datos, 65, "Sucursal");
                EstablecerPrioridad(ref datos, 48, "Sucursal");
                EstablecerPrioridad(ref datos, 223, "Sucursal");
                EstablecerPrioridad(ref datos, 60, "Sucursal");

                EstablecerPrioridad(ref datos, 10, "Central");
                EstablecerPrioridad(ref datos, 47, "Central");
            }

            return datos;
        }

        /// <summary>
        /// Runs on a central after Ejecutar. For each branch it writes InfoConfig.xml with the
        /// central and branch priority lists, exports the OFFLINE configuration tables as XML, and
        /// zips everything as migracion_&lt;code&gt;.zip. It then uploads that zip to every
        /// distinct FTP or OneDrive configuration linked to the branch. The result is true only if
        /// every upload succeeded, and only then does the state become Completado.
        /// </summary>
        public bool EjecutarEnvioEspecial()
        {
            bool bRes = true;

            var sucursales = _offlineUnitOfWork.SucursalesRepository.GetSucursales();

            foreach (var sucursal in sucursales)
            {
                var nombreFichero = ObtenerNombreFicheroSucursal(sucursal.CODIGO);

                OfflineInfoConfig oInfoConfig = new OfflineInfoConfig();
                PrioridadesBizRule rule = DependencyInjector.Instance.Retrieve<PrioridadesBizRule>();
                var datos = _offlineUnitOfWork.TabrelnetRepository.GetTabrelnetsVisibles();
                // Maps each visible tabrelnet Id to true when its _prioridad is 1 and to false
                // otherwise. Dictionary.Add throws if the repository returns the same Id twice.
                Dictionary<int, bool> listaGen = new Dictionary<int, bool>();

                foreach (var dato in datos)
                {
                    listaGen.Add(dato.Id, dato._prioridad.Equals(1));
                }

                oInfoConfig._PrioridadesCentral.Clear();
                oInfoConfig._PrioridadesSucursal.Clear();

                List<int> lista;
                lista = new List<int>();

                List<int> lista1 = listaGen.Where(p => p.Value.Equals(true)).Select(p => p.Key).ToList();

                // AddPrioridadesDependientes fills lista by reference starting from the chosen
                // ids. Clearing lista after copying the central result keeps central ids out of
                // the branch list built by the second call.
                rule.AddPrioridadesDependientes(lista1, ref lista);
                oInfoConfig._PrioridadesCentral.AddRange(lista);
                lista.Clear();

                List<int> lista2 = listaGen.Where(p => p.Value.Equals(false)).Select(p => p.Key).ToList();

                rule.AddPrioridadesDependientes(lista2, ref lista);
                oInfoConfig._PrioridadesSucursal.AddRange(lista);

                // The configuration is serialised and written as UTF-8 bytes to InfoConfig.xml,
                // and only when that file does not already exist. On the branch,
                // VersionProgramaCorrecta reads this file back to compare program versions.
                string sInfo = OfflineUpAndDown._SerializeOfflineInfoConfig(oInfoConfig);
                byte[] listaConfigTxt = System.Text.Encoding.UTF8.GetBytes(sInfo);

                if (Directory.Exists(OfflineUpAndDown.TempFolderName) == false)
                {
                    Directory.CreateDirectory(OfflineUpAndDown.TempFolderName);
                }

                var strFich = Path.Combine(OfflineUpAndDown.TempFolderName, "InfoConfig.xml");
                if (File.Exists(strFich) == false)
                {
                    FileStream fileStream = File.Create(strFich);
                    fileStream.Write(listaConfigTxt, 0, listaConfigTxt.Length);
                    fileStream.Close();
                }

                clsOfflineUtils.GenerarAmplitudCampos(OfflineUpAndDown.TempFolderName);

                DataTable dt = new DataTable();

                //tablas sucursales mediante offline
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("OFFLINE", "SUCURSALES"), ref dt, 0, false);
                // Each table is exported whole to an XML file named after it. On the branch,
                // EjecutarMigracionDeSucursal reads these files back under names such as
                // "SUCURSALES.XML" through the SustituirDatosTabla methods.
                OfflineUpAndDown.ConvertIndividualFile(dt, OfflineUpAndDown.TempFolderName, "SUCURSALES", OfflineUpAndDown.FormatoExportacion.XML);
                dt = new DataTable();
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("OFFLINE", "SUCURALM"), ref dt, 0, false);
                OfflineUpAndDown.ConvertIndividualFile(dt, OfflineUpAndDown.TempFolderName, "SUCURALM", OfflineUpAndDown.FormatoExportacion.XML);
                dt = new DataTable();
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("OFFLINE", "SUCURLET"), ref dt, 0, false);
                OfflineUpAndDown.ConvertIndividualFile(dt, OfflineUpAndDown.TempFolderName, "SUCURLET", OfflineUpAndDown.FormatoExportacion.XML);
                dt = new DataTable();
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("OFFLINE", "SUCURCONF"), ref dt, 0, false);
                OfflineUpAndDown.ConvertIndividualFile(dt, OfflineUpAndDown.TempFolderName, "SUCURCONF", OfflineUpAndDown.FormatoExportacion.XML);
                dt = new DataTable();
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("OFFLINE", "SUCURART"), ref dt, 0, false);
                OfflineUpAndDown.ConvertIndividualFile(dt, OfflineUpAndDown.TempFolderName, "SUCURART", OfflineUpAndDown.FormatoExportacion.XML);

                //TABLAS DE GESTIÓN DE LAS CONFIGURACIONES
                dt = new DataTable();
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("OFFLINE", "MULTCONF"), ref dt, 0, false);
                OfflineUpAndDown.ConvertIndividualFile(dt, OfflineUpAndDown.TempFolderName, "MULTCONF", OfflineUpAndDown.FormatoExportacion.XML);
                dt = new DataTable();
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("OFFLINE", "TABNETCONF"), ref dt, 0, false);
                OfflineUpAndDown.ConvertIndividualFile(dt, OfflineUpAndDown.TempFolderName, "TABNETCONF", OfflineUpAndDown.FormatoExportacion.XML);
                dt = new DataTable();
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("OFFLINE", "PRIORIDAD"), ref dt, 0, false);
                OfflineUpAndDown.ConvertIndividualFile(dt, OfflineUpAndDown.TempFolderName, "PRIORIDAD", OfflineUpAndDown.FormatoExportacion.XML);

                dt = new DataTable();
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("OFFLINE", "VARIABLES"), ref dt, 0, false);
                OfflineUpAndDown.ConvertIndividualFile(dt, OfflineUpAndDown.TempFolderName, "VARIABLES", OfflineUpAndDown.FormatoExportacion.XML);

                clsOffLine clsOff = new clsOffLine();
                // The zip is named after the migration file without its extension. An empty result
                // is logged and nothing is uploaded for this branch. In that case bRes is not
                // changed and the temp folder is not deleted.
                string strZip = clsOff.Fichero_Comprimir(OfflineUpAndDown.TempFolderName, Path.GetFileNameWithoutExtension(nombreFichero));

                if (string.IsNullOrWhiteSpace(strZip))
                {
                    LogProceso("El fichero " + nombreFichero + " no se ha podido generar.");
                }
                else
                {
                    var strOrigen = Path.Combine(OfflineUpAndDown.TempFolderName, strZip, nombreFichero);     // Ruta y fichero a transmitir

                    long lTamanio = 0;      // Tamaño del archivo subido
                    string sContarFich = "";    // Cuadro de texto

                    // Branch code → SUCURCONF rows → IDCONF list → MULTCONF rows. Only
                    // configurations linked to this branch receive its zip.
                    var sucurconfs = _offlineUnitOfWork.SucurconfRepository.Queryable().Where(s => s.SUCURSAL.Equals(sucursal.CODIGO)).ToList();
                    var listaIdconfs = sucurconfs.Select(c => c.IDCONF).ToList();

                    var configsWithEmpty = _offlineUnitOfWork.MultconfRepository.Queryable().Where(m => listaIdconfs.Contains(m.IDCONF)).ToList();

                    // CONEXION 0 selects FTP configurations. When there is more than one, they are
                    // grouped by CFG_FTP, groups with a blank CFG_FTP are dropped, and one
                    // configuration is kept per group. For example, CFG_FTP values "A", "A" and ""
                    // lead to a single upload through the first "A". A lone configuration is kept
                    // as it is.
                    var configsFTP = configsWithEmpty.Where(c => c.CONEXION.Equals(0)).ToList();

                    if (configsFTP.Count() > 1)
                    {
                        var gruposConfigsFTP = configsFTP.AsEnumerable().GroupBy(c => new { config = c.CFG_FTP })
                            .Select(gcs => new { config = gcs.Key.config, sameConfigItems = gcs.ToList() }).Where(c => string.IsNullOrWhiteSpace(c.config) == false).ToList();

                        configsFTP.Clear();

                        foreach (var gruposDeConfigFTP in gruposConfigsFTP)
                        {
                            configsFTP.Add(gruposDeConfigFTP.sameConfigItems.First());
                        }
                    }

                    // CONEXION 1 selects OneDrive configurations. These are deduplicated the same
                    // way, by the pair ONEDRVUSER and ONEDRVFOLD, and groups with a blank user are
                    // dropped.
                    var configsONEDRV = configsWithEmpty.Where(c => c.CONEXION.Equals(1)).ToList();

                    if (configsONEDRV.Count() > 1)
                    {
                        var gruposConfigsONEDRV = configsONEDRV.AsEnumerable().GroupBy(c => new { user = c.ONEDRVUSER, folder = c.ONEDRVFOLD })
                            .Select(gcs => new { user = gcs.Key.user, folder = gcs.Key.folder, sameConfigItems = gcs.ToList() }).Where(c => string.IsNullOrWhiteSpace(c.user) == false).ToList();

                        configsONEDRV.Clear();

                        foreach (var gruposDeConfigONEDRV in gruposConfigsONEDRV)
                        {
                            configsONEDRV.Add(gruposDeConfigONEDRV.sameConfigItems.First());
                        }
                    }

                    var configsSinEmpty = new List<multconf>();

                    configsSinEmpty.AddRange(configsFTP);
                    configsSinEmpty.AddRange(configsONEDRV);

                    foreach (var config in configsSinEmpty)
                    {
                        // Every kept configuration gets the same zip. lTamanio receives the
                        // uploaded size by reference, and sContarFich is passed empty.
                        bool bRes2 = OfflineUpAndDown.UploadManager.Subir_Fichero(strOrigen, "", sContarFich, config.IDCONF, ref lTamanio);

                        if (bRes2)
                        {
                            LogProceso("Creado fichero de control de migración para sucursal " + sucursal.CODIGO + " - " + sucursal.NOMBRE.TrimEnd());
                        }
                        else
                        {
                            LogProceso("No se ha podido subir fichero de control de migración para sucursal " + sucursal.CODIGO + " - " + sucursal.NOMBRE.TrimEnd());
                        }

                        // A single failed upload makes the whole run false. For example, uploads
                        // that return true, false and true leave bRes false, so the state stays as
                        // it was.
                        bRes &= bRes2;
                    }

                    // Removing the temp folder after the uploads means the next branch's
                    // InfoConfig.xml and XML exports are written afresh. InfoConfig.xml is only
                    // created when it is missing.
                    if (Directory.Exists(OfflineUpAndDown.TempFolderName))
                    {
                        Directory.Delete(OfflineUpAndDown.TempFolderName, true);
                    }
                }
            }

            if (bRes)
            {
                _estadoActual = EstadoMigracion.Completado;
            }

            return bRes;
        }

        /// <summary>
        /// Produces the zip name the central uploads for a branch. For example, "S01 " becomes
        /// "migracion_S01.zip". Unlike ExisteFicheroMigracion, this method does not upper-case the
        /// code.
        /// </summary>
        private string ObtenerNombreFicheroSucursal(string codigo)
        {
            return String.Concat("migracion_", codigo.TrimEnd(), ".zip");
        }

        /// <summary>
        /// Entry point of the migration. It returns silently after SePuedeMigrar has reported the
        /// reason through callback. Otherwise it runs the central or the branch path according to
        /// EsCentral and records the outcome in _estadoActual.
        /// </summary>
        public void Ejecutar(Action<string> callback)
        {
            if (SePuedeMigrar(callback) == false)
            {
                return;
            }

            LogProceso("Iniciando proceso de migración de Add - on Comuniciones Offline");

            bool migracionRealizada = false;

            // The state is set before any work starts, so SePuedeCancelar already refuses while
            // the backup and table rewrites run.
            _estadoActual = EstadoMigracion.Migrando;

            if (EsCentral())
            {
                migracionRealizada = EjecutarMigracionDeCentral(callback);
            }
            else
            {
                migracionRealizada = EjecutarMigracionDeSucursal(callback);
            }

            // The customer risk recalculation runs only after a successful migration. A failed run
            // skips it and returns the state to SinEmpezar.
            if (migracionRealizada)
            {
                LogProceso("Calculando riesgo de clientes.");

                _offlineDA.CalcularRiesgoClienteOffline();

                // A central still has to upload the branch files through EjecutarEnvioEspecial, so
                // it stops at Migrado. A branch has nothing left to do and goes straight to
                // Completado.
                _estadoActual = EsCentral() ? EstadoMigracion.Migrado : EstadoMigracion.Completado;
            }
            else
            {
                _estadoActual = EstadoMigracion.SinEmpezar;
            }
        }

        /// <summary>
        /// Central path: back up first and abort if the backup fails. The steps are to build
        /// MULTCONF from the per-configuration VARIABLES rows, call CambiarPKMultconf, rebuild
        /// TABNETCONF from TABRELCONF, replace the scheduled tasks and consolidate VARIABLES. Any
        /// exception in these steps is recorded and triggers a restore of the backup.
        /// </summary>
        private bool EjecutarMigracionDeCentral(Action<string> callback)
        {
            bool migracionRealizada = CrearCopiaDeSeguridad();

            if (migracionRealizada == false)
            {
                if (callback != null)
                {
                    callback("No se ha podido crear la copia de seguridad. Proceso cancelado");
                }
                return false;
            }

            try
            {
                int porcentajeProgreso = 0;
                int porcentajePasoEjecutado = 0;
                // Each step reports Convert.ToInt32(step × 19.8), and Convert.ToInt32 rounds a
                // decimal to the nearest even integer on a tie. Steps 1 to 4 therefore give 20
                // (19.8), 40 (39.6), 59 (59.4) and 79 (79.2). OnStart and an initial OnNext of 1
                // come first.
                decimal porcentajeBase = 19.8M;

                _lisObservadores.ForEach(loEle => loEle.OnStart());
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", 1, "Migración de Add-on Comunicaciones Offline")));
                porcentajePasoEjecutado++;
                porcentajeProgreso = Convert.ToInt32(porcentajePasoEjecutado * porcentajeBase);
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", porcentajeProgreso, "Actualización de configuraciones de comunicaciones")));

                // Every IDCONF that has VARIABLES rows becomes one MULTCONF row, whether or not
                // that configuration had a MULTCONF row before.
                var configsWithVars = _offlineUnitOfWork.VariablesRepository.Get().AsEnumerable().GroupBy(v => new { v.IDCONF })
                .Select(gcs => new { idconf = gcs.Key.IDCONF, variables = gcs.ToList() });

                foreach (var configByIdconf in configsWithVars)
                {
                    var multconf = _offlineUnitOfWork.MultconfRepository.GetByPk(configByIdconf.idconf);

                    // A missing configuration is inserted with an empty NOMBRE rather than null.
                    // The later log lines call NOMBRE.TrimEnd(), which would throw on null.
                    if (multconf == null)
                    {
                        multconf = new multconf() { IDCONF = configByIdconf.idconf, NOMBRE = string.Empty };
                        _offlineUnitOfWork.MultconfRepository.Insert(multconf);
                    }

                    // CODIGO is the IDCONF padded to at least two digits. For example, 3 becomes
                    // "03", 12 stays "12" and 123 stays "123".
                    multconf.CODIGO = configByIdconf.idconf.ToString().PadLeft(2, '0');
                    multconf.TIPO = 0;

                    // Send and receive times come from the HORA_ENVIO and HORA_RECEPCION
                    // variables, trimmed. When a variable is absent, "09:00" is used for sending
                    // and "10:00" for receiving.
                    var varHenvio = configByIdconf.variables.Where(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.HORA_ENVIO.ToString())).ToList();

                    if (varHenvio.Any())
                    {
                        multconf.HORA_ENV = varHenvio.First().VALOR.TrimEnd();
                    }
                    else
                    {
                        multconf.HORA_ENV = "09:00";
                    }

                    var varHrec = configByIdconf.variables.Where(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.HORA_RECEPCION.ToString())).ToList();
                    if (varHrec.Any())
                    {
                        multconf.HORA_REC = varHrec.First().VALOR.TrimEnd();
                    }
                    else
                    {
                        multconf.HORA_REC = "10:00";
                    }

                    // A configuration with FTP_USER becomes an FTP connection, and CFG_FTP gets
                    // the still-encrypted value. EjecutarEnvioEspecial later groups FTP
                    // configurations by this string. Configurations without FTP_USER keep whatever
                    // CONEXION and CFG_FTP they already had.
                    var varFTPUser = configByIdconf.variables.Where(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.FTP_USER.ToString())).ToList();
                    if (varFTPUser.Any())
                    {
                        multconf.CONEXION = 0;
                        multconf.CFG_FTP = varFTPUser.First().VALOR.TrimEnd();
                    }

                    _offlineUnitOfWork.MultconfRepository.Update(multconf);

                    // Saving inside the loop persists each configuration before the next one is
                    // read. The log line is written only after that save succeeds.
                    _offlineUnitOfWork.SaveChanges();

                    LogProceso("Actualizada configuración de comunicaciones " + multconf.CODIGO + " - " + multconf.NOMBRE.TrimEnd());
                }
                porcentajePasoEjecutado++;
                porcentajeProgreso = Convert.ToInt32(porcentajePasoEjecutado * porcentajeBase);
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", porcentajeProgreso, "Configurar datos de envío y recepción")));

                ((OfflineDA)DependencyInjector.Instance.Retrieve<IOfflineDA>()).CambiarPKMultconf();

                // Visible tabrel ids in this list get no TABNETCONF rows. CambiarPKMultconf is
                // reached through a cast to the concrete OfflineDA, which throws
                // InvalidCastException if the injector returns another implementation. That
                // exception is handled like any other failure and triggers the restore.
                List<Int32> listaExcluidos = new List<Int32> { 78, 80, 111, 138, 182, 204, 232, 233, 295 };
                var idsTabrelVisibles = _offlineUnitOfWork.TabrelRepository.GetVisibles().Where(trv => !listaExcluidos.Contains(trv.Id)).Select(trv => trv.Id).ToList();

                // All TABNETCONF rows are deleted and rebuilt. Nothing is saved until after the
                // loop, so the deletion and the inserts are persisted by the same SaveChanges
                // call.
                _offlineUnitOfWork.TabnetconfRepository.Delete(x => true);

                // TABRELCONF rows for the remaining visible tabrels are grouped by configuration,
                // so each group shares one MULTCONF lookup and one log line.
                var agrupacionesDeTabrelconf = _offlineUnitOfWork.TabrelconfRepository.GetAll().Where(tnc => idsTabrelVisibles.Contains(tnc.IDTABREL)).ToList()
                                                .AsEnumerable().GroupBy(v => new { v.IDCONF }).Select(gcs => new { idconf = gcs.Key.IDCONF, items = gcs.ToList() });

                foreach (var agrupacionDeTabrelconf in agrupacionesDeTabrelconf)
                {
                    var multconf = _offlineUnitOfWork.MultconfRepository.Queryable().Where(m => m.IDCONF.Equals(agrupacionDeTabrelconf.idconf)).FirstOrDefault();

                    // Groups whose IDCONF has no MULTCONF row are skipped without logging.
                    if (multconf != null)
                    {
                        var cmulconf = multconf.CODIGO.TrimEnd();

                        foreach (var tabrelconf in agrupacionDeTabrelconf.items)
                        {
                            // Each TABRELCONF row is translated through its tabrel's CLAVE into
                            // every tabrelnet with the same CLAVE. One row can therefore produce
                            // zero, one or several TABNETCONF rows, all with the same send and
                            // receive selections.
                            string tcClave = _offlineUnitOfWork.TabrelRepository.Queryable().Where(trv => trv.ID.Equals(tabrelconf.IDTABREL))
                                .FirstOrDefault().CLAVE.TrimEnd();

                            var idTabnetList = _offlineUnitOfWork.TabrelnetRepository.Queryable().Where(trv => trv.CLAVE.Equals(tcClave)).Select(trv => trv.ID).ToList();
                            foreach (var idTabNet in idTabnetList)
                            {
                                var tabnetconf = new tabnetconf
                                {
                                    IDCONF = multconf.IDCONF,
                                    IDTABREL = idTabNet,
                                    CODIGO = cmulconf,
                                    SELENVIAR = tabrelconf.SELENVIAR,
                                    SELRECIBIR = tabrelconf.SELRECIBIR
                                };
                                _offlineUnitOfWork.TabnetconfRepository.Insert(tabnetconf);
                            }
                        }

                        LogProceso("Configurados datos de envío y recepción de configuración " + multconf.CODIGO + " - " + multconf.NOMBRE.TrimEnd());
                    }
                }

                _offlineUnitOfWork.SaveChanges();
                porcentajePasoEjecutado++;
                porcentajeProgreso = Convert.ToInt32(porcentajePasoEjecutado * porcentajeBase);
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", porcentajeProgreso, "Gestión de tareas programadas")));

                // The old tasks are removed before the new ones are created, so both sets never
                // exist together. Both calls read the MULTCONF rows as they stand after
                // CambiarPKMultconf.
                BorrarTareasProgramadasFOX();
                CrearTareasProgramadasNET();
                porcentajePasoEjecutado++;
                porcentajeProgreso = Convert.ToInt32(porcentajePasoEjecutado * porcentajeBase);
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", porcentajeProgreso, "Actualizando variables")));

                // Consolidation runs last and inside the try. An exception while rewriting
                // VARIABLES therefore still leads to a backup restore.
                ConsolidarMigracionCentral();
            }
            catch (Exception ex)
            {
                migracionRealizada = false;
                _baseDA.Registrar_Error(ex);
            }

            // Iterating a copy of the list means an observer that calls UnSubscribe from
            // OnCompleted does not change the list being enumerated.
            _lisObservadores.ToList().ForEach(loEle => loEle.OnCompleted());

            if (migracionRealizada)
            {
                LogProceso("Finalizado el proceso de migración con éxito");
                return true;
            }
            else
            {
                // The method returns false whether or not the restore succeeds. Only a successful
                // restore is logged here, and that restore also sets the state back to SinEmpezar.
                if (RestaurarCopiaDeSeguridad())
                {
                    LogProceso("Copia de seguridad de la base de datos restaurada correctamente");
                }
                return false;
            }            
        }

        /// <summary>
        /// Creates one scheduled task for each MULTCONF row, identified by its CODIGO. A task that
        /// fails to save is only logged and does not fail the migration.
        /// </summary>
        private void CrearTareasProgramadasNET()
        {
            var configs = _offlineUnitOfWork.MultconfRepository.Get();

            foreach (var config in configs)
            {
                ITareaProgramadaOffline tarea = DependencyInjector.Instance.Retrieve<ITareaProgramadaOffline>();
                tarea.Configuracion = new ConfComOffline(config.CODIGO);
                tarea.Load();
                var datos = tarea.Save();

                if (datos.EjecucionCorrecta)
                {
                    LogProceso("Creada tarea programada de configuración " + config.CODIGO + " - " + config.NOMBRE.TrimEnd());
                }
                else
                {
                    LogProceso("No se ha podido crear la tarea programada de configuración " + config.CODIGO + " - " + config.NOMBRE.TrimEnd());
                }
            }
        }

        private void ConsolidarMigracionCentral()
        {
            //Una vez exportados todos los datos con la nueva tabla, eliminamos los registros distintos de la 0 que ahora no utilizaremos
            _offlineUnitOfWork.VariablesRepository.Delete(v => !v.IDCONF.Equals(0));

            // Saving here makes the deletion of the non-zero configurations final before the
            // name-based deletions below. From this point on, those deletions can only match rows
            // of configuration 0.
            _offlineUnitOfWork.SaveChanges();

            // These settings are removed from configuration 0. The send and receive times were
            // copied into MULTCONF in the earlier step.
            _offlineUnitOfWork.VariablesRepository.Delete(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.TIPOCOMUNICACION.ToString()));
            _offlineUnitOfWork.VariablesRepository.Delete(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.HORA_ENVIO.ToString()));
            _offlineUnitOfWork.VariablesRepository.Delete(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.HORA_RECEPCION.ToString()));
            _offlineUnitOfWork.VariablesRepository.Delete(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.ENVIARSECUNDARIAS.ToString()));
            _offlineUnitOfWork.VariablesRepository.Delete(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.TERMINALSEGURIDAD.ToString()));
            _offlineUnitOfWork.VariablesRepository.Delete(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.FILTROPORALMACEN.ToString()));

            // Each call inserts the variable or overwrites its value, with the type code as the
            // third argument. Writing "NET" to COMUNICAOFFLINE makes SePuedeMigrar refuse another
            // run, and it switches ExisteFicheroMigracion to the upload-manager search.
            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.ENVIARIMAGENES, ".F.", "L");
            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.DELETE_CEN_MANT, ".F.", "L");

            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.DELETE_CEN_DOC, ".F.", "L");
            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.COMUNICAOFFLINE, "NET", "C");

            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.ENVIOARTICULOS, ".F.", "L");

            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.DELETE_SUC_MANT, ".F.", "L");

            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.DELETE_SUC_DOC, ".F.", "L");
            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.ULTIMOLOG, "6", "C");

            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.OFFLINEMIGRADO, ".T.", "L");

            _offlineUnitOfWork.SaveChanges();

            LogProceso("Actualizada tabla VARIABLES");

            // The user record named "OFFLINE" is deleted only when it exists, so running the
            // consolidation again does not fail here.
            if (ewMante._ExisteRegistro<brinoria.usuario.Usuario>("OFFLINE"))
            {
                (new brinoria.usuario.Usuario("OFFLINE"))._Delete();
            }
        }

        /// <summary>
        /// Branch path. The steps are to confirm the central's zip exists remotely, download it,
        /// check the program version and field lengths, take a backup, load the central's tables
        /// from the XML files, call CambiarPKMultconf, replace the scheduled tasks and consolidate
        /// VARIABLES. Each failure before the backup returns false without touching the database.
        /// </summary>
        private bool EjecutarMigracionDeSucursal(Action<string> callback)
        {
            bool migracionRealizada = false;

            var codigoSucursal = GetCodigoSucursal();

            if (ExisteFicheroMigracion(codigoSucursal) == false)
            {
                if (callback != null)
                {
                    callback("No se ha encontrado fichero de datos de migración en carpetas FTP de las configuraciones de comunicaciones." +
                        " Revise configuración de FTP y si realmente existen los ficheros en carpetas FTP");
                }
                return false;
            }

            // Only the first configuration that yields the file supplies the download. All later
            // steps read the files from OfflineUpAndDown.TempFolderName.
            if (DescargarFicheroMigracion(codigoSucursal))
            {
                LogProceso("Ejecutando validaciones previas a la migración");

                // The checks run before the backup, so a version or field-length mismatch stops
                // the migration without creating a backup.
                if (ValidacionesPreviasMigracionSucursal(callback))
                {
                    migracionRealizada = CrearCopiaDeSeguridad();

                    if (migracionRealizada == false)
                    {
                        if (callback != null)
                        {
                            callback("No se ha podido crear la copia de seguridad. Proceso cancelado");
                        }
                        return false;
                    }

                    try
                    {
                        int porcentajeProgreso = 0;
                        int porcentajePasoEjecutado = 0;
                        // Each step reports Convert.ToInt32(step × 16.5), which rounds a tie to
                        // the nearest even integer. Steps 1 to 5 therefore give 16 (16.5), 33, 50
                        // (49.5), 66 and 82 (82.5).
                        decimal porcentajeBase = 16.5M;

                        _lisObservadores.ForEach(loEle => loEle.OnStart());
                        _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", 1, "")));
                        porcentajePasoEjecutado++;
                        porcentajeProgreso = Convert.ToInt32(porcentajePasoEjecutado * porcentajeBase);
                        _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", porcentajeProgreso, "")));

                        // The boolean results are not checked. A missing XML file only makes that
                        // table's call return false, so only exceptions stop the migration and
                        // trigger the restore.
                        SustituirDatosTabla("SUCURSALES", OfflineUpAndDown.TempFolderName, "SUCURSALES.XML");

                        SustituirDatosTabla("SUCURALM", OfflineUpAndDown.TempFolderName, "SUCURALM.XML");

                        SustituirDatosTabla("SUCURART", OfflineUpAndDown.TempFolderName, "SUCURART.XML");

                        SustituirDatosTabla("SUCURLET", OfflineUpAndDown.TempFolderName, "SUCURLET.XML");

                        SustituirDatosTabla("SUCURCONF", OfflineUpAndDown.TempFolderName, "SUCURCONF.XML");

                        LogProceso("Actualizada la configuración del Add-on Comunicaciones Offline");

                        // MULTCONF is loaded through its own method, which also swaps the send and
                        // receive settings for each configuration. The list read afterwards is
                        // used only for logging.
                        SustituirDatosTabla_MULTCONF(OfflineUpAndDown.TempFolderName, "MULTCONF.XML");

                        var configuraciones = _offlineUnitOfWork.MultconfRepository.Get();

                        foreach (var config in configuraciones)
                        {
                            LogProceso("Actualizada la configuración de comunicaciones " + config.CODIGO + " - " + config.NOMBRE);
                        }

                        porcentajePasoEjecutado++;
                        porcentajeProgreso = Convert.ToInt32(porcentajePasoEjecutado * porcentajeBase);
                        _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", porcentajeProgreso, "")));

                        // TABNETCONF is loaded through its own method because the central's send
                        // and receive selection columns must be swapped before the insert.
                        SustituirDatosTabla_TABNETCONF(OfflineUpAndDown.TempFolderName, "TABNETCONF.XML");
                        porcentajePasoEjecutado++;
                        porcentajeProgreso = Convert.ToInt32(porcentajePasoEjecutado * porcentajeBase);
                        _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", porcentajeProgreso, "")));

                        SustituirDatosTabla("PRIORIDAD", OfflineUpAndDown.TempFolderName, "PRIORIDAD.XML");

                        foreach (var config in configuraciones)
                        {
                            LogProceso("Configurados datos de envío y recepción de configuración " + config.CODIGO + " - " + config.NOMBRE);
                        }

                        ((OfflineDA)DependencyInjector.Instance.Retrieve<IOfflineDA>()).CambiarPKMultconf();
                        // CambiarPKMultconf runs after MULTCONF, TABNETCONF and PRIORIDAD have
                        // been loaded, and before the scheduled tasks are rebuilt from MULTCONF.
                        porcentajePasoEjecutado++;
                        porcentajeProgreso = Convert.ToInt32(porcentajePasoEjecutado * porcentajeBase);
                        _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", porcentajeProgreso, "")));

                        BorrarTareasProgramadasFOX();
                        CrearTareasProgramadasNET();
                        porcentajePasoEjecutado++;
                        porcentajeProgreso = Convert.ToInt32(porcentajePasoEjecutado * porcentajeBase);
                        _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", porcentajeProgreso, "Actualizando variables")));

                        // Uses the same branch code that selected the zip, so the branch's own
                        // SUCURSALES row supplies its image and deletion flags.
                        ConsolidarMigracionSucursal(codigoSucursal);
                    }
                    catch (Exception ex)
                    {
                        migracionRealizada = false;
                        _baseDA.Registrar_Error(ex);
                    }

                    _lisObservadores.ToList().ForEach(loEle => loEle.OnCompleted());

                    if (migracionRealizada)
                    {
                        LogProceso("Finalizado el proceso de migración con éxito");
                        return true;
                    }
                    else
                    {
                        // A failed restore is not reported to callback, and the method falls
                        // through to return false.
                        if (RestaurarCopiaDeSeguridad())
                        {
                            LogProceso("Copia de seguridad de la base de datos restaurada correctamente");
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (callback != null)
                {
                    callback("No se ha podido recuperar el fichero de datos de migración. Error de descarga del fichero desde FTP");
                }
                return false;
            }

            return migracionRealizada;
        }

        /// <summary>
        /// Reads fileName from path into a DataTable and bulk-inserts it into the given table of
        /// the OFFLINE database. A missing file or a blank table name returns false. An insert
        /// exception is recorded and rethrown, so the caller's catch triggers the restore.
        /// </summary>
        private bool SustituirDatosTabla(string tabla, string path, string fileName)
        {
            string fileXml = Path.Combine(path, fileName);

            if (File.Exists(fileXml) == false || string.IsNullOrWhiteSpace(tabla))
            {
                return false;
            }

            var dtDatos = new DataTable();
            brinoria.functions.FUNCTIONS._Xml2Datatable(fileXml, ref dtDatos);

            var resultado = false;

            try
            {
                resultado = OfflineUpAndDown.InsertarTablaBaseDatosBulk(dtDatos, "OFFLINE", tabla, false, true);
            }
            catch (Exception ex)
            {
                _baseDA.Registrar_Error(ex);
                throw;
            }

            return resultado;
        }

        /// <summary>
        /// Deletes every SUCURSALES row and saves, then bulk-inserts the XML data. It returns false
        /// only when the file is missing. Exceptions are recorded and not rethrown, so the result
        /// is true once the file exists.
        /// </summary>
        private bool SustituirDatosTabla_SUCURSALES(string path, string fileName)
        {
            string fileXml = Path.Combine(path, fileName);

            if (File.Exists(fileXml) == false)
            {
                return false;
            }

            var dtDatos = new DataTable();
            brinoria.functions.FUNCTIONS._Xml2Datatable(fileXml, ref dtDatos);

            try
            {
                _offlineUnitOfWork.SucursalesRepository.Delete(x => true);
                _offlineUnitOfWork.SaveChanges();

                OfflineUpAndDown.InsertarTablaBaseDatosBulk(dtDatos, "OFFLINE", "SUCURSALES", false, true);
            }
            catch (Exception ex)
            {
                _baseDA.Registrar_Error(ex);
            }

            return true;
        }

        /// <summary>
        /// Loads the central's TABNETCONF export into the branch. The send and receive selection
        /// columns are swapped before the bulk insert, and any exception is recorded and rethrown.
        /// </summary>
        private bool SustituirDatosTabla_TABNETCONF(string path, string fileName)
        {
            string fileXml = Path.Combine(path, fileName);

            if (File.Exists(fileXml) == false)
            {
                return false;
            }

            var dtDatos = new DataTable();
            brinoria.functions.FUNCTIONS._Xml2Datatable(fileXml, ref dtDatos);

            var resultado = false;

            try
            {
                //los nombres de los campos están cambiados respecto a la central, invertido selrecibir con selenviar
                dtDatos.Columns["SELENVIAR"].ColumnName = "TEMPSELENVIAR";
                // Three renames go through a temporary name. Renaming SELENVIAR straight to
                // SELRECIBIR would clash with the existing column, and DataTable throws
                // DuplicateNameException on that.
                dtDatos.Columns["SELRECIBIR"].ColumnName = "SELENVIAR";
                dtDatos.Columns["TEMPSELENVIAR"].ColumnName = "SELRECIBIR";

                resultado = OfflineUpAndDown.InsertarTablaBaseDatosBulk(dtDatos, "OFFLINE", "TABNETCONF", false, true);
            }
            catch (Exception ex)
            {
                _baseDA.Registrar_Error(ex);
                throw;
            }

            return resultado;
        }

        /// <summary>
        /// Bulk-inserts the central's MULTCONF rows, then rewrites each matching configuration with
        /// its direction reversed. The central's send settings become the branch's receive settings
        /// and the other way round. An exception is recorded and rethrown.
        /// </summary>
        private bool SustituirDatosTabla_MULTCONF(string path, string fileName)
        {
            string fileXml = Path.Combine(path, fileName);

            if (File.Exists(fileXml) == false)
            {
                return false;
            }

            var dtDatos = new DataTable();
            brinoria.functions.FUNCTIONS._Xml2Datatable(fileXml, ref dtDatos);

            try
            {
                // The adjustment reads each configuration back by IDCONF through the repository,
                // after the bulk insert. An XML row whose IDCONF does not exist in the repository
                // is skipped.
                OfflineUpAndDown.InsertarTablaBaseDatosBulk(dtDatos, "OFFLINE", "MULTCONF", false, true);

                foreach (DataRow row in dtDatos.Rows)
                {
                    var tipoOrigen = Convert.ToInt32(row["TIPO"]);
                    var idconfOrigen = Convert.ToInt32(row["IDCONF"]);

                    var conf = _offlineUnitOfWork.MultconfRepository.Get(m => m.IDCONF.Equals(idconfOrigen)).FirstOrDefault();

                    if (conf != null)
                    {
                        // Type mapping: 0 stays 0, 1 becomes 2, and any other value becomes 1. For
                        // example, a central row with TIPO 2 gives 1 on the branch.
                        conf.TIPO = tipoOrigen.Equals(0) ? 0 : (tipoOrigen.Equals(1) ? 2 : 1);
                        // The frequencies, notification flags and notification e-mails are copied
                        // crosswise. For example, the central's FREC_REC becomes the branch's
                        // FREC_ENV.
                        conf.FREC_ENV = Convert.ToInt32(row["FREC_REC"]);
                        conf.FREC_REC = Convert.ToInt32(row["FREC_ENV"]);
                        // Times are swapped in the same way and passed through Modificar_Hora. The
                        // central's receive time is given an offset of -15 and becomes the
                        // branch's send time, and its send time is given +15 and becomes the
                        // branch's receive time.
                        conf.HORA_ENV = OfflineUpAndDown.Modificar_Hora(Convert.ToString(row["HORA_REC"]).TrimEnd(), -15);
                        conf.HORA_REC = OfflineUpAndDown.Modificar_Hora(Convert.ToString(row["HORA_ENV"]).TrimEnd(), 15);
                        conf.NOTIFICARE = Convert.ToBoolean(row["NOTIFICAEN"]);
                        conf.NOTIFICAEN = Convert.ToBoolean(row["NOTIFICARE"]);
                        conf.EMAILNOTEN = Convert.ToString(row["EMAILNOTRE"]).TrimEnd();
                        conf.EMAILNOTRE = Convert.ToString(row["EMAILNOTEN"]).TrimEnd();

                        _offlineUnitOfWork.MultconfRepository.Update(conf);
                    }
                }

                _offlineUnitOfWork.SaveChanges();
            }
            catch (Exception ex)
            {
                _baseDA.Registrar_Error(ex);
                throw;
            }

            return true;
        }

        /// <summary>
        /// Same pattern as the central consolidation. It keeps only configuration-0 variables,
        /// removes the per-configuration and central-only settings including FTP_USER, and writes
        /// the default flags. It then overwrites three of those flags from this branch's SUCURSALES
        /// row and deletes the "OFFLINE" user.
        /// </summary>
        private void ConsolidarMigracionSucursal(string codigoSucursal)
        {
            _offlineUnitOfWork.VariablesRepository.Delete(v => !v.IDCONF.Equals(0));

            _offlineUnitOfWork.SaveChanges();

            _offlineUnitOfWork.VariablesRepository.Delete(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.FTP_USER.ToString()));
            _offlineUnitOfWork.VariablesRepository.Delete(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.TIPOCOMUNICACION.ToString()));
            _offlineUnitOfWork.VariablesRepository.Delete(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.HORA_ENVIO.ToString()));
            _offlineUnitOfWork.VariablesRepository.Delete(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.HORA_RECEPCION.ToString()));
            _offlineUnitOfWork.VariablesRepository.Delete(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.ENVIARSECUNDARIAS.ToString()));
            _offlineUnitOfWork.VariablesRepository.Delete(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.TERMINALSEGURIDAD.ToString()));
            _offlineUnitOfWork.VariablesRepository.Delete(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.FILTROPORALMACEN.ToString()));

            _offlineUnitOfWork.VariablesRepository.Delete(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.DELETE_CEN_MANT.ToString()));
            _offlineUnitOfWork.VariablesRepository.Delete(v => v.VARIABLE1.TrimEnd().Equals(EnumVariables.DELETE_CEN_DOC.ToString()));

            // The defaults are written and saved first. The three flags that the branch row can
            // override therefore always exist, even when no matching SUCURSALES row is found.
            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.COMUNICAOFFLINE, "NET", "C");
            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.ENVIOARTICULOS, ".F.", "L");
            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.ENVIARIMAGENES, ".F.", "L");

            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.DELETE_SUC_MANT, ".F.", "L");

            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.DELETE_SUC_DOC, ".F.", "L");
            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.ULTIMOLOG, "6", "C");

            _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.OFFLINEMIGRADO, ".T.", "L");

            _offlineUnitOfWork.SaveChanges();

            var sucursal = _offlineUnitOfWork.SucursalesRepository.Get(s => s.CODIGO.TrimEnd().Equals(codigoSucursal.TrimEnd())).FirstOrDefault();

            // The branch row is matched with both codes trimmed. When no row matches, the ".F."
            // defaults set above are kept.
            if (sucursal != null)
            {
                _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.ENVIARIMAGENES, sucursal.ENV_FOTO ? ".T." : ".F.", "L");

                _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.DELETE_SUC_MANT, sucursal.DELMANTES ? ".T." : ".F.", "L");

                _offlineUnitOfWork.VariablesRepository.InsertOrUpdateVariable(EnumVariables.DELETE_SUC_DOC, sucursal.DELDOCS ? ".T." : ".F.", "L");

                _offlineUnitOfWork.SaveChanges();
            }

            LogProceso("Actualizada tabla VARIABLES");

            if (ewMante._ExisteRegistro<brinoria.usuario.Usuario>("OFFLINE"))
            {
                (new brinoria.usuario.Usuario("OFFLINE"))._Delete();
            }
        }

        /// <summary>
        /// Runs the version check before the field-length check. Each failure goes to both callback
        /// and the log file, and only the first failing check is reported.
        /// </summary>
        private bool ValidacionesPreviasMigracionSucursal(Action<string> callback)
        {
            if (VersionProgramaCorrecta(out string errorMessage) == false)
            {
                if (callback != null)
                {
                    callback(errorMessage);
                }
                LogProceso(errorMessage);
                return false;
            }

            if (LongitudCamposCorrecta(out errorMessage) == false)
            {
                if (callback != null)
                {
                    callback(errorMessage);
                }
                LogProceso(errorMessage);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares each locally known field width with the central's width in Config.xml in the
        /// temp folder. Rows are matched on clave and db. A clave/db pair that the central's file
        /// does not contain is skipped. A missing or unreadable file fails the check.
        /// </summary>
        private bool LongitudCamposCorrecta(out string errorMsg)
        {
            errorMsg = string.Empty;

            var xmlConfigCentral = Path.Combine(OfflineUpAndDown.TempFolderName, "Config.xml");

            if (File.Exists(xmlConfigCentral) == false)
            {
                errorMsg = "No existe la configuración de la longitud de campos en del fichero recibido.";
                return false;
            }

            var amplitudTable = clsOfflineUtils.AmplitudCampos();
            var amplitudCentralTable = new DataTable();

            if (brinoria.functions.FUNCTIONS._Xml2Datatable(xmlConfigCentral, ref amplitudCentralTable) == false)
            {
                errorMsg = "No se ha podido determinar la longitud de campos en el fichero recibido de la central.";
                return false;
            }

            string camposIncorrectos = string.Empty;
            foreach (DataRow rowAmplitud in amplitudTable.Rows)
            {
                // The filter compares against the central's first matching row. Other matches are
                // ignored.
                var rowsAmplitudCentral = amplitudCentralTable.Select("clave = '" + rowAmplitud["clave"].ToString() + "' and db = '" +
                    rowAmplitud["db"].ToString() + "'");

                if (rowsAmplitudCentral.Length == 0)
                {
                    continue;
                }
                // Every mismatch adds one line to the error message. For example, a local width of
                // 10 against 12 in the file gives "<clave> Longitud en el fichero: 12 , Longitud
                // en la instalación: 10".
                if (Convert.ToInt32(rowAmplitud["ancho"]) != Convert.ToInt32(rowsAmplitudCentral[0]["ancho"]))
                {
                    camposIncorrectos += rowAmplitud["clave"].ToString() + " Longitud en el fichero: " + Convert.ToInt32(rowsAmplitudCentral[0]["ancho"])
                        + " , Longitud en la instalación: " + Convert.ToInt32(rowAmplitud["ancho"]) + Environment.NewLine;
                }
            }

            if (string.IsNullOrWhiteSpace(camposIncorrectos) == false)
            {
                errorMsg = "Existen diferencias en la longitud de algunos campos en la instalación en la que está recibiendo los datos, " +
                    "respecto a longitud de campos en la instalación que ha enviado los datos." + Environment.NewLine + Environment.NewLine + camposIncorrectos;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the program version stored in InfoConfig.xml in the temp folder and compares it
        /// with the local wc_versionexe variable through LaVersionEsCompatible. A missing or
        /// undeserialisable file fails with its own message.
        /// </summary>
        private bool VersionProgramaCorrecta(out string errorMsg)
        {
            errorMsg = string.Empty;

            if (ObtenerFicheroInfoConfigDeLaMigracion(OfflineUpAndDown.TempFolderName, out OfflineInfoConfig ficheroInfoConfig))
            {
                var versionMiInstalacion = Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe"));
                var versionOtraInstalacion = ficheroInfoConfig._Version;

                var resultado = LaVersionEsCompatible(versionMiInstalacion, versionOtraInstalacion);

                if (resultado == false)
                {
                    errorMsg = "Los datos recibidos de la central son de la versión " + versionOtraInstalacion + " de Sage 50, la versión de su instalación es "
                        + versionMiInstalacion + ".Para poder realizar la recepción de los datos es necesario que la versión de Sage 50 sea la misma.";
                }

                return resultado;
            }
            else
            {
                errorMsg = "No se ha podido determinar la versión de los datos recibidos de la central." +
                    "Para poder realizar la recepción de los datos es necesario que la versión de Sage 50 sea la misma.";
                return false;
            }
        }

        /// <summary>
        /// Returns false when InfoConfig.xml is missing or when reading or deserialising it throws.
        /// ficheroInfoConfig is null on a missing file or a read failure, and holds the
        /// deserialised result otherwise.
        /// </summary>
        private bool ObtenerFicheroInfoConfigDeLaMigracion(string path, out OfflineInfoConfig ficheroInfoConfig)
        {
            bool resultado = true;
            ficheroInfoConfig = null;

            string fInfoConfig = Path.Combine(path, "InfoConfig.xml");

            if (File.Exists(fInfoConfig) == false)
            {
                return false;
            }

            try
            {
                var configTxtContent = File.ReadAllText(fInfoConfig);
                ficheroInfoConfig = OfflineUpAndDown._DeserializeOfflineInfoConfig(configTxtContent);
            }
            catch
            {
                resultado = false;
            }

            return resultado;
        }

        /// <summary>
        /// A blank version on either side is incompatible. System.Version throws on text it cannot
        /// parse, and that exception propagates to the caller. When a version string has only two
        /// parts, its Build is -1.
        /// </summary>
        private bool LaVersionEsCompatible(string version, string otherVersion)
        {
            if (string.IsNullOrWhiteSpace(version) || string.IsNullOrWhiteSpace(otherVersion))
            {
                return false;
            }

            var thisVersion = new Version(version);
            var thatVersion = new Version(otherVersion);

            var mismoMajor = thisVersion.Major.Equals(thatVersion.Major);
            var mismoMinor = thisVersion.Minor.Equals(thatVersion.Minor);
            var mismoBuild = thisVersion.Build.Equals(thatVersion.Build);

            bool result;

            // When the local minor number is 0, the major and build numbers must match. Otherwise
            // the major and minor numbers must match. For example, 1.0.5 and 1.3.5 are compatible,
            // as are 2.4.1 and 2.4.9, but 2.4.1 and 2.5.1 are not.
            if (thisVersion.Minor.Equals(0))
            {
                result = mismoMajor & mismoBuild;
            }
            else
            {
                result = mismoMajor & mismoMinor;
            }

            return result;
        }

        /// <summary>
        /// Deletes the older scheduled tasks by name. It builds the group-level send and receive
        /// task names, plus a send/receive pair for each MULTCONF IDCONF whose name ends in
        /// ".&lt;IDCONF&gt;.&lt;group code&gt;". A missing task or a failed deletion does not stop
        /// the migration.
        /// </summary>
        private void BorrarTareasProgramadasFOX()
        {
            var comunes = GrupoEmpresa._CodigoGrupoActual();
            var listaNombresTarea = new List<string> { "brinoria.offline.envio." + comunes, "brinoria.offline.recepcion." + comunes };

            _offlineUnitOfWork.MultconfRepository.Get().ToList().Select(c => c.IDCONF).ToList()
                .ForEach(idc =>
                {
                    listaNombresTarea.Add(String.Format("brinoria.offline.envio.{0}.{1}", idc, comunes));
                    listaNombresTarea.Add(String.Format("brinoria.offline.recepcion.{0}.{1}", idc, comunes));
                });

            string datosControl = string.Empty;

            foreach (var tarea in listaNombresTarea)
            {
                if (TareasProgramadasOffline.ExisteTarea(tarea))
                {
                    if (TareasProgramadasOffline.BorrarTarea(tarea))
                    {
                        datosControl += "Se ha borrado la tarea " + tarea + Environment.NewLine;
                    }
                    else
                    {
                        datosControl += "Ha fallado la operación de borrado de la tarea " + tarea + Environment.NewLine;
                    }
                }
                else
                {
                    datosControl += "La " + tarea + " no se ha encontrado" + Environment.NewLine;
                }
            }

            // The per-task summary is written to the trace output only when a debugger is
            // attached, and it is not sent to the log file.
            Trace.WriteLineIf(Debugger.IsAttached, "Borrado de tareas programadas FOX" + Environment.NewLine + datosControl);
        }

        /// <summary>
        /// Restores the OFFLINE database from the backup folder, passing the user id taken from the
        /// current connection string. Success resets the state to SinEmpezar.
        /// </summary>
        internal bool RestaurarCopiaDeSeguridad()
        {
            LogProceso("Restaurando copia de seguridad de la base de datos del add-on");

            var B = new SqlConnectionStringBuilder(DB.Conexion);
            string conexion = B.UserID;

            string sDataBase = clsOfflineUtils.ObtenerNombreBdReal("OFFLINE");

            string sFichero = CopiaDeSeguridad_ObtenerRuta();       // Ruta de la carpeta de backup

            bool resultado = DB._DbRestore(sDataBase, sFichero, conexion);

            if (resultado)
            {
                _estadoActual = EstadoMigracion.SinEmpezar;
            }

            return resultado;
        }

        /// <summary>
        /// Clears DB.Error_Message and deletes any earlier "&lt;database&gt;.bak" in the backup
        /// folder. It then backs up the OFFLINE database into that folder and returns the backup
        /// result, which decides whether the migration may continue.
        /// </summary>
        private bool CrearCopiaDeSeguridad()
        {
            LogProceso("Creando copia de seguridad de la base de datos del add-on");

            DB.Error_Message = "";

            FUNCTIONS._EliminarFichero(CopiaDeSeguridad_ObtenerNombreFichero());

            string sDataBase = clsOfflineUtils.ObtenerNombreBdReal("OFFLINE");

            var carpeta = CopiaDeSeguridad_ObtenerRuta();

            return DB._DbBackup(sDataBase, carpeta);
        }

        /// <summary>
        /// The backup folder is "CopiasegSQL\Add-ons" under the wc_iniservidor path, created if
        /// missing. Full control, inherited by files and subfolders, is granted to the Network
        /// Service account. A failure while setting the permission is recorded, and the path is
        /// still returned.
        /// </summary>
        private string CopiaDeSeguridad_ObtenerRuta()
        {
            string sFichero = Path.Combine(FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"))), "CopiasegSQL", "Add-ons");

            if (Directory.Exists(sFichero) == false)
            {
                Directory.CreateDirectory(sFichero);
            }

            try
            {
                #region Darles permisos
                SecurityIdentifier securityIdentifier = new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null);

                DirectorySecurity ds = Directory.GetAccessControl(sFichero);
                FileSystemAccessRule fsa = new FileSystemAccessRule(securityIdentifier, FileSystemRights.FullControl,
                    InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
                    PropagationFlags.None, AccessControlType.Allow);
                ds.AddAccessRule(fsa);
                Directory.SetAccessControl(sFichero, ds);
                #endregion
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
            }

            return sFichero;
        }

        /// <summary>
        /// Builds a log path of the form
        /// "&lt;wc_iniservidor&gt;\LOGS\log_migracion_offline_grupo_&lt;group&gt;_CENTRAL_&lt;yyyyMMdd&gt;.txt",
        /// using today's date. Any install that is not a central gets "SUCURSAL_" instead of
        /// "CENTRAL_".
        /// </summary>
        private string FicheroDeLog_ObtenerRuta()
        {
            string sCarpeta = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")));

            var nombreFichero = "log_migracion_offline_grupo_" + GrupoEmpresa._CodigoGrupoActual() + "_";

            if (EsCentral())
            {
                nombreFichero += "CENTRAL_";
            }
            else
            {
                nombreFichero += "SUCURSAL_";
            }

            nombreFichero += string.Format("{0:yyyyMMdd}.txt", DateTime.Today);

            string sFichero = Path.Combine(sCarpeta, "LOGS", nombreFichero);
            return sFichero;
        }

        private string CopiaDeSeguridad_ObtenerNombreFichero()
        {
            string sCarpeta = CopiaDeSeguridad_ObtenerRuta();
            string sDataBase = clsOfflineUtils.ObtenerNombreBdReal("OFFLINE");

            return Path.Combine(sCarpeta, sDataBase + ".bak");
        }

        /// <summary>
        /// Sets Prioridad on every entry whose Id matches. When no entry has that Id, the list is
        /// left unchanged.
        /// </summary>
        private void EstablecerPrioridad(ref IList<TabrelnetDto> datos, int id, string prioridad)
        {
            if (datos.Any(p => p.Id.Equals(id)))
            {
                datos.Where(p => p.Id.Equals(id)).ToList().ForEach(p => p.Prioridad = prioridad);
            }
        }

        /// <summary>
        /// The event handlers receive the message before the file write. A write failure, which
        /// SaveLogToFile records and swallows, does not stop them from getting the message.
        /// </summary>
        private void LogProceso(string mensaje)
        {
            this._Mostrar_Progreso_Async?.Invoke(mensaje);

            if (string.IsNullOrEmpty(LogFile))
            {
                LogFile = FicheroDeLog_ObtenerRuta();
            }

            SaveLogToFile(LogFile, mensaje);
        }

        #region Log
        /// <summary>
        /// Splits the message on Environment.NewLine and appends each non-blank line to the file in
        /// ISO-8859-1. For example, a message containing a blank line between two lines writes two
        /// lines. Any exception is recorded and not rethrown.
        /// </summary>
        private void SaveLogToFile(string fichero, string mensaje)
        {
            try
            {
                string[] lineasMensajes = mensaje.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

                foreach(var linea in lineasMensajes)
                {
                    if (string.IsNullOrWhiteSpace(linea) == false)
                    {
                        // The file is opened in append mode, which creates it when it is missing.
                        // It is closed again for every line.
                        using (StreamWriter str = new StreamWriter(File.Open(fichero, FileMode.Append), System.Text.Encoding.GetEncoding("iso-8859-1")))
                        {
                            str.WriteLine(string.Format("{0}", linea));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _baseDA.Registrar_Error(ex);
            }
        }
        #endregion

        #region SUSCRITOS
        /// <summary>
        /// Adds the observer only once, so a repeated subscription does not duplicate progress
        /// notifications.
        /// </summary>
        public IDisposable Subscribe(IProgresoObserver<ProgresoProceso> toObservador)
        {
            if (!_lisObservadores.Contains(toObservador))
            {
                _lisObservadores.Add(toObservador);
            }
            return _lisObservadores as IDisposable;
        }

        /// <summary>
        /// Removes the observer when it is registered. An observer that was never added is ignored.
        /// </summary>
        public void UnSubscribe(IProgresoObserver<ProgresoProceso> toObservador)
        {
            if (_lisObservadores.Contains(toObservador))
            {
                _lisObservadores.Remove(toObservador);
            }
        }
        #endregion
    }
}
