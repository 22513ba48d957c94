using System.ComponentModel;


namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// CompraBienesCorrientes is 0 and is therefore the default purchase key.
    /// </summary>
    public enum TipoCompraClave
    {
        [Description("Compra bienes corrientes")]
        CompraBienesCorrientes,
        [Description("Gastos")]
        Gastos,
        [Description("Adquisición de bienes de inversión")]
        AdquisicionBienesInversion,
        // written from its callers: the key of a row that has none (LibroFilaBase)
        [Description("")]
        Nada,
        // Written from their callers in 024 (gardenix/fendezo ToXML.cs)
        InversiondelSujetoPasivo
    }
}
