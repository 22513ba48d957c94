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
    public class btManteIdiomas : btMante
    {
        /// <summary>
        /// Opens the language maintenance screen, in VFP or .Net.
        /// </summary>
        public btManteIdiomas()
        {
            _Codigo = "";
            _Form = "IDIOMA";
            _NombreManteNet = "IDIOMA";
        }
    }
}
