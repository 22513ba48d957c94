/*
 * Builds lot-traceability exceptions for production documents, once for production entries (C_PROD
 * headers) and once for production exits (D_PROD lines). Each method runs one SQL query that pairs
 * every document row of a lot-tracked article with its lot records for the current period. It then
 * splits the result in memory into three sets: rows with no lot record, rows whose lot record
 * names another article, and document lines whose lot quantities add up to a different amount. An
 * empty result is merged straight into the shared _dtDades table; otherwise the three sets go to
 * _DocsSinMov_Acumular. Both methods select the same columns in the same order.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using brinoria.listados;
using brinoria.db;
using brinoria.@global;

namespace gardenix.trazabilidad.Negocio.Listados
{
	public partial class LotesDocsSinMov : brinoria.listados.Clases.Listados
	{
		/// <summary>
		/// Entries side: one row per C_PROD header, with f_acabado as the date and entrada as the
		/// quantity. linia is fixed at 0, so the grouping below works per whole document. With
		/// tlEmpty true, the query keeps its columns but returns no rows.
		/// </summary>
		private void _DocsSinMov_Ltcprod(bool tlEmpty = false)
			{
				string _cSQL = string.Empty;
				System.Data.DataTable _dtCursor = new DataTable();
				// There is no account source here, so the cuenta column is filled with eight
				// blanks.
				string _cCuenta = " SPACE(8) ";
				// The period from the global variable wc_any is written into the SQL as unquoted
				// literal text and compared with lt.periodo.
				string _cPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
				
				// The bracketed inner joins list only articles with stock = 0 that have an ARTLOT
				// row with lote = 1 dated on or before the document. The LEFT JOIN then keeps
				// documents that have no LTCPROD record, and COALESCE turns their unilot into 0
				// and their artlot into an empty string. A document with several lot records
				// appears once per record.
				_cSQL = string.Concat(new string[]{
					" SELECT c.empresa, c.numero, SPACE(2) as letra, 0 as linia, "," c.articulo, a.nombre as nombre_articulo, c.almacen, c.f_acabado as fecha, ", _cCuenta, " as cuenta, "," c.talla, c.color, c.entrada as unidades, coalesce(lt.unidades,0) as unilot, "," coalesce(lt.articulo,'') as artlot, 'EP' as tipo, space(15) as documento , 'ENTRADAS DE PRODUCCIÓN' as tipo_documento ",
					" FROM (", DB.SQLDatabase("GESTION", "C_PROD"), " c ",
					" INNER JOIN ", DB.SQLDatabase("GESTION", "ARTICULO"), " a ",
					" ON c.articulo = a.codigo AND a.stock = 0 ",
					" INNER JOIN ", DB.SQLDatabase("LOTES", "ARTLOT"), " la ",
					" ON c.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha) ",					
					" LEFT JOIN ", DB.SQLDatabase("LOTES", "LTCPROD"), " lt ",
					" ON lt.periodo = " , _cPeriodo," AND lt.empresa = c.empresa AND lt.numero = c.numero ",					
					" WHERE ",
					EW_GLOBAL._Consolida("c.Empresa", false, false, "")
					});
					
					if (tlEmpty){
						// This condition is always false, so the WHERE stays valid after the
						// consolidation clause and the query returns only the column schema.
						_cSQL += " AND 1 = 2";
					}else{
						// _cFiltro and the warehouse filter are appended as further conditions on
						// alias c.
						_cSQL += _cFiltro;
						
						_cSQL += base._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "c", "almacen", brinoria.listados.Clases.Listados._Operador_Condicional.And);
					}
					
					
					//PARCHE PARA QUE NO DE ERROR CON SQLSERVER
					_cSQL = _cSQL.Replace("d.articulo", "c.articulo");
					
					DB.SQLExec(_cSQL, ref _dtCursor);

					//filtra por los documentos que no tienen el consumo por lote realizado y tienen una cantidad superior a 0: documentos sin movimiento					
					if (_dtCursor.Rows.Count == 0)
					{
						// With no rows, including the tlEmpty case, the empty table is still
						// stored in or unioned into _dtDades, so the shared result carries the
						// columns even when nothing is found.
						if (this._dtDades == null)
						{
							this._dtDades = _dtCursor;
						}
						else
						{
							brinoria.db.DBfunctions.SQLUnionDatatable(ref this._dtDades, _dtCursor);
						}
					}
					else
					{
					
						// Selects rows with no lot record and a nonzero quantity. Because of the
						// COALESCE, artlot is never null, so Trim is safe to call here.
						var _sinmov = _dtCursor.AsEnumerable().Where(cursinmov => (cursinmov.Field<string>("artlot").Trim() == string.Empty) && (cursinmov.Field<decimal>("unidades") != 0));
					
						System.Data.DataTable _dtSinMov = new DataTable();
					
						// CopyToDataTable throws on an empty sequence, so when nothing matches the
						// table stays an empty DataTable with no columns.
						if (_sinmov.Count() > 0)
						{
							_dtSinMov = _sinmov.CopyToDataTable();
						}

						// Selects rows whose lot record exists but belongs to a different article
						// than the document row.
						var _falta = _dtCursor.AsEnumerable().Where(curmovsol => (curmovsol.Field<string>("artlot").Trim() != string.Empty) && (curmovsol.Field<string>("artlot").Trim() != curmovsol.Field<string>("articulo").Trim()));
						System.Data.DataTable _dtFalta = new DataTable();
					
						if (_falta.Count() > 0)
						{
							_dtFalta = _falta.CopyToDataTable();
						}

					
						// Groups the lot records of each document line and keeps lines whose
						// recorded lot units are nonzero but differ from the document quantity.
						// For example, unidades 10 with lot rows of 4 and 3 gives 10 against 7, so
						// the line is kept; lots of 6 and 4 sum to 10, so it is dropped. A line
						// with no lots sums to 0 and is dropped here. unidades uses Max because it
						// repeats on every joined row, while unilot is summed.
						var _dtAgrupado = _dtCursor.AsEnumerable()
							.GroupBy(item => new
							{
								empresa = item.Field<string>("empresa"),
								numero = item.Field<string>("numero"),
								linia = item.Field<int>("linia")
							})
							.Where(g => { return
									g.Max(x => x.Field<decimal>("unidades")) != g.Sum(x => x.Field<decimal>("unilot")) &&
									g.Sum(x => x.Field<decimal>("unilot")) != 0;
									 } )
							.Select(g => new
							{
								empresa = g.Key.empresa,
								numero = g.Key.numero,
								letra = g.Max(x => x.Field<string>("letra")),
								linia = g.Key.linia,
								articulo = g.Max(x => x.Field<string>("articulo")),
								nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
								almacen = g.Max(x => x.Field<string>("almacen")),
								fecha = g.Max(x => x.Field<System.DateTime>("fecha")),
								cuenta =  g.Max(x => x.Field<string>("cuenta")),
								talla = g.Max(x => x.Field<string>("talla")),
								color = g.Max(x => x.Field<string>("color")),
								unidades = g.Max(x => x.Field<decimal>("unidades")),
								unilot = g.Sum(z => z.Field<decimal>("unilot")),
								artlot = g.Max(x => x.Field<string>("artlot")),
								tipo = g.Max(x => x.Field<string>("tipo")),
								documento = g.Max(x => x.Field<string>("documento")),
								tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
							});
					
						System.Data.DataTable _dtFaltaAgr =  _dtAgrupado.__CopyToDataTable();
					
						// The three tables are passed together, and any of them may be empty.
						_DocsSinMov_Acumular(_dtSinMov, _dtFalta, _dtFaltaAgr);
					}					
			}
			
		/// <summary>
		/// Exits side: one row per D_PROD line joined to its C_PROD header, with salida as the
		/// quantity and d.linea as linia. LTDPROD records are therefore matched per line and
		/// grouped per line below. The ARTLOT date check still uses the header date c.fecha.
		/// </summary>
		private void _DocsSinMov_Ltdprod(bool tlEmpty = false)
			{
				string _cSQL = string.Empty;
				System.Data.DataTable _dtCursor = new DataTable();
				string _cCuenta = " SPACE(8) ";
				string _cPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
				
				_cSQL = string.Concat(new string[]{
					" SELECT d.empresa, d.numero, SPACE(2) as letra, d.linea as linia, "," d.articulo, a.nombre as nombre_articulo, d.almacen, d.fecha, ", _cCuenta, " as cuenta, "," d.talla, d.color, d.salida as unidades, coalesce(lt.unidades,0) as unilot, "," coalesce(lt.articulo,'') as artlot, 'SP' as tipo, space(15) as documento , 'SALIDAS DE PRODUCCIÓN' as tipo_documento ",
					" FROM (", DB.SQLDatabase("GESTION", "C_PROD"), " c ",
						" INNER JOIN ", DB.SQLDatabase("GESTION", "D_PROD"), " d ",
						" ON c.empresa = d.empresa AND c.numero = d.numero ",
						" INNER JOIN ", DB.SQLDatabase("GESTION", "ARTICULO"), " a ",
						" ON d.articulo = a.codigo AND a.stock = 0 ",
						" INNER JOIN ", DB.SQLDatabase("LOTES", "ARTLOT"), " la ",
						" ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha) ",
					" LEFT JOIN ", DB.SQLDatabase("LOTES", "LTDPROD"), " lt ",
					" ON lt.periodo = ", _cPeriodo, " AND lt.empresa = d.empresa AND lt.numero = d.numero AND lt.linia = d.linea ",					
					" WHERE ",
					EW_GLOBAL._Consolida("c.Empresa", false, false, "")
					});
					
					if (tlEmpty){
						_cSQL += " AND 1 = 2";
					}else{
						_cSQL += _cFiltro;
						// The warehouse filter uses alias d, so it tests the line's warehouse
						// rather than the header's.
						_cSQL += base._Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "d", "almacen", brinoria.listados.Clases.Listados._Operador_Condicional.And);
					}
					
					DB.SQLExec(_cSQL, ref _dtCursor);

					//filtra por los documentos que no tienen el consumo por lote realizado y tienen una cantidad superior a 0: documentos sin movimiento					
					if (_dtCursor.Rows.Count == 0)
					{
						// As on the entries side, an empty result still feeds its columns into
						// _dtDades.
						if (this._dtDades == null)
						{
							this._dtDades = _dtCursor;
						}
						else
						{
							brinoria.db.DBfunctions.SQLUnionDatatable(ref this._dtDades, _dtCursor);
						}
					}
					else
					{
						var _sinmov = _dtCursor.AsEnumerable().Where(cursinmov => (cursinmov.Field<string>("artlot").Trim() == string.Empty) && (cursinmov.Field<decimal>("unidades") != 0));
					
						System.Data.DataTable _dtSinMov = new DataTable();
					
						if (_sinmov.Count() > 0)
						{
							_dtSinMov = _sinmov.CopyToDataTable();
						}

						var _falta = _dtCursor.AsEnumerable().Where(curmovsol => (curmovsol.Field<string>("artlot").Trim() != string.Empty) && (curmovsol.Field<string>("artlot").Trim() != curmovsol.Field<string>("articulo").Trim()));
						System.Data.DataTable _dtFalta = new DataTable();
					
						if (_falta.Count() > 0)
						{
							_dtFalta = _falta.CopyToDataTable();
						}

					
						// Same rule as the entries side, but each group is a single D_PROD line,
						// so the lot total is compared line by line.
						var _dtAgrupado = _dtCursor.AsEnumerable()
							.GroupBy(item => new
							{
								empresa = item.Field<string>("empresa"),
								numero = item.Field<string>("numero"),
								linia = item.Field<int>("linia")
							})
							.Where(g => { return
									g.Max(x => x.Field<decimal>("unidades")) != g.Sum(x => x.Field<decimal>("unilot")) && 
									g.Sum(x => x.Field<decimal>("unilot")) != 0;
									 } )
							.Select(g => new
							{
								empresa = g.Key.empresa,
								numero = g.Key.numero,
								letra = g.Max(x => x.Field<string>("letra")),
								linia = g.Key.linia,
								articulo = g.Max(x => x.Field<string>("articulo")),
								nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
								almacen = g.Max(x => x.Field<string>("almacen")),
								fecha = g.Max(x => x.Field<System.DateTime>("fecha")),
								cuenta =  g.Max(x => x.Field<string>("cuenta")),
								talla = g.Max(x => x.Field<string>("talla")),
								color = g.Max(x => x.Field<string>("color")),
								unidades = g.Max(x => x.Field<decimal>("unidades")),
								unilot = g.Sum(z => z.Field<decimal>("unilot")),
								artlot = g.Max(x => x.Field<string>("artlot")),
								tipo = g.Max(x => x.Field<string>("tipo")),
								documento = g.Max(x => x.Field<string>("documento")),
								tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
							});
					
						System.Data.DataTable _dtFaltaAgr =  _dtAgrupado.__CopyToDataTable();
					
						_DocsSinMov_Acumular(_dtSinMov, _dtFalta, _dtFaltaAgr);
					}					
				}		

    }
}
