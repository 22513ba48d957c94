// Written from its callers: the company pages compare EW_GLOBAL._Solucion with these names, once
// cast to int and once as an int. EW_GLOBAL._Solucion is the edition number derived from the
// group (LogicaGestionComercial.GetValorParaSolucion gives 1 or 2), where 1 is the accounting-only
// solution, the one EW_GLOBAL._EsAsesorContable and the sales documents page treat as the
// accounting adviser's.
namespace brinoria.empresa.UserControls
{
    /// <summary>
    /// Edition numbers of EW_GLOBAL._Solucion that the company pages test for.
    /// </summary>
    public static class Solucion
    {
        public const int SageConta = 1;
        public const int AsesorContable = 1;
    }
}
