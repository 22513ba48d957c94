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
    public class btManteTallas : btMante
    {
        /// <summary>
        /// Opens the sizes maintenance screen, in VFP or .Net.
        /// </summary>
        public btManteTallas()
        {
            _Codigo = "";
            _Form = "Tallas";
            _NombreManteNet = "TALLAS";
        }
    }
}
