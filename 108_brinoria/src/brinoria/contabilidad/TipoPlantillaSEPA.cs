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
        SCT = 2,
        // NORMAL, SEPA and INMEDIATO are the transfer template kinds that the SCT filter of
        // txtPlantillaSEPA also lists. Their values are the TIPOPLANT numbers that the template
        // maintenance (sepa.PlantillasSEPA.TipoPlantilla) stores for transfers: 3 euro transfers,
        // 4 SEPA transfers; 5 and 6 are direct debits and cheques, so instant transfers take the
        // next free number, 7.
        [Description("Transferencias Euros")]
        NORMAL = 3,
        [Description("Transferencias SEPA")]
        SEPA = 4,
        [Description("Transferencias inmediatas")]
        INMEDIATO = 7
    }
}
