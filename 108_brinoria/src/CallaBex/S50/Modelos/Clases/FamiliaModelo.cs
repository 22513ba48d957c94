/*
 * Groups models into families. Indeterminado is explicitly 0 and has no display text, leaving
 * Retenciones at 1 and Impuestos at 2.
 */
using System.ComponentModel;

namespace CallaBex.S50.Modelos.Clases
{
    public enum FamiliaModelo
    {
        Indeterminado = 0,
        [Description("Modelos de la familia de retenciones para territorio común")]
        Retenciones,
        [Description("Modelos de la familia de impuestos para territorio común")]
        Impuestos
    }
}
