/*
 * Modal property-grid editor that passes the edited ColumnDefinition's column list to a form. When
 * the user confirms with OK, it replaces that list with the form's result. The edited value itself
 * is always returned unchanged, so the effect is only the change on the instance.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace brinoria.formul.Clases
{
	public class PosicionEditor : System.Drawing.Design.UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without the editor service nothing opens and the instance is left as it was.
			if (provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService)
			{
				ColumnDefinition myObjectinstance = (ColumnDefinition)context.Instance;
				brinoria.formul.Forms.FormListadoPosicionColumnas loMantenimientoDatos = new brinoria.formul.Forms.FormListadoPosicionColumnas();

				loMantenimientoDatos._ColumnsList = myObjectinstance._ColumnsList;
				loMantenimientoDatos._ShowDialog();

				if (DialogResult.OK == loMantenimientoDatos.DialogResult)
				{
					myObjectinstance._ColumnsList = loMantenimientoDatos._ColumnsList;
				}
			}
			
			return value;
		}
	}
}
