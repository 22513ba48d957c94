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
    public class btManteLetras : btMante
    {
        /// <summary>
        /// Opens the Letras maintenance screen, in VFP or .Net.
        /// </summary>
        public btManteLetras()
        {
            _Codigo = "";
            _Form = "Letras";
            _NombreManteNet = "LETRAS";
        }
    }
}
