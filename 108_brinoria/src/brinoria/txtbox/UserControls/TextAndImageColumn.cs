/*
 * Shows an image to the left of a DataGridView cell's text. The column installs TextAndImageCell
 * as its template. Setting a cell's _Imagen widens its left padding, so the base text painting
 * starts after the image. Paint then draws the image in the freed strip at the _AnchoImagen width,
 * and adds a blue frame when the cell is the grid's current cell.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace brinoria.txtbox.UserControls
{
  public class TextAndImageColumn : DataGridViewTextBoxColumn
  {
    /// <summary>
    /// TextAndImageColumn constructor
    /// </summary>
    public TextAndImageColumn() : base()
    {
        // The grid copies this template for the rows it creates, so those cells are
        // TextAndImageCell instances.
        CellTemplate = new TextAndImageCell();
    }

    /// <summary>
    /// TextAndImageCell
    /// </summary>
    private TextAndImageCell TextAndImageCellTemplate
    {
        get
        {
            return (TextAndImageCell)CellTemplate;
        }
    }

  }

  public class TextAndImageCell : DataGridViewTextBoxCell
  {
    private Image _imageValue;
    private Size _imageSize;
    /// <summary>
    /// Paint uses this width for the drawn image; the image's own width, not this value, sets the
    /// text padding.
    /// </summary>
    private int _nAnchoImagen;

    /// <summary>
    /// Ancho de la imagen
    /// </summary>
    public int _AnchoImagen
    {
        get
        {
            return _nAnchoImagen;
        }

        set
        {
            _nAnchoImagen = value;
        }

    }


    /// <summary>
    /// Imagen de la columna
    /// </summary>
    public Image _Imagen
    {
        get
        {
            return _imageValue;
        }
        set
        {
            // Left padding becomes the image width (0 for a null image), so the text starts after
            // the image. Top, right and bottom padding are kept.
            if (this._Imagen != value)
            {
                // Only a different Image object reaches here, because the test above compares
                // references.
                this._imageValue = value;
                this._imageSize = value?.Size ?? Size.Empty;
                Padding iNewPadding = this.Style.Padding;
                this.Style.Padding = new Padding(_imageSize.Width, iNewPadding.Top, iNewPadding.Right, iNewPadding.Bottom);
            }
        }
    }


    /// <summary>
    /// TextAndImageColumn
    /// </summary>
    private TextAndImageColumn OwningTextAndImageColumn
    {
        get
        {
            // A plain cast: it throws if the owning column is not a TextAndImageColumn, and it
            // yields null while the cell has no column.
            return (TextAndImageColumn)this.OwningColumn;
        }
    }

    /// <summary>
    /// clone the content
    /// </summary>
    public override object Clone()
    {
        // base.Clone copies style but not these private fields, so the image, its size and its
        // drawn width are copied by hand.
        TextAndImageCell cell = (TextAndImageCell)base.Clone();
        cell._imageValue = this._imageValue;
        cell._imageSize = this._imageSize;
        cell._nAnchoImagen = this._nAnchoImagen;
        return cell;
    }

    /// <summary>
    /// Paint
    /// </summary>
    protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
    {
      // The base draws the background, border and padded text first, so the image and frame are
      // painted over them.
      base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

      if (_Imagen != null)
      {
        bool bSeleccionada = (DataGridView.CurrentCell == this);


                // Example: bounds at (100, 40) sized 80x22 with a width setting of 20 give left
                // 101, top 40, height 20 and width 18. A cell only 15 wide cuts the width to 13.
                // For the current cell, 101, 40, 20 and 18 become 103, 42, 17 and 15.
                int nLeft = cellBounds.Location.X + 1;
                int nTop = cellBounds.Location.Y;
                int nHeight = cellBounds.Height - 2;
                int nWidth = _nAnchoImagen - 2;
                if(cellBounds.Width < _nAnchoImagen)
                {
                   nWidth = cellBounds.Width - 2;
                }
               
                if (bSeleccionada)
                {
                    nLeft = nLeft + 2;
                    nTop = nTop + 2;
                    nHeight = nHeight - 3;
                    nWidth = nWidth - 3;
                }
                   

                // The container and clip keep the image and frame inside this cell. EndContainer
                // restores the previous clip, so later painting of other cells is not confined to
                // it.
                System.Drawing.Drawing2D.GraphicsContainer state = graphics.BeginContainer();
        graphics.SetClip(cellBounds);


        graphics.DrawImage(_Imagen, nLeft, nTop, nWidth, nHeight);

                if (bSeleccionada)
                {
                    using (Pen myPen = new Pen( Color.DodgerBlue, 2))
                    {
                        // Width and height lose 1 because DrawRectangle reaches one pixel past
                        // them. Inflate(-2, -2) then pulls each edge in by 2, so an 80x22 cell
                        // gets a 75x17 frame.
                        Rectangle rectangle1 = cellBounds;
                        rectangle1.Height -= 1;
                        rectangle1.Width -= 1;
                        rectangle1.Inflate(-2, -2);
                        graphics.DrawRectangle(myPen, rectangle1);
                    }
                }

                graphics.EndContainer(state);
      }
    }
  }
}
