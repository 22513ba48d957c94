using brinoria.articulo.DataAccess.Clases;
using System.Data;

namespace brinoria.interficies
{
    /// <summary>
    /// Representación gráfica de clase IArticuloCalculos
    /// </summary>
    public interface IArticuloCalculos
    {
        /// <summary>
        /// Cáclcula el coste de un artículo a última hora
        /// </summary>
        /// <param name="datos">Datos necesarios</param>
        /// <param name="calcularCostePorTallasyColores">Indica si se calcula el coste por tallas y colores</param>
        /// <returns>Coste calculado</returns>
        decimal CosteUltimoRecalculo(DatosCalculoCosteUltimoDto datos, bool calcularCostePorTallasyColores = true,
                                     DataTable datosCosteUltimo = null, DataTable ultimosCostes = null, bool soloElPrimerMovimiento = true);
    }
}
