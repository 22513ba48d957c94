/*
 * Property-grid editor that opens a modal form to choose the columns of a map configuration on a
 * ColumnDefinition. Both the edit style and the edit check the property's ReadOnlyAttribute, so
 * read-only properties get no editor button and are never changed. When the user confirms, the
 * chosen columns are copied into the instance's own _GoogleMapsConfig, and the original value
 * object is returned either way.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace brinoria.formul.Clases
{
	public class GoogleMapsEditor : System.Drawing.Design.UITypeEditor
	{
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            // AttributeCollection returns ReadOnlyAttribute's default, which is not read-only,
            // when the property lacks the attribute, so the cast result is not null and such
            // properties are editable.
            if (!((ReadOnlyAttribute)context.PropertyDescriptor.Attributes[typeof(ReadOnlyAttribute)]).IsReadOnly)
            {
                //Return the editor style for editing with a modal dialogbox
                return UITypeEditorEditStyle.Modal;
            }

            return UITypeEditorEditStyle.None;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Get the editor service to open the form
            IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            ReadOnlyAttribute atributo = ((ReadOnlyAttribute)context.PropertyDescriptor.Attributes[typeof(ReadOnlyAttribute)]);

            // Without the editor service, or on a read-only property, no form opens and the value
            // comes back untouched.
            if (editorService != null && !atributo.IsReadOnly)
            {
                // Get the object instance from context.
                ColumnDefinition myObjectinstance = (ColumnDefinition)context.Instance;

                brinoria.formul.Forms.FormListadoGogleMapsColumnas loMantenimientoDatos = new brinoria.formul.Forms.FormListadoGogleMapsColumnas();

                loMantenimientoDatos._ColumnsList = myObjectinstance._ColumnsList;
                // The form edits the current configuration object, which is passed in directly.
                loMantenimientoDatos._GoogleMapsColumns = (GoogleMapsConfig)value;
                loMantenimientoDatos._ShowDialog();

                // If the new dialog is Ok, then set the property to the new value...
                if (System.Windows.Forms.DialogResult.OK == loMantenimientoDatos.DialogResult)
                {
                    // Only the column list is copied into the instance's configuration, so its
                    // other settings stay as they were.
                    myObjectinstance._GoogleMapsConfig._Columns = loMantenimientoDatos._GoogleMapsColumns._Columns;
                }
            }
            return value;
        }
	}
}
