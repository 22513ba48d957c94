/*
 * Owner-draws a read-only combo whose items are DataRowView rows, splitting each row's nombre into
 * a four-character leading expression and the name that follows. OnDrawItem paints the two parts
 * side by side with a gray separator, and OnSelectedIndexChanged shows the name part in a tooltip.
 * Every nombre must have at least four characters, or Substring throws.
 */
namespace brinoria.formul.UserControls
{
    using brinoria.objetos;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Combotbos con comportamiento especial.
    /// De momento solo usado en condiciones hlp
    /// Mostrar codigo y nombre en campos separados de los cuales el nombre solo tiene que ser
    /// visible en el combo.
    /// </summary>
    public class ewcomboboxconditions : ewcombobox
    {
        private ToolTip toolTip = new ToolTip();
        public ewcomboboxconditions()
        {
            // OwnerDrawFixed routes item painting through OnDrawItem; DropDownList blocks typing,
            // and the open list is 180 pixels wide.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DropDownWidth = 180;

        }
        
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // SelectedIndex is -1 when nothing is selected, so there is no row to read.
            if (this.SelectedIndex < 0)
                return;

            DataRowView vRow = (DataRowView)(this.Items[this.SelectedIndex]);
            string vNombre = vRow["nombre"].ToString().Substring(3);

            this.toolTip.SetToolTip(this, vNombre);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index > -1)
            {
                e.DrawBackground();

                DataRowView vRow = (DataRowView)(this.Items[e.Index]);
                // For nombre "ABCDEFG" this draws "ABCD" in the first area and "DEFG" in the
                // second.
                string vExpresion = vRow["nombre"].ToString().Substring(0, 4);
                string vNombre = vRow["nombre"].ToString().Substring(3);

                Rectangle rect1 = e.Bounds;
                // With a 120-pixel combo the first area is 118 wide, the separator sits at its
                // right edge, and a 180-pixel item leaves 62 pixels for the name.
                rect1.Width = this.Width - 2;

                using (SolidBrush brush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(vExpresion, e.Font, brush, rect1);
                }

                using (Pen pen = new Pen(Color.Gray))
                {
                    e.Graphics.DrawLine(pen, rect1.Right, 0, rect1.Right, rect1.Bottom);
                }                
                
                Rectangle rect2 = e.Bounds;
                rect2.X = rect1.Width;

                rect2.Width = rect2.Width - rect1.Width;

                using (SolidBrush brush = new SolidBrush(e.ForeColor))
                {                    
                    e.Graphics.DrawString(vNombre, e.Font, brush, rect2);
                }
            }

            // The base call comes last and raises DrawItem for any subscribers.
            base.OnDrawItem(e);
        }
    }
}
