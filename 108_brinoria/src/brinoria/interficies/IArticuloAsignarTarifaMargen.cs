/*
 * Links an article code and a tariff code to a decimal margin, with all three properties readable
 * and writable.
 */
namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// Representación gráfica de clase IArticuloAsignarTarifaMargen.cs
    /// </summary>
    public interface IArticuloAsignarTarifaMargen
    {
        #region Atributos

        string _Articulo
        {
            get;
            set;
        }

        string _Tarifa
        {
            get;
            set;
        }

        decimal _Margen
        {
            get;
            set;
        }
        #endregion
    }
    #pragma warning restore 1591
}
