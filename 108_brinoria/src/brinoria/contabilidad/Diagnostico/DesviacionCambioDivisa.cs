// Written from its caller, the closing screen (AsientoCierreAsientoRegularizacion), which runs it
// beside DiferenciasCambioDivisa, DiferenciasCambioNoMarcadas and CuentasVariasMonedas and labels
// its findings "El cambio del asiento puede ser incorrecto.": the entries in a foreign currency
// whose lines of one currency were posted with more than one exchange rate (ASIENTOS.CAMBIO).
using System.Collections.Generic;
using brinoria.DiagnosticoAutomatico;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using brinoria.db;

namespace brinoria.contabilidad.Diagnostico
{
    public class DesviacionCambioDivisa : PruebaDiagnostica
    {
        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            string sql = "SELECT MIN(NUMERO) AS NUMERO, ASI FROM " + DB.SQLDatabase("GESTION", "ASIENTOS")
                             + " "
                             + $"WHERE EMPRESA = {DB.SQLString(global.EW_GLOBAL._Empresa._Codigo)} "
                             + $"AND DIVISA <> {DB.SQLString(global.EW_GLOBAL._Empresa._Moneda)} "
                             + "GROUP BY ASI, DIVISA HAVING COUNT(DISTINCT CAMBIO) > 1 "
                             + "ORDER BY MIN(FECHA) asc ";

            return new List<IResultadoPruebaDiagnostica> {
                EvaluarQueryPorNumeroRegistros(sql)
            };
        }

        public DesviacionCambioDivisa() : base(TipoCategoriaPruebaDiagnostica.Contabilidad,
            "Desviación de cambios",
            "Comprueba que las líneas en divisa de un mismo asiento tienen el mismo cambio.")
        {
        }
    }
}
