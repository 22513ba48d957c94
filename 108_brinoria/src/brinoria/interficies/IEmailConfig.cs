/*
 * Declares mail sending settings: sender address and name, SMTP server and port, credentials,
 * signature, authentication and encryption flags, and an integer connection type.
 */
namespace brinoria.interficies
{
    public interface IEmailConfig
    {
        string _Email { get; set; }
        string _Nombre { get; set; }
        string _Servidor_SMTP { get; set; }
        int _ServerPort { get; set; }
        string _Usuario { get; set; }
        string _Password { get; set; }
        string _Firma { get; set; }
        bool _Requiere_Autentificacion { get; set; }
        bool _Usar_Cifrado { get; set; }
        int _TipoConexion { get; set; }
    }
}
