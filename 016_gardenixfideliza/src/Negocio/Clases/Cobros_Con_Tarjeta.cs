/*
 * Holds three integer counters in a value type, one per card kind.
 */
namespace gardenix.fideliza.Negocio.Clases
{
    public struct Cobros_Con_Tarjeta
    {public int ConTarjetaFidelizacion;
    public int ConTarjetaRegalo;
    public int ConTarjetaVales;
    }
}
