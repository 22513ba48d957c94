/*
 * Constructors for the article's list of third-party and customer prices. Both build the column
 * layout through CrearEstructura. The one taking a code chains to the parameterless one first, so
 * the layout exists before the article key is assigned.
 */
using brinoria.ewbase;
using brinoria.functions;
using System.Data;
using System.Windows.Forms;
using brinoria.@global;
using static brinoria.functions.FUNCTIONS;

namespace brinoria.articulo
{
    public partial class Articulo
    {
        /// <summary>
        /// Listado de los precios del tipo terceros y clientes para el artículo seleccionado
        /// </summary>
        public partial class PreciosTyC : ewManteTRel<PreciosTyC.PrecioTyC, PreciosTyC.Clave>
        {
            protected internal bool _lSaving;
            protected internal DataTable _dtPreciosAnt;

            #region Constructor
            #region Propiedad _Articulo
            private Articulo _oArticulo;
            public Articulo _Articulo
            {
                get { return this._oArticulo; }
            } 
            #endregion
            public PreciosTyC()
            {
                CrearEstructura();
            }

            public PreciosTyC(string lcCodigo)
                : this()
            {
                this._Claves._Articulo._Valor = lcCodigo;
            }
            #endregion
        }
    }
}
