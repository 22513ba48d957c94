/*
 * Maintains an accounting entry line as its credit amount or account changes. It fills automatic
 * counterpart accounts across the entry's lines, recomputes the currency credit amount, and keeps
 * the income/expense (EOS) book row in step. CalcularImporteHaberDiv sets the converted credit and
 * clears the debit when both are set. When the debit ends at zero, it updates related documents.
 * For entry-type lines it then runs the modification pattern and calls
 * RevisarContrapartidaAsiento. That last method works on state shared through _oAsiento and
 * _LineaAsientos._lstLineasFra. ActualizarLineaEOS is independent and falls back to an
 * informational message when it cannot update the book.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.interficies;
using brinoria.contabilidad;
using brinoria.@global;

namespace brinoria.contabilidad
{
	public partial class AsientosLinea : IAsientosLinea, IDivisaOperable
	{
		/// <summary>
		/// Fills _ContrapartidaAsiento in two cases. The first is a balanced default entry of
		/// exactly two lines with no invoices. The second is a balanced sale or purchase invoice
		/// entry whose current line has a blank, automatic counterpart.
		/// </summary>
		private void RevisarContrapartidaAsiento()
		{
			// The Where(...).Count() == 0 test holds only when every line has a blank counterpart
			// and the automatic flag set.
			if (_lEsTipoEntradaAsientos && _oAsiento._TipoAsiento == eTipoAsiento.AsientoDefecto && _oAsiento._Lineas.Count == 2 && _oAsiento._TotalDebe == _oAsiento._TotalHaber && _oAsiento._Lineas.Where(l => !string.IsNullOrWhiteSpace(l._ContrapartidaAsiento) || !((AsientosLinea)l)._lContrapartidaAsientoAutomatica).Count() == 0 && _oAsiento._Facturas.Count == 0)
			{
				// Each line takes the other's account; for accounts A and B, the first line gets B
				// and the last gets A.
				_oAsiento._Lineas.First()._ContrapartidaAsiento = _oAsiento._Lineas.Last()._Cuenta;
				_oAsiento._Lineas.Last()._ContrapartidaAsiento = _oAsiento._Lineas.First()._Cuenta;
			}
			else
			{
				if (_lEsTipoEntradaAsientos && (_oAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaVenta || _oAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaCompra)) // ES LIBRO FACTURA, ASIENTO FACTURABLE
				{
					if (string.IsNullOrWhiteSpace(_ContrapartidaAsiento) && _lContrapartidaAsientoAutomatica && _oAsiento._TotalDebe == _oAsiento._TotalHaber)
					{
						IAsientosLinea loLineaConDatos = null;
						List<IAsientosLinea> loLineas;
						List<IAsientosLinea> loSoloIva;
						// When this returns true and fills _lstLineasFra, both the search and the
						// later assignment are limited to that invoice's lines; otherwise the
						// whole entry is used.
						if (_LineaAsientos._ObtenerDistintasFacturasDelAsiento(_oAsiento, this, false) && _LineaAsientos._lstLineasFra != null) // Busca si hay más de una factura en el asiento
						{
							loLineas =
								_LineaAsientos._lstLineasFra
								.Where(l => _oAsiento._EsProveedor(l._Cuenta) || _oAsiento._EsTrabajador(l._Cuenta) || _oAsiento._EsCliente(l._Cuenta))
								.ToList();
							if (loLineas != null)
							{
								// With at most one supplier, worker or client line, the reference
								// is the last tax line (VAT, exempt or retention, by flag or data
								// object). With two or more, it is the last such party line.
								if (loLineas.Count <= 1) // Si la factura está en una sola línea intenta obtener la contrapartida de un iva o un iva exento
								{
									loSoloIva =
										_LineaAsientos._lstLineasFra
										.Where(l => l._EsIva || ((AsientosLinea)l)._oDatosIVA != null || l._EsIvaExento || ((AsientosLinea)l)._oDatosRetencion != null || l._EsRetencion || ((AsientosLinea)l)._oDatosIvaExento != null)
										.ToList();
									if (loSoloIva != null && loSoloIva.Count > 0)
									{
										loLineaConDatos = loSoloIva.LastOrDefault();
									}
									loSoloIva = null;
								}
								else
								{
									loLineaConDatos = loLineas.LastOrDefault();
								}
							}
							loLineas = null;
						}
						else
						{
							loLineas =
								_oAsiento._Lineas
								.Where(l => _oAsiento._EsProveedor(l._Cuenta) || _oAsiento._EsTrabajador(l._Cuenta) || _oAsiento._EsCliente(l._Cuenta))
								.ToList();
							if (loLineas != null)
							{
								if (loLineas.Count <= 1) // Si la factura está en una sola línea intenta obtener la contrapartida de un iva o un iva exento
								{
									loSoloIva =
										_oAsiento._Lineas
										.Where(l => l._EsIva || ((AsientosLinea)l)._oDatosIVA != null || l._EsIvaExento || ((AsientosLinea)l)._oDatosRetencion != null || l._EsRetencion || ((AsientosLinea)l)._oDatosIvaExento != null)
										.ToList();
									if (loSoloIva != null && loSoloIva.Count > 0)
									{
										loLineaConDatos = loSoloIva.LastOrDefault();
									}
									loSoloIva = null;
								}
								else
								{
									loLineaConDatos = loLineas.LastOrDefault();
								}
							}
							loLineas = null;
						}
						if (loLineaConDatos != null)
						{
							// The account is chosen by priority: VAT data, then retention data,
							// then exempt data, then the line's own account if it is a party
							// account. The first non-blank one wins.
							string lcCuenta = string.Empty;

							// Saco la cuenta principal para utilizar como contrapartida
							if (loLineaConDatos._EsIva || ((AsientosLinea)loLineaConDatos)._oDatosIVA != null)
							{
								lcCuenta = loLineaConDatos._DatosIva._Cuenta;
							}
							if (string.IsNullOrWhiteSpace(lcCuenta))
						{
							if (loLineaConDatos._EsRetencion || ((AsientosLinea)loLineaConDatos)._oDatosRetencion != null)
								{
								lcCuenta = loLineaConDatos._DatosRetencion._Cuenta;
							}
							}
							if (string.IsNullOrWhiteSpace(lcCuenta))
							{
							if (loLineaConDatos._EsIvaExento || ((AsientosLinea)loLineaConDatos)._oDatosIvaExento != null)
								{
								lcCuenta = loLineaConDatos._DatosIvaExento._Cuenta;
							}
							}
							if (string.IsNullOrWhiteSpace(lcCuenta))
							{
								if (_oAsiento._EsProveedor(loLineaConDatos._Cuenta) || _oAsiento._EsTrabajador(loLineaConDatos._Cuenta) || _oAsiento._EsCliente(loLineaConDatos._Cuenta))
								{
									lcCuenta = loLineaConDatos._Cuenta;
								}
							}
							// Only lines whose counterpart is blank and automatic, whose account
							// differs from the chosen one, and which are not party accounts are
							// filled. Lines already set are left untouched.
							if (!string.IsNullOrWhiteSpace(lcCuenta))
							{
								// Una vez encontrada la cuenta a la que trasladar la contrapartida, la añado a las líneas correspondientes

								if (_LineaAsientos._lstLineasFra != null)
								{
									List<IAsientosLinea> loLineas2 = _LineaAsientos._lstLineasFra.Where(l => string.IsNullOrWhiteSpace(l._ContrapartidaAsiento) && ((AsientosLinea)l)._lContrapartidaAsientoAutomatica && l._Cuenta != lcCuenta && !_oAsiento._EsProveedor(l._Cuenta) && !_oAsiento._EsTrabajador(l._Cuenta) && !_oAsiento._EsCliente(l._Cuenta)).ToList();

									if (loLineas2 != null) { loLineas2.ForEach(r => r._ContrapartidaAsiento = lcCuenta); }
								}
								else
								{
									List<IAsientosLinea> loLineas2 = _oAsiento._Lineas.Where(l => string.IsNullOrWhiteSpace(l._ContrapartidaAsiento) && ((AsientosLinea)l)._lContrapartidaAsientoAutomatica && l._Cuenta != lcCuenta && !_oAsiento._EsProveedor(l._Cuenta) && !_oAsiento._EsTrabajador(l._Cuenta) && !_oAsiento._EsCliente(l._Cuenta)).ToList();

									if (loLineas2 != null) { loLineas2.ForEach(r => r._ContrapartidaAsiento = lcCuenta); }
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// tnHaber is the new credit; tnOldHaber is passed on to the modification pattern.
		/// </summary>
		private void CalcularImporteHaberDiv(decimal tnHaber, decimal tnOldHaber)
		{
			// Setting both _OldVal and _NewVal leaves no pending change. In the base currency, or
			// with no currency, the amount is copied; otherwise it is converted from base to the
			// line currency at _Cambio.
			if (_llConversion) // REVISAMOS SI HAY UNA CONVERSIÓN POR DIVISA ACTIVA
			{
				if (_Divisa == EW_GLOBAL._Moneda._Codigo || string.IsNullOrWhiteSpace(_Divisa))
				{
					_nHaberDiv._OldVal = _nHaberDiv._NewVal = tnHaber;
				}
				else
				{
					_nHaberDiv._OldVal = _nHaberDiv._NewVal = Divisa._Convertir_Importe_Moneda(tnHaber, EW_GLOBAL._Moneda._Codigo, _Divisa, _Cambio);
				}
			}
			else // ME ENCUENTRO EN UNA DIVISA LINEAL
			{
				// On a linear currency, the rate is recomputed from the current base and currency
				// credit instead.
				if (_Divisa != EW_GLOBAL._Moneda._Codigo)
				{
					ActualizarCambioLineal(_Haber, _HaberDiv);
				}
			}
			// Captured before the debit can be cleared, so the pattern receives the previous
			// debit, in currency or in base depending on _Multidivisa.
			decimal lnDebeDiv = this._Multidivisa ? _DebeDiv : _Debe;
			// True when both the new credit and the current debit are nonzero. For example, debit
			// 100 and new credit 80 make both flags true and zero the debit; a new credit of 100
			// leaves the second flag false.
			bool lbNoHayDebe = tnHaber != decimal.Zero && this._Debe != decimal.Zero;
			bool lbHaberDistintoDebe = lbNoHayDebe && tnHaber != this._Debe;

			if (lbNoHayDebe)
			{
				this._Debe = decimal.Zero;
			}
			// This also runs when the debit was already zero.
			if (this._Debe == decimal.Zero)
			{
				ActualizarCambiosDocumentosRelacionados(lbNoHayDebe, lbHaberDistintoDebe);
			}
				if (this._lEsTipoEntradaAsientos && this._Debe == decimal.Zero)
				{
					// The pattern runs first, so counterparts are computed on the lines as the
					// pattern leaves them.
					_oAsiento._oPatrones._EjecutarPatron(eTipoPatron.PatronModificacionGastoIngreso, _oAsiento, this, eAccionAsientos.Nada, lnDebeDiv, tnOldHaber);
					RevisarContrapartidaAsiento();
				}
		}

		/// <summary>
		/// A decimal toCampo is the previous amount of the changed field; other values only reach
		/// the unlink or warning paths.
		/// </summary>
		private void ActualizarLineaEOS(AsientosLinea toAsientosLinea, object toCampo) // Se actualiza la línea del EOS de gasto/ingreso si existe
		{
			bool lbDesvincular = false, lbHaberDebe = false;
			if (!EW_GLOBAL._Empresa._TrabajaEOS)
				return;

			if (toAsientosLinea == null)
				return;

			if (_oAsiento == null || _oAsiento._DatosEOS == null || (_oAsiento._DatosEOS != null && _oAsiento._DatosEOS.Count <= 0))
				return;
				// Convert.ToString turns a null into an empty string, so the length checks below
				// hold.
				string lcOldCuenta = Convert.ToString(toAsientosLinea._ewCampoCuenta._OldVal);
				string lcNewCuenta = Convert.ToString(toAsientosLinea._ewCampoCuenta._NewVal);
				if (lcOldCuenta.Length <= 0 && lcNewCuenta.Length <= 0)
					return;

				// Accounts are classed by their first character against the global lists. Expenses
				// are checked first, so the new value is taken from _Debe for expenses and from
				// _Haber otherwise.
				bool lbNewCtaIngresosGastos = lcNewCuenta.Length > 0 && EW_GLOBAL._CtasGastosEOS.Contains(Convert.ToString(lcNewCuenta[0]));
				bool lbNewCtaIngresos = lcNewCuenta.Length > 0 && EW_GLOBAL._CtasIngresosEOS.Contains(Convert.ToString(lcNewCuenta[0]));
				// If the new account is neither kind but the old one was, the linked rows are
				// deleted and the user is warned.
				if (!lbNewCtaIngresosGastos && !lbNewCtaIngresos)
				{
					bool lbOldCtaIngresosGastos = lcOldCuenta.Length > 0 && EW_GLOBAL._CtasGastosEOS.Contains(Convert.ToString(lcOldCuenta[0]));
					bool lbOldCtaIngresos = lcOldCuenta.Length > 0 && EW_GLOBAL._CtasIngresosEOS.Contains(Convert.ToString(lcOldCuenta[0]));
					if (!lbOldCtaIngresosGastos && !lbOldCtaIngresos)
						return;
					else
					{
						//Se cambia de cuenta con número a la cuenta origen sin número, Desvincular de ingresos/gastos si estuviera vinculado
						lbDesvincular = true;
						lbHaberDebe = true;
					}
				}

				// EOS rows are matched to the line through _Asi.
				var loLinea = _oAsiento._DatosEOS.Where(lin => lin._Asi == toAsientosLinea._Asi).ToList();
				if (loLinea != null && loLinea.Count() > 0)
				{
					if (lbDesvincular)
					{
						// Deletes from the end of the snapshot list.
						for (int i = loLinea.Count() - 1; i >= 0; i--)
							loLinea[i]._Delete();
					}
					else
					{
						var loDatoEOS = loLinea.First();
						if (toCampo is decimal)
						{
							decimal lcOldValue = Convert.ToDecimal(toCampo);
							decimal lcNewValue = lbNewCtaIngresosGastos ? toAsientosLinea._Debe : toAsientosLinea._Haber;
							// Updates only when the stored base equals the old amount. For
							// example, base 50, old 50 and a new debit of 60 save a base of 60;
							// any mismatch warns instead.
							if (loDatoEOS._BaseImponible == lcOldValue)    //Se actualiza el campo que corresponda al importe en función de cuál era el origen
							{
								loDatoEOS._BaseImponible = lcNewValue;
								loDatoEOS._Save();
							}
							else
								lbHaberDebe = true;
						}
					}
				}
				else
					lbHaberDebe = true;

				// Reached after unlinking, when no row matches, or on a base mismatch.
				if (lbHaberDebe)
				{
					_oAsiento._MessageBox("La información del libro de ingresos y gastos no se ha actualizado con este cambio, deberá acceder a la pantalla para actualizarlo manualmente.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.No);
				}
		}
	}
}
