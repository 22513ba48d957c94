namespace brinoria.contabilidad
{
    public partial class DisenoBalances
    {
    }
}
