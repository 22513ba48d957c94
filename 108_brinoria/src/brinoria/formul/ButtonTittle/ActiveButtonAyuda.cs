// Written from its callers (FormBase): the screen options, help and notices buttons of the title
// bar, icons without text on the caption's colour.
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.ButtonTittle
{
    public class ActiveButtonAyuda : ActiveButton
    {
        /// <summary>
        /// Takes the colour of the menu it was added to and lightens it under the mouse.
        /// </summary>
        public void ChangeColors()
        {
            Color back = Parent != null ? Parent.BackColor : SystemColors.ActiveCaption;
            BackColor = back;
            ForeColor = SystemColors.ActiveCaptionText;
            FlatAppearance.MouseOverBackColor = ControlPaint.Light(back);
            FlatAppearance.MouseDownBackColor = ControlPaint.Dark(back, 0.1f);
        }
    }
}
