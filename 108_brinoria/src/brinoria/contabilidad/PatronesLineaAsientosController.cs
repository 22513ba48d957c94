using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using static brinoria.db.DB;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;

namespace brinoria.contabilidad
{
	/// <summary>
	/// Loads every entry-line pattern once per instance and runs them on entry lines, adding one to
	/// the current user's usage weight for a pattern each time it validates.
	/// </summary>
	public class PatronesLineaAsientosController
	{
		/// <summary>
		/// Esto sirve para actualizar la cabecera en caso de que los patrones concreten que se cambia el concepto
		/// Un ejemplo rápido a día de hoy es que si una factura es de servicio o porte debido, hay que indicar que es un asiento normal.
		/// Y como el importe de la factura es 0, por defecto al generar el asiento estará como una factura de anticipo.
		/// </summary>
		/// <param name="teAccion"></param>
		/// <param name="toLineaOrigen"></param>
		/// <param name="toMensajeAviso"></param>
		public delegate void _RefreshAccionAsiento_Handler(eAccionAsientos teAccion, IAsientosLinea toLineaOrigen, Mensaje toMensajeAviso);
		public event _RefreshAccionAsiento_Handler __RefreshAccionAsiento;

		string _lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

		/// <summary>
		/// Diccionario con los patrones obtenidos a través de la consulta de BD
		/// </summary>
		Dictionary<int, IPatronEntradaLineaAsiento> _Patrones = new Dictionary<int, IPatronEntradaLineaAsiento>();

		public PatronesLineaAsientosController()
		{
			// The user name is cut to 15 characters so that the same key is used in the weight
			// update, the insert and the load query.
			if (!String.IsNullOrWhiteSpace(_lcUsuario) && _lcUsuario.Length > 15)
			{
				_lcUsuario = _lcUsuario.Substring(0, 15);
			}
			ConsultarPatrones();
		}

		/// <summary>
		/// Valida y ejecuta los patrones de tipo Cabecera y Entrada
		/// </summary>
		/// <param name="toAsiento"></param>
		/// <param name="toLineaAsiento"></param>
		/// <returns></returns>
		public bool _Validar(IAsientos toAsiento, IAsientosLinea toLineaAsiento, eAccionAsientos teOrigenPatron)
		{
			if (!toAsiento._PropuestaAutomatica)
				return false;
			bool llReturn = false;

			// The filtered copy is built before the loop, so the loop does not enumerate _Patrones
			// directly. Patterns already running and modification patterns are never tried here.
			foreach (var oPatron in _Patrones
				//Patrones que no son de modificación.
				.Where(p => (p.Value._PatronEnEjecucion == false && p.Value._EsPatronModificacion == false))
				.ToDictionary(p => p.Key, p => p.Value))
			{
				// Dictionary order follows the load query, so higher-weight patterns are tried
				// first. Only the first pattern that validates runs.
				if (ValidarPatron(oPatron, toAsiento, toLineaAsiento, teOrigenPatron))
				{
					llReturn = true;
					break;
				}
			}
			return llReturn;
		}

		/// <summary>
		/// Devuelte los patrones que están en ejecución
		/// </summary>
		/// <returns></returns>
		public List<IPatronEntradaLineaAsiento> _PatronesActivos()
		{
			List<IPatronEntradaLineaAsiento> latReturn = new List<IPatronEntradaLineaAsiento>();
			if (_Patrones.Count > 0)
				latReturn = _Patrones
				.Where(p => (p.Value._PatronEnEjecucion))
				.Select(p => p.Value)
				.ToList();
			return latReturn;
		}
		/// <summary>
		/// Ejecuta el patrón especificado en teTipoPatron
		/// </summary>
		/// <param name="teTipoPatron"></param>
		/// <param name="toAsiento"></param>
		/// <param name="toLineaAsiento"></param>
		/// <returns></returns>
		public bool _EjecutarPatron(eTipoPatron teTipoPatron, IAsientos toAsiento, IAsientosLinea toLineaAsiento, eAccionAsientos teOrigenPatron, decimal tnOldDebe = 0.0m, decimal tnOldHaber = 0.0m)
		{
			if (!toAsiento._PropuestaAutomatica)
				return false;
			// A pattern is matched by its runtime type name containing the enum name, so the type
			// and enum names have to stay aligned.
			Dictionary<int, IPatronEntradaLineaAsiento> ddtPatronesAEjecutar = _Patrones
				.Where(p => (p.Value._PatronEnEjecucion == false && p.Value.GetType().ToString().Contains(teTipoPatron.ToString())))
				.ToDictionary(p => p.Key, p => p.Value);
			if (ddtPatronesAEjecutar == null || ddtPatronesAEjecutar.Count == 0) return false;
			// Only one pattern runs even if several type names match, and it is the first one in
			// weight order.
			return ValidarPatron(ddtPatronesAEjecutar.First(), toAsiento, toLineaAsiento, teOrigenPatron, tnOldDebe, tnOldHaber);
		}

