// Written from its callers: SXPEmpresaBU logs the licence-change disconnections and reconnections of
// the cloud services to SN_SINCLOG (SageNetworkLogDA._LogWithServicioAndSyncInfo). The numbers are
// the TIPOSINC and RESULTADO values the communications listing (RegistroComunicacionesSC) decodes.
namespace CallaBex.S50.TalteTix.Negocio
{
    /// <summary>Acción registrada (TIPOSINC).</summary>
    public enum eTipoAccionLog
    {
        /// <summary>Desconexión de servicio por cambio de licencia.</summary>
        DesconexionConLicenciaOnboardingCambiada = 26,
        /// <summary>Reconexión de servicio por cambio de licencia.</summary>
        ActualizacionLicenciaIntentoReconexionEmpresas = 27
    }

    /// <summary>Resultado registrado (RESULTADO).</summary>
    public enum eoTipoLog
    {
        /// <summary>Procesada correctamente.</summary>
        Informacion = 2,
        /// <summary>Procesada con incidencia.</summary>
        Error = 3
    }
}
