using System;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;

namespace brinoria.articulo
{
    public partial class Articulo
    {
        /// <summary>
        /// Classe que gestiona les barres dels articles.      
        /// </summary>
        public partial class Barras : ewManteTRel<Barras.Barra, Barras.Clave>
        {
            /// <summary>
            /// Variable que emmagatzema la descripció de les unitats per a 'unitat de les barres.
            /// </summary>
            private string _cDesUnidades = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_desunidades", "Unidades")).Trim();
            /// <summary>
            /// Constructof de la classe.
            /// </summary>
            public Barras()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Constructof de la classe.
            /// </summary>
            /// <param name="tcCodigoArticulo">Codi del article a utilitzar.</param>
            public Barras(string tcCodigoArticulo)
            {
                // The structure must exist before the item key is assigned.
                CrearEstructura();
                _Claves._Articulo._Valor = tcCodigoArticulo;
            }
        }

    }
}
