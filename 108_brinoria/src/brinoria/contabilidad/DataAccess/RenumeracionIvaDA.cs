
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using brinoria.interficies;

using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.ewbase.DataAccess;

namespace brinoria.contabilidad.DataAccess
{
    /// <summary>
    /// Acceso a datos de Renumerar Iva
    /// </summary>
    public class RenumeracionIvaDA : BaseDA, IRenumeracionIvaDA
    {
        /// <summary>
        /// Genera una copia de seguridad de la tabla IVASOPOR
        /// </summary>
        /// <param name="prefijo">prefijo que se utilizará para salvar la tabla</param>
        public bool RealizarCopiaDeSeguridad(string prefijo, string codigoEmpresa, string tcEjercicio)
        {
            bool tlCopiaRealizada = false;

            // Genero nombre del backup
            string lcNombreBackUp = prefijo + DateTime.Now.ToString("s").Replace("-", "").Replace(":", "");

            // Hago la copia de seguridad
            string sql = "SELECT * INTO " + this.SQLDatabase("ZALLAVIASYS", lcNombreBackUp) + " FROM " + this.SQLDatabase("", "IVASOPOR") + " WHERE EMPRESA = " + this.SQLString(codigoEmpresa, 0, ' ', false);

            // Pruning runs only after the copy succeeds. A failed copy never drops older backups.
            if (SQLExecEjer(sql, new string[] { tcEjercicio }))
            {
                tlCopiaRealizada = true;

                DataTable dtTablas = new DataTable();
                // Every backup table whose name starts with the prefix is listed, minus the four
                // with the highest names; the rest are dropped. The name ends in a timestamp
                // formatted with the "s" pattern and stripped of '-' and ':', so name order is
                // time order and the four newest copies, including the one just made, are kept.
                sql = "SELECT TABLE_NAME FROM [ZALLAVIASYS].INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME LIKE " + this.SQLString(prefijo + "%", 0, ' ', false) +
                      " EXCEPT " +
                      "SELECT * FROM ( SELECT TOP 4 TABLE_NAME FROM[ZALLAVIASYS].INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME LIKE " + this.SQLString(prefijo + "%", 0, ' ', false) + " ORDER BY TABLE_NAME DESC ) Y ";
                // A failed listing query is ignored here. The copy already exists and the method
                // still returns true.
                if (SQLExec(sql, ref dtTablas, 0, false))
                {
                    if (dtTablas.Rows.Count > 0)
                    {
                        dtTablas.AsEnumerable().Cast<DataRow>()
                                .Select(loRow => loRow.Field<string>("TABLE_NAME"))
                                .Where(nombre => !string.IsNullOrWhiteSpace(nombre))
                                .ToList()
                                .ForEach(nombreTabla =>
                                {
                                    // Each drop runs on its own, and its result is not checked. If
                                    // some drops fail, extra old copies are left behind, but the
                                    // method still reports the backup as done.
                                    SQLExec("DROP TABLE " + this.SQLDatabase("ZALLAVIASYS", nombreTabla));
                                });
                    }
                }
            }

            return tlCopiaRealizada;
        }

        /// <summary>
        /// Determina si todos los períodos han sido liquidados
        /// </summary>
        public bool TodosLosPeriodosLiquidados()
        {
            // A period counts as pending only when its "liquidado" column is false. If there are
            // no periods at all, this returns true.
            return !CONTABILIDAD._PeriodosIVA(true).AsEnumerable().Cast<DataRow>()
                                                         .Where(loRow => !loRow.Field<bool>("liquidado"))
                                                         .ToList()
                                                         .Any();
        }

        /// <summary>
        /// Determina si algún período ha sido liquidado
        /// </summary>
        public bool AlgunPeriodoLiquidado()
        {
            // If there are no periods, this returns false.
            return CONTABILIDAD._PeriodosIVA(true).AsEnumerable().Cast<DataRow>()
                                                      .Where(loRow => loRow.Field<bool>("liquidado"))
                                                      .ToList()
                                                      .Any();
        }

        /// <summary>
        /// Determina si existe un ejercicio anterior al ejercicio pasado por argumento
        /// </summary>
        public bool ExisteEjercicioAnterior(string tcEjercicio)
        {
            return Periodos.Instancia.ExisteEjercicioAnteriorAl(tcEjercicio);
        }

        /// <summary>
        /// Obtiene la lista de ejercicios a renumerar
        /// </summary>
        public IEnumerable<string> GetEjercicios(bool ejercicioPartido, string ejercicioInvocacion)
        {
            // A split fiscal year spans two stored years. The previous year comes first so it is
            // renumbered before the year that made the request.
            if (ejercicioPartido && ExisteEjercicioAnterior(ejercicioInvocacion))
            {
                string ejercicioAnterior = Periodos.Instancia.GetPeriodo(ejercicioInvocacion).Anterior;
                return new List<string>() { ejercicioAnterior, ejercicioInvocacion };
            }

            return new List<string>() { ejercicioInvocacion };
        }

        /// <summary>
        /// Obtiene el ejercicio anterior
        /// </summary>
        /// <param name="ejercicio"></param>
        /// <returns></returns>
        public string GetEjercicioAnterior(string ejercicio)
        {
            return Periodos.Instancia.GetPeriodo(ejercicio).Anterior;
        }

        /// <summary>
        /// Actualiza el contador de la tabla empresa, al establecimiento de renumeración de decidido
        /// </summary>
        /// <param name="ejercicio">Ejercicio al que esta solicitado el contador en curso</param>
        /// <param name="contador"></param>
        /// <param name="empresa"></param>
        public void ActualizarContadorNormal(int contador, string empresa, string ejercicio)
        {
            // SQLExecEjer runs the update against the tables of the given year, so the counter is
            // stored per year. The result is not checked.
            string sql = "UPDATE " + this.SQLDatabase("", "EMPRESA") + String.Format(" SET ORDEN = {0} ", contador) +
                         " WHERE CODIGO = " + this.SQLString(empresa, 0, ' ', false);
            SQLExecEjer(sql, new string[] { ejercicio });
        }

