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
    public class btManteCuentasNivel2 : btMante
    {
        /// <summary>
        /// Opens the level two accounts maintenance screen, in VFP or .Net.
        /// </summary>
        public btManteCuentasNivel2()
        {
            _Codigo = "";
            _Form = "Nivel2";
            _NombreManteNet = "NIVEL2";
        }
    }
}
