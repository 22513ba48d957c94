// Written from its callers (ActiveMenu, FormBase): the title-bar menu of one form. It is a small
// borderless window owned by the form, laid over the caption left of the window's own buttons;
// it follows the form when it moves, resizes, hides or minimizes, and lays its visible items out
// from right to left.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.ButtonTittle.Themes;
using brinoria.formul.ButtonTittle.Utils;

namespace brinoria.formul.ButtonTittle
{
    internal class ActiveMenuImpl : Form, IActiveMenu
    {
        private readonly Form parentForm;
        private readonly ActiveItems items = new ActiveItems();
        private readonly ITheme theme;
        private ToolTip toolTip = new ToolTip();
        private SpillOverMode spillOverMode = SpillOverMode.IncreaseSize;

        public ActiveMenuImpl(Form form)
        {
            parentForm = form;
            theme = new ThemeFactory(form).GetTheme();

            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            ControlBox = false;
            StartPosition = FormStartPosition.Manual;
            Text = "";
            if (theme.BackColor == Color.Transparent)
            {
                // A window cannot be transparent: the key colour is left out when it is drawn.
                BackColor = Color.Magenta;
                TransparencyKey = Color.Magenta;
            }
            else
            {
                BackColor = theme.BackColor;
            }
            Size = new Size(0, theme.SystemButtonSize.Height);

            items.Modified += Items_Modified;
            parentForm.Shown += ParentForm_Changed;
            parentForm.VisibleChanged += ParentForm_Changed;
            parentForm.Move += ParentForm_Changed;
            parentForm.Resize += ParentForm_Changed;
            parentForm.FormClosed += ParentForm_FormClosed;
        }

        public IActiveItems Items
        {
            get { return items; }
        }

        public ToolTip ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; }
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private void Items_Modified(ListModification modification, IActiveItem item)
        {
            Control control = item as Control;
            if (control != null)
            {
                if (modification == ListModification.ItemAdded)
                {
                    if (item is ThemedItem)
                        ((ThemedItem)item).Theme = theme;
                    control.VisibleChanged += Item_Changed;
                    control.SizeChanged += Item_Changed;
                    Controls.Add(control);
                }
                else
                {
                    control.VisibleChanged -= Item_Changed;
                    control.SizeChanged -= Item_Changed;
                    Controls.Remove(control);
                }
            }
            Relocate();
        }

        private void Item_Changed(object sender, EventArgs e)
        {
            Relocate();
        }

        private void ParentForm_Changed(object sender, EventArgs e)
        {
            Relocate();
        }

        private void ParentForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Places the visible items right to left and the menu left of the control box.
        /// </summary>
        private void Relocate()
        {
            if (IsDisposed || parentForm.IsDisposed)
                return;

            int height = theme.SystemButtonSize.Height;
            int room = parentForm.Width - theme.ControlBoxSize.Width - 2 * theme.FrameBorder.Width;
            int width = 0;
            foreach (IActiveItem item in items)
            {
                Control control = item as Control;
                if (control == null || !IsItemShown(control))
                    continue;
                if (spillOverMode == SpillOverMode.Hide && width + control.Width > room)
                    continue;
                width += control.Width;
                height = Math.Max(height, control.Height);
            }

            // The first item added sits at the right, next to the control box.
            int x = width;
            foreach (IActiveItem item in items)
            {
                Control control = item as Control;
                if (control == null || !IsItemShown(control))
                    continue;
                x -= control.Width;
                control.Location = new Point(x, (height - control.Height) / 2);
            }

            Size = new Size(width, height);
            Location = new Point(parentForm.Right - theme.FrameBorder.Width - theme.ControlBoxSize.Width - theme.ButtonOffset.X - width,
                                 parentForm.Top + theme.FrameBorder.Height + theme.ButtonOffset.Y);

            bool show = width > 0 && parentForm.Visible && theme.IsDisplayed && parentForm.IsHandleCreated;
            if (show && !Visible)
            {
                Show(parentForm);
            }
            else if (!show && Visible)
            {
                Hide();
            }
        }

        /// <summary>
        /// An item counts as shown by what its caller set, even while the menu itself is hidden.
        /// </summary>
        private static bool IsItemShown(Control control)
        {
            ActiveButton button = control as ActiveButton;
            return button != null ? button.IsShown : control.Visible;
        }
    }
}
