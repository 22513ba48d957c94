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
    public class btManteSubfamilias : btMante
    {
        /// <summary>
        /// Opens the subfamilies maintenance screen, in VFP or .Net.
        /// </summary>
        public btManteSubfamilias()
        {
            _Codigo = "";
            _Form = "Subfami";
            _NombreManteNet = "SUBFAMI";
        }
    }
}
