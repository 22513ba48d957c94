namespace brinoria.formul.Clases
{
    #region Enumerables

    public enum MessageBoxString
    {

        Todos,

        NoHayDocumento,

        NoHayLineasDocumento,

        NoHayClienteDocumento,

        SoloLectura
    }

    #endregion
}
