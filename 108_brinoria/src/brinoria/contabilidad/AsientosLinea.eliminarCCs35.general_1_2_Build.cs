/*
 * Decides whether the supported-VAT lines of the parent entry `_oAsiento` are balanced by lines of
 * type `Defecto` with the same VAT code. It compares their counts and their summed VAT, and falls
 * back to a `tipo_iva` lookup on `iva_cee` for manual entries under automatic proposal. It also
 * sets a blocking message when an account's kind clashes with the entry's invoice type, and copies
 * the entry-level counterpart account onto manually entered invoice lines. Every member reads the
 * parent entry and its `_Lineas`, so each assumes `_oAsiento` is set when it gets past its own
 * guards.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.contabilidad
{
	public partial class AsientosLinea : IAsientosLinea, IDivisaOperable
	{
		/// <summary>
		/// Returns false when the parent entry has no `_LineasIVA`. The caller's `tnImporte` is
		/// replaced in the supported-VAT branch and kept in the other branch, where it is compared
		/// with the summed VAT of the matched lines.
		/// </summary>
		protected internal bool _EquivalenteComunitario(eTipoCuenta teTipoLinea, string tcTipoIVA, decimal tnImporte)
		{
			bool result = false;
			// Holds the summed VAT of the matched lines and starts at zero.
			decimal d = new decimal(0, 0, 0, isNegative: false, 1);
			bool result2 = false;
			if (_oAsiento._LineasIVA != null)
			{
				string lcFactura = _Factura.Trim().PadLeft(10);
				if (_oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
				{
					// Purchase invoices are padded to `_nLongFactCompra` instead of 10, but every
					// comparison below trims both sides.
					lcFactura = _Factura.Trim().PadLeft(_nLongFactCompra);
				}
				if (teTipoLinea == eTipoCuenta.IVASoportado)
				{
					IEnumerable<IAsientosLinea> source = _oAsiento._Lineas.Where((IAsientosLinea lin) => lin._EsIva && lin._DatosIva != null && (lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado) && lin._DatosIva._TipoIva == tcTipoIVA && (string.IsNullOrWhiteSpace(lcFactura) || lin._DatosIva._Factura.Trim() == lcFactura.Trim()));
					int num = 0;
					if (source != null)
					{
						// Example: two matching supported lines with VAT 10 and 5, and this line
						// not yet a VAT line with VAT 3, gives `tnImporte` = 18, and `num` counts
						// the deductible matches plus one.
						tnImporte = source.Sum((IAsientosLinea lin) => lin._DatosIva._IVA) + ((!_EsIva) ? _oDatosIVA._IVA : 0.0m);
						num = source.Where((IAsientosLinea l) => !l._DatosIva._ProrrataNoDeducible).Count() + ((!_EsIva) ? 1 : 0);
						if (num == 0)
						{
							// Reached only when this line is a VAT line and no deductible match
							// exists; it then counts the non-deductible matches instead.
							num = source.Where((IAsientosLinea l) => !l._DatosIva._ProrrataNoDeducible == false).Count();
						}
					}
					string lcOrden = (_EsIva && _DatosIva != null) ? Convert.ToString(_DatosIva._Orden) : string.Empty;
					// Equivalent lines (type Defecto) are first matched by this line's order
					// number, because their invoice field holds the order of the line they
					// balance.
					source = _oAsiento._Lineas.Where((IAsientosLinea lin) => ((AsientosLinea)lin)._oDatosIVA != null && lin._DatosIva._eTipoIVA == eTipoCuenta.Defecto && lin._DatosIva._TipoIva == tcTipoIVA && (string.IsNullOrWhiteSpace(lcOrden) || lin._DatosIva._Factura.Trim() == lcOrden.Trim()));
					// When no line carries this order number, `Defecto` lines are matched by
					// invoice text instead.
					if (source != null && source.Count() == 0)
					{
						source = _oAsiento._Lineas.Where((IAsientosLinea lin) => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.Defecto && lin._DatosIva._TipoIva == tcTipoIVA && (string.IsNullOrWhiteSpace(lcFactura) || lin._DatosIva._Factura.Trim() == lcFactura.Trim()));
						if (source != null && source.Count() == 0)
						{
							// As a last resort, the invoice of the first `Defecto` line with this
							// VAT code is used.
							IAsientosLinea asientosLinea = _oAsiento._Lineas.Where((IAsientosLinea lin) => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.Defecto && lin._DatosIva._TipoIva == tcTipoIVA).FirstOrDefault();
							if (asientosLinea != null)
							{
								string lcFacturaCEE = asientosLinea._Factura;
								source = _oAsiento._Lineas.Where((IAsientosLinea lin) => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.Defecto && lin._DatosIva._TipoIva == tcTipoIVA && (string.IsNullOrWhiteSpace(lcFactura) || lin._DatosIva._Factura.Trim() == lcFacturaCEE.Trim()));
							}
						}
					}
					if (source != null)
					{
						// A match needs as many `Defecto` lines as the counted supported lines,
						// and at least one.
						result2 = source.Count() > 0 && source.Count() == num;
						d = source.Sum((IAsientosLinea lin) => lin._DatosIva._IVA);
					}
				}
				else
				{
					// Here this line's own invoice field, when numeric, is read as the order
					// number of the supported line it balances.
					lcFactura = ((_oDatosIVA != null) ? _oDatosIVA._Factura : lcFactura);
					if (!ExtensionesFUNCTIONS.__IsNumeric(lcFactura))
					{
						lcFactura = string.Empty;
					}
					IEnumerable<IAsientosLinea> source2 = _oAsiento._Lineas.Where((IAsientosLinea lin) => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado && lin._DatosIva._TipoIva == tcTipoIVA && (string.IsNullOrWhiteSpace(lcFactura) || lin._DatosIva._Orden == Convert.ToInt32(lcFactura)));
					if (source2 != null && source2.Count() == 0)
					{
						// Falls back to comparing invoice text when no supported line has that
						// order.
						source2 = _oAsiento._Lineas.Where((IAsientosLinea lin) => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado && lin._DatosIva._TipoIva == tcTipoIVA && (string.IsNullOrWhiteSpace(lcFactura) || lin._DatosIva._Factura.Trim() == lcFactura.Trim()));
					}
					if (source2 != null)
					{
						result2 = source2.Count() > 0;
						d = source2.Sum((IAsientosLinea lin) => lin._DatosIva._IVA);
						// With several supported matches, finding a `Defecto` line that refers to
						// the last one's order, or else to the invoice, returns true at once and
						// skips the sum comparison.
						if (source2.Count() > 1)
						{
							string lcOrden = Convert.ToString(source2.LastOrDefault()._DatosIva._Orden);
							IEnumerable<IAsientosLinea> enumerable = _oAsiento._Lineas.Where((IAsientosLinea lin) => ((AsientosLinea)lin)._oDatosIVA != null && lin._DatosIva._eTipoIVA == eTipoCuenta.Defecto && lin._DatosIva._TipoIva == tcTipoIVA && (string.IsNullOrWhiteSpace(lcOrden) || lin._DatosIva._Factura.Trim() == lcOrden.Trim()));
							if (enumerable != null && enumerable.Count() == 0)
							{
								enumerable = _oAsiento._Lineas.Where((IAsientosLinea lin) => ((AsientosLinea)lin)._oDatosIVA != null && lin._DatosIva._eTipoIVA == eTipoCuenta.Defecto && lin._DatosIva._TipoIva == tcTipoIVA && (string.IsNullOrWhiteSpace(lcFactura) || lin._DatosIva._Factura.Trim() == lcFactura.Trim()));
							}
							if (enumerable != null && enumerable.Count() > 0)
							{
								result2 = false;
								result = true;
							}
						}
					}
				}
				if (result2)
				{
					// Sums must be exactly equal; a difference of 0.01 fails.
					result = d == tnImporte;
				}
				// Uses this line's own VAT code, not `tcTipoIVA`.
				if (!result && _lEsTipoEntradaAsientos && _oAsiento._PropuestaAutomatica && teTipoLinea == eTipoCuenta.IVASoportado)
				{
					result = _EsIVAEquivalente(_DatosIva._TipoIva);
				}
			}
			return result;
		}

		protected internal bool _EsIVAEquivalente(string tcTipoIVA)
		{
			bool result = false;
			if (!string.IsNullOrWhiteSpace(tcTipoIVA))
			{
				DataTable tableReturn = new DataTable();
				// True only when the query succeeds and some row has `iva_cee` equal to the code;
				// a failed query yields false.
				result = (DB.SQLExec("Select codigo, nombre, iva, recarg  FROM " + DB.SQLDatabase("GESTION", "tipo_iva") + " WHERE iva_cee = " + DB.SQLString(tcTipoIVA) + " ", ref tableReturn) && tableReturn.Rows.Count > 0);
				tableReturn.Dispose();
			}
			return result;
		}

		protected internal void _ControlAsientoMismoTipo(string tcCuenta)
		{
			// VAT, exempt and retention lines, and empty accounts, never block.
			if (_oAsiento == null || string.IsNullOrEmpty(tcCuenta) || _EsIva || _EsIvaExento || _EsRetencion)
			{
				_cMensajeBloqueoMultifactura = "";
				return;
			}
			// A customer account in a purchase-invoice entry, or a supplier or worker account in a
			// sales-invoice entry, sets the message that blocks mixing invoice types.
			if ((_oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra && _oAsiento._EsCliente(tcCuenta)) || (_oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta && (_oAsiento._EsProveedor(tcCuenta) || _oAsiento._EsTrabajador(tcCuenta))))
			{
				_cMensajeBloqueoMultifactura = "Para contabilizar más de una factura en el mismo asiento estos deben ser del mismo tipo.";
			}
			else
			{
				_cMensajeBloqueoMultifactura = "";
			}
		}

		/// <summary>
		/// Este método se usa para aplicar la contrapartida en los asientos manuales
		/// </summary>
		protected internal void _AsignarContrapartidaAsientoManual()
		{
			if (!_lEsTipoEntradaAsientos)
			{
				return;
			}
			// Acts only when the entry has a counterpart account and
			// `_ObtenerDistintasFacturasDelAsiento` filled `_lstLineasFra`.
			if (!string.IsNullOrWhiteSpace(_oAsiento._CuentaContrapartidaAsiento) && _LineaAsientos._ObtenerDistintasFacturasDelAsiento(_oAsiento, this, false) && _LineaAsientos._lstLineasFra!=null)
			{
				// Covers a balanced two-line invoice entry whose lines name each other as
				// counterpart.
				bool flag = (_oAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaVenta || _oAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaCompra) && _oAsiento._Facturas.Count == 1 && _oAsiento._Lineas.Count == 2 && _oAsiento._TotalDebe == _oAsiento._TotalHaber && _oAsiento._Lineas.First()._ContrapartidaAsiento == _oAsiento._Lineas.Last()._Cuenta && _oAsiento._Lineas.Last()._ContrapartidaAsiento == _oAsiento._Lineas.First()._Cuenta;
				// Any line that already has a counterpart, or was not entered manually, prevents
				// the copy unless the two-line case holds.
				IEnumerable<IAsientosLinea> enumerable = _LineaAsientos._lstLineasFra.Where((IAsientosLinea l) => !string.IsNullOrWhiteSpace(l._ContrapartidaAsiento) || !l._EntradaMan);
				if (flag || (enumerable != null && enumerable.Count() == 0))
				{
					// The counterpart account itself is skipped so no line becomes its own
					// counterpart; clearing the entry's value afterwards stops a later call from
					// copying it again.
					_LineaAsientos._lstLineasFra.Where((IAsientosLinea l) => !string.IsNullOrWhiteSpace(l._Cuenta) && l._Cuenta != _oAsiento._CuentaContrapartidaAsiento).ToList().ForEach(delegate(IAsientosLinea l)
					{
						l._ContrapartidaAsiento = _oAsiento._CuentaContrapartidaAsiento;
					});
					_oAsiento._CuentaContrapartidaAsiento = null;
				}
				enumerable = null;
			}
		}

		protected internal void _DisparaEventLin(CamposAsientosLinea teCamposAsientos, IAsientosLinea toLinea, ewCampo toewCampo)
		{
			// Without a parent entry the event is dropped.
			if (_oAsiento != null)
			{
				_oAsiento._DisparaEventLinea(teCamposAsientos, toLinea, toewCampo);
			}
		}
	}
}
