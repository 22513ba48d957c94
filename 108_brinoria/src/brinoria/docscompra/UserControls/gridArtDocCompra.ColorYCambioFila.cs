/*
 * Before the colour browse button opens, this cancels it unless the current line's article field
 * lColor is true, and otherwise feeds the button that article's colours. Each row change
 * reconfigures the grid columns.
 */
using brinoria.interficies;
using brinoria.objetos.UserControls;
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.docscompra.UserControls
{
	public partial class gridArtDocCompra : Mantegrid, IObjetoDocumento, IObjetoRefresh
	{
        private void _btBrowColor__Click_Before(ref bool tlOk)
        {
            if (!Convert.ToBoolean(_oDocumento._Lineas[_Grid.CurrentRow.Index]._oArticulo._Campo("lColor")))
            {
                // Setting tlOk to false stops the browse from opening.
                tlOk = false;
                return;
            }

            DataTable table = new DataTable();

            table = _oDocumento._Lineas[_Grid.CurrentRow.Index]._oArticulo._Colores();
            // The "rgb" column is dropped so the browse table shows the colours without it.
            table.Columns.Remove("rgb");
            _btBrowColor._DatatablePersonalizado = table;
        }
        private void gridArtDocCompra__RowChange(DataGridViewRow tdgvCurrentRow)
		{
			// A null current row means no row is selected.
			if (_Grid.CurrentRow == null) return;

            ConfiguraColumnes();
		}
	}
}
