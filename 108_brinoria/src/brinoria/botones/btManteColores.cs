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
    public class btManteColores : btMante
    {
        /// <summary>
        /// Opens the colours maintenance screen, in VFP or .Net.
        /// </summary>
        public btManteColores()
        {
            _Codigo = "";
            _Form = "Colores";
            _NombreManteNet = "COLORES";
        }
    }
}
