/*
 * Flags whether XML was produced. Generado is 0, so a default-initialised value reads as
 * generated.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum GenerateXML
    {
        [Description("Generado")]
        Generado = 0,
        [Description("NoGenerado")]
        NoGenerado = 1,
    }
}
