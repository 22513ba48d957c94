/*
 * Activity keys 1 to 6, each equal to the number that opens its description. Keys 1 to 5 share
 * names and values with eClavesActividadesModelosCanarias, so a numeric cast between the two lands
 * on the same-named member.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum eClavesActividadesModelosTC
    {
        [Description("1 - Actividades sujetas al IAE (Activ. Empresariales)")]
        IAEEmpresariales = 1,
        [Description("2 - Actividades sujetas al IAE (Activ. Profesionales y Artísticas)")]
        IAEProfesionales = 2,
        [Description("3 - Arrendadores de locales de negocios")]
        ArrendadoresLocalesNegocios = 3,
        [Description("4 - Actividades agrícolas, ganaderas o pesqueras no sujetas a IAE")]
        AgricolasGanaderasNoSujetas = 4,
        [Description("5 - Sujetos pasivos que no hayan iniciado la realización de entregas de bienes o prestaciones de servicios correspondientes a actividades empresariales o profesionales y no estén dados de alta en el IAE ")]
        SinActividadONoDadoAlta = 5,
        /// <summary>
        /// Key 6 exists only here; converting it to the Canary enum yields an unnamed value.
        /// </summary>
        [Description("6 - Otras actividades no sujetas al IAE")]
        OtrasNoSujetas = 6
    }
}
