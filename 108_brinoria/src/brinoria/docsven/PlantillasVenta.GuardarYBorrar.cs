/*
 * Saves and deletes a sales template together with its clients, lines, customizations and schedule
 * entries. Saving runs the base save, copies the header's user onto every child record and saves
 * each child collection. It then handles the removed schedule entries, which can include deleting
 * the documents generated from them, and finally saves the active entries. Validation needs at
 * least one non-blank line and active entry dates between loFechaIni and loFechaFin. Deletion asks
 * for confirmation when completed entries exist.
 */
using brinoria.db;
using brinoria.docsven.Clases;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docsven
{
	public partial class PlantillasVenta : ewMante
	{
		/// <summary>
		/// Null, empty or whitespace input returns false without touching the database. Otherwise
		/// numero is written into the plantillas column of COMUNES, with the current time as
		/// modified, and the result of DB.SQLExec is returned. The UPDATE has no WHERE clause, so
		/// it applies to every row.
		/// </summary>
		public bool _Ajusta_Numero(string numero)
		{
			bool result = false;
			if (string.IsNullOrWhiteSpace(numero))
			{
				return result;
			}
			result = DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "CODCOM") + " SET plantillas = " + DB.SQLString(numero) + ",  modified=" + DB.SQLString(DateTime.Now) + " ");
			return result;
		}

		/// <summary>
		/// After base initialization, the currency defaults to the company currency and the user
		/// defaults to the current user.
		/// </summary>
		public override void _New(string tcCodigo = "")
		{
			base._New(tcCodigo);
			_Divisa = _cMonedaEmpresa;
			_Usuario = _cUsuario;
		}

		public override bool _Save()
		{
			if (!base._Save())
			{
				return false;
			}
			// Each collection is stamped with the header's user before it saves, so its child
			// records carry the same user as the template.
			foreach (ClientesPlantilla.ClientePlantilla cliente in _Clientes)
			{
				cliente._Usuario = _Usuario;
			}
			_Clientes._Save();
			foreach (LineasPlantilla.LineaPlantilla linea in _Lineas)
			{
				linea._Usuario = _Usuario;
			}
			_Lineas._Save();
			foreach (PersonalizacionesArtCli.PersonalizacionArtCli personalizacion in _Personalizaciones)
			{
				personalizacion._Usuario = _Usuario;
			}
			_Personalizaciones._Save();
			if (_PlanificacionBorradas.Count > 0)
			{
				clsPlanificacionPlantillaVenta cls = new clsPlanificacionPlantillaVenta();
				BindingList<clsPlanificacionPlantillaVenta> lisPlanificacionNoEliminadas = new BindingList<clsPlanificacionPlantillaVenta>();
				// Documents are deleted in descending invoice-number order. An entry with any
				// document that fails to delete is added once to lisPlanificacionNoEliminadas.
				if (_DeletePLANTHDOC)
				{
					foreach (clsPlanificacionPlantillaVenta planificacion in _PlanificacionBorradas)
					{
						List<string> lstGuidFacturaVenta = cls._Obtener_GuidDocumento_OrdenadosPorNumeroFacturaDescendiente(_Codigo, planificacion);
						foreach (string guidDocumento in lstGuidFacturaVenta)
						{
							if (!string.IsNullOrEmpty(guidDocumento) && !EliminarDocumento(guidDocumento, planificacion) && !lisPlanificacionNoEliminadas.Contains(planificacion))
							{
								lisPlanificacionNoEliminadas.Add(planificacion);
							}
						}
					}
					if (lisPlanificacionNoEliminadas.Count > 0)
					{
						if (_DeletePLANTHDOC)
						{
							// Suppose _GuidPlantilla holds 3 guids and 1 entry failed. The counts
							// differ, so the user chooses, and No returns the failed entries to
							// the active list. When the counts match, the failed entries are
							// returned without asking.
							if (lisPlanificacionNoEliminadas.Count != _GuidPlantilla.Count)
							{
								DialogResult dlgRes = FUNCTIONS._MessageBox("Existen documentos asociados a las planificaciones que no se pueden eliminar. " + Environment.NewLine + "¿Quiere borrar solo las planificaciones y conservar los documentos?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
								if (dlgRes == DialogResult.No)
								{
									foreach (clsPlanificacionPlantillaVenta planificacionNoEliminada in lisPlanificacionNoEliminadas)
									{
										_lisPlanificacion.Add(planificacionNoEliminada);
										_PlanificacionBorradas.Remove(planificacionNoEliminada);
									}
								}
							}
							else
							{
								foreach (clsPlanificacionPlantillaVenta planificacionNoEliminada2 in lisPlanificacionNoEliminadas)
								{
									_lisPlanificacion.Add(planificacionNoEliminada2);
									_PlanificacionBorradas.Remove(planificacionNoEliminada2);
								}
							}
						}
						else
						{
							FUNCTIONS._MessageBox("Existen documentos asociados a las planificaciones que no se pueden eliminar.", null);
							return true;
						}
					}
				}
				// An entry is deleted only if its guid is absent from _GuidPlantilla; otherwise it
				// goes back to _lisPlanificacion. _DeletePLANTHDOC runs for every entry in both
				// cases.
				foreach (clsPlanificacionPlantillaVenta item in _PlanificacionBorradas)
				{
					if (!_GuidPlantilla.Contains(item._Guid))
					{
						item._Delete();
					}
					else
					{
						_lisPlanificacion.Add(item);
					}
					item._DeletePLANTHDOC();
				}
				// Listeners are notified only after the schedule has been reloaded.
				if (_GuidPlantilla.Count > 0)
				{
					_LoadPlanificacion();
					if (EventPlanificacion != null)
					{
						EventPlanificacion(this, null);
					}
				}
			}
			foreach (clsPlanificacionPlantillaVenta item2 in _lisPlanificacion)
			{
				((IPlanificacionPlantillaVenta)item2)._Save();
			}
			return true;
		}

		public override bool _Save_Before()
		{
			bool saveBefore = base._Save_Before();
			// Validation is skipped when _Estado is 0.
			if (saveBefore && _Estado != 0)
			{
				// A single line with a blank _Definicion counts the same as having no lines.
				if (_Lineas.Count() == 0 || (_Lineas.Count() == 1 && string.IsNullOrWhiteSpace(_Lineas._Items[0]._Definicion)))
				{
					this._Error_Message = "No se han informado líneas de " + (this.esAsesorContable() ? "conceptos." : "artículos.") + " No se puede grabar la plantilla.";
					saveBefore = false;
				}
				if (_lisPlanificacion.Count() > 0)
				{
					// Only entries with _TipoEstado 0 are checked against the date range.
					IEnumerable<clsPlanificacionPlantillaVenta> pPlanificacionesFueraEjercicio = from p in _lisPlanificacion
																								 where p._TipoEstado == 0 && (Convert.ToDateTime(p._Fecha) < loFechaIni || Convert.ToDateTime(p._Fecha) > loFechaFin)
																								 select p into p
																								 select p;
					if (pPlanificacionesFueraEjercicio.ToList().Any())
					{
						this._Error_Message = "Las planificaciones han de estar dentro del ejercicio.";
						saveBefore = false;
					}
				}
			}
			return saveBefore;
		}

		private bool ExistenPlanificacionesPendientesRevisar()
		{
			bool result = false;
			foreach (IPlanificacionPlantillaVenta planificacion in _lisPlanificacion)
			{
				// Returns true on the first entry found in any of the three completed states.
				if (planificacion._Estado == Convert.ToInt16(clsPlanificacionPlantillaVenta.TipoEstadoPlantilla.Realizada) || planificacion._Estado == Convert.ToInt16(clsPlanificacionPlantillaVenta.TipoEstadoPlantilla.RealizadaConAvisos) || planificacion._Estado == Convert.ToInt16(clsPlanificacionPlantillaVenta.TipoEstadoPlantilla.RealizadaConIncidencias))
				{
					result = true;
					break;
				}
			}
			return result;
		}

		private bool esAsesorContable()
		{
			int nTipoCliente = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
			// This decides whether the error message says "conceptos" or "artículos".
			if (EW_GLOBAL._Solucion == 1 || nTipoCliente > 0)
			{
				return true;
			}
			return false;
		}

		public override bool _Delete()
		{
			string psMessage = "La plantilla tiene planificaciones realizadas asociadas a documentos o avisos. Al eliminar la plantilla perderá el histórico de documentos generados con dicha plantilla. ¿Desea eliminar la plantilla?";
			string psTitle = "Eliminar plantilla realizada";
			// Confirmation is only asked when completed entries exist and _FormMante is a
			// FormBase. With no form, deletion goes ahead without asking. A non-FormBase form
			// refuses the deletion.
			bool llBorrar = !ExistenPlanificacionesPendientesRevisar() || _FormMante == null || (_FormMante is FormBase && DialogResult.Yes == _FormMante._MessageBox(psMessage, psTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1));
			if (!llBorrar)
			{
				_Error_Message = "";
				return false;
			}
			bool lReturn = base._Delete();
			if (lReturn)
			{
				lReturn = deleteDetalles();
			}
			// _Resta_Numero runs whether or not the deletion succeeded.
			_Resta_Numero();
			return lReturn;
		}
	}
}
