/*
 * Whether to post or unpost a remittance, or decide from its state.
 */
namespace brinoria.contabilidad;

public enum AccionContabDescontabRemesa
{
	SegunEstado,
	Contabilizar,
	Descontabilizar
}
