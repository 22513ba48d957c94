/*
 * Defines three diagnostic tests over the GESTION tax tables IVASOPOR and IVAREPER. Two of them
 * report rows whose ASI value has no match in ASIENTOS, and the third deletes such rows. Each test
 * builds its SQL with DB.SQLDatabase and hands it to a base-class evaluator:
 * EvaluarQueryPorNumeroRegistros for the checks and EvaluarQueryPorRegistrosAfectados for the
 * deletion. Each constructor reads the wc_iva global variable to build a display name, using "IVA"
 * when that variable is blank.
 */
using brinoria.db;
using brinoria.global;
using brinoria.tools;
using System;
using System.Collections.Generic;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class AsisDeIvaSoportadoExistenEnAsientos : PruebaDiagnostica
    {
        public AsisDeIvaSoportadoExistenEnAsientos() :
            base(categoria, nombre, descripcion)
        { 
            // Convert.ToString turns a missing variable into an empty string, so the blank check
            // below also covers it. For example, " iva " becomes "IVA" after Trim and ToUpper.
            string nombreIVA = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            nombreIVA = !string.IsNullOrWhiteSpace(nombreIVA) ? nombreIVA : "IVA";
            nombre = "Registros de " + nombreIVA.Trim().ToUpper() + " soportado con asiento";
        }

        private static readonly TipoCategoriaPruebaDiagnostica categoria = TipoCategoriaPruebaDiagnostica.Contabilidad;
        private static string nombre = "Registros de IVA soportado con asiento";
        private static string descripcion = "Comprueba que los valores del campo ASI de la tabla IVASOPOR existan en la tabla ASIENTOS.";

        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            var sql = string.Empty;

            // The LEFT JOIN keeps every IVASOPOR row. A.ASI is null only where no ASIENTOS row has
            // that ASI, so each returned row is a tax record without an entry. Rows whose own ASI
            // is null fail the join and are returned as well.
            sql = $"SELECT I.ASI, A.ASI FROM {DB.SQLDatabase("GESTION", "IVASOPOR")} I LEFT JOIN {DB.SQLDatabase("GESTION", "ASIENTOS")} A ON I.ASI = A.ASI WHERE A.ASI Is null ORDER BY I.ASI";

            var listaResultados = new List<IResultadoPruebaDiagnostica>()
            {
                EvaluarQueryPorNumeroRegistros(sql)
            };

            return listaResultados;
        }
    }
    public class AsisDeIvaRepercutidoExistenEnAsientos : PruebaDiagnostica
    {
        public AsisDeIvaRepercutidoExistenEnAsientos() :
            base(categoria, nombre, descripcion)
        { 
            string nombreIVA = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            nombreIVA = !string.IsNullOrWhiteSpace(nombreIVA) ? nombreIVA : "IVA";
            nombre = "Registros de " + nombreIVA.Trim().ToUpper() + " repercutido con asiento";
        }

        private static readonly TipoCategoriaPruebaDiagnostica categoria = TipoCategoriaPruebaDiagnostica.Contabilidad;
        private static string nombre = "Registros de IVA repercutido con asiento";
        private static string descripcion = "Comprueba que los valores del campo ASI de la tabla IVAREPER existan en la tabla ASIENTOS.";

        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            var sql = string.Empty;

            // Same unmatched-entry query as the soportado check, applied to IVAREPER.
            sql = $"SELECT I.ASI, A.ASI FROM {DB.SQLDatabase("GESTION", "IVAREPER")} I LEFT JOIN {DB.SQLDatabase("GESTION", "ASIENTOS")} A ON I.ASI = A.ASI WHERE A.ASI Is null ORDER BY I.ASI";

            var listaResultados = new List<IResultadoPruebaDiagnostica>()
            {
                EvaluarQueryPorNumeroRegistros(sql)
            };

            return listaResultados;
        }
    }

    public class EliminarRegistrosIvaSinAsiento : PruebaDiagnostica
    {
        public EliminarRegistrosIvaSinAsiento() :
            base(categoria, nombre, descripcion)
        { 
            string nombreIVA = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            nombreIVA = !string.IsNullOrWhiteSpace(nombreIVA) ? nombreIVA : "IVA";
            nombre = "Registros de " + nombreIVA.Trim().ToUpper() + " soportado/repercutido sin asiento (Eliminación)";
        }

        private static readonly TipoCategoriaPruebaDiagnostica categoria = TipoCategoriaPruebaDiagnostica.Contabilidad;
        private static string nombre = "Registros de IVA soportado/repercutido sin asiento (Eliminación)";
        private static string descripcion = "Elimina registros de las tabla IVASOPOR/IVAREPER que el campo ASI no exista en asientos.";

        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            // Rows with an empty ASI are left alone. Only rows that point at an ASI absent from
            // ASIENTOS are deleted.
            var sql = $"DELETE FROM {DB.SQLDatabase("GESTION", "IVASOPOR")} WHERE asi != '' AND asi NOT IN ";
            sql += $"(SELECT asi FROM {DB.SQLDatabase("GESTION", "ASIENTOS")}); ";
            // The IVAREPER statement also requires ASIEJEPOST=0, so rows with any other value
            // there are kept even when their entry is missing. Both DELETE statements are sent as
            // one batch, separated by a semicolon.
            sql += $"DELETE FROM {DB.SQLDatabase("GESTION", "IVAREPER")} WHERE ";
            sql += $"asi != '' AND ASIEJEPOST=0 AND asi NOT IN (SELECT asi FROM {DB.SQLDatabase("GESTION", "ASIENTOS")}) ";

            // Unlike the two checks above, this test is evaluated by the rows its statements
            // affect rather than by rows returned.
            var listaResultados = new List<IResultadoPruebaDiagnostica>()
            {
                EvaluarQueryPorRegistrosAfectados(sql)
            };

            return listaResultados;
        }

    }
}
