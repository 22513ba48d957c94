/*
 * Handles the grid lines, line deletion, form sizing, changes to the total amount, and the
 * currency rules for the cash-criterion option of the previsiones grouping form. Grid handlers
 * lock the header controls while lines are entered, and make invoice and order cells read-only
 * once both are set. Deleting a line asks for confirmation when that line is fully filled. A
 * change in the grouping total is pushed to the previsiones to generate: a single one is created
 * or updated directly, and several can be split proportionally. The state shared by all of this is
 * held in _oAgrupacion and Documento.
 */
using Microsoft.VisualBasic.CompilerServices;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace brinoria.contabilidad.Form
{
	public partial class frmAgrupacionPrevisiones : FormBaseDocumento
	{
		private void mantegridLinies_Grid_Enter(object sender, EventArgs e)
		{
			// Header controls are locked only while a new record is being entered or an existing
			// one is edited.
			if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo || _oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EditandoRegistro)
			{
				_Bloquear_Controles();
			}
		}

		private void mantegridLinies_Grid_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if (mantegridLinies._Grid.CurrentCell == null)
			{
				return;
			}
			// Applies only when the grid is editable and the current cell is in the _Factura or
			// _Orden column.
			if (!mantegridLinies._ReadOnly && (mantegridLinies._Grid.CurrentCell.ColumnIndex == mantegridLinies._Grid.Columns["_Factura"].Index || mantegridLinies._Grid.CurrentCell.ColumnIndex == mantegridLinies._Grid.Columns["_Orden"].Index))
			{
				IAgrupacionPrevisionesLinea agrupacionPrevisionesLinea = (IAgrupacionPrevisionesLinea)mantegridLinies._Grid.CurrentRow.DataBoundItem;
				// The cell becomes read-only once the line has a non-blank invoice and a non-zero
				// order. For example, invoice "F1" with order 0 stays editable.
				mantegridLinies._Grid.CurrentCell.ReadOnly = !String.IsNullOrWhiteSpace(agrupacionPrevisionesLinea._Factura) && agrupacionPrevisionesLinea._Orden != 0;
			}
		}

		/// <summary>
		/// A primary screen at least 1280 wide and 768 high gets a fixed 1280-wide window; any
		/// smaller screen maximizes the form. A 1920x1080 screen gives 1280x800, 1366x768 gives
		/// 1280x768, and a height of exactly 800 also gives 1280x768.
		/// </summary>
		private void ajustarTamanyoFormulario()
		{
			if (Conversions.ToDouble(Conversions.ToString(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width)) >= 1280.0)
			{
				if (Conversions.ToDouble(Conversions.ToString(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height)) >= 768.0)
				{
					if (Conversions.ToDouble(Conversions.ToString(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height)) > 800.0)
					{
						Size = new System.Drawing.Size(1280, 800);
					}
					else
					{
						Size = new System.Drawing.Size(1280, 768);
					}
					// The thresholds above check the full screen bounds, but centering uses the
					// working area. The return then skips the maximize step.
					base.Top = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - base.Height) / 2;
					base.Left = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - base.Width) / 2;
					return;
				}
			}
			base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		}

		/// <summary>
		/// Moves the current cell to column 4 of the current row. Row 0 is used when there is no
		/// current cell or the current cell is the top-left one. An empty grid is left untouched.
		/// </summary>
		private void selCeldaDefecto()
		{
			if (mantegridLinies._Grid.Rows.Count > 0)
			{
				if (mantegridLinies._Grid.CurrentCell == null || (mantegridLinies._Grid.CurrentCell.ColumnIndex == 0 && mantegridLinies._Grid.CurrentCell.RowIndex == 0))
				{
					mantegridLinies._Grid.CurrentCell = mantegridLinies._Grid[4, 0];
				}
				else
				{
					mantegridLinies._Grid.CurrentCell = mantegridLinies._Grid[4, mantegridLinies._Grid.CurrentCell.RowIndex];
				}
			}
		}

		/// <summary>
		/// A null row leaves tlOk as it was passed in. Lines with an invoice, a non-zero order and
		/// an account need a Yes answer, with No as the default button. Any other line is deleted
		/// without asking.
		/// </summary>
		private void mantegridLinies__Row_Delete_Before(System.Windows.Forms.DataGridViewRow tdgvRowDelete, ref bool tlOk)
		{
			if (tdgvRowDelete == null)
			{
				return;
			}
			IAgrupacionPrevisionesLinea agrupacionPrevisionesLinea = (IAgrupacionPrevisionesLinea)tdgvRowDelete.DataBoundItem;
			if (!String.IsNullOrWhiteSpace(agrupacionPrevisionesLinea._Factura) && agrupacionPrevisionesLinea._Orden != 0 && !String.IsNullOrWhiteSpace(agrupacionPrevisionesLinea._Cuenta))
			{
				System.Windows.Forms.DialogResult dialogResult = _MessageBox("¿Seguro que desea eliminar la previsión seleccionada de la agrupación?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No);
				tlOk = dialogResult == System.Windows.Forms.DialogResult.Yes;
			}
			else
			{
				tlOk = true;
			}
		}

		private void mantegridLinies__Row_Delete_After(System.Windows.Forms.DataGridViewRow trRowDelete)
		{
			// Removing the last line locks the header controls again. Focus is then moved to row 0
			// in every case.
			if (mantegridLinies._Grid.RowCount == 0)
			{
				_Bloquear_Controles();
			}
			focusGridLineas(mantegridLinies, 0);
		}

		private void agrupacionPrevisiones_Error_Message_LineaAgrupacion_After(string tcMissatge)
		{
			// While the document is loading, the message is neither shown nor cleared, so it stays
			// in _Error_Message_LineaAgrupacion.
			if (!String.IsNullOrWhiteSpace(tcMissatge))
			{
				dynamic Document = Documento;
				if (!Document._IsLoading)
				{
					FUNCTIONS._MessageBox(tcMissatge, "Agrupación de previsiones", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
					_oAgrupacion._Error_Message_LineaAgrupacion = "";
				}
			}
		}

		private void totalImporteCambiado_After(bool tlImporteCambiado)
		{
			if (tlImporteCambiado)
			{
				Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_DIAVENCIM"));
				// Passed by reference to Obtener_Fecha_Vencimiento, starting at zero.
				int value = default(int);
				dynamic Document = Documento;
				// Nothing is recalculated while loading, or unless the record is in the
				// MostrandoRegistro state.
				if (!Document._IsLoading && Document._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
				{
					// With several previsiones, the amounts are not touched automatically. The
					// labels are refreshed and the user chooses between a proportional split and
					// manual editing.
					if (_oAgrupacion._PrevisionesGenerar.Count > 1)
					{
						mantegridLinies.Refresh();
						setLabelImporte();
						setLabelNumeroPrev();
						ewMascara ewMascara = null;
						string text = "";
						if (!String.IsNullOrWhiteSpace(_oAgrupacion._Divisa))
						{
							// The symbol is preferred, and the abbreviation is used when the
							// symbol is blank.
							text = ((!String.IsNullOrWhiteSpace(_oAgrupacion._oDivisa._Simbolo)) ? _oAgrupacion._oDivisa._Simbolo : _oAgrupacion._oDivisa._Abrev);
							ewMascara = _oAgrupacion._oDivisa._MascaraImporte;
						}
						else
						{
							text = ((!String.IsNullOrWhiteSpace(_oAgrupacion._oDivisaEmpresa._Simbolo)) ? _oAgrupacion._oDivisaEmpresa._Simbolo : _oAgrupacion._oDivisaEmpresa._Abrev);
							ewMascara = _oAgrupacion._oDivisaEmpresa._MascaraImporte;
						}
						// A blank currency or the company currency shows the base total; any other
						// currency shows the currency total.
						decimal num = (!(String.IsNullOrWhiteSpace(_oAgrupacion._Divisa) | _oAgrupacion._Divisa == _cMonedaEmpresa)) ? _oAgrupacion._TotalImporteDiv : _oAgrupacion._TotalImporte;
						string text2 = num.ToString(ewMascara._Mascara_Net).Trim() + " (" + text.Trim() + ")";
						if (FUNCTIONS._MessageBox("El importe total de la agrupación ha cambiado a " + text2 + "." + Environment.NewLine + Environment.NewLine + "Se tienen que actualizar los importes de las previsiones a generar para que su importe total coincida con el nuevo importe de la agrupación." + Environment.NewLine + Environment.NewLine + "Si desea realizar un reparto proporcional del nuevo importe de la agrupación entre las previsiones existentes pulse 'Si'." + Environment.NewLine + Environment.NewLine + "Si desea modificar manualmente el importe de las previsiones a generar pulse 'No'.", "Agrupación de previsiones", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, null) == System.Windows.Forms.DialogResult.Yes)
						{
							// Answering No leaves the existing previsiones unchanged for manual
							// editing.
							_oAgrupacion._RepartoProporPrevisionesGenerar();
							mtgPrevisionesGenerar.Refresh();
						}
					}
					else
					{
						if (_oAgrupacion._PrevisionesGenerar.Count == 0)
						{
							AgrupacionPrevisiones.PrevisionGenerar previsionGenerar = new AgrupacionPrevisiones.PrevisionGenerar(_oAgrupacion);
							// Selected index 0 of ewcmbCalcVencim counts from the grouping date;
							// any other index counts from the operation date.
							DateTime tdFechaInicio = ((ewcmbCalcVencim.SelectedIndex == 0) ? Convert.ToDateTime(_oAgrupacion._Fecha) : Convert.ToDateTime(_oAgrupacion._Fecha_Operacion));
							// The due date assigned below is the one worked out from the payment
							// days and the start date.
							DateTime ldFechaVencim = CONTABILIDAD.Obtener_Fecha_Vencimiento(_oAgrupacion._DiaPago1, _oAgrupacion._DiaPago2, new List<int>
							{
								0
							}, 0, ref value, _oAgrupacion._oCliProVacaciones, tdFechaInicio);
							// The single generated prevision is order 1, with nothing pending or
							// unpaid and not yet collected or paid.
							previsionGenerar._Orden = 1;
							previsionGenerar._Pendiente = 0;
							previsionGenerar._Impagado = 0;
							// Only an exact match with the company currency copies both totals.
							// Otherwise the base amount is rebuilt from the lines and the currency
							// amount comes from the currency total.
							if (_oAgrupacion._Divisa == _cMonedaEmpresa)
							{
								previsionGenerar._Importe = _oAgrupacion._TotalImporte;
								previsionGenerar._ImporteDiv = _oAgrupacion._TotalImporteDiv;
							}
							else
							{
								decimal num2 = default(decimal);
								// Sums the base amounts of every detail line. An empty detail
								// gives 0.
								foreach (IAgrupacionPrevisionesLinea item in ((dynamic)_oAgrupacion._Detalle)._Items)
								{
									num2 += item._Importe;
								}
								previsionGenerar._ImporteDiv = _oAgrupacion._TotalImporteDiv;
								previsionGenerar._Importe = num2;
							}
							previsionGenerar._Fecha_Vencim = ldFechaVencim;
							previsionGenerar._CobradaPagada = false;
							_oAgrupacion._PrevisionesGenerar.Add(previsionGenerar);
						}
						else if (_oAgrupacion._PrevisionesGenerar.Count == 1)
						{
							// A single existing prevision is updated in place with the same amount
							// rule used when creating one, and its due date is kept.
							if (_oAgrupacion._Divisa == _cMonedaEmpresa)
							{
								_oAgrupacion._PrevisionesGenerar[0]._Importe = _oAgrupacion._TotalImporte;
								_oAgrupacion._PrevisionesGenerar[0]._ImporteDiv = _oAgrupacion._TotalImporteDiv;
							}
							else
							{
								decimal num3 = default(decimal);
								foreach (IAgrupacionPrevisionesLinea item2 in ((dynamic)_oAgrupacion._Detalle)._Items)
								{
									num3 += item2._Importe;
								}
								_oAgrupacion._PrevisionesGenerar[0]._ImporteDiv = _oAgrupacion._TotalImporteDiv;
								_oAgrupacion._PrevisionesGenerar[0]._Importe = num3;
							}
						}
						mtgPrevisionesGenerar.Refresh();
					}
				}
			}
		}

		private void this_Shown(object sender, EventArgs e)
		{
			// As soon as the form is shown, a click on btCerrarEditar is simulated.
			btCerrarEditar.PerformClick();
		}

		private void ewchRecc_Click(object sender, EventArgs e)
		{
			ewcheckbox ewcheckbox = (ewcheckbox)sender;
			// Unchecking the box, or checking it while the company currency is selected, passes
			// without a message.
			if (!ewcheckbox.Checked || divisa._Codigo == _cMonedaEmpresa)
			{
				return;
			}
			Divisa divisaEmpresa = new Divisa(_cMonedaEmpresa);
			FUNCTIONS._MessageBox("No se puede crear una agrupación de criterio de caja de divisa diferente a divisa base de la empresa (" + divisaEmpresa._Nombre.Trim() + ")", "Agrupación de previsiones", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
			// The checkbox is reverted, so a cash-criterion grouping never keeps a foreign
			// currency. The same rule is enforced from the currency side below.
			ewcheckbox.Checked = false;
		}

		private void divisa__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
		{
			// A disabled currency selector skips the check.
			if (!divisa.Enabled)
			{
				return;
			}
			string result = tcValorCandidato;
			// While cash criterion is checked, any candidate code other than the company currency
			// is rejected through tlOk.
			if (ewchRecc.Checked && !(result == _cMonedaEmpresa))
			{
				Divisa divisaEmpresa = new Divisa(_cMonedaEmpresa);
				FUNCTIONS._MessageBox("No se puede crear una agrupación de criterio de caja de divisa diferente a divisa base de la empresa (" + divisaEmpresa._Nombre.Trim() + ")", "Agrupación de previsiones", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
				tlOk = false;
			}
		}

		protected virtual void ajustesVisualesPropiedaesNoEnBase(string tcPropiedad)
		{
		}

		protected virtual void ajustesVisualesNumBanco()
		{
			// The _lRecargaBancos flag is raised only for the duration of the combo assignment and
			// cleared afterwards.
			_lRecargaBancos = true;
			// Bank numbers 0 and 99 both select the "0" entry; any other number selects its own
			// text value.
			if (_oAgrupacion._Num_Banco == 0 || _oAgrupacion._Num_Banco == 99)
			{
				cmbBancos.SelectedValue = "0";
			}
			else
			{
				cmbBancos.SelectedValue = _oAgrupacion._Num_Banco.ToString();
			}
			_lRecargaBancos = false;
		}

		/// <summary>
		/// Returns true here; derived forms can override it.
		/// </summary>
		protected virtual bool declaracionNumeroManual()
		{
			return true;
		}

		protected virtual void buscarAgrupacion()
		{
		}
	}
}
