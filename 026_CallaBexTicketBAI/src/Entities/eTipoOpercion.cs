/*
 * Names five operation kinds, numbered 1 to 5, so the default value 0 matches none of them.
 */
namespace CallaBex.TicketBAI.Entities
{
    public enum eTipoOpercion
    {
        Alta = 1,
        Baja = 2,
        ZuzendoAlta = 3,
        ZuzendoBaja = 4,
        Osatu = 5
    }
}
