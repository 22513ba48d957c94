/*
 * Sets up the sales-document article grid's columns: which ones are read-only, and the headers of
 * the price and amount columns in the base and document currencies. Column lookups go by the enum
 * member's name, and a column missing from the grid is skipped without error. The per-line locking
 * routes every change through _Col_ReadOnly. NumeriUpDownColProperties gives numeric up-down
 * columns their decimal type, format and range from a mask.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos.UserControls;
using brinoria.interficies;
using brinoria.docsven.UserControls;
using ewVarGlo = brinoria.@global.EW_GLOBAL;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.objetos;
using Microsoft.Win32;
using System.Timers;

namespace brinoria.docsven.UserControls
{
	public partial class gridArtDocVenta
		: Mantegrid, IObjetoDocumento, IObjetoRefresh
	{
		/// <summary>
		/// Reads each column's custom _ReadOnly flag through dynamic binding and can only turn
		/// ReadOnly on; a false flag leaves the column's current state as it is.
		/// </summary>
		private void ConfigurarColumnasReadOnly()
		{
			foreach (dynamic col in this._Grid.Columns)
			{
				// Columns whose type has no _ReadOnly member throw RuntimeBinderException here,
				// which is ignored so the loop moves on to the next column.
				try
				{
					bool lbReadOnly = col._ReadOnly;
					if (lbReadOnly)
					{
						col.ReadOnly = lbReadOnly;
					}
				}
				catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
				{

				}
				catch (InvalidOperationException)
				{
					//Si no tiene DataProperty, DataSource o DataGridView pueden dispara, pero no hay nada que hacer
				}
			}
		}

		/// <summary>
		/// Only "Precio" and "Importe" change any headers; any other tcTipo value leaves every
		/// header as it is.
		/// </summary>
		private void ConfigurarColumnasDivisa(string tcTipo)
		{
			String lcHeader;

			if (_GridMultidivisa)
			{
				// When no document or global currency is loaded, the base-currency headers get no
				// symbol suffix. With symbol S, the header reads "Precio  (S)", with two spaces,
				// because the label's trailing space is followed by the suffix's leading one.
				lcHeader = _oDocumento != null && ewVarGlo._Moneda != null ? " (" + ewVarGlo._Moneda._ObtenerSimboloDivisa() + ")" : "";

				if (tcTipo == "Precio")
				{
					if (_Grid.Columns.Contains(NomColsArtDocVenta.Precio.ToString()))
					{
						_Grid.Columns[NomColsArtDocVenta.Precio.ToString()].HeaderText = "Precio " + lcHeader;
					}
					if (_Grid.Columns.Contains(NomColsArtDocVenta.PrecioIVA.ToString()))
					{
						_Grid.Columns[NomColsArtDocVenta.PrecioIVA.ToString()].HeaderText = "Precio IVA " + lcHeader;
					}

				}

				if (tcTipo == "Importe")
				{
					if (_Grid.Columns.Contains(NomColsArtDocVenta.Importe.ToString()))
					{
						_Grid.Columns[NomColsArtDocVenta.Importe.ToString()].HeaderText = "Importe " + lcHeader;
					}
					if (_Grid.Columns.Contains(NomColsArtDocVenta.ImporteIVA.ToString()))
					{
						_Grid.Columns[NomColsArtDocVenta.ImporteIVA.ToString()].HeaderText = "Importe IVA " + lcHeader;
					}
				}

				// The currency-column headers use the document header's own currency symbol
				// instead of the global one.
				lcHeader = " (" + _oDocumento._Cabecera._oDivisa._ObtenerSimboloDivisa() + ")";

				if (tcTipo == "Precio")
				{
					if (_Grid.Columns.Contains(NomColsArtDocVenta.PrecioDivisa.ToString()))
					{
						_Grid.Columns[NomColsArtDocVenta.PrecioDivisa.ToString()].HeaderText = "Precio " + lcHeader;
					}
				}

				if (tcTipo == "Precio")
				{
					if (_Grid.Columns.Contains(NomColsArtDocVenta.PrecioDivisa.ToString()))
					{
						_Grid.Columns[NomColsArtDocVenta.PrecioDivisa.ToString()].HeaderText = "Precio " + lcHeader;
					}
					if (_Grid.Columns.Contains(NomColsArtDocVenta.PrecioDivisaIVA.ToString()))
					{
						_Grid.Columns[NomColsArtDocVenta.PrecioDivisaIVA.ToString()].HeaderText = "Precio IVA " + lcHeader;
					}
				}

				if (tcTipo == "Importe")
				{
					if (_Grid.Columns.Contains(NomColsArtDocVenta.ImporteDivisa.ToString()))
					{
						_Grid.Columns[NomColsArtDocVenta.ImporteDivisa.ToString()].HeaderText = "Importe " + lcHeader;
					}
					if (_Grid.Columns.Contains(NomColsArtDocVenta.ImporteDivisaIVA.ToString()))
					{
						_Grid.Columns[NomColsArtDocVenta.ImporteDivisaIVA.ToString()].HeaderText = "Importe IVA " + lcHeader;
					}
				}
				
			}
			else
			{
				if (tcTipo == "Precio")
				{
					if (_Grid.Columns.Contains(NomColsArtDocVenta.Precio.ToString()))
					{
						_Grid.Columns[NomColsArtDocVenta.Precio.ToString()].HeaderText = "Precio ";
					}
					if (_Grid.Columns.Contains(NomColsArtDocVenta.PrecioIVA.ToString()))
					{
						_Grid.Columns[NomColsArtDocVenta.PrecioIVA.ToString()].HeaderText = "Precio IVA ";
					}
				}

				if (tcTipo == "Importe")
				{
					if (_Grid.Columns.Contains(NomColsArtDocVenta.Importe.ToString()))
					{
						_Grid.Columns[NomColsArtDocVenta.Importe.ToString()].HeaderText = "Importe ";
					}
					if (_Grid.Columns.Contains(NomColsArtDocVenta.ImporteIVA.ToString()))
					{
						_Grid.Columns[NomColsArtDocVenta.ImporteIVA.ToString()].HeaderText = "Importe IVA";
					}
				}
			}
		}

		/// <summary>
		/// Looking up a missing column name gives null and is skipped; any exception while setting
		/// the flag is ignored.
		/// </summary>
		public void _Col_ReadOnly(NomColsArtDocVenta teColumna, bool tbReadOnly)
		{
			try
			{
                if (_Grid.Columns[teColumna.ToString()] != null)
                    _Grid.Columns[teColumna.ToString()].ReadOnly = tbReadOnly;
			}
			catch
			{
			}
		}

		private void _BloquejarColumnesLiniaComentari(Docsven.obveVanLin toLinia)
		{
			// A line with a blank or null VAT type counts as a comment line, so its quantity,
			// discount, price and green-point columns are locked. A line that has a VAT type
			// unlocks them again.
			bool lbReadOnly = String.IsNullOrWhiteSpace(toLinia._TipoIva);

			this._Col_ReadOnly(NomColsArtDocVenta.Unidades, lbReadOnly);
			this._Col_ReadOnly(NomColsArtDocVenta.Dto1, lbReadOnly);
			this._Col_ReadOnly(NomColsArtDocVenta.Dto2, lbReadOnly);
			this._Col_ReadOnly(NomColsArtDocVenta.Dto3, lbReadOnly);
			this._Col_ReadOnly(NomColsArtDocVenta.Dto4, lbReadOnly);
			this._Col_ReadOnly(NomColsArtDocVenta.Dto5, lbReadOnly);
			this._Col_ReadOnly(NomColsArtDocVenta.Dto6, lbReadOnly);
			// Amount columns are locked on every line, whatever the VAT type.
			this._Col_ReadOnly(NomColsArtDocVenta.Importe, true);
			this._Col_ReadOnly(NomColsArtDocVenta.ImporteDivisa, true);
			this._Col_ReadOnly(NomColsArtDocVenta.ImporteDivisaIVA, true);
			this._Col_ReadOnly(NomColsArtDocVenta.ImporteIVA, true);
			// In multi-currency mode the base-currency prices stay locked even on article lines,
			// so prices can be edited only in the currency columns.
			this._Col_ReadOnly(NomColsArtDocVenta.Precio, (bool)(lbReadOnly || _GridMultidivisa));
			this._Col_ReadOnly(NomColsArtDocVenta.PrecioIVA, (bool)(lbReadOnly || _GridMultidivisa));
			this._Col_ReadOnly(NomColsArtDocVenta.PrecioDivisa, lbReadOnly );
			this._Col_ReadOnly(NomColsArtDocVenta.PrecioDivisaIVA, lbReadOnly);
			this._Col_ReadOnly(NomColsArtDocVenta.PuntoVerde, lbReadOnly);
			// For orders, quotes and deposits the served columns are always locked. Cajaserv is
			// touched only when a column literally named "cajaserv" exists.
			if (this._lEsUnPedido || this._lEsUnPresupuesto || this._lEsUnDeposito)
			{
				this._Col_ReadOnly(NomColsArtDocVenta.Servidas, true);
				if(_Grid.Columns.Contains("cajaserv"))
					this._Col_ReadOnly(NomColsArtDocVenta.Cajaserv, true);
			}

		}

		/// <summary>
		/// Locks both base-currency price columns, with and without VAT, whatever line is passed
		/// in.
		/// </summary>
		private void _Bloquejar_Preus_Divisa(Docsven.obveVanLin toLinia)
		{
			this._Col_ReadOnly(NomColsArtDocVenta.Precio, true);
			this._Col_ReadOnly(NomColsArtDocVenta.PrecioIVA, true);

		}

		#region Funciones y Procedimientos para Formatear Columnas tipo NumericUpDown
		private void NumeriUpDownColProperties(DataGridViewNumericUpDownColumn toCol, ewMascara toMascara)
		{
			// Cell values are typed as Decimal, so edits and the mask's number format apply to
			// decimals.
			toCol.ValueType = typeof(Decimal);
			toCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			toCol.DefaultCellStyle.Format = toMascara._Mascara_Net;
			toCol.DecimalPlaces = toMascara._Num_Decimales;
			// The range allows nine integer digits and six decimals, in either sign.
			toCol.Maximum = 999999999.999999M;
			toCol.Minimum = -999999999.999999M;
			toCol.Increment = 1;
			toCol.ThousandsSeparator = false;
			// The column copies the grid's touch-mode setting.
			toCol._Tactil = _Tactil;
		}
		#endregion Funciones y Procedimientos para Formatear Columnas tipo NumericUpDown

	}
}
