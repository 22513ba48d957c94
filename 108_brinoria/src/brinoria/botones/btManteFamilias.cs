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
    public class btManteFamilias : btMante
    {
        /// <summary>
        /// Opens the families maintenance screen, in VFP or .Net.
        /// </summary>
        public btManteFamilias()
        {
            _Codigo = "";
            _Form = "Familias";
            _NombreManteNet = "FAMILIAS";
        }
    }
}
