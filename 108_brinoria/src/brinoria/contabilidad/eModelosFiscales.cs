/*
 * Single member, 420, the IGIC model; no member is 0.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum eModelosFiscales
    {
        [Description("Modelo de IGIC 420")]
        Modelo = 420
    }
}
