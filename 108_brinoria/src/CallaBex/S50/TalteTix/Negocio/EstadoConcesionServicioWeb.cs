// Written from its callers: frmUsuarioPermisosServiciosCloud reads the EstadoInvitacion column that
// SXPUsuarioDA fills (0 without a grant, 1 granted access, 2 invitation pending).
namespace CallaBex.S50.TalteTix.Negocio
{
    /// <summary>
    /// Estado de la concesión de un servicio web a un usuario.
    /// </summary>
    public enum EstadoConcesionServicioWeb
    {
        SinConcesion = 0,
        Activa = 1,
        Pendiente = 2
    }
}
