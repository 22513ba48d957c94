/*
 * Carries a single settable _TipoIVA string.
 */
namespace brinoria.interficies
{
    public interface IGestionTipoIVA
    {
        string _TipoIVA { get; set; }
    }
}
