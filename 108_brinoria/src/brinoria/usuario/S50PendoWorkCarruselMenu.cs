/*
 * Same carousel behaviour under a "_menu" key, so it is registered and shown separately from the
 * main carousel.
 */
using System;
using System.Windows.Forms;
using Sage.AppMirror.Pendo;

namespace brinoria.usuario
{
    public class S50PendoWorkCarruselMenu : S50PendoWorkCarrusel
    {
        public override String Key => $"v{sage._50.VersionNumber._Sage50VersionNumber}_menu";
        
        #region constructor
        public S50PendoWorkCarruselMenu(IWin32Window toFormBase) : base(toFormBase)
        {
        }
        #endregion
    }
}
