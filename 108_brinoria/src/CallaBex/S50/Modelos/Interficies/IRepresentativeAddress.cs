namespace CallaBex.S50.Modelos.Interficies
{
    /// <summary>
    /// Interfaz de la clase <see cref="RepresentativeAddress"/> (dirección de un representante).
    /// </summary>
    public interface IRepresentativeAddress
    {
        string _AddressType { get; set; }
        string _Address { get; set; }
        int? _Number { get; set; }
        string _Stair { get; set; }
        string _Floor { get; set; }
        string _Door { get; set; }
        string _PhoneNumber { get; set; }
        string _Fax { get; set; }
        string _City { get; set; }
        string _Province { get; set; }
        string _Municipality { get; set; }
        int _MunicipalityCode { get; set; }
        int? _Zip { get; set; }
    }
}
