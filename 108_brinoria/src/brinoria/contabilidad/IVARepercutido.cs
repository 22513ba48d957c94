using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Lógica de negocio para las incidencias de IVA repercutido
    /// </summary>
    public partial class IVARepercutido : IVA
    {
        #region Descarga de datos

        private bool ConsultarIVACJOficial_Impl (ref DataTable tdtResult)
        {
            string lcSQLCJ = string.Empty;
            bool llhaydatos = true;

            // 1. Consulta principal (ya tenemos tdtResult!)
            lcSQLCJ = ConsultarIVACJOficial_Consulta(_WhereFiltros("criterio", true), _WhereFiltros("icj", true));

            // 2. Hay datos para cada ejercicio que se ha descargado en la query anterior
            foreach (string ejercicio in GetEjerciciosIvaCj())
            {
                DataTable listDtIvaCj = new DataTable();

                // The main query string is built once and run for each fiscal year; a failure in
                // any year makes the method return false but the other years still run.
                if (DB.SQLExecEjer(lcSQLCJ, ref listDtIvaCj, new string[] { ejercicio }))
                {
                    // An empty result for a year skips every later step and leaves the return
                    // value true.
                    if (listDtIvaCj.Rows.Count != 0) // si no hay resultados no es necesario realizar más acciones y la rutina será cierta seguramente
                    {
                        // 2.a. Ejercicios afectados
                        foreach (DataRow row in listDtIvaCj.Rows)
                        {
                            // Necesito el ejercicio dentro de la tabla para que pueda hacerse el agrupado
                            // en el caso de que existan más de 1 vencimientos IVA CJ en el mismo asiento.
                            row.SetField("EJERCICIO", Convert.ToString(row.Field<int>("ejerfra")));
                        }

                        // Elimino la columna de ejercicio usada por el procedimiento almacenado
                        // para no tenerla duplicada en el resultado de la consulta
                        listDtIvaCj.Columns.Remove("ejerfra");

                        // 0. Recuperamos los ICJ para cada distinto Ejercicio Oficial
                        foreach (DataRow rowIva in listDtIvaCj.Copy().Rows)
                        {
                            DataTable procedCriterio = new DataTable();
                            // Si no indicamos el where siempre coge los vencimientos del criterio de caja
                            // y de ICJ de ese asiento de iva, sea o no de periodo posterior
                            string lcWhereCriter = GenerarWhereRegistrosCriterioAnteriores(Convert.ToString(rowIva["asi_iva"]), "criterio", Convert.ToString(rowIva["fecha"]));
                            string lcWhereCJ = GenerarWhereRegistrosCriterioAnteriores(Convert.ToString(rowIva["asi_iva"]), "icj", Convert.ToString(rowIva["fecha"]));
                            // The earlier-collection query runs once per collection record,
                            // against the same fiscal year as the main query, and its boolean
                            // result is not checked, so a failed query just adds nothing.
                            DB.SQLExecEjer(ConsultarIVACJOficial_Consulta(lcWhereCriter, lcWhereCJ), ref procedCriterio, new string[] { ejercicio });
                            foreach (DataRow rowProced in procedCriterio.Rows)
                            {
                                // Only collection records whose pair of collection entry and
                                // invoice entry is not already in the table are imported, so a
                                // re-read of an earlier collection never doubles its amount in the
                                // later grouping and sum.
                                if (listDtIvaCj.Select($"asicrecc = '{Convert.ToString(rowProced["asicrecc"]).Trim()}' AND asi_iva = '{Convert.ToString(rowProced["asi_iva"]).Trim()}'").Count() == 0)
                                {
                                    listDtIvaCj.ImportRow(rowProced);
                                }
                            }
                        }

                        //Por asiento de IVA
                        List<string> listaAsis = listDtIvaCj.AsEnumerable().Cast<DataRow>().Select(r => DB.SQLString(r.Field<string>("asi_iva").TrimEnd(), 0, ' ', false)).ToList();
                        // Se extraen los registros en periodo que hayan entrado a criterio posterioremente a la factura
                        // para meterlos al mismo ejercicio, siempre que el ejercicio sea el actual
                        if (_cEjercicio.TrimEnd().Equals(ejercicio.TrimEnd()))
                        {
                            // For the current year, invoice entries already in tdtResult are taken
                            // out of the list before querying their ordinary VAT, which keeps the
                            // same entry from being merged twice.
                            List<string> listNotInDiario = tdtResult.AsEnumerable().Cast<DataRow>()
                                .Where(r => r.Field<string>("asi") != null)
                                .Select(r => DB.SQLString(r.Field<string>("asi").TrimEnd(), 0, ' ', false)).ToList();
                            // Both lists are quoted with the same DB.SQLString call, so the Except
                            // compares like with like.
                            listaAsis = listaAsis.Except(listNotInDiario).ToList();
                        }

                        if (listaAsis.Count > 0)
                        {
                            DataTable listDtIvaNoCj = new DataTable();
                            // IVA no criterio de ese asiento
                            if (ConsultarIVA_Impl(ref listDtIvaNoCj, () => new string[] { ejercicio }, () => GenerarWhereDesdeDatosIvaCJ(listaAsis)) && listDtIvaNoCj.Rows.Count > 0)
                            {
                                tdtResult.Merge(listDtIvaNoCj);
                            }

                            // Exempt VAT lines are read only when lIncluirExentos is set.
                            if (lIncluirExentos)
                            {
                                // IVA exentos de ese asiento
                                DataTable listExentosIvaNoCJ = new DataTable();
                                if (ConsultarIVAExento_Impl(ref tdtResult, () => new string[] { ejercicio }, () => GenerarWhereDesdeDatosIvaCJ(listaAsis)) && listExentosIvaNoCJ.Rows.Count > 0)
                                {
                                    tdtResult.Merge(listExentosIvaNoCJ);
                                }
                            }
                        }

                        // Factura de ejercicio anterior con vencimiento (criterio de caja) posterior
                        if (_cEjercicio.TrimEnd().Equals(ejercicio.TrimEnd()) && Periodos.Instancia.ExisteEjercicioAnteriorAl(ejercicio))
                        {
                            // Here the entries in tdtResult and the invoice entries are both
                            // quoted, so the prior-year lookup goes by this string form.
                            List<string> listFact = listDtIvaCj.AsEnumerable().Select(r => DB.SQLString(Convert.ToString(r["asi_iva"]).TrimEnd(), 0, ' ', false)).Except(tdtResult.AsEnumerable().Select(r => DB.SQLString(Convert.ToString(r["asi"]).TrimEnd(), 0, ' ', false))).ToList();
                            if (listFact.Count > 0)
                            {
                                DataTable listDtIvaNoCj = new DataTable();
                                // IVA no criterio de la factura del asiento (criterio de caja) del ejercicio anterior
                                if (ConsultarIVA_Impl(ref listDtIvaNoCj, () => new string[] { Convert.ToString(Convert.ToInt32(ejercicio) - 1) }, () => GenerarWhereDesdeDatosIvaCJ(listFact)) && listDtIvaNoCj.Rows.Count > 0)
                                {
                                    tdtResult.Merge(listDtIvaNoCj);
                                }
                                if (lIncluirExentos)
                                {
                                    // IVA exentos de la factura del asiento (criterio de caja) del ejercicio anterior
                                    DataTable listExentosIvaNoCJ = new DataTable();
                                    if (ConsultarIVAExento_Impl(ref tdtResult, () => new string[] { Convert.ToString(Convert.ToInt32(ejercicio) - 1) }, () => GenerarWhereDesdeDatosIvaCJ(listFact)) && listExentosIvaNoCJ.Rows.Count > 0)
                                    {
                                        tdtResult.Merge(listExentosIvaNoCJ);
                                    }
                                }
                            }
                        }

                        // Grouping runs after the earlier collections are imported, so one
                        // collection entry with several cash-accounting due dates sums into a
                        // single row per year, company, account, invoice and collection entry.
                        listDtIvaCj = AgruparSumarAsiRecc(listDtIvaCj);
                        if (listDtIvaCj.Rows.Count > 0)
                        {
                            // 2.0 Obtengo los registros de IVA
                            tdtResult.Merge(listDtIvaCj);
                        }
                    }
                }
                else
                {
                    // The flag is never set back to true, so one failed year decides the result
                    // for the whole call.
                    llhaydatos = false; // error al ejecutar consulta
                }
            }

            return llhaydatos;
        }

        /// <summary>
        /// An empty or blank invoice entry gives an empty filter, and per the comment above the
        /// call the query then takes every collection for the criterion and ICJ aliases.
        /// </summary>
        private string GenerarWhereRegistrosCriterioAnteriores(string tcAsiIva, string tcAlias, string tcFechaFin)
        {
            string lcWhere = "";

            if (!string.IsNullOrWhiteSpace(tcAsiIva))
            {
                // Both values go through DB.SQLString, so the date is compared in the string form
                // that call gives the value read from the row.
                lcWhere = " WHERE " + tcAlias + ".ASI_IVA = " + DB.SQLString(tcAsiIva) +  // La factura repercutida
                          " AND " + tcAlias + ".FECHACOBRO <= " + DB.SQLString(tcFechaFin); // Realiza el cobro antes del fin del periodo
            }

            return lcWhere;
        }

        /// <summary>
        /// Agrupa los registros de IVA de criterio de caja por ejercicio, empresa, cuenta, factura y asiento de cobro,
        /// sumando sus importes
        /// </summary>
        [ExcludeFromCodeCoverage]
        private DataTable AgruparSumarAsiRecc(DataTable tdtIVACJ)
        {
            // The six taxable-base and quota columns are always set to zero, and imptotal is
            // summed across the group; the remaining columns take the group's maximum.
            return tdtIVACJ.AsEnumerable().GroupBy(a => new { EJERCICIO = a.Field<string>("EJERCICIO"), empresa = a.Field<string>("empresa"), cuenta = a.Field<string>("cuenta"), numfra = a.Field<string>("numfra"), asicrecc = a.Field<string>("asicrecc") })
                .Select(grp => new
                {
                    grp.Key.EJERCICIO,
                    grp.Key.empresa,
                    grp.Key.cuenta,
                    grp.Key.numfra,
                    tipo_iva = grp.Max(d => d.Field<string>("tipo_iva")),
                    imponible4 = 0.0M,
                    imponible5 = 0.0M,
                    imponible6 = 0.0M,
                    cuota4 = 0.0M,
                    cuota5 = 0.0M,
                    cuota6 = 0.0M,
                    medio = grp.Max(d => d.Field<string>("medio")),
                    descripmed = grp.Max(d => d.Field<string>("descripmed")),
                    imptotal = grp.Sum(d => d.Field<decimal>("imptotal")),
                    porcen_iva = grp.Max(d => d.Field<decimal>("porcen_iva")),
                    porcen_rec = grp.Max(d => d.Field<decimal>("porcen_rec")),
                    cif_cont = grp.Max(d => d.Field<string>("cif_cont")),
                    nombre_cont = grp.Max(d => d.Field<string>("nombre_cont")),
                    cif = grp.Max(d => d.Field<string>("cif")),
                    nombre = grp.Max(d => d.Field<string>("nombre")),
                    TIPO = grp.Max(d => d.Field<object>("TIPO") != null && d.Field<object>("TIPO") != DBNull.Value ? d.Field<decimal>("TIPO") : 0),
                    numero = grp.Max(d => d.Field<int>("numero")),
                    referencia = grp.Max(d => d.Field<string>("referencia")),
                    recc = grp.Max(d => d.Field<bool>("recc")),
                    ivacj = grp.Max(d => d.Field<bool>("ivacj")),
                    COMUNITARI = grp.Max(d => d.Field<object>("COMUNITARI") != null && d.Field<object>("COMUNITARI") != DBNull.Value ? d.Field<bool>("COMUNITARI") : false),
                    nombre_iva = grp.Max(d => d.Field<string>("nombre_iva")),
                    no_deducible = grp.Max(d => d.Field<bool>("no_deducible")),
                    fecharecc = grp.Max(d => d.Field<DateTime>("fecharecc")),
                    fecha = grp.Max(d => d.Field<DateTime>("fecha")),
                    FECHAASI = grp.Max(d => d.Field<object>("FECHAASI") != null && d.Field<object>("FECHAASI") != DBNull.Value ? d.Field<DateTime>("FECHAASI") : DateTime.MinValue),
                    FECHAFACT = grp.Max(d => d.Field<object>("FECHAFACT") != null && d.Field<object>("FECHAFACT") != DBNull.Value ? d.Field<DateTime>("FECHAFACT") : DateTime.MinValue),
                    FECHAOPER = grp.Max(d => d.Field<object>("FECHAOPER") != null && d.Field<object>("FECHAOPER") != DBNull.Value ? d.Field<DateTime>("FECHAOPER") : DateTime.MinValue),
                    EJERCICIO_LIQ = grp.Max(d => d.Field<object>("EJERCICIO_LIQ") != null && d.Field<object>("EJERCICIO_LIQ") != DBNull.Value ? Convert.ToInt32(d.Field<int>("EJERCICIO_LIQ")) : Convert.ToInt32(_cEjercicio)),
                    FECHAOFICIAL = grp.Max(d => d.Field<object>("FECHAOFICIAL") != null && d.Field<object>("FECHAOFICIAL") != DBNull.Value ? d.Field<DateTime>("FECHAOFICIAL") : DateTime.MinValue),
                    PERIODO_LIQ = grp.Max(d => d.Field<object>("PERIODO_LIQ") != null && d.Field<object>("PERIODO_LIQ") != DBNull.Value ? d.Field<int>("PERIODO_LIQ") : 0),
                    TIPO_FACTURA = grp.Max(d => d.Field<string>("TIPO_FACTURA")),
                    TIPOREG = grp.Max(d => d.Field<string>("TIPOREG")),
                    SIIORITIP = grp.Max(d => d.Field<string>("SIIORITIP")),
                    SIIORIFRA = grp.Max(d => d.Field<string>("SIIORIFRA")),
                    SIIORIEJE = grp.Max(d => d.Field<string>("SIIORIEJE")),
                    SIINUMINI = grp.Max(d => d.Field<string>("SIINUMINI")),
                    SIINUMFIN = grp.Max(d => d.Field<string>("SIINUMFIN")),
                    operacion = grp.Max(d => d.Field<int>("operacion")),
                    clicontado = grp.Max(d => d.Field<bool>("clicontado")),
                    id_fiscal = grp.Max(d => d.Field<object>("id_fiscal") != null && d.Field<object>("id_fiscal") != DBNull.Value ? d.Field<int>("id_fiscal") : 0),
                    SIIEXENTA = grp.Max(d => d.Field<string>("SIIEXENTA")),
                    SIICASUEX = grp.Max(d => d.Field<int>("SIICASUEX")),
                    retsopornumfra = grp.Max(d => d.Field<string>("retsopornumfra")),
                    situacion = grp.Max(d => d.Field<string>("situacion")),
                    referenciacatastral = grp.Max(d => d.Field<string>("referenciacatastral")),
                    cpostal = grp.Max(d => d.Field<string>("cpostal")),
                    tipoivamod303 = grp.Max(d => d.Field<string>("tipoivamod303")),
                    siicanosu = grp.Max(d => d.Field<int>("siicanosu")),
                    ejercicioasiento = grp.Max(d => d.Field<string>("ejercicioasiento"))
                }).__CopyToDataTable();
        }

        /// <summary>
        /// Each item must already be a quoted SQL literal, as the callers build them with
        /// DB.SQLString; a null or empty list gives an empty filter.
        /// </summary>
        private string GenerarWhereDesdeDatosIvaCJ(List<string> asisDeIva)
        {
            string lcWhere = "";

            if (asisDeIva != null && asisDeIva.Count > 0)
            {
                lcWhere = " WHERE i.ASI IN (" + string.Join(",", asisDeIva.ToArray()) + ") ";
            }

            return lcWhere;
        }

        #endregion Descarga de datos
    }
}
