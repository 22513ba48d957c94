/*
 * Names the columns of an account breakdown, in their ordinal order.
 */
namespace brinoria.contabilidad;

public enum ColumnasDescendencia
{
	Definicion,
	Codigo,
	Padre,
	Tipo,
	Condicion,
	Ejercicio,
	Formula,
	Adicional,
	Grupo,
	Apertura,
	Cierre,
	Saldo,
	NoImprimible,
	Notas,
	Debe,
	Haber,
	Ajuste,
	SoloAjuste
}
