/*
 * Adds an analysis-log entry to MemoryBase's memory measurement, enabled only when the [SQL_MEM]
 * configuration setting reads SI in any letter case. The flag is read once, after the base
 * constructor has already taken the starting reading.
 */
using System;
using brinoria.db;
using brinoria.functions;
using System.Diagnostics.CodeAnalysis;


namespace brinoria.tools
{
    /// <summary>
    /// Clase MemoryS50 para realizar la gestión de memoria de Sage50.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class MemoryS50 : MemoryBase
    {
        bool _lLogActivado = false;

        public MemoryS50()
        {
            this.LogActivado();
        }

        public override void _Result(bool tlMeasureEndMemory=false, bool tlShowResults = false)
        {
            base._Result(tlMeasureEndMemory, tlShowResults);

            // The log entry is written after the base step, so it includes any end reading taken
            // there.
            if (!_lLogActivado) { return; }
            DB.Escribir_En_Log_Analisis("Gestión de memoria de Sage50"
                                      , DB.Modo_Analisis.Medir_Tiempo_Y_Consumo, decimal.Zero, decimal.Zero
                                      , this._Result());
        }

        private void LogActivado()
        {
            this._lLogActivado = Convert.ToString(FUNCTIONS.LeerConfigIni("[SQL_MEM]", "", "")).ToUpper() == "SI";
        }
    }
}
