/*
 * Runs a fixed series of validation processes against every company group found under the server
 * folder and collects their results. _Execute snapshots the current Params paths and origin, and
 * skips the whole run when they are unchanged. Otherwise it clears the old results, finds groups
 * from CFGCLISRV.XML in the server folder and its GRUPOS subfolders, connects to each group's
 * common database, and runs every process with that group's database and path. Processes report
 * back through _AddEstadoProceso, and _Validate then turns the collected states into pass or fail
 * with a message. _DeserializeAddons caches the addon catalogue from a local file or an embedded
 * resource.
 */
using Instalador.Clases;
using static Instalador.Clases.main_s50;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Instalador.Clases
{
    public class ProcesosActuaDTSController : IDisposable
    {
        /// <summary>
        /// These four snapshot fields record the settings of the last run, so an unchanged
        /// configuration is not validated twice.
        /// </summary>
        private string _cRutaTerminal = string.Empty;
        private string _cRutaServidor = string.Empty;
        private string _cRutainstall = string.Empty;
        private TipoOrigen _eTipoOrigen;


        /// <summary>
        /// Built once in the constructor. Clear(false) keeps it, so the same process instances are
        /// reused on every run.
        /// </summary>
        private List<ProcesoDTSValidacionBase> _lstProcesosActuaDTS = new List<ProcesoDTSValidacionBase>();
        private List<GrupoDTS> _oGrupoDTS = new List<GrupoDTS>();
        protected internal List<GrupoDetalle> _listGrupoDetalle;
        /// <summary>
        /// These hold the group currently being processed. _AddEstadoProceso stamps states with
        /// _cBdComunes, and each process receives _cRutaservidor before it validates.
        /// </summary>
        protected internal string _cBdComunes = "";
        protected internal string _cRutaservidor = string.Empty;
        public List<EstadoProcesoDTS> _EstadoProcesos = new List<EstadoProcesoDTS>();
        private const string FICHEROCFGCLISRV = "CFGCLISRV.XML";
        private List<ClassAddon> _lstAddons;
        public string _Error = string.Empty;


        public ProcesosActuaDTSController()
        {
            PopulateProcesos();
        }
        protected internal bool _Execute()
        {
            bool llReturn = true;
            // With identical settings it returns true without rerunning, and the previous
            // _EstadoProcesos and _Error stay as they were.
            if (_cRutaTerminal == Params._Rutaterminal && _cRutaServidor == Params._Rutaservidor && _eTipoOrigen == Params._Origen && _cRutainstall == Params._Rutainstall) return true;
            _cRutaTerminal = Params._Rutaterminal;
            _cRutaServidor = Params._Rutaservidor;
            _cRutainstall = Params._Rutainstall;
            _eTipoOrigen = Params._Origen;
            // Drops the old states and groups but keeps the processes. Without clearing the
            // groups, AddGrupos would skip every group as a duplicate.
            Clear(false);
            try
            {
                Execute();
            }
            catch (Exception ex)
            {
                // Only the exception's Source is added to the message.
                _Error = "Se ha producido un error al ejecutar los procesos. " + Environment.NewLine + ex.Source;
                llReturn = false;
            }

            return llReturn;
        }



        private void Execute()
        {
            // Marks the first group that connects, because extra checks run for that group only.
            bool llPrimero = true;
            _listGrupoDetalle = new List<GrupoDetalle>();
            GruposEmpresa();

            foreach (GrupoDTS goGru in _oGrupoDTS)
            {
                // A failed connection records _Error and moves on to the next group, so a later
                // failure overwrites an earlier message.
                if (!main_s50._Connect_Zallavia(Params._Rutaterminal, goGru._Ruta, goGru._Comunes, ""))
                {
                    _Error = "No se ha podido conectar a la conexión " + goGru._Comunes;
                    continue;
                }

                _cBdComunes = goGru._Comunes;
                _cRutaservidor = goGru._Ruta;

                CargarInfoGrupo();
                ExecuteProcesos(llPrimero);
                llPrimero = false;
            }
        }

        private void GruposEmpresa()
        {
            // The server root's configuration is read first, then each qualifying folder under
            // GRUPOS.
            string lcRutaGrupos = System.IO.Path.Combine(Params._Rutaservidor, "GRUPOS");
            AddGrupos(Params._Rutaservidor);
            // Comprobamos si existe la carpeta grupos
            if (System.IO.Directory.Exists(lcRutaGrupos))
            {
                string[] arGrupos = System.IO.Directory.GetDirectories(lcRutaGrupos);
                if (arGrupos.Count() > 0)
                    foreach (string ruta in arGrupos)
                    {
                        string lcMyFolder = ruta.Trim();
                        string lcGrupoStr = new System.IO.DirectoryInfo(lcMyFolder).Name;
                        // The folder name must be exactly 10 characters and begin with "grupo_" in
                        // any case. "GRUPO_0001" qualifies and "GRUPO_01" does not.
                        if (lcGrupoStr.Length == 10 && lcGrupoStr.ToLower().StartsWith("grupo_"))
                            AddGrupos(lcMyFolder);
                    }
            }
        }

        private void AddGrupos(string tcRutaGrupo)
        {
            //lista de grupos a leer
            if (System.IO.File.Exists(System.IO.Path.Combine(tcRutaGrupo, FICHEROCFGCLISRV)))
            {
                string lcComunes = string.Empty;
                string lcServer = string.Empty;

                // Common database names are uppercased before the duplicate check, so the first
                // folder that lists a database keeps it.
                foreach (XmlElement item in _XmlNodeListCFGCLISRV(tcRutaGrupo))
                {
                    lcComunes = Convert.ToString(item["comunes"].InnerText).ToUpper();
                    if (_oGrupoDTS.AsEnumerable().Where(gru => gru._Comunes == lcComunes).Count() > 0) continue;

                    lcServer = Convert.ToString(item["server"].InnerText).ToUpper();


                    _oGrupoDTS.Add(new GrupoDTS() { _Comunes = lcComunes, _Server = lcServer, _Ruta = RutaGrupo(lcComunes) });
                }
            }
        }

        /// <summary>
        /// An 8-character name maps to its last four characters, so "COMU0001" gives
        /// &lt;server&gt;\GRUPOS\GRUPO_0001. Any other length, or a missing folder, falls back to
        /// the server root.
        /// </summary>
        private string RutaGrupo(string tcComunes)
        {
            string rutaGrupo = string.Empty;
            if (tcComunes.Length == 8)
            {
                rutaGrupo = System.IO.Path.Combine(System.IO.Path.Combine(Params._Rutaservidor, "GRUPOS"), "GRUPO_" + tcComunes.Substring(4, 4));
            }
            if (!System.IO.Directory.Exists(rutaGrupo)) rutaGrupo = Params._Rutaservidor;

            return rutaGrupo;
        }

        /// <summary>
        /// The list order is the order in which the processes run for every group.
        /// </summary>
        private void PopulateProcesos()
        {
            //Todos
            _lstProcesosActuaDTS.Add(new ProcesoDTSFormatoComunes(this));
            _lstProcesosActuaDTS.Add(new ProcesoDTSGruposEmpresa(this));
            _lstProcesosActuaDTS.Add(new ProcesoDTSVersionWindows(this));
            _lstProcesosActuaDTS.Add(new ProcesoDTSVersionSage50(this));
            _lstProcesosActuaDTS.Add(new ProcesoDTSVersionZallavia(this));
            _lstProcesosActuaDTS.Add(new ProcesoDTSMotorBD(this));
            _lstProcesosActuaDTS.Add(new ProcesoDTSPrgs_Mod(this));
            _lstProcesosActuaDTS.Add(new ProcesoDTSBindEvents(this));
            _lstProcesosActuaDTS.Add(new ProcesoDTSInformesPersonalizados(this));
            _lstProcesosActuaDTS.Add(new ProcesoDTSModulosCompatibles(this));
            _lstProcesosActuaDTS.Add(new ProcesoDTSModulosInstalados(this));
            _lstProcesosActuaDTS.Add(new ProcesoDTSOPCFLAGSNoActivos(this));
            _lstProcesosActuaDTS.Add(new ProcesoDTSTiposIva(this));

        }

        private void ExecuteProcesos(bool tlPrimero)
        {
            // These checks run only for the first connected group. ProcesoDTSVersionWindows also
            // appears in the main list, so for that group it runs here and again in the loop.
            if (tlPrimero == true)
            {
                var loVersion = new ProcesoDTSVersionWindows(this);
                loVersion._Validate();

                var loUsuario = new ProcesoDTSUsuarioSA(this);
                loUsuario._Validate();
            }

            _lstProcesosActuaDTS.AsEnumerable().ToList().ForEach(proc =>
            {
                ExecuteProceso(proc);
            });

        }

        private void ExecuteProceso(ProcesoDTSValidacionBase toProceso)
        {
            // The process receives the current group's server path before it validates.
            toProceso._RutaServidor = _cRutaservidor;
            toProceso._Validate();
        }

        /// <summary>
        /// Any Error state fails the check. Failing that, any Aviso state not marked as selected
        /// fails it. With no states the result is true.
        /// </summary>
        private bool Validate(ref string tcMensaje)
        {
            bool llReturn = true;
            if (_EstadoProcesos.Count > 0)
            {
                List<EstadoProcesoDTS> lstProc = _EstadoProcesos.AsEnumerable().Where(pro => pro._EstadoValidacion == EstadoValidacion.Error).ToList();
                llReturn = (lstProc != null && lstProc.Count == 0);

                if (llReturn == true)
                {
                    lstProc = _EstadoProcesos.AsEnumerable().Where(pro => pro._EstadoValidacion == EstadoValidacion.Aviso && pro._Seleccion == false).ToList();
                    llReturn = (lstProc != null && lstProc.Count == 0);
                    if (!llReturn) tcMensaje = "No se puede continuar con el proceso de migración hasta que no estén validadas las incidencias detectadas.";
                }
                else
                {
                    tcMensaje = "No se puede continuar con el proceso de migración hasta que no estén solucionados los errores detectados.";
                }
            }
            return llReturn;
        }

        /// <summary>
        /// The default also empties the process list, and Dispose uses it.
        /// </summary>
        private void Clear(bool tlProcesos = true)
        {
            if (tlProcesos)
            {
                _lstProcesosActuaDTS?.Clear();
            }
            _EstadoProcesos?.Clear();
            _oGrupoDTS?.Clear();
        }

        private void CargarInfoGrupo()
        {
            // One entry is added per connected group, identified by its common database name as
            // the last argument.
            _listGrupoDetalle.Add(new GrupoDetalle("", "", false, "", _cBdComunes));
        }



        private class GrupoDTS
        {
            public string _Comunes { get; set; }
            public string _Server { get; set; }
            public string _Ruta { get; set; }
        }

        /// <summary>
        /// Clears _Error on success. Otherwise it stores the blocking message from Validate.
        /// </summary>
        protected internal bool _Validate()
        {
            string lcMensaje = string.Empty;
            bool llRetorno = this.Validate(ref lcMensaje);

            if (llRetorno)
            {
                _Error = string.Empty;
                return llRetorno;
            }

            _Error = lcMensaje;
            return llRetorno;
        }

        protected internal void _AddEstadoProceso(EstadoProcesoDTS toEstadoProcesoDTS)
        {
            // Ok states are kept only while a debugger is attached, so normal runs hold only
            // warnings and errors.
            if (toEstadoProcesoDTS._EstadoValidacion == EstadoValidacion.Ok && !System.Diagnostics.Debugger.IsAttached) return;
            toEstadoProcesoDTS._BD = _cBdComunes;
            _EstadoProcesos.Add(toEstadoProcesoDTS);
        }

        /// <summary>
        /// XmlDocument.Load throws when the file is missing or not valid XML. The nodes returned
        /// are those at VFPData/cfgclisrv.
        /// </summary>
        protected internal System.Xml.XmlNodeList _XmlNodeListCFGCLISRV(string tcRutaServidor)
        {
            XmlNodeList loXmlNodeList = null;
            string lcFileName = System.IO.Path.Combine(tcRutaServidor, FICHEROCFGCLISRV);
            System.Xml.XmlDocument loDocument = new System.Xml.XmlDocument();
            loDocument.Load(lcFileName);
            if (loDocument != null)
            { loXmlNodeList = loDocument.SelectNodes("VFPData/cfgclisrv"); }
            return loXmlNodeList;
        }

        /// <summary>
        /// Returns the cached list once it has entries, while an empty result is read again on the
        /// next call. A local origin reads version\addons.json, and any other origin parses the
        /// JSON text of the CDAddons resource.
        /// </summary>
        protected internal List<ClassAddon> _DeserializeAddons()
        {
            bool llExisteFile = true;
            if (_lstAddons != null && _lstAddons.Count > 0) return _lstAddons;
            string lcRetorno = string.Empty;
            string lcRuta = string.Empty;
            if(Params._Origen == TipoOrigen.Local) { lcRuta = Path.Combine(Params._Rutainstall, "version", "addons.json"); llExisteFile = File.Exists(lcRuta); }
            else lcRuta = Instalador.Properties.Resources.CDAddons; 

            // A missing local file returns the current field, which is null before any successful
            // load.
            if (llExisteFile)
            {
                _lstAddons = new List<ClassAddon>();
                try
                {
                    lcRetorno = Params._Origen == TipoOrigen.Local ? File.ReadAllText(lcRuta) : lcRuta;
                    _lstAddons = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<List<ClassAddon>>(lcRetorno);
                }
                catch (Exception e) { string TempErrMsg = e.Message; }
            }
            return _lstAddons;
        }

        /// <summary>
        /// Also empties the process list, so the instance cannot run the processes again.
        /// </summary>
        public void Dispose()
        {
            Clear();
        }
    }
}
