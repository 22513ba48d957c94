/*
 * Binds a touch number pad to the grid's editable Decimal cell, after detaching it and
 * reconfiguring columns on each cell change, and fills the size browse button from the current
 * line's article.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos.UserControls;

namespace brinoria.docscompra.UserControls
{
	public partial class gridArtDocCompra : brinoria.objetos.UserControls.Mantegrid, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
	{
		#region	#region "Botones" DataGridView

		private void gridArtDocCompra__ColChange(DataGridViewCell tdgvCurrentCel)
		{
			// Detached first so a null, read-only or non-decimal cell leaves the pad unbound.
			if (_obtNumerosTactiles != null)
				_obtNumerosTactiles._otxtBox = null;
			if (tdgvCurrentCel == null) return;

			ConfiguraColumnes();

			if (_obtNumerosTactiles != null && (!tdgvCurrentCel.ReadOnly) && tdgvCurrentCel.ValueType == typeof(Decimal))
			{
				// Editable Decimal cells are expected to sit in numeric up-down columns; the cast
				// throws otherwise.
				Mantegrid.DataGridViewNumericUpDownColumn loColumn = (Mantegrid.DataGridViewNumericUpDownColumn)tdgvCurrentCel.OwningColumn;
				_obtNumerosTactiles._Decimals = loColumn.DecimalPlaces;
				_obtNumerosTactiles._otxtBox = tdgvCurrentCel;

			}
		}

		private void _btBrowTalla__Click_Before(ref Boolean tlOk)
		{
			//Si el articulo no tiene la utilizacion de tallas, cancelamos la operacion
			if (!Convert.ToBoolean(_oDocumento._Lineas[_Grid.CurrentRow.Index]._oArticulo._Campo("lColor")))
			{
				tlOk = false;
				return;
			}

			// The grid row index doubles as the index into the document's lines, so both must stay
			// in step.
			_btBrowTalla._DatatablePersonalizado = _oDocumento._Lineas[_Grid.CurrentRow.Index]._oArticulo._Tallas();
		}
		#endregion
	}
}
