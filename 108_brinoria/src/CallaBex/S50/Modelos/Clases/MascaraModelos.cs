/*
 * Two display masks, Importe (0) and Unidades (1), each labelled by Description.
 */
using System.ComponentModel;

namespace CallaBex.S50.Modelos.Clases
{
    public enum MascaraModelos
    {
        [Description("Importe")]
        Importe,
        [Description("Unidades")]
        Unidades
    }
}
