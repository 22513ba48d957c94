// Written from its callers: DestinatariosCuentas reads the communication's _DestinoEnvio1 under
// these names; the sibling recipient classes (customers, suppliers) test the same numbers: for
// e-mail 3 is the entity's address and 2 the contact of a position, for print 2 is the entity's
// postal address and 3 the address of a type.
namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public enum DestinosEnvios
    {
        EmailPorCargo = 2,
        Email = 3,
        Postal = 2,
        PostalPorTipo = 3
    }
}
