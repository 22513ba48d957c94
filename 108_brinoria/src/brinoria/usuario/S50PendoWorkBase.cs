/*
 * Work base that carries the logged-in user; S50Pendo.IsValid fills it in before the work is
 * validated.
 */
using System.Windows.Forms;

namespace brinoria.usuario
{
    public class S50PendoWorkBase : PendoWorkBase
    {
        private Usuario _oUsuario = null;
        public Usuario Usuario { get => _oUsuario; set => _oUsuario = value; }

        #region constructors
        public S50PendoWorkBase(string tcKey, IWin32Window toFormBase) : base(tcKey, toFormBase)
        {        
        }
        public S50PendoWorkBase(IWin32Window toFormBase) : base(toFormBase)
        {
        }
        #endregion
    }
}
