/*
 * Exposes a menu's item collection and the ToolTip it uses, which callers can replace.
 */
using System.Windows.Forms;

namespace brinoria.formul.ButtonTittle
{
    public interface IActiveMenu
    {
        IActiveItems Items { get; }
        ToolTip ToolTip { get; set; }
    }
}
