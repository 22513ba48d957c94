/*
 * Query access for cash payments. Each query takes the query text and fills a DataTable passed by
 * ref, returning success as a bool.
 */
using System.Data;
using brinoria.articulo.DataAccess;
using brinoria.ewbase.Clases;
using brinoria.interficies;

namespace Brinoria.contabilidad.DataAccess.Interfaz;

public interface ICobrosEnMetalicoDA : IBaseDA
{
	/// <summary>
	/// tcEjercicios lists the fiscal years to search as a string array.
	/// </summary>
	bool ConsultaAsientosPrevisiones(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios);

	bool ConsultaPrevisionesCobradasEnMetalico(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios);

	bool ConsultaDesgloseMetalico(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios);

	/// <summary>
	/// Customer queries take no fiscal years.
	/// </summary>
	bool ConsultaClientes(string tcConsulta, ref DataTable tdtDatos);
}
