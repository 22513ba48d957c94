/*
 * Holds two independent checks; the caller calls one and then reads Resultado and Mensaje. Execute
 * reports, with a warning text, whether STOCKINI in the given exercise already has rows.
 * ValidacionEjercicio reports whether the default exercise in COMUNES differs from the global
 * variable wc_any, and it always sets its message. Each call overwrites Resultado, so read it
 * before running the other check.
 */
using brinoria.db;
using brinoria.@global;
using System;
using System.Data;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    internal class ValidacionExistenciaStockInicial
    {
        public bool Resultado { get; private set; }
        public string Mensaje { get; private set; } = string.Empty;
        private readonly string MENSAJE_USUARIO = "Ya existe stock inicial en ejercicio destino del traspaso de datos. Se realizará un nuevo cálculo de stock inicial y se perderán las modificaciones que se hayan podido hacer de forma manual.";
        private readonly string MENSAJE_EJERCICIO = "Para realizar el cálculo de stock inicial debe situarse en el ejercicio predeterminado. En el caso de continuar no se realizará el proceso de cálculo de stock inicial.";
        private readonly string _ejercicio = string.Empty;

        /// <summary>
        /// Private, so callers must go through the constructor that takes the exercise.
        /// </summary>
        private ValidacionExistenciaStockInicial() { }

        public ValidacionExistenciaStockInicial(string ejercicio) 
        {
            _ejercicio = ejercicio;
        }

        public void Execute() 
        {
            // Resultado is reset first, but Mensaje is set only on a positive result, so a
            // negative Execute keeps whatever text an earlier call left.
            Resultado = false;
            if (ExistenDatosPrevios()) 
            {
                Resultado = true;
                Mensaje = MENSAJE_USUARIO;
            }
        }

        public void ValidacionEjercicio()
        {
            Resultado = ValidacionEjercicioPredet();
            Mensaje = MENSAJE_EJERCICIO;
        }

        /// <summary>
        /// Comprueba si en el ejercicio destino del traspaso de datos ya se han creado datos en Stock Inicial
        /// </summary>
        private bool ExistenDatosPrevios() 
        {
            // An empty exercise skips the query and counts as no previous stock.
            if (string.IsNullOrWhiteSpace(_ejercicio))
                return false;

            DataTable loDsTable = new DataTable();
            bool lbDatosPrevios = default;
            string sqlDatosPrevios = "SELECT COUNT(*) AS CONTA " +
                                     $"FROM {DB.SQLDatabase(_ejercicio, "STOCKINI")} ";


            //Si existen datos calculado una cifra postiva
            try 
            {
                // A failed query, an empty result or an exception all leave the result false.
                // Exceptions are logged through DB.Registrar_Error, not rethrown.
                if (DB.SQLExec(sqlDatosPrevios, ref loDsTable))
                    if (loDsTable.Rows.Count > 0)
                        lbDatosPrevios = Convert.ToInt32(loDsTable.Rows[0]["CONTA"]) > 0;
            }
            catch (Exception ex) 
            {
                DB.Registrar_Error(ex);
            }

            return lbDatosPrevios;
        }

        /// <summary>
        /// Valida si el ejericio predefinido es distinto al ejercicio en uso
        /// </summary>
        private bool ValidacionEjercicioPredet()
        {
            string lcAnoPredet = string.Empty;
            string lcSql = string.Empty;
            DataTable loDt = new DataTable();

            lcSql = $"SELECT [any] AS ejer, anterior FROM {DB.SQLDatabase("COMUNES", "EJERCICI")} WHERE predet = 1 ";

            DB.SQLExec(lcSql, ref loDt);

            // Only the first row with predet = 1 is compared; its trimmed ejer is checked against
            // wc_any, which is not trimmed. No default row gives false.
            if (loDt.Rows.Count > 0) 
            {
               if(Convert.ToString(loDt.Rows[0]["ejer"]).Trim() != Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))
                    return true; 
            }
            
            return false;

        }

    }
}
