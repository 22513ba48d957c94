/*
 * Exposes one event for reporting progress inside a single test.
 */
namespace brinoria.DiagnosticoAutomatico;

public interface IProcessBarPruebaDiagnostica
{
	event OnTestProcessChange _OnTestProcessChange;
}
