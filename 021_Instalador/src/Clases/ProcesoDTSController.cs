using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Instalador.Interfaces;
using System.Reflection;

namespace Instalador.Clases
{
    /// <summary>
    /// Controlador de la ejecución de los postprocesos DTS.
    /// </summary>
    public class ProcesoDTSController : ProcesoAdicionalBase
    {
        /// <summary>
        /// Filled lazily by _GetProcesses with every concrete class in this namespace whose direct
        /// base is ProcesoDTSPostBase.
        /// </summary>
        private List<Type> _listProcesos;
        private InfoGrupo _oInfoGrupo;
        private string _cGrupoPrincipal;
        private List<IProcesoAdicional> _oProcesses;

        /// <summary>
        /// Setting this also caches the commons database name; a null value leaves the previous
        /// cached name in place.
        /// </summary>
        public InfoGrupo _InfoGrupo
        {
            get
            {
                return _oInfoGrupo;
            }
            set
            {
                _oInfoGrupo = value;
                if (_oInfoGrupo != null)
                {
                    this._cGrupoPrincipal = _oInfoGrupo._ComunesInfo._bd;
                }
            }
        }

        /// <summary>
        /// Built once on first access and then reused, so the reflection scan and instantiation
        /// happen a single time per controller.
        /// </summary>
        private List<IProcesoAdicional> _Processes
        {
            get
            {
                if (_oProcesses == null)
                {
                    _oProcesses = _GetProcesses();
                }

                return _oProcesses;
            }
        }

        public ProcesoDTSController()
        {

        }

        /// <summary>
        /// Devuelve la descripción del proceso.
        /// </summary>
        public override string _Descripcion
        {
            get { return "Postprocesos DTS"; }
        }

        /// <summary>
        /// Indica si se ejecuta siempre o no.
        /// </summary>
        public override bool _EjecutarSiempre
        {
            get { return false; }
        }

