using System.Windows.Forms;
using brinoria.@global;
using brinoria.netvfp;
using brinoria.objetos;

namespace brinoria.botones
{
    public class btManteDes_Asi : btMante
    {
        /// <summary>
        /// Opens the DES_ASI maintenance screen, in VFP or .Net.
        /// </summary>
        public btManteDes_Asi()
        {
            this._Codigo = "";
            this._Form = "DES_ASI";
            this._NombreManteNet = "DES_ASI";
        }
    }
}
