using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace brinoria.formul.Clases
{
	/// <summary>
	/// Drop-down editor listing enum members by Description, or by field name when none is set.
	/// </summary>
	public class EnumEditor : System.Drawing.Design.UITypeEditor
	{
		private IWindowsFormsEditorService _editorService;
		private bool _cancel;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Stored in a field because the list box event handlers close the drop-down through
			// it.
			_editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

			ListBox lstBox = _GetListBox();

			// Get the type of the value.
			Type t = value.GetType();

			// Non-enum values throw, so this editor must only be attached to enum properties.
			if (t.IsEnum)
			{
				// Loop through the values of the enum.
				foreach (FieldInfo fieldInfo in _GetFields(context, t))
				{
					// Create A new enum item
					EnumItem enumItem = new EnumItem();
					// Set the value of the enum item by using field names
					enumItem.Value = fieldInfo.GetValue(null);

					object[] attributes = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true);

					// if they have a description attribute, use that instead of the field 		
					// name in the list box
					if (attributes != null && attributes.Length > 0)
					{
						enumItem.Name = ((DescriptionAttribute)attributes[0]).Description;
					}
					else
					{
						// Use the field name.
						enumItem.Name = fieldInfo.Name;
					}

					// Set the list box item.
					int index = lstBox.Items.Add(enumItem);

					// if the current item is the item selected.. select it in the list box.
					if (fieldInfo.Name == value.ToString())
					{
						lstBox.SetSelected(index, true);
					}
				}
			}
			else
			{
				throw new InvalidOperationException();
			}

			// Height is item count times item height plus 5 pixels, e.g. 4 items of 13 px give 72
			// px.
			lstBox.Height = System.Convert.ToInt32(lstBox.Items.Count * (lstBox.ItemHeight + 5));
			//Drop down the list box for selection
			_cancel = false;
			_editorService.DropDownControl(lstBox);

			// If the _cancel flag is set, or no selection was made, return the old value
			if (_cancel || lstBox.SelectedIndices.Count == 0)
			{
				return value;
			}
			else
			{
				// Return the enum value of the selected Item.
				return ((EnumItem)lstBox.SelectedItem).Value;
			}
		}

		private ListBox _GetListBox()
		{
			// Create an instance of a list box and set its properties.
			ListBox lstBox = new ListBox();
			lstBox.DisplayMember = "Name";
			lstBox.IntegralHeight = true;
			lstBox.SelectionMode = SelectionMode.One;

			// We use mouse click and key events to close the list box and determine _cancel
			lstBox.MouseClick += new MouseEventHandler(OnListBoxMouseClick);
			lstBox.KeyDown += new KeyEventHandler(OnListBoxKeyDown);
			lstBox.PreviewKeyDown += new PreviewKeyDownEventHandler(OnListBoxPreviewKeyDown);

			lstBox.BorderStyle = BorderStyle.None;

			return _ConfigureListBox(lstBox);
		}

		/// <summary>
		/// Override point to change the list box after the handlers are wired.
		/// </summary>
		protected virtual ListBox _ConfigureListBox(ListBox toListBox)
		{
			return toListBox;
		}

		/// <summary>
		/// Override point to filter or reorder the members offered; defaults to all public static
		/// fields.
		/// </summary>
		protected virtual System.Collections.Generic.IEnumerable<FieldInfo> _GetFields(ITypeDescriptorContext context, Type toEnumType)
		{
			return toEnumType.GetFields(BindingFlags.Public | BindingFlags.Static);
		}

		/// <summary>
		/// Handle Preview key events to _cancel when user presses _cancel key
		/// </summary>
		private void OnListBoxPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				_cancel = true;

				//Close the DropDown control
				_editorService.CloseDropDown();
			}
		}

		/// <summary>
		/// When the mouse is clicked, We close the list box.
		/// </summary>
		private void OnListBoxMouseClick(object sender, MouseEventArgs e)
		{
			// Clicks on empty space below the items do not close the drop-down.
			if (((ListBox)sender).IndexFromPoint(e.Location) >= 0)
			{
				//close the DropDown control
				_editorService.CloseDropDown();
			}
		}

		/// <summary>
		/// When the user presses the Enter key we close the list box.
		/// </summary>
		private void OnListBoxKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				_editorService.CloseDropDown();
			}
		}

		/// <summary>
		/// Internal class to represent an enum item and its value.
		/// </summary>
		private class EnumItem
		{
			/// <summary>
			/// Value of the item.
			/// </summary>
			public object Value { get; set; }
			/// <summary>
			/// String value of the item.
			/// </summary>
			public string Name { get; set; }
		}
	}
}
