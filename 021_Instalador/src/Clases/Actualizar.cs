// Written from its callers (frmActuaAsistente's configuration and progress pages, GestionResultados,
// ActuaTerminar) and from its install counterpart Instalar and InstalarAddonsDirecto: the update of an
// installation. It connects to the installation's server and loads its company groups
// (_CargarInformacion), then backs up, copies the new files (version\actfiles.json of the source
// folder), updates each group's databases and runs the additional processes before and after, installs
// the installable components, and records the result (GestionResultados).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Instalador.ClasesInstalar;

namespace Instalador.Clases
{
    public class Actualizar : InstalarBase
    {
        private BackgroundWorker _oWorker;
        private string _cTextStep = "";
        private ProcesoDTSController _oProcesosDts;

        public string _MsgError = "";
        public bool _ExisteError;
        public bool _EnProceso;
        /// <summary>
        /// Avisos del proceso que GestionResultados deja al programa: el primero es el modelo que clona (cada diez intentos
        /// fallidos) y los que añade se guardan en NOTIFICA al acabar.
        /// </summary>
        public List<Notificacion> _listaNotifica = new List<Notificacion>();

        public string _TextStep
        {
            get { return _cTextStep; }
            set { if (!string.IsNullOrEmpty(value)) _cTextStep = value; }
        }

        public Actualizar()
        {
            this._Progreso += Actualizar__Progreso;
            this._Error += Actualizar__Error;
        }

        /// <summary>Conecta con el servidor de la instalación (su config.ini) y carga sus grupos de empresa.</summary>
        public bool _CargarInformacion()
        {
            main_s50._ErrorString = "";
            Params._versionInstalacion = Functions._GetFileVersion(Path.Combine(Params._Rutaterminal, Params._NombreSage50Exe));
            Params._versionCd = Functions._GetFileVersion(Path.Combine(Params._Rutainstall, "terminal", Params._NombreSage50Exe));
            bool llOk = Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia
                ? main_s50._Connect_Zallavia(Params._Rutaterminal, Params._Rutaservidor)
                : main_s50._Connect_Sage50(Params._Rutaterminal);
            if (!llOk) return false;

            new GruposDetalle()._ObtenerGruposDetalle();
            if (Params._GruposDetalle == null || Params._GruposDetalle.Count == 0)
            {
                main_s50._ErrorString = "No existen grupos de empresa.";
                return false;
            }
            return true;
        }

        public bool _Actualizar(BackgroundWorker toWorker)
        {
            _oWorker = toWorker;
            _EnProceso = true;
            _ExisteError = false;
            bool llOk = false;
            string lcCarpetaLogs = Functions._CreateFolderTemp(!string.IsNullOrWhiteSpace(Params._RutaLogs) ? Params._RutaLogs : Path.Combine(Params._Rutaservidor, "LOGS"));
            Params._LogFile = Functions._GetFileLog(lcCarpetaLogs, "update");
            Params._LogFileError = Functions._GetFileLog(lcCarpetaLogs, "update_error");
            Params._LogFileSql = Functions._GetFileLog(lcCarpetaLogs, "update_sql");
            _listaNotifica.Add(new Notificacion { _Categoria = "Actualización " + Params._NombreProducto, _Nombre = "Se ha producido un error al actualizar la versión de " + Params._NombreProducto, _Icono = "warning" });
            try
            {
                llOk = (Params._Origen != TipoOrigen.Internet || Paso(2, "Descargando ficheros ...", DescargarCd))
                    && Paso(5, "Realizando copia de seguridad ...", CopiaSeguridad)
                    && Paso(20, "Actualizando ficheros ...", CopiarFicheros)
                    && Paso(50, "Actualizando bases de datos ...", ActualizarGrupos)
                    && Paso(90, "Actualizando componentes ...", ActualizarInstalables);
            }
            catch (Exception ex)
            {
                NotificarError(ex.Message);
                llOk = false;
            }
            Paso(100, llOk && !_ExisteError ? "Actualización finalizada." : "Actualización finalizada con incidencias.", () => true);
            Params._GestionResultados._Enviar(llOk && !_ExisteError, this);
            foreach (Notificacion loNotifica in _listaNotifica.Skip(1)) main_s50._AddNotificacion(loNotifica, "");
            _EnProceso = false;
            return llOk;
        }

