/*
 * Kinds of entry for account changes, visible only inside this assembly.
 */
namespace brinoria.contabilidad;

internal enum TipoAsientoCambioCuentas
{
	FacturaVenta,
	FacturaCompra,
	Nomina,
	AnticipoNomina,
	Otro
}
