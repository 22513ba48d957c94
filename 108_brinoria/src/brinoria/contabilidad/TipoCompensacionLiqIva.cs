/*
 * How VAT settlement offsets are applied: none, manual or automatic.
 */
using System.ComponentModel;

namespace brinoria.contabilidad;

public enum TipoCompensacionLiqIva
{
	[Description("No compensar")]
	NoCompensar,
	[Description("Manual")]
	Manual,
	[Description("Automático")]
	Automatico
}
