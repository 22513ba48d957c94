/*
 * Activity keys for the Canary Islands models. Each value equals the number that opens its
 * description, 1 to 5.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    /// <summary>
    /// No member is 0, so a default-initialised value matches none of the keys.
    /// </summary>
    public enum eClavesActividadesModelosCanarias
    {
        [Description("1 - Actividades sujetas al IAE (Activ. Empresariales)")]
        IAEEmpresariales = 1,
        [Description("2 - Actividades sujetas al IAE (Activ. Profesionales y Artísticas)")]
        IAEProfesionales = 2,
        [Description("3 - Arrendadores de locales de negocios")]
        ArrendadoresLocalesNegocios = 3,
        [Description("4 - Actividades Agrícolas y Ganaderas no sujetas al IAE")]
        AgricolasGanaderasNoSujetas = 4,
        [Description("5 - Sujetos pasivos que no hayan iniciado su actividad y no estén dados de alta en el IAE")]
        SinActividadONoDadoAlta = 5
    }
}