        /// <summary>
        /// Actualiza el contador de la tabla empresa, al establecimiento de renumeración de decidido
        /// </summary>
        /// <param name="ejercicio">Ejercicio al que esta solicitado el contador en curso</param>
        /// <param name="contador"></param>
        /// <param name="empresa"></param>
        public void ActualizarContadorComunitario(int contador, string empresa, string ejercicio)
        {
            // This sets FRACEE, the EMPRESA counter for intra-EU records, on the same year-scoped
            // table as ORDEN.
            string sql = "UPDATE " + this.SQLDatabase("", "EMPRESA") + String.Format(" SET FRACEE = {0} ", contador) +
                         "WHERE CODIGO = " + this.SQLString(empresa, 0, ' ', false);
            SQLExecEjer(sql, new string[] { ejercicio });
        }

        /// <summary>
        /// Actualiza el contador de la tabla ord_sop, al establecimiento de renumeración de decidido
        /// </summary>
        /// <param name="ejercicio">Ejercicio al que esta solicitado el contador en curso</param>
        /// <param name="contador"></param>
        /// <param name="empresa"></param>
        /// <param name="serie"></param>
        public void ActualizarContadorEspecial(int contador, string empresa, string serie, string ejercicio)
        {
            // If there is no ORD_SOP row for the company and series, nothing changes and no error
            // is raised.
            string sql = "UPDATE " + this.SQLDatabase("", "ORD_SOP") + String.Format(" SET CONTADOR = {0} ", contador) +
                         "WHERE EMPRESA = " + this.SQLString(empresa, 0, ' ', false) +
                         " AND SERIE = " + this.SQLString(serie, 0, ' ', false) +
                         " ";
            SQLExecEjer(sql, new string[] { ejercicio });
        }

        /// <summary>
        /// Actualiza el contador de la tabla ord_sop, al establecimiento de renumeración de decidido
        /// </summary>
        /// <param name="ejercicio">Ejercicio al que esta solicitado el contador en curso</param>
        /// <param name="contador"></param>
        /// <param name="empresa"></param>
        /// <param name="serie"></param>
        public void ActualizarTabla_ORD_SOP(int contador, string empresa, string serie, string ejercicio)
        {
            // This builds the same statement as ActualizarContadorEspecial.
            string sql = "UPDATE " + this.SQLDatabase("", "ORD_SOP") + String.Format(" SET CONTADOR = {0} ", contador) +
                        "WHERE EMPRESA = " + this.SQLString(empresa, 0, ' ', false) +
                        " AND SERIE = " + this.SQLString(serie, 0, ' ', false) +
                        " ";
            SQLExecEjer(sql, new string[] { ejercicio });
        }

        /// <summary>
        /// Obtiene el valor del contador para los registros de orden normal en la iva sop
        /// </summary>
        /// <param name="ejercicio">Ejercicio al que esta solicitado el contador en curso</param>
        /// <returns>número</returns>
        /// <param name="empresa"></param>
        public int LoadContadorOrdenNormal(string ejercicio, string empresa)
        {
            DataTable loMaxOrden_Tbl = new DataTable();

            // Normal records are those whose TIPO_IVA is not linked to any series of this company
            // (the LEFT JOIN gives null) and that are not intra-EU. Only records already in a
            // settlement (LIQUIDACIO != 0) are counted, so the result is the highest number that
            // renumbering must keep. If there are no such records, the result is 0.
            string sql = "SELECT COALESCE(MAX(I.ORDEN), 0) AS MaxOrden " +
                          "FROM " + this.SQLDatabase("", "IVASOPOR") + " I " +
                          "LEFT JOIN( SELECT t.SERIE, t.TIPO_IVA, O.EMPRESA, O.CONTADOR " +
                          "FROM " + this.SQLDatabase("", "ord_sopt") + " t " +
                          "INNER JOIN " + this.SQLDatabase("", "ord_sop") + " O ON T.SERIE = O.SERIE " +
                          "WHERE O.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) +
                          " ) AS DATOS ON DATOS.TIPO_IVA = I.TIPO_IVA " +
                          "WHERE DATOS.TIPO_IVA is Null " +
                          "AND I.COMUNITARI = 0 " +
                          "AND I.LIQUIDACIO != 0 " +
                          "AND I.EMPRESA = " + this.SQLString(empresa, 0, ' ', false);

            if (SQLExecEjer(sql, ref loMaxOrden_Tbl, new string[] { ejercicio }))
            {
                if (loMaxOrden_Tbl.Rows.Count > 0)
                {
                    return Convert.ToInt32(loMaxOrden_Tbl.Rows[0]["MaxOrden"]);
                }
            }

            // A failed query or an empty result raises an exception instead of returning 0, so the
            // caller can tell "no records" apart from "could not read".
            throw new DataException();
        }

        /// <summary>
        /// Obtiene el valor del contador del ejercicio anterior para los registros de orden normal en la tabla de empresa
        /// </summary>
        /// <param name="ejercicio">Ejercicio al que esta solicitado el contador en curso</param>
        /// <returns>número</returns>
        /// <param name="empresa"></param>
        public int LoadContadorOrdenNormalAnterior(string ejercicio, string empresa)
        {
            var loMaxOrden_Tbl = new DataTable();

            string ejercicioAnterior = this.GetEjercicioAnterior(ejercicio);

            // The counter is read from the EMPRESA row of the previous year. A missing row or a
            // failed query gives 0, and a null ORDEN also gives 0.
            string sql = "SELECT COALESCE(ORDEN, 0) AS ORDEN FROM " + this.SQLDatabase("", "EMPRESA") +
                " WHERE CODIGO = " + this.SQLString(empresa, 0, ' ', false);

            if (SQLExecEjer(sql, ref loMaxOrden_Tbl, new string[] { ejercicioAnterior }))
            {
                if (loMaxOrden_Tbl.Rows.Count > 0)
                {
                    return Convert.ToInt32(loMaxOrden_Tbl.Rows[0]["ORDEN"]);
                }
            }

            return 0;
        }

