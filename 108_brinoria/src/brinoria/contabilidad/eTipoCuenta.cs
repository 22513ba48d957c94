namespace brinoria.contabilidad
{
    /// <summary>
    /// Los tipos de cuentas que existen en el sistema. Los deja para las que no han definido el tipo de la cuenta.
    /// </summary>
    public enum eTipoCuenta
    {
        /// <summary>
        /// Members after the first take implicit consecutive values, so inserting one in the middle
        /// shifts every later value.
        /// </summary>
        IVARepercutido = 0,
        IVASoportado,
        RetencionRepercutida,
        RetencionSoportada,
        Suplido,
        GastosEOS,
        IngresosEOS,
        RecargoRepercutido,
        RecargoSoportado,
        /// <summary>
        /// Defecto stays last. It is returned for a null or undefined account type, so appending
        /// members before it changes its number.
        /// </summary>
        Defecto // Devuelvo éste cuando encuentro un null o no han definido el tipo de cuenta.
    }
}
