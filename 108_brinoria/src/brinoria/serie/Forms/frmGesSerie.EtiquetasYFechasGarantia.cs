/*
 * Builds label rows for the serial numbers of a sale line and prints them, and keeps the warranty
 * dates of those serials in step with a date picker. Etiquetas__Print_Before checks the tariff and
 * price when valued labels are on, copies the chosen label format's columns, adds one row per
 * non-empty serial whose one-based list position lies in the initial–final range, then prints.
 * Warranty edits compare the picker with _dControlGarantia, the last date applied, and may ask
 * whether to overwrite dates that differ. Small helpers enable controls for the check, reduced and
 * phased series modes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.articulo.UserControls;
using brinoria.docventatpv;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.serie.Forms
{
	public partial class frmGesSerie : FormDialog
	{
		/// <summary>
		/// tlOk is set to false on every path, including right after a print.
		/// </summary>
		private void Etiquetas__Print_Before(ref bool tlOk)
		{
			brinoria.articulo.Clases.Etiquetas.Etiqueta etiqueta;
			DataTable dataTable = new DataTable();
			string text = _otxtTarifa._Codigo;
			decimal precio = 0m;
			if (chkEtiquetaValorada.Checked && string.IsNullOrWhiteSpace(text))
			{
				_MessageBox("Debe seleccionar una tarifa.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
				tlOk = false;
			}
			else if (chkEtiquetaValorada.Checked && !decimal.TryParse(_otxtPvp.Text, out precio))
			{
				_MessageBox("Debe indicar un precio válido.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
				tlOk = false;
			}
			else
			{
				etiqueta = ucEtiquetas._EtiquetaSeleccionada;
				if (etiqueta != null)
				{
					// Clone copies only the columns, so the table starts empty with the format's
					// schema.
					dataTable = etiqueta._DataTable.Clone();
					// An inverted range is collapsed onto the initial value: initial 5 and final 3
					// become 5 and 5, so only the fifth serial is printed.
					if (_oewnudInicial.Value > _oewnudFinal.Value)
					{
						_oewnudFinal.Value = _oewnudInicial.Value;
					}
					// Positions count every entry in _lisCodigos, empty ones included: with codes
					// "A", "" and "B" and range 2 to 3, only "B" is printed.
					foreach (LinVenDetSeries item in from loSerie in _LinVenDetSeries._lisCodigos
					where !string.IsNullOrEmpty(loSerie._Codigo) && DentroDelRango(loSerie, _oewnudInicial.Value, _oewnudFinal.Value)
					select loSerie)
					{
						Serie value = new Serie(item._Codigo, _oLinVenDetSeries._Lineas);
						DataRow dataRow = dataTable.NewRow();
						dataRow["codigo"] = _oLinVenDetSeries._Lineas._Articulo;
						dataRow["definicion"] = _oLinVenDetSeries._Lineas._Definicion.TrimEnd();
						// Type 3 stays when barcodes are off or the code is neither EAN-8 nor
						// EAN-13; the barcode branches overwrite it with 1 or 2.
						dataRow["tipo"] = 3;
						if (chkEtiquetaValorada.Checked)
						{
							// The price box text was parsed before the format was taken.
							dataRow["precio"] = precio;
						}
						dataRow["serie"] = value._Codigo;
						if (chkCodigoBarras.Checked)
						{
							if (value._EsEan8())
							{
								// Only the first 7 characters of the trimmed code are passed on;
								// the EAN-13 branch passes the first 12.
								dataRow["ean8"] = FUNCTIONS._StrToEan8(value._Codigo.Trim().Substring(0, 7), false);
								dataRow["ean13"] = "";
								dataRow["tipo"] = 1;
							}
							else if (value._EsEan13())
							{
								dataRow["ean13"] = FUNCTIONS._StrToEan13(value._Codigo.Trim().Substring(0, 12), false);
								dataRow["ean8"] = "";
								dataRow["tipo"] = 2;
							}
						}
						else
						{
							dataRow["ean8"] = "";
							dataRow["ean13"] = "";
						}
						dataTable.Rows.Add(dataRow);
					}
					// The filled table replaces the format's own table before _Print reads it.
					etiqueta._DataTable = dataTable;
					if (etiqueta != null)
					{
						etiqueta._Print();
					}
					tlOk = false;
				}
				else
				{
					_MessageBox("Debe seleccionar un formato de etiqueta.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
					tlOk = false;
				}
			}
		}

		private bool DentroDelRango(LinVenDetSeries item, decimal min, decimal max)
		{
			// The position is one-based (index plus one), matching the spinner values.
			int posicion = _LinVenDetSeries._lisCodigos.IndexOf(item) + 1;
			return posicion >= min && posicion <= max;
		}

		/// <summary>
		/// Read-only unticks and disables the counter; editable ticks and enables it.
		/// </summary>
		private void SetReadOnlyChecked(bool tlReadOnly)
		{
			_otxtSerieCheck.Enabled = !tlReadOnly;
			if (tlReadOnly)
			{
				chkContador.Checked = false;
			}
			else
			{
				chkContador.Checked = true;
			}
			chkContador.Enabled = !tlReadOnly;
		}

		private void SetReadOnlyReducidas(bool tlReadOnly)
		{
			_otxtRedPrefijo.Enabled =
				_otxtRedSerieIni.Enabled = !tlReadOnly;
		}

		private void SetReadOnlyFases(bool tlReadOnly)
		{
			_otxtSerieIni.Enabled =
				_otxtSerieFin.Enabled = !tlReadOnly;
		}

		private void EvaluarBotonIniciarEnabled()
		{
			// Start is enabled only while at least one of the three series modes is ticked.
			btIniciar.Enabled = (_oChkCheck.Checked || _oChkSeriesReducidas.Checked || _oChkSeriesPorFases.Checked);
		}

		private void ChkEtiquetaValorada_CheckedChanged(object sender, EventArgs e)
		{
			// A call with a null sender leaves the panel state unchanged.
			if (sender != null)
			{
				_oPanelPrecio.Enabled = chkEtiquetaValorada.Checked;
			}
		}

		private void Garantia_Validated(object sender, EventArgs e)
		{
			ChangeDates();
		}

		private void Garantia_CloseUp(object sender, EventArgs e)
		{
			ChangeDates();
		}

		/// <summary>
		/// Dates are compared as strings in _CustomFormatDate. If some line differs from the last
		/// applied date and the user answers No, only lines still holding that date take the new
		/// one. With lines dated old, old and other, the first two change. Otherwise every line
		/// changes.
		/// </summary>
		private void ChangeDates()
		{
			if (_dControlGarantia != _oDateGarantia.Value)
			{
				List<LinVenDetSeries> source = _LinVenDetSeries._lisCodigos.ToList();
				if (source.Where((LinVenDetSeries loLin) => loLin._Garantia.Value.ToString(EW_GLOBAL._CustomFormatDate) != _dControlGarantia.Value.ToString(EW_GLOBAL._CustomFormatDate)).Count() > 0 && ValidarSiDeboConservarFechasLineales())
				{
					source = source.Where((LinVenDetSeries loLin) => loLin._Garantia.Value.ToString(EW_GLOBAL._CustomFormatDate) == _dControlGarantia.Value.ToString(EW_GLOBAL._CustomFormatDate)).ToList();
				}
				source.ForEach(delegate (LinVenDetSeries loElement)
				{
					loElement._Garantia = _oDateGarantia.Value;
				});
				_dControlGarantia = _oDateGarantia.Value;
			}
		}

		private bool ValidarSiDeboConservarFechasLineales()
		{
			// True means the user answered No, so dates that differ from the last applied one are
			// kept.
			return DialogResult.No == _MessageBox("¿Desea actualizar todas las fechas de garantia de las series?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No);
		}

		/// <summary>
		/// The picker date is copied to the lines only when no line has a code yet. This also holds
		/// for an empty list.
		/// </summary>
		internal void EstablecerFechaInicialLineas(DateTime? toFecha = null)
		{
			if (toFecha.HasValue)
			{
				_oDateGarantia.Value = toFecha.Value;
			}
			List<LinVenDetSeries> source = _LinVenDetSeries._lisCodigos.ToList();
			if (source.All((LinVenDetSeries loEle) => loEle._Codigo == null))
			{
				source.ForEach(delegate (LinVenDetSeries loElement)
				{
					loElement._Garantia = _oDateGarantia.Value;
				});
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit dispose, before the base class releases
			// the form.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
