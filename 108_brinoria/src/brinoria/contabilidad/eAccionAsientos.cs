namespace brinoria.contabilidad
{
    /// <summary>
    /// Actions an entry screen can request, numbered 0 to 10 with no descriptions.
    /// </summary>
    public enum eAccionAsientos
    {
        IvaRepercutido,
        IvaSoportado,
        RetencionRepercutida,
        RetencionSoportada,
        FocoCuentaLineaNueva,
        RefrescarLinea,
        ModificacionGastoIngreso,
        ModificacionIvaRetencion,
        /// <summary>
        /// Nada is 8, not 0; the default value is IvaRepercutido.
        /// </summary>
        Nada,
        IvaNoSujeto,
        ModificacionIvaNoSujeto
    }
}
