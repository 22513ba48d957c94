/*
 * Sets the per-row read-only state of the units and boxes columns in the lines grid each time a
 * cell is entered, based on that row's article and the form-level _ReadOnly, _Cajas and
 * _lModUniCaja flags. It also releases designer components on disposal.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.interficies;
using static brinoria.objetos.UserControls.Mantegrid;

namespace velnetor.Forms
{
	public partial class FormDocumentStock : FormBaseDocumento, IProgresoObserver<ProgresoProceso>
	{
		private void _Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Column 0 and the header row (index -1) are ignored.
			if (e.ColumnIndex > 0 && e.RowIndex >= 0)
			{
				DataGridViewColumn dataGridViewColumn = mantegridLinies._Grid.Columns[e.ColumnIndex];
				string name = dataGridViewColumn.Name;
				if (!_ReadOnly && name == NombreColumnas.Unidades.ToString())
				{
					DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = (DataGridViewNumericUpDownColumn)(object)dataGridViewColumn;
					// An AlbaranTraspaso keeps its lines in _Detalle._Items; the row index is used
					// directly as the list index.
					Articulo arg = _oDocumento is AlbaranTraspaso ? _oDocumento._Detalle._Items[e.RowIndex]._oArticulo : _oDocumento._oDocumentLineas[e.RowIndex]._oArticulo;
					// Units lock only when boxes are enabled, the article uses boxes and
					// _lModUniCaja is off; a null article stays editable.
					bool flag = _Cajas && arg != null && arg._Con_Cajas && !_lModUniCaja;
					if (dataGridViewNumericUpDownColumn._ReadOnly != flag || dataGridViewNumericUpDownColumn.ReadOnly != flag)
					{
						dataGridViewNumericUpDownColumn._ReadOnly = (dataGridViewNumericUpDownColumn.ReadOnly = flag);
					}
				}
				if (_ReadOnly || !(name == NombreColumnas.Cajas.ToString()))
				{
					return;
				}
				DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn2 = (DataGridViewNumericUpDownColumn)(object)dataGridViewColumn;
				Articulo arg2 = _oDocumento is AlbaranTraspaso ? _oDocumento._Detalle._Items[e.RowIndex]._oArticulo : _oDocumento._oDocumentLineas[e.RowIndex]._oArticulo;
				// This is the reverse of the units rule: boxes lock for articles without boxes.
				bool flag2 = arg2 != null && !arg2._Con_Cajas;
				if (dataGridViewNumericUpDownColumn2._ReadOnly != flag2 || dataGridViewNumericUpDownColumn2.ReadOnly != flag2)
				{
					dataGridViewNumericUpDownColumn2._ReadOnly = (dataGridViewNumericUpDownColumn2.ReadOnly = flag2);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
