/*
 * Family-situation choice numbered 0 to 3 in declaration order; Vacio, value 0, is what an unset
 * field holds.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum TipoSituacionFamiliar
    {
        [Description("")]
        Vacio,
        [Description("Soltero, viudo, divorciado o separado")]
        SolteroCasadoDivorciadoSeparado,
        [Description("Casado y no separado legalmente")]
        CasadoNoSeparadoLegalmente,
        [Description("Distinta a las anteriores")]
        Distinta
    }
}
