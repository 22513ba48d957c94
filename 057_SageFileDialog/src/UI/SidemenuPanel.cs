using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Sage.FileDialog.UI.EventArgs;

namespace Sage.FileDialog.UI.Controls
{
    /// <summary>
    /// The dialog's side menu: one button per place (My PC, desktop, libraries, network, each
    /// cloud drive), stacked from the top. A click selects the button and raises ButtonClick.
    /// </summary>
    public class SidemenuPanel : Panel
    {
        private CallaBex.Controls.Button _selectedButton;

        public SidemenuPanel()
        {
            Buttons = new ButtonCollection(this);
        }

        public event EventHandler<ButtonEventArgs> ButtonClick;

        public ButtonCollection Buttons { get; }

        public ImageList ImageList { get; set; }

        /// <summary>A path to open when the next button click is handled; the handler reads and clears it.</summary>
        public string InitialPath { get; set; }

        /// <summary>The button of the place shown; setting it marks that button.</summary>
        public CallaBex.Controls.Button SelectedButton
        {
            get { return _selectedButton; }
            set
            {
                _selectedButton = value;
                foreach (CallaBex.Controls.Button button in Buttons)
                {
                    button.Pressed = button == value;
                    button.BackColor = button == value ? SystemColors.Highlight : BackColor;
                    button.ForeColor = button == value ? SystemColors.HighlightText : ForeColor;
                }
            }
        }

        /// <summary>Adds a place: its text, name, the object it opens (a ShellFolder or an IDrive) and its image key.</summary>
        public CallaBex.Controls.Button AddButton(string text, string name, object tag, string imageKey)
        {
            var button = new CallaBex.Controls.Button
            {
                Text = text,
                Name = name,
                Tag = tag,
                Font = Font,
                ImageList = ImageList,
                ImageKey = imageKey,
                ImageAlign = ContentAlignment.TopCenter,
                TextAlign = ContentAlignment.BottomCenter,
                TextImageRelation = TextImageRelation.ImageAboveText,
                FlatStyle = FlatStyle.Flat,
                Width = ClientSize.Width - 2,
                Height = 64,
                Left = 1,
                Top = Buttons.Count * 66
            };
            button.FlatAppearance.BorderSize = 0;
            button.Click += Button_Click;
            Buttons.Add(button);
            return button;
        }

        private void Button_Click(object sender, System.EventArgs e)
        {
            var button = (CallaBex.Controls.Button)sender;
            SelectedButton = button;
            ButtonClick?.Invoke(this, new ButtonEventArgs(button));
        }

        /// <summary>The side menu's buttons; adding or removing one adds or removes its control.</summary>
        public class ButtonCollection : Collection<CallaBex.Controls.Button>
        {
            private readonly SidemenuPanel _owner;

            internal ButtonCollection(SidemenuPanel owner) { _owner = owner; }

            protected override void InsertItem(int index, CallaBex.Controls.Button item)
            {
                base.InsertItem(index, item);
                _owner.Controls.Add(item);
            }

            protected override void RemoveItem(int index)
            {
                _owner.Controls.Remove(this[index]);
                base.RemoveItem(index);
            }

            protected override void ClearItems()
            {
                foreach (var button in this) { _owner.Controls.Remove(button); }
                base.ClearItems();
                _owner._selectedButton = null;
            }
        }
    }
}
