/*
 * Fills and maintains the list of serial codes for one sales line, which is bound to the grid
 * through `_LinVenDetSeries._lisCodigos`. `BtIniciar_Click` picks one of three modes by checkbox:
 * phased range, reduced pattern with prefix, or EAN from a counter. It then calls a generator that
 * writes codes straight into that shared list. Cancel compares the filled codes against
 * `_nUnidadesDeseadas`, and the delete button renumbers positions. The three mode checkboxes
 * switch each other off. Validation handlers are attached to a row's item in `Grid_CellBeginEdit`
 * and removed in `Grid_CellEndEdit`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static brinoria.functions.FUNCTIONS;
using brinoria.botones;
using brinoria.docventatpv;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.formul.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.serie.Forms
{
	public partial class frmGesSerie : FormDialog
	{
		/// <summary>
		/// Counts empty codes before and after generation to report partial results. With 5 empty
		/// before and 2 after, it reports 3 valid series. With 5 and 5, it reports none. If no
		/// empty codes remain afterwards, it shows no message.
		/// </summary>
		private void RellenarSeries(string tcSerieInicial = "", string tcSerieFinal = "", string tcPrefijo = "")
		{
			var lbInformadaSI = !string.IsNullOrWhiteSpace(tcSerieInicial);
			var lbInformadaSF = !string.IsNullOrWhiteSpace(tcSerieInicial);
			// Counted before generation because the generator fills this same list in place.
			var ln_tot_series_vacias_antes_gen = _LinVenDetSeries._lisCodigos.Where(s => string.IsNullOrWhiteSpace(s._Codigo)).Count();

			GeneradorSeries loGenerador = new GeneradorSeries(_LinVenDetSeries._Lineas);
			// Gives the generator the form's own list, so generated codes appear directly in the
			// grid's data source.
			loGenerador._Lista = _LinVenDetSeries._lisCodigos;
			loGenerador._SerieMinimaAutomatica = false;
			loGenerador._SerieInicial = tcSerieInicial;
			loGenerador._SerieFinal = tcSerieFinal;
			loGenerador._Prefijo = tcPrefijo;
			// Here the counter is always updated, whereas the EAN variants follow `chkContador`.
			loGenerador._ActualizarContador = true;

			// The error is shown only when generation fails and also carries a message. A failure
			// with an empty message falls through to the range report.
			if (!loGenerador._Series_Nuevas_Automaticas() && !string.IsNullOrWhiteSpace(loGenerador._Error_Message))
			{
				_MessageBox(loGenerador._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
			}
			else if (lbInformadaSI && lbInformadaSF)
			{
				var ln_tot_series_vacias_despues_gen = _LinVenDetSeries._lisCodigos.Where(s => string.IsNullOrWhiteSpace(s._Codigo)).Count();
				if (!ln_tot_series_vacias_despues_gen.Equals(0))
				{
					var ln_tot_series_ok = ln_tot_series_vacias_antes_gen - ln_tot_series_vacias_despues_gen;
					string ls_msg = $"sólo se han podido obtener {ln_tot_series_ok} series válidas.";
					if (ln_tot_series_vacias_antes_gen.Equals(ln_tot_series_vacias_despues_gen))
					{
						ls_msg = "no se ha podido obtener ninguna serie válida.";
					}
					string ls_msgformat = $"Con la serie inicial {tcSerieInicial} y final {tcSerieFinal} {ls_msg}";
					_MessageBox(ls_msgformat, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.None);
				}
			}

			Refresh();
		}

		/// <summary>
		/// Has no range or prefix and no result message; the generator's return value is ignored.
		/// </summary>
		private void RellenarSeries_EAN8(string tcSerieInicial)
		{
			GeneradorSeries loGenerador = new GeneradorSeries(_LinVenDetSeries._Lineas);
			loGenerador._Lista = _LinVenDetSeries._lisCodigos;
			loGenerador._SerieMinimaAutomatica = false;
			loGenerador._SerieInicial = tcSerieInicial;
			loGenerador._ActualizarContador = chkContador.Checked;

			loGenerador._Series_Nuevas_Automaticas_EAN8();

			Refresh();
		}

		/// <summary>
		/// Same setup as the EAN-8 variant but calls the EAN-13 generator.
		/// </summary>
		private void RellenarSeries_EAN13(string tcSerieInicial)
		{
			GeneradorSeries loGenerador = new GeneradorSeries(_LinVenDetSeries._Lineas);
			loGenerador._Lista = _LinVenDetSeries._lisCodigos;
			loGenerador._SerieMinimaAutomatica = false;
			loGenerador._SerieInicial = tcSerieInicial;
			loGenerador._ActualizarContador = chkContador.Checked;

			loGenerador._Series_Nuevas_Automaticas_EAN13();

			Refresh();
		}
		
		private void BtDocCancelar1_Click(object sender, EventArgs e)
		{
			// Detached first so closing from here does not run `Evento_FormClosing`. It is
			// re-attached only if the user stays.
			FormClosing -= Evento_FormClosing;

			DialogResult ldrPregunta = DialogResult.None;
			string lcMensaje = "";
			// Defaults to Yes, so when the code count matches the units the changes are dropped
			// without asking.
			ldrPregunta = DialogResult.Yes;
			if (Comprobar_TengoDemasiadasSeries(ref lcMensaje))
			{
				ldrPregunta = _MessageBox($"{lcMensaje}{Environment.NewLine}{Environment.NewLine}¿Desea continuar de todos modos?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes);
			}
			else if (Comprobar_FaltanSeries(ref lcMensaje))
			{
				ldrPregunta = _MessageBox($"{lcMensaje}{Environment.NewLine}{Environment.NewLine}¿Desea continuar de todos modos?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes);
			}

			if (ldrPregunta == DialogResult.Yes)
			{
				// Emptying the list before `_Load` discards the codes edited in the dialog.
				_LinVenDetSeries._lisCodigos.Clear();
				_LinVenDetSeries._Load();
			}
			else
			{
				// `DialogResult.None` keeps the dialog open after the user answers No.
				DialogResult = DialogResult.None;
				FormClosing += Evento_FormClosing;
			}
		}

		/// <summary>
		/// `IsNullOrEmpty` is used, so a whitespace-only code counts as filled. Example: 3 units
		/// and 4 filled codes returns true and sets the message.
		/// </summary>
		private bool Comprobar_TengoDemasiadasSeries(ref string tcMensaje)
		{
			bool llTengoDemasiadasSeries = false;
			int tnSeriesNoVacias = _LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo));


			if (_nUnidadesDeseadas < tnSeriesNoVacias)
			{
				tcMensaje = "El número de series es mayor con relación a las unidades. " + Environment.NewLine +
							"Series del artículo: " + tnSeriesNoVacias + Environment.NewLine +
							"Unidades artículo: " + _nUnidadesDeseadas;
				llTengoDemasiadasSeries = true;
			}
			return llTengoDemasiadasSeries;
		}

		/// <summary>
		/// Uses the opposite comparison. With equal counts, both checks return false and cancel
		/// proceeds without a question.
		/// </summary>
		private bool Comprobar_FaltanSeries(ref string tcMensaje)
		{
			bool llFaltanSeries = false;
			int tnSeriesNoVacias = _LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo));
			if (_nUnidadesDeseadas > tnSeriesNoVacias)
			{
				tcMensaje = "No ha introducido todas las series correctamente. ";
				llFaltanSeries = true;
			}
			return llFaltanSeries;
		}

		/// <summary>
		/// Opens a lookup on the SERIE field; the chosen value is not used in this method.
		/// </summary>
		private void BtBrowserSeries_Click(object sender, EventArgs e)
		{
			btBrowser loPres = new btBrowser
			{
				_Clave = "SERIE",
				_Tabla = "COMPRAS",
				_DataBase = "COMUNES",
				_Titulo = "Series",
				_Titulos_Campos = "Series",
				_Campo_Predet = "SERIE",
				_Campos = "SERIE"
			};
			loPres.PerformClick();
		}

		/// <summary>
		/// Preselects the current row's code in the maintenance form only when it is non-blank and
		/// `_Disponible` returns a value. Otherwise the form opens without a series.
		/// </summary>
		private void BtManteSerie_Click(object sender, EventArgs e)
		{
			frmSeries loSerie = new frmSeries();
			if (_oManteGrid._Grid.CurrentRow != null && _oManteGrid._Grid.CurrentRow.Index >= 0)
			{
				string lcSerie = ((LinVenDetSeries)_oManteGrid._Grid.CurrentRow.DataBoundItem)._Codigo;
				if (!string.IsNullOrWhiteSpace(lcSerie))
				{
					if (new Serie(lcSerie, null)._Disponible("").HasValue)
					{
						loSerie._Serie = new Serie(lcSerie, null);
					}
				}
			}

			loSerie._ShowDialog();
		}

		/// <summary>
		/// On OK, writes the replacement into the bound item, re-runs `ComprobarExistenciaSerie` on
		/// the row and repaints the grid.
		/// </summary>
		private void BtCambiarSerie_Click(object sender, EventArgs e)
		{
			if (_oManteGrid._Grid.CurrentRow != null && _oManteGrid._Grid.CurrentRow.Index >= 0)
			{
				string lcSerie = ((LinVenDetSeries)_oManteGrid._Grid.CurrentRow.DataBoundItem)._Codigo;
				if (!string.IsNullOrWhiteSpace(lcSerie))
				{
					frmSustitucionSerie loSustitucion = new frmSustitucionSerie(new Serie(lcSerie, null), false);
					loSustitucion._ShowDialog();

					if (loSustitucion.DialogResult == DialogResult.OK)
					{
						((LinVenDetSeries)_oManteGrid._Grid.CurrentRow.DataBoundItem)._Codigo = loSustitucion._NuevaSerie;
						ComprobarExistenciaSerie(_oManteGrid._Grid.CurrentRow);
						_oManteGrid._Grid.Refresh();
					}
					else
					{
						// Any result other than OK clears this form's `DialogResult` so the dialog
						// does not close.
						DialogResult = DialogResult.None;
					}
				}
			}
		}

		private void BtIniciar_Click(object sender, EventArgs e)
		{
			if (_oChkSeriesPorFases.Checked)
			{
				this.RellenarSeries(this._otxtSerieIni.Text, this._otxtSerieFin.Text, "");
			}
			else if (_oChkSeriesReducidas.Checked)
			{
				// Prefix and pattern lengths are summed against the series field length. Example:
				// "AB" plus "0001" is 6, allowed only if the limit is at least 6.
				if (_otxtRedSerieIni.Text.TrimEnd().Length + _otxtRedPrefijo.Text.TrimEnd().Length > EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_serie))
				{
					_MessageBox("La longitud del prefijo y el patrón supera la longitud máxima de series ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
				}
				else
				{
					this.RellenarSeries(this._otxtRedSerieIni.Text, "", this._otxtRedPrefijo.Text.TrimEnd());
				}
			}
			else if (this._otxtSerieCheck.Text.TrimEnd().Length == 7 || this._otxtSerieCheck.Text.TrimEnd().Length == 12)
			{
				if (this._otxtSerieCheck.Text.TrimEnd().Length == 7)
				{
					this.RellenarSeries_EAN8(this._otxtSerieCheck.Text.TrimEnd());
				}
				else
				{
					this.RellenarSeries_EAN13(this._otxtSerieCheck.Text.TrimEnd());
				}
				Refresh();
			}
			else
			{
				_MessageBox("La longitud del patrón debe ser de 7 o 12", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
			}
		}

		private void Btborrar_Click(object sender, EventArgs e)
		{
			// Position and code are read before removal because `RemoveAt` shifts the following
			// rows up.
			int lnPosicion = _LinVenDetSeries._lisCodigos[_oManteGrid._Grid.CurrentCell.RowIndex]._Posicion;
			string lcSerie = _LinVenDetSeries._lisCodigos[_oManteGrid._Grid.CurrentCell.RowIndex]._Codigo;
			if (!string.IsNullOrWhiteSpace(lcSerie))
			{
				dynamic llUnidadesNegativas = _LinVenDetSeries._Lineas._Unidades < 0M;
				SerieInfo loSerieInfo = new SerieInfo(lcSerie);
				// Blocks deletion when the series state does not match the line's sign. A retired
				// series cannot be deleted on a positive line, and an active series cannot be
				// deleted on a negative line.
				if ((loSerieInfo._EstaDeBaja && !llUnidadesNegativas) || (!loSerieInfo._EstaDeBaja && llUnidadesNegativas))
				{
					_MessageBox($"Se ha operado con la serie {loSerieInfo._Codigo} con posterioridad, no se permiten modificaciones en este documento.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
					return;
				}
			}

			// Elimino la serie
			_LinVenDetSeries._lisCodigos[_oManteGrid._Grid.CurrentCell.RowIndex]._Delete();
			_LinVenDetSeries._lisCodigos.RemoveAt(_oManteGrid._Grid.CurrentCell.RowIndex);

			// Arreglo la posición a las posteriores series
			var listaCambios = _LinVenDetSeries._lisCodigos.Where(loSerie => loSerie._Posicion > lnPosicion).OrderBy(loEle => loEle._Posicion).ToList();
			int lnContador = lnPosicion;
			foreach (LinVenDetSeries loSerie in listaCambios)
			{
				_LinVenDetSeries._lisCodigos[_LinVenDetSeries._lisCodigos.IndexOf(loSerie)]._Posicion = lnContador;
				lnContador++;
			}

			// Rebinding the list makes the grid reflect the removed row.
			_oManteGrid._Grid.DataSource = _LinVenDetSeries._lisCodigos;
			_oManteGrid._Grid.Refresh();
			Evaluar_Boton_Borrado_Activo();
		}

		private void ChkCheck_CheckedChanged(object sender, EventArgs e)
		{
			// Check mode turns off the other two modes and prefills the pattern from the series
			// counter, but only if the counter is all digits.
			if (_oChkCheck.Checked)
			{
				SetReadOnlyFases(true);
				SetReadOnlyChecked(false);
				SetReadOnlyReducidas(true);
				_oChkSeriesReducidas.Checked = false;
				_oChkSeriesPorFases.Checked = false;
				btIniciar.Enabled = true;
				string contador = string.Empty;
				Serie._ObtenerConadorSeries(out contador);
				Regex regex = new Regex(@"^[0-9]+$");
				if (regex.IsMatch(contador))
				{
					_otxtSerieCheck.Text = contador;
				}
			}
			else
			{
				// Unchecking clears the pattern so a stale value is not used by another mode.
				_otxtSerieCheck.Text = "";
				SetReadOnlyChecked(true);
			}
			EvaluarBotonIniciarEnabled();
		}

		private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// Detaches the handlers attached in `Grid_CellBeginEdit`, so they run only while that
			// row's cell is being edited.
			if (_oChkCheck.Checked == true && e.ColumnIndex == _oManteGrid._Grid.Columns["_Codigo"].Index)
			{
				((LinVenDetSeries)_oManteGrid._Grid.Rows[e.RowIndex].DataBoundItem)._Evento_Validacion_Codigo_Before -= Evento_Validacion_Codigo_Before;
			}
			((LinVenDetSeries)_oManteGrid._Grid.Rows[e.RowIndex].DataBoundItem)._Evento_ValidacionVaciadoSerie_Before -= Evento_ValidacionVaciadoSerie_Before;
		}

		private void Evento_ValidacionVaciadoSerie_Before(object sender, ValidationEventArgs e)
		{
			// Ignores a null sender or a blank code, since there is nothing to roll back.
			if (sender == null) return;
			if (string.IsNullOrWhiteSpace(e._Serie)) return;

			Serie loSerie = new Serie();
			// The code being emptied is passed to `_RetrocederContador`.
			loSerie._RetrocederContador(new List<string> { e._Serie });
		}

		private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			// The code-conversion handler applies only in check mode and on the `_Codigo` column.
			// The emptying handler is attached for any column.
			if (_oChkCheck.Checked == true && e.ColumnIndex == _oManteGrid._Grid.Columns["_Codigo"].Index)
			{
				((LinVenDetSeries)_oManteGrid._Grid.Rows[e.RowIndex].DataBoundItem)._Evento_Validacion_Codigo_Before += Evento_Validacion_Codigo_Before;
			}
			((LinVenDetSeries)_oManteGrid._Grid.Rows[e.RowIndex].DataBoundItem)._Evento_ValidacionVaciadoSerie_Before += Evento_ValidacionVaciadoSerie_Before;
		}

		private void Evento_Validacion_Codigo_Before(object sender, ValidationEventArgs e)
		{
			// Only all-digit input of length 7 or 12 is passed to the EAN conversions. Any other
			// input is left unchanged.
			Regex regex = new Regex(@"^[0-9]+$");
			if (regex.IsMatch(e._Serie))
			{
				if (e._Serie.Length == 7)
				{
					e._Serie = _StrToEan8(e._Serie, true);
				}
				else if (e._Serie.Length == 12)
				{
					e._Serie = _StrToEan13(e._Serie, true);
				}
			}
		}

		private void ChkSeriesReducidas_CheckedChanged(object sender, EventArgs e)
		{
			// Checking reduced mode unlocks its own fields and unchecks the other two modes, so
			// only one mode is active.
			if (_oChkSeriesReducidas.Checked)
			{
				SetReadOnlyFases(true);
				SetReadOnlyChecked(true);
				SetReadOnlyReducidas(false);
				_oChkCheck.Checked = false;
				_oChkSeriesPorFases.Checked = false;
			}
			else
			{
				SetReadOnlyReducidas(true);
			}
			EvaluarBotonIniciarEnabled();
		}

		private void ChkSeriesPorFases_CheckedChanged(object sender, EventArgs e)
		{
			// Checking phased mode unlocks the start and end fields and unchecks the other two
			// modes.
			if (_oChkSeriesPorFases.Checked)
			{
				SetReadOnlyFases(false);
				SetReadOnlyChecked(true);
				SetReadOnlyReducidas(true);
				_oChkSeriesReducidas.Checked = false;
				_oChkCheck.Checked = false;
			}
			else
			{
				SetReadOnlyFases(true);
			}
			EvaluarBotonIniciarEnabled();
		}
	}
}
