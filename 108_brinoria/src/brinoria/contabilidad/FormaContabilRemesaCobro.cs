/*
 * How a collection remittance is posted: one entry, or one per due date, with or without the
 * discounted bills account.
 */
using System.ComponentModel;

namespace brinoria.contabilidad;

public enum FormaContabilRemesaCobro
{
	[Description("Asiento único")]
	AsientoUnico,
	[Description("Asiento por vencimiento sin utilizar cuenta efectos descontados")]
	AsientoPorVencimNoEfecDto,
	[Description("Asiento por vencimiento utilizando cuenta efectos descontados")]
	AsientoPorVencimEfecDto
}
