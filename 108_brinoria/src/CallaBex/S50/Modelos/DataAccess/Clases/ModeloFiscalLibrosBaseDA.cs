/*
 * Runs the tax-book queries, each of which receives ready-made SQL from its caller. Most methods
 * pass a list of fiscal years to DB.SQLExecEjer. ConsultaBajasIVAExen also passes query
 * parameters, through DB.SQLExecEjerParams. The history and investment-asset queries take no year
 * list and go to DB.SQLExec or DB.SQLExecParams. Only ConsultaCobrosEnMetalico reads tcPantalla
 * and builds its own data, through CONTABILIDAD; every other method accepts tcPantalla and ignores
 * it. Each method returns the boolean from its execution helper, except the cash-payment query,
 * which returns whether a table came back.
 */
using brinoria.contabilidad;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.@global;
using System.Data;
using System.Windows.Forms;
using CallaBex.S50.Modelos.DataAccess.Interfaz;
using CallaBex.S50.Modelos.Clases;

namespace CallaBex.S50.Modelos.DataAccess.Clases
{
    public class ModeloFiscalLibrosBaseDA : BaseDA, IModeloFiscalLibrosBaseDA
    {
        /// <summary>
        /// The query runs against each year in tcEjercicios through DB.SQLExecEjer; the remaining
        /// year-based methods below, up to ConsultaBajasEOS, follow the same pattern.
        /// </summary>
        public bool ConsultaIVASoportado(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla)
        {
            return DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);            
        }
        public bool ConsultaBajasIVASopor(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla)
        {
            return DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);
        }
        public bool ConsultaIVARepercutido(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla)
        {
            return DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);
        }
        public bool ConsultaBajasIVAReper(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla)
        {
            return DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);
        }
        public bool ConsultaIVAExento(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla)
        {
            return DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);
        }
        /// <summary>
        /// This is the only year-based query that also sends a parameter list, so its SQL may
        /// contain placeholders for those parameters.
        /// </summary>
        public bool ConsultaBajasIVAExen(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla, System.Collections.Generic.List<DB.QueryParams> toParametros)
        {
            return DB.SQLExecEjerParams(tcConsulta, ref tdtDatos, tcEjercicios, toParametros);
        }
        public bool ConsultaCobrosRECC(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla)
        {
            return DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);
        }
        public bool ConsultaBajasCobrosRECC(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla)
        {
            return DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);
        }
        public bool ConsultaPagosRECC(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla)
        {
            return DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);
        }
        public bool ConsultaBajasPagosRECC(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla)
        {
            return DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);
        }
        /// <summary>
        /// This method takes a single year instead of an array and does not use a caller's SQL
        /// string.
        /// </summary>
        public bool ConsultaCobrosEnMetalico(ref DataTable tdtDatos, string tcEjercicio, string tcPantalla)
        {
            // "SII" selects the SII query; any other screen name selects the BATUZ one.
            tdtDatos = CONTABILIDAD._CobrosEnMetalico(tcPantalla == "SII" ? TipoConsultaMetalico.SII : TipoConsultaMetalico.BATUZ, tcEjercicio);
            // A null table is the only failure signal; an empty table still returns true.
            return (tdtDatos != null);
        }
        /// <summary>
        /// No year list is passed, so the caller's SQL must already name the tables and year it
        /// needs.
        /// </summary>
        public bool ConsultaDatosHistorialMetalico(string tcConsulta, ref DataTable tdtDatos, string tcPantalla)
        {
            return DB.SQLExec(tcConsulta, ref tdtDatos, 0, false);
        }
        public bool ConsultaDatosHistorialOperacionesSeguros(string tcConsulta, ref DataTable tdtDatos, string tcPantalla, System.Collections.Generic.List<DB.QueryParams> toParametros)
        {
            // Like the cash-payment history, the SQL names its own databases and year.
            return DB.SQLExecParams(tcConsulta, ref tdtDatos, toParametros);
        }
        /// <summary>
        /// Runs with parameters and no year list, the same way as the insurance-operations history.
        /// </summary>
        public bool ConsultaBienesInversion(string tcConsulta, ref DataTable tdtDatos, string tcPantalla, System.Collections.Generic.List<DB.QueryParams> toParametros)
        {
            return DB.SQLExecParams(tcConsulta, ref tdtDatos, toParametros);
        }
        /// <summary>
        /// Uses the same year-based execution as the VAT queries above.
        /// </summary>
        public bool ConsultaEOS(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla)
        {
            return DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);
        }
        public bool ConsultaBajasEOS(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla)
        {
            return DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);
        }
      
    }
}
