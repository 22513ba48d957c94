/*
 * Declares a user with a settable code, four read-only strings and two string-returning account
 * lookups.
 */
namespace brinoria.usuario
{
	public interface IUsuario
	{
		string _Codigo { get; set; }
        string _NombrePersona { get; }
        string _ApellidosPersona { get; }
        string _Nombre { get; }
        string _IdUsuario { get; }

        string ObtenerCuentaSage();
        string ObtenerUsuarioCuentaSage(string email);
    }
}
