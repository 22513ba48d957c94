/*
 * Uses the shared ldtResult table of order rows in two separate ways. One method left-joins it to
 * ldtCosteDev by trimmed article code, subtracts returned units from sv, sorts by code and stores
 * the result in ldtReferPro. The other adds a gasto column to ldtResult itself and fills it with
 * each row's discounted cost. The projection copied into ldtReferPro names its columns one by one
 * and leaves out gasto, so ldtReferPro gets no gasto column whichever method runs first.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public partial class GenerarPedidoCompra : brinoria.listados.Clases.Listados
    {
        #region Metodos

        #region privado

        /// <summary>
        /// Builds ldtReferPro from ldtResult and keeps every ldtResult row, even one with no
        /// matching ldtCosteDev row.
        /// </summary>
        private void _LinqResult()
        {
            // GroupJoin followed by SelectMany over DefaultIfEmpty is a left outer join. A row
            // with no match yields one output with c null, so its sv is unchanged. A row matching
            // two ldtCosteDev rows yields two outputs, and each one's sv is reduced by that
            // match's unidades_dev. Keys are compared after Trim, so "A1 " matches "A1", but the
            // output keeps the untrimmed codigo and sorts on it. Field<decimal>, Field<bool> and
            // Field<DateTime> throw on DBNull cells, so every projected column must be filled.
            var loQuery = ldtResult.AsEnumerable()
                                 .GroupJoin(
                                      ldtCosteDev.AsEnumerable(),
                                           a => new { codigo = a.Field<string>("codigo").Trim() },
                                           b => new { codigo = b.Field<string>("articulo").Trim() },
                                      (a, leftJoin) => new { a, leftJoin })
                             .SelectMany(
                                a => a.leftJoin.DefaultIfEmpty(), 
                                (a, c) => new {
                                                articulo = a.a.Field<string>("codigo"),
                                                talla = a.a.Field<string>("talla"),
                                                color = a.a.Field<string>("color"),
                                                nomart = a.a.Field<string>("nomart"),
                                                proveedor = a.a.Field<string>("proveedor"),
                                                nomprov = a.a.Field<string>("nomprov"),
                                                moneda = a.a.Field<string>("moneda"),
                                                nommoneda = a.a.Field<string>("nommoneda"),
                                                pcompra = a.a.Field<decimal>("pcompra"),
                                                dto1 = a.a.Field<decimal>("dto1"),
                                                dto2 = a.a.Field<decimal>("dto2"),
                                                dto4 = a.a.Field<decimal>("dto4"),
                                                dto5 = a.a.Field<decimal>("dto5"),
                                                dto6 = a.a.Field<decimal>("dto6"),
                                                dto7 = a.a.Field<decimal>("dto7"),
                                                fecha_ult = a.a.Field<DateTime>("fecha_ult"),
                                                minimo = a.a.Field<decimal>("minimo"),
                                                maximo = a.a.Field<decimal>("maximo"),
                                                stock = a.a.Field<decimal>("stock"),
                                                penserv = a.a.Field<decimal>("penserv"),
                                                penreb = a.a.Field<decimal>("penreb"),
                                                prod = a.a.Field<decimal>("prod"),
                                                pteprod = a.a.Field<decimal>("pteprod"),
                                                prevision = a.a.Field<decimal>("prevision"),
                                                trans = a.a.Field<decimal>("trans"),
                                                ptetrans = a.a.Field<decimal>("ptetrans"),
                                                previsiont = a.a.Field<decimal>("previsiont"),
                                                pedido = a.a.Field<decimal>("pedido"),
                                                sv = a.a.Field<decimal>("sv") - (c != null?c.Field<decimal>("unidades_dev"):0.0m),
                                                lcolor = a.a.Field<bool>("lcolor"),
                                                existereferpro = a.a.Field<bool>("existereferpro"),
                                                marca = a.a.Field<string>("marca"),
                                                familia = a.a.Field<string>("familia"),
                                                subfamilia = a.a.Field<string>("subfamilia"),
                                                unicaja = a.a.Field<decimal>("unicaja"),
                                                peso = a.a.Field<decimal>("peso")
                                    })
                             .OrderBy(c => c.articulo);


            // Materialises the sorted, joined rows as the table kept in ldtReferPro.
            ldtReferPro = loQuery.__CopyToDataTable();
        }

        /// <summary>
        /// Writes each ldtResult row's ordered quantity times purchase price after applying all six
        /// discount percentages in turn.
        /// </summary>
        private void _CalcularGastoLinea()
        {
            // Checking first lets the method run more than once on the same table without a
            // duplicate-column error.
            if (!ldtResult.Columns.Contains("gasto"))
            {
                // The default value only applies to rows added later, and the loop below sets
                // every existing row.
                ldtResult.Columns.Add("gasto", typeof(decimal)).DefaultValue = 0.0m;
            }


            foreach (DataRow row in ldtResult.Rows)
            {
                // An empty (DBNull) cell counts as zero.
                decimal pedido = row.IsNull("pedido") ? 0.0m : Convert.ToDecimal(row["pedido"]);
                // Any non-null value that Convert.ToDecimal accepts is read, so integer or text
                // cells work as well as decimal ones.
                decimal precio = row.IsNull("pcompra") ? 0.0m : Convert.ToDecimal(row["pcompra"]);
                decimal dto1 = row.IsNull("dto1") ? 0.0m : Convert.ToDecimal(row["dto1"]);
                decimal dto2 = row.IsNull("dto2") ? 0.0m : Convert.ToDecimal(row["dto2"]);
                decimal dto4 = row.IsNull("dto4") ? 0.0m : Convert.ToDecimal(row["dto4"]);
                decimal dto5 = row.IsNull("dto5") ? 0.0m : Convert.ToDecimal(row["dto5"]);
                decimal dto6 = row.IsNull("dto6") ? 0.0m : Convert.ToDecimal(row["dto6"]);
                decimal dto7 = row.IsNull("dto7") ? 0.0m : Convert.ToDecimal(row["dto7"]);

                // The discounts multiply rather than add. With pedido 10, pcompra 5, dto1 10 and
                // dto2 10, the result is 10 × 5 × 0.9 × 0.9 = 40.5, not 40. A discount of 100
                // makes gasto 0, and an empty discount cell counts as no discount.
                row["gasto"] = pedido * precio * (1 - dto1 / 100)
                                * (1 - dto2 / 100) * (1 - dto4 / 100) * (1 - dto5 / 100)
                                * (1 - dto6 / 100) * (1 - dto7 / 100);
            }

        }
        #endregion privado

        #endregion Metodos

    }
}
