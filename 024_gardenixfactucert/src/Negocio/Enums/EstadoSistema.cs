/*
 * Selects VERI*FACTU mode (0, the default) or NO VERI*FACTU mode (1).
 */
using System.CodeDom;
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum EstadoSistema
    {
        [Description("VERI*FACTU")]
        VERIFACTU = 0,
        [Description("NO VERI*FACTU")]
        NOVERIFACTU = 1,
    }
}
