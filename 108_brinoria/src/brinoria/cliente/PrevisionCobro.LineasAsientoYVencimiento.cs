using System;
using DataTable = System.Data.DataTable;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.db;
using brinoria.contabilidad;
using brinoria.interficies;
using System.Linq;
namespace brinoria.cliente
{
	public partial class PrevisionCobro : ewMante, IDivisaOperable, IDivisaOperableTipoCambio, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IMarcaImpreso, IPrevisionCobroRECC, IPrevisionRECC
	{
		/// <summary>
  /// Función elaborada para componer aquellas líneas de asiento de tipo DEBE
  /// que hagan uso de la lógica del nuevo uso de divisas en los asientos.
  /// </summary>
  /// <param name="asiento">Asiento desde el que se lanza la rutina</param>
  /// <param name="cuenta">Cuenta a utilizar en la línea de asiento</param>
  /// <param name="definicion">Definición de la línea de asiento</param>
  /// <param name="importe">Importe en moneda de empresa de la línea de asiento</param>
  /// <param name="importediv">Importe en divisa de la línea de asiento</param>
		private void CrearLineaAsientoDEBE(ref Asientos asiento, string cuenta, string definicion, decimal importe, decimal importediv)
		{
			IAsientosLinea asientosLinea = asiento._AddLinea();
			asientosLinea._Cuenta = cuenta;
			asientosLinea._Definicion = definicion;
			// Only one column is filled. Lines in the company currency get the company amount, and
			// any other currency gets the currency amount, which is left to the line to convert.
			if (asientosLinea._Divisa == EW_GLOBAL._Empresa._Moneda)
			{
				asientosLinea._Debe = importe;
			}
			else
			{
				asientosLinea._DebeDiv = importediv;
			}
		}

		/// <summary>
  /// Función elaborada para componer aquellas líneas de asiento de tipo HABER
  /// que hagan uso de la lógica del nuevo uso de divisas en los asientos.
  /// </summary>
  /// <param name="asiento">Asiento desde el que se lanza la rutina</param>
  /// <param name="cuenta">Cuenta a utilizar en la línea de asiento</param>
  /// <param name="definicion">Definición de la línea de asiento</param>
  /// <param name="importe">Importe en moneda de empresa de la línea de asiento</param>
  /// <param name="importediv">Importe en divisa de la línea de asiento</param>
		private void CrearLineaAsientoHABER(ref Asientos asiento, string cuenta, string definicion, decimal importe, decimal importediv)
		{
			IAsientosLinea asientosLinea = asiento._AddLinea();
			asientosLinea._Cuenta = cuenta;
			asientosLinea._Definicion = definicion;
			// Same rule as the debit line: the amount field that is set depends on whether the
			// line's currency is the company currency.
			if (asientosLinea._Divisa == EW_GLOBAL._Empresa._Moneda)
			{
				asientosLinea._Haber = importe;
			}
			else
			{
				asientosLinea._HaberDiv = importediv;
			}
		}

		/// <summary>
		/// Calcula la fecha de vencimiento en función de la fecha de pago indicada y de la fecha de operación.
		/// </summary>
		/// <param name="tdDiaVencimiento">Fecha de operación.</param>
		/// <returns>
		/// Retorna la fecha de vencimiento calculada.
		/// </returns>
		private DateTime Calcular_Fecha_Vencimiento(DateTime? tdDiaPago1, DateTime? tdDiaPago2, DateTime tdDiaVencimiento)
		{
			// With no first payment day, or only a second one, the operation date is returned
			// unchanged.
			DateTime result = tdDiaVencimiento;
			if (tdDiaPago1.HasValue && tdDiaPago2.HasValue)
			{
				// The comparisons are strict, so a due date equal to the second payment day falls
				// through to the last branch and keeps its own date.
				if (tdDiaVencimiento > tdDiaPago1 && tdDiaVencimiento < tdDiaPago2)
				{
					result = Convert.ToDateTime(tdDiaPago2);
				}
				else if (tdDiaVencimiento > tdDiaPago1 && tdDiaVencimiento > tdDiaPago2)
				{
					// Both payment days are already past, so the collection moves to the first
					// payment day of the next month. Example: payment days 10 and 25, due date 28,
					// result is the 10th one month later.
					result = Convert.ToDateTime(tdDiaPago1).AddMonths(1);
				}
				else if (tdDiaVencimiento <= tdDiaPago1)
				{
					result = Convert.ToDateTime(tdDiaPago1);
				}
			}
			else if (tdDiaPago1.HasValue && !tdDiaPago2.HasValue)
			{
				if (tdDiaVencimiento > tdDiaPago1)
				{
					result = Convert.ToDateTime(tdDiaPago1).AddMonths(1);
				}
				else if (tdDiaVencimiento <= tdDiaPago1)
				{
					result = Convert.ToDateTime(tdDiaPago1);
				}
			}
			return result;
		}

