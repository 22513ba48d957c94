/*
 * Narrows the article table by supplier and warehouse, keeps only the result rows that have
 * formula or ESCANDAL lines, and computes per-row order quantities, stock figures and purchase
 * prices for a production listing. The methods share state through instance DataTables. _LinqWhere
 * rebuilds ldtArticulos from ldtReferPro and ldtStock2, while the other two rewrite ldtResult in
 * place: one deletes rows, the other writes the pedido, sv, filtro, unicaja and price columns.
 * Combo-box indexes and boolean flags held on the class choose which quantity formulas and filters
 * apply.
 */
using brinoria.db;
using brinoria.docsven;
using brinoria.listados.Clases;
using brinoria.objetos;
using CallaBex.S50.ValidationsAttribute;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
  public partial class GenerarProducciones : brinoria.listados.Clases.Listados
  {
    /// <summary>
    /// Rebuilds ldtArticulos through up to two left joins keyed on the trimmed article code, size
    /// and color. Each join replaces the table with a new copy made by __CopyToDataTable that has
    /// the same thirteen columns.
    /// </summary>
    private void _LinqWhere()
    {
      if (!string.IsNullOrEmpty(this.lcWhereProveedor))
      {
        // The supplier join is driven by ldtReferPro, so the new table has one row per reference
        // row per matching article. A reference with no matching article becomes a row of empty
        // strings, zeros and false.
        var objList = (from a in ldtReferPro.AsEnumerable()
                       join b in ldtArticulos.AsEnumerable() on new { articulo = a.Field<string>("articulo").Trim(), talla = a.Field<string>("talla").Trim(), color = a.Field<string>("color").Trim() } equals new { articulo = b.Field<string>("codigo").Trim(), talla = b.Field<string>("talla").Trim(), color = b.Field<string>("color").Trim() } into leftJoin
                       from c in leftJoin.DefaultIfEmpty()
                       select new
                       {
                         codigo = c == null ? "" : c.Field<string>("codigo"),
                         nombre = c == null ? "" : c.Field<string>("nombre"),
                         minimo = c == null ? 0 : c.Field<decimal>("minimo"),
                         maximo = c == null ? 0 : c.Field<decimal>("maximo"),
                         talla = c == null ? "" : c.Field<string>("talla"),
                         color = c == null ? "" : c.Field<string>("color"),
                         lcolor = c != null && c.Field<bool>("lcolor"),
                         marca = c == null ? "" : c.Field<string>("marca"),
                         familia = c == null ? "" : c.Field<string>("familia"),
                         subfamilia = c == null ? "" : c.Field<string>("subfamilia"),
                         peso = c == null ? "" : c.Field<string>("peso"),
                         unicaja = c == null ? 0 : c.Field<decimal>("unicaja"),
                         almacen = c == null ? "" : c.Field<string>("almacen")
                       });
        this.ldtArticulos = ExtensionesListados.__CopyToDataTable(objList);
      }
      // The warehouse join is skipped when no warehouse filter is set or when _lStAlm is true.
      if (string.IsNullOrEmpty(this.lcWhereAlmacen) || this._lStAlm)
        return;
      // Columns come only from the article side, so stock rows add nothing but multiplicity. An
      // article matching three ldtStock2 rows appears three times, and one with no match still
      // appears once.
      var objList1 = (from a in ldtArticulos.AsEnumerable()
                      join b in ldtStock2.AsEnumerable() on new { articulo = a.Field<string>("codigo").Trim(), talla = a.Field<string>("talla").Trim(), color = a.Field<string>("color").Trim() } equals new { articulo = b.Field<string>("articulo").Trim(), talla = b.Field<string>("talla").Trim(), color = b.Field<string>("color").Trim() } into leftJoin
                      from c in leftJoin.DefaultIfEmpty()
                      select new
                      {
                        codigo = a == null ? "" : a.Field<string>("codigo"),
                        nombre = a == null ? "" : a.Field<string>("nombre"),
                        minimo = a == null ? 0 : a.Field<decimal>("minimo"),
                        maximo = a == null ? 0 : a.Field<decimal>("maximo"),
                        talla = a == null ? "" : a.Field<string>("talla"),
                        color = a == null ? "" : a.Field<string>("color"),
                        lcolor = a != null && a.Field<bool>("lcolor"),
                        marca = a == null ? "" : a.Field<string>("marca"),
                        familia = a == null ? "" : a.Field<string>("familia"),
                        subfamilia = a == null ? "" : a.Field<string>("subfamilia"),
                        peso = a == null ? "" : a.Field<string>("peso"),
                        unicaja = a == null ? 0 : a.Field<decimal>("unicaja"),
                        almacen = a == null ? "" : a.Field<string>("almacen")
                      });
      this.ldtArticulos = ExtensionesListados.__CopyToDataTable(objList1);
    }

    private void _ObtenerDatosEscandallo()
    {
      // The temporary flag column defaults to false, so rows never matched below stay unmarked and
      // are removed afterwards.
      if (!this.ldtResult.Columns.Contains("escandallo"))
        this.ldtResult.Columns.Add("escandallo", typeof(bool)).DefaultValue = false;
      foreach (DataRow row in (InternalDataCollectionBase) this.ldtResult.Rows)
      {
        DataTable lodtData = new DataTable();
        string lcArticulo = row["codigo"].ToString().Trim();
        // Formula lines are searched first when _llUtilizarFormulas is set. ESCANDAL is queried
        // only if formulas are off or the formula query returned no rows.
        if (this._llUtilizarFormulas)
          DB.SQLExec(" SELECT a.Empresa, a.Formula as Articulo, a.Articulo as Componente, a.Nombre, a.Cantidad as Unidades, a.Tipo, a.Linia " + " FROM " + DB.SQLDatabase("Lotes", "D_Formul") + " a " + " WHERE a.Empresa = " + DB.SQLString((object) this._cEmpresa, 0, ' ', false) + " AND a.Formula = " + DB.SQLString((object) lcArticulo, 0, ' ', false) + " ORDER BY LINIA ", ref lodtData, 0, false);
        if (lodtData.Rows.Count == 0)
          DB.SQLExec(" SELECT *, '*' as Tipo FROM " + DB.SQLDatabase("GESTION", "ESCANDAL") + " WHERE ARTICULO = " + DB.SQLString(lcArticulo, 0, ' ', false) + " ORDER BY LINIA ", ref lodtData, 0, false);
        if (lodtData != null && lodtData.Rows.Count > 0)
        {
          foreach (DataRow dataRow in (InternalDataCollectionBase) lodtData.Rows)
          {
            // Both queries filter on the current article and return it in the articulo column,
            // since the formula query aliases Formula as Articulo. This select therefore marks the
            // row being visited and any other result row with the same code.
            DataRow[] dataRowArray = this.ldtResult.Select("codigo = " + DB.SQLString(dataRow["articulo"], 0, ' ', false));
            if (dataRowArray.Length != 0)
            {
              for (int index = 0; index < dataRowArray.Length; ++index)
                dataRowArray[index]["escandallo"] = true;
            }
          }
          this.ldtResult.AcceptChanges();
        }
      }
      // Rows with no formula or ESCANDAL lines are deleted here, and AcceptChanges then removes
      // them from the collection.
      DataRow[] dataRowArray1 = this.ldtResult.Select("escandallo is null OR escandallo = false");
      if (dataRowArray1.Length != 0)
      {
        for (int index = 0; index < dataRowArray1.Length; ++index)
          dataRowArray1[index].Delete();
        this.ldtResult.AcceptChanges();
      }
      // Dropping the helper column returns ldtResult to the schema it had before this method.
      if (!this.ldtResult.Columns.Contains("escandallo"))
        return;
      this.ldtResult.Columns.Remove("escandallo");
    }

    /// <summary>
    /// For each result row, derives the quantity to order, a projected stock and a filter value. It
    /// then looks up a purchase price when an order is proposed.
    /// </summary>
    private void _Calcular_CamposResult()
    {
      foreach (DataRow row in (InternalDataCollectionBase) this.ldtResult.Rows)
      {
        decimal num1 = Convert.ToDecimal(row["maximo"]);
        Decimal num2 = Convert.ToDecimal(row["minimo"]);
        Decimal num3 = Convert.ToDecimal(row["unicaja"]);
        // Pending quantities enter negated only when positive, so lnStockPend 4 gives -4 and -2
        // gives 0. pteprod and ptetrans below follow the same rule.
        Decimal num4 = Convert.ToDecimal(row["lnStockPend"]) > 0M ? Convert.ToDecimal(row["lnStockPend"]) * -1M : 0M;
        Decimal num5 = Convert.ToDecimal(row["stock"]);
        Decimal num6 = Convert.ToDecimal(row["penreb"]);
        Decimal num7 = Convert.ToDecimal(row["penserv"]);
        // Available stock is stock plus penreb minus penserv; for example, 3 + 2 - 6 = -1.
        Decimal num8 = Convert.ToDecimal(row["stock"]) + Convert.ToDecimal(row["penreb"]) - Convert.ToDecimal(row["penserv"]);
        Decimal num9 = Convert.ToDecimal(row["prod"]);
        Decimal num10 = Convert.ToDecimal(row["pteprod"]) > 0M ? Convert.ToDecimal(row["pteprod"]) * -1M : 0M;
        Decimal num11 = Convert.ToDecimal(row["trans"]);
        Decimal num12 = Convert.ToDecimal(row["ptetrans"]) > 0M ? Convert.ToDecimal(row["ptetrans"]) * -1M : 0M;
        Decimal num13 = Convert.ToDecimal(row["prevision"]);
        Decimal num14 = Convert.ToDecimal(row["previsiont"]);
        // Net movement term combines clamped pending production and transfers, production,
        // transfers and both forecasts. It is used only by stock modes 0 to 2.
        Decimal num15 = num10 + num12 + num9 - num11 + num13 - num14;
        // With forecasts enabled, availability is lowered by prevision and raised by previsiont
        // before the threshold test.
        if (this._lUtilizarPrevistas)
          num8 = num8 - num13 + num14;
        Decimal num16 = 0M;
        Decimal num17 = 0M;
        Decimal num18 = 0M;
        // Target level: index 0 is zero, 1 the minimum and 2 the maximum. Index 3 is the maximum,
        // or the minimum when the maximum is zero. Any other index leaves 0.
        switch (this.loCmbUnidPedir.SelectedIndex)
        {
          case 0:
            num16 = 0M;
            break;
          case 1:
            num16 = num2;
            break;
          case 2:
            num16 = num1;
            break;
          case 3:
            num16 = num1 == 0M ? num2 : num1;
            break;
        }
        // Indexes 0 to 2 test available stock against zero, the minimum or the target and include
        // the movement term; indexes 3 to 5 test raw stock alone. If the test fails, pedido and
        // filtro stay 0. Example: target 10, index 0, stock 3, penreb 2, penserv 6, movement 0 and
        // no pending gives availability -1, pedido 10 - 3 - 2 + 6 = 11 and filtro 3 + 2 - 6 = -1.
        switch (this.loCmbStock.SelectedIndex)
        {
          case 0:
            if (num8 <= 0M)
            {
              num17 = num16 - num5 - num6 + num7 + num15;
              num18 = num4 + num5 + num6 - num7 - num15;
              break;
            }
            break;
          case 1:
            if (num8 < num2)
            {
              num17 = num16 - num5 - num6 + num7 + num15;
              num18 = num4 + num5 + num6 - num7 - num15;
              break;
            }
            break;
          case 2:
            if (num8 < num16)
            {
              num17 = num16 - num5 - num6 + num7 + num15;
              num18 = num4 + num5 + num6 - num7 - num15;
              break;
            }
            break;
          case 3:
            if (num5 <= 0M)
            {
              num17 = num16 - num5;
              num18 = num4 + num5;
              break;
            }
            break;
          case 4:
            if (num5 < num2)
            {
              num17 = num16 - num5;
              num18 = num4 + num5;
              break;
            }
            break;
          case 5:
            if (num5 < num16)
            {
              num17 = num16 - num5;
              num18 = num4 + num5;
              break;
            }
            break;
        }
        // sv adds the raw pteprod and ptetrans values rather than the clamped ones and subtracts
        // both forecasts.
        Decimal num19 = num5 - num7 + num6 + Convert.ToDecimal(row["pteprod"]) + Convert.ToDecimal(row["ptetrans"]) - num13 - num14;
        // In box mode, unicaja is overwritten with the number of boxes, which may be fractional.
        // For example, pedido 11 with 6 per box stores 11/6, about 1.83.
        if (this._lCajas && num17 > 0M && num3 > 0M)
          row["unicaja"] = (object) (num17 / num3);
        row["pedido"] = num17;
        row["sv"] = num19;
        row["filtro"] = num18;
        // Prices are fetched only for positive orders and only when the supplier-assignment combo
        // is not at index 1.
        if (num17 > 0M && this. loCmbAsignarPro.SelectedIndex != 1)
        {
          string lcMoneda = Convert.ToString(row["moneda"]) == null ? this._lcMonedaDefecto : Convert.ToString(row["moneda"]);
          DataTable precios = new DataTable();
          // Looks up the price for today's date using the row's supplier, article, size and color
          // and the currency chosen on the previous line.
          EW_PRECIOS._PrecioCompra(Convert.ToString(row["proveedor"]), Convert.ToString(row["codigo"]), DateTime.Today, lcMoneda, ref precios, Convert.ToString(row["talla"]), Convert.ToString(row["color"]), 0M);
          if (precios.Rows.Count > 0)
          {
            // Only the first price row is used. Its dto3 to dto6 land in columns dto4 to dto7, and
            // column dto3 is not written.
            row["pcompra"] = Convert.ToDecimal(precios.Rows[0]["precio"]);
            row["dto1"] = Convert.ToDecimal(precios.Rows[0]["dto1"]);
            row["dto2"] = Convert.ToDecimal(precios.Rows[0]["dto2"]);
            row["dto4"] = Convert.ToDecimal(precios.Rows[0]["dto3"]);
            row["dto5"] = Convert.ToDecimal(precios.Rows[0]["dto4"]);
            row["dto6"] = Convert.ToDecimal(precios.Rows[0]["dto5"]);
            row["dto7"] = Convert.ToDecimal(precios.Rows[0]["dto6"]);
          }
        }
      }
    }
  }
}