        /// <summary>
        /// Indica el tipo de proceso adicional.
        /// </summary>
        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.Manual; }
        }

        /// <summary>
        /// Deveuelve el tipo de accion proceso adicional.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> accionProceso = new List<AccionProcesoAdicional>();
                accionProceso.Add(AccionProcesoAdicional.Manual);

                return accionProceso;
            }
        }

        /// <summary>
        /// Ejecuta el proceso.
        /// </summary>
        /// <param name="toInfoGrupo">Info del grupo.</param>
        /// <param name="toAction">Accion.</param>
        /// <returns>si/no.</returns>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            // The interface entry point does nothing here; real work goes through the overload
            // that takes a process type and an action.
            return true;
        }

        /// <summary>
        /// Ejecuta el proceso DTS asociado.
        /// </summary>
        /// <param name="teTipo">Tipo de proceso.</param>
        /// <param name="toAccion">Accion.</param>
        /// <returns></returns>
        public bool _Execute(TipoProcesoAdicional teTipo, AccionProcesoAdicional toAccion)
        {
            // Only steps matching both the requested type and action run, sorted by _Orden
            // ascending; steps with equal _Orden keep their discovery order.
            List<IProcesoAdicional> listFinal = _Processes
                .Where(loProcess => loProcess._TipoProceso == teTipo && loProcess._AccionProcesoAdicional.Contains(toAccion))
                .OrderBy(x => x._Orden).ToList();
            return _Execute(listFinal, teTipo, toAccion);
        }

        /// <summary>
        /// Ejecuta el proceso.
        /// </summary>
        /// <param name="toList">Lista de procesos a ejecutar.</param>
        /// <param name="teTipo">Tipo de proceso.</param>
        /// <param name="toAccion">Accion.</param>
        /// <returns>si/no.</returns>
        private bool _Execute(List<IProcesoAdicional> toList, TipoProcesoAdicional teTipo, AccionProcesoAdicional toAccion)
        {
            // Counts only steps that report their own outcome (_MostrarInfoProceso), not every
            // step run.
            int ln = 0;
            string lcDBSeleccionada = _GetDBName(toAccion);
            if (toList.Count > 0)
            {
                NotificarProgreso(String.Format("Ejecutando procesos adicionales DTS {1} ({0})", Convert.ToString(teTipo),lcDBSeleccionada));
                foreach (IProcesoAdicional loProcess in toList)
                {
                    NotificarProgreso("Grupo " + _InfoGrupo._codigoGrupo + ", ejecutando '" + loProcess._Descripcion + "'", false, 0, false, 0, true);

                    // A failing step is reported and the loop continues with the next one, so one
                    // broken step never stops the rest.
                    try
                    {
                        // Transaction control is switched on before each step and off after it,
                        // even when the step throws.
                        Functions._ControlTransacciones(true);

                        // Only VerificarBase steps expose progress and error events, so only they
                        // are wired to this controller's notifications.
                        if (loProcess is VerificarBase)
                        {
                            SubscripcionEventosNotificaciones(loProcess);
                        }

                        bool llResult = loProcess._Execute(_InfoGrupo, toAccion);

                        if (loProcess._MostrarInfoProceso)
                        {
                            if (llResult)
                            {
                                NotificarProgreso(String.Format("El proceso '{0}' se ha ejecutado correctamente", loProcess._Descripcion));
                            }
                            else
                            {
                                NotificarProgreso(String.Format("El proceso '{0}' no se ha ejecutado correctamente", loProcess._Descripcion));
                            }
                            ln++;
                        }
                    }
                    catch (Exception ex)
                    {
                        NotificarError(String.Format("Se ha producido un error al ejecutar el proceso '{0}' : {1}", loProcess._Descripcion, ex.Message));
                    }
                    finally
                    {
                        Functions._ControlTransacciones(false);
                    }
                }
                // The summary is shown only when at least one step reported its outcome.
                if (ln > 0)
                {
                    NotificarProgreso(String.Format("Ejecutados {0} procesos adicionales", ln));
                }
            }
            else
            {
                NotificarProgreso(String.Format("No hay procesos adicionales que ejecutar {1} ({0})", Convert.ToString(teTipo),lcDBSeleccionada));
            }
            // Always returns true; failures surface only through the notifications.
            return true;
        }

        /// <summary>
        /// Subscribe los eventos del proceso para mostrar los mensajes y progresos.
        /// </summary>
        /// <param name="toProcess">Proceso.</param>
        private void SubscripcionEventosNotificaciones(IProcesoAdicional toProcess)
        {
            VerificarBase loProcess = (VerificarBase)toProcess;
            // Removing the handlers first keeps them from being attached twice when the same
            // cached instance runs again.
            loProcess._Progreso -= ProcesosAdicionales__Progreso;
            loProcess._Error -= ProcesosAdicionales__Error;
            loProcess._Progreso += ProcesosAdicionales__Progreso;
            loProcess._Error += ProcesosAdicionales__Error;
        }

        /// <summary>
        /// Propaga el evento error a los suscriptores.
        /// </summary>
        /// <param name="exception">Exception.</param>
        private void ProcesosAdicionales__Error(Exception exception)
        {
            NotificarError(exception.Message);
        }

        /// <summary>
        /// Propaga el evento progreso a los suscriptores.
        /// </summary>
        /// <param name="progreso">Datos del progreso a mostrar.</param>
        private void ProcesosAdicionales__Progreso(ProgresoEventArgs progreso)
        {
            NotificarProgreso(progreso._Progreso);
        }

        /// <summary>
        /// Devuelve el nombre de la base de la accion indicada.
        /// </summary>
        /// <param name="toAccion">Accion.</param>
        /// <returns>Nombre de la base.</returns>
        private string _GetDBName(AccionProcesoAdicional toAccion)
        {
            string lcResult;
            switch (toAccion)
            {
                case AccionProcesoAdicional.Comunes:
                    lcResult = this._InfoGrupo._ComunesInfo._bd;
                    break;
                case AccionProcesoAdicional.Gestion:
                    lcResult = this._InfoGrupo._EjercicioActual._bd;
                    break;
                // Add-ons have no single database, so a fixed label is shown in the messages
                // instead.
                case AccionProcesoAdicional.Addon:
                    lcResult = "add-ons";
                    break;
                default:
                    // Any other action yields an empty name, which only affects the progress text.
                    lcResult = "";
                    break;
            }

            return lcResult;
        }

        /// <summary>
        /// Obitene una lista con los procesos.
        /// </summary>
        /// <returns>si/no.</returns>
        private bool GetClasses()
        {
            bool llResult = true;

            _listProcesos = new List<Type>();
            try
            {
                // Matching is by the direct base type's simple name and an exact namespace, so a
                // class deriving from ProcesoDTSPostBase through an intermediate class is not
                // picked up.
                _listProcesos = Assembly.GetExecutingAssembly().GetTypes()
                             .Where(x => x.Namespace == "Instalador.Clases" && x.BaseType != null && x.BaseType.Name == "ProcesoDTSPostBase").ToList();
            }
            catch (Exception ex)
            {
                // On failure the list stays empty and the caller sees no steps rather than an
                // exception.
                NotificarProgreso("Se ha producido un error al obtener los postprocesos del DTS ( "+ex.Message+" )");
                llResult = false;
            }

            return llResult;
        }

        /// <summary>
        /// Carga en memoria las clases de postproceso en objetos de tipo IProcesoAdicional.
        /// </summary>
        /// <returns>Lista de interfaces.</returns>
        private List<IProcesoAdicional> _GetProcesses()
        {
            IProcesoAdicional loProcess;
            List<IProcesoAdicional> toList = new List<IProcesoAdicional>();

            if (GetClasses())
            {
                foreach (Type obj in _listProcesos)
                {
                    // Each discovered type needs a public parameterless constructor, otherwise
                    // creation throws here.
                    loProcess = (IProcesoAdicional)Activator.CreateInstance(obj);

                    // The name and order come from the ProcesoDTSPostBase view of the object so
                    // the controller's filtering and sorting use the step's own values.
                    loProcess._Nombre = ((ProcesoDTSPostBase)loProcess)._Descripcion;
                    loProcess._Orden = ((ProcesoDTSPostBase)loProcess)._Orden;

                    toList.Add(loProcess);
                }
            }    

            return toList;
        }    
    }
}
