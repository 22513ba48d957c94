namespace brinoria.interficies
{
    /// <summary>
    /// A customer (brinoria.cliente.Cliente).
    /// </summary>
    public interface ICliente
    {
    }
}
