namespace brinoria.docscompra
{
    public enum eBorrarDocumento
    {
        Nada,
        Linia,
        Todo
    }
}
