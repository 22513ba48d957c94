/*
 * How a payment remittance is posted. Values are explicit and not in declaration order: the member
 * set to 5 is declared between those set to 1 and 2. Code should go by a member's value, never by
 * its position.
 */
using System.ComponentModel;

namespace brinoria.contabilidad;

public enum FormaContabilRemesaPago
{
	[Description("Asiento único")]
	AsientoUnico = 0,
	[Description("Asiento por proveedor a fecha de primer vencimiento sin utilizar cuenta efectos descontados.")]
	AsientoPorProveedNoEfecDto = 1,
	[Description("Asiento por proveedor a fecha de asientosin utilizar cuenta efectos descontados.")]
	AsientoPorProveedNoEfecDtoAFechaAsiento = 5,
	[Description("Asiento por proveedor utilizando cuenta efectos descontados")]
	AsientoPorProveedEfecDto = 2,
	[Description("Asiento por vencimientor sin utilizar cuenta efectos descontados.")]
	AsientoPorVencimNoEfecDto = 3,
	[Description("Asiento por vencimiento utilizando cuenta efectos descontados")]
	AsientoPorVencimEfecDto = 4
}
