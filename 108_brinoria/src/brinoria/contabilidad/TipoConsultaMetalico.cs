/*
 * Contexts in which cash payments are queried.
 */
namespace brinoria.contabilidad;

public enum TipoConsultaMetalico
{
	Listado347,
	Modelo347,
	SII,
	BATUZ,
	Asientos,
	ListadoClientes,
	ImportadorAsientos
}
