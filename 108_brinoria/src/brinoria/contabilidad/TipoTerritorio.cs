/*
 * Tax territory: common territory is 0, then Araba through Canarias take 1 to 5.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum TipoTerritorio
    {
        [Description("Territorio común")]
        TerritorioComun,
        [Description("Araba")]
        Araba,
        [Description("Gipuzkoa")]
        Guipuzkoa,
        [Description("Bizkaia")]
        Bizkaia,
        [Description("Navarra")]
        Navarra,
        [Description("Canarias")]
        Canarias,
        /// <summary>
        /// Jumps to 10, leaving 6 to 9 unnamed; it is a value of its own, not a combination of 1 to
        /// 3.
        /// </summary>
        [Description("País Vasco")]
        PaisVasco = 10
    }
}
