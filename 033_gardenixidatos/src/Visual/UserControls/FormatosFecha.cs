/*
 * Lists eight date formats, Formato0 to Formato7. Each Description holds the pattern text, using
 * '-', '/' or '.' as separators.
 */
using System.ComponentModel;

namespace gardenix.idatos.Visual.UserControls
{
    public enum FormatosFecha
    {
        [Description("aaaa-mm-dd")]
        Formato0,
        [Description("dd/mm/aaaa")]
        Formato1,
        [Description("dd/mm/aa")]
        Formato2,
        [Description("d/mm/aa")]
        Formato3,
        [Description("d/m/aa")]
        Formato4,
        [Description("d-m-aa")]
        Formato5,
        [Description("dd-mm-aa")]
        Formato6,
        [Description("dd.mm.aa")]
        Formato7,
    }
}
