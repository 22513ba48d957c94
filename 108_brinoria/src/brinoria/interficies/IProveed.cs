namespace brinoria.interficies
{
    /// <summary>
    /// A supplier (brinoria.docscompra.Proveedor).
    /// </summary>
    public interface IProveed
    {
    }
}
