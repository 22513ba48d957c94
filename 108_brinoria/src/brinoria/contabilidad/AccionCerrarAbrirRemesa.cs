/*
 * Whether to close or open a remittance, or decide from its state.
 */
namespace brinoria.contabilidad;

public enum AccionCerrarAbrirRemesa
{
	SegunEstado,
	Cerrar,
	Abrir
}
