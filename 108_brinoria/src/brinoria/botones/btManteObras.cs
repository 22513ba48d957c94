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
    public class btManteObras : btMante
    {
        /// <summary>
        /// Opens the works maintenance screen, in VFP or .Net.
        /// </summary>
        public btManteObras()
        {
            _Codigo = "";
            _Form = "Obra";
            _NombreManteNet = "OBRA";
        }
    }
}
