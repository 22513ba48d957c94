namespace CallaBex.S50.Modelos.Interficies
{
    using System;

    /// <summary>
    /// Interfaz de la clase <see cref="RepresentativePermission"/> (poder notarial de un representante).
    /// </summary>
    public interface IRepresentativePermission
    {
        DateTime _DatePowerShift { get; set; }
        string _Notary { get; set; }
    }
}
