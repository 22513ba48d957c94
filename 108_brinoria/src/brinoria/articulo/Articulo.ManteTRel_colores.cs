using brinoria.botones;
using Newtonsoft.Json;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.articulo
{
    public partial class Articulo:ewMante
    {
        /// <summary>
        /// Mantenimiento de colores del artículo
        /// </summary>
        public partial class ArticuloColores : ewManteTRel<ArticuloColores.ArticuloColor, ArticuloColores.Clave>
        {
            /// <summary>
            /// Constructor general: se informan los valores en la clave posteriormente
            /// </summary>
            public ArticuloColores() {
                // Builds the colour grid structure before any key value is set.
                CrearEstructura();
            }
            /// <summary>
            /// Constructor con todos los parámetros necesarios para construir la relación de colores de artículos de acuerdo a la clave de artículo
            /// </summary>
            /// <param name="tcCodigoArticulo">código de artículo que define el color</param>
            public ArticuloColores(string tcCodigoArticulo) 
            {
                CrearEstructura();
                // Filters the colour rows to this item; the structure must already exist, since it
                // prepares the key object.
                _Claves._Articulo._Valor = tcCodigoArticulo; 
            }
        }
    }
}
