// Written from its callers (FormBase, 045's FormHandler): a button of the title-bar menu, sized
// like the window's own caption buttons.
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.ButtonTittle.Themes;

namespace brinoria.formul.ButtonTittle
{
    public class ActiveButton : Button, IActiveItem, ThemedItem
    {
        private ITheme theme;

        public ActiveButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            TabStop = false;
            UseVisualStyleBackColor = false;
            ImageAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// The Visible its caller set, which Visible itself does not tell while the menu is hidden.
        /// </summary>
        internal bool IsShown { get; private set; } = true;

        protected override void SetVisibleCore(bool value)
        {
            IsShown = value;
            base.SetVisibleCore(value);
        }

        ITheme ThemedItem.Theme
        {
            get { return theme; }
            set
            {
                theme = value;
                if (theme != null)
                {
                    Size = theme.SystemButtonSize;
                    if (theme.BackColor != Color.Transparent)
                        BackColor = theme.BackColor;
                }
            }
        }
    }
}
