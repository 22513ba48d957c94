// Written from its callers (Usuario.CopiaYBorradoAccesos.cs, NuevoUsuarioBU): the access levels stored in NIVEL of
// ACCESOS, OPCINDUSER and ACCESOGRUP, the values of formul._TiposAccesosPantalla (0 denied,
// 2 full access, as CentroUsuarios writes them). MENUS.ACCESO takes formul._TiposAccesosMenu.
namespace brinoria.usuario
{
    public enum NivelAccesoUsuario
    {
        Leer_Escribir = (int)brinoria.formul._TiposAccesosPantalla.Completo
    }

    public static class Usuarios
    {
        public enum UsuarioNivelAcceso
        {
            Denegado = (int)brinoria.formul._TiposAccesosPantalla.Denegado,
            Completo = (int)brinoria.formul._TiposAccesosPantalla.Completo
        }
    }
}