        /// <summary>La actualización desde la versión intermedia, que está en tcRutaBase.</summary>
        public bool _Actualizar7800(BackgroundWorker toWorker, string tcRutaBase)
        {
            Params._Rutainstall = tcRutaBase;
            Params._Origen = TipoOrigen.Local;
            return _Actualizar(toWorker);
        }

        /// <summary>Abre el programa actualizado del terminal.</summary>
        public bool _OpenApplication()
        {
            return Functions._ExecuteAplication(Params._Rutaterminal, Path.Combine(Params._Rutaterminal, Params._NombreSage50Exe));
        }

        private bool Paso(int tnPorcentaje, string tcTexto, Func<bool> toPaso)
        {
            NotificarProgreso(tcTexto, false, tnPorcentaje, true, 100, true);
            return toPaso();
        }

        /// <summary>Descarga y descomprime el CD como Instalar (DownloadCd, DecompressCd, GetRutaCd), que pasa a ser la ruta origen.</summary>
        private bool DescargarCd()
        {
            string lcFolderTmp = Functions._CreateFolderTemp(Path.Combine(Path.GetTempPath(), "Sage50Install")), lcFileCd = "", lcFolderCd = Path.Combine(lcFolderTmp, "Callevan");
            DownloadFiles loDownload = new DownloadFiles();
            _Eventos(loDownload);
            if (!loDownload._DownloadCd(Params._NombreSage50Zip, lcFolderTmp, ref lcFileCd) || !loDownload._DecompressCd(lcFolderCd, lcFileCd, lcFolderTmp)) return false;
            Params._Rutainstall = Directory.GetDirectories(lcFolderCd).Prepend(lcFolderCd).FirstOrDefault(lcDir => File.Exists(Path.Combine(lcDir, Params._FicheroInstalarExe))) ?? lcFolderCd;
            Params._versionCd = Functions._GetFileVersion(Path.Combine(Params._Rutainstall, "terminal", Params._NombreSage50Exe));
            return true;
        }

        private bool CopiaSeguridad()
        {
            if (!Params._CopiaSeguridad) return true;
            CopiaSeguridad loCopia = new CopiaSeguridad();
            _Eventos(loCopia);
            return loCopia._CopiaSeguridad();
        }

        private bool CopiarFicheros()
        {
            string lcFileJson = Path.Combine(Params._Rutainstall, "version", "actfiles.json").ToLower();
            if (!File.Exists(lcFileJson))
            {
                NotificarError("No se ha encontrado el json con la lista de ficheros.");
                return false;
            }
            UpdateFicheros loUpdate = new UpdateFicheros(Params._Rutainstall, Params._Rutaservidor, lcFileJson, Params._ComunesPripal, Params._TipoActualizacion);
            loUpdate._ProcesoError += this.InstalBase__Error;
            loUpdate._Progreso += this.InstalBase__Progreso;
            loUpdate._ProcesoNext += this.InstalBase__ProcesoNext;
            return loUpdate._Copiar();
        }

        /// <summary>Las bases de datos de cada grupo de empresa, con las anchuras de su grupo de VerificarGrupos.</summary>
        private bool ActualizarGrupos()
        {
            VerificarGrupos loVerifGrupos = new VerificarGrupos { _ComunesPripal = Params._ComunesPripal };
            List<VerificarGrupos.Grupo> llsGrupos = loVerifGrupos._Grupos();
            if (llsGrupos == null)
            {
                NotificarError("No se ha podido obtener la información de los grupos de empresa.");
                return false;
            }

            ProcesosAdicionales loProcesos = new ProcesosAdicionales(llsGrupos);
            _Eventos(loProcesos);
            bool llOk = true;
            List<InfoGrupo> llsInfos = new List<InfoGrupo>();
            foreach (GrupoDetalle loDetalle in Params._GruposDetalle)
            {
                VerificarGrupos.Grupo loGrupo = llsGrupos.FirstOrDefault(x => x._Comunes.Contains(loDetalle._comunes));
                if (loGrupo != null) { llOk &= ActualizarGrupo(loProcesos, loGrupo, loDetalle); llsInfos.Add(loProcesos._InfoGrupo); }
            }
            return ProcesosFinales(loProcesos, llsInfos) && llOk;
        }

