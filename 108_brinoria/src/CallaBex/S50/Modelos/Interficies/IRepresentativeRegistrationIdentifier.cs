namespace CallaBex.S50.Modelos.Interficies
{
    /// <summary>
    /// Interfaz de la clase RepresentativeRegistrationIdentifier (identificador fiscal de un representante).
    /// </summary>
    public interface IRepresentativeRegistrationIdentifier
    {
        string _Type { get; set; }
        string _Identifier { get; set; }
    }
}
