/*
 * Regular-expression formats numbered 0 to 3, each with a Description for display.
 */
using System.ComponentModel;

namespace brinoria.enumerations
{
    public enum FormatoExpresionRegular
    {
        [Description("(Entero")]
        Entero=0,
        [Description("Número con decimales")]
        NumeroConDecimales,
        [Description("Hora")]
        Hora,
        [Description("Cadena sin números")]
        CadenaSinNumeros
    }
}
