/*
 * Runs the grid of original invoices that a corrective invoice rectifies, plus some header fields.
 * Each cell's value is saved in its Tag when editing starts, so a rejected change can be rolled
 * back. Rows found in the database are filled from the returned DataRow through Asign, and their
 * amount cells are locked. At most one row keeps _UltFact, and that row feeds the SII fields
 * through SetDataFacturaE. The F4 browser path runs in order: BeforeClick sets _bFlag and
 * preselects keys, then AfterClick acts only while _bFlag is set and always clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox;

namespace brinoria.contabilidad.UserControls
{
	/// <summary>Clase para la en cabezado de los datos de la factura</summary>
	public partial class DatosFacturaRectificativa : UserControl
	{
		/// <summary>
		/// Only the "_Ejercicio" column is checked. Blank text or text that int.TryParse rejects
		/// (e.g. "20a") yields a message. The old cell value, if not blank, is put back into the
		/// editor, the message is shown, and e.Cancel keeps the user in the cell. Data errors in
		/// other columns get no handling here.
		/// </summary>
		private void _Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			if (mtgVariasFacturasOriginales._Grid.Columns[e.ColumnIndex].Name == "_Ejercicio")
			{
				string text = mtgVariasFacturasOriginales._Grid.EditingControl.Text;
				string text2 = "";
				if (string.IsNullOrEmpty(text.Trim()))
				{
					text2 = "La columna ejercicio no se puede dejar vacía.";
				}
				else
				{
					var num = default(int);
					if (!int.TryParse(text, out num))
					{
						text2 = "La columna ejercicio debe ser un valor númerico.";
					}
				}
				if (!(string.IsNullOrEmpty(text2) || e.Cancel))
				{
					string text3 = Convert.ToString(mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
					if (!string.IsNullOrEmpty(text3.Trim()))
					{
						mtgVariasFacturasOriginales._Grid.EditingControl.Text = text3;
					}
					FUNCTIONS._MessageBox(text2, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
					e.Cancel = true;
				}
			}
		}

		private void MtgVariasFacturasOriginales__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
		{
			// After a row is inserted, focus goes to its invoice number cell so typing can start
			// there.
			mtgVariasFacturasOriginales._Grid.CurrentCell = tdgvRowLastInsert.Cells["_FactuRect"];
			mtgVariasFacturasOriginales._Grid.CurrentCell.Selected = true;
		}

		private void MtgVariasFacturasOriginales_GotFocus(object sender, EventArgs e)
		{
			// Fixes every column's width once the grid gets focus, so widths stop being
			// recalculated while editing.
			mtgVariasFacturasOriginales._Grid.Columns.Cast<DataGridViewColumn>().ToList().ForEach((DataGridViewColumn f) => f.AutoSizeMode = DataGridViewAutoSizeColumnMode.None);
		}

		private void MtgVariasFacturasOriginales__Row_Delete_Before(DataGridViewRow row, ref bool tlOk)
		{
			// The dialog defaults to No, so the row is removed only on an explicit Yes. If the
			// removed row carried _UltFact under e-invoicing, the checkbox, _FEUltFra and the SII
			// data are cleared, since no row is flagged any more.
			tlOk = DialogResult.Yes == FUNCTIONS._MessageBox("¿Seguro que desea eliminar el registro del documento seleccionado de facturas a rectificar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, "");
			if (tlOk && EW_GLOBAL._Empresa._EFactura && row.Cells["_UltFact"].Value is bool && (bool)row.Cells["_UltFact"].Value)
			{
				ewchkUltFra.Checked = false;
				_oDatosRectificativa._FEUltFra = false;
				SetDataFacturaE();
			}
		}

		private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				// Stores the value held before editing; CellValueChanged copies it back when an
				// invoice is already assigned.
				mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			}
		}

		private void _Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				// The row is looked up in the database on every repaint. A hit paints black text
				// and makes base, IVA and recargo read-only. A miss uses the colour of
				// ewLeyendaNoExiste and leaves the amounts editable. Rows with a blank number or a
				// year of zero or less keep whatever style they had.
				DatosRectificativa.VariasFacturasOrigen loDb = ((DatosRectificativa)_oDatosRectificativa)._VariasFacturasOrigen;
				DatosRectificativa.VariasFacturasOrigen.FacturaOrigen lofactura = mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].DataBoundItem as DatosRectificativa.VariasFacturasOrigen.FacturaOrigen;
				if (!(string.IsNullOrEmpty(lofactura._FactuRect) || lofactura._Ejercicio <= 0))
				{
					bool flag = loDb._ExistInDB(lofactura._FactuRect, lofactura._Ejercicio) != null;
					mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = (flag ? Color.Black : ewLeyendaNoExiste.BackColor);
					mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells["_BaseIva"].ReadOnly = flag;
					mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells["_Iva"].ReadOnly = flag;
					mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells["_Recargo"].ReadOnly = flag;
				}
			}
		}

		private void _Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// A checkbox edit is committed at once, so CellValueChanged runs on the click and not
			// only when the user leaves the cell.
			if ((mtgVariasFacturasOriginales._Grid.Columns[mtgVariasFacturasOriginales._Grid.CurrentCell.ColumnIndex].Name == "_UltFact") && (mtgVariasFacturasOriginales._Grid.IsCurrentRowDirty || mtgVariasFacturasOriginales._Grid.IsCurrentCellDirty))
			{
				mtgVariasFacturasOriginales._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
				mtgVariasFacturasOriginales._Grid.EndEdit();
			}
		}

		private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
			{
				return;
			}
			DatosRectificativa.VariasFacturasOrigen loDb = ((DatosRectificativa)_oDatosRectificativa)._VariasFacturasOrigen;
			DatosRectificativa.VariasFacturasOrigen.FacturaOrigen loFactura = mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].DataBoundItem as DatosRectificativa.VariasFacturasOrigen.FacturaOrigen;
			switch (mtgVariasFacturasOriginales._Grid.Columns[e.ColumnIndex].Name)
			{
			case "_UltFact":
				// Checking one row clears _UltFact on every other item, so only one source invoice
				// feeds the SII data.
				if (loFactura._UltFact)
				{
					(from f in loDb._Items
						where f != loFactura
						select f).ToList().ForEach(delegate(DatosRectificativa.VariasFacturasOrigen.FacturaOrigen f)
					{
						f._UltFact = false;
					});
					SetDataFacturaE(loFactura);
					if (Convert.ToBoolean(EW_GLOBAL._Empresa._EFactura))
					{
						ewchkUltFra.Checked = true;
						_oDatosRectificativa._FEUltFra = true;
					}
				}
				else
				{
					// Unchecking calls SetDataFacturaE with no argument, which wipes the SII data
					// through _Borrar.
					SetDataFacturaE();
					if (Convert.ToBoolean(EW_GLOBAL._Empresa._EFactura))
					{
						ewchkUltFra.Checked = false;
						_oDatosRectificativa._FEUltFra = false;
					}
				}
				break;
			case "_Ejercicio":
			case "_FactuRect":
			{
				// When the number and year pair is not in the database, nothing changes and the
				// row stays manual.
				DataRow loRow = loDb._ExistInDB(loFactura._FactuRect, loFactura._Ejercicio);
				if (loRow != null)
				{
					// A temporary item is filled from the row only to get its key. If _Exist
					// reports that key as taken, the edit is rejected instead of copied into
					// loFactura.
					DatosRectificativa.VariasFacturasOrigen.FacturaOrigen loAux = new DatosRectificativa.VariasFacturasOrigen.FacturaOrigen();
					Asign(loAux, loRow);
					if (!loDb._Exist(loAux._GetClave(), loFactura))
					{
						Asign(loFactura, loRow);
					}
					else
					{
						FUNCTIONS._MessageBox("La factura ya está asignada.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.No, true, "");
						// Writes back the value saved in CellBeginEdit, undoing the duplicate
						// entry.
						mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = mtgVariasFacturasOriginales._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag;
					}
				}
				break;
			}
			}
		}

		/// <summary>
		/// With an invoice, copies its number, year, dates and amounts into the SII fields,
		/// converting each one. Without an invoice, it clears them through _Borrar(false, false).
		/// </summary>
		private void SetDataFacturaE(DatosRectificativa.VariasFacturasOrigen.FacturaOrigen toFactura = null)
		{
			if (toFactura != null)
			{
				_oDatosRectificativa._SIIFactura = toFactura._FactuRect;
				_oDatosRectificativa._SIIEjercicio = toFactura._Ejercicio.ToString();
				_oDatosRectificativa._SIIFechaRecti = Convert.ToDateTime(toFactura._Fecha);
				_oDatosRectificativa._SIIFechaOperRecti = Convert.ToDateTime(toFactura._FechaOp);
				_oDatosRectificativa._SIIBase = Convert.ToDecimal(toFactura._BaseIva);
				_oDatosRectificativa._SIIIVA = Convert.ToDecimal(toFactura._Iva);
				_oDatosRectificativa._SIIRecargo = Convert.ToDecimal(toFactura._Recargo);
			}
			else
			{
				_Borrar(false, false);
			}
		}

		/// <summary>
		/// Maps database columns to item fields. Convert throws for DBNull dates and numbers, while
		/// the invoice text becomes "".
		/// </summary>
		private void Asign(DatosRectificativa.VariasFacturasOrigen.FacturaOrigen toFactura, DataRow toRow)
		{
			toFactura._Ejercicio = Convert.ToInt32(toRow["ejercicio"]);
			toFactura._FactuRect = Convert.ToString(toRow["factura"]);
			toFactura._Fecha = Convert.ToDateTime(toRow["fecha"]);
			toFactura._FechaOp = Convert.ToDateTime(toRow["fechaoper"]);
			toFactura._BaseIva = Convert.ToDecimal(toRow["bimpo"]);
			toFactura._Iva = Convert.ToDecimal(toRow["iva"]);
			toFactura._Recargo = Convert.ToDecimal(toRow["recargo"]);
		}

		private void MtgVariasFacturasOriginales__F4_BeforeClick(object sender, ref btBrowser toBrowser)
		{
			// Other browser types pass through untouched.
			if (toBrowser is btBrowFacturasToRectificativas)
			{
				_bFlag = true;
				DatosRectificativa.VariasFacturasOrigen loDb = ((DatosRectificativa)_oDatosRectificativa)._VariasFacturasOrigen;
				// The row filter is cleared so every invoice shows, and the keys of complete rows
				// (Fila_Plena) are marked as already chosen.
				toBrowser._GestionarValoresPreseleccionados = false;
				toBrowser._DatatablePersonalizado.DefaultView.RowFilter = "";
				toBrowser._ValoresPreseleccionados = (from f in loDb._Items
					where f.Fila_Plena()
					select f._GetClave()).ToList();
			}
		}

		private void MtgVariasFacturasOriginales__F4_AfterClick(object sender, bool tlAceptar, ref btBrowser toBrowser)
		{
			try
			{
				// Nothing changes if the browser was cancelled, was not opened through
				// BeforeClick, the data is not a DatosRectificativa, or the selection count fails
				// ValidaNumMaxFacturas.
				if (!tlAceptar || !_bFlag || !(_oDatosRectificativa is DatosRectificativa) || !ValidaNumMaxFacturas(toBrowser._Codigo_List.Count))
				{
					return;
				}
				List<DatosRectificativa.VariasFacturasOrigen.FacturaOrigen> lToDelete = new List<DatosRectificativa.VariasFacturasOrigen.FacturaOrigen>();
				DatosRectificativa.VariasFacturasOrigen loDb = ((DatosRectificativa)_oDatosRectificativa)._VariasFacturasOrigen;
				// Items whose key _Exist reports but that are no longer selected are queued for
				// deletion. Keys that are still selected are removed from the selection, so that
				// only new picks remain. Deletion waits until after the loop because the loop
				// walks loDb._Items.
				foreach (DatosRectificativa.VariasFacturasOrigen.FacturaOrigen loKv in loDb._Items)
				{
					if (!loDb._Exist(loKv._GetClave(), null))
					{
						continue;
					}
					if (!toBrowser._Codigo_List.ContainsKey(loKv._GetClave()))
					{
						lToDelete.Add(loKv);
					}
					else
					{
						toBrowser._Codigo_List.Remove(loKv._GetClave());
					}
				}
				lToDelete.ForEach(delegate(DatosRectificativa.VariasFacturasOrigen.FacturaOrigen f)
				{
					loDb._DeleteItem(f);
				});
				// Each remaining selected DataRow becomes a new item, created by _NewItem(-1) and
				// filled by Asign.
				toBrowser._Codigo_List.Values.ToList().ForEach(delegate(object f)
				{
					if (f is DataRow)
					{
						Asign(loDb._NewItem(-1), f as DataRow);
					}
				});
			}
			catch (Exception e)
			{
				// Failures are logged, not shown, and the grid may be left partly synced.
				DB.Registrar_Error(e);
			}
			finally
			{
				// Clears the flag so a later AfterClick without BeforeClick does nothing.
				_bFlag = false;
			}
		}

		/// <summary>
		/// Refreshes only the descriptions whose code is filled in.
		/// </summary>
		private void Descripciones()
		{
			if (!string.IsNullOrWhiteSpace(txtTipo._Codigo))
			{
				TxtTipo__Codigo_Cambiado();
			}
			if (!string.IsNullOrWhiteSpace(txtFraeRazon._Codigo))
			{
				TxtFraeRazon__Codigo_Cambiado();
			}
		}

		private void TxtFactura_Enter(object sender, EventArgs e)
		{
			// Keeps the number from before editing so Leave can restore it.
			txtFactura.Tag = txtFactura._Factura;
		}

		private void TxtFactura_Leave(object sender, EventArgs e)
		{
			string text = Convert.ToString(txtFactura.Tag);
			// The comparison is trimmed, so "A1 " against "A1" counts as unchanged and is not
			// checked. A changed number that fails ComprobarFactura is reverted.
			if (text.Trim() != txtFactura._Factura.Trim() && !ComprobarFactura("", false))
			{
				txtFactura._Factura = text;
			}
		}

		private void EwchkUltFra_CheckedChanged(object sender, EventArgs e)
		{
			EstadoControles();
		}

		private void TxtARectificar__Codigo_Cambiado()
		{
			// Reacts only when the user is in this field, not when the code is set by other code.
			if (base.ActiveControl != txtARectificar)
			{
				return;
			}
			// Code "1" in multiple-invoice mode empties the list of original invoices.
			if (txtARectificar._Codigo == "1" && _lVariasFacRec)
			{
				_ = ((DatosRectificativa) _oDatosRectificativa)._VariasFacturasOrigen;
				((DatosRectificativa) _oDatosRectificativa)._VaciarVariasFacturasOrigen();
			}
			EstadoControles();
			EstadoFacturaOrigen();
			_Borrar(false);
			// If EstadoControles disabled the checkbox, it is also unchecked so no hidden flag
			// stays set.
			if (!ewchkUltFra.Enabled)
			{
				ewchkUltFra.Checked = false;
			}
		}

		private void TxtTipo__Codigo_Cambiado()
		{
			// Stores the type description and then refreshes the state of the original invoice
			// fields.
			_oDatosRectificativa._FEOriTipDe = ObtenerDescripcionTipo();
			EstadoFacturaOrigen();
		}

		private void TxtFraeRazon__Codigo_Cambiado()
		{
			// Only the reason description is stored; no control states change.
			_oDatosRectificativa._FEOriRazDe = ObtenerDescripcionRazon();
		}
	}
}
