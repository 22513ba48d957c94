/*
 * Certification system choice, VERI*FACTU or NO VERI*FACTU, plus Cancelar; Verifactu is 0 and the
 * default.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    public enum AccionesSistemaCertificacion
    {

        [Description("VERI*FACTU")] Verifactu,
        [Description("NO VERI*FACTU")] NoVeriFactu,
        [Description("Cancelar")] Cancelar
    }
}
