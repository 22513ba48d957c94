// Written from its callers (frmActuaAsistente's configuration and progress pages, GestionResultados,
// ActuaTerminar) and from its install counterpart Instalar and InstalarAddonsDirecto: the update of an
// installation. It connects to the installation's server and loads its company groups
// (_CargarInformacion), then backs up, copies the new files (version\actfiles.json of the source
// folder), updates each group's databases and runs the additional processes before and after, installs
// the installable components, and records the result (GestionResultados).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Instalador.ClasesInstalar;

namespace Instalador.Clases
{
    public class Actualizar : InstalarBase
    {
        private BackgroundWorker _oWorker;
        private string _cTextStep = "";

        public string _MsgError = "";
        public bool _ExisteError;
        public bool _EnProceso;
        /// <summary>Avisos del proceso que GestionResultados deja al programa.</summary>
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

        /// <summary>Las tablas de cada base de datos de cada grupo, entre los procesos adicionales previos y posteriores.</summary>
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
            if (!loProcesos._Execute(TipoProcesoAdicional.PreProceso)) return false;

            foreach (VerificarGrupos.Grupo loGrupo in llsGrupos)
            {
                foreach (VerificarGrupos.GrupoTabla loBd in loGrupo._BdsTablas)
                {
                    VerificarTablas loVerificar = new VerificarTablas { _TipoActualizacion = Params._TipoActualizacion };
                    _Eventos(loVerificar);
                    if (!loVerificar._UpdateSageSYSTabla(loBd._bd, loBd._lstTablas)) _ExisteError = true;
                }
            }

            return loProcesos._Execute(TipoProcesoAdicional.PostProceso);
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
