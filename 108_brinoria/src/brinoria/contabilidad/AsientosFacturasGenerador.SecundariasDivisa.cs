/*
 * Checks how the currency amounts of an entry's secondary lines were spread over analytic plans,
 * and reports problems as text. RevisarImporteSecundariasDivisa compares each secondary line's
 * currency amount with the stored totals for plan 1 and plan 2 and collects the accounts that
 * fail. MensajeNivelAnalitico turns each list into a sentence and appends it to _Error_Message or
 * _Warning_Message. _FechaFactura separately rejects invoice dates that fall in a closed month.
 */
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace brinoria.contabilidad
{
	public partial class AsientosFacturasGenerador : IAsientosFacturasGenerador, IDivisaOperable, INotifyPropertyChanged, IDualShowMode, IAddons
	{
		/// <summary>
		/// With tlAddBloqueantes false it flags lines whose amount was not distributed at all
		/// (total zero), as warnings; with true it flags lines partly distributed with a wrong
		/// nonzero total, as errors.
		/// </summary>
		private bool RevisarImporteSecundariasDivisa(bool tlAddBloqueantes = false)
		{
			bool llReturn = true;
			// When the global flag is off nothing is checked and the method returns true.
			if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")))
			{
				decimal lnImporteNivelAnalitico;
				List<string> lstPlan1 = new List<string>();
				List<string> lstPlan2 = new List<string>();

				foreach (var tlDebeHaberSecundaria in _oAsientoTemporal._Lineas.Where(lin => lin._Secundaria))
				{
					List<string> tlst = new List<string>(PlanesAnaliticos(tlDebeHaberSecundaria._Cuenta));
					if (!string.IsNullOrWhiteSpace(tlDebeHaberSecundaria._PlanContable1))
					{
						if (tlDebeHaberSecundaria._TotalNivelesAnaliticos.ContainsKey(tlDebeHaberSecundaria._PlanContable1))
						{
							lnImporteNivelAnalitico = tlDebeHaberSecundaria._TotalNivelesAnaliticosDivisa[tlDebeHaberSecundaria._PlanContable1][1];
							// A line is flagged when its currency amount differs from the stored
							// total and that total matches the mode: for example, 100 with total 0
							// is flagged only as a warning, and 100 with total 80 only as an
							// error.
							if (tlDebeHaberSecundaria._DebeDiv + tlDebeHaberSecundaria._HaberDiv != lnImporteNivelAnalitico && (tlAddBloqueantes ? lnImporteNivelAnalitico != 0 : lnImporteNivelAnalitico == 0))
							{
								lstPlan1.Add(tlDebeHaberSecundaria._Cuenta);
							}
							else
							{
								// If the first total matches the amount or is of the other kind,
								// the second stored total gets the same test.
								lnImporteNivelAnalitico = tlDebeHaberSecundaria._TotalNivelesAnaliticosDivisa[tlDebeHaberSecundaria._PlanContable1][2];
								if (tlDebeHaberSecundaria._DebeDiv + tlDebeHaberSecundaria._HaberDiv != lnImporteNivelAnalitico)
								{
									if (tlAddBloqueantes ? lnImporteNivelAnalitico != 0 : lnImporteNivelAnalitico == 0)
									{
										lstPlan1.Add(tlDebeHaberSecundaria._Cuenta);
									}
								}
							}

							if (tlst.Contains(tlDebeHaberSecundaria._PlanContable1))
							{
								tlst.Remove(tlDebeHaberSecundaria._PlanContable1);
							}
						}
					}

					if (!string.IsNullOrWhiteSpace(tlDebeHaberSecundaria._PlanContable2))
					{
						if (tlDebeHaberSecundaria._TotalNivelesAnaliticos.ContainsKey(tlDebeHaberSecundaria._PlanContable2))
						{
							lnImporteNivelAnalitico = tlDebeHaberSecundaria._TotalNivelesAnaliticosDivisa[tlDebeHaberSecundaria._PlanContable2][1];
							if (tlDebeHaberSecundaria._DebeDiv + tlDebeHaberSecundaria._HaberDiv != lnImporteNivelAnalitico && (tlAddBloqueantes ? lnImporteNivelAnalitico != 0 : lnImporteNivelAnalitico == 0))
							{
								lstPlan2.Add(tlDebeHaberSecundaria._Cuenta);
							}
							else
							{
								lnImporteNivelAnalitico = tlDebeHaberSecundaria._TotalNivelesAnaliticosDivisa[tlDebeHaberSecundaria._PlanContable2][2];
								if (tlDebeHaberSecundaria._DebeDiv + tlDebeHaberSecundaria._HaberDiv != lnImporteNivelAnalitico)
								{
									if (tlAddBloqueantes ? lnImporteNivelAnalitico != 0 : lnImporteNivelAnalitico == 0)
									{
										lstPlan2.Add(tlDebeHaberSecundaria._Cuenta);
									}
								}
							}

							if (tlst.Contains(tlDebeHaberSecundaria._PlanContable2))
							{
								tlst.Remove(tlDebeHaberSecundaria._PlanContable2);
							}
						}
					}
					tlst.Clear();
				}
				llReturn = MensajeNivelAnalitico("1", lstPlan1, tlAddBloqueantes, tlDivisa: true);
				// The second call comes before the && so both plans add their messages even if
				// plan 1 already failed.
				llReturn = MensajeNivelAnalitico("2", lstPlan2, tlAddBloqueantes, tlDivisa: true) && llReturn;
			}
			return llReturn;
		}

		private bool MensajeNivelAnalitico(string tcPlan, List<string> tlstCuentas, bool tlAddBloqueantes = false, bool tlDivisa = false)
		{
			if (tlstCuentas.Count == 0)
			{
				return true;
			}
			// An account on several flagged lines is named only once, and the count picks singular
			// or plural wording.
			var lstCuentas = tlstCuentas.Distinct();
			int lnCountCuentas = lstCuentas.Count();

			if (lnCountCuentas > 0)
			{
				string lcMensaje;
				if (tlAddBloqueantes)
					lcMensaje = $"El importe del nivel analítico del plan contable {tcPlan} no coincide con el importe de la línea del asiento. Revise {(lnCountCuentas == 1 ? "la cuenta " : "las cuentas ")}";
				else
					lcMensaje = $"No se ha repartido el importe del nivel analítico del plan contable {tcPlan}. Revise {(lnCountCuentas == 1 ? "la cuenta " : "las cuentas ")}";

				int i = 1;
				foreach (string Cuenta in lstCuentas)
				{
					//La primera iteración no lo ponemos, en la segunda ponemos ", " i en la última iteración " y " de forma genérica, así evitamos tener que saber si es la primera, segunda o última
					if (i > 1)
					{
						// Accounts A, B and C become "A, B y C": a comma before each later account
						// and " y " before the last.
						lcMensaje += lnCountCuentas == i ? " y " : ", ";
					}
					lcMensaje += Cuenta;
					i++;
				}
				// The currency symbol is taken from _oDivisa for currency checks, otherwise from
				// the global currency only when _llDivisa is set.
				if (tlDivisa)
				{
					lcMensaje = $"{lcMensaje}({_oDivisa._ObtenerSimboloDivisa()})";
				}
				else if (_llDivisa)
				{
					lcMensaje = $"{lcMensaje}({EW_GLOBAL._Moneda._ObtenerSimboloDivisa()})";
				}
				lcMensaje += ".";

				if (tlAddBloqueantes)
				{
					// Messages are appended with no separator, so both plan messages end up in one
					// string.
					_Error_Message += lcMensaje;
				}
				else
				{
					_Warning_Message += lcMensaje;
				}

				return false;
			}

			return true;
		}

		protected virtual bool _FechaFactura()
		{
			if (FUNCTIONS._Comprovar_Mes_Cerrado(_Fecha_Factura))
			{
				// Unlike the analytic messages, this one replaces any earlier error text.
				_Error_Message = "La fecha de la factura pertenece a un mes cerrado." + Environment.NewLine + "La fecha no es válida.";
				return false;
			}

			return true;
		}
	}
}
