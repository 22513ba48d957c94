namespace brinoria.contabilidad
{
    using System.ComponentModel;

    /// <summary>
    /// SEPA template type. The values are explicit. Todas (0) is a filter value meaning both SDD
    /// and SCT.
    /// </summary>
    public enum TipoPlantillaSEPA
    {
        [Description("Todas")]
        Todas = 0,
        [Description("SDD")]
        SDD = 1,
        [Description("SCT")]
        SCT = 2
    }
}