		/// <summary>
		/// Comprueba si se puede generar una nueva previsión de cobro con fecha posterior a la indicada.
		/// </summary>
		/// <param name="tdVencimientoAnterior">Vencimiento máximo.</param>
		/// <param name="tdVencimiento">Vencimiento actual.</param>
		/// <param name="tnDiasIntento">Días transcurridos desde el vencimiento anterior.</param>
		/// <returns>Retorna el resultado de la comprobación. True si se puede proponer o False si no se puede proponer.</returns>
		private bool Es_Valido_Vencimiento(DateTime? tdVencimientoAnterior, DateTime? tdVencimiento, ref int tnDiasIntento)
		{
			// With no previous due date, any date is accepted; otherwise it must be strictly later
			// than the previous one.
			bool flag = (tdVencimientoAnterior.HasValue ? new bool?(tdVencimiento > tdVencimientoAnterior) : null).GetValueOrDefault(true);
			if (flag)
			{
				tnDiasIntento = 0;
			}
			else
			{
				// The counter persists through the ref argument, so each rejected attempt adds one
				// day for the caller.
				tnDiasIntento++;
			}
			// After more than 91 rejected attempts the date is accepted anyway, which bounds the
			// caller's search.
			if (tnDiasIntento > 91)
			{
				flag = true;
			}
			return flag;
		}

		/// <summary>
		/// Obtiene las registros (previsiones de cobro) de la tabla 'previ_cl'.
		/// </summary>
		/// <param name="tcEstadoPrevision">Tipo de previsiones a consultar.</param>
		/// <param name="tdtPrevisiones">Tabla con los registros.</param>
		/// <returns>Retorna la consulta correcta por true o incorrecta por false.</returns>
		private bool Consultar_Previsiones(EstadoPrevisiones tcEstadoPrevision, ref DataTable tdtPrevisiones)
		{
			// When no company is set on the record, the fallback company value is used.
			string lcEmpresa = String.IsNullOrWhiteSpace(_Empresa) ? Convert.ToString(_lcEmpresa) : _Empresa;
			string text =
				"Select empresa,periodo,factura,orden,impagado,pendiente From " + DB.SQLDatabase("comunes", "previ_cl") +
				" where empresa =" + DB.SQLString(lcEmpresa);
			if (_dFechaIni != null)
			{
				text = text + " and vencim >= " + DB.SQLString(_dFechaIni);
			}

			if (_dFechaFin != null)
			{
				text = text + " and vencim <= " + DB.SQLString(_dFechaFin);
			}

			if (_Ejercicio != 0)
			{
				text = text + " and periodo =" + DB.SQLString(_Ejercicio);
			}

			if (!String.IsNullOrWhiteSpace(_Factura))
			{

				text = text + " and factura =" + DB.SQLString(_Factura);
			}

			if (!String.IsNullOrWhiteSpace(_Cliente))
			{

				text = text + " and cliente =" + DB.SQLString(_Cliente);
			}

			if (!string.IsNullOrEmpty(_Divisa))
			{
				text += " AND DIVISA = " + DB.SQLString(_Divisa) + " ";
			}

			switch (tcEstadoPrevision)
			{
				case EstadoPrevisiones.Cobradas:
					if (!String.IsNullOrWhiteSpace(string.Concat(_cBancoIni, _cBancoFin)))
					{

						text = text + " and banco >= " + DB.SQLString(_cBancoIni) + " and banco <=" + DB.SQLString(_cBancoFin);
					}

					// A collected forecast is one that has a remittance, a merge, an entry or a
					// promissory note.
					text += " and (remesa!=0 or refundir!='' or asiento=1 or pagare!='') ";
					break;
				case EstadoPrevisiones.Pendientes:
					if (!String.IsNullOrWhiteSpace(string.Concat(_cBancoIni, _cBancoFin)))
					{

						text = text + " and banco_prev >= " + DB.SQLString(_cBancoIni) + " and banco_prev <=" + DB.SQLString(_cBancoFin);
					}

					text += " and asiento=0 and impagado=0 and banco='' and remesa=0 and pagare='' ";
					break;
				case EstadoPrevisiones.Impagadas:
					text += " and impago='S' and impagado!=0 ";
					break;
				case EstadoPrevisiones.Todas:
					if (!String.IsNullOrWhiteSpace(string.Concat(_cBancoIni, _cBancoFin)))
					{
						// With a bank range, "all" matches forecasts whose expected bank or actual
						// bank falls in that range.
						text = text + " and ((banco_prev >= " + DB.SQLString(_cBancoIni) + " and banco_prev <=" + DB.SQLString(_cBancoFin) + ") or (banco >= " + DB.SQLString(_cBancoIni) + " and banco <=" + DB.SQLString(_cBancoFin) + ")) ";
					}
					break;
			}

			text += " order by factura,orden,vencim ";
			// An empty result counts as failure, just like a query error.
			return DB.SQLExec(text, ref tdtPrevisiones) && tdtPrevisiones.Rows.Count > 0;
		}

