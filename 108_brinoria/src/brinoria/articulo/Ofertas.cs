/*
 * Sets up the offers detail of an article on the ewManteTRel grid base. Each constructor builds
 * the structure; the ones with an argument also set the article key, taking it from a code or from
 * the owning Articulo, which also becomes the main maintenance returned by _Articulo.
 */
using System;
using brinoria.ewbase;
using brinoria.interficies;
using System.Windows.Forms;

namespace brinoria.articulo
{
    //-------------------------------------------------------
    public partial class Articulo
    {
        public partial class Ofertas : ewManteTRel<Ofertas.Oferta, Ofertas.Clave>
        { 
            public Articulo _Articulo
            {
                // Casts the main maintenance to Articulo, so it is null when none is set and
                // throws InvalidCastException for another type.
                get { return ((Articulo)this._ewMantePrincipal); }
            }
            /// <summary>
            /// Captions come from global variables, falling back to Unidades and Cajas, with blanks
            /// trimmed.
            /// </summary>
            private String _cDesUnidades = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_desunidades", "Unidades")).Trim();
            private String _cDesCajas = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_descajas", "Cajas")).Trim();
            
            public Ofertas()
            {
                this.CrearEstructura();
            }
            public Ofertas(String tcCodigoArticulo)
            {
                this.CrearEstructura();
                this._Claves._Articulo._Valor = tcCodigoArticulo;
            }
            public Ofertas(Articulo toMante)
            {
                this._ewMantePrincipal = toMante;
                this.CrearEstructura();
                this._Claves._Articulo._Valor = toMante._Codigo;
            }
        }//fin clase OFERTAS

    }//fin clase principal ARTICULO
}
