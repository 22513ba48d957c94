/*
 * Lists the stages of a sync run, from queued to processed with or without issues.
 */
namespace CallaBex.S50.TalteTix.Negocio;

public enum ResultadoSincronizacion
{
	EnCola,
	SincronizandoDatos,
	ProcesadaCorrectamente,
	ProcesadaConIncidencias
}
