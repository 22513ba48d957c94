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
        AdquisicionBienesInversion
    }
}
