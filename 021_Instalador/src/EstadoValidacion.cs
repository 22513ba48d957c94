/*
 * Validation outcomes, with Description attributes giving each value's display text.
 */
using System.ComponentModel;

namespace Instalador
{
    public enum EstadoValidacion
    {
        [Description("Error")] Error = 1,

        [Description("Aviso")] Aviso = 2,

        [Description("Ok")] Ok = 3
    }
}
