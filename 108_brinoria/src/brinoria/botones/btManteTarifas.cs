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
    public class btManteTarifas : btMante
    {
        /// <summary>
        /// Opens the rates maintenance screen, in VFP or .Net.
        /// </summary>
        public btManteTarifas()
        {
            _Codigo = "";
            _Form = "Tarifas1";
            _NombreManteNet = "TARIFAS1";
        }
    }
}
