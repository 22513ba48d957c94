/*
 * Collects cash-criterion input VAT records year by year and merges them with the ordinary VAT
 * records of the same entries into one result table. For each fiscal year it runs the filtered
 * cash-criterion query and adds earlier payment rows of the same entries up to each row's date. It
 * then loads, through ConsultarIVA_Impl and, when lIncluirExentos is set, ConsultarIVAExento_Impl,
 * the VAT records of those entries that tdtResult still lacks, looking in the preceding year as
 * well when the year is the current one (_cEjercicio). Finally it collapses the payment rows per
 * invoice and merges them in. The small helpers build the WHERE clauses these queries use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public partial class IVASoportado : brinoria.contabilidad.IVA
    {
        /// <summary>
        /// Adds to tdtResult, which must already have an "asi" column, because the current-year
        /// checks read it. The return is false once any year's query fails; a year that runs but
        /// yields no rows adds nothing and keeps it true.
        /// </summary>
        private bool ConsultarIVACJOficial_Impl(ref System.Data.DataTable tdtResult)
        {
            string lcSQLIvaCJ = String.Empty;
            bool llHayDatos = true;

            // The SQL is built once from the screen filters for both aliases and reused for every
            // year; only the year passed to SQLExecEjer changes.
            lcSQLIvaCJ = ConsultarIVACJOficial_Consulta(_WhereFiltros("criterio", true, false), _WhereFiltros("icj", true, false));

            IEnumerable<string> ejerciciosIvaCj = GetEjerciciosIvaCj();

            foreach (string ejercicio in ejerciciosIvaCj)
            {
                System.Data.DataTable tdtResultIvaCJPorEjercicio = new System.Data.DataTable();

                // A failed year clears the flag but the loop goes on with the remaining years.
                if (DB.SQLExecEjer(lcSQLIvaCJ, ref tdtResultIvaCJPorEjercicio, ejercicio))
                {
                    if (tdtResultIvaCJPorEjercicio.Rows.Count != 0)
                    {
                        foreach (System.Data.DataRow row in tdtResultIvaCJPorEjercicio.Rows)
                        {
                            // EJERCICIO gets the integer ejerfra as text, because
                            // AgruparSumarAsiRecc reads EJERCICIO as a string when grouping.
                            row.SetField("EJERCICIO", Convert.ToString(row.Field<int>("ejerfra")));
                        }

                        tdtResultIvaCJPorEjercicio.Columns.Remove("ejerfra");

                        // Iterates a copy because ImportRow below adds rows to this same table,
                        // and changing Rows while enumerating it would throw; rows imported here
                        // are not expanded again.
                        foreach (System.Data.DataRow row in tdtResultIvaCJPorEjercicio.Copy().Rows)
                        {
                            System.Data.DataTable additionalResult = new System.Data.DataTable();
                            // The same query is reused with narrower WHEREs: the same asi_iva with
                            // a payment date up to this row's fecha, fetching that entry's earlier
                            // payments.
                            string additionalWhereForIvaCJ = GenerarWhereRegistrosCriterioAnteriores(Convert.ToString(row["asi_iva"]), "criterio", Convert.ToString(row["fecha"]));
                            string additionalWhereForImporteCJ = GenerarWhereRegistrosCriterioAnteriores(Convert.ToString(row["asi_iva"]), "icj", Convert.ToString(row["fecha"]));
                            string lcSQLIvaCJAnteriores = ConsultarIVACJOficial_Consulta(additionalWhereForIvaCJ, additionalWhereForImporteCJ);

                            DB.SQLExecEjer(lcSQLIvaCJAnteriores, ref additionalResult, ejercicio);
                            foreach (System.Data.DataRow m in additionalResult.Rows)
                            {
                                // A row is imported only when no row with the same asicrecc and
                                // asi_iva is present, so a payment reached from several rows of
                                // one entry is added once.
                                if (tdtResultIvaCJPorEjercicio.Select("asicrecc = '" + Convert.ToString(m["asicrecc"]).Trim() + "' AND asi_iva = '" + Convert.ToString(m["asi_iva"]).Trim() + "'").Length == 0)
                                {
                                    tdtResultIvaCJPorEjercicio.ImportRow(m);
                                }
                            }
                        }

                        // Entry keys in DB.SQLString form, the form GenerarWhereDesdeDatosIvaCJ
                        // joins into its IN list.
                        List<string> listaAsis = tdtResultIvaCJPorEjercicio.AsEnumerable().Cast<System.Data.DataRow>().Select(
                            r => DB.SQLString(r.Field<string>("asi_iva").TrimEnd(), 0, ' ', false)).ToList();

                        // For the current year, entries already in tdtResult are dropped so they
                        // are not loaded twice; e.g. keys {'1','2'} with '1' already present
                        // leaves only '2'.
                        if (_cEjercicio.TrimEnd().Equals(ejercicio.TrimEnd()))
                        {
                            List<string> asiList = tdtResult.AsEnumerable().Cast<System.Data.DataRow>().Where(r => r.Field<string>("asi") != null).Select(
                                r => DB.SQLString(r.Field<string>("asi").TrimEnd(), 0, ' ', false)).ToList();
                            listaAsis = listaAsis.Except(asiList).ToList();
                        }

                        if (listaAsis.Count > 0)
                        {
                            System.Data.DataTable tdtResultIvaWhereIva = new System.Data.DataTable();
                            // ConsultarIVA_Impl takes the year list and WHERE as delegates; here
                            // it is limited to this year and to the remaining entries.
                            if (ConsultarIVA_Impl(ref tdtResultIvaWhereIva, () => new string[] { ejercicio }, () => GenerarWhereDesdeDatosIvaCJ(listaAsis)) &&
                                tdtResultIvaWhereIva.Rows.Count > 0)
                            {
                                tdtResult.Merge(tdtResultIvaWhereIva);
                            }

                            // Exempt records of the same entries are requested only when
                            // lIncluirExentos is set.
                            if (lIncluirExentos)
                            {
                                System.Data.DataTable tdtResultIvaWhereIvaExento = new System.Data.DataTable();
                                if (ConsultarIVAExento_Impl(ref tdtResult, () => new string[] { ejercicio },
                                        () => GenerarWhereDesdeDatosIvaCJ(listaAsis)) && tdtResultIvaWhereIvaExento.Rows.Count > 0)
                                {
                                    tdtResult.Merge(tdtResultIvaWhereIvaExento);
                                }
                            }
                        }

                        // Runs after the merges above, so only entries still missing from
                        // tdtResult remain; their invoices are sought in the previous year.
                        if (_cEjercicio.TrimEnd().Equals(ejercicio.TrimEnd()))
                        {
                            // Ver si tenemos que añadir facturas que estén en otro ejercicio
                            List<string> listFact = tdtResultIvaCJPorEjercicio.AsEnumerable().Select(r =>
                                DB.SQLString(Convert.ToString(r["asi_iva"]).TrimEnd(), 0, ' ', false)).Except(
                                    tdtResult.AsEnumerable().Select(r => DB.SQLString(Convert.ToString(r["asi"]).TrimEnd(), 0, ' ', false))).ToList();

                            if (listFact.Count > 0)
                            {
                                System.Data.DataTable tdtResultIvaFactMismoEjercicio = new System.Data.DataTable();
                                // The year must parse as an integer; the previous year is that
                                // number minus one, e.g. "15" searches "14".
                                if (ConsultarIVA_Impl(ref tdtResultIvaFactMismoEjercicio, () => new string[] { Convert.ToString(Convert.ToInt32(ejercicio) - 1) }, () => GenerarWhereDesdeDatosIvaCJ(listFact)) &&
                                    tdtResultIvaFactMismoEjercicio.Rows.Count > 0)
                                {
                                    tdtResult.Merge(tdtResultIvaFactMismoEjercicio);
                                }

                                if (lIncluirExentos)
                                {
                                    System.Data.DataTable tdtResultIvaFactMismoEjercicioExento = new System.Data.DataTable();
                                    if (ConsultarIVAExento_Impl(ref tdtResult, () => new string[] { Convert.ToString(Convert.ToInt32(ejercicio) - 1) },
                                            () => GenerarWhereDesdeDatosIvaCJ(listFact)) && tdtResultIvaFactMismoEjercicioExento.Rows.Count > 0)
                                    {
                                        tdtResult.Merge(tdtResultIvaFactMismoEjercicioExento);
                                    }
                                }
                            }
                        }

                        // Payment rows are collapsed to one per invoice and payment entry before
                        // the merge, so tdtResult gets one cash-criterion line per group.
                        tdtResultIvaCJPorEjercicio = AgruparSumarAsiRecc(tdtResultIvaCJPorEjercicio);
                        if (tdtResultIvaCJPorEjercicio.Rows.Count > 0)
                        {
                            tdtResult.Merge(tdtResultIvaCJPorEjercicio);
                        }
                    }
                }
                else
                {
                    llHayDatos = false;
                }
            }

            // True also when no year returned rows; false only reports a failed query.
            return llHayDatos;
        }

        /// <summary>
        /// Returns a WHERE on ASI_IVA and FECHAPAGO &lt;= tcFechaFin under the given alias, or an
        /// empty string when tcAsiIva is null or blank; both values go through DB.SQLString before
        /// insertion.
        /// </summary>
        private string GenerarWhereRegistrosCriterioAnteriores(string tcAsiIva, string tcAlias, string tcFechaFin)
        {
            string lcWhere = "";

            if (!String.IsNullOrWhiteSpace(tcAsiIva))
            {
                lcWhere = " WHERE " + tcAlias + ".ASI_IVA = " + DB.SQLString(tcAsiIva, 0, ' ', false) +
                          " AND " + tcAlias + ".FECHAPAGO <= " + DB.SQLString(tcFechaFin, 0, ' ', false);
            }

            return lcWhere;
        }

        /// <summary>
        /// Groups on EJERCICIO, empresa, cuenta, numfra and asicrecc. imptotal is summed and the
        /// base, VAT, retention and surcharge amounts are set to zero, so the grouped row carries
        /// only the paid total. Every other column takes its group Max: strings skip nulls, bools
        /// give true if any row is true, and the nullable columns read with DBNull checks fall back
        /// to 0, false, DateTime.MinValue or, for EJERCICIO_LIQ, the current year. The columns read
        /// directly with Field&lt;T&gt; on value types (imptotal, recc, ivacj, fecha, fecharecc,
        /// operacion, iva_igic and others) must not be DBNull, or Field throws.
        /// </summary>
        private System.Data.DataTable AgruparSumarAsiRecc(System.Data.DataTable tdtIVACJ)
        {
            // E.g. two rows with the same five key values and imptotal 100 and 50 give one row
            // with imptotal 150 and importe_base 0; the anonymous rows are turned into a table by
            // __CopyToDataTable.
            return tdtIVACJ.AsEnumerable().Select(a => new
            {
                a,
                grp = new
                {
                    EJERCICIO = a.Field<string>("EJERCICIO"),
                    empresa = a.Field<string>("empresa"),
                    cuenta = a.Field<string>("cuenta"),
                    numfra = a.Field<string>("numfra"),
                    asicrecc = a.Field<string>("asicrecc")
                }
            }).GroupBy(e => e.grp).Select(selection => new
            {
                selection.Key.EJERCICIO,
                selection.Key.empresa,
                selection.Key.cuenta,
                selection.Key.numfra,
                tipo_iva = selection.Max(d => d.a.Field<string>("tipo_iva")),
                importe_base = 0.0m,
                importe_iva = 0.0m,
                porc_ret = 0.0m,
                importe_ret = 0.0m,
                port_recargo = 0.0m,
                importe_recargo = 0.0m,
                medio = selection.Max(d => d.a.Field<string>("medio")),
                descripmed = selection.Max(d => d.a.Field<string>("descripmed")),
                imptotal = selection.Sum(d => d.a.Field<decimal>("imptotal")),
                cif_cont = selection.Max(d => d.a.Field<string>("cif_cont")),
                nombre_cont = selection.Max(d => d.a.Field<string>("nombre_cont")),
                // Orden es de tipo numerico
                ORDEN = selection.Max(d => d.a["ORDEN"] == null || DBNull.Value == d.a["ORDEN"] ? (decimal) 0 : d.a.Field<decimal>("ORDEN")),
                cif = selection.Max(d => d.a.Field<string>("cif")),
                nombre = selection.Max(d => d.a.Field<string>("nombre")),
                TIPO = selection.Max(d => d.a["TIPO"] == null || DBNull.Value == d.a["TIPO"] ? (int) 0 : d.a.Field<int>("TIPO")),
                numero = selection.Max(d => d.a["numero"] == null || DBNull.Value == d.a["numero"] ? (int) 0 : d.a.Field<int>("numero")),
                referencia = selection.Max(d => d.a.Field<string>("referencia")),
                recc = selection.Max(d => d.a.Field<bool>("recc")),
                ivacj = selection.Max(d => d.a.Field<bool>("ivacj")),
                COMUNITARI = selection.Max(d => d.a["COMUNITARI"] != null && DBNull.Value != d.a["COMUNITARI"] && d.a.Field<bool>("COMUNITARI")),
                nombre_iva = selection.Max(d => d.a.Field<string>("nombre_iva")),
                no_deducible = selection.Max(d => d.a.Field<bool>("no_deducible")),
                fecharecc = selection.Max(d => d.a.Field<DateTime>("fecharecc")),
                fecha = selection.Max(d => d.a.Field<DateTime>("fecha")),
                FECHAASI = selection.Max(d => d.a["FECHAASI"] == null || DBNull.Value == d.a["FECHAASI"] ? DateTime.MinValue : d.a.Field<DateTime>("FECHAASI")),
                FECHAFACT = selection.Max(d => d.a["FECHAFACT"] == null || DBNull.Value == d.a["FECHAFACT"] ? DateTime.MinValue : d.a.Field<DateTime>("FECHAFACT")),
                FECHAOPER = selection.Max(d => d.a["FECHAOPER"] == null || DBNull.Value == d.a["FECHAOPER"] ? DateTime.MinValue : d.a.Field<DateTime>("FECHAOPER")),
                SIIFREGIS = selection.Max(d => d.a["SIIFREGIS"] == null || DBNull.Value == d.a["SIIFREGIS"] ? DateTime.MinValue : d.a.Field<DateTime>("SIIFREGIS")),
                ASIEOPER = selection.Max(d => d.a["ASIEOPER"] == null || DBNull.Value == d.a["ASIEOPER"] ? (int) 0 : d.a.Field<int>("ASIEOPER")),
                // Ejercicio es de tipo entero
                EJERCICIO_LIQ = selection.Max(d => d.a["EJERCICIO_LIQ"] == null || DBNull.Value == d.a["EJERCICIO_LIQ"] ? Convert.ToInt32(_cEjercicio) : Convert.ToInt32(d.a.Field<int>("EJERCICIO_LIQ"))),
                FECHAOFICIAL = selection.Max(d => d.a["FECHAOFICIAL"] == null || DBNull.Value == d.a["FECHAOFICIAL"] ? DateTime.MinValue: d.a.Field<DateTime>("FECHAOFICIAL")),
                PERIODO_LIQ = selection.Max(d => d.a["PERIODO_LIQ"] == null || DBNull.Value == d.a["PERIODO_LIQ"] ? 0 : d.a.Field<int>("PERIODO_LIQ")),
                TIPO_FACTURA = selection.Max(d => d.a.Field<string>("TIPO_FACTURA")),
                SIIORITIP = selection.Max(d => d.a.Field<string>("SIIORITIP")),
                SIIORIFRA = selection.Max(d => d.a.Field<string>("SIIORIFRA")),
                SIIORIEJE = selection.Max(d => d.a.Field<string>("SIIORIEJE")),
                siif2 = selection.Max(d => d.a["siif2"] == null || DBNull.Value == d.a["siif2"] ? false : Convert.ToBoolean(d.a.Field<bool>("siif2"))),
                siiduaori = selection.Max(d => d.a.Field<string>("siiduaori")),
                siidua599 = selection.Max(d => d.a.Field<string>("siidua599")),
                siiduaclc = selection.Max(d => d.a.Field<string>("siiduaclc")),
                siidualc = selection.Max(d => d.a.Field<string>("siidualc")),
                operacion = selection.Max(d => d.a.Field<int>("operacion")),
                iva_igic = selection.Max(d => d.a.Field<int>("iva_igic")),
                numrec = selection.Max(d => d.a.Field<string>("numrec")),
                numrecfinal = selection.Max(d => d.a.Field<string>("numrecfinal")),
                deducible_factura = selection.Max(d => d.a.Field<bool>("deducible_factura")),
                id_fiscal = selection.Max(d => d.a["id_fiscal"] == null || DBNull.Value == d.a["id_fiscal"] ? (int) 0 : d.a.Field<int>("id_fiscal")),
                situacion = selection.Max(d => d.a.Field<string>("situacion")),
                referenciacatastral = selection.Max(d => d.a.Field<string>("referenciacatastral")),
                cpostal = selection.Max(d => d.a.Field<string>("cpostal"))
            }).__CopyToDataTable();
        }

        /// <summary>
        /// Returns an empty string for a null or empty list; otherwise an IN filter on i.ASI.
        /// </summary>
        private string GenerarWhereDesdeDatosIvaCJ(List<string> asisDeIva)
        {
            string lcWhereDatosIvaCJ = "";
            if (asisDeIva != null && asisDeIva.Count > 0)
            {
                // Values are joined unchanged, so they must already be SQL literals, as the
                // DB.SQLString calls in the caller produce; e.g. two quoted keys A1 and B2 give "
                // WHERE i.ASI IN ('A1','B2') ".
                lcWhereDatosIvaCJ = " WHERE i.ASI IN (" + string.Join(",", asisDeIva.ToArray()) + ") ";
            }

            return lcWhereDatosIvaCJ;
        }
    }
}