        /// <summary>
        /// Obtiene el valor del contador del ejercicio anterior para los registros de orden normal en la tabla de empresa
        /// Carga el contador de las operaciones enmarcadas en ejercicio partido
        /// </summary>
        /// <returns>número</returns>
        /// <param name="ejercicio">Ejercicio al que esta solicitado el contador en curso</param>
        public int LoadContadorOrdenNormalAnteriorEjercicioPartido(bool desplazamientoInverso, string ejercicio, string empresa)
        {
            DataTable loMaxOrden_Tbl = new DataTable();

            //Obtener la fecha del inicio del ejercicio natural.
            DateTime inicioEjercicioNatural = new DateTime(Convert.ToInt32(ejercicio), 1, 1);

            string sql = String.Empty;

            // Normal direction: if no settled record exists from 1 January onward, the highest
            // number of any record before that date is used, settled or not. Otherwise the highest
            // settled number from 1 January is used.
            if (!desplazamientoInverso)
            {
                sql =
                    "SELECT ( CASE ( " + Environment.NewLine +
                        this.OrdenNormal_QueryLiquidadosMayoresQueInicioEjercicioNatural(empresa, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    "         WHEN 0 THEN ( " + Environment.NewLine +
                    this.OrdenNormal_QueryMaximoFechaInferiorInicioEjercicioNatural(empresa, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    "         ELSE ( " + Environment.NewLine +
                     this.OrdenNormal_QueryLiquidadosMayoresQueInicioEjercicioNatural(empresa, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    "         END ) As MaxOrden ";
            }
            else
            {
                // Reverse direction: the fallback before 1 January counts only settled records.
                sql =
                    "SELECT ( CASE ( " + Environment.NewLine +
                        this.OrdenNormal_QueryLiquidadosMayoresQueInicioEjercicioNatural(empresa, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    "         WHEN 0 THEN ( " + Environment.NewLine +
                         this.OrdenNormal_QueryLiquidadosFechaInferiorQueInicioEjercicioNatural(empresa, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    "         ELSE ( " + Environment.NewLine +
                        this.OrdenNormal_QueryLiquidadosMayoresQueInicioEjercicioNatural(empresa, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    "         END ) As MaxOrden ";
            }

            // The statement runs against both years, previous year first. That can return one row
            // per year, and sorting descending keeps the larger maximum.
            string[] lotbls = { this.GetEjercicioAnterior(ejercicio), ejercicio };

            if (SQLExecEjer(sql, ref loMaxOrden_Tbl, lotbls))
            {
                if (loMaxOrden_Tbl.Rows.Count > 0)
                {
                    loMaxOrden_Tbl.DefaultView.Sort = "MaxOrden desc";
                    loMaxOrden_Tbl = loMaxOrden_Tbl.DefaultView.ToTable();

                    return Convert.ToInt32(loMaxOrden_Tbl.Rows[0]["MaxOrden"]);
                }
            }

            throw new DataException();
        }

        /// <summary>
        /// Devuelve la sentencia SQL en curso anterior que devuelve una operación de ordenación normal
        /// enmarcadas en ejercicio partido
        /// </summary>
        /// <returns></returns>
        private string OrdenNormal_QueryLiquidadosMayoresQueInicioEjercicioNatural(string empresa, DateTime inicioEjercicioNatural)
        {
            // "@SEL" is left for SQLExecEjer to expand once per year in lotbls. This text must
            // stay a sub-select that returns one value, because it is used as a CASE operand and
            // branch.
            return "@SEL COALESCE(MAX(I.ORDEN), 0) AS MaxOrden " + Environment.NewLine +
                     "FROM " + this.SQLDatabase("", "IVASOPOR") + " I " + Environment.NewLine +
                     "LEFT JOIN( " + Environment.NewLine +
                     "@SEL t.SERIE, t.TIPO_IVA, O.EMPRESA, O.CONTADOR FROM " + this.SQLDatabase("", "ord_sopt") + " t " + Environment.NewLine +
                     "INNER JOIN " + this.SQLDatabase("", "ord_sop") + " O ON T.SERIE = O.SERIE " + Environment.NewLine +
                     "WHERE O.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) + " " + Environment.NewLine +
                     ") AS DATOS " + Environment.NewLine +
                     "ON DATOS.TIPO_IVA = I.TIPO_IVA " + Environment.NewLine +
                     "WHERE DATOS.TIPO_IVA is Null AND I.COMUNITARI = 0 AND I.FECHA_ASI >= " + this.SQLString(inicioEjercicioNatural, 0, ' ', false) +
                     " AND LIQUIDACIO != 0 AND I.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) + Environment.NewLine;
        }

        /// <summary>
        /// Devuelve la sentencia SQL en curso anterior que devuelve una operación de ordenación normal
        /// enmarcadas en ejercicio partido
        /// </summary>
        /// <returns></returns>
        private string OrdenNormal_QueryLiquidadosFechaInferiorQueInicioEjercicioNatural(string empresa, DateTime inicioEjercicioNatural)
        {
            return "@SEL COALESCE(MAX(I.ORDEN), 0) AS MaxOrden " + Environment.NewLine +
                     "FROM " + this.SQLDatabase("", "IVASOPOR") + " I " + Environment.NewLine +
                     "LEFT JOIN( " + Environment.NewLine +
                     "@SEL t.SERIE, t.TIPO_IVA, O.EMPRESA, O.CONTADOR FROM " + this.SQLDatabase("", "ord_sopt") + " t " + Environment.NewLine +
                     "INNER JOIN " + this.SQLDatabase("", "ord_sop") + " O ON T.SERIE = O.SERIE " + Environment.NewLine +
                     "WHERE O.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) + " " + Environment.NewLine +
                     ") AS DATOS " + Environment.NewLine +
                     "ON DATOS.TIPO_IVA = I.TIPO_IVA " + Environment.NewLine +
                     "WHERE DATOS.TIPO_IVA is Null AND I.COMUNITARI = 0 AND I.FECHA_ASI < " + this.SQLString(inicioEjercicioNatural, 0, ' ', false) +
                     " AND LIQUIDACIO != 0 AND I.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) + Environment.NewLine;
        }

        /// <summary>
        /// Devuelve la sentencia SQL en curso anterior que devuelve una operación de ordenación normal
        /// enmarcadas en ejercicio partido
        /// </summary>
        /// <returns></returns>
        private string OrdenNormal_QueryMaximoFechaInferiorInicioEjercicioNatural(string empresa, DateTime inicioEjercicioNatural)
        {
            // Unlike the other two helpers, this one ignores LIQUIDACIO.
            return "@SEL COALESCE(MAX(I.ORDEN), 0) AS MaxOrden " + Environment.NewLine +
                     "FROM " + this.SQLDatabase("", "IVASOPOR") + " I " + Environment.NewLine +
                     "LEFT JOIN( " + Environment.NewLine +
                     "@SEL t.SERIE, t.TIPO_IVA, O.EMPRESA, O.CONTADOR FROM " + this.SQLDatabase("", "ord_sopt") + " t " + Environment.NewLine +
                     "INNER JOIN " + this.SQLDatabase("", "ord_sop") + " O ON T.SERIE = O.SERIE " + Environment.NewLine +
                     "WHERE O.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) + " " + Environment.NewLine +
                     ") AS DATOS " + Environment.NewLine +
                     "ON DATOS.TIPO_IVA = I.TIPO_IVA " + Environment.NewLine +
                     "WHERE DATOS.TIPO_IVA is Null AND I.COMUNITARI = 0 AND I.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) +
                     " AND I.FECHA_ASI < " + this.SQLString(inicioEjercicioNatural, 0, ' ', false) + " " + Environment.NewLine;
        }

        /// <summary>
        /// Obtiene el valor del contador para los registros de orden comunitario en la iva sop
        /// </summary>
        /// <returns>número</returns>
        /// <param name="ejercicio">Ejercicio al que esta solicitado el contador en curso</param>
        public int LoadContadorOrdenComunitario(string ejercicio, string empresa)
        {
            // The code must be exactly four characters (after trimming) because its last two
            // digits build the intra-EU base.
            if (string.IsNullOrWhiteSpace(ejercicio) || ejercicio.Trim().Length != 4)
            {
                throw new NotSupportedException();
            }
            // Intra-EU numbers start at the last two digits of the year times 10^6. For example,
            // "2021" gives 21 × 1,000,000 = 21,000,000. With no settled records, this base is
            // returned instead of 0.
            int numberToAdd = Convert.ToInt32(ejercicio.Trim().Substring(2, 2)) * (int)(Math.Pow(10, 6));

            DataTable loMaxOrden_Tbl = new DataTable();

            // The base is the COALESCE default, so the result is never lower than the base only
            // when no rows match. Older numbers below the base still win if they exist.
            string sql = string.Format("SELECT COALESCE(MAX(I.ORDEN), {0}) AS MaxOrden ", numberToAdd) +
                "FROM " + this.SQLDatabase("", "IVASOPOR") + " I " +
                "LEFT JOIN( SELECT t.SERIE, t.TIPO_IVA, O.EMPRESA, O.CONTADOR " +
                "FROM " + this.SQLDatabase("", "ord_sopt") + " t " +
                "INNER JOIN " + this.SQLDatabase("", "ord_sop") + " O ON T.SERIE = O.SERIE " +
                "WHERE O.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) +
                " ) AS DATOS ON DATOS.TIPO_IVA = I.TIPO_IVA " +
                "WHERE DATOS.TIPO_IVA is Null " +
                "AND I.COMUNITARI = 1 AND I.LIQUIDACIO != 0 " +
                "AND I.EMPRESA = " + this.SQLString(empresa, 0, ' ', false);

            if (SQLExecEjer(sql, ref loMaxOrden_Tbl, new string[] { ejercicio }))
            {
                if (loMaxOrden_Tbl.Rows.Count > 0)
                {
                    return Convert.ToInt32(loMaxOrden_Tbl.Rows[0]["MaxOrden"]);
                }
            }

            throw new DataException();
        }

        /// <summary>
        /// Obtiene el valor del contador del ejercicio anterior para los registros de orden comunitario en la tabla de empresa
        /// </summary>
        /// <returns>número</returns>
        /// <param name="ejercicio">Ejercicio al que esta solicitado el contador en curso</param>
        public int LoadContadorOrdenComunitarioAnterior(string ejercicio, string empresa)
        {
            var loMaxOrden_Tbl = new DataTable();

            // Here the previous year is the code minus one, not Periodos' Anterior as in the
            // normal series. For example, "2021" gives "2020", and the base is 20,000,000.
            string ejercicioAnterior = (Convert.ToInt32(ejercicio) - 1).ToString();
            int numberToAdd = Convert.ToInt32(ejercicioAnterior.Trim().Substring(2, 2)) * (int)(Math.Pow(10, 6));

            // A null FRACEE, a missing row, or a failed read all give the previous year's base.
            string sql = string.Format("SELECT COALESCE(FRACEE, {0}) AS FRACEE FROM ", numberToAdd) + this.SQLDatabase("", "EMPRESA") +
                    " WHERE CODIGO = " + this.SQLString(empresa, 0, ' ', false);

            if (SQLExecEjer(sql, ref loMaxOrden_Tbl, new string[] { ejercicioAnterior }))
            {
                if (loMaxOrden_Tbl.Rows.Count > 0)
                {
                    return Convert.ToInt32(loMaxOrden_Tbl.Rows[0]["FRACEE"]);
                }
            }

            return numberToAdd;
        }

        /// <summary>
        /// Obtiene el valor del contador del ejercicio anterior para los registros de orden comunitario en la tabla de empresa
        /// Carga el contador de las operaciones enmarcadas en ejercicio partido
        /// </summary>
        /// <returns>número</returns>
        /// <param name="ejercicio">Ejercicio al que esta solicitado el contador en curso</param>
        public int LoadContadorOrdenComunitarioAnteriorEjercicioPartido(bool desplazamientoInverso, string ejercicio, string empresa)
        {
            if (string.IsNullOrWhiteSpace(ejercicio) || ejercicio.Trim().Length != 4)
            {
                throw new NotSupportedException();
            }

            DataTable loMaxOrden_Tbl = new DataTable();

            // This is the base of the current year, for example 21,000,000 for "2021".
            int numberToAdd = Convert.ToInt32(ejercicio.Trim().Substring(2, 2)) * (int)(Math.Pow(10, 6));

            //Obtener la fecha del inicio del ejercicio natural.
            DateTime inicioEjercicioNatural = new DateTime(Convert.ToInt32(ejercicio), 1, 1);

            string sql = string.Empty;

            if (!desplazamientoInverso)
            {
                sql =
                    "SELECT ( CASE ( " + Environment.NewLine +
                        this.OrdenComunitario_QueryLiquidadosMayoresQueInicioEjercicioNatural(ejercicio, empresa, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    string.Format("        WHEN {0} THEN ( ", numberToAdd) + Environment.NewLine +
                    this.OrdenComunitario_QueryMaximoFechaInferiorInicioEjercicioNatural(ejercicio, empresa, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    "         ELSE ( " + Environment.NewLine +
                        this.OrdenComunitario_QueryLiquidadosMayoresQueInicioEjercicioNatural(ejercicio, empresa, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    "         END ) As MaxOrden ";
            }
            else
            {
                sql =
                    "SELECT ( CASE ( " + Environment.NewLine +
                        this.OrdenComunitario_QueryLiquidadosMayoresQueInicioEjercicioNatural(ejercicio, empresa, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    string.Format("        WHEN {0} THEN ( ", numberToAdd) + Environment.NewLine +
                        this.OrdenComunitario_QueryLiquidadosFechaInferiorQueInicioEjercicioNatural(ejercicio, empresa, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    "         ELSE ( " + Environment.NewLine +
                        this.OrdenComunitario_QueryLiquidadosMayoresQueInicioEjercicioNatural(ejercicio, empresa, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    "         END ) As MaxOrden ";
            }

            // Each "@SEL" sub-query builds its base from the code passed in. For both years that
            // is the current year's base, not the previous year's.
            string[] lotbls = { this.GetEjercicioAnterior(ejercicio), ejercicio };

            if (SQLExecEjer(sql, ref loMaxOrden_Tbl, lotbls))
            {
                if (loMaxOrden_Tbl.Rows.Count > 0)
                {
                    loMaxOrden_Tbl.DefaultView.Sort = "MaxOrden desc";
                    loMaxOrden_Tbl = loMaxOrden_Tbl.DefaultView.ToTable();

                    return Convert.ToInt32(loMaxOrden_Tbl.Rows[0]["MaxOrden"]);
                }
            }

            throw new DataException();
        }

        /// <summary>
        /// Devuelve la sentencia SQL en curso anterior que devuelve una operación de ordenación comunitario
        /// enmarcadas en ejercicio partido
        /// </summary>
        /// <returns></returns>
        private string OrdenComunitario_QueryLiquidadosMayoresQueInicioEjercicioNatural(string ejercicio, string empresa, DateTime inicioEjercicioNatural)
        {
            // The base uses the last two digits of the requested year, as in
            // LoadContadorOrdenComunitario.
            int numberToAdd = Convert.ToInt32(ejercicio.Trim().Substring(2, 2)) * (int)(Math.Pow(10, 6));
            return string.Format("@SEL COALESCE(MAX(I.ORDEN), {0}) AS MaxOrden ", numberToAdd) +
                 "FROM " + this.SQLDatabase("", "IVASOPOR") + " I LEFT JOIN( @SEL t.SERIE, t.TIPO_IVA, O.EMPRESA, O.CONTADOR " +
                 "FROM " + this.SQLDatabase("", "ord_sopt") + " t " +
                 "INNER JOIN " + this.SQLDatabase("", "ord_sop") + " O ON T.SERIE = O.SERIE " +
                 "WHERE O.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) +
                 " ) AS DATOS ON DATOS.TIPO_IVA = I.TIPO_IVA " +
                 "WHERE DATOS.TIPO_IVA is Null " +
                 "AND I.COMUNITARI = 1 AND I.FECHA_ASI >= " + this.SQLString(inicioEjercicioNatural, 0, ' ', false) +
                 " AND LIQUIDACIO != 0 AND I.EMPRESA = " + this.SQLString(empresa, 0, ' ', false);
        }

        /// <summary>
        /// Devuelve la sentencia SQL en curso anterior que devuelve una operación de ordenación comunitario
        /// enmarcadas en ejercicio partido
        /// </summary>
        /// <returns></returns>
        private string OrdenComunitario_QueryLiquidadosFechaInferiorQueInicioEjercicioNatural(string ejercicio, string empresa, DateTime inicioEjercicioNatural)
        {
            int numberToAdd = Convert.ToInt32(ejercicio.Trim().Substring(2, 2)) * (int)(Math.Pow(10, 6));
            return string.Format("@SEL COALESCE(MAX(I.ORDEN), {0}) AS MaxOrden ", numberToAdd) +
             "FROM " + this.SQLDatabase("", "IVASOPOR") + " I LEFT JOIN( @SEL t.SERIE, t.TIPO_IVA, O.EMPRESA, O.CONTADOR " +
             "FROM " + this.SQLDatabase("", "ord_sopt") + " t " +
             "INNER JOIN " + this.SQLDatabase("", "ord_sop") + " O ON T.SERIE = O.SERIE " +
             "WHERE O.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) +
             " ) AS DATOS ON DATOS.TIPO_IVA = I.TIPO_IVA " +
             "WHERE DATOS.TIPO_IVA is Null " +
             "AND I.COMUNITARI = 1 AND I.FECHA_ASI < " + this.SQLString(inicioEjercicioNatural, 0, ' ', false) +
             " AND LIQUIDACIO != 0 AND I.EMPRESA = " + this.SQLString(empresa, 0, ' ', false);
        }

        /// <summary>
        /// Devuelve la sentencia SQL en curso anterior que devuelve una operación de ordenación comunitario
        /// enmarcadas en ejercicio partido
        /// </summary>
        /// <returns></returns>
        private string OrdenComunitario_QueryMaximoFechaInferiorInicioEjercicioNatural(string ejercicio, string empresa, DateTime inicioEjercicioNatural)
        {
            int numberToAdd = Convert.ToInt32(ejercicio.Trim().Substring(2, 2)) * (int)(Math.Pow(10, 6));
            // This one has no LIQUIDACIO filter on IVASOPOR.
            return string.Format("@SEL COALESCE(MAX(I.ORDEN), {0}) AS MaxOrden ", numberToAdd) +
                    "FROM " + this.SQLDatabase("", "IVASOPOR") + " I LEFT JOIN( @SEL t.SERIE, t.TIPO_IVA, O.EMPRESA, O.CONTADOR " +
                    "FROM " + this.SQLDatabase("", "ord_sopt") + " t " +
                    "INNER JOIN " + this.SQLDatabase("", "ord_sop") + " O ON T.SERIE = O.SERIE " +
                    "WHERE O.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) +
                    " ) AS DATOS ON DATOS.TIPO_IVA = I.TIPO_IVA " +
                    "WHERE DATOS.TIPO_IVA is Null " +
                    "AND I.COMUNITARI = 1 AND I.FECHA_ASI < " + this.SQLString(inicioEjercicioNatural, 0, ' ', false) +
                    " AND I.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) + " ";
        }

        /// <summary>
        /// Obtiene el valor del contador para los registros de orden especial en la iva sop
        /// </summary>
        /// <param name="serie">denominacion de la serie utilizada en la iva sop</param>
        /// <returns>número</returns>
        /// <param name="ejercicio">Ejercicio al que esta solicitado el contador en curso</param>
        public int LoadContadorOrdenEspecial(string ejercicio, string empresa, string serie)
        {
            if (string.IsNullOrWhiteSpace(ejercicio) || ejercicio.Trim().Length != 4)
            {
                throw new NotSupportedException();
            }

            DataTable loMaxOrden_Tbl = new DataTable();

            // Each special series starts at its numeric code times 10^7. For example, series "3"
            // gives 30,000,000. The ord_sopm rows supply that base even when there are no records.
            // The outer MAX picks the larger of the base and the highest settled number of the
            // series. Series codes must convert to int.
            string sql = "SELECT SERIESSOPOR.codigo AS Serie, MAX(SERIESSOPOR.MaxOrden) AS MaxOrden " +
                        "FROM( SELECT M.CODIGO, CONVERT(int, M.CODIGO) * POWER(10, 7) AS MaxOrden " +
                        "FROM " + this.SQLDatabase("", "ord_sopm") + " M UNION ALL " +
                        "SELECT DATOS.SERIE, COALESCE(MAX(I.ORDEN), CONVERT(int, DATOS.SERIE) * POWER(10, 7)) AS MaxOrden " +
                        "FROM " + this.SQLDatabase("", "IVASOPOR") + " I " +
                        "INNER JOIN (SELECT t.SERIE, t.TIPO_IVA, O.EMPRESA, O.CONTADOR " +
                        "FROM " + this.SQLDatabase("", "ord_sopt") + " t " +
                        "INNER JOIN " + this.SQLDatabase("", "ord_sop") + " O ON T.SERIE = O.SERIE " +
                        "WHERE O.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) +
                        " ) AS DATOS ON DATOS.TIPO_IVA = I.TIPO_IVA " +
                        "WHERE DATOS.TIPO_IVA is not Null AND I.COMUNITARI = 0 AND I.LIQUIDACIO != 0 " +
                        "AND I.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) + " GROUP BY DATOS.SERIE ) as SERIESSOPOR " +
                        "WHERE SERIESSOPOR.codigo = " + this.SQLString(serie, 0, ' ', false) + " " +
                        "GROUP BY CODIGO ";

            if (SQLExecEjer(sql, ref loMaxOrden_Tbl, new string[] { ejercicio }))
            {
                if (loMaxOrden_Tbl.Rows.Count > 0)
                {
                    return Convert.ToInt32(loMaxOrden_Tbl.Rows[0]["MaxOrden"]);
                }
            }

            throw new DataException();
        }

        /// <summary>
        /// Obtiene el valor del contador del ejercicio anterior para los registros de orden especial en la tabla d
        /// </summary>
        /// <param name="serie">denominacion de la serie utilizada en la iva sop</param>
        /// <returns>número</returns>
        /// <param name="ejercicio">Ejercicio al que esta solicitado el contador en curso</param>
        public int LoadContadorOrdenEspecialAnterior(string ejercicio, string empresa, string serie)
        {
            DataTable loMaxOrden_Tbl = new DataTable();

            string ejercicioAnterior = (Convert.ToInt32(ejercicio) - 1).ToString();
            // The series code must parse as an integer after trimming. For example, "3" gives
            // 30,000,000, which is also returned when nothing is found.
            int numberToAdd = Convert.ToInt32(serie.Trim()) * (int)(Math.Pow(10, 7));

            // This reads the ORD_SOP counter of the previous year. A null counter, a missing row,
            // or a failed read gives the series base.
            string sql = string.Format("SELECT COALESCE(CONTADOR, {0}) as CONTADOR FROM ", numberToAdd)
                        + "" + this.SQLDatabase("", "ORD_SOP") + " WHERE EMPRESA = " +
                        this.SQLString(empresa, 0, ' ', false) + " AND SERIE = " + this.SQLString(serie, 0, ' ', false) + " ";

            if (SQLExecEjer(sql, ref loMaxOrden_Tbl, new string[] { ejercicioAnterior }))
            {
                if (loMaxOrden_Tbl.Rows.Count > 0)
                {
                    return Convert.ToInt32(loMaxOrden_Tbl.Rows[0]["CONTADOR"]);
                }
            }
            return numberToAdd;
        }

        /// <summary>
        /// Obtiene el valor del contador del ejercicio anterior para los registros de orden especial en la tabla 
        /// de serie de facturas emitidas.
        /// Carga el contador de las operaciones enmarcadas en ejercicio partido
        /// </summary>
        /// <returns>número</returns>
        /// <param name="serie">denominacion de la serie utilizada en la iva sop</param>
        /// <param name="ejercicio">Ejercicio al que esta solicitado el contador en curso</param>
        public int LoadContadorOrdenEspecialAnteriorEjercicioPartido(bool desplazamientoInverso, string ejercicio, string empresa, string serie)
        {
            if (string.IsNullOrWhiteSpace(ejercicio) || ejercicio.Trim().Length != 4)
            {
                throw new NotSupportedException();
            }

            DataTable loMaxOrden_Tbl = new DataTable();

            // Here there is no Trim, unlike LoadContadorOrdenEspecialAnterior. The base is
            // compared in the CASE because the sub-query returns at least the series base when
            // there are no settled records from 1 January.
            int numberToAdd = Convert.ToInt32(serie) * (int)(Math.Pow(10, 7));

            //Obtener la fecha del inicio del ejercicio natural.
            DateTime inicioEjercicioNatural = new DateTime(Convert.ToInt32(ejercicio), 1, 1);

            string sql = string.Empty;

            if (!desplazamientoInverso)
            {
                sql =
                    "SELECT " + this.SQLString(serie, 0, ' ', false) + " AS Serie, " +
                    "( CASE ( " + Environment.NewLine +
                        this.OrdenEspecial_QueryLiquidadosMayoresQueInicioEjercicioNatural(empresa, serie, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    string.Format("        WHEN {0} THEN ( ", numberToAdd) + Environment.NewLine +
                    this.OrdenEspecial_QueryMaximoFechaInferiorInicioEjercicioNatural(empresa, serie, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    "         ELSE ( " + Environment.NewLine +
                        this.OrdenEspecial_QueryLiquidadosMayoresQueInicioEjercicioNatural(empresa, serie, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    "         END ) As MaxOrden ";
            }
            else
            {
                sql =
                    "SELECT " + this.SQLString(serie, 0, ' ', false) + " AS Serie, " +
                    "( CASE ( " + Environment.NewLine +
                        this.OrdenEspecial_QueryLiquidadosMayoresQueInicioEjercicioNatural(empresa, serie, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    string.Format("        WHEN {0} THEN ( ", numberToAdd) + Environment.NewLine +
                      this.OrdenEspecial_QueryLiquidadosFechaInferiorQueInicioEjercicioNatural(empresa, serie, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    "         ELSE ( " + Environment.NewLine +
                        this.OrdenEspecial_QueryLiquidadosMayoresQueInicioEjercicioNatural(empresa, serie, inicioEjercicioNatural) + " ) " + Environment.NewLine +
                    "         END ) As MaxOrden ";
            }

            // There can be one row per year. The largest value is kept.
            string[] lotbls = { this.GetEjercicioAnterior(ejercicio), ejercicio };

            if (SQLExecEjer(sql, ref loMaxOrden_Tbl, lotbls))
            {
                if (loMaxOrden_Tbl.Rows.Count > 0)
                {
                    loMaxOrden_Tbl.DefaultView.Sort = "MaxOrden desc";
                    loMaxOrden_Tbl = loMaxOrden_Tbl.DefaultView.ToTable();

                    return Convert.ToInt32(loMaxOrden_Tbl.Rows[0]["MaxOrden"]);
                }
            }

            throw new DataException();
        }

        /// <summary>
        ///Obtiene la sentencia SQL que devuelve el máximo de los tipos de orden especial cuya
        ///fecha es menor al inicio del ejercicio natural
        /// </summary>
        /// <returns></returns>
        private string OrdenEspecial_QueryMaximoFechaInferiorInicioEjercicioNatural(string empresa, string serie, DateTime inicioEjercicioNatural)
        {
            // IVASOPOR rows are not filtered by LIQUIDACIO here.
            return "@SEL MAX(SERIESSOPOR.MaxOrden) AS MaxOrden " +
                     "FROM( @SEL M.CODIGO,  CONVERT(int, M.CODIGO) * POWER(10, 7) AS MaxOrden " +
                     "FROM " + this.SQLDatabase("", "ord_sopm") + " M UNION ALL " +
                     "@SEL DATOS.SERIE, COALESCE(MAX(I.ORDEN), CONVERT(int, DATOS.SERIE) * POWER(10, 7)) AS MaxOrden " +
                     "FROM " + this.SQLDatabase("", "IVASOPOR") + " I " +
                     "INNER JOIN (@SEL t.SERIE, t.TIPO_IVA, O.EMPRESA, O.CONTADOR " +
                     "FROM " + this.SQLDatabase("", "ord_sopt") + " t " +
                     "INNER JOIN " + this.SQLDatabase("", "ord_sop") + " O ON T.SERIE = O.SERIE " +
                     "WHERE O.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) +
                     " ) AS DATOS ON DATOS.TIPO_IVA = I.TIPO_IVA " +
                     "WHERE DATOS.TIPO_IVA is not Null AND I.COMUNITARI = 0 AND I.FECHA_ASI < " + this.SQLString(inicioEjercicioNatural, 0, ' ', false) +
                     " AND I.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) + " GROUP BY DATOS.SERIE ) as SERIESSOPOR " +
                     "WHERE SERIESSOPOR.codigo = " + this.SQLString(serie, 0, ' ', false) + " " +
                     "GROUP BY CODIGO ";
        }

        /// <summary>
        ///Obtiene la sentencia SQL que devuelve el máximo de los tipos de orden especial 
        ///cuya fecha es mayor al inicio del ejercicio natural
        /// </summary>
        /// <returns></returns>
        private string OrdenEspecial_QueryLiquidadosMayoresQueInicioEjercicioNatural(string empresa, string serie, DateTime inicioEjercicioNatural)
        {
            return "@SEL MAX(SERIESSOPOR.MaxOrden) AS MaxOrden " +
                     "FROM( @SEL M.CODIGO, CONVERT(int, M.CODIGO) * POWER(10, 7) AS MaxOrden " +
                     "FROM " + this.SQLDatabase("", "ord_sopm") + " M UNION ALL " +
                     "@SEL DATOS.SERIE, COALESCE(MAX(I.ORDEN), CONVERT(int, DATOS.SERIE) * POWER(10, 7)) AS MaxOrden " +
                     "FROM " + this.SQLDatabase("", "IVASOPOR") + " I " +
                     "INNER JOIN (@SEL t.SERIE, t.TIPO_IVA, O.EMPRESA, O.CONTADOR " +
                     "FROM " + this.SQLDatabase("", "ord_sopt") + " t " +
                     "INNER JOIN " + this.SQLDatabase("", "ord_sop") + " O ON T.SERIE = O.SERIE " +
                     "WHERE O.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) +
                     " ) AS DATOS ON DATOS.TIPO_IVA = I.TIPO_IVA " +
                     "WHERE DATOS.TIPO_IVA is not Null " +
                     "AND I.COMUNITARI = 0 AND I.FECHA_ASI >= " + this.SQLString(inicioEjercicioNatural, 0, ' ', false) + " " +
                     "AND LIQUIDACIO != 0 AND I.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) + " GROUP BY DATOS.SERIE ) as SERIESSOPOR " +
                     "WHERE SERIESSOPOR.codigo = " + this.SQLString(serie, 0, ' ', false) + " " +
                     "GROUP BY CODIGO ";
        }

        /// <summary>
        ///Obtiene la sentencia SQL que devuelve el máximo de los tipos de orden especial cuya
        ///fecha es menor al inicio del ejercicio natural
        /// </summary>
        /// <returns></returns>
        private string OrdenEspecial_QueryLiquidadosFechaInferiorQueInicioEjercicioNatural(string empresa, string serie, DateTime inicioEjercicioNatural)
        {
            return "@SEL MAX(SERIESSOPOR.MaxOrden) AS MaxOrden " +
                     "FROM( @SEL M.CODIGO, CONVERT(int, M.CODIGO) * POWER(10, 7) AS MaxOrden " +
                     "FROM " + this.SQLDatabase("", "ord_sopm") + " M UNION ALL " +
                     "@SEL DATOS.SERIE, COALESCE(MAX(I.ORDEN), CONVERT(int, DATOS.SERIE) * POWER(10, 7)) AS MaxOrden " +
                     "FROM " + this.SQLDatabase("", "IVASOPOR") + " I " +
                     "INNER JOIN (@SEL t.SERIE, t.TIPO_IVA, O.EMPRESA, O.CONTADOR " +
                     "FROM " + this.SQLDatabase("", "ord_sopt") + " t " +
                     "INNER JOIN " + this.SQLDatabase("", "ord_sop") + " O ON T.SERIE = O.SERIE " +
                     "WHERE O.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) +
                     " ) AS DATOS ON DATOS.TIPO_IVA = I.TIPO_IVA " +
                     "WHERE DATOS.TIPO_IVA is not Null AND I.COMUNITARI = 0 AND I.FECHA_ASI < " + this.SQLString(inicioEjercicioNatural, 0, ' ', false) +
                     " AND LIQUIDACIO != 0 AND I.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) + " GROUP BY DATOS.SERIE ) as SERIESSOPOR " +
                     "WHERE SERIESSOPOR.codigo = " + this.SQLString(serie, 0, ' ', false) + " " +
                     "GROUP BY CODIGO ";
        }

        /// <summary>
        /// Recupera todos los registros que son susceptibles de ser renumerados
        /// </summary>
        /// <param name="ejercicio"></param>
        /// <param name="empresa"></param>
        /// <param name="renumerarIVAcomunitario"></param>
        /// <param name="tlFiltroInicioPeriodo"></param>
        /// <param name="inicioPeriodo"></param>
        /// <returns></returns>
        public DataTable ObtenerRegistrosRenumerables(string ejercicio, string empresa, bool renumerarIVAcomunitario, bool tlFiltroInicioPeriodo, DateTime inicioPeriodo)
        {
            // Usado para usar siempre la "misma fecha" de inicio del primer periodo del ejercicio (2011), en lugar de la fecha cambiante al modificar 
            // un proceso de renumeración, y su correspondiente periodo de aplicación
            DateTime loInicioPeriodo = new DateTime(inicioPeriodo.Year, 1, 1);
            
            // The filter applies only when tlFiltroInicioPeriodo is set. Otherwise every unsettled
            // record of the year is returned.
            string tcFiltroFecha = tlFiltroInicioPeriodo ? " AND I.FECHA_ASI >= " + this.SQLString(loInicioPeriodo, 0, ' ', false) + " " : "";
            // construccion de la consulta en curso

            string sql;

            // operaciones normales
            sql = "SELECT 'NORMAL' AS TIPOREG, "
                + "I.ORDEN AS OldOrden, I.EMPRESA, I.CUENTA, I.FECHA, '' as SERIESOPOR, "
                + " I.TIPO_IVA, I.NUMFRA, I.FECHA_ASI, I.ASI, I.LIQUIDACIO, '' AS ASIREPER "
                + "FROM " + this.SQLDatabase("", "IVASOPOR") + " I "
                + "LEFT JOIN( SELECT t.SERIE, t.TIPO_IVA, O.EMPRESA, O.CONTADOR "
                + "FROM " + this.SQLDatabase("", "ord_sopt") + " t "
                + "INNER JOIN " + this.SQLDatabase("", "ord_sop") + " O "
                + "ON T.SERIE = O.SERIE WHERE O.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) + " ) AS DATOS "
                + "ON DATOS.TIPO_IVA = I.TIPO_IVA WHERE DATOS.TIPO_IVA is Null "
                + "AND I.COMUNITARI = 0 AND I.LIQUIDACIO = 0 AND I.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) + " " + tcFiltroFecha
                + "UNION ALL "

                + "SELECT 'ESPECIAL' AS TIPOREG, "
                + "I.ORDEN AS OldOrden, I.EMPRESA, I.CUENTA, I.FECHA, DATOS.SERIE as SERIESOPOR, "
                + "I.TIPO_IVA, I.NUMFRA, I.FECHA_ASI, I.ASI, I.LIQUIDACIO, '' AS ASIREPER "
                + "FROM " + this.SQLDatabase("", "IVASOPOR") + " I "
                + "LEFT JOIN( SELECT t.SERIE, t.TIPO_IVA, O.EMPRESA, O.CONTADOR "
                + "FROM " + this.SQLDatabase("", "ord_sopt") + " t "
                + "INNER JOIN " + this.SQLDatabase("", "ord_sop") + " O "
                + "ON T.SERIE = O.SERIE WHERE O.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) + " ) AS DATOS "
                + "ON DATOS.TIPO_IVA = I.TIPO_IVA WHERE DATOS.TIPO_IVA is not Null "
                + "AND I.COMUNITARI = 0 AND I.LIQUIDACIO = 0 AND I.EMPRESA = " + this.SQLString(empresa, 0, ' ', false) + " " + tcFiltroFecha;

            if (renumerarIVAcomunitario)
            {
                // For intra-EU records, ASIREPER is the entry of a matching output-VAT record
                // whose NUMFRA text equals this record's ORDEN, which ties the two sides together.
                // It is empty when there is no match. Several matches produce repeated rows.
                sql += "UNION ALL "

                    + "SELECT 'COMUNITARIO' AS TIPOREG, "
                    + "I.ORDEN AS OldOrden, I.EMPRESA, I.CUENTA, I.FECHA, '' as SERIESOPOR, "
                    + "I.TIPO_IVA, I.NUMFRA, I.FECHA_ASI, I.ASI, I.LIQUIDACIO , COALESCE(R.ASI, '') AS ASIREPER "
                    + "FROM " + this.SQLDatabase("", "IVASOPOR") + " I "
                    + "LEFT JOIN "
                    + this.SQLDatabase("", "IVAREPER") + " R ON CAST(I.ORDEN as nvarchar) = RTRIM(LTRIM(R.NUMFRA)) AND "
                    + "R.TIPO_IVA = I.TIPO_IVA AND R.COMUNITARI = 1 AND I.CUENTA = R.CUENTA WHERE I.EMPRESA = "
                    + this.SQLString(empresa, 0, ' ', false) + " AND I.COMUNITARI = 1 AND I.LIQUIDACIO = 0 " + tcFiltroFecha;
            }

            // The order puts each type in a block sorted by the current number, so new numbers
            // follow the old order.
            sql += "order by TIPOREG, OldOrden ";

            // construccion del query finalizado

            //ejecuto el query 

            DataTable loIvasopor_Tbl = new DataTable();

            // A failed query is not reported. The caller gets an empty table.
            SQLExecEjer(sql, ref loIvasopor_Tbl, new string[] { ejercicio });

            return loIvasopor_Tbl;
        }

    }
}
