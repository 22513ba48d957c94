/*
 * Lets the user step an enum property through its values inside the grid's edit box. Double-click
 * or the Down arrow moves to the next member, the Up arrow to the previous one, and the mouse
 * wheel goes back when scrolled up and forward when scrolled down. Each selection change detaches
 * the handlers, then re-attaches them and stores the value in the box's Tag only when the new
 * value is an enum. ChangeValue steps from that Tag value with wrap-around and writes the result
 * to the box's Text and Tag.
 */
using brinoria.functions;
using System;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class ewPropertyGrid : PropertyGrid
    {
        /// <summary>
        /// Finds the edit box by position: the grid's third child, then that child's second child.
        /// It is null when either collection is too small.
        /// </summary>
        private Control _Control => Controls.Count <= 2 || Controls[2].Controls.Count <= 1 ? null : Controls[2].Controls[1];
        protected override void OnSelectedGridItemChanged(SelectedGridItemChangedEventArgs e)
        {
            base.OnSelectedGridItemChanged(e);

            // Detaching first keeps handlers from stacking when another enum item is selected.
            RemoveEvents();

            if (e.NewSelection.Value is Enum)
            {
                AddEvents();
                if (_Control != null) _Control.Tag = e.NewSelection.Value;
            }
        }

        private void AddEvents()
        {
            if (_Control is TextBox)
            {
                _Control.DoubleClick += EwPropertyGrid_Click;
                _Control.KeyUp += EwPropertyGrid_KeyUp;
                _Control.MouseWheel += EwPropertyGrid_MouseWheel;
            }
        }

        private void RemoveEvents()
        {
            if (_Control is TextBox)
            {
                _Control.DoubleClick -= EwPropertyGrid_Click;
                _Control.KeyUp -= EwPropertyGrid_KeyUp;
                _Control.MouseWheel -= EwPropertyGrid_MouseWheel;
            }
        }

        private void EwPropertyGrid_MouseWheel(object sender, MouseEventArgs e)
        {
            if (SelectedGridItem.Value is Enum)
            {
                // A positive delta (wheel scrolled up) picks the previous member.
                ChangeValue(_Control.Tag as Enum, e.Delta > 0 ? GetValue.Before : GetValue.Next);
            }
        }

        private void EwPropertyGrid_Click(object sender, EventArgs e)
        {
            if (SelectedGridItem.Value is Enum)
            {
                ChangeValue(_Control.Tag as Enum, GetValue.Next);
            }
        }

        private void EwPropertyGrid_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                if (SelectedGridItem.Value is Enum)
                {
                    ChangeValue(_Control.Tag as Enum, e.KeyCode == Keys.Up ? GetValue.Before : GetValue.Next);
                }
            }
        }

        private void ChangeValue(Enum toValue, GetValue toType)
        {
            try
            {
                Array eValues = Enum.GetValues(toValue.GetType());
                object oValue = null;

                // The loop does not stop at a match, so if several members share a value, the last
                // matching index decides.
                for (int i = 0; i < eValues.Length; i++)
                {
                    if (Object.Equals(eValues.GetValue(i), toValue))
                    {
                        switch (toType)
                        {
                            case GetValue.Before:
                                // Wraps around. With three members, Before from index 0 gives
                                // index 2, and Next from index 2 gives index 0.
                                oValue = eValues.GetValue(i == 0 ? eValues.Length - 1 : i - 1);
                                break;
                            case GetValue.Next:
                                oValue = eValues.GetValue(i == eValues.Length - 1 ? 0 : i + 1);
                                break;
                        }
                    }
                }

                // If the Tag value matched no member, oValue stays null and nothing changes.
                if (oValue is Enum _enum)
                {
                    _Control.Text = _enum.__GetDescription();
                    _Control.Tag = _enum;
                }
            }
            catch (Exception)
            {

            }
        }

        private enum GetValue
        {
            Before,
            Next
        }
    }
}
