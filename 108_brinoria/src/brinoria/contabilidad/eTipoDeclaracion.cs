/*
 * Declaration types 1 to 3 with display Descriptions; no member equals 0.
 */
using System.ComponentModel;

namespace brinoria.contabilidad
{
    public enum eTipoDeclaracion
    {
        [Description("Normal")]
        Normal=1,
        [Description("Complementaria")]
        Complementaria=2,
        [Description("Sustitutiva")]
        Sustitutiva=3,
    }
}
