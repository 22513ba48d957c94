/*
 * Three model states in declaration order: Pendiente 0, Generado 1, Enviado 2.
 */
using System.ComponentModel;

namespace CallaBex.S50.Modelos.Clases
{
    public enum EstadoModelos
    {
        [Description("Pendiente")]
        Pendiente,
        [Description("Generado")]
        Generado,
        [Description("Enviado")]
        Enviado
    }
}
