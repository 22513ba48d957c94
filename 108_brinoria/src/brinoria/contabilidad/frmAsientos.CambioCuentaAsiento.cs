/*
 * Carries an account change made on one line of a journal entry (asiento) over to the entry's
 * other lines and, depending on the entry kind, to its IVA, retention, EOS, provider and provision
 * data. cambiarCuentaEnOtrasPartesAsiento is the entry point. It branches on
 * _TipoAsientoCambioCuentas, asks the user to confirm, and calls
 * cambioCuentaOContrapartidaEnAsiento to rewrite account and counterpart fields. For invoice and
 * payroll entries it first asks esPosibleCambiarCuentaRegistrosIvaRetEos whether the linked
 * records may change. A negative error code makes it offer only the line-level change instead. The
 * entry is saved only after a confirmed change.
 */
using brinoria.functions;
using brinoria.@global;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
	/// <summary>
	/// Asientos
	/// </summary>
	public partial class frmAsientos : brinoria.formul.FormBaseDocumento
	{
		/// <summary>
		/// For FacturaVenta, FacturaCompra and Nomina, tlParametro1 means the account also appears
		/// as a counterpart and tlParametro2 means it appears in an automatically calculated
		/// register. The other kinds ignore both. A kind matched by no case changes nothing, but
		/// the grids are still refreshed.
		/// </summary>
		private void cambiarCuentaEnOtrasPartesAsiento(string tcCuentaAnterior, string tcCuentaNueva, int tnLiniaAsiento, bool tlParametro1, bool tlParametro2)
		{
			// Set only once the user has confirmed and a change was applied, so a declined dialog
			// never triggers _Save.
			bool llGuardarCambiosAsiento = false;

			Asientos loAsiento = (Asientos)_oAsiento;

			switch (_TipoAsientoCambioCuentas)
			{
				case TipoAsientoCambioCuentas.AnticipoNomina:
				case TipoAsientoCambioCuentas.Otro:
					if (preguntaCambioCuentaAsiento(tcCuentaAnterior, tcCuentaNueva) == DialogResult.Yes)
					{
						// Passing false also rewrites counterparts on lines carrying IVA or
						// retention data. EOS records follow only when the company works with EOS.
						cambioCuentaOContrapartidaEnAsiento(tcCuentaAnterior, tcCuentaNueva, tnLiniaAsiento, false);
						if (EW_GLOBAL._Empresa._TrabajaEOS)
						{
							cambioCuentaRegistrosEos(tcCuentaAnterior, tcCuentaNueva);
						}
						llGuardarCambiosAsiento = true;
					}
					break;

				case TipoAsientoCambioCuentas.FacturaVenta:
				case TipoAsientoCambioCuentas.FacturaCompra:
					bool llLineaConCuentaEnLaContrapartida = tlParametro1;
					bool llLineaConCuentaRegCalculoIvaRetEos = tlParametro2;

					// Counterpart-only case. Passing true leaves counterparts on lines with IVA,
					// exempt or retention register accounts untouched, since those registers are
					// not rewritten here. When both flags are false nothing happens. When
					// tlParametro2 is true, the else branch runs whatever tlParametro1 holds.
					if (llLineaConCuentaEnLaContrapartida && !llLineaConCuentaRegCalculoIvaRetEos)
					{
						if (preguntaCambioCuentaAsiento(tcCuentaAnterior, tcCuentaNueva) == DialogResult.Yes)
						{
							cambioCuentaOContrapartidaEnAsiento(tcCuentaAnterior, tcCuentaNueva, tnLiniaAsiento, true);
							llGuardarCambiosAsiento = true;
						}
					}
					else if (tlParametro2)
					{
						//Hay al menos una línea con la cuenta que se va a modificar en algún tipo de registro de calculo automatico del asiento.

						int lnError = 0;
						// lnError receives -1, -2 or -3 when this returns false, and 0 when it
						// returns true.
						if (esPosibleCambiarCuentaRegistrosIvaRetEos(tcCuentaAnterior, tcCuentaNueva, out lnError))
						{
							if (preguntaCambioCuentaAsiento(tcCuentaAnterior, tcCuentaNueva) == DialogResult.Yes)
							{
								// False here because the registers themselves are rewritten on the
								// next line, so the counterparts on register lines must follow
								// too.
								cambioCuentaOContrapartidaEnAsiento(tcCuentaAnterior, tcCuentaNueva, tnLiniaAsiento, false);
								cambioCuentaRegistrosIvaRetEos(tcCuentaAnterior, tcCuentaNueva);
								if (_TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaCompra)
								{
									// Only purchase entries move the _Proveedor field of their
									// lines to the new account.
									cambioProveedorLineasAsiento(tcCuentaAnterior, tcCuentaNueva);
								}
								// Provisions are moved only on this path, after every blocking
								// check has passed.
								loAsiento._CambioCuentaPrevisiones(tcCuentaAnterior, tcCuentaNueva);
								llGuardarCambiosAsiento = true;
							}
						}
						else
						{
							string lcError = string.Empty;

							// Picks the reason text shown in the fallback dialog. The -2 text
							// names collection or payment depending on the invoice kind.
							switch (lnError)
							{
								case -1:
									lcError = "El asiento está liquidado.";
									break;
								case -2:
									string lcTipoFactura = _TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ?
											"cobro de la factura que ya han sido cobradas" : "pago de la factura que ya han sido pagadas";

									lcError = "Hay previsiones de " + lcTipoFactura + ", o remesadas, o que forman parte de un pagaré o agrupación de previsiones.";
									break;
								case -3:
									string tipoFactura = _TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ? "venta" : "compra";
									lcError = "La nueva cuenta no es una cuenta válida de terceros para factura de " + tipoFactura + ".";
									break;
							}

							// Offers the reduced change with No as the default button. For code -2
							// the message adds that provisions will not change either.
							if (FUNCTIONS._MessageBox(lcError + Environment.NewLine + Environment.NewLine +
									"La cuenta no se podrá cambiar en los registros de IVA, Retención ni EOS" + (lnError == -2 ? " ni previsiones" : "") + "." +
									Environment.NewLine + Environment.NewLine +
									"¿Desea cambiar la cuenta: " + tcCuentaAnterior + " por la cuenta: " + tcCuentaNueva + ", en el resto de registros del asiento?", "Modificación de cuentas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
							{
								// True keeps the counterparts of register lines on the old
								// account, matching the registers that stay unchanged.
								cambioCuentaOContrapartidaEnAsiento(tcCuentaAnterior, tcCuentaNueva, tnLiniaAsiento, true);
								llGuardarCambiosAsiento = true;
							}
						}
					}
					break;
				// Same flow as the invoice kinds, except that it never updates _Proveedor and its
				// messages mention only retention and EOS registers.
				case TipoAsientoCambioCuentas.Nomina:
					bool llLineaConCuentaEnLaContrapartida1 = tlParametro1;
					bool llLineaConCuentaRegCalculoIvaRetEos1 = tlParametro2;

					if (llLineaConCuentaEnLaContrapartida1 && !llLineaConCuentaRegCalculoIvaRetEos1)
					{
						if (preguntaCambioCuentaAsiento(tcCuentaAnterior, tcCuentaNueva) == DialogResult.Yes)
						{
							cambioCuentaOContrapartidaEnAsiento(tcCuentaAnterior, tcCuentaNueva, tnLiniaAsiento, true);
							llGuardarCambiosAsiento = true;
						}
					}
					else if (tlParametro2)
					{
						//Hay al menos una línea con la cuenta que se va a modificar en algún tipo de registro de calculo automatico del asiento.

						int lnError = 0;
						if (esPosibleCambiarCuentaRegistrosIvaRetEos(tcCuentaAnterior, tcCuentaNueva, out lnError))
						{
							if (preguntaCambioCuentaAsiento(tcCuentaAnterior, tcCuentaNueva) == DialogResult.Yes)
							{
								cambioCuentaOContrapartidaEnAsiento(tcCuentaAnterior, tcCuentaNueva, tnLiniaAsiento, false);
								cambioCuentaRegistrosIvaRetEos(tcCuentaAnterior, tcCuentaNueva);
								loAsiento._CambioCuentaPrevisiones(tcCuentaAnterior, tcCuentaNueva);
								llGuardarCambiosAsiento = true;
							}
						}
						else
						{
							string lcError = string.Empty;

							switch (lnError)
							{
								case -1:
									lcError = "El asiento está liquidado.";
									break;
								case -2:
									lcError = "Hay previsiones de pago que ya han sido pagadas, o que estan remesadas, o que forman parte de un pagaré o agrupación de previsiones.";
									break;
								case -3:
									lcError = "La nueva cuenta no es una cuenta válida de terceros para factura de nómina.";
									break;
							}

							if (FUNCTIONS._MessageBox(lcError + Environment.NewLine + Environment.NewLine +
									"La cuenta no se podrá cambiar en los registros de Retención ni EOS" + (lnError == -2 ? " ni previsiones" : "") + "." +
									Environment.NewLine + Environment.NewLine +
									"¿Desea cambiar la cuenta: " + tcCuentaAnterior + " por la cuenta: " + tcCuentaNueva + ", en el resto de registros del asiento?", "Modificación de cuentas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
							{
								cambioCuentaOContrapartidaEnAsiento(tcCuentaAnterior, tcCuentaNueva, tnLiniaAsiento, true);
								llGuardarCambiosAsiento = true;
							}
						}
					}
					break;
			}

			// The grids are refreshed even when nothing was saved, so they show the current line
			// values.
			if (llGuardarCambiosAsiento) loAsiento._Save();
			mantegridLinies.Refresh();
			gridIvaAsientos.Refresh();
		}

		/// <summary>
		/// Rewrites _Proveedor on lines whose provider equals the old account. Lines with a blank
		/// provider never match.
		/// </summary>
		private void cambioProveedorLineasAsiento(string tcCuentaAnterior, string tcCuentaNueva)
		{
			var lineasAsientoConProveedor = ((Asientos)_oAsiento)._Lineas.Where((linia) =>
			{
				return !string.IsNullOrWhiteSpace(linia._Proveedor) && linia._Proveedor == tcCuentaAnterior;
			});

			if (lineasAsientoConProveedor.Count() > 0)
			{
				lineasAsientoConProveedor.ToList().ForEach((linia) =>
				{
					linia._Proveedor = tcCuentaNueva; //la cuenta
				});
			}
		}

		/// <summary>
		/// Checks in a fixed order and stops at the first failure. Any settled register gives -1, a
		/// blocking provision gives -2, and losing third-party status gives -3. Otherwise it
		/// returns true with tnError 0.
		/// </summary>
		bool esPosibleCambiarCuentaRegistrosIvaRetEos(string tcCuentaAnterior, string tcCuentaNueva, out int tnError)
		{
			tnError = 0;

			Asientos loAsiento = (Asientos)_oAsiento;

			int lnCuantosRegIvaConCuentaAnterior = 0;
			int lnCuantosRegIvaONoSujetoComunitari = 0;
			// Sales use the repercutido IVA and retention types. Purchases and payroll use the
			// soportado types.
			eTipoCuenta lneTipoIva = _TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ? eTipoCuenta.IVARepercutido : eTipoCuenta.IVASoportado;
			eTipoCuenta lneTipoRet = _TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ? eTipoCuenta.RetencionRepercutida : eTipoCuenta.RetencionSoportada;
			// Exempt type 1 applies to payroll and sales and 2 to purchases. EOS type 1 applies to
			// sales and 0 to the rest.
			int lnTipoIvaExento = _TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.Nomina || _TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ? 1 : 2;
			int lnTipoEOS = _TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ? 1 : 0;

			// Payroll entries skip all IVA and exempt counts.
			if (_TipoAsientoCambioCuentas != TipoAsientoCambioCuentas.Nomina)
			{
				// Counts settled IVA lines of the matching type that have both an invoice and an
				// account, whichever account they carry. Settled means _Liquidacion or _LiqOp is
				// nonzero.
				lnCuantosRegIvaConCuentaAnterior = loAsiento._Lineas.Where((lin) => lin._EsIva && lin._DatosIva != null &&
						lin._DatosIva._eTipoIVA == lneTipoIva && !string.IsNullOrWhiteSpace(lin._DatosIva._Factura) &&
						!string.IsNullOrWhiteSpace(lin._DatosIva._Cuenta) &&
						(lin._DatosIva._Liquidacion != 0 || lin._DatosIva._LiqOp != 0)).Count();

				// For purchases, the first intra-community IVA line with a nonzero _Orden supplies
				// an order number. Settled IVASoportado intra-community lines whose _Factura
				// equals that number right-aligned in ten characters are also counted. For
				// example, _Orden 42 matches eight spaces followed by "42".
				if (_TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaCompra)
				{
					var lineaIva = loAsiento._Lineas.Where((lin) => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == lneTipoIva &&
						lin._DatosIva._Comunitari && !string.IsNullOrWhiteSpace(lin._DatosIva._Factura) &&
						!string.IsNullOrWhiteSpace(lin._DatosIva._Cuenta) && lin._DatosIva._Orden != 0).FirstOrDefault();

					if (lineaIva != null)
					{
						int lnOrden = lineaIva._DatosIva._Orden;
						lnCuantosRegIvaONoSujetoComunitari += loAsiento._Lineas.Where((lin) => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado &&
							lin._DatosIva._Comunitari && !string.IsNullOrWhiteSpace(lin._DatosIva._Factura) &&
							lin._DatosIva._Factura == lnOrden.ToString().Trim().PadLeft(10, ' ') &&
							!string.IsNullOrWhiteSpace(lin._DatosIva._Cuenta) &&
							(lin._DatosIva._Liquidacion != 0 || lin._DatosIva._LiqOp != 0)).Count();
					}

				}

				// Settled exempt lines of the selected type that have both an invoice and an
				// account.
				lnCuantosRegIvaONoSujetoComunitari += loAsiento._Lineas.Where((lin) => lin._EsIvaExento && lin._DatosIvaExento != null &&
						lin._DatosIvaExento._Tipo == lnTipoIvaExento &&
						!string.IsNullOrWhiteSpace(lin._DatosIvaExento._Factura) &&
						!string.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta) &&
						(lin._DatosIvaExento._Liquidacion != 0 || lin._DatosIvaExento._LiqOp != 0)).Count();
			}

			// Retention counts as settled only through _Liquidacion. _LiqOp is not consulted here.
			int lnCuantosRegRetConCuentaAnterior = loAsiento._Lineas.Where((lin) => lin._EsRetencion && lin._DatosRetencion != null &&
						lin._DatosRetencion._eTipoRet == lneTipoRet &&
						!string.IsNullOrWhiteSpace(lin._DatosRetencion._Factura) &&
						!string.IsNullOrWhiteSpace(lin._DatosRetencion._Cuenta) && lin._DatosRetencion._Liquidacion != 0).Count();

			// EOS records of the selected type that have an account and a nonzero _Liquidacion or
			// _LiqOp. A null _DatosEOS counts as 0.
			int lnCuantosEosConCuentaAnterior = loAsiento._DatosEOS != null ? loAsiento._DatosEOS.Where((lin) =>
							lin._TipoEOS == lnTipoEOS &&
							!string.IsNullOrWhiteSpace(lin._Cuenta) &&
							(lin._Liquidacion != 0 || lin._LiqOp != 0)).Count() : 0;


			int lnCuentasImputacionLiquidadasCaso1 = 0;

			// Payroll sums only retention and EOS. Its IVA and exempt counts stay 0 anyway.
			if (_TipoAsientoCambioCuentas != TipoAsientoCambioCuentas.Nomina)
			{
				lnCuentasImputacionLiquidadasCaso1 = lnCuantosRegIvaConCuentaAnterior + lnCuantosRegIvaONoSujetoComunitari +
					lnCuantosRegRetConCuentaAnterior + lnCuantosEosConCuentaAnterior;
			}
			else
			{
				lnCuentasImputacionLiquidadasCaso1 = lnCuantosRegRetConCuentaAnterior + lnCuantosEosConCuentaAnterior;
			}

			// One settled record is enough to block the change, e.g. counts 0+0+1+0 give -1.
			if (lnCuentasImputacionLiquidadasCaso1 > 0)
			{
				tnError = -1;
				return false;
			}

			// Only reached when nothing is settled, so -1 takes precedence over -2.
			if (loAsiento._ExistenPrevisionesCobPagConCuenta(tcCuentaAnterior))
			{
				tnError = -2;
				return false;
			}

			// Counts IVA, exempt and retention lines whose register account equals the old
			// account, settled or not.
			int lnCuentasImputacionLiquidadasCaso2 = loAsiento._Lineas.Where((lin) => lin._EsIva && lin._DatosIva != null &&
						lin._DatosIva._eTipoIVA == lneTipoIva &&
						!string.IsNullOrWhiteSpace(lin._DatosIva._Cuenta) && lin._DatosIva._Cuenta == tcCuentaAnterior).Count() +
						loAsiento._Lineas.Where((lin) => lin._EsIvaExento && lin._DatosIvaExento != null &&
						lin._DatosIvaExento._Tipo == lnTipoIvaExento &&
						!string.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta) && lin._DatosIvaExento._Cuenta == tcCuentaAnterior).Count() +
						loAsiento._Lineas.Where((lin) => lin._EsRetencion && lin._DatosRetencion != null &&
						lin._DatosRetencion._eTipoRet == lneTipoRet &&
						!string.IsNullOrWhiteSpace(lin._DatosRetencion._Cuenta) && lin._DatosRetencion._Cuenta == tcCuentaAnterior).Count();


			//Si la cuenta anterior es de terceros y la nueva no es de terceros
			if (lnCuentasImputacionLiquidadasCaso2 > 0 &&
						loAsiento._CuentaValidaParaPrevisiones(tcCuentaAnterior) && !loAsiento._CuentaValidaParaPrevisiones(tcCuentaNueva))
			{
				// Raised only when some register holds the old account, the old account is valid
				// for provisions and the new one is not.
				tnError = -3;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the user's Yes or No. No is the default button, so pressing Enter declines.
		/// </summary>
		private DialogResult preguntaCambioCuentaAsiento(string tcCuentaAnterior, string tcCuentaNueva)
		{
			return FUNCTIONS._MessageBox("La cuenta modificada existe en otras líneas del asiento como cuenta y/o contrapartida." + Environment.NewLine + Environment.NewLine +
"¿Desea cambiar la cuenta: " + tcCuentaAnterior + " por la cuenta: " + tcCuentaNueva + ", en el resto de registros del asiento?",
"Modificación de cuentas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
		}

		/// <summary>
		/// Rewrites the account, and then the counterpart, on every line except tnLiniaAsiento.
		/// When tlNoCambiarContrapartidaRegIvaRet is true, lines carrying a register account keep
		/// their counterpart.
		/// </summary>
		private void cambioCuentaOContrapartidaEnAsiento(string tcCuentaAnterior, string tcCuentaNueva, int tnLiniaAsiento, bool tlNoCambiarContrapartidaRegIvaRet)
		{
			Asientos loAsiento = (Asientos)_oAsiento;

			// cambiandoCuentas stays true while the setters below run and is cleared at the end.
			cambiandoCuentas = true;

			var lineasAsientoConCuentaModificada = loAsiento._Lineas.Where((linia) =>
			{
				// The line the user edited is excluded by its _Linea number, so only the other
				// lines are rewritten.
				return linia._Linea != tnLiniaAsiento && linia._Cuenta == tcCuentaAnterior;
			});

			if (lineasAsientoConCuentaModificada.Count() > 0)
			{
				lineasAsientoConCuentaModificada.ToList().ForEach((linia) =>
				{
					linia._Cuenta = tcCuentaNueva; //la cuenta
				});
			}

			var lineasAsientoConContrapartidaModificada = loAsiento._Lineas.Where((linia) =>
			{

				if (linia._Linea != tnLiniaAsiento && linia._ContrapartidaAsiento == tcCuentaAnterior)
				{
					if (tlNoCambiarContrapartidaRegIvaRet)
					{
						// A line qualifies only if none of its IVA, exempt or retention data
						// carries a non-blank account. For example, an _EsIva line whose
						// _DatosIva._Cuenta is filled keeps the old counterpart.
						if ((!linia._EsIva || linia._DatosIva == null || string.IsNullOrWhiteSpace(linia._DatosIva._Cuenta)) &&
							(!linia._EsIvaExento || linia._DatosIvaExento == null || string.IsNullOrWhiteSpace(linia._DatosIvaExento._Cuenta)) &&
							(!linia._EsRetencion || linia._DatosRetencion == null || string.IsNullOrWhiteSpace(linia._DatosRetencion._Cuenta)))
						{
							return true;
						}
						else
						{
							return false;
						}
					}
					else
					{
						return true;
					}
				}
				else
				{
					return false;
				}
			});

			if (lineasAsientoConContrapartidaModificada.Count() > 0)
			{
				lineasAsientoConContrapartidaModificada.ToList().ForEach((linia) =>
				{
					linia._ContrapartidaAsiento = tcCuentaNueva; //la contrapartida
				});
			}
			// Cleared only after both passes have finished.
			cambiandoCuentas = false;
		}
	}
}