        /// <summary>Los pasos finales de los procesos adicionales, una vez actualizadas las bases de datos de todos los grupos: los de la base de datos común y de los ejercicios de cada grupo.</summary>
        private bool ProcesosFinales(ProcesosAdicionales toProcesos, List<InfoGrupo> tlsInfos)
        {
            bool llOk = true;
            foreach (InfoGrupo loInfo in tlsInfos)
            {
                toProcesos._InfoGrupo = loInfo;
                foreach (TipoProcesoAdicional leTipo in new[] { TipoProcesoAdicional.PreProceso, TipoProcesoAdicional.PostProceso })
                    foreach (AccionProcesoAdicional leAccion in new[] { AccionProcesoAdicional.Comunes, AccionProcesoAdicional.Gestion })
                        if (toProcesos._ExistProcesFinal(leTipo, leAccion)) llOk &= toProcesos._ExecuteProcesFinal(leTipo, leAccion);
            }
            return llOk;
        }

        /// <summary>
        /// Las bases de datos del grupo (comunes, cada ejercicio con él como actual, los add-ons instalados), cada una entre sus procesos
        /// adicionales previos y posteriores (y en la migración, los postprocesos DTS), que se ejecutan con el InfoGrupo del grupo; al final
        /// se borran las bases de datos de origen.
        /// </summary>
        private bool ActualizarGrupo(ProcesosAdicionales toProcesos, VerificarGrupos.Grupo toGrupo, GrupoDetalle toDetalle)
        {
            InfoGrupo loInfo = new InfoGrupo { _codigoGrupo = toDetalle._codigo, _ComunesInfo = new InfoBd("comunes", toDetalle._comunes, TipoBd.Comunes) };
            foreach (DataRow ldr in toDetalle._ejercicios.Rows)
                loInfo._dicEjer[Convert.ToString(ldr["any"]).Trim()] = new InfoBd("gestion", Convert.ToString(ldr["conexion"]).Trim(), TipoBd.Ejercicio, Convert.ToBoolean(ldr["predet"]), toDetalle._comunes) { _actual = Convert.ToBoolean(ldr["predet"]) };
            foreach (KeyValuePair<string, DB._ModuloSchema> loAddon in toDetalle._dicAddonsInicial.Where(x => x.Value._Instalado && !string.IsNullOrWhiteSpace(x.Value._Nom_Conex))) loInfo._AddAddon(loAddon.Key, loAddon.Value, toDetalle._comunes);
            toProcesos._InfoGrupo = loInfo;
            _oProcesosDts = Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia ? new ProcesoDTSController { _InfoGrupo = loInfo } : null;
            if (_oProcesosDts != null) _Eventos(_oProcesosDts);

            bool llOk = ActualizarBasesDatos(toProcesos, toGrupo, loInfo, AccionProcesoAdicional.Comunes, loInfo._ComunesInfo);
            foreach (InfoBd loEjer in loInfo._dicEjer.Values)
            {
                loInfo._DesMarcarEjercicioActual();
                loEjer._actual = true;
                llOk &= ActualizarBasesDatos(toProcesos, toGrupo, loInfo, AccionProcesoAdicional.Gestion, loEjer);
            }
            foreach (InfoBd loEjer in loInfo._dicEjer.Values) loEjer._actual = loEjer._ejerpredet;
            llOk &= ActualizarBasesDatos(toProcesos, toGrupo, loInfo, AccionProcesoAdicional.Addon, loInfo._dicAddons.Values.ToArray());

            foreach (InfoBd loBd in loInfo._dicEjer.Values.Concat(loInfo._dicAddons.Values).Prepend(loInfo._ComunesInfo).Where(x => !string.IsNullOrEmpty(x._bdOrigen)))
                DB._DBRemove(new SqlConnection(DB.Conexion), loBd._bdOrigen);
            return llOk;
        }

