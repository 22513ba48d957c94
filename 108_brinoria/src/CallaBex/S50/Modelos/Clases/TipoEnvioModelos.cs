namespace CallaBex.S50.Modelos.Clases
{
    using System.ComponentModel;

    /// <summary>
    /// Enumerado de los tipos de envio de los modelos
    /// </summary>
    public enum TipoEnvioModelos
    {
        /// <summary>
        /// Pendiente is 0, so a numeric status that was never set reads as pending.
        /// </summary>
        [Description("Pendiente")]
        Pendiente = 0,
        [Description("Alta")]
        Alta = 1,
        [Description("Modificación")]
        Modificacion = 2,
        [Description("Baja")]
        Baja = 3,
        /// <summary>
        /// Nada has an empty description, so it shows as blank text wherever descriptions are
        /// displayed.
        /// </summary>
        [Description("")]
        Nada = 4,
        // Written from their callers in 024 (CallaBex/S50/Modelos, gardenix/fendezo, Negocio, Visual)
        CertificadaTerceros,
        COMPLETAR,
        Excluido,
        Manual,
        EnvioCorrecto,
        CONSULTA,
        SiiFactuCert,
        FicheroVerifactu,
        DesdeWeb,
        _ReemplazarPendiente,
        _ReemplazarEnviado,
        _AnularPendiente
    }
}
