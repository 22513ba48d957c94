/*
 * SEPA remittance schemes with explicit values; Ninguno, value 0, is the default.
 */
using System.ComponentModel;

namespace brinoria.contabilidad;

public enum TipoEsquemaRemesaSepa
{
	[Description("Remesa No SEPA")]
	Ninguno = 0,
	[Description("CORE")]
	CORE = 1,
	[Description("B2B")]
	B2B = 2,
	[Description("COR1")]
	COR1 = 3
}
