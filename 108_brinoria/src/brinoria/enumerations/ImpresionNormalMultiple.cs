/*
 * Print mode with Descriptions: Normal 0, Multiple 1.
 */
using System.ComponentModel;

namespace brinoria.enumerations
{
    public enum ImpresionNormalMultiple
    {
        [Description("Normal")]
        Normal = 0,
        [Description("Multiple")]
        Multiple
    }
}
