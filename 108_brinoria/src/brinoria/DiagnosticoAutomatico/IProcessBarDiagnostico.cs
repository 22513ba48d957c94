/*
 * Exposes two progress events: one sets up the bar, one reports each step.
 */
namespace brinoria.DiagnosticoAutomatico;

public interface IProcessBarDiagnostico
{
	event OnProcessInitilize _OnProcessInitilize;

	event OnProcessChange _OnProcessChange;
}
