/*
 * Modal property-grid editor that hands a ColumnDefinition's title and value definition to a form.
 * When the user confirms with OK, it stores the form's value definition back on the instance. The
 * edited property value is returned unchanged; the result reaches the grid only through the
 * instance's _DefinicionValores.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using brinoria.formul.Forms;

namespace brinoria.formul.Clases
{
	public class ValuesEditor : System.Drawing.Design.UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService)
			{
				ColumnDefinition myObjectinstance = (ColumnDefinition)context.Instance;

				brinoria.formul.Forms.FormListadoValoresColumnas loCustomJSON = new brinoria.formul.Forms.FormListadoValoresColumnas();
				
				loCustomJSON._ColumnName = myObjectinstance._Titulo; 
				loCustomJSON._DefinicionValores = myObjectinstance._DefinicionValores;
				loCustomJSON._ShowDialog();

				// If the new dialog is Ok, then set the property to the new value...
				if (DialogResult.OK == loCustomJSON.DialogResult)
				{
					// Assigns back whatever definition the form holds after OK, which may be the
					// same object it was given.
					myObjectinstance._DefinicionValores = loCustomJSON._DefinicionValores;
				}
			}

			return value;
		}
	}
}
