/*
 * Runs the installer's additional processes, built by reflection from version/actprocesos.json,
 * and records in ZALLAVIASYS ACTPROCESOS the checksum each one last ran with under the main
 * comunes database. The public _Execute overloads and _ExecuteProcesFinal pick processes from a
 * lazily built list by type, action, final flag and checksum state. They then hand them to the
 * private _Execute, which runs each one, relays its notifications and stores its checksum on
 * success. _InfoGrupo must be set before running, since it supplies the database names and the
 * group key for checksum rows.
 */
using Instalador.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Instalador.Clases
{
    /// <summary>
    /// Runs the extra steps listed in version/actprocesos.json and records in ZALLAVIASYS
    /// ACTPROCESOS which checksum ran for each main company database, so unchanged steps are
    /// skipped.
    /// </summary>
    public class ProcesosAdicionales : VerificarBase
    {
        private InfoGrupo _oInfoGrupo;
		/// <summary>
		/// Comunes database name taken from _InfoGrupo; it fills the COMUNES column that keys every
		/// checksum row read or written here.
		/// </summary>
		private string _cGrupoPrincipal;
		/// <summary>
		/// Rows of ACTPROCESOS, loaded once on first use by _CheckSums and not reloaded after
		/// _UpdateProcess writes to the table.
		/// </summary>
		private DataTable _oCheckSum;
		/// <summary>
		/// Process list built on first access of _Processes; setting it to null forces a rebuild
		/// from the JSON file.
		/// </summary>
		private List<IProcesoAdicional> _oProcesses;
		private List<VerificarGrupos.Grupo> _oGrupos;
        /// <summary>
        /// Once set by _ExistProcesFinal, every later rebuild appends "final" to process names;
        /// nothing in this class clears it again.
        /// </summary>
        private bool _lProcesFinal;

		public InfoGrupo _InfoGrupo 
        {
			get { return _oInfoGrupo; }
			// A null value keeps the previous _cGrupoPrincipal, so checksum rows stay keyed to the
			// last group that was set.
			set { 
				_oInfoGrupo = value;
			    if (_oInfoGrupo != null)
			    {
			        _cGrupoPrincipal = _oInfoGrupo._ComunesInfo._bd;
			    }
			}
		}

		private string _PathFileJSON { get { return "actprocesos.json"; } }

		private DataTable _CheckSums
        {
			get
            {
                if (_oCheckSum == null)
				{
                    _oCheckSum = new DataTable();
					// Loads the whole table with no filter; rows for every group and process are
					// then matched in memory by _ExistsCheckSum and _IsModifiedCheckSum.
					DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("ZALLAVIASYS", "ACTPROCESOS")} ", ref _oCheckSum, 0, false);
				}
                return _oCheckSum;
			}
		}
		private List<IProcesoAdicional> _Processes 
		{
			get
		    {
                if(_oProcesses == null )
			    {
                    _oProcesses = _GetProcesses();
			    }

                return _oProcesses;
			}
		}

		public  ProcesosAdicionales(List<VerificarGrupos.Grupo> toGrupos)
		{
			_oGrupos = toGrupos;
		}

		/// <summary>
		/// Ejecuta los procesos adicionales según el tipo
		/// </summary>
		/// <param name="teTipo"></param>
		/// <returns></returns>
		public bool _Execute(TipoProcesoAdicional teTipo)
		{
            // A step runs when it always runs, has a blank checksum, or its checksum differs from
            // the stored one. A null checksum from the JSON counts as blank.
            return _Execute(_Processes.Where(loProcess => loProcess._TipoProceso == teTipo && (loProcess._EjecutarSiempre || string.IsNullOrEmpty(loProcess._CheckSum?.Trim()) || _IsModifiedCheckSum(loProcess))).ToList(), teTipo, AccionProcesoAdicional.Manual);
		}

        /// <summary>
        /// Ejecuta los procesos adicionales según el tipo y acción
        /// </summary>
        /// <param name="teTipo"></param>
        /// <param name="toAccion"></param>
        /// <returns></returns>
        public bool _Execute(TipoProcesoAdicional teTipo, AccionProcesoAdicional toAccion)
        {
            // Unlike the overload taking only the type, this one also requires the process to list
            // toAccion among its actions, and passes that action on instead of Manual.
            return _Execute(_Processes.Where(loProcess => loProcess._TipoProceso == teTipo && loProcess._AccionProcesoAdicional.Contains(toAccion) && (loProcess._EjecutarSiempre || string.IsNullOrEmpty(loProcess._CheckSum?.Trim()) || _IsModifiedCheckSum(loProcess))).ToList(), teTipo, toAccion);
        }

        /// <summary>
        /// Ejecuta los procesos adicionales finales según el tipo y acción
        /// </summary>
        /// <param name="teTipo"></param>
        /// <param name="toAccion"></param>
        /// <returns></returns>
        public bool _ExecuteProcesFinal(TipoProcesoAdicional teTipo, AccionProcesoAdicional toAccion)
        {
            // Returns false when no final process qualifies; otherwise the result of the private
            // _Execute, which is true.
            var loProcesosFinal = GetProcesFinal(teTipo, toAccion);
            return loProcesosFinal != null && loProcesosFinal.Any() && _Execute(loProcesosFinal, teTipo, toAccion, true);
        }

        /// <summary>
        /// Recupera los procesos finales
        /// </summary>
        /// <param name="teTipo"></param>
        /// <param name="toAccion"></param>
        /// <returns></returns>
        public bool _ExistProcesFinal(TipoProcesoAdicional teTipo, AccionProcesoAdicional toAccion)
        {
            // Clearing the cache and raising the flag makes the next _Processes access rebuild
            // every process with the "final" name suffix, so this filter and a later
            // _ExecuteProcesFinal read and store checksums under those separate names.
            _oProcesses = null;
            _lProcesFinal = true;
            var loProcesosFinal = GetProcesFinal(teTipo, toAccion);
            return loProcesosFinal != null && loProcesosFinal.Any();
        }
        /// <summary>
        /// Ejecuta un proceso adicional
        /// </summary>
        /// <param name="loProceso"></param>
        /// <param name="teTipo"></param>
        /// <param name="toAccion"></param>
        /// <returns></returns>
        public bool _Execute(IProcesoAdicional loProceso, TipoProcesoAdicional teTipo, AccionProcesoAdicional toAccion)
        {
            // Wraps the single process in a list so it goes through the same notification,
            // transaction and checksum handling; its checksum state is not checked before it runs.
            List<IProcesoAdicional> loList = new List<IProcesoAdicional>();
            loList.Add(loProceso);
            return _Execute(loList, teTipo, toAccion);
        }
        public AccionProcesoAdicional _GetAccionProceso(string tcAccion)
        {
            // Blank input falls back to "manual"; the match against enum names ignores case, so
            // "GESTION" yields Gestion, and any text matching no member also yields Manual.
            tcAccion = string.IsNullOrWhiteSpace(tcAccion) ? "manual" : tcAccion;

            foreach (AccionProcesoAdicional oAccion in Enum.GetValues(typeof(AccionProcesoAdicional)))
            {
                if (string.Compare(oAccion.ToString().ToLower(), tcAccion.ToLower(), true) == 0)
                {
                    return oAccion;
                }
            }

            return AccionProcesoAdicional.Manual;
        }

        /// <summary>
        /// Recupera los procesos adicionales
        /// </summary>
        /// <returns></returns>
        private List<IProcesoAdicional> _GetProcesses()
		{
			List<IProcesoAdicional> loReturn = new List<IProcesoAdicional>();
			// The JSON file sits in the version folder under the install path.
			string lcPath = Path.Combine(Params._Rutainstall, "version", _PathFileJSON);
            var loProInfo = Deserialize<ProcessInfo>(lcPath, eTipoEncoding.SinEncoding);
			if (loProInfo != null )
            {
				foreach (ProcessInfo loProInfoItem in loProInfo)
				{
					// Example: Nombre "X" resolves to type Instalador.ProcesosAdicionales.X in the
					// executing assembly; entries whose type is missing or lacks IProcesoAdicional
					// are skipped without any notice.
					Type loType = loProInfoItem._GetType();

					if(loType != null && loType.GetInterfaces().Contains(typeof(IProcesoAdicional)))
					{
						// Needs a public parameterless constructor on the type; each process
						// receives the group list and the checksum from the JSON, which later
						// decides whether it runs.
						IProcesoAdicional loProceso = (IProcesoAdicional)Activator.CreateInstance(loType);
						loProceso._Grupos = _oGrupos;
						loProceso._Nombre = loProInfoItem.Nombre + (_lProcesFinal ? "final" : "");
						loProceso._CheckSum = loProInfoItem.CheckSum;
						loReturn.Add(loProceso);
					}
				}
			}
			return loReturn;
		}

        /// <summary>
        /// Recupera los procesos finales
        /// </summary>
        /// <param name="teTipo"></param>
        /// <param name="toAccion"></param>
        /// <returns></returns>
        private List<IProcesoAdicional> GetProcesFinal(TipoProcesoAdicional teTipo, AccionProcesoAdicional toAccion)
        {
            // Same filter as the action overload of _Execute, but _EjecutarSiempre does not count
            // here: a final process runs only when its checksum is blank or differs from the
            // stored one.
            return _Processes.Where(loProcess => loProcess._TipoProceso == teTipo && loProcess._AccionProcesoAdicional.Contains(toAccion) && loProcess._ProcesoFinal && (string.IsNullOrEmpty(loProcess._CheckSum?.Trim()) || _IsModifiedCheckSum(loProcess))).ToList();
        }

        /// <summary>
        /// Ejecuta los procesos según el tipo
        /// </summary>
        /// <param name="toList"></param>
        /// <param name="teTipo"></param>
        /// <param name="toAccion"></param>
        /// <returns></returns>
        private bool _Execute(List<IProcesoAdicional> toList, TipoProcesoAdicional teTipo, AccionProcesoAdicional toAccion, bool tlProcesFinal = false)
        {
            int lnNumProcess = 0;
            // Used only in messages; Manual and any other action without its own case give an
            // empty name.
            string lcBD = _GetDBName(toAccion);
            if (toList.Count > 0)
            {
                NotificarProgreso($"Ejecutando procesos adicionales {lcBD} ({Convert.ToString(teTipo)})");
                foreach (IProcesoAdicional loProceso in toList)
                {
                    try
                    {
                        // Transaction control is switched on before each process and back off
                        // after it returns.
                        Functions._ControlTransacciones(true);
                        if (loProceso is VerificarBase)
                        {
                            SubscripcionEventosNotificaciones(loProceso);
                        }
                        var llOk = true;
                        if (!tlProcesFinal)
                        {
                            llOk = loProceso._Execute(_InfoGrupo, toAccion);
                        }
                        else
                        {
                            llOk = loProceso._ExecuteProcesFinal(_InfoGrupo, toAccion);
                        }

                        // The checksum is stored only when the process reports success, so a
                        // failed process qualifies again on the next run.
                        if (llOk)
                        {
                            _UpdateProcess(loProceso);
                        }

                        // Only processes that show their info are counted, so the closing summary
                        // can report fewer processes than were run.
                        if (loProceso._MostrarInfoProceso)
                        {
                            if (llOk)
                            {
                                NotificarProgreso($"El proceso '{loProceso._Descripcion}' se ha ejecutado correctamente");
                            }
                            else
                            {
                                NotificarProgreso($"El proceso '{loProceso._Descripcion}' no se ha ejecutado correctamente");
                            }
                            lnNumProcess++;
                        }

                        Functions._ControlTransacciones(false);
                    }
                    catch (Exception loEx)
                    {
                        // An exception is reported and the loop goes on with the next process; no
                        // checksum is stored for the failed one.
                        NotificarError($"Se ha producido un error al ejecutar el proceso '{loProceso._Descripcion}' : {loEx.Message}");
                    }
                }

                if (lnNumProcess > 0)
                {
                    NotificarProgreso($"Ejecutados {lnNumProcess} procesos adicionales");
                }
            }
            else
            {
                NotificarProgreso($"No hay procesos adicionales que ejecutar {lcBD} ({Convert.ToString(teTipo)})");
            }
            // Returns true whether or not single processes succeeded; their outcomes reach the
            // caller only through the notifications.
            return true;
        }

		/// <summary>
		/// Subscribe a los eventos de notificación del VerificarBase
		/// </summary>
		/// <param name="toProcess"></param>
		private void SubscripcionEventosNotificaciones(IProcesoAdicional toProcess)
		{
			VerificarBase loProceso = ((VerificarBase)toProcess);
			// Removing the handlers before adding them keeps a process that is run more than once
			// from raising each notification twice here.
			loProceso._Progreso -= ProcesosAdicionales__Progreso;
			loProceso._Error -= ProcesosAdicionales__Error;
			loProceso._Progreso += ProcesosAdicionales__Progreso;
			loProceso._Error += ProcesosAdicionales__Error;
		}

        /// <summary>
        /// Forwards a process's errors and progress messages through this instance's own
        /// notifications.
        /// </summary>
        private void ProcesosAdicionales__Error(Exception exception)
        {
            NotificarError(exception.Message);
        }

        private void ProcesosAdicionales__Progreso(ProgresoEventArgs progreso)
        {
            NotificarProgreso(progreso._Progreso);
        }

        /// <summary>
        /// Recupera el nombre de la BD
        /// </summary>
        /// <param name="toAccion"></param>
        /// <returns></returns>
        private string _GetDBName(AccionProcesoAdicional toAccion)
		{
            string lcDB;

            switch (toAccion)
            {
                // Comunes and Gestion read the comunes and current-year database names from
                // _InfoGrupo, so it must be set first.
                case AccionProcesoAdicional.Comunes:
                    lcDB = _InfoGrupo._ComunesInfo._bd;
                    break;
                case AccionProcesoAdicional.Gestion:
                    lcDB = _InfoGrupo._EjercicioActual._bd;
                    break;
                case AccionProcesoAdicional.Addon:
                    lcDB = "add-ons";
                    break;
                default:
                    lcDB = "";
                    break;
            }

            return lcDB;
        }

		/// <summary>
		/// Actualiza el checksum de los procesos adicionales ejecutados
		/// </summary>
		/// <param name="toProcess"></param>
		private void _UpdateProcess(IProcesoAdicional toProcess)
		{
			// A process with no checksum leaves no row, which is why blank checksums always
			// qualify to run again.
			if (!string.IsNullOrEmpty(toProcess._CheckSum))
			{
				// Updates the row for this process name and comunes group when the cached table
				// has one, otherwise inserts it; MODIFIED gets the current time and every value
				// goes through DB.SQLString.
				DB.SQLExec(string.Format(_ExistsCheckSum(toProcess) ? 
					"UPDATE {0} SET CHECKSUM = {2}, MODIFIED = {4} WHERE PROCESO = {1} AND UPPER(COMUNES) = {3};" :
					"INSERT INTO {0} (PROCESO, CHECKSUM, COMUNES, MODIFIED) VALUES ({1}, {2}, {3}, {4}); "
					, new object[]{ 
					DB.SQLDatabase("ZALLAVIASYS", "ACTPROCESOS")
					, DB.SQLString(toProcess._Nombre, 0, ' ', false)  
					, DB.SQLString(toProcess._CheckSum.Trim(), 0, ' ', false) 
					, DB.SQLString(_cGrupoPrincipal, 0 , ' ', false)
					, DB.SQLString(DateTime.Now, 0 , ' ', false)}
					));
			}
		}

		/// <summary>
		/// Verifica si existe el checksum del proceso
		/// </summary>
		/// <param name="toProcess"></param>
		/// <returns></returns>
		private bool _ExistsCheckSum(IProcesoAdicional toProcess)
		{
			// A row matches when its trimmed PROCESO equals the trimmed process name and its
			// trimmed COMUNES equals _cGrupoPrincipal.
			return _CheckSums.AsEnumerable().Where(loRow =>
				Convert.ToString(loRow["PROCESO"]).Trim() == toProcess._Nombre.Trim()
                && Convert.ToString(loRow["COMUNES"]).Trim() == _cGrupoPrincipal
                ).Count() > 0;
		}

		/// <summary>
		/// Verifica si el checksum del proceso es diferente al ejecutado
		/// </summary>
		/// <param name="toProcess"></param>
		/// <returns></returns>
		private bool _IsModifiedCheckSum(IProcesoAdicional toProcess)
		{
			// True for a full update, when no row exists, or when the stored checksum differs:
			// stored "A1" against JSON "A2" finds no row matching all three columns, so Count is 0
			// and the process runs.
			return Params._TipoActualizacion == TipoActualizacion.Total || !_ExistsCheckSum(toProcess) ||
				_CheckSums.AsEnumerable().Where(loRow =>
				Convert.ToString(loRow["PROCESO"]).Trim() == toProcess._Nombre.Trim() &&
                Convert.ToString(loRow["COMUNES"]).Trim() == _cGrupoPrincipal &&
				Convert.ToString(loRow["CHECKSUM"]).Trim() == toProcess._CheckSum.Trim()
				).Count() == 0;
		}
    }

    /// <summary>
    /// Shape of each entry in the JSON file: the process class name and its checksum.
    /// </summary>
    public class ProcessInfo
    {
        public string Nombre;
        public string CheckSum;

        /// <summary>
        /// A blank name gives an empty class name, so _GetType returns null instead of looking up
        /// the bare namespace.
        /// </summary>
        private string _Clase { get { return string.IsNullOrEmpty(Nombre?.Trim()) ? "" : $"Instalador.ProcesosAdicionales.{Nombre}"; } }

        public Type _GetType()
        {
            Type loType = null;
            if (!string.IsNullOrEmpty(_Clase?.Trim()))
            {
                loType = Assembly.GetExecutingAssembly().GetType(_Clase);
            }
            return loType;
        }
    }
}
