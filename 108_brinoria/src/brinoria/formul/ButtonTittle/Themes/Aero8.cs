// Written from its callers (ThemeFactory): the flat title bar of Windows 8, whose caption
// buttons touch the top of the frame.
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.ButtonTittle.Themes
{
    internal class Aero8 : Aero
    {
        public Aero8(Form form)
            : base(form)
        {
        }

        public override Point ButtonOffset
        {
            get { return new Point(0, 0); }
        }
    }
}
