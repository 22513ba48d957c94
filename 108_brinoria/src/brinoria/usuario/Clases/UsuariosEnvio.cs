/*
 * Holds one user row of the JSON posted by S50UsersCollector. Property names become the JSON keys,
 * Usuario and Email hold __GetSHA256 output, and the two Created fields hold formatted date-time
 * text.
 */
namespace brinoria.usuario.Clases
{
    public class UsuariosEnvio
    {
        public string Licencia { get; set; }
        public string Grupo { get; set; }
        public string Usuario { get; set; }
        public string IdUsuario { get; set; }
        public int CloudId { get; set; }
        public int SinCuenta { get; set; }
        public string Email { get; set; }
        public int Rol { get; set; }
        public string UsuarioCreated { get; set; }
        public string GrupoCreated { get; set; }
        public int GrupoRestaurado { get; set; }
        public int OldLogin { get; set; }
    }
}
