namespace brinoria.docscompra
{
    public enum eBorrarDocumento
    {
        Nada,
        Linia,
        Todo,
        // Added from the caller (ewDocCompraLinALBARAN._Delete_After): a whole line deleted, with
        // or without telling the user.
        TotalLin,
        TotalLinSinMensaje
    }
}
