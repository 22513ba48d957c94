/*
 * Builds two per-article figures over the rows of ldtResult. _LinqResult pairs each row with any
 * matching return-cost row in ldtCosteDev, reduces "sv" by the returned units, and stores the
 * sorted result in ldtReferPro. _CalcularGastoLinea writes a discounted purchase cost into a
 * "gasto" column of ldtResult itself.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using CallaBex.S50.Fabricacion.Negocio;

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    public partial class GenerarProducciones : brinoria.listados.Clases.Listados
    {

        /// <summary>
        /// Rebuilds ldtReferPro from ldtResult and ldtCosteDev, so both tables must already be
        /// filled.
        /// </summary>
        private void _LinqResult()
        {
            // This is a left join on the trimmed article code, so an ldtResult row with no return
            // match still appears with c null. An article with several return rows comes out once
            // per match. Field<decimal>, Field<bool> and Field<DateTime> throw on DBNull, so those
            // columns must hold values.
            var ll_Result = from a in ldtResult.AsEnumerable()
                            join b in ldtCosteDev.AsEnumerable()
                            on new { articulo = a.Field<string>("codigo").Trim() } equals new { articulo = b.Field<string>("articulo").Trim() } into leftJoin
                            from c in leftJoin.DefaultIfEmpty()
                            select new
                            {
                                // All columns are copied unchanged except "sv", which loses
                                // "unidades_dev" when a match exists. For example, sv 8 with 3
                                // returned gives 5, and with no match it stays 8.
                                articulo = a.Field<string>("codigo"),
                                talla = a.Field<string>("talla"),
                                color = a.Field<string>("color"),
                                nomart = a.Field<string>("nomart"),
                                proveedor = a.Field<string>("proveedor"),
                                nomprov = a.Field<string>("nomprov"),
                                moneda = a.Field<string>("moneda"),
                                nommoneda = a.Field<string>("nommoneda"),
                                pcompra = a.Field<decimal>("pcompra"),
                                dto1 = a.Field<decimal>("dto1"),
                                dto2 = a.Field<decimal>("dto2"),
                                dto4 = a.Field<decimal>("dto4"),
                                dto5 = a.Field<decimal>("dto5"),
                                dto6 = a.Field<decimal>("dto6"),
                                dto7 = a.Field<decimal>("dto7"),
                                fecha_ult = a.Field<DateTime>("fecha_ult"),
                                minimo = a.Field<decimal>("minimo"),
                                maximo = a.Field<decimal>("maximo"),
                                stock = a.Field<decimal>("stock"),
                                penserv = a.Field<decimal>("penserv"),
                                penreb = a.Field<decimal>("penreb"),
                                prod = a.Field<decimal>("prod"),
                                pteprod = a.Field<decimal>("pteprod"),
                                prevision = a.Field<decimal>("prevision"),
                                trans = a.Field<decimal>("trans"),
                                ptetrans = a.Field<decimal>("ptetrans"),
                                previsiont = a.Field<decimal>("previsiont"),
                                pedido = a.Field<decimal>("pedido"),
                                sv = a.Field<decimal>("sv") - (c != null ? c.Field<decimal>("unidades_dev") : 0.0m),
                                lcolor = a.Field<bool>("lcolor"),
                                existereferpro = a.Field<bool>("existereferpro"),
                                marca = a.Field<string>("marca"),
                                familia = a.Field<string>("familia"),
                                subfamilia = a.Field<string>("subfamilia"),
                                unicaja = a.Field<decimal>("unicaja"),
                                peso = a.Field<decimal>("peso")
                            };

            // Sorting by article code fixes the row order of ldtReferPro whatever order the join
            // produced.
            ldtReferPro = ll_Result.OrderBy(c => c.articulo).__CopyToDataTable();
        }

        /// <summary>
        /// Adds or refreshes "gasto" on every row of ldtResult.
        /// </summary>
        private void _CalcularGastoLinea()
        {
            // Checking first lets the method run again without a duplicate-column error.
            if (!ldtResult.Columns.Contains("gasto"))
            {
                // DefaultValue only applies to rows added later, so the loop below sets existing
                // rows explicitly.
                ldtResult.Columns.Add("gasto", typeof(decimal)).DefaultValue = 0.0m;
            }
            foreach (DataRow row in ldtResult.Rows)
            {
                // Unlike the join, nulls here count as zero. A missing quantity or price therefore
                // gives a cost of 0, while a missing discount applies no reduction.
                Decimal pedido = !row.IsNull("pedido") ? Convert.ToDecimal(row["pedido"]) : 0.0m;
                Decimal pcompra = !row.IsNull("pcompra") ? Convert.ToDecimal(row["pcompra"]) : 0.0m;
                Decimal dto1 = !row.IsNull("dto1") ? Convert.ToDecimal(row["dto1"]) : 0.0m;
                Decimal dto2 = !row.IsNull("dto2") ? Convert.ToDecimal(row["dto2"]) : 0.0m;
                Decimal dto4 = !row.IsNull("dto4") ? Convert.ToDecimal(row["dto4"]) : 0.0m;
                Decimal dto5 = !row.IsNull("dto5") ? Convert.ToDecimal(row["dto5"]) : 0.0m;
                Decimal dto6 = !row.IsNull("dto6") ? Convert.ToDecimal(row["dto6"]) : 0.0m;
                Decimal dto7 = !row.IsNull("dto7") ? Convert.ToDecimal(row["dto7"]) : 0.0m;
                // Discounts are percentages applied one after another, not summed. For example,
                // pedido 10, pcompra 5, dto1 10 and dto2 5 give 10 × 5 × 0.9 × 0.95 = 42.75.
                row["gasto"] = pedido * pcompra * (1 - dto1 / 100) * (1 - dto2 / 100) * (1 - dto4 / 100) * (1 - dto5 / 100) * (1 - dto6 / 100) * (1 - dto7 / 100);
            }
        }
    }
}
