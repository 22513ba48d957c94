/*
 * Exposes a settable pair of string codes: entity and instance.
 */
namespace gardenix.rgpd
{
    internal interface IRgpdInstanciaEntidad
    {
        string _CodigoEntidad { get; set; }
        string _CodigoInstancia { get; set; }
    }
}
