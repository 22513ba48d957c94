/*
 * Writes a finished grid cell edit back into the row objects held by each addon of _ManteTRel,
 * matching the column's DataPropertyName to a property by reflection, and shows or hides
 * ewRecuadro1 on request.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Font = System.Drawing.Font;

namespace brinoria.objetos.UserControls
{
    public partial class Mantegrid : UserControl
    {
        private void grManteGrid_CellEndEdit(Object sender, DataGridViewCellEventArgs e)
        {
            // Without a current cell or owning column there is no property name to copy to, so the
            // edit is dropped.
            if (grManteGrid.CurrentCell == null || grManteGrid.CurrentCell.OwningColumn == null)
            {
                return;
            }

            DataGridViewColumn _ActiveColumn = grManteGrid.CurrentCell.OwningColumn;
            bool tlSiAjustaBefore = _ManteTRel != null;
            // Columns without a DataPropertyName are skipped, since reflection would have no
            // property name.
            if (tlSiAjustaBefore && !string.IsNullOrWhiteSpace(_ActiveColumn.DataPropertyName))
            {
                foreach (dynamic laValidador in _ManteTRel._Addons)
                {
                    // Each addon's _Items is indexed by the grid row index; an item type lacking
                    // the property returns null and stays unchanged.
                    PropertyInfo property = laValidador
                                        .Value
                                        ._Items[grManteGrid.CurrentRow.Index]
                                        .GetType()
                                        .GetProperty(_ActiveColumn.DataPropertyName);
                    if (property != null)
                    {
                        property.SetValue(laValidador.Value._Items[grManteGrid.CurrentRow.Index], grManteGrid.CurrentCell.Value, null);
                    }
                }
            }
        }

        private void btAnadir_LocationChanged(Object sender, EventArgs e)
        {
            var left = btAnadir.Left;
            var top = btAnadir.Top;
        }

        private void _VisibilidadEwRecuadro(bool tlVisible)
        {
            ewRecuadro1.Visible = tlVisible;
        }

        /// <summary>
        /// Empty here, and virtual so a derived class can override it.
        /// </summary>
        public virtual void _Addons_CurrentCellValue() { }
    }
}
