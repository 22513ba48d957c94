using System.Windows.Forms;
using System.Runtime.Serialization.Json;

using brinoria.db;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.@global;
using brinoria.ewbase;
using System.Diagnostics.CodeAnalysis;

using Newtonsoft.Json.Linq;



#nullable disable
namespace brinoria.articulo
{
    /// <summary>
    /// Clase representativa de la tabla Artículos
    /// </summary>
	public partial class Articulo : brinoria.ewbase.ewMante, brinoria.interficies.IArticulo
    {
   
        public partial class Referencias : ewManteTRel<Referencias.Referencia, Referencias.Clave>
        {
            public partial class Referencia : LinTRelBase
            {
            }
        }
    }
}
