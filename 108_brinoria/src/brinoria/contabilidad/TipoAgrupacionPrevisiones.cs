/*
 * Grouping kind for forecasts; NoDeterminado is the default value 0.
 */
using System.ComponentModel;

namespace brinoria.contabilidad;

public enum TipoAgrupacionPrevisiones
{
	[Description("No determinado")]
	NoDeterminado,
	[Description("Cobro")]
	Cobro,
	[Description("Pago")]
	Pago
}