        private bool ActualizarBasesDatos(ProcesosAdicionales toProcesos, VerificarGrupos.Grupo toGrupo, InfoGrupo toInfo, AccionProcesoAdicional teAccion, params InfoBd[] taBds)
        {
            if (!toProcesos._Execute(TipoProcesoAdicional.PreProceso, teAccion) || !(_oProcesosDts?._Execute(TipoProcesoAdicional.PreProceso, teAccion) ?? true)) return false;
            bool llOk = true;
            foreach (InfoBd loBd in taBds) llOk &= ActualizarBaseDatos(toGrupo, toInfo, loBd);
            return toProcesos._Execute(TipoProcesoAdicional.PostProceso, teAccion) && (_oProcesosDts?._Execute(TipoProcesoAdicional.PostProceso, teAccion) ?? true) && llOk;
        }

        /// <summary>
        /// La base de datos como la crea la instalación (InstalarBase._CrearBaseDatos): sus tablas que cambian (VerificarTablas._UpdateTables)
        /// se crean con las anchuras del grupo en una base de datos de origen (CreateBd), con la que se compara (ComparaBd._CompareBds, que
        /// crea también las tablas nuevas) y de la que se copia su contenido (GestionCopiadoTablas); después se registran (_UpdateSageSYS).
        /// </summary>
        private bool ActualizarBaseDatos(VerificarGrupos.Grupo toGrupo, InfoGrupo toInfo, InfoBd toBd)
        {
            VerificarTablas loVerificar = new VerificarTablas { _TipoActualizacion = Params._TipoActualizacion };
            _Eventos(loVerificar);
            List<Tabla> llsTablas = loVerificar._UpdateTables(toBd._alias, toBd._bd);
            if (llsTablas == null) return false;
            if (!llsTablas.Any()) return true;

            toBd._listTablasCambios = llsTablas;
            toBd._bdOrigen = toBd._bd + "_origen";
            CreateBd loOrigen = new CreateBd(toBd._alias, toBd._bdOrigen, llsTablas, toGrupo, false);
            ComparaBd loCompara = new ComparaBd();
            GestionCopiadoTablas loContenido = new GestionCopiadoTablas(toBd, toBd._bdOrigen, llsTablas, toInfo);
            _Eventos(loOrigen); _Eventos(loCompara); _Eventos(loContenido);
            return loOrigen._CrearBaseDatos() && loCompara._CompareBds(toBd, loOrigen, llsTablas) && loContenido._CopiarContenidoTablas()
                && loVerificar._UpdateSageSYS(toBd._alias, toBd._bd, llsTablas);
        }

        private bool ActualizarInstalables()
        {
            VerificarInstalables loInstalables = new VerificarInstalables(Params._TipoActualizacion);
            _Eventos(loInstalables);
            loInstalables._Instalar();
            return loInstalables._UpdateSageSYS();
        }

        private void Actualizar__Progreso(ProgresoEventArgs toProgreso)
        {
            if (toProgreso._GuardarLog) Functions._SaveLog(Params._LogFile, toProgreso._Progreso, toProgreso._Error, true);
            if (!toProgreso._MostrarBarra) return;
            _TextStep = toProgreso._Progreso;
            try { _oWorker?.ReportProgress(Math.Max(0, Math.Min(100, toProgreso._Porcentaje))); } catch (InvalidOperationException) { }
        }

        private void Actualizar__Error(Exception toEx)
        {
            _ExisteError = true;
            _MsgError = toEx.Message;
            Functions._SaveLog(Params._LogFile, toEx.Message, true, true);
        }
    }
}
