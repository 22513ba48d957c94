using System.Windows.Forms;

using brinoria.netvfp;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
namespace brinoria.botones
{
    /// <summary>
    ///     Botones diversos.
    /// </summary>
    public class btManteMarcas : btMante
    {
        /// <summary>
        /// Opens the brands maintenance screen, in VFP or .Net.
        /// </summary>
        public btManteMarcas()
        {
            _Codigo = "";
            _Form = "Marcas";
            _NombreManteNet = "MARCAS";
        }
    }
}