		/// <summary>
		/// Realiza la contabilización en la previsión. Duplica el registro con reflejo al cobro parcial.
		/// </summary>
		/// <param name="tnImporteEntrega">Importe a cobrar.</param>
		/// <returns>Retorna el resultado de la operación: true (realizada) o false.</returns>
		private bool Contabilizar_Duplicar_Prevision(decimal tnImporteEntrega)
		{
			bool result = false;
			// The remaining amount is measured in the currency of the forecast: the
			// foreign-currency amount when the currency differs from the company currency.
			decimal num = (!EW_GLOBAL._Moneda._Codigo.Equals(_Divisa)) ? _ImporteDiv : _Importe;
			// A payment equal to or larger than the forecast (in absolute value) only saves it; no
			// split happens.
			if (Math.Abs(tnImporteEntrega) < Math.Abs(num))
			{
				decimal num2 = Math.Abs(num) - Math.Abs(tnImporteEntrega);
				// The remainder keeps the negative sign only when both the payment and the
				// forecast are negative. Example: forecast -100, payment -30, remainder -70.
				if (tnImporteEntrega < 0m & num < 0m)
				{
					num2 *= -1m;
				}
				decimal num3;
				if (EW_GLOBAL._Moneda._Codigo.Equals(_Divisa))
				{
					_Importe = tnImporteEntrega;
					_ImporteDiv = tnImporteEntrega;
					num3 = default(decimal);
				}
				else
				{
					_ImporteDiv = tnImporteEntrega;
					// The remainder is converted to the company currency at the forecast's
					// exchange rate and rounded to the company currency decimals. Example:
					// remainder 70 at rate 1.2 with 2 decimals gives 84.00.
					num3 = FUNCTIONS._Round(num2 * _Cambio, _loDivMonedaEmpresa._MascaraImporte._Num_Decimales);
				}
				// The pending value read before recalculating is kept for the new forecast, so the
				// remainder keeps the original pending state.
				int pendiente = _Pendiente;
				_Pendiente = Buscar_Pendiente();
				// The flag must be set before saving and is cleared only after the new record
				// exists, so the save and the order lookup run in partial-payment mode.
				_lCobroParcial = true;
				result = _Save();
				int orden2 = 0;
				if (_lCobroParcial)
				{
					// The new forecast takes the highest order at or above the current one, plus
					// one, so it goes after every existing split of the same invoice. Last throws
					// if that list is empty.
					orden2 = _Lista_Previsiones(EstadoPrevisiones.Todas)
						.Where((PrevisionCobro x) => x._Orden >= _Orden)
						.Select((PrevisionCobro x) => x._Orden).Last<int>();
				}

				PrevisionCobro _loPrevisionCobro = new PrevisionCobro();
				if (EW_GLOBAL._Moneda._Codigo.Equals(_Divisa))
				{
					// In the company currency, the remainder is passed as both the company amount
					// and the currency amount.
					_loPrevisionCobro._New(_Cliente, _Empresa, _Factura, _lCobroParcial ? (orden2 + 1) : Convert.ToInt32(_Numereb), _Impagado, pendiente, num2, Convert.ToDateTime(_Fecha_Emision), Convert.ToDateTime(_Fecha_Vencim), _Divisa, _Num_Banco, _Referencia, _SIIFraMod, (!_Fecha_Operacion.HasValue) ? _Fecha_Operacion : Convert.ToDateTime(_Fecha_Operacion), _Vendedor, _Forma_Pago, _Mandato, _Recc, _Ejercicio, _Cobrador, _Cambio, num2, _Impreso, _Impago, _Concepto, _GuidFactura);
				}
				else
				{
					// In a foreign currency, the converted amount goes in the company-currency
					// argument and the unconverted remainder goes in the currency argument.
					_loPrevisionCobro._New(_Cliente, _Empresa, _Factura, _lCobroParcial ? (orden2 + 1) : Convert.ToInt32(_Numereb), _Impagado, pendiente, num3, Convert.ToDateTime(_Fecha_Emision), Convert.ToDateTime(_Fecha_Vencim), _Divisa, _Num_Banco, _Referencia, _SIIFraMod, (!_Fecha_Operacion.HasValue) ? _Fecha_Operacion : Convert.ToDateTime(_Fecha_Operacion), _Vendedor, _Forma_Pago, _Mandato, _Recc, _Ejercicio, _Cobrador, _Cambio, num2, _Impreso, _Impago, _Concepto, _GuidFactura);
				}
				_lCobroParcial = false;
			}
			else
			{
				result = _Save();
			}
			return result;
		}
	}
}
