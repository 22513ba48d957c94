/*
 * Automatic sync on or off, with explicit values; the default value 0 is Desactivada.
 */
namespace CallaBex.S50.TalteTix.Negocio;

public enum SincroAutomatica
{
	Activada = 1,
	Desactivada = 0
}
