/*
 * Abort handler that takes a bool by ref, so a subscriber can change the value the raiser sees.
 */
namespace gardenix.factucert.Negocio.Interficies
{
    public delegate void MassiveSendAbort(ref bool tlOk);
}
