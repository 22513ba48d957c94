/*
 * Provides a grid text cell that draws an image at its left edge and pushes the text right to make
 * room. The Image setter stores the picture and widens the cell's left padding. Paint lets the
 * base draw the text, then draws the image inside the cell bounds. When the cell has no image of
 * its own, it falls back to the image of an owning ewDataGridViewTextAndImageColumn.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Instalador.Clases
{
    public class ewDataGridViewTextAndImageCell : DataGridViewTextBoxCell {

        private System.Drawing.Image imageValue;
        private System.Drawing.Size imageSize;

        /// <summary>
        /// The base clone does not know about the private image fields, so they are copied by hand.
        /// The image object is shared between the two cells, not duplicated.
        /// </summary>
        public override object Clone() {
            ewDataGridViewTextAndImageCell cell = base.Clone() as ewDataGridViewTextAndImageCell;
            cell.imageValue = this.imageValue;
            cell.imageSize = this.imageSize;
            return cell;
        }

        public System.Drawing.Image Image {
            get {
                if (this.OwningColumn == null || this.OwningTextAndImageColumn == null) {
                    return this.imageValue;
                }
                if (this.imageValue != null) {
                    return this.imageValue;
                } else {
                    return this.OwningTextAndImageColumn.Image;
                }

            }
            set {
                if (this.imageValue != value) {
                    this.imageValue = value;
                    Padding newPadding = this.InheritedStyle.Padding;
                    // A null value clears the image size and the image's left padding.
                    if (value == null) {
                        this.imageSize = Size.Empty;
                        this.Style.Padding = new Padding(0, newPadding.Top, newPadding.Right, newPadding.Bottom);
                        return;
                    }
                    this.imageSize = value.Size;
                    // Left padding is the image width plus the vertical margin, and Paint uses the
                    // same margin as the left gap. For example, a 16x16 image in a 22-pixel-high
                    // cell gives 16 + (22 - 16) / 2 = 19, with the image drawn from x+3 to x+19.
                    this.Style.Padding = new Padding(this.imageSize.Width + (this.Size.Height - Image.Height) / 2, newPadding.Top, newPadding.Right, newPadding.Bottom);
                }
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts) {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            if (this.Image != null) {
                // The container and the clip keep the image inside this cell, and the graphics
                // state is restored afterwards.
                GraphicsContainer container = graphics.BeginContainer();
                graphics.SetClip(cellBounds);
                graphics.DrawImage(Image, cellBounds.Location.X + (cellBounds.Height - Image.Height) / 2, cellBounds.Location.Y + (cellBounds.Height - this.Image.Height) / 2, Image.Width, Image.Height);
                graphics.EndContainer(container);
            }
        }

        private ewDataGridViewTextAndImageColumn OwningTextAndImageColumn {
            get {
                return this.OwningColumn as ewDataGridViewTextAndImageColumn;
            }
        }
    }
}
