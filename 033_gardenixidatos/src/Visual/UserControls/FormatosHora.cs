/*
 * Lists five time formats, Formato0 to Formato4, with the pattern text in each Description.
 */
using System.ComponentModel;

namespace gardenix.idatos.Visual.UserControls
{
    public enum FormatosHora
    {
        [Description("hh:mm:ss")]
        Formato0,
        [Description("h:mm:ss")]
        Formato1,
        [Description("h.mm.ss")]
        Formato2,
        [Description("hh.mm.ss")]
        Formato3,
        [Description("hh’h’mm.ss")]
        Formato4
    }
}
