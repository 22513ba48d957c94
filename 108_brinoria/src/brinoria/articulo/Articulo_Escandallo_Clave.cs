/*
 * Sets out the key fields for escandallo lines. Only _Articulo filters the lines, which ties them
 * to the composite article. _Componente, _Talla, _Color and _Linia start out as key fields that do
 * not filter. _Linia is also marked as neither a key nor a line field. All values start as empty
 * strings, and _Linia starts at 0.
 */
namespace brinoria.articulo
{
    using brinoria.interficies;
    using brinoria.ewbase;

    /// <summary>
    /// Constructor de Claves del Grid
    /// </summary>
    public partial class Articulo : ewMante, IArticulo
    {
        public partial class Escandallos : ewManteTRel<Escandallos.Escandallo, Escandallos.Clave>
        {
            public class Clave : IClaves
            {
                public ClaveTRel _Articulo { get; set; }

                public ClaveTRel _Componente { get; set; }

                public ClaveTRel _Talla { get; set; }

                public ClaveTRel _Color { get; set; }

                public ClaveTRel _Linia { get; set; }

                public Clave()
                {
                    _Articulo = new ClaveTRel();
                    _Articulo._EsFiltro = true;

                    _Componente = new ClaveTRel();
                    _Componente._EsFiltro = false;

                    _Talla = new ClaveTRel();
                    _Talla._EsFiltro = false;

                    _Color = new ClaveTRel();
                    _Color._EsFiltro = false;

                    _Linia = new ClaveTRel();
                    // _Linia is the only part marked as neither a key nor a line field.
                    _Linia._EsCampoLinea = false;
                    _Linia._EsFiltro = false;
                    _Linia._EsClave = false;

                    //ESTO ES PARA DEFINIR LA CLAVE BASICA PARA LA REFERENCIA

                    _Articulo._Valor = "";
                    _Componente._Valor = "";
                    _Talla._Valor = "";
                    _Color._Valor = "";
                    _Linia._Valor = 0;
                }
            }
        }
    }
}
