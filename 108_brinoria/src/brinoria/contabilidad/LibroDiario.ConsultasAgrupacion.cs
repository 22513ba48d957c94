/*
 * Builds the SELECT part of the journal query that returns one row per entry line, and regroups
 * analytic amounts from the resulting DataTable into subtotal rows. The two query builders return
 * the same column list in the same order. Their only difference is whether the secondary code and
 * name land in codigona2/nombrena2 or in codigoanalitico/nombreanalitico. The returned text names
 * the aliases a, c, obserasi, DatosSecundaria, DatosIva and CTACTRAPAR, so the rest of the
 * statement must join them. Every column not wrapped in an aggregate must also be a grouping key
 * there. The helpers then filter that table by plan code and optionally NA1 code, and sum the four
 * analytic amounts per group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public partial class LibroDiario : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Pairs a fiscal-year string with an entry number; the constructor sets both fields at
        /// once.
        /// </summary>
        struct ejerNumero
        {
            public string ejercicio;
            public int asiento;

            public ejerNumero(string tcEjercicio, int tnAsiento)
            {
                ejercicio = tcEjercicio;
                asiento = tnAsiento;
            }
        }

        /// <summary>
        /// Starts from the fixed per-line columns and appends one fragment per enabled flag. The
        /// flags are checked in a fixed order, so the column order in the result depends only on
        /// which flags are on.
        /// </summary>
        private string queryAgruparNivel2()
        {
            // ROW_NUMBER gives each result row a distinct sequence number, converted to text of at
            // most 10 characters. Only empresa, numero, fecha and linea are left unaggregated, so
            // they act as the line's identity in the grouping.
            string sql = "SELECT CONVERT(varchar(10), ROW_NUMBER() OVER(ORDER BY a.EMPRESA DESC)) AS 'GroupSageReports2', '' AS 'GroupSageReports3', " +
                " a.empresa, a.numero as asiento, MAX(a.cuenta) AS cuenta, MAX(c.nombre) AS denominacion, a.fecha, a.fecha AS fecha2, MAX(a.definicion) AS definicion, MAX(a.debe) AS debe, MAX(a.haber) AS haber, a.linea, " +
                " MAX(a.divisa) AS divisa, MAX(a.debediv) AS divisa_debe, MAX(a.haberdiv) AS divisa_haber ";

            // Each level column is an account prefix of 1 to 4 characters. For account 43000001
            // this gives nivel1 "4", nivel2 "43", nivel3 "430" and nivel4 "4300". A null account
            // yields ''.
            if (usarFiltroNivel1)
            {
                sql += ", MAX(COALESCE(LEFT(a.CUENTA,1),'')) AS nivel1";
            }
            if (usarFiltroNivel2)
            {
                sql += ", MAX(COALESCE(LEFT(a.CUENTA,2),'')) AS nivel2";
            }
            if (usarFiltroNivel3)
            {
                sql += ", MAX(COALESCE(LEFT(a.CUENTA,3),'')) AS nivel3";
            }
            if (usarFiltroNivel4)
            {
                sql += ", MAX(COALESCE(LEFT(a.CUENTA,4),'')) AS nivel4";
            }

            // The remark is cast to char(250) before MAX. That makes it aggregable, but it is cut
            // or space-padded to exactly 250 characters.
            if (incluirObservaciones)
            {
                sql += ", MAX(Cast(obserasi.observacio as char(250))) AS comentario";
            }

            if (incluirreferencia)
            {
                sql += ", MAX(a.referencia) AS referencia";
            }

            // The block is added when secondary data is shown or filtered on. codplan and
            // codigona2 stay outside aggregates, so one journal line splits into one row per
            // plan/NA2 pair. The NA1 and analytic columns are filled with '' or 0.00 so the layout
            // matches the other variant. The analytic amounts are summed and coalesced to 0, so
            // they are never null.
            if (incluirSecundarias || usarFiltroSecundarias)
            {
                sql += ", MAX(a.ASI) AS ASI, COALESCE(DatosSecundaria.codplan,'') as codplan, MAX(COALESCE(DatosSecundaria.nomplan,'')) as nomplan, " +
                        " '' as codigona1, '' as nombrena1, " +
                        " 0.00 as debena1, 0.00 as haberna1, " +
                        " 0.00 as divisa_debena1, 0.00 as divisa_haberna1, " +
                        " COALESCE(DatosSecundaria.codigona2,'') as codigona2, MAX(COALESCE(DatosSecundaria.nombrena2,'')) as nombrena2, " +
                        " '' as codigoanalitico, '' as nombreanalitico, " +
                        " 0.00 as debena2, 0.00 as haberna2, " +
                        " 0.00 as divisa_debena2, 0.00 as divisa_haberna2, " +
                        " SUM(COALESCE(DatosSecundaria.debeanaliticas, 0)) as debeanaliticas, SUM(COALESCE(DatosSecundaria.haberanaliticas,0)) as haberanaliticas, " +
                        " SUM(COALESCE(DatosSecundaria.divisa_debeanaliticas, 0)) as divisa_debeanaliticas, SUM(COALESCE(DatosSecundaria.divisa_haberanaliticas,0)) as divisa_haberanaliticas ";
            }

            // The account falls back from the VAT record to a.contrapar, then to ''. The
            // counterpart name falls back from the VAT name to CTACTRAPAR.nombre, then to '', and
            // is right-trimmed.
            if (incluirDatosIva)
            {
                sql += ", MAX(DatosIva.NUMFRA) as factura, " +
                      " MAX(COALESCE(DatosIva.CUENTA ,COALESCE(a.contrapar, ''))) as cuentaiva, " +
                      " MAX(RTRIM(COALESCE(DatosIva.NOMBRE, COALESCE(CTACTRAPAR.nombre, '')))) as nombrecontrapartida, " +
                      " MAX(DatosIva.BIMPO) as baseimp, MAX(DatosIva.Iva) as importeiva, " +
                      " MAX(DatosIva.BIMPODIV) as divisa_baseimp, MAX(DatosIva.Ivadiv) as divisa_importeiva, " +
                      " MAX(DatosIva.porcen_iva) AS porcen_iva, MAX(DatosIva.porcen_rec) AS porcen_rec ";
            }

            return sql;
        }

        /// <summary>
        /// Same construction as queryAgruparNivel2, except that the secondary block groups by
        /// codigoanalitico instead of codigona2. It fills the analytic code and name and blanks
        /// codigona2 and nombrena2.
        /// </summary>
        private string queryAgruparCodigoAnalitico()
        {
            string sql = "SELECT CONVERT(varchar(10), ROW_NUMBER() OVER(ORDER BY a.EMPRESA DESC)) AS 'GroupSageReports2', '' AS 'GroupSageReports3', " +
                " a.empresa, a.numero as asiento, MAX(a.cuenta) AS cuenta, MAX(c.nombre) AS denominacion, a.fecha, a.fecha AS fecha2, MAX(a.definicion) AS definicion, MAX(a.debe) AS debe, MAX(a.haber) AS haber, a.linea, " +
                " MAX(a.divisa) AS divisa, MAX(a.debediv) AS divisa_debe, MAX(a.haberdiv) AS divisa_haber ";

            if (usarFiltroNivel1)
            {
                sql += ", MAX(COALESCE(LEFT(a.CUENTA,1),'')) AS nivel1";
            }
            if (usarFiltroNivel2)
            {
                sql += ", MAX(COALESCE(LEFT(a.CUENTA,2),'')) AS nivel2";
            }
            if (usarFiltroNivel3)
            {
                sql += ", MAX(COALESCE(LEFT(a.CUENTA,3),'')) AS nivel3";
            }
            if (usarFiltroNivel4)
            {
                sql += ", MAX(COALESCE(LEFT(a.CUENTA,4),'')) AS nivel4";
            }

            if (incluirObservaciones)
            {
                sql += ", MAX(Cast(obserasi.observacio as char(250))) AS comentario";
            }

            if (incluirreferencia)
            {
                sql += ", MAX(a.referencia) AS referencia";
            }

            // Here codplan and codigoanalitico are the unaggregated keys. Each line therefore
            // yields one row per plan/analytic-code pair, with its amounts summed.
            if (incluirSecundarias || usarFiltroSecundarias)
            {
                sql += ", MAX(a.ASI) AS ASI, COALESCE(DatosSecundaria.codplan,'') as codplan, MAX(COALESCE(DatosSecundaria.nomplan,'')) as nomplan, " +
                    " '' as codigona1, '' as nombrena1, " +
                    " 0.00 as debena1, 0.00 as haberna1, " +
                    " 0.00 as divisa_debena1, 0.00 as divisa_haberna1, " +
                    " '' as codigona2, '' as nombrena2, " +
                    " COALESCE(DatosSecundaria.codigoanalitico,'') as codigoanalitico, MAX(COALESCE(DatosSecundaria.nombreanalitico,'')) as nombreanalitico, " +
                    " 0.00 as debena2, 0.00 as haberna2, " +
                    " 0.00 as divisa_debena2, 0.00 as divisa_haberna2, " +
                    " SUM(COALESCE(DatosSecundaria.debeanaliticas, 0)) as debeanaliticas, SUM(COALESCE(DatosSecundaria.haberanaliticas,0)) as haberanaliticas, " +
                    " SUM(COALESCE(DatosSecundaria.divisa_debeanaliticas, 0)) as divisa_debeanaliticas, SUM(COALESCE(DatosSecundaria.divisa_haberanaliticas,0)) as divisa_haberanaliticas ";
            }

            if (incluirDatosIva)
            {
                sql += ", MAX(DatosIva.NUMFRA) as factura, " +
                      " MAX(COALESCE(DatosIva.CUENTA ,COALESCE(a.contrapar, ''))) as cuentaiva, " +
                      " MAX(RTRIM(COALESCE(DatosIva.NOMBRE, COALESCE(CTACTRAPAR.nombre, '')))) as nombrecontrapartida, " +
                      " MAX(DatosIva.BIMPO) as baseimp, MAX(DatosIva.Iva) as importeiva, " +
                      " MAX(DatosIva.BIMPODIV) as divisa_baseimp, MAX(DatosIva.Ivadiv) as divisa_importeiva, " +
                      " MAX(DatosIva.porcen_iva) AS porcen_iva, MAX(DatosIva.porcen_rec) AS porcen_rec ";
            }

            return sql;
        }

        /// <summary>
        /// Returns the rows of the given table whose plan and NA2 code both equal the given values,
        /// using a DataTable filter expression with the values quoted by DB.SQLString. No match
        /// gives an empty array.
        /// </summary>
        DataRow[] AcumuladosAgrupadoAnaliticaNA2(DataTable agrupadoAnalitica, string lastCodigoPlan, string lastCodigoNA2)
        {
            return agrupadoAnalitica.Select($"codplan = {DB.SQLString(lastCodigoPlan)} AND codigona2 = {DB.SQLString(lastCodigoNA2)}");
        }

        /// <summary>
        /// Collapses all rows for one plan and NA1 code into a single subtotal row with codigona2
        /// blank. When no row matches, dtAgrupadoAnalitica keeps whatever it held before the call.
        /// </summary>
        void AcumuladosAgrupadoAnaliticaNA1(ref DataTable dtAgrupadoAnalitica, ref DataTable agrupadoAnalitica, string lastCodigoPlan, string lastCodigoNA1)
        {
            DataRow[] arrRowsNA1 = agrupadoAnalitica.Select($"codplan = {DB.SQLString(lastCodigoPlan)} AND codigona1 = {DB.SQLString(lastCodigoNA1)}");
            if (arrRowsNA1.Length > 0)
            {
                // The filter already fixes both keys, so the grouping yields one row. nomplan
                // takes the largest name and the four amounts are summed. Field<decimal> throws on
                // a DBNull value, so the amount columns must be non-null; the query builders
                // coalesce them to 0.
                dtAgrupadoAnalitica = arrRowsNA1.AsEnumerable()
                            .GroupBy(c => new { codplan = c.Field<string>("codplan"), codigona1 = c.Field<string>("codigona1") })
                            .Select(gcs => new
                            {
                                codplan = gcs.Key.codplan,
                                codigona1 = gcs.Key.codigona1,
                                codigona2 = "",
                                nomplan = gcs.Max(x => x.Field<string>("nomplan")),
                                debeanaliticas = gcs.Sum(x => x.Field<decimal>("debeanaliticas")),
                                haberanaliticas = gcs.Sum(x => x.Field<decimal>("haberanaliticas")),
                                divisa_debeanaliticas = gcs.Sum(x => x.Field<decimal>("divisa_debeanaliticas")),
                                divisa_haberanaliticas = gcs.Sum(x => x.Field<decimal>("divisa_haberanaliticas"))
                            }).OrderBy(x => x.codplan).ThenBy(x => x.codigona1).ThenBy(x => x.codigona2).__CopyToDataTable();
            }
        }

        /// <summary>
        /// Collapses all rows of one plan into one subtotal row with both NA codes blank. As in the
        /// NA1 version, dtAgrupadoAnalitica is untouched when the plan has no rows.
        /// </summary>
        void AcumuladosAgrupadoAnaliticaPlan(ref DataTable dtAgrupadoAnalitica, ref DataTable agrupadoAnalitica, string lastCodigoPlan)
        {
            DataRow[] arrRowsplan = agrupadoAnalitica.Select($"codplan = {DB.SQLString(lastCodigoPlan)}");
            if (arrRowsplan.Length > 0)
            {
                // For example, two rows of plan P1 with debeanaliticas 100 and 50 become one row
                // with debeanaliticas 150 and nomplan equal to the larger of their names.
                dtAgrupadoAnalitica = arrRowsplan.AsEnumerable()
                            .GroupBy(c => new { codplan = c.Field<string>("codplan") })
                            .Select(gcs => new
                            {
                                codplan = gcs.Key.codplan,
                                codigona1 = "",
                                codigona2 = "",
                                nomplan = gcs.Max(x => x.Field<string>("nomplan")),
                                debeanaliticas = gcs.Sum(x => x.Field<decimal>("debeanaliticas")),
                                haberanaliticas = gcs.Sum(x => x.Field<decimal>("haberanaliticas")),
                                divisa_debeanaliticas = gcs.Sum(x => x.Field<decimal>("divisa_debeanaliticas")),
                                divisa_haberanaliticas = gcs.Sum(x => x.Field<decimal>("divisa_haberanaliticas"))
                            }).OrderBy(x => x.codplan).ThenBy(x => x.codigona1).ThenBy(x => x.codigona2).__CopyToDataTable();
            }
        }

        /// <summary>
        /// Groups the given rows by plan without filtering, then adds the first resulting row's
        /// amounts to the NA1 totals of both totalAcum and totalCA.
        /// </summary>
        void AcumuladosAgrupadoAnaliticaPlan(ref DataTable dtAgrupadoAnalitica, DataRow[] filas, Totalizar totalAcum, Dictionary<string, decimal> totales, Totalizar totalCA)
        {
            // If the rows span several plans, the result has one row per plan ordered by codplan.
            // Only Rows[0], the lowest plan code, reaches the totals.
            dtAgrupadoAnalitica = filas.AsEnumerable()
                        .GroupBy(c => new { codplan = c.Field<string>("codplan") })
                        .Select(gcs => new
                        {
                            codplan = gcs.Key.codplan,
                            codigona1 = "",
                            codigona2 = "",
                            nomplan = gcs.Max(x => x.Field<string>("nomplan")),
                            debeanaliticas = gcs.Sum(x => x.Field<decimal>("debeanaliticas")),
                            haberanaliticas = gcs.Sum(x => x.Field<decimal>("haberanaliticas")),
                            divisa_debeanaliticas = gcs.Sum(x => x.Field<decimal>("divisa_debeanaliticas")),
                            divisa_haberanaliticas = gcs.Sum(x => x.Field<decimal>("divisa_haberanaliticas"))
                        }).OrderBy(x => x.codplan).ThenBy(x => x.codigona1).ThenBy(x => x.codigona2).__CopyToDataTable();
            // Skips the totals when the grouping produced nothing, such as for an empty filas
            // array.
            if (dtAgrupadoAnalitica != null && dtAgrupadoAnalitica.Rows.Count > 0)
            {
                // Both accumulators receive the same four amounts, with debeanaliticas added to
                // debena1 and so on. For plan rows summing to 150 debit, debena1 grows by 150 in
                // totalAcum and in totalCA.
                totalAcum.valores["debena1"] += Convert.ToDecimal(dtAgrupadoAnalitica.Rows[0]["debeanaliticas"]);
                totalAcum.valores["haberna1"] += Convert.ToDecimal(dtAgrupadoAnalitica.Rows[0]["haberanaliticas"]);
                totalAcum.valores["divisa_debena1"] += Convert.ToDecimal(dtAgrupadoAnalitica.Rows[0]["divisa_debeanaliticas"]);
                totalAcum.valores["divisa_haberna1"] += Convert.ToDecimal(dtAgrupadoAnalitica.Rows[0]["divisa_haberanaliticas"]);

                totalCA.valores["debena1"] += Convert.ToDecimal(dtAgrupadoAnalitica.Rows[0]["debeanaliticas"]);
                totalCA.valores["haberna1"] += Convert.ToDecimal(dtAgrupadoAnalitica.Rows[0]["haberanaliticas"]);
                totalCA.valores["divisa_debena1"] += Convert.ToDecimal(dtAgrupadoAnalitica.Rows[0]["divisa_debeanaliticas"]);
                totalCA.valores["divisa_haberna1"] += Convert.ToDecimal(dtAgrupadoAnalitica.Rows[0]["divisa_haberanaliticas"]);
            }
        }
    }
}
