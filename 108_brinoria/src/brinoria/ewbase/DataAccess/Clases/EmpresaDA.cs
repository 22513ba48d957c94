/*
 * Reads company and fiscal-year data from the COMUNES and per-year databases into DataTables. The
 * year methods query EJERCICI: one starts at the default year and follows the anterior links
 * forward, and another takes the five highest years. Both return their expected columns even when
 * a query fails. Invoice numbers of a given length are gathered from three tables of one year's
 * database with a single UNION query.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.ewbase.DataAccess.Clases
{
    public class EmpresaDA : BaseDA, IEmpresaDA
    {
        public string GetCodigo(string empresaId)
        {
            // Looks up EMPRESA in the GESTION database keyed on CODIGO, with empresaId as the
            // value, and converts the result with ToString.
            return DB.SQLValor("EMPRESA", "CODIGO", empresaId, "CODIGO", "GESTION").ToString();
        }

        /* obtener el ejercicio predeterminado de la empresa y el ejercicio siguiente a el.*/
        public DataTable GetEjercicioPredeterminadoYSiguiente()
        {
            // The columns are defined before any query, so an early return still gives callers the
            // ejercicio, nivel and tipo_ejercicio schema.
            var resultado = new DataTable();
            resultado.Columns.Add("ejercicio", typeof(string));
            resultado.Columns.Add("nivel", typeof(int));
            resultado.Columns.Add("tipo_ejercicio", typeof(string));

            // paso1: obtenemos el ejercicio predeterminado
            string tcSQL = $@"
                SELECT [any] AS ejercicio
                FROM {SQLDatabase("COMUNES", "EJERCICI")}
                WHERE predet = {SQLTrue()}";

            var dt1 = new DataTable();
            // If several years are marked predet, only the first row is used.
            if (!SQLExec(tcSQL, ref dt1) || dt1.Rows.Count == 0)
            {
                return resultado;   // Resultado vacío si no encuentra el ejercicio predeterminado
            }

            // paso2: añadimos el ejercicio predeterminado con contador 0
            string ejercicioActual = dt1.Rows[0]["ejercicio"].ToString();
            int contador = 0;
            var fila = resultado.NewRow();
            fila["ejercicio"] = ejercicioActual;
            fila["nivel"] = contador;
            fila["tipo_ejercicio"] = "Predeterminado";  
            resultado.Rows.Add(fila);

            // Paso 3: buscamos el ejercicio siguiente
            while (!string.IsNullOrEmpty(ejercicioActual))
            {
                // Finds the year whose anterior names the current one, and each hit becomes the
                // new current year. A default 2023 followed by 2024 and 2025 gives levels 0, 1 and
                // 2, labelled Predeterminado, Siguiente 1 and Siguiente 2.
                tcSQL = $@"
                    SELECT [any] AS ejercicio
                    FROM {SQLDatabase("COMUNES", "EJERCICI")}
                    WHERE anterior = {SQLString(ejercicioActual)}";

                var dt2 = new DataTable();
                // The walk stops when a query fails or no year names the current one as anterior.
                if (!SQLExec(tcSQL, ref dt2) || dt2.Rows.Count == 0)
                {
                    break; // No hay ejericios siguiente
                }

                ejercicioActual = dt2.Rows[0]["ejercicio"].ToString();
                contador++; // Actualizamos el contador porque seguimos iterando
                var filaActual = resultado.NewRow();
                filaActual["ejercicio"] = ejercicioActual;
                filaActual["nivel"] = contador; // Asignar el contador actual porque es otro ejercicio en este flujo 
                filaActual["tipo_ejercicio"] = "Siguiente " + contador.ToString(); ; // Ejercicio siguiente
                resultado.Rows.Add(filaActual);
            }

            return resultado;
        }


        /* Método que obtiene facturas de 9 o 10 dígitos de las tablas IVAREPER, IVA_EXEN y C_FACTUVEN */
        public DataTable GetFacturasNueveDiezDigitos(string empresa, string ejercicio, int longitudDigitos)
        {
            var resultado = new DataTable();
            // Each branch trims the number and keeps only numbers of exactly longitudDigitos
            // characters; ejercicio picks the database. An IVAREPER number is dropped when, read
            // as a number, it equals the orden of an intra-community IVASOPOR row of the same
            // company. IVA_EXEN rows need tipo 2. UNION removes duplicates, but one number found
            // in two tables stays twice, since origen_tabla differs.
            string tcSQL = $@"
                -- Facturas from IVAREPER table
                SELECT DISTINCT 
                    'IVAREPER' AS origen_tabla,
                    RTRIM(LTRIM(iv.numfra)) AS numero_factura
                FROM {SQLDatabase(ejercicio, "IVAREPER")} iv
                WHERE iv.empresa = {SQLString(empresa)}
                    AND iv.numfra <> ''
                    AND LEN(RTRIM(LTRIM(iv.numfra))) = {longitudDigitos}
                    AND NOT EXISTS (
                        SELECT 1 
                        FROM {SQLDatabase(ejercicio, "IVASOPOR")} iso
                        WHERE TRY_CAST(iv.numfra AS NUMERIC(10,0)) IS NOT NULL
                            AND iso.orden = TRY_CAST(iv.numfra AS NUMERIC(10,0))
                            AND iso.empresa = {SQLString(empresa)}
                            AND iso.comunitari = {SQLTrue()}
                    )

                UNION

                -- Facturas from IVA_EXEN table  
                SELECT DISTINCT
                    'IVA_EXEN' AS origen_tabla,
                    RTRIM(LTRIM(factura)) AS numero_factura
                FROM {SQLDatabase(ejercicio, "IVA_EXEN")}
                WHERE empresa = {SQLString(empresa)}
                    AND factura <> ''
                    AND tipo = 2
                    AND LEN(RTRIM(LTRIM(factura))) = {longitudDigitos}

                UNION

                -- Facturas from C_FACTUVEN table
                SELECT DISTINCT
                    'C_FACTUVEN' AS origen_tabla,
                    RTRIM(LTRIM(numero)) AS numero_factura
                FROM {SQLDatabase(ejercicio, "C_FACTUVEN")}
                WHERE empresa = {SQLString(empresa)}
                    AND numero <> ''
                    AND LEN(RTRIM(LTRIM(numero))) = {longitudDigitos}

                ORDER BY numero_factura, origen_tabla";
            // The SQLExec result is not checked; callers get whatever the table holds afterwards.
            SQLExec(tcSQL, ref resultado);

            return resultado;
        }


        /* metodo que devuevle los ultimos 5 registros de ejercicios*/

        public DataTable GetUltimosCincoEjercicios()
        {
            var resultado = new DataTable();

            // En SQL Server usamos TOP
            string tcSQL = $@"
                SELECT TOP 5
                    [any] AS ejercicio,                    
                    periodoini,
                    periodofin,
                    predet,
                    anterior
                FROM {SQLDatabase("COMUNES", "EJERCICI")}
                ORDER BY [any] DESC";

            // On failure the columns are added by hand, so callers still get an empty table with
            // the expected schema.
            if (!SQLExec(tcSQL, ref resultado))
            {
                // Crear estructura de tabla vacía si falla la consulta
                resultado.Columns.Add("ejercicio", typeof(string));
                resultado.Columns.Add("periodoini", typeof(DateTime));
                resultado.Columns.Add("periodofin", typeof(DateTime));
                resultado.Columns.Add("predet", typeof(bool));
                resultado.Columns.Add("anterior", typeof(string));
            }

            return resultado;
        }

    }
}
