namespace brinoria.docscompra
{
    /// <summary>
    /// Estas enumeraciones reflejarán los motivos del porqué no se permite modificar un albarán de compra.
    /// </summary>
    public enum eTipoSoloLectura
    {
        /// <summary>
        /// Modificable, 0, is the default, so a new document is editable unless a reason is set.
        /// </summary>
        Modificable,
        AlbaranNoModificable,
    }
}
