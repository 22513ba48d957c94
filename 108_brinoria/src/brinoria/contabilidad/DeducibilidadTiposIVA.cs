/*
 * VAT type filter: all, deductible or not deductible.
 */
using System.ComponentModel;

namespace brinoria.contabilidad;

public enum DeducibilidadTiposIVA
{
	[Description("Todos")]
	Todos,
	[Description("Deducibles")]
	Deducibles,
	[Description("No Deducibles")]
	Nodeducibles
}
