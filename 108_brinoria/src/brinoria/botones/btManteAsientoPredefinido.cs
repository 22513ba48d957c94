using System.Windows.Forms;

using brinoria.netvfp;
using brinoria.@global;
namespace brinoria.botones
{
    /// <summary>
    ///     Botones diversos.
    /// </summary>
    public class btManteAsientoPredefinido : btMante
    {
        /// <summary>
        /// Opens the predefined entries maintenance screen, in VFP or .Net.
        /// </summary>
        public btManteAsientoPredefinido()
        {
            _Codigo = "";
            _Form = "AS_PRED";
            _NombreManteNet = "AS_PRED";
        }
    }
}
