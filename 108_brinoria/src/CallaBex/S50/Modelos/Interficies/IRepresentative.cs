namespace CallaBex.S50.Modelos.Interficies
{
    using System.Collections.Generic;

    /// <summary>
    /// Interfaz de la clase <see cref="Representative"/> (representante legal de la empresa).
    /// </summary>
    public interface IRepresentative
    {
        string _Type { get; set; }
        string _NameOrPersonSurname { get; set; }
        string _PersonFirstName { get; set; }
        List<IRepresentativeRegistrationIdentifier> _RegistrationIdentifiers { get; set; }
        List<IRepresentativeAddress> _Addresses { get; set; }
        List<IRepresentativePermission> _Permissions { get; set; }
    }
}
