namespace brinoria.interficies
{
    /// <summary>
    /// A work site (brinoria.cliente.Obra); its VAT type is used when the article gives none.
    /// </summary>
    public interface IObra
    {
        string _TipoIVA { get; }
    }
}
