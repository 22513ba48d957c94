/*
 * Outcome of a diagnostic test; Indeterminado is the default value 0.
 */
namespace brinoria.DiagnosticoAutomatico;

public enum TipoResultadoPruebaDiagnostica
{
	Indeterminado,
	Correcto,
	Warning,
	Error
}
