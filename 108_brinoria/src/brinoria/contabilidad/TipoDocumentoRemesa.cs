/*
 * Remittance document kinds numbered from 1; default value 0 is no named member.
 */
using System.ComponentModel;

namespace brinoria.contabilidad;

public enum TipoDocumentoRemesa
{
	[Description("Previsiones")]
	Previsiones = 1,
	[Description("Pagarés")]
	Pagares = 2
}
