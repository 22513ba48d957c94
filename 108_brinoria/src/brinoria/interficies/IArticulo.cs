/*
 * Joins the IMante and IGestionTipoIVA contracts and adds a stock-ignore flag and a field lookup
 * by name.
 */
using System.Windows.Forms;

namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// Representación gráfica de clase IArticulo
    /// </summary>
    public interface IArticulo : IMante, IGestionTipoIVA
    {
        #region Atributos        
        bool _NoTenerEnCuentaStock
        {
            get;
            set;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Returns object, so callers must cast to the column's real type.
        /// </summary>
        object _Campo(string tcNombreCampo);
        #endregion
    }
    #pragma warning restore 1591
}
