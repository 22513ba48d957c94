/*
 * Posts the collection of a customer payment forecast as an accounting entry: one credit line for
 * the customer and, for each receiving bank account, commission debits plus a bank debit for the
 * net amount. The entry is either created and saved here or appended to one the caller supplies,
 * who then saves it. After a self-saved entry, exchange differences are posted when the collection
 * rate differs from the forecast's rate. They go either into a separate saved entry or, through
 * the list overload, into the caller's batch. Addon hooks run before and after posting.
 */
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;

namespace brinoria.cliente
{
	public partial class PrevisionCobro : ewMante, IDivisaOperable, IDivisaOperableTipoCambio, IDocumentoImprimible, ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.IMarcaImpreso, brinoria.interficies.IPrevisionCobroRECC, brinoria.interficies.IPrevisionRECC
	{
		/// <summary>
		/// Each dictionary key is a bank account; Item1 is the gross amount received there and
		/// Item2 lists commissions, whose Item1 is the amount and Item3 the account charged.
		/// Returns false when validation or saving fails.
		/// </summary>
		public bool _Contabilizar(Dictionary<string, Tuple<decimal, List<Tuple<decimal, string, string>>>> tdicCobros,
								DateTime tdFecha, decimal tnCambio, Asientos toAsiento = null)
		{
			Asientos loAsientos;
			decimal lnImporteTotalEntrega = 0;
			IAsientosLinea loLin;

			_Addons_Contabilizar(TipoExecute.Before, tdicCobros, tdFecha, tnCambio, toAsiento);

			foreach (KeyValuePair<string, Tuple<decimal, List<Tuple<decimal, string, string>>>> item in tdicCobros)
			{
				// The gross total across all banks is validated, credited to the customer, and
				// passed on for exchange differences and duplication.
				lnImporteTotalEntrega += item.Value.Item1;
			}

			if (!Contabilizar_Comprobacion(tdFecha, lnImporteTotalEntrega)) { return false; }

			if (toAsiento == null)
			{ loAsientos = new Asientos { _Fecha = tdFecha, _Divisa = _Divisa, _Cambio = _Cambio }; }
			else
			{ loAsientos = toAsiento; }

			// When the supplied entry already has lines, its first line is taken as the customer
			// line and amounts are added with +=, so repeated calls accumulate into one credit.
			if (loAsientos._Lineas.Count <= 0)
			{
				loLin = loAsientos._AddLinea();
				loLin._Cuenta = _Cliente;
				loLin._Definicion = "Cobro FRA. " + _Factura.Trim() + "/" + _Orden.ToString().Trim();

				if (!string.IsNullOrWhiteSpace(_Referencia)) { loLin._Referencia = _Referencia; }
			}
			else
			{
				loLin = loAsientos._Lineas.First();
			}
			// Company currency goes to _Haber; any other currency goes to the foreign-currency
			// column _HaberDiv.
			if (loAsientos._Divisa == EW_GLOBAL._Empresa._Moneda)
			{ loLin._Haber += lnImporteTotalEntrega; }
			else
			{ loLin._HaberDiv += lnImporteTotalEntrega; }

			foreach (KeyValuePair<string, Tuple<decimal, List<Tuple<decimal, string, string>>>> item in tdicCobros)
			{
				decimal lnTemp = item.Value.Item1;

				if (item.Value.Item2 != null && item.Value.Item2.Count > 0)
				{
					foreach (Tuple<decimal, string, string> itemC in item.Value.Item2)
					{
						IAsientosLinea loLinComision = loAsientos._AddLinea();
						loLinComision._Cuenta = itemC.Item3;
						loLinComision._Definicion = "COMISIONES " + itemC.Item3;

						if (loAsientos._Divisa == EW_GLOBAL._Empresa._Moneda)
						{
							loLinComision._Debe = itemC.Item1;
							loLinComision._Cambio = 1;
						}
						else
						{
							// Converted at the forecast rate, for example 15 at rate 1.1 with two
							// decimals gives _Debe 16.50 and _DebeDiv 15.
							loLinComision._Debe = FUNCTIONS._Round(itemC.Item1 * _Cambio, _loDivMonedaEmpresa._MascaraImporte._Num_Decimales);
							loLinComision._DebeDiv = itemC.Item1;
							loLinComision._Cambio = _Cambio;
						}

						// Commissions reduce the bank amount, for example 1000 received with
						// commissions 15 and 5 leaves a bank debit of 980, and 980+15+5 balances
						// the 1000 credit.
						lnTemp -= itemC.Item1;

						if (!string.IsNullOrWhiteSpace(_Referencia)) { loLinComision._Referencia = _Referencia; }
					}
				}


				// _Banco ends up holding the last non-blank key and becomes the bank account of
				// the exchange-difference line.
				if (!string.IsNullOrWhiteSpace(item.Key)) { _Banco = item.Key; }

				IAsientosLinea loLinBanco = loAsientos._AddLinea();
				loLinBanco._Cuenta = item.Key;
				loLinBanco._Definicion = "Cobro FRA. " + _Factura.Trim() + "/" + _Orden.ToString().Trim();

				if (loAsientos._Divisa == EW_GLOBAL._Empresa._Moneda)
				{
					loLinBanco._Debe = lnTemp;
					loLinBanco._Cambio = 1;
				}
				else
				{
					loLinBanco._Debe = FUNCTIONS._Round(lnTemp * _Cambio, _loDivMonedaEmpresa._MascaraImporte._Num_Decimales);
					loLinBanco._Cambio = _Cambio;
				}

				// These run after the branch, so the bank line always ends with _DebeDiv as the
				// net amount and _Cambio as the forecast rate, in either currency.
				loLinBanco._DebeDiv = lnTemp;
				loLinBanco._Cambio = _Cambio;

				if (!string.IsNullOrWhiteSpace(_Referencia)) { loLinBanco._Referencia = _Referencia; }
            }

			// Only an entry created here is saved and followed by exchange differences; a supplied
			// entry is left for the caller.
			if (toAsiento == null)
			{
				if (!loAsientos._Save())
				{
					// Adds a final period only when the error text lacks one, so "Cuenta
					// bloqueada" becomes "Cuenta bloqueada." and an empty message becomes ".".
					string lcEnd = (!string.IsNullOrEmpty(loAsientos._Mensaje_Error) && loAsientos._Mensaje_Error.Trim().EndsWith(".")) ? "" : ".";
					lcEnd = loAsientos._Mensaje_Error + lcEnd;

					// With a linked form the error is shown in a message box; otherwise it is kept
					// in _Error_Message for the caller.
					if (_LinkForm)
					{
						FUNCTIONS._MessageBox("No se ha contabilizado la previsión. " + Environment.NewLine + lcEnd, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
					}
					else
					{
						_Error_Message = "No se ha contabilizado la previsión. " + lcEnd;
					}
					return false;
				}

				// _GenerarDiferenciasCobro acts as the force flag, skipping the confirmation
				// question when true.
				_GeneraDiferenciasCambio(tdFecha, lnImporteTotalEntrega, tnCambio, _GenerarDiferenciasCobro);
            }

			_Asiento = true;
            _Fecha_Cobro = tdFecha;
			// The entry number is read from the first line of the entry.
			_Asi = loAsientos._Lineas[0]._Asi.Trim();

			bool retorno = Contabilizar_Duplicar_Prevision(lnImporteTotalEntrega);

            _Addons_Contabilizar(TipoExecute.After, tdicCobros, tdFecha, tnCambio, toAsiento);

            return retorno;
		}

		public void _GeneraDiferenciasCambio(DateTime tdFecha, decimal lnImporteEntrega, decimal tnCambio, bool tlForzar = false)
		{
			// Nothing happens when the collection rate equals the forecast rate; otherwise the
			// question defaults to No unless forced.
			if (tnCambio != _Cambio)
			{
                if (tlForzar || (Gestionar_Pregunta("Se han detectado diferencias de cambio." + Environment.NewLine + "¿Desea contabilizar dichas diferencias?",
						 MessageBoxButtons.YesNo, DialogResult.No) == DialogResult.Yes))
				{
                    AsientosCobrosGenerador loGenerador = new AsientosCobrosGenerador
					{
						_Fecha = tdFecha
					};

					List<IAsientosPrevisionesGeneradorLinea> loList = new List<IAsientosPrevisionesGeneradorLinea>();

					AsientosCobrosGeneradorLinea loLin = new AsientosCobrosGeneradorLinea(loGenerador)
					{
						_Automatico = true,
						_Cuenta = _Cliente,
						_CuentaBancaria = _Banco,
						_DefinicionAsiento = "DIFERENCIAS DE CAMBIO COBRO FRA. " + _Factura.Trim() + "/" + _Orden.ToString(),
						_Factura = _Factura,
						_Orden_Numereb = _Orden,
						_Entrega = lnImporteEntrega,
						_Cambio = tnCambio,
						_Importe = _Importe,
						_Emision = _Fecha_Emision,
						_Prevision = true,
						_Periodo = _Ejercicio,
						_Pendiente = _Pendiente,
						_Vencimiento = _Fecha_Vencim,
						_Divisa = _Divisa,
						_CambioPrevision = _Cambio,
						_Referencia = _Referencia
                    };

					loList.Add(loLin);

					// The single line is turned into its own exchange-difference entry, dated on
					// the collection date and saved.
					Asientos loAsiDiferenciasCambio = CONTABILIDAD._AsientoDiferenciasCambio(loList);
					loAsiDiferenciasCambio._Fecha = tdFecha;
					loAsiDiferenciasCambio._Save();
				}
			}
		}

		/// <summary>
		/// Fills the caller's line and appends it to the caller's list without saving, so several
		/// forecasts can be gathered into one exchange-difference entry.
		/// </summary>
		public void _GeneraDiferenciasCambio(DateTime tdFecha, decimal lnImporteEntrega, decimal tnCambio, 
							AsientosCobrosGeneradorLinea loLin, List<IAsientosPrevisionesGeneradorLinea> loList,
                            bool tlForzar = false, bool tlFinal = false)
		{
			if (tnCambio != _Cambio)
			{
				if (tlForzar || (Gestionar_Pregunta("Se han detectado diferencias de cambio." + Environment.NewLine + "¿Desea contabilizar dichas diferencias?",
						MessageBoxButtons.YesNo, DialogResult.No) == DialogResult.Yes))
				{
					loLin._Automatico = true;
					loLin._Cuenta = _Cliente;
					loLin._CuentaBancaria = _Banco;
					loLin._DefinicionAsiento = "DIFERENCIAS DE CAMBIO COBRO FRA. " + _Factura.Trim() + "/" + _Orden.ToString();
					loLin._Factura = _Factura;
					loLin._Orden_Numereb = _Orden;
					loLin._Entrega = lnImporteEntrega;
					loLin._Cambio = tnCambio;
					loLin._Importe = _Importe;
					loLin._Emision = _Fecha_Emision;
					loLin._Prevision = true;
					loLin._Periodo = _Ejercicio;
					loLin._Pendiente = _Pendiente;
					loLin._Vencimiento = _Fecha_Vencim;
					loLin._Divisa = _Divisa;
					loLin._CambioPrevision = _Cambio;
					loLin._Referencia = _Referencia;

					loList.Add(loLin);
				}
			}
		}

		public bool _ExisteCuenta(string Cliente)
		{
            // A null or blank lookup result for the account code in CUENTAS counts as a missing
            // account.
            if (string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("CUENTAS", "CODIGO", Cliente, "CODIGO", "GESTION"))))
			{
				_Error_Message = "No se ha contabilizado la previsión porque no existe la cuenta contable: " + Cliente;
				return false;
			}
			return true;
		}

		public bool _Contabilizar(string tcBanco, DateTime tdFecha, decimal tnImporteEntrega, Asientos toAsiento = null)
		{
			_Addons_Contabilizar(TipoExecute.Before, tcBanco, tdFecha, tnImporteEntrega, toAsiento);

			// Uses the forecast's own _Cambio as the collection rate.
			bool a = _Contabilizar(tcBanco, tdFecha, tnImporteEntrega, _Cambio, toAsiento);

			_Addons_Contabilizar(TipoExecute.After, tcBanco, tdFecha, tnImporteEntrega, toAsiento);

			return a;
		}

    }
}
