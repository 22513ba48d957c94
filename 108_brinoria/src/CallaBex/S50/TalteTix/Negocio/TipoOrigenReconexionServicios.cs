/*
 * Says why services reconnect: a licence change or any other reason.
 */
namespace CallaBex.S50.TalteTix.Negocio;

public enum TipoOrigenReconexionServicios
{
	CambioDeLicencia,
	Otros
}
