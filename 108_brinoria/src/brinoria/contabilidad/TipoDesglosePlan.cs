/*
 * Sources an analytic plan breakdown can come from.
 */
namespace brinoria.contabilidad;

public enum TipoDesglosePlan
{
	Plan,
	CuentaContable,
	Almacen,
	Presupuestaria,
	PartidaInventario,
	Predefinidos,
	FacturaVenta,
	FacturaCompra
}
