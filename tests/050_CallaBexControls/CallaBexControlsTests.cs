using System.Drawing;
using System.Windows.Forms;
using CallaBex.Controls;
using Xunit;

namespace Tests.CallaBexControls
{
    public class CallaBexControlsTests
    {
        [Fact]
        public void MessageToastTakesColoursAndIconOfItsKindFromTheDefaultSkin()
        {
            using (var form = new System.Windows.Forms.Form())
            using (var toast = new MessageToast(MessageToastStyles.Warning))
            using (var bmp = new Bitmap(toast.Width, toast.Height))
            {
                form.Controls.Add(toast);
                toast.Show("Fichero no encontrado");
                toast.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));

                Assert.Equal("default", toast.Style);
                Assert.Equal("Fichero no encontrado", toast.Message);
                Assert.Equal(Color.FromArgb(255, 249, 132).ToArgb(), toast.BackColor.ToArgb());
                Assert.NotNull(toast.PanelIconImage);
                Assert.NotNull(toast.CloseImage);

                toast.MessageToastStyle = MessageToastStyles.Information;
                toast.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                Assert.Equal(Color.FromArgb(187, 221, 255).ToArgb(), toast.BackColor.ToArgb());
            }
        }

        [Fact]
        public void FormStyleIsHandedDownToNestedStyledControls()
        {
            using (var form = new CallaBex.Controls.Form())
            {
                var panel = new Panel();
                var toast = new MessageToast();
                var textBox = new CallaBex.Controls.TextBox();
                panel.Controls.Add(toast);
                panel.Controls.Add(textBox);
                form.Controls.Add(panel);
                toast.Style = "";

                form.Style = "DEFAULT";

                Assert.Equal("default", form.Style);
                Assert.Equal("default", toast.Style);
                Assert.Equal("default", textBox.Style);
            }
        }

        [Fact]
        public void UnknownStyleLeavesControlWithoutSkin()
        {
            using (var button = new CallaBex.Controls.Button())
            {
                button.Style = "no-such-skin";

                Assert.Null(button.Skin);
                Assert.Equal("", button.Style);
            }
        }

        [Fact]
        public void DataGridViewStyleSetsAndRestoresHeaders()
        {
            using (var grid = new CallaBex.Controls.DataGridView())
            {
                grid.ColumnHeadersVisible = false;
                grid.RowHeadersVisible = false;

                grid.DataGridViewStyle = DataGridViewStyles.Columns;
                Assert.True(grid.ColumnHeadersVisible);
                Assert.True(grid.RowHeadersVisible);

                grid.DataGridViewStyle = DataGridViewStyles.Rows;
                Assert.False(grid.ColumnHeadersVisible);
                Assert.True(grid.RowHeadersVisible);
            }
        }

        [Fact]
        public void DataGridViewBackToNormalShowsTheHeadersItHadBeforeTheStyles()
        {
            using (var grid = new CallaBex.Controls.DataGridView())
            {
                grid.DataGridViewStyle = DataGridViewStyles.Rows;
                Assert.False(grid.ColumnHeadersVisible);

                grid.DataGridViewStyle = DataGridViewStyles.Normal;
                Assert.True(grid.ColumnHeadersVisible);
                Assert.True(grid.RowHeadersVisible);
            }
        }

        [Fact]
        public void AllowUserToDeleteColumnTurnsSortingOffAndBack()
        {
            using (var grid = new CallaBex.Controls.DataGridView())
            {
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Cuenta", SortMode = DataGridViewColumnSortMode.Automatic });
                grid.SelectionMode = DataGridViewSelectionMode.CellSelect;

                grid.AllowUserToDeleteColumn = true;
                Assert.Equal(DataGridViewSelectionMode.ColumnHeaderSelect, grid.SelectionMode);
                Assert.Equal(DataGridViewColumnSortMode.NotSortable, grid.Columns["Cuenta"].SortMode);

                grid.AllowUserToDeleteColumn = false;
                Assert.Equal(DataGridViewSelectionMode.CellSelect, grid.SelectionMode);
                Assert.Equal(DataGridViewColumnSortMode.Automatic, grid.Columns["Cuenta"].SortMode);
            }
        }

        [Fact]
        public void ExpandableGroupBoxCollapsesToHeaderAndRestoresHeight()
        {
            using (var group = new CallaBex.Controls.GroupBox())
            {
                group.Height = 120;
                group.GroupStyle = GroupStyles.Expandable;
                group.Expanded = true;

                group.Expanded = false;
                Assert.Equal(CallaBex.Controls.GroupBox.ExpandedMinHeight, group.Height);

                group.Expanded = true;
                Assert.Equal(120, group.Height);
            }
        }

        [Fact]
        public void ButtonIsPressedOnlyWhileMouseIsDown()
        {
            using (var form = new System.Windows.Forms.Form())
            {
                var button = new PressableButton();
                form.Controls.Add(button);

                button.Down();
                Assert.True(button.Pressed);
                button.Up();
                Assert.False(button.Pressed);
            }
        }

        private class PressableButton : CallaBex.Controls.Button
        {
            public void Down() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)); }

            public void Up() { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)); }
        }
    }
}