		/// <summary>
		/// Valida un patrón concreto de la lista.
		/// </summary>
		/// <param name="tdicPatron"></param>
		/// <param name="toAsiento"></param>
		/// <param name="toLineaAsiento"></param>
		/// <returns></returns>
		private bool ValidarPatron(KeyValuePair<int, IPatronEntradaLineaAsiento> tdicPatron, IAsientos toAsiento, IAsientosLinea toLineaAsiento, eAccionAsientos teOrigenAccion, decimal tnOldDebe = 0.0M, decimal tnOldHaber = 0.0m)
		{
			bool llReturn = false;
			// The usage weight goes up only when the pattern validates.
			if (tdicPatron.Value._Validar(toAsiento, toLineaAsiento, tnOldDebe, tnOldHaber))
			{
				llReturn = true;
				IncrementarPesoPatron(tdicPatron.Key);
				// Subscribers are told only when the pattern's action differs from the action that
				// started it. This cast throws if a pattern does not derive from
				// PatronEntradaLineaAsientoBase.
				if (teOrigenAccion != tdicPatron.Value._Accion && __RefreshAccionAsiento != null)
					__RefreshAccionAsiento.Invoke(tdicPatron.Value._Accion, toLineaAsiento, ((PatronEntradaLineaAsientoBase)tdicPatron.Value)._Mensaje);
			}
			return llReturn;
		}

		/// <summary>
		/// Se incrementa el peso del patrón en la tabla USRASIPATR según el usuario.
		/// Forma parte de las estadísticas de uso.
		/// </summary>
		/// <param name="tnId"></param>
		private void IncrementarPesoPatron(int tnId)
		{
			int lnraa;
			// Update-then-insert keeps one row per user and pattern. The insert runs only when the
			// update succeeded and touched no rows, so a failed update never inserts.
			if (SQLExec("Update " + SQLDatabase("COMUNES", "USRASIPATR") + " Set PESO = PESO + 1  Where idpatron = " + SQLString(tnId) + " and usuario = " + SQLString(_lcUsuario) + " ", out lnraa) && lnraa == 0)
			{
				SQLExec("Insert into " + SQLDatabase("COMUNES", "USRASIPATR") + "(USUARIO, IDPATRON, PESO) Values(" + SQLString(_lcUsuario) + ", " + SQLString(tnId) + ", 1)");
			}
		}

		/// <summary>
		/// Se obtienen los patrones de la BD para cargarlos posteriormente.
		/// El orden ya influye en la ejecucuión posterior de los patrones por lo que no cambiar.
		/// </summary>
		private void ConsultarPatrones()
		{
			DataTable ldtDatosPatrones = new DataTable();
			// Patterns with no weight row for this user come back as an empty value from the left
			// join. The descending weight order sets the order in which patterns are tried.
			if (SQLExec(@"Select p.id, p.nombre, p.libreria, "
						+ SQLNvl("u.peso", SQLString("")) + " as peso "
						+ "From " + SQLDatabase("COMUNES", "ASIPATRON") + " p "
						+ "Left Join " + SQLDatabase("COMUNES", "USRASIPATR") + " u On p.id = u.idpatron "
						+ "And u.usuario = " + SQLString(_lcUsuario) + " "
						+ "Where libreria != '' "
						+ "Order by peso DESC ", ref ldtDatosPatrones, 0, false) && ldtDatosPatrones.Rows.Count > 0)
			{
				ldtDatosPatrones.AsEnumerable().ToList().ForEach(r =>
				{
					CargarPatron(Convert.ToString(r["libreria"]).Trim(), Convert.ToInt32(r["id"]));
				});
			}
			ldtDatosPatrones.Clear();
			ldtDatosPatrones = null;
		}

		/// <summary>
		/// Se carga el patrón en caso de que no exista en el diccionario de patrones.
		/// </summary>
		/// <param name="tcClase"></param>
		/// <param name="tnId"></param>
		private void CargarPatron(string tcClase, int tnId)
		{
			if (!String.IsNullOrEmpty(tcClase))
			{
				Type loType = FUNCTIONS._GetType(tcClase, false, "brinoria.contabilidad");
				if (loType != null)
				{
					IPatronEntradaLineaAsiento loPatron = (IPatronEntradaLineaAsiento)Activator.CreateInstance(loType);
					// If an id is repeated, the first row loaded is kept, and that row has the
					// higher weight.
					if (!_Patrones.ContainsKey(tnId))
						_Patrones.Add(tnId, loPatron);
				}
			}
		}
	}
}
