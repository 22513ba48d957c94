/*
 * Enum editor that lists only the enum values valid for the edited column's mask type, in sorted
 * order. Values without a TipoMascaraAttribute are always listed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms.Design;

namespace brinoria.formul.Clases
{
    public class FilterEnumEditor : EnumEditor
    {
        protected override IEnumerable<FieldInfo> _GetFields(ITypeDescriptorContext toContext, Type toEnumType)
        {
            List<FieldInfo> loFieldsRet = new List<FieldInfo>();
            // Expects the edited instance to be a BrowserColumnConfig.
            BrowserColumnsConfig.BrowserColumnConfig toFieldConfig = toContext.Instance as BrowserColumnsConfig.BrowserColumnConfig;
            foreach (FieldInfo loField in toEnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                object[] lmTipoMascaraAttributes = loField.GetCustomAttributes(typeof(TipoMascaraAttribute), true);
                // A field is kept when it has no TipoMascaraAttribute, or when the first one
                // accepts the column's _TipoMascara.
                if (lmTipoMascaraAttributes == null || (lmTipoMascaraAttributes != null && lmTipoMascaraAttributes.Length == 0) || (lmTipoMascaraAttributes.Length != 0 && ((TipoMascaraAttribute)lmTipoMascaraAttributes[0])._IsValid(toFieldConfig._TipoMascara)))
                {
                    loFieldsRet.Add(loField);
                }
            }
            return loFieldsRet;
        }

        protected override System.Windows.Forms.ListBox _ConfigureListBox(System.Windows.Forms.ListBox toListBox)
        {
            toListBox.Sorted = true;
            return toListBox;
        }
    }
}
