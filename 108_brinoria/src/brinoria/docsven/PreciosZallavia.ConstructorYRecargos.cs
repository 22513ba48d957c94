/*
 * Prices a sale line with two kinds of rule: family discounts, and gift offers that a customer
 * gets for buying an article. _Descuento_Familia looks up quantity-banded discounts for a family,
 * keeps those whose date range covers the document date, and adds priced rows to the caller's
 * tdtCurPreu table. When no banded discount applies, it falls back to the family's own discount.
 * _AplicarRecargoCajas raises a price by a percentage and rounds it to the currency's decimals.
 * _Regalo_Cliente_Escalado resolves a tariff, finds the first matching offer for the article and
 * builds a one-row gift table from it. Writes to shared tables inside parallel loops are done
 * under locks.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
	internal partial class PreciosZallavia : IPrecios
	{
		private string _cMensajeError = "";

		public PreciosZallavia()
		{
		}

		/// <summary>
		/// Returns true when a dated banded discount or a nonzero family discount is found, and
		/// adds rows to tdtCurPreu. When tnMultiTc is nonzero, tdtCurGrup supplies the group
		/// quantities and tdtCurTc supplies one row per size and colour. The value of tnMultiTc is
		/// also written to each row's orden column. Otherwise tnUnidades alone selects the band and
		/// one row without size or colour is added.
		/// </summary>
		private bool _Descuento_Familia(string tcFamilia, DateTime tdFecha, decimal tnUnidades, decimal tnTarifa, int tnMultiTc, DataTable tdtCurPreu, DataTable tdtCurGrup, DataTable tdtCurTc)
		{
			decimal ln_Dto = Convert.ToDecimal(0.0);
			decimal ln_Precio = Convert.ToDecimal(0.0);
			bool ll_Resultado = false;
			int ln_AmpladaTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
			int ln_AmpladaColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
			// When wn_valbdtos is not positive, dto1 is written as zero, so preutotal equals the
			// tariff even though the method still returns true.
			int ln_valbdtos = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_valbdtos"));
			DataTable ldt_CurDto = new DataTable();
			if (tnMultiTc != 0)
			{
				// This schema mirrors the select list of the group query, so ImportRow can copy
				// rows by column name once the date columns are removed.
				object[,] dimensiones = new object[6, 4]
				{
					{
						"unidades",
						"decimal",
						0,
						"y"
					},
					{
						"talla",
						"string",
						ln_AmpladaTalla,
						"Y"
					},
					{
						"color",
						"string",
						ln_AmpladaColor,
						"Y"
					},
					{
						"dto1",
						"decimal",
						0,
						"Y"
					},
					{
						"dto2",
						"decimal",
						0,
						"Y"
					},
					{
						"pvp",
						"decimal",
						0,
						"y"
					}
				};
				ldt_CurDto = DBfunctions._Crear_DtTable(dimensiones);
				if (tdtCurGrup.Rows.Count > 0)
				{
					// Each group quantity is queried in parallel; every import into the shared
					// ldt_CurDto happens under a lock, because DataTable is not safe for
					// concurrent writes.
					Parallel.ForEach(tdtCurGrup.AsEnumerable(), delegate(DataRow r1)
					{
						// The absolute value lets negative quantities, such as returns, fall in
						// the same unit band as positive ones.
						decimal ln_UnidadesGrupo = Math.Abs(Convert.ToDecimal(r1["unidades"]));
						DataTable ldt_Grupo = new DataTable();
						// The quantity is echoed back as unidades so that later size and colour
						// rows can find their group's discount by quantity; talla and color are
						// blank placeholders of field width.
						DB.SQLExec("select " + DB.SQLString(ln_UnidadesGrupo) + " as unidades, space(" + ln_AmpladaTalla.ToString().Trim() + ") as talla, space(" + ln_AmpladaColor.ToString().Trim() + ") as color,  tan as dto1, 0.0 as dto2, 0.0 as pvp, fecha_ini, fecha_fin from " + DB.SQLDatabase("comunes", "desc_fam") + " where familia=" + DB.SQLString(tcFamilia) + " and uni_ini <= " + DB.SQLString(ln_UnidadesGrupo) + " and uni_fin >= " + DB.SQLString(ln_UnidadesGrupo) + " ", ref ldt_Grupo);
						if (ldt_Grupo.Rows.Count > 0)
						{
							List<DataRow> lo_Borrar = new List<DataRow>();
							foreach (DataRow loFilaDto in ldt_Grupo.Rows)
							{
								// The stored dates carry no year, so the year of tdFecha is
								// appended and the range is checked in the document's year.
								DateTime ld_Inicio = Convert.ToDateTime(loFilaDto["fecha_ini"]?.ToString() + "/" + tdFecha.Year);
								DateTime ld_Fin = Convert.ToDateTime(loFilaDto["fecha_fin"]?.ToString() + "/" + tdFecha.Year);
								// Both bounds fall in the same year, so a range whose start lies
								// after its end in that year matches no date.
								if (tdFecha.Date < ld_Inicio.Date || tdFecha.Date > ld_Fin.Date)
								{
									lo_Borrar.Add(loFilaDto);
								}
							}
							// Rows are collected first and deleted afterwards, because deleting
							// while enumerating Rows would break the loop; AcceptChanges then
							// drops them so Rows.Count counts only the rows kept.
							if (lo_Borrar.Count > 0)
							{
								lo_Borrar.ForEach(delegate(DataRow r)
								{
									r.Delete();
								});
							}
							ldt_Grupo.AcceptChanges();
							if (ldt_Grupo.Rows.Count > 0)
							{
								ldt_Grupo.Columns.Remove("fecha_ini");
								ldt_Grupo.Columns.Remove("fecha_fin");
								lock (ldt_CurDto)
								{
									foreach (DataRow row in ldt_Grupo.Rows)
									{
										ldt_CurDto.ImportRow(row);
									}
								}
							}
						}
						// The per-group table is disposed inside the loop once its rows have been
						// copied or rejected.
						FUNCTIONS._DisposeDatatable(ldt_Grupo);
					});
				}
			}
			else
			{
				decimal ln_Unidades = Math.Abs(Convert.ToDecimal(tnUnidades));
				// Reset clears any schema so the query defines the columns; only dto1 and the two
				// dates are needed on this path.
				ldt_CurDto.Reset();
				DB.SQLExec("select tan as dto1, fecha_ini, fecha_fin from " + DB.SQLDatabase("comunes", "desc_fam") + " where familia=" + DB.SQLString(tcFamilia) + " and uni_ini <= " + DB.SQLString(ln_Unidades) + " and uni_fin >= " + DB.SQLString(ln_Unidades) + " ", ref ldt_CurDto);
				if (ldt_CurDto.Rows.Count > 0)
				{
					List<DataRow> lo_Borrar = new List<DataRow>();
					foreach (DataRow loFilaDto in ldt_CurDto.Rows)
					{
						// The date filter is the same as on the group path: the document's year is
						// appended to both bounds.
						DateTime ld_Inicio = Convert.ToDateTime(loFilaDto["fecha_ini"]?.ToString() + "/" + tdFecha.Year);
						DateTime ld_Fin = Convert.ToDateTime(loFilaDto["fecha_fin"]?.ToString() + "/" + tdFecha.Year);
						if (tdFecha.Date < ld_Inicio.Date || tdFecha.Date > ld_Fin.Date)
						{
							lo_Borrar.Add(loFilaDto);
						}
					}
					if (lo_Borrar.Count > 0)
					{
						lo_Borrar.ForEach(delegate(DataRow r)
						{
							r.Delete();
						});
					}
					ldt_CurDto.AcceptChanges();
				}
			}
			// Any row that survives the filter counts as an applicable banded discount, so the
			// family-level fallback below is skipped.
			if (ldt_CurDto.Rows.Count > 0)
			{
				ll_Resultado = true;
				if (tnMultiTc != 0)
				{
					Parallel.ForEach(tdtCurTc.AsEnumerable(), delegate(DataRow r)
					{
						DataRow[] lo_Descuentos;
						decimal ln_PrecioTc = Convert.ToDecimal(0.0);
						lock (ldt_CurDto)
						{
							// Finds the discount for this size and colour by its absolute
							// quantity. A size or colour whose quantity matches no group with a
							// surviving discount gets no price row; when several rows match, the
							// first one's dto1 is used.
							lo_Descuentos = ldt_CurDto.Select("unidades=" + DB.SQLString(Math.Abs(Convert.ToDecimal(r["unidades"]))));
						}
						if (lo_Descuentos.Length != 0)
						{
							DataRow loFila;
							lock (tdtCurPreu)
							{
								loFila = tdtCurPreu.NewRow();
								loFila["talla"] = Convert.ToString(r["talla"]);
								loFila["color"] = Convert.ToString(r["color"]);
								loFila["orden"] = tnMultiTc;
								loFila["dto1"] = ((ln_valbdtos > 0) ? Convert.ToDecimal(lo_Descuentos[0]["dto1"]) : Convert.ToDecimal(0m));
								loFila["dto2"] = Convert.ToDecimal(0m);
								loFila["tarifa"] = tnTarifa;
								// Worked example: tariff 20 with dto1 15 gives 20 × (1 − 0.15) =
								// 17; the result is not rounded here.
								ln_PrecioTc = tnTarifa * (1m - (Convert.ToDecimal(loFila["dto1"]) / 100m));
								loFila["preutotal"] = ln_PrecioTc;
								loFila["oferta"] = false;
								loFila["descuen"] = 0;
								tdtCurPreu.Rows.Add(loFila);
							}
						}
					});
				}
				else
				{
					lock (tdtCurPreu)
					{
						DataRow loFila = tdtCurPreu.NewRow();
						// The first row left after date filtering wins; the query has no ORDER BY,
						// so with several valid bands the database decides which one is used.
						loFila["dto1"] = ((ln_valbdtos > 0 && ldt_CurDto.Rows.Count > 0) ? Convert.ToDecimal(ldt_CurDto.Rows[0]["dto1"]) : Convert.ToDecimal(0m));
						loFila["dto2"] = Convert.ToDecimal(0m);
						loFila["tarifa"] = tnTarifa;
						ln_Precio = tnTarifa * (1m - (Convert.ToDecimal(loFila["dto1"]) / 100m));
						loFila["preutotal"] = ln_Precio;
						loFila["oferta"] = false;
						loFila["descuen"] = 0;
						tdtCurPreu.Rows.Add(loFila);
					}
				}
			}
			else
			{
				// Fallback: the family's descuen column. A zero value means no discount: the
				// method returns false and adds no row.
				ln_Dto = Convert.ToDecimal(DB.SQLValor("familias", "codigo", tcFamilia, "descuen", "GESTION"));
				if (ln_Dto != 0m)
				{
					ll_Resultado = true;
					if (tnMultiTc != 0)
					{
						Parallel.ForEach(tdtCurTc.AsEnumerable(), delegate(DataRow r)
						{
							decimal ln_PrecioTc = Convert.ToDecimal(0.0);
							lock (tdtCurPreu)
							{
								DataRow loFila = tdtCurPreu.NewRow();
								loFila["talla"] = Convert.ToString(r["talla"]);
								loFila["color"] = Convert.ToString(r["color"]);
								loFila["orden"] = tnMultiTc;
								// On this path every size and colour row gets the same family
								// discount, with no match on quantity.
								loFila["dto1"] = ((ln_valbdtos > 0) ? ln_Dto : Convert.ToDecimal(0m));
								loFila["dto2"] = Convert.ToDecimal(0m);
								loFila["tarifa"] = tnTarifa;
								ln_PrecioTc = tnTarifa * (1m - (Convert.ToDecimal(loFila["dto1"]) / 100m));
								loFila["preutotal"] = ln_PrecioTc;
								loFila["oferta"] = false;
								loFila["descuen"] = 0;
								tdtCurPreu.Rows.Add(loFila);
							}
						});
					}
					else
					{
						lock (tdtCurPreu)
						{
							DataRow loFila = tdtCurPreu.NewRow();
							loFila["dto1"] = ((ln_valbdtos > 0) ? ln_Dto : Convert.ToDecimal(0m));
							loFila["dto2"] = Convert.ToDecimal(0m);
							loFila["tarifa"] = tnTarifa;
							ln_Precio = tnTarifa * (1m - (Convert.ToDecimal(loFila["dto1"]) / 100m));
							loFila["preutotal"] = ln_Precio;
							loFila["oferta"] = false;
							loFila["descuen"] = 0;
							tdtCurPreu.Rows.Add(loFila);
						}
					}
				}
			}
			// ldt_CurDto is disposed on every path before the method returns; the rows added to
			// tdtCurPreu are independent copies.
			FUNCTIONS._DisposeDatatable(ldt_CurDto);
			return ll_Resultado;
		}

		/// <summary>
		/// Worked example: price 10.00, surcharge 5 and a currency with 2 decimals gives 10 + 0.5 =
		/// 10.50. Two decimals are used when no currency code is given, and a negative surcharge
		/// lowers the price.
		/// </summary>
		private decimal _AplicarRecargoCajas(decimal tnPrecioOrigen, string tcDivisa, decimal tnRecargo)
		{
			int ln_Decimales = 2;
			if (!string.IsNullOrWhiteSpace(tcDivisa))
			{
				Divisa divisa = new Divisa(tcDivisa);
				ln_Decimales = divisa._MascaraPrecioVenta._Num_Decimales;
			}
			return FUNCTIONS._Round(tnPrecioOrigen + tnPrecioOrigen * tnRecargo / 100m, ln_Decimales);
		}

		/// <summary>
		/// Returns true when an offer matches and replaces tdtRegalo with a new one-row table; when
		/// nothing matches, tdtRegalo is left as the caller passed it.
		/// </summary>
		private bool _Regalo_Cliente_Escalado(string tcCliente, string tcArticulo, DateTime tdFecha, string tcDivisa, decimal tnUnidades, ref DataTable tdtRegalo, [Optional] string tcTarifa, [Optional] bool tlEsCaja)
		{
			bool ll_Cajas = false;
			bool ll_Resultado = false;
			string lc_Sql = "";
			string lc_ArticuloRegalo = "";
			DataTable ldt_Ofertas = new DataTable();
			DataTable ldt_Articulo = new DataTable();
			int ln_LenArticulo = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
			int ln_LenNombre = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo);
			int ln_LenTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
			int ln_LenColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
			// Customers without the offer flag get false at once, before any tariff or offer
			// lookup.
			if (!Convert.ToBoolean(DB.SQLValor("clientes", "codigo", tcCliente, "oferta", "GESTION")))
			{
				return false;
			}
			// Tariff fallback chain: the argument, then the customer's tariff, then the tariff in
			// the company's factucnf record.
			tcTarifa = ((tcTarifa == null) ? string.Empty : tcTarifa);
			if (string.IsNullOrWhiteSpace(tcTarifa))
			{
				tcTarifa = Convert.ToString(DB.SQLValor("clientes", "codigo", tcCliente, "tarifa", "GESTION"));
			}
			if (string.IsNullOrWhiteSpace(tcTarifa))
			{
				tcTarifa = Convert.ToString(DB.SQLValor("factucnf", "empresa", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), "tarifa", "GESTION"));
			}
			ll_Cajas = false;
			// Padding to the field width makes the equality match the fixed-width codes stored in
			// the tables.
			tcArticulo = tcArticulo.Trim().PadRight(ln_LenArticulo);
			// Box mode needs three things: the global wl_cajas flag, a nonzero unicaja on the
			// article, and a caller that is not already pricing a box.
			if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) && Convert.ToDecimal(DB.SQLValor("articulo", "codigo", tcArticulo, "unicaja", "GESTION")) != 0m && !tlEsCaja)
			{
				ll_Cajas = true;
			}
			// In box mode only offers without a quantity band (DESDE=0 and HASTA=0) qualify.
			// Otherwise the quantity must lie in [DESDE, HASTA], or reach DESDE when HASTA is 0
			// (open-ended). For example, 12 units match DESDE 10 with HASTA 0 but not DESDE 1 with
			// HASTA 9. Offers with a blank currency match any currency.
			lc_Sql = ((ll_Cajas ? ("SELECT *, 1 AS TIPO FROM " + DB.SQLDatabase("gestion", "ofertas") + " WHERE ARTICULO=" + DB.SQLString(tcArticulo) + " AND FECHA_IN<=" + DB.SQLString(tdFecha) + " AND FECHA_FIN>=" + DB.SQLString(tdFecha) + " AND (MONEDA=" + DB.SQLString(tcDivisa) + " OR MONEDA='' ) AND DESDE=0 AND HASTA=0 ") : ("SELECT *,1 AS TIPO FROM " + DB.SQLDatabase("gestion", "ofertas") + " WHERE ARTICULO=" + DB.SQLString(tcArticulo) + " AND FECHA_IN<=" + DB.SQLString(tdFecha) + " AND FECHA_FIN>=" + DB.SQLString(tdFecha) + " AND (MONEDA=" + DB.SQLString(tcDivisa) + " OR MONEDA='') AND ( (DESDE<=" + DB.SQLString(tnUnidades) + " AND HASTA>=" + DB.SQLString(tnUnidades) + " )  OR (  DESDE<=" + DB.SQLString(tnUnidades) + " AND HASTA=0 ) ) ")));
			if (!string.IsNullOrWhiteSpace(tcTarifa))
			{
				// Descending order puts offers for the specific tariff ahead of those with a blank
				// tariff, so Rows[0] prefers the tariff-specific offer. Without a resolved tariff
				// there is no tariff filter and no ordering.
				lc_Sql = lc_Sql + " AND (TARIFA=" + DB.SQLString(tcTarifa) + " OR TARIFA='')  ORDER BY TARIFA DESC";
			}
			ldt_Ofertas.Reset();
			DB.SQLExec(lc_Sql, ref ldt_Ofertas);
			if (ldt_Ofertas.Rows.Count > 0)
			{
				ll_Resultado = true;
				// Only the first matching offer is used; its gift article is padded so the article
				// lookup matches the stored code.
				lc_ArticuloRegalo = ldt_Ofertas.Rows[0]["articulore"].ToString().Trim().PadRight(ln_LenArticulo);
				DB.SQLExec("select nombre, tipo_iva, aviso, cost_ult1,familia from " + DB.SQLDatabase("gestion", "articulo") + " where codigo=" + DB.SQLString(lc_ArticuloRegalo), ref ldt_Articulo);
				object[,] dimensiones = new object[14, 4]
				{
					{
						"descuento",
						"decimal",
						0,
						"y"
					},
					{
						"pvp",
						"decimal",
						0,
						"Y"
					},
					{
						"desde",
						"int",
						0,
						"Y"
					},
					{
						"hasta",
						"int",
						0,
						"Y"
					},
					{
						"articulore",
						"string",
						ln_LenArticulo,
						"Y"
					},
					{
						"regalo",
						"int",
						0,
						"y"
					},
					{
						"nombre",
						"string",
						ln_LenNombre,
						"Y"
					},
					{
						"tipo_iva",
						"string",
						2,
						"Y"
					},
					{
						"aviso",
						"boolean",
						0,
						"y"
					},
					{
						"cost_ult1",
						"decimal",
						0,
						"y"
					},
					{
						"regalo_en_cajas",
						"boolean",
						0,
						"y"
					},
					{
						"tipo",
						"string",
						10,
						"y"
					},
					{
						"tallare",
						"string",
						ln_LenTalla,
						"y"
					},
					{
						"colore",
						"string",
						ln_LenColor,
						"y"
					}
				};
				tdtRegalo = DBfunctions._Crear_DtTable(dimensiones);
				DataRow loFila = tdtRegalo.NewRow();
				loFila["descuento"] = Convert.ToDecimal(0.0);
				loFila["pvp"] = ldt_Ofertas.Rows[0]["pvp"];
				loFila["desde"] = ldt_Ofertas.Rows[0]["desde"];
				loFila["hasta"] = ldt_Ofertas.Rows[0]["hasta"];
				loFila["articulore"] = ldt_Ofertas.Rows[0]["articulore"];
				loFila["regalo"] = ldt_Ofertas.Rows[0]["regalo"];
				// When the gift article is not found, its name, tax type, warning flag and cost
				// fall back to empty, false or zero.
				loFila["nombre"] = ((ldt_Articulo.Rows.Count > 0) ? ldt_Articulo.Rows[0]["nombre"] : "");
				loFila["tipo_iva"] = ((ldt_Articulo.Rows.Count > 0) ? ldt_Articulo.Rows[0]["tipo_iva"] : "");
				loFila["aviso"] = ((ldt_Articulo.Rows.Count > 0) ? ldt_Articulo.Rows[0]["aviso"] : false);
				loFila["cost_ult1"] = ((ldt_Articulo.Rows.Count > 0) ? ldt_Articulo.Rows[0]["cost_ult1"] : Convert.ToDecimal(0.0));
				// A gift is given in boxes only when both the global box flag and the offer's
				// cajas flag are set.
				loFila["regalo_en_cajas"] = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) && Convert.ToBoolean(ldt_Ofertas.Rows[0]["cajas"]);
				loFila["tipo"] = ldt_Ofertas.Rows[0]["tipo"];
				loFila["tallare"] = ldt_Ofertas.Rows[0]["tallare"];
				loFila["colore"] = ldt_Ofertas.Rows[0]["colore"];
				tdtRegalo.Rows.Add(loFila);
			}
			// Both working tables are disposed whether or not an offer was found.
			FUNCTIONS._DisposeDatatable(ldt_Ofertas);
			FUNCTIONS._DisposeDatatable(ldt_Articulo);
			return ll_Resultado;
		}
	}
}
