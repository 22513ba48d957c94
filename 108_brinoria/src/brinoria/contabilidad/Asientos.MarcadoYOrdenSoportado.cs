/*
 * Part of the accounting entry class that looks after its invoice data: it opens the collection or
 * payment forecast for the entry's invoice, copies a changed client or supplier account to the
 * related tax lines, locks the entry through a key made from company and number, looks in the
 * Gestion and comunes tables for invoices or order numbers already used by other entries, and
 * changes the entry's movement type. The lookup methods return a boolean and leave the user-facing
 * text in _Mensaje_Error. Both _Comprovar_KeyCopy and _Bloquear_Documento call
 * _Obtener_Clave_Documento first, so _loEnUso always holds the current key before it is used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
	/// <summary>
	/// Gestiona un asiento contable.
	/// </summary>
	public partial class Asientos : brinoria.interficies.IAsientos, brinoria.interficies.IDivisaOperable, brinoria.interficies.IGestionDocumental, brinoria.interficies.IAddons, IDisposable
	{
		/// <summary>
		/// Muestra las previsiones (cobros o pagos)
		/// </summary>
		/// <param name="tlContabilizarCobro">indica si habrá que contabilizar en asiento el cobro o del vencimiento</param>
		public void _MostrarPrevisiones(bool tlContabilizarCobro)
		{
			eTipoCuenta leTipo;
			string lcCuenta = string.Empty;
			// The date is only used by the sales branch, to pick the forecast period.
			DateTime ldFecha = _FechaFactura(false);
			// The query is deferred, so Count() and First() below each run it again over _Lineas.
			var lIvasIvaExento = from lin in this._Lineas where lin._EsIvaExento && lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta) select lin;

			// Only the first IVA line decides the kind of forecast. Lines after it are not
			// checked, even if their tax type differs.
			if (_LineasIVA.Count > 0)
			{
				leTipo = _LineasIVA[0]._eTipoIVA;
				lcCuenta = _LineasIVA[0]._Cuenta;
			}
			else if (lIvasIvaExento != null && lIvasIvaExento.Count() > 0)
			{
				// An exempt line with _Tipo 2 is taken as output VAT (sales). Any other value is
				// taken as input VAT (purchases).
				leTipo = lIvasIvaExento.First()._DatosIvaExento._Tipo == 2 ? eTipoCuenta.IVARepercutido : eTipoCuenta.IVASoportado;
				lcCuenta = lIvasIvaExento.First()._DatosIvaExento._Cuenta;
			}
			else
			{
				// With no IVA line and no exempt line that has an account, the method shows no
				// forecast.
				return;
			}

			switch (leTipo)
			{
				case eTipoCuenta.IVARepercutido:
                    // The sales forecast is keyed by company, period and invoice. The account
                    // found above is not passed here.
                    cliente.PrevisionCobro lPrevisionCobro = new cliente.PrevisionCobro(this._cEmpresa, functions.FUNCTIONS._PeriodoPrevision(ldFecha), _Factura);
					List<cliente.PrevisionCobro> llPrevisiones = lPrevisionCobro._Lista_Previsiones();
					// tlContabilizarCobro is only passed on the sales side. The purchase call
					// below has no such argument.
					lPrevisionCobro._Show_Vencimientos(tlContabilizarCobro, null, false, llPrevisiones);
					break;
				case eTipoCuenta.IVASoportado:
					// The purchase forecast gets the supplier account taken from the IVA or exempt
					// line, plus the entry's year _lnAny.
					docscompra.PrevisionPago	lPrevisionPago	= new docscompra.PrevisionPago(this._cEmpresa, lcCuenta, _Factura, 1, 0, _lnAny);
					List<docscompra.PrevisionPago>	llPrevisionesPago	= lPrevisionPago._Lista_Previsiones();
					lPrevisionPago._Show_Vencimientos(null, false, llPrevisionesPago);
					break;
			}
		}

		/// <summary>
		/// Avisa al usuario a través de dos avisos si el asiento cuenta con incidencias bloqueantes y no bloqueantes
		/// </summary>
		public void _ValidacionesLineasAsiento()
		{			
			// Blocking problems are reported before non-blocking ones.
			ValidarIncidenciasBloqueantes();
			ValidarIncidenciasNoBloqueantes();
		}

		/// <summary>
		/// Copies tcCuenta into the tax, retention and exempt lines of invoice tcFactura. tnLinea
		/// is the line being edited and is left out, and lines that already hold tcCuenta are not
		/// touched. A blank account does nothing.
		/// </summary>
		public void _RevisionClienteProveedor(string tcCuenta, string tcFactura, int tnLinea = 0)
		{
			int lnDigitos;
			int lnOrden;

			if (string.IsNullOrWhiteSpace(tcCuenta))
			{
				return;
			}

			// FacturasAsiento fills in both values. lnOrden is the order number that is matched
			// against output-VAT lines further down.
			FacturasAsiento(tcFactura, out lnDigitos, out lnOrden);

			if (lnDigitos == 1)
			{	// Solo para números de efectos = 1
				if (_eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
				{
					// Each filter is materialised with ToList before ForEach, so the assignment
					// runs on a fixed snapshot of matching lines.
					this._Lineas.Where(lin => lin._EsIva &&
											 lin._DatosIva != null &&
											 lin._DatosIva._Factura == tcFactura &&
											 lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido &&
											 !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva) &&
											 lin._Linea != tnLinea &&
											 lin._DatosIva._Cuenta != tcCuenta
							   ).ToList().ForEach(lin => lin._DatosIva._Cuenta = tcCuenta);
				}
				else if (_eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
				{
					// On purchase entries, input-VAT lines are matched by invoice number, as on
					// the sales side.
					this._Lineas.Where(lin => lin._EsIva &&
											 lin._DatosIva != null &&
											 lin._DatosIva._Factura == tcFactura &&
											 lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado &&
											 !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva) &&
											 lin._Linea != tnLinea &&
											 lin._DatosIva._Cuenta != tcCuenta
							   ).ToList().ForEach(lin => lin._DatosIva._Cuenta = tcCuenta);

					// Output-VAT lines in a purchase entry are matched by their invoice field read
					// as the order number. This is how ExisteIvareperOrdenSoportadoAsiento finds
					// ivareper rows. The __IsNumeric check comes first, so Convert.ToInt32 only
					// sees strings that passed it.
					this._Lineas.Where(lin => lin._EsIva &&
											 lin._DatosIva != null &&
											 lin._DatosIva._Factura.__IsNumeric() && Convert.ToInt32(lin._DatosIva._Factura) == lnOrden &&
											 lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido &&
											 !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva) &&
											 lin._Linea != tnLinea &&
											 lin._DatosIva._Cuenta != tcCuenta
							   ).ToList().ForEach(lin => lin._DatosIva._Cuenta = tcCuenta);
				}

				// Retention lines follow the same invoice rule whatever the entry type.
				this._Lineas.Where(lin => lin._EsRetencion &&
										 lin._Linea != tnLinea &&
										 lin._DatosRetencion != null &&
										 lin._DatosRetencion._Factura == tcFactura &&
										 lin._DatosRetencion._Cuenta != tcCuenta
						   ).ToList().ForEach(lin => lin._DatosRetencion._Cuenta = tcCuenta);

				// Exempt-VAT lines are updated the same way, matched through _DatosIvaExento.
				this._Lineas.Where(lin => lin._EsIvaExento &&
										 lin._DatosIvaExento != null &&
										 lin._Linea != tnLinea &&
										 lin._DatosIvaExento._Factura == tcFactura &&
										 lin._DatosIvaExento._Cuenta != tcCuenta
						   ).ToList().ForEach(lin => lin._DatosIvaExento._Cuenta = tcCuenta);

				// A purchase entry with a single invoice also gets tcCuenta as _Proveedor on every
				// line. The edited line tnLinea is included here.
				if(_eTipoAsiento == eTipoAsiento.AsientoFacturaCompra && this._Facturas.Count() == 1)
                    this._Lineas.Where(lin => lin._Proveedor != tcCuenta).ToList().ForEach(lin => lin._Proveedor = tcCuenta);
			}
		}

		public void _Comprovar_KeyCopy()
		{
			// The key must be rebuilt first, because _GetKeyCopy works from the key held by
			// _loEnUso.
			this._Obtener_Clave_Documento();
			_cKeyCopy = _loEnUso._GetKeyCopy();
		}

		public void _Bloquear_Documento(bool tlBloqueo)
		{
			// Only business-type entries that have a company and a saved number (above 0) are
			// locked or unlocked.
			if (this._lEsTipoEntradaAsientosNegocio && !string.IsNullOrEmpty(this._cEmpresa) && this._nNumero > 0)
			{
				this._Obtener_Clave_Documento();
				// Locking passes _lcKeyCopy. Unlocking passes an empty string instead.
				this._loEnUso._CambiarBloqueo(tlBloqueo, false, tlBloqueo ? _lcKeyCopy : string.Empty);
			}
		}

		public void _Obtener_Clave_Documento()
		{
			string lcClave = string.Empty;

			if (this._nNumero > 0)
			{
				// The key is the trimmed company followed by the number right-aligned to width 10.
				// For example, company "01" and number 123 give "01" + "       123". An unsaved
				// entry (number 0) gets an empty key, but _Tipo is still set.
				lcClave = this._lcEmpresa.Trim() + this._nNumero.ToString().Trim().PadLeft(10);
			}
			this._loEnUso._Clave = lcClave;
			this._loEnUso._Tipo	= this._Tabla;
		}

		/// <summary>
		/// Returns the year of the client forecast in comunes.previ_cl for this invoice. The client
		/// account comes from _Cuenta_Cliente(0). It returns 0 when that account or the invoice is
		/// blank.
		/// </summary>
		public int _BuscarEjercicioPrevisionCobro()
		{
			int		lnAno = this._Fecha.Year;
			string	lcSQL;
			string	lcCuenta;
			
			lcCuenta = this._Cuenta_Cliente(0);
			if (string.IsNullOrWhiteSpace(lcCuenta) || string.IsNullOrWhiteSpace(this._Factura))
			{
				return 0;
			}

			DataTable lotablePrevi = new DataTable();

			// The query ends in "periodo = " so that each attempt below only appends a different
			// year.
			lcSQL = "Select periodo " +
					" From " + DB.SQLDatabase("comunes", "previ_cl") +
					" Where empresa = " + DB.SQLString(this._Empresa) +
					"  and cliente = " + DB.SQLString(lcCuenta) +
					"  and factura = " + DB.SQLString(this._Factura) +
					" and periodo = ";

			// The first attempt uses the entry's year. If no row matches, lnAno keeps that year.
			if (DB.SQLExec(lcSQL + DB.SQLString(lnAno), ref lotablePrevi) && lotablePrevi.Rows.Count > 0)
			{
				lnAno = Convert.ToInt16(lotablePrevi.Rows[0]["periodo"]);
			}

			// The fallback looks at the previous year. If that also finds nothing, Year - 1 is
			// what the method returns.
			if (lnAno == 0)
			{
				lnAno = this._Fecha.Year - 1;

				if (DB.SQLExec(lcSQL + DB.SQLString(lnAno), ref lotablePrevi) && lotablePrevi.Rows.Count > 0)
				{
					lnAno = Convert.ToInt16(lotablePrevi.Rows[0]["periodo"]);
				}
			}

			// One DataTable serves both queries and is released through the shared helper.
			functions.FUNCTIONS._DisposeDatatable(ref lotablePrevi);
			return lnAno;
        }
		/// <summary>
		/// Si ya existe esta factura en un asiento, devolverá <see langword="true"/>
		/// </summary>
		/// <param name="tnOrden">Nº de orden a revisar</param>
		/// <param name="tlComunitari">Indica si es comunitario o no</param> 
		/// <param name="tcFactura">Nº de factura</param>
		/// <returns>Booleano</returns>
		public bool _ExisteOrdenSoportadoAsiento(int tnOrden, bool tlComunitari, string tcFactura)
		{
			// With a null supplier, the supplier comparison in the private overload is skipped.
			return _ExisteOrdenSoportadoAsiento(tnOrden, tlComunitari, tcFactura, null);
		}

		/// <summary>
		/// Si ya existe esta factura en un asiento, devolverá <see langword="true"/>
		/// </summary>
		/// <param name="tnOrden">Nº de orden a revisar</param>
		/// <param name="tlComunitari">Indica si es comunitario o no</param> 
		/// <param name="tcFactura">Nº de factura</param>
		/// <param name="tcProveedor">Cuenta del proveedor</param>
		/// <returns>Booleano</returns>
		public bool _ExisteOrdenSoportadoAsiento(int tnOrden, bool tlComunitari, string tcFactura, string tcProveedor)
		{
			// With no asi code given, the private overload's default of "" applies, so the asi
			// comparison is skipped.
			return ExisteOrdenSoportadoAsiento(tnOrden, tlComunitari, tcFactura, tcProveedor);
		}

		/// <summary>
		/// Si ya existe esta factura en un asiento, devolverá <see langword="true"/>
		/// </summary>
		/// <param name="tnOrden">Nº de orden a revisar</param>
		/// <param name="tlComunitari">Indica si es comunitario o no</param> 
		/// <param name="tcFactura">Nº de factura</param>
		/// <param name="tcProveedor">Cuenta del proveedor</param>
		/// <param name="tcAsi">Código de asiento</param>
		/// <returns>Booleano</returns>
		public bool _ExisteOrdenSoportadoAsiento(int tnOrden, bool tlComunitari, string tcFactura, string tcProveedor, string tcAsi)
		{
			return ExisteOrdenSoportadoAsiento(tnOrden, tlComunitari, tcFactura, tcProveedor, tcAsi);
		}

		/// <summary>
		/// Si ya existe esta factura en un asiento, devolverá <see langword="true"/>
		/// </summary>
		/// <param name="tnOrden">Nº de orden a revisar</param>
		/// <param name="tlComunitari">Indica si es comunitario o no</param> 
		/// <param name="tcFactura">Nº de factura</param>
		/// <param name="tcProveedor">Cuenta del proveedor</param>
		/// <param name="tcAsi">Código de asiento</param>
		/// <returns>Booleano</returns>
		private bool ExisteOrdenSoportadoAsiento(int tnOrden, bool tlComunitari, string tcFactura, string tcProveedor, string tcAsi = "")
		{
			// Returns true when order number tnOrden is already used in ivasopor for a different
			// invoice, or for this invoice under another supplier. Community entries also check
			// ivareper.
			bool	llRetorno = false;
			string	lcSQL;
			int		lnNumero = 0;
			DataTable rTable = new DataTable();
			
			// asientos is joined to ivasopor on company, invoice and asi. Only the order number
			// filters the rows, so rows from any entry, this one included, come back.
			lcSQL = "Select a.numero, a.factura, i.cuenta, a.asi " + Environment.NewLine +
					" From " + DB.SQLDatabase("Gestion",  "asientos") + " a INNER JOIN " + DB.SQLDatabase("Gestion",  "ivasopor") + Environment.NewLine +
					" i ON a.empresa = i.empresa AND a.factura = i.numfra AND a.asi = i.asi " + Environment.NewLine +
					" Where a.empresa = " + DB.SQLString(this._Empresa) + Environment.NewLine +
					" and i.orden = " + DB.SQLString(tnOrden);

			if (DB.SQLExec(lcSQL, ref rTable) && rTable.Rows.Count > 0)
			{
				// The stored invoice is right-padded to the configured invoice length before it is
				// compared. With a length of 10, "A12" becomes "       A12", so tcFactura must be
				// padded the same way. Only the first returned row is compared.
				string lcNumFac = Convert.ToString(rTable.Rows[0]["factura"]).Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra)));
				if (lcNumFac != tcFactura)
				{
					lnNumero = Convert.ToInt32(rTable.Rows[0]["numero"]);
					_Mensaje_Error = "El número de orden " + tnOrden.ToString().Trim() + " ya se ha entrado previamente en el asiento número " +
									 lnNumero.ToString().Trim() + " para la factura " + lcNumFac.Trim() + "." + Environment.NewLine + Environment.NewLine + "Modifique el número de orden para actualizar el asiento contable.";
					llRetorno = true;
				}

				// Same invoice but a different supplier account is a conflict only if a row
				// belongs to another entry number, or failing that, to another asi code.
				if (!llRetorno && !string.IsNullOrWhiteSpace(tcProveedor) && Convert.ToString(rTable.Rows[0]["cuenta"]).Trim() != tcProveedor)
				{
					var lData = rTable.AsEnumerable().Where(row => row.Field<int>("numero") != this._Numero).ToList();
					llRetorno = lData != null && lData.Count > 0;

					if (!llRetorno && !string.IsNullOrWhiteSpace(tcAsi))
					{
						var lData2 = rTable.AsEnumerable().Where(row => row.Field<string>("asi") != tcAsi).ToList();
						llRetorno = lData2 != null && lData2.Count > 0;
					}

					if (llRetorno)
					{
						lnNumero = Convert.ToInt32(rTable.Rows[0]["numero"]);
						this._Mensaje_Error = "El número de orden " + tnOrden.ToString().Trim() + " ya se ha entrado previamente en el asiento número " +
											  lnNumero.ToString().Trim() + " para la factura " + lcNumFac.Trim() + " con proveedor " + Convert.ToString(rTable.Rows[0]["cuenta"]).Trim() + "." + Environment.NewLine + Environment.NewLine +
											  "Modifique el número de orden para actualizar el asiento contable.";
					}
				}
			}

			// Community entries also check output VAT, but only when no conflict was found yet.
			if (tlComunitari && !llRetorno)
			{
				llRetorno = ExisteIvareperOrdenSoportadoAsiento(tnOrden);
			}

			functions.FUNCTIONS._DisposeDatatable(ref rTable);
			return llRetorno;
		}

		private bool ExisteIvareperOrdenSoportadoAsiento(int tnOrden)
		{
			// The order number, right-aligned to width 10, is used as the invoice number. For
			// example, 57 becomes "        57".
			string lcFactura = tnOrden.ToString().PadLeft(10);
			bool llRetorno = false;

			DataTable rTable = new DataTable();

			// Rows belonging to this entry's own number are left out, so only other entries count
			// as conflicts.
			string lcSQL = "Select a.numero " +
					 " From " + DB.SQLDatabase("Gestion", "asientos") + " a INNER JOIN " + DB.SQLDatabase("Gestion", "ivareper") +
					 " i ON a.empresa = i.empresa AND a.factura = i.numfra AND a.asi = i.asi " + Environment.NewLine +
					 " Where a.empresa = " + DB.SQLString(this._Empresa) + Environment.NewLine +
					 " and a.factura = " + DB.SQLString(lcFactura) + Environment.NewLine +
					 " and a.numero != " + DB.SQLString(this._Numero);


			if (DB.SQLExec(lcSQL, ref rTable) && rTable.Rows.Count > 0)
			{
				int lnNumero = Convert.ToInt32(rTable.Rows[0]["numero"]);
				// The tax name in the message comes from the global variable wc_iva.
				_Mensaje_Error = "El registro de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")) + " repercutido con número de factura " + lcFactura.Trim() + " ya existe en el asiento número " +
								 lnNumero.ToString().Trim() + "." + Environment.NewLine + Environment.NewLine + "Modifique el número de orden soportado para actualizar el asiento contable.";
				llRetorno = true;
			}

			functions.FUNCTIONS._DisposeDatatable(ref rTable);
			return llRetorno;
		}

		/// <summary>
		/// Si ya existe esta factura en un asiento, devolverá <see langword="true"/>
		/// </summary>
		/// <param name="tetipoCuenta">Tipo de IVA (repercutido o soportado)</param>
		/// <param name="tcFactura">Nº de factura</param> 
		/// <param name="tcCuenta">Cuenta del cliente/proveedor</param>
		/// <returns>Booleano</returns>
		public bool _ExisteFacturaAsiento(eTipoCuenta tetipoCuenta, string tcFactura, string tcCuenta)
		{
			// The result is lnNumero > 0: it is true only when a conflicting row with a non-zero
			// entry number was read.
			string lcSQL;
			int lnNumero = 0;

			DataTable rTable = new DataTable();

			if (string.IsNullOrWhiteSpace(tcFactura))
			{
				return false;
			}

			switch (tetipoCuenta)
			{
				case eTipoCuenta.IVARepercutido:
					// Output VAT: a conflict is the invoice in another entry, or in this entry
					// under a client account other than tcCuenta.
					lcSQL = "Select a.numero, i.cuenta " +
							" From " + DB.SQLDatabase("Gestion", "asientos") + " a INNER JOIN " + DB.SQLDatabase("Gestion", "ivareper") +
							" i ON a.empresa = i.empresa AND a.factura = i.numfra AND a.asi = i.asi " +
							" Where a.empresa = " + DB.SQLString(this._Empresa) +
							" and a.factura = " + DB.SQLString(tcFactura) +
							" and (a.numero != " + DB.SQLString(this._Numero) + " or (a.numero = " + DB.SQLString(this._Numero) + " and i.cuenta != " + DB.SQLString(tcCuenta) + "))"
							;

					if (DB.SQLExec(lcSQL, ref rTable) && rTable.Rows.Count > 0)
					{
						lnNumero = Convert.ToInt32(rTable.Rows[0]["numero"]);
						// The first row decides the message: same entry with another client, or
						// another entry.
						if (lnNumero == this._Numero && Convert.ToString(rTable.Rows[0]["cuenta"]) != tcCuenta)
						{
							_Mensaje_Error = "La factura " + tcFactura.Trim() +
											 " ya existe en este asiento para el cliente " + Convert.ToString(rTable.Rows[0]["cuenta"]).Trim() + "." + Environment.NewLine + Environment.NewLine + "Modifique la factura para actualizar el asiento contable.";
						}
						else
						{
							_Mensaje_Error = "La factura " + tcFactura.Trim() +
											 " se ha entrado previamente en el asiento número " + lnNumero.ToString().Trim() + "." + Environment.NewLine + Environment.NewLine + "Modifique la factura para actualizar el asiento contable.";
						}

					}

					break;
				case eTipoCuenta.IVASoportado:
					// Input VAT is only checked when a supplier is given. It matches on
					// a.proveedor and leaves this entry out. Other account types run no query and
					// return false.
					if (!string.IsNullOrWhiteSpace(tcCuenta))
					{
						lcSQL = "Select a.numero " +
								" From " + DB.SQLDatabase("Gestion", "asientos") + " a INNER JOIN " + DB.SQLDatabase("Gestion", "ivasopor") +
								" i ON a.empresa = i.empresa AND a.factura = i.numfra AND a.asi = i.asi " +
								" Where a.empresa = " + DB.SQLString(this._Empresa) +
								" and a.factura = " + DB.SQLString(tcFactura) +
								" and a.proveedor = " + DB.SQLString(tcCuenta) +
								" and a.numero != " + DB.SQLString(this._Numero);

						if (DB.SQLExec(lcSQL, ref rTable) && rTable.Rows.Count > 0)
						{
							lnNumero = Convert.ToInt32(rTable.Rows[0]["numero"]);
							_Mensaje_Error = "La factura " + tcFactura.Trim() + " del proveedor " + tcCuenta + " se ha entrado previamente en el asiento número " +
											 lnNumero.ToString().Trim() + "." + Environment.NewLine + Environment.NewLine + "Modifique la factura para actualizar el asiento contable.";
						}
					}

					break;
			}

			functions.FUNCTIONS._DisposeDatatable(ref rTable);
			return lnNumero > 0;
		}

		/// <summary>
		/// Marca el asiento actual como de liquidación
		/// </summary>
		/// <returns></returns>
		public bool _MarcarAsientoLiquidacion()
		{
			return _MarcarAsientoLiquidacion(eTipoMovimientoAsiento.Liquidacion);
		}


		/// <summary>
		/// Marca el asiento actual como de liquidación
		/// </summary>
		/// <returns></returns>
		public bool _MarcarAsientoLiquidacion(eTipoMovimientoAsiento teTipoMovimientoAsiento)
		{
			// An entry that has not been saved (number 0) cannot be marked.
			if (this._Numero == 0)
			{
				return false;
			}

			if (!sePuedeMarcarComoLiquidacion())
			{
				// The message names IVA for Liquidacion and retenciones for any other movement
				// type.
				this._Mensaje_Error = "Este asiento no puede ser marcado como liquidación de " + (teTipoMovimientoAsiento == eTipoMovimientoAsiento.Liquidacion ? "IVA" : "retenciones") +  ".";
				
				return false;
			}

			// At least two lines are needed.
			if (this._Lineas.Count() <= 1)
            {
				this._Mensaje_Error = "Para marcar un asiento como liquidación " + (teTipoMovimientoAsiento == eTipoMovimientoAsiento.Liquidacion ? "IVA" : "retenciones") + " es necesario tener un asiento contable con un mínimo de dos cuentas contables.";
				return false;
			}

			// Liquidacion sets movement code 7. Any other value passed in sets 10.
			this._Tipo_mov = teTipoMovimientoAsiento == eTipoMovimientoAsiento.Liquidacion ? 7 : 10;

			if (teTipoMovimientoAsiento == eTipoMovimientoAsiento.Liquidacion)
			{
				// Only IVA liquidation stamps "LIQUIDAR" into every line's _Proveedor.
				// _MarcarTipoMovimientoAsiento clears it again when a later type replaces code 7
				// or 10.
				this._Lineas.AsEnumerable().ToList().ForEach(loEle => loEle._Proveedor = "LIQUIDAR");
			}

			// The entry is saved here, and the result of the save is returned.
			return _Save();
		}

		/// <summary>
		/// Marcar el tipo de movimiento del asiento
		/// </summary>
		/// <param name="tipoMovimientoAsiento"></param>
		/// <returns></returns>
		public bool _MarcarTipoMovimientoAsiento(eTipoMovimientoAsiento tipoMovimientoAsiento)
		{
			// llRetorno only changes in the liquidation branch. All other types return true
			// without saving, and only change _Tipo_mov and _Tipo in memory.
			bool llRetorno = true;
			if (this._Numero == 0)
			{
				return false;
			}

			// The enum description, lowercased, is only used in the two-lines message.
			string lcTipoMovimientoAsiento = functions.FUNCTIONS._GetEnumDescription(tipoMovimientoAsiento).ToLower();

			if (tipoMovimientoAsiento == eTipoMovimientoAsiento.Liquidacion || tipoMovimientoAsiento == eTipoMovimientoAsiento.LiquidacionRet)
			{
				if (!sePuedeMarcarComoLiquidacion())
				{
					this._Mensaje_Error = "Este asiento no puede ser marcado como liquidación.";

					return false;
				}
			}

			if (this._Lineas.Count() <= 1)
			{
				this._Mensaje_Error = "Para marcar un asiento de " + lcTipoMovimientoAsiento + " es necesario tener un asiento contable con un mínimo de dos cuentas contables.";
				return false;
			}

			// The four exchange-difference types need the check below. When it fails, no message
			// is set here.
			if (tipoMovimientoAsiento == eTipoMovimientoAsiento.DiferenciasCambioCierre || tipoMovimientoAsiento == eTipoMovimientoAsiento.DiferenciasCambioProveedoresPagos ||
				tipoMovimientoAsiento == eTipoMovimientoAsiento.DiferenciasCambioClientesCobros || tipoMovimientoAsiento == eTipoMovimientoAsiento.DiferenciasCambioBancoCaja)
			{
				if (!sePuedeMarcarComoDiferenciaCambio())
				{
					return false;
				}
			}

			// Any line with an empty account or an empty definition blocks every movement type.
			if (this._Lineas.Count(lin => lin._Cuenta == "" || lin._Definicion == "") > 0)
            {
				this._Mensaje_Error = "El asiento no puede tener cuentas o definiciones en blanco. Revise el asiento contable.";
				return false;
			}

			if (llRetorno)
			{
				if (tipoMovimientoAsiento == eTipoMovimientoAsiento.Liquidacion || tipoMovimientoAsiento == eTipoMovimientoAsiento.LiquidacionRet)
				{
					// This call checks number, entry type and line count again, then saves. _Tipo
					// is set to Normal only after that save has returned.
					llRetorno = this._MarcarAsientoLiquidacion(tipoMovimientoAsiento);

					this._Tipo = Convert.ToInt16(eTipoMovimientoAsiento.Normal).ToString();
				}
				else if (tipoMovimientoAsiento == eTipoMovimientoAsiento.FacturaCompraEntregaCuenta || tipoMovimientoAsiento == eTipoMovimientoAsiento.FacturaVentaEntregaCuenta)
				{
					// A sales down-payment invoice gets code 27, and a purchase one gets 28.
					this._Tipo_mov = tipoMovimientoAsiento == eTipoMovimientoAsiento.FacturaVentaEntregaCuenta ? 27 : 28;

					this._Tipo = Convert.ToInt16(eTipoMovimientoAsiento.Normal).ToString();
				}
				else if (tipoMovimientoAsiento == eTipoMovimientoAsiento.DiferenciasCambioClientesCobros || tipoMovimientoAsiento == eTipoMovimientoAsiento.DiferenciasCambioProveedoresPagos)
				{
					// Exchange differences on client collections get 23, and on supplier payments
					// get 24.
					this._Tipo_mov = tipoMovimientoAsiento == eTipoMovimientoAsiento.DiferenciasCambioClientesCobros ? 23 : 24;

					this._Tipo = Convert.ToInt16(eTipoMovimientoAsiento.Normal).ToString();
				}
				else if (tipoMovimientoAsiento == eTipoMovimientoAsiento.DiferenciasCambioCierre)
				{
					// The year-end exchange difference gets 25 if any line is a client account,
					// otherwise 26. Code 34 replaces either one when any line's first three
					// account digits are a foreign-currency bank or cash account.
					this._Tipo_mov = _Lineas.Where(f => CONTABILIDAD._EsCliente(f._Cuenta)).Count() > 0 ? 25 : 26;
					if (this._Lineas.Any(f => CONTABILIDAD._EsBancoCajaDivisa(f._Cuenta.Substring(0, 3))))
					{
						this._Tipo_mov = 34;
					}
					
					this._Tipo = Convert.ToInt16(eTipoMovimientoAsiento.Normal).ToString();
				}
                else if (tipoMovimientoAsiento == eTipoMovimientoAsiento.DiferenciasCambioBancoCaja)
                {
                    // Exchange differences on bank or cash always get code 33.
                    this._Tipo_mov = 33;

                    this._Tipo = Convert.ToInt16(eTipoMovimientoAsiento.Normal).ToString();
                }
				else
				{
					// Any other type first undoes a previous liquidation: the "LIQUIDAR" marks are
					// cleared and the code goes back to 0.
					if (this._Tipo_mov == 7 || this._Tipo_mov == 10)
					{
						this._Lineas.AsEnumerable().ToList().ForEach(loEle => loEle._Proveedor = "");
						this._Tipo_mov = 0;
					}

					// These special codes are reset to 0 as well. Codes not in this list are kept.
					if (this._Tipo_mov == 23 || this._Tipo_mov == 24 || this._Tipo_mov == 25 || this._Tipo_mov == 26 || this._Tipo_mov == 27 || this._Tipo_mov == 28 || this._Tipo_mov == 33 || this._Tipo_mov == 34 || this._Tipo_mov == 18 || this._Tipo_mov == 19)
					{
						this._Tipo_mov = 0;
					}

					// _Tipo stores the enum's numeric value as text.
					string lcTipoRespuesta = Convert.ToInt16(tipoMovimientoAsiento).ToString();

					this._Tipo = lcTipoRespuesta;
				}
			}

			return llRetorno;
		}

		/// <summary>
		/// Desmarca el asiento actual como exportado a ISV
		/// </summary>
		/// <returns></returns>
		public bool _DesmarcarAsientoExportadoISV()
		{
			bool lbIsvDesmarcado = false;
			// An unsaved entry, or one without lines, cannot be unmarked.
			if (this._Numero == 0 || this._Lineas.Count() == 0)
			{
				return false;
			}

			if (!this._ISV)
			{
				this._Mensaje_Error = "El asiento actual no ha sido exportado a ISV";
				return false;
			}

			// The flag is only cleared if the user answers Yes.
			DialogResult loRespuesta = this._MessageBox("Al activar la siguiente opción se desmarcará el asiento como exportado a ISV." + Environment.NewLine + Environment.NewLine +
													   "¿Desea desmarcar el asiento como exportado a ISV?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No);
			if (loRespuesta == DialogResult.Yes)
			{
				// Only the in-memory flag changes here. Unlike the SII unmarking below, nothing is
				// saved.
				this._ISV = false;
				lbIsvDesmarcado = true;
			}

			return lbIsvDesmarcado;
		}

		/// <summary>
		/// Desmarca el asiendo actual como exportado a SII
		/// </summary>
		/// <returns></returns>
		public bool _DesmarcarAsientoEnviadoSII()
		{
			if (this._Numero == 0 || this._Lineas.Count() == 0)
			{
				return false;
			}

			// The SII-status check only applies to sales and purchase invoice entries. Other entry
			// types go straight to the change.
			if (this._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta || this._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
			{
				if (this._EstadoSII(false) == (int)eEstadoSII.NoEnviado)
				{
					this._Mensaje_Error = "El asiento actual no está marcado como enviado al SII";
					return false;
				}
			}

			// The status is changed and the entry saved. The method returns true whatever _Save
			// returns.
			this._EstadoSII(true);
			this._Save();

			return true;
		}

        private bool sePuedeMarcarComoLiquidacion()
        {
			// Only entries of the default type can be marked as liquidation.
			return this._eTipoAsiento == eTipoAsiento.AsientoDefecto;
		}
	}
}
