// Written from its callers: SXPUsuarioBU writes these values, cast to int, as TIPOSINC and RESULTADO
// of the SN_SINCLOG entries (SageNetworkLogDA). The numbers are the ones the communications listing
// (brinoria.listados.Listados.RegistroComunicacionesSC) decodes.
namespace CallaBex.S50.TalteTix.Negocio
{
    /// <summary>
    /// Tipo de comunicación de usuarios con los Servicios cloud (columna TIPOSINC de SN_SINCLOG).
    /// </summary>
    public enum SyncTipoVerificacion
    {
        /// <summary>Acceso de usuario a Automatizar cobros.</summary>
        Synch_CrearInvitacionAccesoSageConnect = 10,
        /// <summary>Quitar acceso a usuario a Automatizar cobros.</summary>
        Synch_EliminarAccesoSageConnect = 11,
        /// <summary>Reenviar invitación a usuario para Automatizar cobros.</summary>
        Synch_ReenviarInvitacionAccesoSageConnect = 12,
        /// <summary>Cambio de usuario administrador de Servicios cloud.</summary>
        Synch_CambiarPropietarioDatosSXP = 20,
        /// <summary>Actualización de información de usuarios de Servicios cloud.</summary>
        Synch_ActualizarInfoUsuariosSXP = 21,
        /// <summary>Borrado de usuario en Servicios cloud.</summary>
        Synch_EliminarUsuarioSXP = 22,
        /// <summary>Acceso a Servicios cloud para cambio de gestor de datos.</summary>
        Synch_AccesoUsuarioGestorDatos = 24,
        /// <summary>Invitación al nuevo gestor de datos: el mismo acceso para cambio de gestor de datos.</summary>
        Synch_CrearInvitacionPropietarioDatos = 24,
        /// <summary>Cambio de usuario gestor de datos de Servicios cloud.</summary>
        Synch_CambiarUsuarioGestorSXP_Result = 25
    }

    /// <summary>
    /// Estado de la comunicación (columna RESULTADO de SN_SINCLOG).
    /// </summary>
    public enum SyncResultadoInformeVerificacion
    {
        /// <summary>Entrada de inicio, antes de la llamada al cloud (sincronizando los datos).</summary>
        InformeInformativo = 1,
        /// <summary>Procesada correctamente.</summary>
        OK = 2,
        /// <summary>Procesada con incidencia.</summary>
        Error = 3
    }
}
