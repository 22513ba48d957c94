/*
 * Grid combo cell whose editor lets the user type free text as well as pick from the list, by
 * switching the editing combo box to the DropDown style.
 */
using System;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Celda combo que permite escribir en el desplegable al editarla
    /// </summary>
    internal class DataGridViewComboBoxCellExtended : DataGridViewComboBoxCell
    {
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The style is changed after the base call, so it replaces whatever style the base
            // initialization left on the shared editing control.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ((DataGridViewComboBoxEditingControl)DataGridView.EditingControl).DropDownStyle = ComboBoxStyle.DropDown;
        }

        public override Type EditType
        {
            get { return typeof(DataGridViewComboBoxEditingControl); }
        }
    }
}
