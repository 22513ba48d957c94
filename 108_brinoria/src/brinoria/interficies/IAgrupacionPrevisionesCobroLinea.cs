/*
 * Extends a forecast-grouping line with a read/write _Mandato, for the collection side.
 */
namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// Representación gráfica de clase IAgrupacionPrevisionesCobro
    /// </summary>
    public interface IAgrupacionPrevisionesCobroLinea : IAgrupacionPrevisionesLinea
    {
        #region Atributos
        string _Mandato
        {
            get;
            set;
        }
        #endregion
    }
    #pragma warning restore 1591
}
