/*
 * Holds one active query strategy object and passes SQL execution, query logging and modification
 * checks to it, so callers can switch at run time between normal, cached, persistent,
 * transactional and placeholder query behaviour. Each switch pushes the type being left onto a
 * stack, and each restore pops it, so a caller pairs CambiarTipoConsultasA with
 * RestablecerTipoConsultaAnterior. Every real change is also appended to a StringBuilder, which
 * ShowLogInTrace prints in one block together with the current mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;

namespace brinoria.db
{
	public class DBQueryManager
	{
		private const eTipoQuery DEFAULT_QUERY_TYPE = eTipoQuery.Normal;

		private ConsultaSql _oQuery = null;
		private bool isRestoring = false;
		/// <summary>
		/// Types to return to, with the most recent on top. The constructor leaves one Normal entry
		/// here, because no strategy exists yet when it pushes.
		/// </summary>
		private Stack<eTipoQuery> previousQueryTypes = new Stack<eTipoQuery>();
		private StringBuilder logCambiosModo = new StringBuilder();

		public DBQueryManager()
		{
			CambiarTipoConsultasA(DEFAULT_QUERY_TYPE);
		}

		public void CambiarTipoConsultasA(eTipoQuery toTipo)
		{
			if (!isRestoring)
			{
				// The push happens before the equality check, so even a call that changes nothing
				// gets its own frame, and the matching restore pops that frame rather than an
				// older one.
				previousQueryTypes.Push(_oQuery != null ? _oQuery.getTipoQueryActual() : DEFAULT_QUERY_TYPE );
			}

			if (_oQuery != null && _oQuery.getTipoQueryActual() == toTipo)
			{
				//NO SE DEBE DE CAMBIAR NADA SI ES IGUAL, PARA EVITAR COMBROBACIONES INNECESARIAS CUANDO SE HACE RESTABLECE QUERY TYPE
				return;
			}

			switch (toTipo)
			{
				case eTipoQuery.Normal:
					_oQuery = new ConsultaNormal();
					break;
				case eTipoQuery.Cache:
					_oQuery = new ConsultaConCache();
					break;
				case eTipoQuery.Persistente:
					_oQuery = new ConsultaPersistente();
					break;
				case eTipoQuery.Transaccional:
					_oQuery = new ConsultaTransaccional();
					break;
				// Indeterminado and any unlisted value both fall back to ConsultaFicticia instead
				// of throwing.
				case eTipoQuery.Indeterminado:
				default:
					_oQuery = new ConsultaFicticia();
					break;
			}

			// The message is built and appended to the log while the argument is evaluated, so the
			// log grows even when no debugger is attached; a same-type call has already returned
			// and is not logged.
			Trace.WriteLineIf(Debugger.IsAttached, mensajeCambioModo()); 
		}

		private string mensajeCambioModo()
		{
			string mensaje = string.Empty;

			if (isRestoring)
			{
				mensaje = string.Format("DBQuertManager => Restaurando modo de consulta a {0}.", GetTipoQueryActual().ToString().ToUpper());
			}
			else
			{
				// Peek reads the type that CambiarTipoConsultasA has just pushed, which is the
				// mode being left, so the stack is never empty here.
				mensaje = string.Format("DBQuertManager => Pansando de modo {0} a modo query {1}", previousQueryTypes.Peek().ToString().ToUpper(), GetTipoQueryActual().ToString().ToUpper());
			}

			addMessageToLog(mensaje);

			return mensaje;
		}

		/// <summary>
		/// Acumula los mensajes de log para mostrarlos de golpe en un trace. 
		/// De este modo el StringBuilder funciona bien para evitar crear cadenas innecesariamente. 
		/// </summary>
		/// <param name="mensajeCambioModo"></param>
		private void addMessageToLog(string mensajeCambioModo)
		{
			logCambiosModo.AppendLine(mensajeCambioModo);
		}

		/// <summary>
		/// Muestra en el Trace los cambios de modo de consulta que han tenido lugar. 
		/// Este efecto se acumula mientras no se cierre la transacción.
		/// </summary>
		public void ShowLogInTrace()
		{
			Trace.WriteLineIf(Debugger.IsAttached, "*************************** CAMBIOS DE MODO DE CONSULTA **************************");
			Trace.WriteLineIf(Debugger.IsAttached, logCambiosModo.ToString());
			Trace.WriteLineIf(Debugger.IsAttached, "**********************************************************************************");
			Trace.WriteLineIf(Debugger.IsAttached, "MODO ACTUAL: " + GetTipoQueryActual().ToString().ToUpper());
			Trace.WriteLineIf(Debugger.IsAttached, "**********************************************************************************");
		}

		public void RestablecerTipoConsultaAnterior()
		{
			// The flag stops CambiarTipoConsultasA from pushing the popped type back and changes
			// the log wording; with an empty stack the mode returns to Normal.
			isRestoring = true;
			if (previousQueryTypes.Count > 0)
			{
				CambiarTipoConsultasA(previousQueryTypes.Pop());
			}
			else
			{
				CambiarTipoConsultasA(eTipoQuery.Normal);
			}
			isRestoring = false;
		}

		public bool SQLExecute(string tcSql, ref DataTable dtTabla, int tnNumeroRegistros = 0, bool tlNoResetDataTable = false)
		{
			return _oQuery.SQLExecute(tcSql, ref dtTabla, tnNumeroRegistros, tlNoResetDataTable);
		}

		public string GetQueryToLog()
		{
			return _oQuery.getQueryToLog();
		}

		public void ComprobarSiHayModificacionDeDatos(string tcQuery)
		{
			_oQuery.ComprobarSiHayModificacionDeDatos(tcQuery);
		}

		public eTipoQuery GetTipoQueryActual()
		{
			return _oQuery.getTipoQueryActual();
		}
	}
}
