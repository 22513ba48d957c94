/*
 * Builds the cash-count summary table _dtArqueo_Caja, with one row per payment form and currency,
 * and sets the cash total _nImporteEfectivoArqueo and the overall total _nImporteArqueo. Three SQL
 * queries read ticket takings, replenishments and withdrawals under the same caja/fecha or arqueo
 * filter. In-memory LINQ joins then merge the three result sets into one set of totals. Vouchers
 * issued are appended as extra rows. Addon hooks run before and after the work, so extensions can
 * see or change the shared fields on both sides.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.db;
using static brinoria.@global.EW_GLOBAL;
using brinoria.functions;
using brinoria.ewbase;
namespace brinoria.tpv
{
	public partial class ArqueoTpv : IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IAddons, IArqueoTpv
	{
        #region OBTENCION DE DATOS REALIZANDO FULL OUTER JOIN
        /// <summary>
        /// Every result goes into instance fields rather than a return value. If any of the three
        /// queries fails, _dtArqueo_Caja is left as a new empty table and both totals stay at zero.
        /// </summary>
        public virtual void _Obtener_DataTable_Arqueo_Caja()
		{
			DataTable tbInformeTiket = new DataTable();
			DataTable rstReposi = new DataTable();
						DataTable rstRetirada = new DataTable();
			// One flag per query; the merge step runs only when all three are true.
			bool lOk1 = false, lOk2 = false, lOk3 = false;
			
			// Decimal places of the company currency, used to round each converted ticket amount
			// inside the SQL.
			int lnDecimalesMonFinal = Convert.ToInt32(DB.SQLValor("moneda","codigo", _lcMoneda_Empresa, "DECIMALES","GESTION"));
			decimal lnImporte = 0.0M;
			
			_Addons_Obtener_DataTable_Arqueo_Caja(TipoExecute.Before);

			// Both totals are reset first, so a failed run leaves zeros rather than figures from
			// an earlier call.
			_nImporteArqueo = 0.0M;
			_nImporteEfectivoArqueo = 0.0M;
			
			// Gestiona los DataTable que alimentan las pestañas detalle del Cardfile de Arqueo caja
			var _dtParam = new object[,]{
				//Nombre campo             // Tipo campo    // Longitud // Not Null
				{"fcobro",            "string",  2, "Y"}, // 1: forma de cobro
				{"descripcion",       "string", 50, "Y"}, // 2: descripcion de forma cobro
				{"moneda",            "string",  3, "Y"}, // 3: moneda
				{"importe",           "decimal", 0, "y"}, // 4: importe de tikets
				{"importediv",        "decimal", 0, "Y"}  // 5: importediv de tikets
			};
			
			// The table is rebuilt on each call, so rows from a previous run are discarded.
			_dtArqueo_Caja = DBfunctions._Crear_DtTable(_dtParam);
			
			DataRow _lRow;
			int lnDecimales;
			

			
			// wpx/wpy bound tikets.caja and wpv/wpw bound tikets.fecha. Each bound that is set
			// adds one " and ..." condition.
			string lcWhere = string.Empty;
			if(!string.IsNullOrWhiteSpace(wpx))
			{
				lcWhere += " and tikets.caja >= "+DB.SQLString(wpx);
			}
			if(!string.IsNullOrWhiteSpace(wpy))
			{
				lcWhere += " and tikets.caja <= "+DB.SQLString(wpy);
			}
			if(wpv != null )
			{
				lcWhere += " and tikets.fecha >= " + DB.SQLString(wpv);
			}
			if(wpw != null)
			{
				lcWhere += " and tikets.fecha <= " + DB.SQLString(wpw);
			}
			// With no range given, the filter falls back to the current arqueo number. When that
			// number is 0, it also keeps only tickets up to _dFecha from the active caja.
			if(string.IsNullOrWhiteSpace(lcWhere)){

				lcWhere = "and " + _makeId("tikets","tikets.arqueo="+ DB.SQLString(_nNumero) + (_nNumero==0?" and tikets.fecha<=" + DB.SQLString(_dFecha) + " and tikets.caja="+DB.SQLString(_lcCajaActiva):""),"arqueo")  + " ";
				
			}

			
			// en este campo se incluye tanto el efectivo como con cualquier otra forma de pago
			// para que todos los datos a imprmimir para calcular el efectivo se obtengan en esta consulta
			lOk1 = DB.SQLExec(""
				+"select tikets.forma_cob as fcobro, tikets.moneda, Sum(tikets.entrega-tikets.cambio_e) as importediv, "
				+" max("+DB.SQLNvl("fcobros.efectivo","0")+") as efectivo, "
				+ DB.SQLNvl("Sum(Round("+DB.SQLIif("moneda.cme=1","(tikets.entrega-tikets.cambio_e)/tikets.cotizacion","(tikets.entrega-tikets.cambio_e)*tikets.cotizacion")+
				","+lnDecimalesMonFinal.ToString()+"))"
				,0)+"  as importe"
				+" from (("+DB.SQLDatabase("tpv","tikets")+" inner join "+DB.SQLDatabase("gestion","moneda")
				+" on tikets.moneda=moneda.codigo)"
				+ " left join "+DB.SQLDatabase("tpv","f_cobros")+" fcobros on tikets.forma_cob = fcobros.codigo)"
				+" where tikets.ejercicio="+DB.SQLString(_lcEjercicioActivo.PadRight(15))
				+" and tikets.empresa="+DB.SQLString(_lcEmpresaActiva)
				+" "+ lcWhere
				+"group by tikets.forma_cob,tikets.moneda", ref tbInformeTiket);
			// tbInformeTiket holds one row per payment form and currency. importediv is the net
			// amount handed over (entrega minus cambio_e) in the ticket currency. importe is that
			// amount converted and rounded: divided by cotizacion when moneda.cme is 1, otherwise
			// multiplied. For example, 10 at a cotizacion of 2 gives 5 or 20.
			if(!lOk1){
				_MessageBox("(_Load) Error en consulta de cobros en efectivo en _Obtener_DataTable_Arqueo_Caja().","",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			lcWhere = string.Empty;
			if(!string.IsNullOrWhiteSpace(wpx))
			{
				lcWhere += " and reposi.caja >= "+DB.SQLString(wpx);
			}
			if(!string.IsNullOrWhiteSpace(wpy))
			{
				lcWhere += " and reposi.caja <= "+DB.SQLString(wpy);
			}
			if(wpv != null )
			{
				lcWhere += " and reposi.fecha >= " + DB.SQLString(wpv);
			}
			if(wpw != null)
			{
				lcWhere += " and reposi.fecha <= " + DB.SQLString(wpw);
			}
			if(string.IsNullOrWhiteSpace(lcWhere)){

				lcWhere = "and " + _makeId("reposi","reposi.arqueo="+ DB.SQLString(_nNumero) + (_nNumero==0?" and reposi.fecha<=" + DB.SQLString(_dFecha) + " and reposi.caja="+DB.SQLString(_lcCajaActiva):""),"arqueo")  + " ";
				
			}
			// Replenishments have no payment form of their own. The left join attaches them to the
			// cash form (efectivo=1) of the same currency; with no such form, fcobro becomes two
			// spaces. The conversion matches the ticket query but uses reposi.cambio and is not
			// rounded.
			lOk2 = DB.SQLExec(""
				+"select "+DB.SQLNvl("f_cobros.codigo","space(2)")+" as fcobro, reposi.moneda, "
				+ "max("+DB.SQLNvl("f_cobros.efectivo","0")+") as efectivo, "
				+ "Sum(reposi.reposicion) as importediv, "
				+ DB.SQLNvl("Sum("+DB.SQLIif("moneda.cme=1","reposi.reposicion/reposi.cambio","reposi.reposicion*reposi.cambio")+")",0)+" as importe"
				+" from (("+DB.SQLDatabase("tpv","reposi")+" inner join "+DB.SQLDatabase("gestion","moneda")
				+" on reposi.moneda=moneda.codigo) left "
				+" join "+DB.SQLDatabase("tpv","f_cobros")+"  on f_cobros.moneda = reposi.moneda and f_cobros.efectivo=1) "
				+" where reposi.ejercicio="+DB.SQLString(_lcEjercicioActivo.PadRight(15))
				+" and reposi.empresa="+DB.SQLString(_lcEmpresaActiva)
				+" "+ lcWhere
				+"group by f_cobros.codigo, reposi.moneda", ref rstReposi);
			if(!lOk2){
				_MessageBox("(_Load) Error en consulta de reposiciones en _Obtener_DataTable_Arqueo_Caja().","",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			//añadimos las retiradas en efectivo
			lcWhere = string.Empty;
			if(!string.IsNullOrWhiteSpace(wpx))
			{
				lcWhere += " and cob_pago.caja >= "+DB.SQLString(wpx);
			}
			if(!string.IsNullOrWhiteSpace(wpy))
			{
				lcWhere += " and cob_pago.caja <= "+DB.SQLString(wpy);
			}
			if(wpv != null )
			{
				lcWhere += " and cob_pago.fecha >= " + DB.SQLString(wpv);
			}
			if(wpw != null)
			{
				lcWhere += " and cob_pago.fecha <= " + DB.SQLString(wpw);
			}
			if(string.IsNullOrWhiteSpace(lcWhere)){

				lcWhere = "and " + _makeId("cob_pago","cob_pago.arqueo="+ DB.SQLString(_nNumero) + (_nNumero==0?" and cob_pago.fecha<=" + DB.SQLString(_dFecha) + " and cob_pago.caja="+DB.SQLString(_lcCajaActiva):""),"arqueo")  + " ";
				
			}
			// Only operations with code 'R' are read. Both sums are multiplied by -1, so adding
			// these rows to the others subtracts the withdrawals. This query has no currency join,
			// so importe is the stored value as it is.
			lOk3 = DB.SQLExec(""
				+"select "+DB.SQLNvl("f_cobros.codigo","space(2)")+" as fcobro, cob_pago.moneda, "
				+ "max("+DB.SQLNvl("f_cobros.efectivo","0")+") as efectivo, "
				+ "Sum(cob_pago.importediv)*-1 as importediv, "
				+"Sum(cob_pago.importe)*-1 as importe"
				+" from ("+DB.SQLDatabase("tpv","cob_pago")+""
				+" left "
				+" join "+DB.SQLDatabase("tpv","f_cobros")+"  on f_cobros.moneda = cob_pago.moneda and f_cobros.efectivo=1 "
				+" ) where cob_pago.ejercicio="+DB.SQLString(_lcEjercicioActivo.PadRight(15))
				+" and cob_pago.empresa="+DB.SQLString(_lcEmpresaActiva)
				+" and cob_pago.operacion='R' "
				+" "+ lcWhere
				+"group by f_cobros.codigo,cob_pago.moneda", ref rstRetirada);
			if(!lOk3){
				_MessageBox("(_Load) Error en consulta de retiradas en _Obtener_DataTable_Arqueo_Caja().","",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			
			// The merge below needs all three result tables. If one query failed, only the error
			// message and the After hook follow.
			if(lOk1){
				if(lOk2){
					if(lOk3){
						//importe divisa y euros en ventas + reposiciones en efectivo
						decimal lnImporteTemp = tbInformeTiket.AsEnumerable()
							.Where(lin => (lin["importe"] !=null &&Convert.ToInt32(lin["efectivo"])==1 && Convert.ToString(lin["moneda"]) == brinoria.@global.EW_GLOBAL._Empresa._Moneda))
							.Sum(lin => Convert.ToDecimal(lin["importe"]));
						
						// Cash total in the company currency: efectivo tickets, plus all
						// replenishments, plus the negative withdrawals. For example, 300 + 50 +
						// (-80) = 270.
						decimal lnImporteTemp2 = rstReposi.AsEnumerable()
							.Where(lin => (lin["importe"] !=null && Convert.ToString(lin["moneda"]) == brinoria.@global.EW_GLOBAL._Empresa._Moneda))
							.Sum(lin => Convert.ToDecimal(lin["importe"]));
						//añadimos reposiciones en efectivo
						//control de retiradas en efectivo
						decimal lnImporteTemp3 = rstRetirada.AsEnumerable()
							.Where(lin => (lin["importe"] !=null && Convert.ToString(lin["moneda"]) == brinoria.@global.EW_GLOBAL._Empresa._Moneda))
							.Sum(lin => Convert.ToDecimal(lin["importe"]));
						decimal lnImporteEfectivoArqueo = lnImporteTemp + lnImporteTemp2 + lnImporteTemp3;
						_nImporteEfectivoArqueo = lnImporteEfectivoArqueo;
												
						//creamos datatable provisional para totalizar operaciones
						DataTable rstTikets = tbInformeTiket.Clone();
						// rstTikets takes the first merge and rstRepo the second. Both are clones
						// of the ticket schema, so their efectivo column stays empty.
						DataTable rstRepo = tbInformeTiket.Clone();
						//creamos nueva DataTable para guardar la informacion.
						try
						{
							// A full outer join built from two left joins keyed on fcobro and
							// moneda. This side keeps every ticket row and adds any matching
							// replenishment.
							var queryInnerA = from tic in tbInformeTiket.AsEnumerable()
								join rep in rstReposi.AsEnumerable()
								on new { fcobro = tic.Field<string>("fcobro"), moneda = tic.Field<string>("moneda") } equals new { fcobro = rep.Field<string>("fcobro"), moneda = rep.Field<string>("moneda") }
								into temp
								from itemright in temp.DefaultIfEmpty()
								select new
							    {
							        fcobro = tic.Field<string>("fcobro"),
							        moneda = tic.Field<string>("moneda"),
							        importediv = tic.Field<decimal>("importediv") + (itemright == null ? 0 : itemright.Field<decimal>("importediv")),
							        importe = tic.Field<decimal>("importe") + (itemright == null ? 0 : itemright.Field<decimal>("importe"))
							    };
						
							// The mirror left join keeps every replenishment, including those
							// whose key has no ticket row.
							var queryInnerB = from rep in rstReposi.AsEnumerable()
								join tic in tbInformeTiket.AsEnumerable()
								on new { fcobro = rep.Field<string>("fcobro"), moneda = rep.Field<string>("moneda") } equals new { fcobro = tic.Field<string>("fcobro"), moneda = tic.Field<string>("moneda") }
								into temp
								from itemright in temp.DefaultIfEmpty()
							    select new {
							        fcobro = rep.Field<string>("fcobro"),
							        moneda = rep.Field<string>("moneda"),
							        importediv = rep.Field<decimal>("importediv") + (itemright == null ? 0 : itemright.Field<decimal>("importediv")),
							        importe = rep.Field<decimal>("importe") + (itemright == null ? 0 : itemright.Field<decimal>("importe"))
							    };
						
							// Union drops equal anonymous values. A matched key gives the same
							// sums from both sides and survives once. For example, tickets
							// (01,EUR,100) and replenishments (01,EUR,50) plus (02,USD,20) yield
							// (01,EUR,150) and (02,USD,20).
							var results5 = queryInnerA.Union(queryInnerB);
						
							foreach(var p5 in results5)
							{
								
								_lRow = rstTikets.NewRow();
								_lRow["fcobro"] = p5.fcobro;
								_lRow["moneda"] = p5.moneda;
								// Each value is stored under its own name, so the second join
								// adds like columns together.
								_lRow["importediv"] = p5.importediv;
								_lRow["importe"] = p5.importe;
								rstTikets.Rows.Add(_lRow);
		
							}
						}
						catch(Exception ex){
							_MessageBox("(_Load) Error en primer FULL JOIN en _Obtener_DataTable_Arqueo_Caja().\n\n"+ex.Message,"",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
						//segundo full join
						try
						{
							// The same full-join pattern, now applied to the first merge and the
							// withdrawals, so each key ends up with tickets plus replenishments
							// minus withdrawals.
							var queryInnerA = from ticrep in rstTikets.AsEnumerable()
								join ret in rstRetirada.AsEnumerable()
								on new { fcobro = ticrep.Field<string>("fcobro"), moneda = ticrep.Field<string>("moneda") } equals new { fcobro = ret.Field<string>("fcobro"), moneda = ret.Field<string>("moneda") }
								into temp
								from itemright in temp.DefaultIfEmpty()
								select new
							    {
							        fcobro = ticrep.Field<string>("fcobro"),
							        moneda = ticrep.Field<string>("moneda"),
							        importediv = ticrep.Field<decimal>("importediv") + (itemright == null ? 0 : itemright.Field<decimal>("importediv")),
							        importe = ticrep.Field<decimal>("importe") + (itemright == null ? 0 : itemright.Field<decimal>("importe"))
							    }
							    ;
						
							var queryInnerB = from ret in rstRetirada.AsEnumerable()
								join ticrep in rstTikets.AsEnumerable()
								on new { fcobro = ret.Field<string>("fcobro"), moneda = ret.Field<string>("moneda") } equals new { fcobro = ticrep.Field<string>("fcobro"), moneda = ticrep.Field<string>("moneda") }
								into temp
								from itemright in temp.DefaultIfEmpty()
							    select new {
							        fcobro = ret.Field<string>("fcobro"),
							        moneda = ret.Field<string>("moneda"),
							        importediv = ret.Field<decimal>("importediv") + (itemright == null ? 0 : itemright.Field<decimal>("importediv")),
							        importe = ret.Field<decimal>("importe") + (itemright == null ? 0 : itemright.Field<decimal>("importe"))
							    };
						
							// rstRepo now holds the final net figure for each key.
							var results5 = queryInnerA.Union(queryInnerB);
						
							foreach(var p5 in results5)
							{
								
								_lRow = rstRepo.NewRow();
								_lRow["fcobro"] = p5.fcobro;
								_lRow["moneda"] = p5.moneda;
								// Stored under their own names here too.
								_lRow["importediv"] = p5.importediv;
								_lRow["importe"] = p5.importe;
								rstRepo.Rows.Add(_lRow);
		
							}
						
						
						}
						catch(Exception ex){
							_MessageBox("(_Load) Error en segundo FULL JOIN en _Obtener_DataTable_Arqueo_Caja().\n\n"+ex.Message,"",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
						
						try
						{
							if(rstRepo.Rows.Count > 0){
							
								foreach (DataRow lrow in rstRepo.Rows)
								{
									string lcMonedaPago = Convert.ToString(lrow["moneda"]);
									if(string.IsNullOrWhiteSpace(lcMonedaPago))
									{
										lcMonedaPago = _lcMoneda_Empresa;
									}
									// Rounding places come from the display mask of the currency's
									// grantotal. A blank currency falls back to the company
									// currency.
									lnDecimales = Divisa._Decimals_Mascara(Convert.ToString(_Moneda(lcMonedaPago)["grantotal"]));									
									_lRow = _dtArqueo_Caja.NewRow();
									// The description is read from f_cobros by code. The two-space
									// code from an unmatched replenishment or withdrawal is passed
									// as it is.
									_lRow["descripcion"] = Convert.ToString(DB.SQLValor("f_cobros","codigo", Convert.ToString(lrow["fcobro"]),"nombre", "tpv"));
									_lRow["importediv"] = FUNCTIONS._Round(Convert.ToDecimal(lrow["importediv"]),lnDecimales);
									_lRow["moneda"] = lcMonedaPago;
									// The displayed importe is recalculated from the rounded
									// importediv with the currency's cotizacion, not copied from
									// the SQL amount.
									_lRow["importe"] = Divisa._DivExacto(_Cotizacion(lcMonedaPago),Convert.ToDecimal(_lRow["importediv"]),lcMonedaPago,false,"");
									_lRow["fcobro"] = Convert.ToString(lrow["fcobro"]);
									
									_dtArqueo_Caja.Rows.Add(_lRow);
									// The running total adds the SQL-side converted importe from
									// rstRepo, not the value recalculated for the row above.
									lnImporte = lnImporte + Convert.ToDecimal(lrow["importe"]);
								}
							}
							// Vales efectuados en el tiket
							if (_dtOperCaja_Vales_Efectuados.Rows.Count == 0)
							{
								string lcError = "";
								decimal lnImporteVales = 0;
								// The voucher table is loaded only when it is still empty, so an
								// earlier load is reused. An error text, if any, is only shown.
								_dtOperCaja_Vales_Efectuados = _Obtener_DataTable_OperCaja_Vales_Efectuados(ref lnImporteVales, ref lcError);
								if(lcError != "")
								{
									_MessageBox(lcError,"",MessageBoxButtons.OK,MessageBoxIcon.Error);
								}
							}

							foreach (DataRow lrow in _dtOperCaja_Vales_Efectuados.Rows)
							{
								// Vouchers with a zero amount add no row.
								if (Convert.ToDecimal(lrow["importe"]) != 0)
								{
									string lcMonedaPago = Convert.ToString(lrow["moneda"]);
									if(string.IsNullOrWhiteSpace(lcMonedaPago))
									{
										lcMonedaPago = _lcMoneda_Empresa;
									}
									lnDecimales = Divisa._Decimals_Mascara(Convert.ToString(_Moneda(lcMonedaPago)["grantotal"]));									
									_lRow = _dtArqueo_Caja.NewRow();
									_lRow["descripcion"] = "Vales efectuados";
									_lRow["importediv"] = FUNCTIONS._Round(Convert.ToDecimal(lrow["importediv"]),lnDecimales);
									_lRow["moneda"] = lcMonedaPago;
									_lRow["importe"] = Divisa._DivExacto(_Cotizacion(lcMonedaPago),Convert.ToDecimal(_lRow["importediv"]),lcMonedaPago,false,"");
									// Voucher rows use the fixed code "__", so they never match a
									// real payment form code in the table.
									_lRow["fcobro"] = "__";
									
									_dtArqueo_Caja.Rows.Add(_lRow);
									lnImporte = lnImporte + Convert.ToDecimal(lrow["importe"]);
										

								}
							}
							// The overall total covers payment-form rows and vouchers. It is set
							// only if this block ends without an exception.
							_nImporteArqueo = lnImporte;
						}
						
						catch(Exception ex){
							_MessageBox("(_Load) Error en procesos finales en _Obtener_DataTable_Arqueo_Caja().\n\n"+ex.Message,"",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
					}
				}
			}
			
			// The After hook runs even when a query failed, so addons also see the zeroed state.
			_Addons_Obtener_DataTable_Arqueo_Caja(TipoExecute.After);
		
		}
		#endregion
	}
}
