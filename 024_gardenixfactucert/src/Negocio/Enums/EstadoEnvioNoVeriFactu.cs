/*
 * Holds the outcome of a NO VERI*FACTU send: 0 pending (the default), 1 accepted, 2 accepted with
 * errors, 3 rejected.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum EstadoEnvioNoVeriFactu
    {
        [Description("Pendiente")]
        Pendiente = 0,
        [Description("Aceptado")]
        Aceptado = 1,
        [Description("Aceptado con errores")]
        AceptadoErrores = 2,
        [Description("Rechazado")]
        Rechazado = 3,
    }
}
