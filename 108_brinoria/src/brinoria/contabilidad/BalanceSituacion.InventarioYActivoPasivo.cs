/*
 * Builds the inventory-based balance sheet rows and lays them out as asset and liability blocks.
 * Buscar_inventar assembles one SQL statement from BuildFilterExpression (the WHERE head),
 * Buscar_inventarWhere (the entry-type and date clause) and an optional analytic subquery, then
 * runs it into curInventar. It then folds the stock, pending delivery note and closing adjustment
 * tables into curInventar and, for group subtotals, into curNivel. Agrupar_activopasivo later
 * walks a result table in place, adding headings, the RESULTADOS rows from Insertar_resultado and
 * the totals from Insertar_total. Borrar_registrosmostrar removes every row of one side.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.contabilidad.Clases;

namespace brinoria.contabilidad
{
	public partial class BalanceSituacion : Listados {
		/// <summary>
		/// Fills curInventar with one signed balance per situation code and level-3 prefix, then
		/// adds the other cached tables to it. The query is run first because every later
		/// adjustment looks up the rows it returned, matching on acpas and orden. curExist,
		/// curSituaCom, curSituaVen and curCierre89 must already be loaded for their amounts to be
		/// included, and curNivel must exist when subtotals or the closing adjustment are used.
		/// </summary>
		protected void Buscar_inventar(int nivelCta, int digitosTrabajo)
		{
			string lcSql=string.Empty; 
			
           // saldo is haber minus debe, so credit balances come out positive. The query also
           // groups by the first numDigitosNivel3 characters of the account, so one inventar code
           // can return several rows, one per level-3 prefix.
           lcSql =" SELECT inventar.codigo as ctasitua, " +
                  "               inventar.nombre, " +
                  "               inventar.acpas, " +
                  "               inventar.orden," +
                  "               sum(asientos.haber) - sum(asientos.debe) as saldo, " +
                  "               Max(nivel4.ctasitua2) as ctadoble, " +
                  "               LEFT(asientos.cuenta, " + this.numDigitosNivel3 + ") as nivel" +
                  "       FROM " + DB.SQLDatabase("gestion", "nivel4") + " ";

			string lcBody = string.Empty;
			string lcFilter = string.Empty;


			// Only the analytic filters are gathered here; they go inside the subquery's join
			// condition rather than the outer WHERE, so they restrict the secondary lines before
			// any summing.
			lcFilter += this._Filtro_String(_Filtros, _Tipo_Filtro_String.PlanAnalitico, "DatosSecundaria", "codplan", _Operador_Condicional.And, false);
			lcFilter += this._Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "DatosSecundaria", "codigona1", _Operador_Condicional.And, false);
			lcFilter += this._Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "DatosSecundaria", "codigona2", _Operador_Condicional.And, false);
			lcFilter += this._Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoAnalitico, "DatosSecundaria", "codigoanalitico", _Operador_Condicional.And, true);
			// The flag is set here on every call, so the analytic subquery is used only while
			// an analytic filter is present.
			this._usarFiltroSecundarias = !string.IsNullOrWhiteSpace(lcFilter);


			if (this._usarFiltroSecundarias)
			{
				// Swaps the entry amounts for the secondary split amounts from OTRASIEN joined on
				// ASI, keeping the entry's account, date and type. codigoanalitico joins trimmed
				// SECUNDAR and SECNIVEL2 with a dot only when the second is not blank: "A1" and
				// "B2" give "A1.B2", while "A1" and "" give "A1". The result keeps the alias
				// Asientos, so the rest of the query does not change with the filter.
				lcBody = @" (SELECT Asientos.[EMPRESA],
								 Asientos.[CUENTA],
								 Asientos.[FECHA],
								 DatosSecundaria.[DEBE],
								 DatosSecundaria.[HABER],
								 Asientos.[TIPO]
						 FROM  "+DB.SQLDatabase("GESTION","ASIENTOS")+@" ASIENTOS 
						 INNER JOIN ( SELECT EMPRESA, 
										     ASI, 
										     PLANCONT as codplan, 
										     SECUNDAR as codigona1, 
										     SECNIVEL2 as codigona2, 
										     COALESCE(RTRIM(SECUNDAR), '') + case when(COALESCE(RTRIM(SECNIVEL2), '') != '') then('.' + COALESCE(RTRIM(SECNIVEL2), '')) else ('') end as codigoanalitico, 
										     DEBE, 
                                                                                     HABER
											 FROM "+DB.SQLDatabase("GESTION","OTRASIEN")+@" 
                                                ) as DatosSecundaria ON DatosSecundaria.ASI = Asientos.ASI
                                                      AND " + EW_GLOBAL._Consolida("DatosSecundaria.Empresa") + " "+ lcFilter + @" 
                                    ) ";
			}
			else
			{
				// Without analytic filters the plain entries table is joined under the same alias.
				lcBody =" "+DB.SQLDatabase("GESTION", "Asientos")+" ";
			}

           // With more than four working digits, a level-4 code is matched against the same number
           // of leading account digits. Otherwise both sides are cut to digitosTrabajo characters.
           // For example, 3 compares "572" from each.
           if (digitosTrabajo > 4)
           {
			lcSql += " INNER JOIN "+ lcBody+" Asientos ON nivel4.codigo=LEFT(asientos.cuenta,"+this.numDigitosNivel4+")";
           }
           else
           {
			lcSql += $" INNER JOIN {lcBody} Asientos ON LEFT(NIVEL4.CODIGO,{digitosTrabajo}) = LEFT(Asientos.CUENTA,{digitosTrabajo})";
           }

           // Each level-4 code is tied to its situation line through nivel4.ctasitua, and that
           // line supplies the name, side and display order.
           lcSql += " INNER JOIN "+DB.SQLDatabase("GESTION", "INVENTAR")+" ON nivel4.ctasitua = inventar.codigo ";
           
           // The company and account-level WHERE must come before Buscar_inventarWhere, whose
           // clause starts with AND.
           lcSql += BuildFilterExpression("asientos", "cuenta");

           lcSql +=Buscar_inventarWhere();

           lcSql += "  GROUP BY inventar.codigo, inventar.nombre, inventar.acpas, inventar.orden, LEFT(asientos.cuenta, " + this.numDigitosNivel3 + ") ";
			// Runs the statement and fills curInventar by reference. The adjustments below run
			// only when it is not null.
			DB.SQLExec(lcSql, ref this.curInventar, 0, false);
           if (this.curInventar != null)
           {
               foreach (DataRow ldrAux in this.curInventar.Rows)
               {
                   // Double-nature handling runs on the raw haber-minus-debe balance, before the
                   // asset sign change.
                   this.TratarDobleNaturaleza(ldrAux, true);
                   // Asset rows are negated, so a debit balance shows as positive. haber 200 and
                   // debe 700 give -500, which is stored as 500.
                   if (System.Convert.ToString(ldrAux["acpas"]) == "A")
                   {
                       ldrAux["saldo"] = System.Convert.ToDecimal(ldrAux["saldo"]) * System.Convert.ToDecimal(-1);
                   }
               }
               // Stock changes are added after the sign change, so final minus inicial is taken as
               // is. An asset row at 500 with stock going from 200 to 350 ends at 650.
               if (this.curExist != null && this.curExist.Rows.Count > 0)
               {
                   foreach (DataRow ldrAux2 in this.curExist.Rows)
                   {
                       DataRow[] array = this.curInventar.Select(string.Format("acpas='{0}' and orden='{1}'", ldrAux2["acpas"], ldrAux2["orden"]));
                       // A row is updated in place only when exactly one row has that side and
                       // order. With none or several, a fresh inventar row is read and merged
                       // instead.
                       if (array != null && array.Length == 1)
                       {
                           decimal d = System.Convert.ToDecimal(ldrAux2["final"]) - System.Convert.ToDecimal(ldrAux2["inicial"]);
                           array[0].BeginEdit();
                           array[0]["saldo"] = System.Convert.ToDecimal(array[0]["saldo"]) + d;
                           array[0].EndEdit();
                       }
                       else
                       {
                           lcSql = string.Empty;
                           DataTable dtInventario = null;
                           dtInventario = new DataTable();
                           string pcSitua = System.Convert.ToString(ldrAux2["ctasitua"]);
                           decimal nSaldo = System.Convert.ToDecimal(ldrAux2["final"]) - System.Convert.ToDecimal(ldrAux2["inicial"]);
                           // The literal 00000000000.0000 gives a zero decimal saldo column, which
                           // then receives the stock difference. If the code is not found, the
                           // empty table is still merged and adds nothing.
                           lcSql ="SELECT codigo as ctasitua, nombre, acpas, orden, 00000000000.0000 as saldo FROM  "+DB.SQLDatabase("gestion","inventar")+" WHERE codigo=" + DB.SQLString(pcSitua) + " ";
                           DB.SQLExec(lcSql, ref dtInventario, 0, false);
                           if (dtInventario != null && dtInventario.Rows.Count > 0)
                           {
                               foreach (DataRow ldrAux3 in dtInventario.Rows)
                               {
                                   ldrAux3["saldo"] = System.Convert.ToDecimal(ldrAux3["saldo"]) + nSaldo;
                               }
                           }
                           // Merge brings the new situation row into curInventar, so later lookups
                           // on the same acpas and orden can match it.
                           this.curInventar.Merge(dtInventario);
                       }
                   }
                   // For each selected group level shorter than the working level, the stock final
                   // value is added to curNivel under the account prefix of that length.
                   if (this.bSubtotalesporgrupo)
                   {
                       foreach (DataRow ldrAux4 in this.curExist.Rows)
                       {
                           for (int i = 1; i < this.nivelSeleccionado; i++)
                           {
                               if (this.lisNivelesSeleccionados.Contains(System.Convert.ToInt32(i)))
                               {
                                   // Substring needs the account to have at least i characters, or
                                   // it throws.
                                   string pcCuenta = ldrAux4["cuenta"].ToString().Substring(0, i);
                                   // Codes are compared trimmed, so padded codes in curNivel still
                                   // match the prefix.
                                   DataRow[] array2 = this.curNivel.Select(string.Format("Trim(codigo)='{0}'", pcCuenta.ToString().Trim()));
                                   if (array2 != null && array2.Length == 1)
                                   {
                                       array2[0].BeginEdit();
                                       array2[0]["saldo"] = System.Convert.ToDecimal(array2[0]["saldo"]) + System.Convert.ToDecimal(ldrAux4["final"]);
                                       array2[0].EndEdit();
                                   }
                                   else if (System.Convert.ToDecimal(ldrAux4["final"]) != decimal.Zero)
                                   {
                                       // A missing group row is created only for a non-zero final,
                                       // using the stock row's inicial and final and final again
                                       // as saldo. The order of values must match the curNivel
                                       // column order.
                                       this.curNivel.Rows.Add(new object[]
                                       {
                                           pcCuenta,
                                           this._GetNombreCuenta(pcCuenta, i),
                                           ldrAux4["acpas"],
                                           ldrAux4["orden"],
                                           ldrAux4["ctasitua"],
                                           ldrAux4["ctadoble"],
                                           ldrAux4["inicial"],
                                           ldrAux4["final"],
                                           ldrAux4["final"]
                                       });
                                   }
                               }
                           }
                       }
                   }
               }
               // Pending purchase delivery notes count only for rows whose trimmed code is exactly
               // nivelSeleccionado characters long. Rows at other levels are ignored here.
               if (this.bAlbaranescompraspe && this.curSituaCom != null && this.curSituaCom.Rows.Count > 0)
               {
                   foreach (DataRow ldrAux5 in this.curSituaCom.Rows)
                   {
                       // With nivelSeleccionado 4, code "3000" is added while "30" is skipped.
                       if (System.Convert.ToString(ldrAux5["codigo"]).Trim().Length == this.nivelSeleccionado)
                       {
                           DataRow[] array3 = this.curInventar.Select(string.Format("acpas='{0}' and orden='{1}'", ldrAux5["acpas"], ldrAux5["orden"]));
                           if (array3 != null && array3.Length == 1)
                           {
                               array3[0].BeginEdit();
                               array3[0]["saldo"] = System.Convert.ToDecimal(array3[0]["saldo"]) + System.Convert.ToDecimal(ldrAux5["saldo"]);
                               array3[0].EndEdit();
                           }
                           else
                           {
                               lcSql = string.Empty;
                               DataTable dtInventario2 = null;
                               dtInventario2 = new DataTable();
                               string pcSitua2 = System.Convert.ToString(ldrAux5["ctasitua"]);
                               decimal nSaldo2 = System.Convert.ToDecimal(ldrAux5["saldo"]);
                               lcSql ="SELECT codigo as ctasitua, nombre, acpas, orden, 00000000000.0000 as saldo FROM  "+DB.SQLDatabase("gestion","inventar")+" WHERE codigo=" + DB.SQLString(pcSitua2) + " ";
                               DB.SQLExec(lcSql, ref dtInventario2, 0, false);
                               if (dtInventario2 != null && dtInventario2.Rows.Count > 0)
                               {
                                   foreach (DataRow ldrAux6 in dtInventario2.Rows)
                                   {
                                       ldrAux6["saldo"] = System.Convert.ToDecimal(ldrAux6["saldo"]) + nSaldo2;
                                   }
                               }
                               this.curInventar.Merge(dtInventario2);
                           }
                       }
                   }
               }
               // Pending sales delivery notes follow the same rules as purchases: a level-length
               // check, an update when exactly one row matches, and a merged new row otherwise.
               if (this.bAlbaranesventaspen && this.curSituaVen != null && this.curSituaVen.Rows.Count > 0)
               {
                   foreach (DataRow ldrAux7 in this.curSituaVen.Rows)
                   {
                       if (System.Convert.ToString(ldrAux7["codigo"]).Trim().Length == this.nivelSeleccionado)
                       {
                           DataRow[] array4 = this.curInventar.Select(string.Format("acpas='{0}' and orden='{1}'", ldrAux7["acpas"], ldrAux7["orden"]));
                           if (array4 != null && array4.Length == 1)
                           {
                               array4[0].BeginEdit();
                               array4[0]["saldo"] = System.Convert.ToDecimal(array4[0]["saldo"]) + System.Convert.ToDecimal(ldrAux7["saldo"]);
                               array4[0].EndEdit();
                           }
                           else
                           {
                               lcSql = string.Empty;
                               DataTable dtInventario3 = null;
                               dtInventario3 = new DataTable();
                               string pcSitua3 = System.Convert.ToString(ldrAux7["ctasitua"]);
                               decimal nSaldo3 = System.Convert.ToDecimal(ldrAux7["saldo"]);
                               lcSql ="SELECT codigo as ctasitua, nombre, acpas, orden, 00000000000.0000 as saldo FROM  "+DB.SQLDatabase("gestion","inventar")+" WHERE codigo=" + DB.SQLString(pcSitua3) + " ";
                               DB.SQLExec(lcSql, ref dtInventario3, 0, false);
                               if (dtInventario3 != null && dtInventario3.Rows.Count > 0)
                               {
                                   foreach (DataRow ldrAux8 in dtInventario3.Rows)
                                   {
                                       ldrAux8["saldo"] = System.Convert.ToDecimal(ldrAux8["saldo"]) + nSaldo3;
                                   }
                               }
                               this.curInventar.Merge(dtInventario3);
                           }
                       }
                   }
               }
               // Closing adjustment rows with a zero saldo are skipped entirely. Any other row
               // updates both curInventar and the curNivel row at the working level.
               if (this.bAjusteprovisionalg && this.curCierre89 != null && this.curCierre89.Rows.Count > 0)
               {
                   foreach (DataRow ldrAux9 in this.curCierre89.Rows)
                   {
                       if (System.Convert.ToDecimal(ldrAux9["saldo"]) != decimal.Zero)
                       {
                           DataRow[] array5 = this.curInventar.Select(string.Format("acpas='{0}' and orden='{1}'", ldrAux9["acpas"], ldrAux9["orden"]));
                           if (array5 != null && array5.Length == 1)
                           {
                               array5[0].BeginEdit();
                               array5[0]["saldo"] = System.Convert.ToDecimal(array5[0]["saldo"]) + System.Convert.ToDecimal(ldrAux9["saldo"]);
                               array5[0].EndEdit();
                           }
                           else
                           {
                               lcSql = string.Empty;
                               DataTable dtInventario4 = null;
                               dtInventario4 = new DataTable();
                               string pcSitua4 = System.Convert.ToString(ldrAux9["ctasitua"]);
                               decimal nSaldo4 = System.Convert.ToDecimal(ldrAux9["saldo"]);
                               lcSql ="SELECT codigo as ctasitua, nombre, acpas, orden, 00000000000.0000 as saldo FROM  "+DB.SQLDatabase("gestion","inventar")+" WHERE codigo=" + DB.SQLString(pcSitua4) + " ";
                               DB.SQLExec(lcSql, ref dtInventario4, 0, false);
                               if (dtInventario4 != null && dtInventario4.Rows.Count > 0)
                               {
                                   foreach (DataRow ldrAux10 in dtInventario4.Rows)
                                   {
                                       ldrAux10["saldo"] = System.Convert.ToDecimal(ldrAux10["saldo"]) + nSaldo4;
                                   }
                               }
                               this.curInventar.Merge(dtInventario4);
                           }
                           // The working-level prefix of the adjustment code selects the curNivel
                           // row. A code shorter than nivelSeleccionado makes Substring throw.
                           string pcCuenta = ldrAux9["codigo"].ToString().Substring(0, this.nivelSeleccionado);
                           DataRow[] array6 = this.curNivel.Select(string.Format("Trim(codigo)='{0}'", pcCuenta.ToString().Trim()));
                           if (array6 != null && array6.Length == 1)
                           {
                               array6[0].BeginEdit();
                               array6[0]["saldo"] = System.Convert.ToDecimal(array6[0]["saldo"]) + System.Convert.ToDecimal(ldrAux9["saldo"]);
                               array6[0].EndEdit();
                           }
                           else
                           {
                               // A missing level row is added with zero inicial and final, so the
                               // adjustment appears only in saldo.
                               this.curNivel.Rows.Add(new object[]
                               {
                                   pcCuenta,
                                   this._GetNombreCuenta(pcCuenta, this.nivelSeleccionado),
                                   ldrAux9["acpas"],
                                   ldrAux9["orden"],
                                   ldrAux9["ctasitua"],
                                   ldrAux9["ctadoble"],
                                   decimal.Zero,
                                   decimal.Zero,
                                   ldrAux9["saldo"]
                               });
                           }
                       }
                   }
                   // Group subtotals add the adjustment saldo to each selected shorter prefix.
                   // Zero rows create no new group row but are still added to existing ones, which
                   // leaves those unchanged.
                   if (this.bSubtotalesporgrupo)
                   {
                       foreach (DataRow ldrAux11 in this.curCierre89.Rows)
                       {
                           for (int j = 1; j < this.nivelSeleccionado; j++)
                           {
                               if (this.lisNivelesSeleccionados.Contains(System.Convert.ToInt32(j)))
                               {
                                   string pcCuenta = ldrAux11["codigo"].ToString().Substring(0, j);
                                   DataRow[] array7 = this.curNivel.Select(string.Format("Trim(codigo)='{0}'", pcCuenta.ToString().Trim()));
                                   if (array7 != null && array7.Length == 1)
                                   {
                                       array7[0].BeginEdit();
                                       array7[0]["saldo"] = System.Convert.ToDecimal(array7[0]["saldo"]) + System.Convert.ToDecimal(ldrAux11["saldo"]);
                                       array7[0].EndEdit();
                                   }
                                   else if (System.Convert.ToDecimal(ldrAux11["saldo"]) != decimal.Zero)
                                   {
                                       this.curNivel.Rows.Add(new object[]
                                       {
                                           pcCuenta,
                                           this._GetNombreCuenta(pcCuenta, j),
                                           ldrAux11["acpas"],
                                           ldrAux11["orden"],
                                           ldrAux11["ctasitua"],
                                           ldrAux11["ctadoble"],
                                           decimal.Zero,
                                           decimal.Zero,
                                           ldrAux11["saldo"]
                                       });
                                   }
                               }
                           }
                       }
                   }
               }
           }
		}
		/// <summary>
		/// Returns the clause that the main query appends after BuildFilterExpression, which is why
		/// it starts with AND. The whole clause is wrapped in parentheses so that its ORs do not
		/// loosen the earlier conditions.
		/// </summary>
		private string Buscar_inventarWhere()
		{
			string lcFiltro = string.Empty;
			lcFiltro += " AND ( ";
           // Only the first entry-type condition is limited by the date filter. The two optional
           // conditions below are added unlimited by date.
           lcFiltro += " (( " + AsientoTipo.Balances(true, false, false, "Asientos") + " ) " + this._Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "Asientos", "FECHA") + " ) ";
			// Each flag widens the selection with one more OR over another entry-type condition.
			if (this.bIncluirasientodeap) 
				lcFiltro += " OR " + AsientoTipo.Balances(false, true, false, "Asientos");
               if (this.bIncluirasientodeci) 
                   lcFiltro += " OR " + AsientoTipo.Balances(false, false, true, "Asientos");
               lcFiltro += " ) ";
           return lcFiltro;
       }

       /// <summary>
       /// Walks ldtResul in place, inserting a side heading at the top and a total when the acpas
       /// side changes. It inserts the result rows on the side chosen by nDiferenciaSaldo, and a
       /// blank row plus a PASIVO heading before the second block. It expects rows to be ordered by
       /// side, with acpas and total columns filled.
       /// </summary>
       protected void Agrupar_activopasivo(System.Data.DataTable ldtResul, decimal nDiferenciaSaldo)
       {
           string lcAcPasActual = "";
           int i = 0;
           decimal lnTotal = 0;
           bool lInsertarPasivo = false;
           string lcAcPasResultado = string.Empty;
           // The result account code is the wc_perdi global cut to nivelSeleccionado characters. A
           // shorter value makes Substring throw.
           string lcCtaResultado = brinoria.@global.EW_GLOBAL._GetVariable("wc_perdi").ToString();
           lcCtaResultado = lcCtaResultado.ToString().Substring(0, Convert.ToInt32(this.nivelSeleccionado.ToString()));
           // When wl_resulpasiu is set, the result always goes under liabilities. Otherwise a
           // negative difference goes to assets, a positive one to liabilities, and zero leaves
           // lcAcPasResultado empty, so no result rows are inserted.
           if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_resulpasiu")))
           {
               lcAcPasResultado = "P";
           }
           else if (nDiferenciaSaldo != 0)
           {
               if (nDiferenciaSaldo < 0)
               {
                   lcAcPasResultado = "A";
               }
               else
               {
                   lcAcPasResultado = "P";
               }
           }
           while (i < ldtResul.Rows.Count)
           {
               DataRow ldrFila = ldtResul.Rows[i];
               // Runs one iteration after a total was inserted. The blank row and PASIVO heading
               // go in front of the first row of the new side, and the loop's own increment then
               // lands on that row, so it is summed under the new side.
               if (lInsertarPasivo)
               {
                   DataRow ldrBlanco = ldtResul.NewRow();
                   ldtResul.Rows.InsertAt(ldrBlanco, i);
                   i++;
                   DataRow ldrPasivo = ldtResul.NewRow();
                   ldrPasivo["codigo"] = "PASIVO";
                   ldrPasivo["bold"] = true;
                   ldtResul.Rows.InsertAt(ldrPasivo, i);
                   lInsertarPasivo = false;
               }
               else if (i == 0)
               {
                   // The top heading follows the activopasivo setting, but it is overridden to
                   // PASIVO when the first row is already a liability. Inserting at 0 moves the
                   // original first row to index 1, where the next iteration reads it.
                   DataRow ldrCabecera = ldtResul.NewRow();
                   ldrCabecera["codigo"] = ((this.activopasivo == BalanceSituacion.ActivoPasivo.Pasivo) ? "PASIVO" : "ACTIVO");
                   if (ldtResul.Rows[0]["acpas"].ToString() == "P")
                   {
                       ldrCabecera["codigo"] = "PASIVO";
                   }
                   ldrCabecera["bold"] = true;
                   ldtResul.Rows.InsertAt(ldrCabecera, i);
               }
               else
               {
                   // The current side is taken from the first data row read.
                   if (lcAcPasActual == "")
                   {
                       lcAcPasActual = Convert.ToString(ldrFila["acpas"]);
                   }
                   // Rows with a zero total are skipped and add nothing to the running total.
                   if (Convert.ToString(ldrFila["acpas"]) == lcAcPasActual && Convert.ToDecimal(ldrFila["total"]) != 0)
                   {
                       lnTotal += Convert.ToDecimal(ldrFila["total"]);
                   }
                   else if (Convert.ToString(ldrFila["acpas"]) != lcAcPasActual && lnTotal != 0)
                   {
                       // A side change is acted on only while lnTotal is non-zero. The result rows
                       // go before the total so that their amount is already included in it.
                       if (lcAcPasActual == lcAcPasResultado)
                       {
                           this.Insertar_resultado(ref nDiferenciaSaldo, ref ldtResul, lcAcPasActual, lcCtaResultado, ref i, ref lnTotal);
                       }
                       // Insertar_total does not move i. With the loop's increment, i then points
                       // back at the row that changed side, which the next iteration handles.
                       this.Insertar_total(ref ldtResul, lcAcPasActual, ref i, ref lnTotal);
                       lcAcPasActual = Convert.ToString(ldrFila["acpas"]);
                       lnTotal = 0;
                       // The total is reset because the changed row is counted again on a later
                       // iteration, under the new side.
                       lInsertarPasivo = true;
                   }
               }
               i++;
           }
           // The last side has no side change to close it, so its result and total are inserted
           // here after the loop.
           if (lnTotal != 0)
           {
               if (lcAcPasActual == lcAcPasResultado)
               {
                   this.Insertar_resultado(ref nDiferenciaSaldo, ref ldtResul, lcAcPasActual, lcCtaResultado, ref i, ref lnTotal);
               }
               // A position past Rows.Count makes InsertAt append, so the final total always goes
               // to the end of the table.
               int iRow = ldtResul.Rows.Count + 1;
               this.Insertar_total(ref ldtResul, lcAcPasActual, ref iRow, ref lnTotal);
           }
       }
		/// <summary>
		/// Removes every row whose acpas equals tipo. The acpas value is read from a detached copy
		/// made before the delete.
		/// </summary>
		protected void Borrar_registrosmostrar(string tipo, System.Data.DataTable ldtResul)
		{
			DataRow ldrAnterior = ldtResul.NewRow();
           DataRow ldrCopia = ldtResul.NewRow();
           int iRow = 0;
           bool lBorrado = false; 
			while (iRow < ldtResul.Rows.Count)
			{
				lBorrado = false; 
               ldrCopia = ldtResul.Rows[iRow];
               // The values are copied into a detached row, so the value test below is done on the
               // copy.
               ldrAnterior.ItemArray = (ldrCopia.ItemArray.Clone() as object[]);
                   if (Convert.ToString(ldrAnterior["acpas"]) == tipo)
                   {
                       // AcceptChanges removes the deleted row at once, so the next row moves into
                       // the same index. This also commits any other pending change in ldtResul.
                       ldrCopia.Delete();
                       ldtResul.AcceptChanges();
                       lBorrado = true;
                   }
				// The index moves only when nothing was removed. Otherwise the row that shifted
				// into iRow would be skipped.
				if (!lBorrado) iRow++;
			}
		}
		/// <summary>
		/// Inserts two rows at iRow: a bold RESULTADOS heading with the amount in total, then the
		/// result account with it in saldo. It moves iRow past both rows and adds the amount to the
		/// running side total.
		/// </summary>
		protected void Insertar_resultado(ref decimal nDiferenciaSaldo, ref System.Data.DataTable ldtResul, string lcAcPas, string lcCtaResul, ref int iRow, ref decimal lnTot)
		{
			// Without wl_resulpasiu the amount is made positive, and since it is passed by
			// reference the caller's value changes too. A difference of -1200 on an asset side of
			// 5000 becomes 1200, so the total is 6200. With wl_resulpasiu the sign is kept, so a
			// negative result lowers the liability total.
			if (!Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_resulpasiu")))
			{
				nDiferenciaSaldo = (nDiferenciaSaldo < 0 ? nDiferenciaSaldo * System.Convert.ToDecimal(-1) : nDiferenciaSaldo);
			}
           DataRow pReg = ldtResul.NewRow();
           pReg["codigo"] = "";
           pReg["nombre"] = "RESULTADOS";
           pReg["acpas"] = lcAcPas;
           pReg["saldo"] = 0;
           pReg["total"] = nDiferenciaSaldo;
           pReg["bold"] = true;
           // The heading row leaves codigo empty, so only the detail row below carries the account
           // code.
           ldtResul.Rows.InsertAt(pReg, iRow);
           iRow = iRow + 1;
           DataRow pReg2 = ldtResul.NewRow();
           pReg2["codigo"] = lcCtaResul;
           pReg2["nombre"] = "Resultado del ejercicio";
           pReg2["acpas"] = lcAcPas;
           pReg2["saldo"] = nDiferenciaSaldo;
           pReg2["total"] = 0;
           pReg2["bold"] = false;
           ldtResul.Rows.InsertAt(pReg2, iRow);
           iRow += 1;
			lnTot = lnTot + nDiferenciaSaldo;
		}
		/// <summary>
		/// Inserts one bold row at iRow, labelled TOTAL ACTIVO for side "A" and TOTAL PASIVO for
		/// any other value, with lnTot in total. iRow is left unchanged for the caller to move.
		/// </summary>
		protected void Insertar_total(ref System.Data.DataTable ldtResul, string lcAcPas, ref int iRow, ref decimal lnTot)
		{
			DataRow pReg = ldtResul.NewRow();
            pReg["codigo"] = (lcAcPas == "A") ? "TOTAL ACTIVO" : "TOTAL PASIVO";
			pReg["saldo"] = 0;
			pReg["total"] = lnTot;
			pReg["bold"] = true;
			ldtResul.Rows.InsertAt(pReg, iRow);
		}
		/// <summary>
		/// Opens the WHERE clause for tcAlias.tcCampo and appends the account and level filters.
		/// The clause that follows must start with AND.
		/// </summary>
		private string BuildFilterExpression(string tcAlias, string tcCampo, bool tlEmpresa = true)
		{
            string lcAux = string.Empty;

           // With tlEmpresa the consolidation condition on the alias's EMPRESA column starts the
           // clause. Otherwise 1=1 gives a neutral start for the ANDed filters.
           if (tlEmpresa)
           {
			lcAux += " WHERE " + EW_GLOBAL._Consolida(tcAlias + ".EMPRESA");
           }
           else
           {
           lcAux += " WHERE 1=1 ";
           }

			lcAux += this._Filtro_String(_Filtros,  _Tipo_Filtro_String.Cuenta, tcAlias, tcCampo, _Operador_Condicional.And, false);
			// Each level filter compares the leading digits of the account for that level, for
			// example LEFT(asientos.cuenta, 2) when the level has two digits. An empty alias is
			// passed because the column expression already carries it.
			lcAux += this._Filtro_String(_Filtros,  _Tipo_Filtro_String.Nivel1, string.Empty, string.Format("LEFT(" + tcAlias + "." + tcCampo + ", {0})", this.numDigitosNivel1)  , _Operador_Condicional.And, false);
			lcAux += this._Filtro_String(_Filtros,  _Tipo_Filtro_String.Nivel2, string.Empty, string.Format("LEFT(" + tcAlias + "." + tcCampo + ", {0})", this.numDigitosNivel2)  , _Operador_Condicional.And, false);
			lcAux += this._Filtro_String(_Filtros,  _Tipo_Filtro_String.Nivel3, string.Empty, string.Format("LEFT(" + tcAlias + "." + tcCampo + ", {0})", this.numDigitosNivel3)  , _Operador_Condicional.And, false);
			lcAux += this._Filtro_String(_Filtros,  _Tipo_Filtro_String.Nivel4, string.Empty, string.Format("LEFT(" + tcAlias + "." + tcCampo + ", {0})", this.numDigitosNivel4)  , _Operador_Condicional.And, false);
			lcAux += this._Filtro_String(_Filtros,  _Tipo_Filtro_String.NivelVariable, string.Empty, string.Format("LEFT(" + tcAlias + "." + tcCampo + ", {0})", this.numDigitosNivelVariable)  , _Operador_Condicional.And, false);
			return lcAux;
		}
	}
}
