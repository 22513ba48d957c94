/*
 * Carries a send state code, a line number and an incidence text, which only code in the same
 * assembly can set.
 */
using System.Diagnostics.CodeAnalysis;
using System.Data;

namespace gardenix.factucert.Negocio.Clases
{
    public class EstadoGeneralEnvio
    {
        public int Estado { get; internal set; }
        public int Linea { get; internal set; }
        public string Incidencia { get; internal set; } = string.Empty;

        internal EstadoGeneralEnvio()
        { }

        public EstadoGeneralEnvio(DataRow row) : this()
        {

        }
    }
}
