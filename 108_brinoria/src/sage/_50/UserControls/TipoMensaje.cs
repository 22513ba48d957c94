/*
 * Message kinds: warning or info at the start, warning at the end.
 */
namespace sage._50.UserControls;

public enum TipoMensaje
{
	WarningInicio,
	InfoInicio,
	WarningFinal
}
