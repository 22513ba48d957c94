namespace CallaBex.S50.Modelos.Interficies
{
    /// <summary>
    /// Interfaz de la clase <see cref="Prorrata"/> (prorrata de una actividad de la empresa).
    /// </summary>
    public interface IProrrata
    {
        string _Activity { get; set; }
        string _ProrrataType { get; set; }
        decimal _PercentageFinalProrrata { get; set; }
        decimal _PercentageProvisionalProrrata { get; set; }
        decimal _TotalOtherTaxAmount { get; set; }
        decimal _TotalTaxAmount { get; set; }
    }
}
