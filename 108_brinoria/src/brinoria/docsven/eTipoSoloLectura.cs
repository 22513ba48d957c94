namespace brinoria.docsven
{
    /// <summary>
    /// Estas enumeraciones reflejarán los motivos del porqué no se permite modificar un registro de venta.
    /// </summary>
    public enum eTipoSoloLectura
    {
        /// <summary>
        /// Modificable, 0, is the default. Cobrado adds a reason the purchase version of this enum
        /// lacks.
        /// </summary>
        Modificable,
        AlbaranNoModificable,
        Cobrado
    }
}
