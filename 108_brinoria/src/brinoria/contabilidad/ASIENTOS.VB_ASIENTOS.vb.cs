/*
 * Checks and rewrites for a partial Asientos entry: finding prevision rows linked to the entry's
 * invoice and an old account, validating a replacement account, moving those rows to it, and
 * classifying the entry from its IVA, IGIC, exempt, delivery and retention lines. The three
 * prevision methods follow the same steps. They pick the invoice number by
 * _TipoAsientoCambioCuentas, then query PREVI_CL for sales or PREVIS for purchases and Nomina,
 * filtering by company, invoice, period and old account. Each then either inspects the rows or
 * loads, edits and saves them. Every DataTable is released through FUNCTIONS._DisposeDatatable on
 * each return path.
 */
using brinoria.articulo;
using brinoria.cliente;
using brinoria.db;
using brinoria.docscompra;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
	public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
	{
		/// <summary>
		/// Returns true only when prevision rows exist for the invoice, period and old account and
		/// at least one of them passes previsionesCobPag_Pagare_Agrupa. Apart from that extra
		/// check, it performs the same lookup as _ExistenPrevisionesConCuenta.
		/// </summary>
		protected internal bool _ExistenPrevisionesCobPagConCuenta(string tcCuentaAnterior)
		{
			string text = string.Empty;
			// Sales and purchase types use the entry's _Factura. Nomina uses the first retention
			// line whose data is RetencionRepercutida with a non-blank _DatosRetencion._Factura;
			// the value read from that line is asientosLinea._Factura.
			switch (_TipoAsientoCambioCuentas)
			{
			case TipoAsientoCambioCuentas.FacturaVenta:
			case TipoAsientoCambioCuentas.FacturaCompra:
				text = _Factura;
				break;
			case TipoAsientoCambioCuentas.Nomina:
			{
				IAsientosLinea asientosLinea = _Lineas.Where((IAsientosLinea lin) => lin._EsRetencion && lin._DatosRetencion != null && lin._DatosRetencion._eTipoRet == eTipoCuenta.RetencionRepercutida && !string.IsNullOrWhiteSpace(lin._DatosRetencion._Factura)).FirstOrDefault();
				if (asientosLinea != null)
				{
					text = asientosLinea._Factura;
				}
				break;
			}
			}
			// Covers three cases: no invoice number, a Nomina entry without a matching retention
			// line, and any other _TipoAsientoCambioCuentas value. Each returns false before any
			// query runs.
			if (string.IsNullOrWhiteSpace(text))
			{
				return false;
			}
			DataTable dataTable = new DataTable();
			string text2 = string.Empty;
			switch (_TipoAsientoCambioCuentas)
			{
			case TipoAsientoCambioCuentas.FacturaVenta:
				// For sales, the period comes from _PeriodoPrevision applied to the invoice date,
				// and the old account is matched against the cliente column.
				text2 = "Select * from " + DB.SQLDatabase("COMUNES", "PREVI_CL") + "  where empresa = " + DB.SQLString(_cEmpresa) + " and factura = " + DB.SQLString(text) + " and periodo = " + DB.SQLString(FUNCTIONS._PeriodoPrevision(_FechaFactura(false, 0))) + " and cliente = " + DB.SQLString(tcCuentaAnterior);
				break;
			case TipoAsientoCambioCuentas.FacturaCompra:
			case TipoAsientoCambioCuentas.Nomina:
			{
				// Purchases take the period from the invoice date, while Nomina takes it from the
				// entry's own _Fecha. Both then match the old account against proveedor.
				DateTime dateTime = ((_TipoAsientoCambioCuentas != TipoAsientoCambioCuentas.FacturaCompra) ? _Fecha : _FechaFactura(false, 0));
				text2 = "Select * from " + DB.SQLDatabase("COMUNES", "PREVIS") + "  where empresa = " + DB.SQLString(_cEmpresa) + " and proveedor=" + DB.SQLString(tcCuentaAnterior) + " and factura = " + DB.SQLString(text) + " and periodo = " + DB.SQLString(FUNCTIONS._PeriodoPrevision(dateTime));
				break;
			}
			}
			DB.SQLExec(text2, ref dataTable, 0);
			// No matching rows means nothing is linked to the old account, so the result is false.
			if (dataTable.Rows.Count == 0)
			{
				FUNCTIONS._DisposeDatatable(dataTable);
				return false;
			}
			// Rows exist, but the result is true only if at least one is already tied to further
			// processing, as tested by previsionesCobPag_Pagare_Agrupa.
			if (!previsionesCobPag_Pagare_Agrupa(dataTable))
			{
				FUNCTIONS._DisposeDatatable(dataTable);
				return false;
			}
			FUNCTIONS._DisposeDatatable(dataTable);
			return true;
		}

		/// <summary>
		/// Same invoice choice and query as _ExistenPrevisionesCobPagConCuenta, but it returns true
		/// as soon as any matching row exists, whatever its state.
		/// </summary>
		protected internal bool _ExistenPrevisionesConCuenta(string tcCuentaAnterior)
		{
			string text = string.Empty;
			switch (_TipoAsientoCambioCuentas)
			{
			case TipoAsientoCambioCuentas.FacturaVenta:
			case TipoAsientoCambioCuentas.FacturaCompra:
				text = _Factura;
				break;
			case TipoAsientoCambioCuentas.Nomina:
			{
				IAsientosLinea asientosLinea = _Lineas.Where((IAsientosLinea lin) => lin._EsRetencion && lin._DatosRetencion != null && lin._DatosRetencion._eTipoRet == eTipoCuenta.RetencionRepercutida && !string.IsNullOrWhiteSpace(lin._DatosRetencion._Factura)).FirstOrDefault();
				if (asientosLinea != null)
				{
					text = asientosLinea._Factura;
				}
				break;
			}
			}
			if (string.IsNullOrWhiteSpace(text))
			{
				return false;
			}
			DataTable dataTable = new DataTable();
			string text2 = string.Empty;
			switch (_TipoAsientoCambioCuentas)
			{
			case TipoAsientoCambioCuentas.FacturaVenta:
				text2 = "Select * from " + DB.SQLDatabase("COMUNES", "PREVI_CL") + "  where empresa = " + DB.SQLString(_cEmpresa) + " and factura = " + DB.SQLString(text) + " and periodo = " + DB.SQLString(FUNCTIONS._PeriodoPrevision(_FechaFactura(false, 0))) + " and cliente = " + DB.SQLString(tcCuentaAnterior);
				break;
			case TipoAsientoCambioCuentas.FacturaCompra:
			case TipoAsientoCambioCuentas.Nomina:
			{
				DateTime dateTime = ((_TipoAsientoCambioCuentas != TipoAsientoCambioCuentas.FacturaCompra) ? _Fecha : _FechaFactura(false, 0));
				text2 = "Select * from " + DB.SQLDatabase("COMUNES", "PREVIS") + "  where empresa = " + DB.SQLString(_cEmpresa) + " and proveedor=" + DB.SQLString(tcCuentaAnterior) + " and factura = " + DB.SQLString(text) + " and periodo = " + DB.SQLString(FUNCTIONS._PeriodoPrevision(dateTime));
				break;
			}
			}
			DB.SQLExec(text2, ref dataTable, 0);
			if (dataTable.Rows.Count == 0)
			{
				FUNCTIONS._DisposeDatatable(dataTable);
				return false;
			}
			FUNCTIONS._DisposeDatatable(dataTable);
			return true;
		}

		/// <summary>
		/// Decides whether tcCuenta can receive the previsions. Nomina delegates to
		/// CONTABILIDAD._EsTrabajador with argument 3. Sales require a row in clientes. Purchases
		/// require a row in cuentas that also passes CONTABILIDAD._FiltroCuentasSoloProveedores.
		/// </summary>
		protected internal bool _CuentaValidaParaPrevisiones(string tcCuenta)
		{
			if (_TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.Nomina)
			{
				return CONTABILIDAD._EsTrabajador(tcCuenta, 3);
			}
			DataTable dataTable = new DataTable();
			switch (_TipoAsientoCambioCuentas)
			{
			case TipoAsientoCambioCuentas.FacturaVenta:
				// The left join to contlf_cli cannot drop the client row, so only the existence of
				// the client code decides the result.
				DB.SQLExec("Select codigo, nombre from " + DB.SQLDatabase("gestion", "clientes") + "  c left join " + DB.SQLDatabase("gestion", "contlf_cli") + "  t on c.codigo = t.cliente and t.predet = cast(1 as bit) where c.codigo=" + DB.SQLString(tcCuenta), ref dataTable, 0);
				break;
			case TipoAsientoCambioCuentas.FacturaCompra:
			{
				string text2 = CONTABILIDAD._FiltroCuentasSoloProveedores();
				DB.SQLExec("Select codigo, nombre from " + DB.SQLDatabase("gestion", "cuentas") + "   where codigo=" + DB.SQLString(tcCuenta) + " and " + text2, ref dataTable, 0);
				break;
			}
			}
			// Any other _TipoAsientoCambioCuentas value runs no query, leaving the empty table and
			// a false result.
			if (dataTable.Rows.Count == 0)
			{
				FUNCTIONS._DisposeDatatable(dataTable);
				return false;
			}
			FUNCTIONS._DisposeDatatable(dataTable);
			return true;
		}

		/// <summary>
		/// Moves every matching prevision from tcCuentaAnterior to tcCuentaNueva. It uses the same
		/// invoice choice and query as the existence checks. Each row is loaded by its key fields,
		/// has its account replaced, and is saved.
		/// </summary>
		protected internal void _CambioCuentaPrevisiones(string tcCuentaAnterior, string tcCuentaNueva)
		{
			string text = string.Empty;
			switch (_TipoAsientoCambioCuentas)
			{
			case TipoAsientoCambioCuentas.FacturaVenta:
			case TipoAsientoCambioCuentas.FacturaCompra:
				text = _Factura;
				break;
			case TipoAsientoCambioCuentas.Nomina:
			{
				IAsientosLinea asientosLinea = _Lineas.Where((IAsientosLinea lin) => lin._EsRetencion && lin._DatosRetencion != null && lin._DatosRetencion._eTipoRet == eTipoCuenta.RetencionRepercutida && !string.IsNullOrWhiteSpace(lin._DatosRetencion._Factura)).FirstOrDefault();
				if (asientosLinea != null)
				{
					text = asientosLinea._Factura;
				}
				break;
			}
			}
			// Without an invoice number there is nothing to locate, so the method returns without
			// touching the database.
			if (string.IsNullOrWhiteSpace(text))
			{
				return;
			}
			DataTable dataTable = new DataTable();
			string text2 = string.Empty;
			switch (_TipoAsientoCambioCuentas)
			{
			case TipoAsientoCambioCuentas.FacturaVenta:
				text2 = "Select * from " + DB.SQLDatabase("COMUNES", "PREVI_CL") + "  where empresa = " + DB.SQLString(_cEmpresa) + " and factura = " + DB.SQLString(text) + " and periodo = " + DB.SQLString(FUNCTIONS._PeriodoPrevision(_FechaFactura(false, 0))) + " and cliente = " + DB.SQLString(tcCuentaAnterior);
				break;
			case TipoAsientoCambioCuentas.FacturaCompra:
			case TipoAsientoCambioCuentas.Nomina:
			{
				DateTime dateTime = ((_TipoAsientoCambioCuentas != TipoAsientoCambioCuentas.FacturaCompra) ? _Fecha : _FechaFactura(false, 0));
				text2 = "Select * from " + DB.SQLDatabase("COMUNES", "PREVIS") + "  where empresa = " + DB.SQLString(_cEmpresa) + " and proveedor=" + DB.SQLString(tcCuentaAnterior) + " and factura = " + DB.SQLString(text) + " and periodo = " + DB.SQLString(FUNCTIONS._PeriodoPrevision(dateTime)) + " and proveedor = " + DB.SQLString(tcCuentaAnterior);
				break;
			}
			}
			DB.SQLExec(text2, ref dataTable, 0);
			if (dataTable.Rows.Count == 0)
			{
				FUNCTIONS._DisposeDatatable(dataTable);
				return;
			}
			// One prevision object is created per row and disposed by its using block at the end
			// of that iteration.
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				switch (_TipoAsientoCambioCuentas)
				{
				case TipoAsientoCambioCuentas.FacturaVenta:
				{
					using PrevisionCobro previsionCobro = new PrevisionCobro();
					previsionCobro._Empresa = _cEmpresa;
					// Sales previsions are keyed by periodo, factura, orden, impagado and
					// pendiente, copied from the row before _Load.
					previsionCobro._Ejercicio = Convert.ToInt32(dataTable.Rows[i]["periodo"]);
					previsionCobro._Factura = Convert.ToString(dataTable.Rows[i]["factura"]);
					previsionCobro._Orden = Convert.ToInt32(dataTable.Rows[i]["orden"]);
					previsionCobro._Impagado = Convert.ToInt32(dataTable.Rows[i]["impagado"]);
					previsionCobro._Pendiente = Convert.ToInt32(dataTable.Rows[i]["pendiente"]);
					previsionCobro._Load();
					// The new client is set only after _Load, so the loaded record is the one
					// saved under the new account.
					previsionCobro._Cliente = tcCuentaNueva;
					previsionCobro._Save();
					break;
				}
				case TipoAsientoCambioCuentas.FacturaCompra:
				case TipoAsientoCambioCuentas.Nomina:
				{
					using PrevisionPago previsionPago = new PrevisionPago();
					previsionPago._Empresa = _cEmpresa;
					previsionPago._Ejercicio = Convert.ToInt32(dataTable.Rows[i]["periodo"]);
					// For purchases and Nomina, proveedor is part of the key, so it is first set
					// to the old value from the row for _Load. It is replaced afterwards on the
					// line that assigns tcCuentaNueva.
					previsionPago._Proveedor = Convert.ToString(dataTable.Rows[i]["proveedor"]);
					previsionPago._Factura = Convert.ToString(dataTable.Rows[i]["factura"]);
					previsionPago._Numereb = Convert.ToInt32(dataTable.Rows[i]["numereb"]);
					previsionPago._Pendiente = Convert.ToInt32(dataTable.Rows[i]["pendiente"]);
					previsionPago._Load();
					previsionPago._Proveedor = tcCuentaNueva;
					previsionPago._Save();
					break;
				}
				}
			}
			FUNCTIONS._DisposeDatatable(dataTable);
		}

		/// <summary>
		/// Returns true if any row is already linked elsewhere. Sales rows count when remesa is
		/// nonzero or asi, banco, pagare or refundir is non-blank, or the asiento flag is set.
		/// Purchase and Nomina rows use num_pag in place of pagare and have no banco test. Any
		/// other type returns false.
		/// </summary>
		private bool previsionesCobPag_Pagare_Agrupa(DataTable tdtPrevisionesFactura)
		{
			bool result = false;
			switch (_TipoAsientoCambioCuentas)
			{
			case TipoAsientoCambioCuentas.FacturaVenta:
				result = tdtPrevisionesFactura.AsEnumerable().Where((DataRow reg) => reg.Field<int>("remesa") != 0 || !string.IsNullOrWhiteSpace(reg.Field<string>("asi")) || !string.IsNullOrWhiteSpace(reg.Field<string>("banco")) || reg.Field<bool>("asiento") || !string.IsNullOrWhiteSpace(reg.Field<string>("pagare")) || !string.IsNullOrWhiteSpace(reg.Field<string>("refundir"))).Count() > 0;
				break;
			case TipoAsientoCambioCuentas.FacturaCompra:
			case TipoAsientoCambioCuentas.Nomina:
				result = tdtPrevisionesFactura.AsEnumerable().Where((DataRow reg) => reg.Field<int>("remesa") != 0 || !string.IsNullOrWhiteSpace(reg.Field<string>("asi")) || reg.Field<bool>("asiento") || !string.IsNullOrWhiteSpace(reg.Field<string>("num_pag")) || !string.IsNullOrWhiteSpace(reg.Field<string>("refundir"))).Count() > 0;
				break;
			}
			return result;
		}

		/// <summary>
		/// True when the document is not empty and some IVA line has a provider with a code and
		/// TipoProveedor.Nacional. Failing that, it checks for a client with a code and
		/// TipoCliente.Nacional. A null _LineasIVA gives false.
		/// </summary>
		protected internal bool _Nacional()
		{
			bool result = false;
			if (!_Documento_Vacio() && _LineasIVA != null)
			{
				result = _LineasIVA.AsEnumerable().Where((IAsientosDatosIva lin) => lin._oProveedor != null && !string.IsNullOrWhiteSpace(lin._oProveedor._Codigo) && lin._oProveedor._TipoProveedor == Proveedor.TipoProveedor.Nacional).Count() > 0;
				if (!result)
				{
					result = _LineasIVA.AsEnumerable().Where((IAsientosDatosIva lin) => lin._oCliente != null && !string.IsNullOrWhiteSpace(lin._oCliente._Codigo) && lin._oCliente._TipoCliente == Cliente.TipoCliente.Nacional).Count() > 0;
				}
			}
			return result;
		}

		/// <summary>
		/// With IVA lines present, each is cast to AsientosDatosIva and checked for tax type IGIC.
		/// Without them, only the first exempt line that has an account decides: its TipoIva code
		/// is loaded and compared.
		/// </summary>
		protected internal bool _ExisteIGIC()
		{
			bool result = false;
			if (!_Documento_Vacio())
			{
				if (_LineasIVA != null && _LineasIVA.Count > 0)
				{
					result = _LineasIVA.Where((IAsientosDatosIva lin) => ((AsientosDatosIva)lin)._oTipoIva._Tipo == TipoIVA.TipoImpuesto.IGIC).Count() > 0;
				}
				else if (_Lineas.Where((IAsientosLinea lin) => lin._EsIvaExento && lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta)) is { } source && source.Count() > 0)
				{
					TipoIVA tipoIVA = new TipoIVA
					{
						_Codigo = source.First()._DatosIvaExento._TipoIva
					};
					tipoIVA._Load();
					result = tipoIVA._Tipo == TipoIVA.TipoImpuesto.IGIC;
				}
			}
			return result;
		}

		/// <summary>
		/// Mirror of _ExisteIGIC that tests for TipoImpuesto.IVA. Both methods can be true for the
		/// same entry when it mixes IVA lines of both types.
		/// </summary>
		protected internal bool _ExisteNoIGIC()
		{
			bool result = false;
			if (!_Documento_Vacio())
			{
				if (_LineasIVA != null && _LineasIVA.Count > 0)
				{
					result = _LineasIVA.Where((IAsientosDatosIva lin) => ((AsientosDatosIva)lin)._oTipoIva._Tipo == TipoIVA.TipoImpuesto.IVA).Count() > 0;
				}
				else if (_Lineas.Where((IAsientosLinea lin) => lin._EsIvaExento && lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta)) is { } source && source.Count() > 0)
				{
					TipoIVA tipoIVA = new TipoIVA
					{
						_Codigo = source.First()._DatosIvaExento._TipoIva
					};
					tipoIVA._Load();
					result = tipoIVA._Tipo == TipoIVA.TipoImpuesto.IVA;
				}
			}
			return result;
		}

		/// <summary>
		/// True when there is at least one IVA line, or at least one exempt line with a non-blank
		/// account.
		/// </summary>
		protected internal bool _ExisteIVA()
		{
			bool result = false;
			if (!_Documento_Vacio())
			{
				result = _LineasIVA != null && _LineasIVA.Count > 0;
				if (!result && _Lineas.Where((IAsientosLinea lin) => lin._EsIvaExento && lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta)) is { } source && source.Count() > 0)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// True when any line's account counts as a client or provider delivery account for
		/// CONTABILIDAD.
		/// </summary>
		protected internal bool _ExisteEntrega()
		{
			bool result = false;
			if (!_Documento_Vacio() && _Lineas.Where((IAsientosLinea lin) => CONTABILIDAD._EsEntregaCliente(lin._Cuenta) || CONTABILIDAD._EsEntregaProveedor(lin._Cuenta)) is { } source && source.Count() > 0)
			{
				result = true;
			}
			return result;
		}

		protected internal bool _ExisteRetencion()
		{
			bool result = false;
			if (!_Documento_Vacio() && _Lineas.Where((IAsientosLinea lin) => CONTABILIDAD._EsRetencion(lin._Cuenta)) is { } source && source.Count() > 0)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Only the first retention line's data is examined. A non-blank _Referencia on it gives
		/// true, while later retention lines are ignored.
		/// </summary>
		protected internal bool _ExisteRetencionConReferenciaCatastral()
		{
			bool result = false;
			if (!_Documento_Vacio() && _Lineas.Where((IAsientosLinea lin) => CONTABILIDAD._EsRetencion(lin._Cuenta)) is { } source && source.Count() > 0 && source.FirstOrDefault()._DatosRetencion is { } obj)
			{
				result = !string.IsNullOrWhiteSpace(obj._Referencia);
			}
			return result;
		}

		/// <summary>
		/// Sets _eTipoAsiento from ordered rules, and the first rule that matches wins. An empty
		/// document leaves the previous value unchanged.
		/// </summary>
		protected internal void _Tipo_Asiento()
		{
			if (_Documento_Vacio())
			{
				return;
			}
			// Rule 1 marks a purchase: an IVASoportado line exists and no line uses a sales
			// account. Example: an entry with IVASoportado and a sales line fails this rule and
			// moves on to the client test.
			if (_Lineas.Count((IAsientosLinea lin) => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado) > 0 && _Lineas.Where((IAsientosLinea l) => CONTABILIDAD._EsVenta(l._Cuenta)).Count() <= 0)
			{
				_eTipoAsiento = eTipoAsiento.AsientoFacturaCompra;
				return;
			}
			if (_Lineas.Count((IAsientosLinea lin) => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido && _EsCliente(lin._DatosIva._Cuenta)) > 0)
			{
				_eTipoAsiento = eTipoAsiento.AsientoFacturaVenta;
				return;
			}
			// An IVA line whose own account is a provider or worker also marks a purchase,
			// whatever its IVA type.
			if (_Lineas.Count((IAsientosLinea lin) => lin._EsIva && lin._DatosIva != null && (CONTABILIDAD._EsProveedor(lin._DatosIva._Cuenta) || CONTABILIDAD._EsTrabajador(lin._DatosIva._Cuenta))) > 0)
			{
				_eTipoAsiento = eTipoAsiento.AsientoFacturaCompra;
				return;
			}
			if (_Lineas.Where((IAsientosLinea lin) => lin._EsIvaExento && lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta)) is { } source && source.Count() > 0)
			{
				// For exempt lines, only the first line with an account decides: _Tipo 2 means
				// purchase, and any other value means sale.
				_eTipoAsiento = ((source.First()._DatosIvaExento._Tipo == 2) ? eTipoAsiento.AsientoFacturaCompra : eTipoAsiento.AsientoFacturaVenta);
				return;
			}
			if (_Lineas.Where((IAsientosLinea lin) => lin._EsRetencion && lin._DatosRetencion != null) is { } source2 && source2.Count() > 0)
			{
				AsientosDatosRetencion asientosDatosRetencion = (AsientosDatosRetencion)source2.First()._DatosRetencion;
				// For retention lines, only the first one decides: RetencionSoportada means
				// purchase, and any other retention type means sale.
				_eTipoAsiento = ((asientosDatosRetencion._eTipoRet == eTipoCuenta.RetencionSoportada) ? eTipoAsiento.AsientoFacturaCompra : eTipoAsiento.AsientoFacturaVenta);
			}
			else
			{
				_eTipoAsiento = eTipoAsiento.AsientoDefecto;
			}
		}

		protected internal string _Asi_Primera_Linea()
		{
			if (!_Documento_Vacio())
			{
				// Returns the first line's _Asi, or an empty string for an empty document.
				return _Lineas[0]._Asi;
			}
			return string.Empty;
		}

		/// <summary>
		/// Flags a line whose debit plus credit differs from its analytic total for tcPlanContable,
		/// adding its account to lstLinPlan. Total [1] is tested first and total [2] only when [1]
		/// did not flag. With tlAddBloqueantes only nonzero totals are flagged; without it only
		/// zero totals are.
		/// </summary>
		private void RevisarImporteSecundaria(IAsientosLinea toAsiLin, string tcPlanContable, ref System.Collections.Generic.List<string> loLstPlanes, ref System.Collections.Generic.List<string> lstLinPlan, bool tlAddBloqueantes)
		{
			if (!string.IsNullOrWhiteSpace(tcPlanContable) && toAsiLin._TotalNivelesAnaliticos.ContainsKey(tcPlanContable))
			{
				decimal num = toAsiLin._TotalNivelesAnaliticos[tcPlanContable][1];
				// Example: Debe 100, Haber 0, total [1] 80 and tlAddBloqueantes true give 100 ≠ 80
				// with a nonzero total, so the account is added. The same numbers with
				// tlAddBloqueantes false are not flagged here, so total [2] is checked.
				if (toAsiLin._Debe + toAsiLin._Haber != num && ((tlAddBloqueantes && num != decimal.Zero) || (!tlAddBloqueantes && num == decimal.Zero)))
				{
					lstLinPlan.Add(toAsiLin._Cuenta);
				}
				else
				{
					num = toAsiLin._TotalNivelesAnaliticos[tcPlanContable][2];
					if (toAsiLin._Debe + toAsiLin._Haber != num && ((tlAddBloqueantes && num != decimal.Zero) || (!tlAddBloqueantes && num == decimal.Zero)))
					{
						lstLinPlan.Add(toAsiLin._Cuenta);
					}
				}
				// Once a line has been checked against a plan, that plan is removed from
				// loLstPlanes, so each plan is dropped at most once.
				if (loLstPlanes.Contains(tcPlanContable))
				{
					loLstPlanes.Remove(tcPlanContable);
				}
			}
			else if (toAsiLin._Debe == decimal.Zero && toAsiLin._Haber == decimal.Zero)
			{
				loLstPlanes.Clear();
			}
		}
	}
}
