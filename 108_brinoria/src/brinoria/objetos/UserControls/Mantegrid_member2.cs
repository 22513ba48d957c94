/*
 * Supplies the grid's custom cell and editor types and a row condition.
 * ewDataGridViewTextAndImageCell draws an image left of its text and widens the left padding so
 * the text clears it. ComboCell names ComboEditingControl as its EditType: the grid creates that
 * editor, the cell copies its value into the editor's text, and the grid reads the typed text
 * back. _classCondicion reads a value from the grid's current row and compares it with a stored
 * value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.botones;
namespace brinoria.objetos.UserControls
{
	public partial class Mantegrid : UserControl
	{

		public partial class ewDataGridViewTextAndImageCell : DataGridViewTextBoxCell
		{
			/// <summary>
			/// A cell's own image takes precedence, and the column's image is only a fallback.
			/// </summary>
			public Image Image
			{
				get
				{
					// Outside an ewDataGridViewTextAndImageColumn there is no fallback, so the
					// result may be null.
					if (OwningColumn is null | OwningTextAndImageColumn is null)
					{
						return imageValue;
					}

					if (imageValue is object)
						return imageValue;
                    return OwningTextAndImageColumn.Image;
				}
				set
				{
					// Assigning the same image object again skips the update and leaves the
					// padding unchanged.
					if (!Image.ReferenceEquals(imageValue, value))
					{
						imageValue = value;
						imageSize = value?.Size ?? Size.Empty;
						Padding currentPadding = InheritedStyle.Padding;
						// The left padding reserves the image width plus the same margin Paint
						// uses to centre the image. For example, a 16×16 image in a 22-pixel cell
						// gives 16 + (22 − 16) / 2 = 19, so the text starts where the image ends. A null
						// image clears the size and the left padding.
						Style.Padding = new Padding(value is null ? 0 : imageSize.Width + (Size.Height - Image.Height) / 2, currentPadding.Top, currentPadding.Right, currentPadding.Bottom);
					}
				}
			}

			/// <summary>
			/// The image is drawn after the base content, so it sits on top, and the padding set in
			/// Image keeps the text clear of it.
			/// </summary>
			protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
			{
				// Paint the base content

				base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

				if (!(Image is null))
				{
					// Draw the image clipped to the cell.
					var container = graphics.BeginContainer();
					graphics.SetClip(cellBounds);
					// Both offsets use the cell height: a 16-pixel image in a 22-pixel-high cell
					// lands 3 pixels in from the left and 3 down from the top.
					graphics.DrawImage(Image,
                        cellBounds.Location.X + ((cellBounds.Height - Image.Height) / 2),
                        cellBounds.Location.Y + ((cellBounds.Height - Image.Height) / 2),
                        Image.Width, Image.Height);
					graphics.EndContainer(container);
				}
			}

			private ewDataGridViewTextAndImageColumn OwningTextAndImageColumn
			{
				get
				{
					return OwningColumn as ewDataGridViewTextAndImageColumn;
				}
			}
		}

		public class ComboCell : DataGridViewComboBoxCell
		{
			public ComboCell() : base()
			{
			}
			public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
			{
				base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

				var editingComboControl = DataGridView.EditingControl as ComboEditingControl;


                // A null value shows DefaultNewRowValue, an empty string; anything else shows its
                // ToString text, even if it is not in the item list.
                if (Value == null)
                    editingComboControl.Text = (string)DefaultNewRowValue;
				else
                    editingComboControl.Text = Value.ToString();
			}

			public override Type EditType
			{
				get
				{
					return typeof(ComboEditingControl);
				}
			}

			public override Type ValueType
			{
				get
				{
					return typeof(object);
				}
			}

			public override object DefaultNewRowValue
			{
				get
				{
					return "";
				}
			}
		}

		public class ComboEditingControl : ComboBox, IDataGridViewEditingControl
		{
			private DataGridView dataGridView;
			private bool valueChanged = false;
			private int rowIndex;

			public ComboEditingControl()
			{
				// DropDown style lets the user type free text instead of only picking a listed
				// item.
				this.DropDownStyle = ComboBoxStyle.DropDown;
			}

			public object EditingControlFormattedValue
			{
				get
				{
					return this.Text;
				}
				set
				{
					// The value must be a string or null, because any other type fails the cast.
					this.Text = (string)value;
				}
			}

			public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
			{
				return this.EditingControlFormattedValue;
			}

			public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
			{
				this.Font = dataGridViewCellStyle.Font;
				this.ForeColor = dataGridViewCellStyle.ForeColor;
				this.BackColor = dataGridViewCellStyle.BackColor;
			}

			public int EditingControlRowIndex
			{
				get
				{
					return rowIndex;
				}
				set
				{
					rowIndex = value;
				}
			}

			public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
			{
				// Let the combo box handle the keys listed
				Keys k = key & Keys.KeyCode;
				// Masking with KeyCode drops modifiers, so Shift+Down also stays in the combo box;
				// every other key goes to the grid whatever dataGridViewWantsInputKey says.
				if (k == Keys.Left | k == Keys.Up | k == Keys.Down | k == Keys.Right | k == Keys.Home | k == Keys.End | k == Keys.PageDown | k == Keys.PageUp)
				{
					return true;
				}
				else
				{
					return false;
				}
			}

			public void PrepareEditingControlForEdit(bool selectAll)
			{
				// Reapplies the free-text style each time editing starts; selectAll is ignored.
				this.DropDownStyle = ComboBoxStyle.DropDown;
			}

			public bool RepositionEditingControlOnValueChange
			{
				get
				{
					return false;
				}
			}

			public DataGridView EditingControlDataGridView
			{
				get
				{
					return dataGridView;
				}
				set
				{
					dataGridView = value;
				}
			}

			public bool EditingControlValueChanged
			{
				get
				{
					return valueChanged;
				}
				set
				{
					valueChanged = value;
				}
			}

			public Cursor EditingPanelCursor
			{
				get
				{
					return this.Cursor;
				}
			}
		}

		/// <summary>
		/// Describes one test on the current row of the DataGridView in _ObjectParent: _ObjectType
		/// chooses a named cell or the bound item, _Property names what to read, and _NotValue
		/// inverts the outcome.
		/// </summary>
		public class _classCondicion
		{
			public object _ObjectParent;
			public string _ObjectName;
			public string _ObjectType;
			public string _Property;
			public string _Clave;
			public object _CompareValor;
			public bool _MirarNoParar;
			public bool _NotValue;


			/// <summary>
			/// Returns false when either value is null, when _Clave is not "Empty", or when
			/// _ObjectType is neither "Cell" nor "Property".
			/// </summary>
			public bool _Evaluar()
			{

				object tvResultado;

				if (_ObjectType == "Cell")
				{
					var tdgvCell = ((DataGridView)_ObjectParent).CurrentRow.Cells[_ObjectName];
					var tPropertyInfo = tdgvCell.GetType().GetProperty(_Property);
					// For cells only the Value property is compared, so a missing or different
					// property falls through to false.
					if ((tPropertyInfo != null) && tPropertyInfo.Name == "Value" && _Clave == "Empty")
					{
						tvResultado = tPropertyInfo.GetValue(tdgvCell, null);
						if ((tvResultado != null && _CompareValor != null))
						{
							if (tvResultado.GetType() == typeof(string))
							{
								// Strings compare after trimming, so "  ABC " matches "ABC" and
								// yields false, or true with _NotValue; _CompareValor must then be
								// a string.
								if (((string)tvResultado).Trim() != ((string)_CompareValor).Trim())
								{
									if (!_NotValue)
										return true;
									else
										return false;
								}
								else
								{
									if (!_NotValue)
										return false;
									else
										return true;
								}
							}
							else if (tvResultado.GetType() == typeof(decimal))
							{
								// Both sides pass through Convert.ToDecimal, so an int compare
								// value of 5 matches 5.00m.
								decimal tiValorParaComparar = Convert.ToDecimal(tvResultado);
								decimal tiValorARecibir =  Convert.ToDecimal(_CompareValor);

								if (!tiValorParaComparar.Equals(tiValorARecibir))
								{
									if (_NotValue)
										return false;
									else
										return true;
								}
								else
								{
									if (_NotValue)
										return true;
									else
										return false;
								}
							}
							else
							{
								// For other types only a difference returns true; equality falls
								// through to false, and _NotValue is not applied.
								if (!tvResultado.Equals(_CompareValor))
									return true;
							}
						}
					}
				}

				if (_ObjectType == "Property")
				{
					// Here the value comes from the row's bound object, so _Property names a
					// member of that object's type and not of the cell.
					var trDataBoundObjectRow = ((DataGridView)_ObjectParent).CurrentRow.DataBoundItem;
					var tPropertyInfo = trDataBoundObjectRow.GetType().GetProperty(_Property);
					if (_Clave == "Empty")
					{
                        tvResultado = tPropertyInfo.GetValue(trDataBoundObjectRow, null);
						if ((tvResultado != null && _CompareValor != null))
						{
							if (tvResultado.GetType() == typeof(string))
							{
								if (((string)tvResultado).Trim() != ((string)_CompareValor).Trim())
								{
									if (!_NotValue)
										return true;
									else
										return false;
								}
								else
								{
									if (!_NotValue)
										return false;
									else
										return true;
								}
							}
							else if (tvResultado.GetType() == typeof(decimal))
							{
								decimal tiValorParaComparar = Convert.ToDecimal(tvResultado);
                                decimal tiValorARecibir = Convert.ToDecimal(_CompareValor);

								if (!tiValorParaComparar.Equals(tiValorARecibir))
								{
									if (_NotValue)
										return false;
									else
										return true;
								}
								else
								{
									if (_NotValue)
										return true;
									else
										return false;
								}
							}
							else
							{
								if (!tvResultado.Equals(_CompareValor))
									return true;
							}
						}
					}
				}
				return false;
			}
		}
	}
}
