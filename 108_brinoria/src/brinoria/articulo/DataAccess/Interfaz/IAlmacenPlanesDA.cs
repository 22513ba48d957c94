/*
 * Data access for the analytic plans attached to a warehouse, disposable like the other data
 * access types. Integrity checks look for duplicates, empty secondary entries and percentage
 * totals, and there are queries by plan, level 1 and level 2. There are also totals, import,
 * delete and count operations.
 */
using System;
using System.Data;
using brinoria.articulo.DataAccess;
using brinoria.interficies;

namespace brinoria.articulo.DataAccess.Interfaz;

public interface IAlmacenPlanesDA : IBaseDA, IDisposable
{
	DataTable ObtenerPlanesPorAlmacen(string codigoAlmacen);

	bool ExistenDuplicadosSecundarias(string codigoAlmacen);

	bool ExistenVaciosSecundarias(string codigoAlmacen);

	bool ExistenDuplicadosNivel1Nivel2Vacio(string codigoAlmacen, string nivel1, string plan);

	/// <summary>
	/// On false, planConProblema tells the caller which plan failed.
	/// </summary>
	bool ValidarTotalPorcentajes(string codigoAlmacen, out string planConProblema);

	bool EliminarPlanesPorAlmacen(string codigoAlmacen);

	DataTable ObtenerCodigosPlanes(string codigoAlmacen);

	DataTable ObtenerNiveles1Plan(string codigoAlmacen, string plan);

	/// <summary>
	/// cuentaNivel1 defaults to an empty string when the caller gives no level-1 account.
	/// </summary>
	DataTable ObtenerNiveles2Plan(string codigoAlmacen, string plan, string cuentaNivel1 = "");

	/// <summary>
	/// Percentage totals come back as decimal, so no floating-point rounding is involved.
	/// </summary>
	decimal CalcularTotalPorcentajePlan(string codigoAlmacen, string plan);

	decimal CalcularTotalPorcentajeNivel1(string codigoAlmacen, string plan, string nivel1);

	bool ImportarPlanAnalitico(string codigoAlmacen, string planOrigen);

	bool ExistePlanEnAlmacen(string codigoAlmacen, string plan);

	int ContarRegistrosPlanes(string codigoAlmacen);

	string ObtenerNombrePlan(string codigoPlan);
}
