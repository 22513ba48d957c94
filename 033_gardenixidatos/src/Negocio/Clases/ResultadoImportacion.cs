/*
 * Defines three import outcomes (correct, incident and error), each carrying a Spanish
 * Description.
 */
using System.ComponentModel;

namespace gardenix.idatos.Negocio.Clases
{
    public enum ResultadoImportacion
    {
        [Description("Correcto")]
        Correcto,
        [Description("Incidencia")]
        Incidencia,
        [Description("Error")]
        Error
    }
}
