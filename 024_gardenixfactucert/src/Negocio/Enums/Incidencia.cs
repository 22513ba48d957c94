/*
 * Marks whether an incident arose in the send (0) or the response (1).
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum Incidencia
    {
        [Description("Envio")] Envio = 0,
        [Description("Respuesta")] Respuesta = 1
    }
}
