/*
 * Marks edited cells in a grid of supplier tariffs. For each column listed in the editable map, it
 * compares the row's current value with the listing's `_ResultadoOriginal` table. That table is
 * read at the row index taken from the row's `_ids50` value, in the column named with an `_orig`
 * suffix. A changed cell is painted red and gets a tooltip showing the previous value, and an
 * unchanged cell has its tooltip cleared. The `referencia` column is compared as trimmed text, and
 * every other editable column is compared as a decimal.
 */
#region " USING "

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.objetos;

#endregion

namespace brinoria.listados.Listados {
	public class EvalCeldaPersModificarTarifasProveedor : EvaluadorCeldas {
		private IListados _Listado;
		private Dictionary<string, string> _dictColumnasEditables = new Dictionary<string, string>();
		private Dictionary<string, object> _dictDivisas = new Dictionary<string, object>();
		private Dictionary<string, string> _dictColumnasEditablesDtos = new Dictionary<string, string>();
		private int _nDecimalesDtos;

		/// <summary>
		/// The editable-column map goes from grid column name to the translated caption used in
		/// tooltips. The currency map holds currency rows keyed by currency code. The discount map
		/// marks which columns take `tnDecimalesDtos` decimals.
		/// </summary>
		public EvalCeldaPersModificarTarifasProveedor(IListados toListado, Dictionary<string, string> toDictColumnasEditables, Dictionary<string, object> toDictDivisas, Dictionary<string, string> toDictColumnasEditablesDtos, int tnDecimalesDtos) {
			this._Listado = toListado;
			this._dictColumnasEditables = toDictColumnasEditables;
			this._dictDivisas = toDictDivisas;
			this._dictColumnasEditablesDtos = toDictColumnasEditablesDtos;
			this._nDecimalesDtos = tnDecimalesDtos;
		}

		public override void Evaluar(object sender, ref DataGridViewCellFormattingEventArgs e) {
			if (this.ForeColorDefecto.R != Color.Black.R || this.ForeColorDefecto.G != Color.Black.G || this.ForeColorDefecto.B != Color.Black.B) { return; }  // Esta comprobación la utilizo para que el color rojo de las modificaciones no quede pisado al pasar sobre la línea y que estas marcas desaparezcan indebidamente

			gridViewList leDGV = (gridViewList)sender;
			DataGridViewColumn leCol = leDGV.Columns[e.ColumnIndex];
			// Columns missing from the editable map are left with their normal formatting and
			// tooltip.
			if (!this._dictColumnasEditables.ContainsKey(leCol.Name)) { return; }

			DataRowView dataBoundItem = (DataRowView)leDGV.Rows[e.RowIndex].DataBoundItem;
			if (dataBoundItem != null) {
				// `_ids50` is taken from the bound row, so the lookup into the original table does
				// not depend on the grid's current sort or filter position.
				int ln_ids50 = Convert.ToInt32(dataBoundItem["_ids50"]);
				string lcNombreColumnaTraducido = "";
				bool columnaReferencia = false;
				Color foreColorRojo = Color.Red;

				//'Obtiene el nomre de la columna traducido
				lcNombreColumnaTraducido = this._dictColumnasEditables[leCol.Name];

				if (leCol.Name == "referencia") { columnaReferencia = true; }

				if (columnaReferencia) {
					string lcValorActual = Convert.ToString(dataBoundItem[leCol.Name]).Trim();
					string lcValorOrigen = Convert.ToString(this._Listado._ResultadoOriginal.Rows[ln_ids50][leCol.Name.Trim() + "_orig"]).Trim();

					if (lcValorActual != lcValorOrigen) {
						e.CellStyle.ForeColor = foreColorRojo;
						leDGV.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = lcNombreColumnaTraducido + " anterior: " + lcValorOrigen;
					} else {
						// Clearing the tooltip removes the previous-value note once a cell is
						// edited back to its original value.
						leDGV.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "";
					}
				} else {
					decimal lnValorActual = Convert.ToDecimal(dataBoundItem[leCol.Name]);
					decimal lnValorOrigen = Convert.ToDecimal(this._Listado._ResultadoOriginal.Rows[ln_ids50][leCol.Name.Trim() + "_orig"]);
					// The currency code comes from the original row. It is only used when the
					// column is not a discount column.
					string lcDivisa = Convert.ToString(this._Listado._ResultadoOriginal.Rows[ln_ids50]["cod_divisa"]);

					if (lnValorActual != lnValorOrigen) {
						// Two decimals is the fallback when the column is not a discount column
						// and its currency code is not in the currency map.
						int lnDecimalesColum = 2;

						if (this._dictColumnasEditablesDtos.ContainsKey(leCol.Name)) {
							lnDecimalesColum = this._nDecimalesDtos; //'Obtiene los decimales de las columnas de descuentos
						} else {
							object oDivisa = null;
							if (this._dictDivisas.TryGetValue(lcDivisa, out oDivisa)) {
								// The currency map's value is a `DataRow` whose `ewmascara` field
								// carries the decimal count used to format amounts in that
								// currency.
								lnDecimalesColum = ((ewMascara)((DataRow)oDivisa)["ewmascara"])._Num_Decimales; // '+Obtiene los decimales de la divisa que corresponde al registro
							}
						}

						e.CellStyle.ForeColor = foreColorRojo;
						// The format string is built from the decimal count. For example, 3
						// decimals gives `{0:0.000}`, so an original value of 12.5 shows as
						// 12.500.
						leDGV.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = lcNombreColumnaTraducido + " anterior: " + String.Format("{0:0." + (new string('0', lnDecimalesColum)) + "}", lnValorOrigen);
					} else {
						leDGV.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "";
					}
				}
			}
		}
	}
}
