using System.Windows.Forms;

using brinoria.netvfp;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
namespace brinoria.botones
{
    public class btManteCuentas : btMante
    {
        /// <summary>
        /// Opens the accounts maintenance screen, in VFP or .Net.
        /// </summary>
        public btManteCuentas()
        {
            _Codigo = "";
            _Form = "Cuentas";
            _NombreManteNet = "CUENTAS";
        }
    }
}
