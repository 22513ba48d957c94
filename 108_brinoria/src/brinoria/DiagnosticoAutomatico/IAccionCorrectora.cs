/*
 * Contract for a corrective action: its texts, whether it runs automatically, and Execute.
 */
namespace brinoria.DiagnosticoAutomatico;

public interface IAccionCorrectora
{
	bool EsAutomatica();

	string GetPregunta();

	string GetDescripcion();

	string GetMensaje();

	void Execute();
}
