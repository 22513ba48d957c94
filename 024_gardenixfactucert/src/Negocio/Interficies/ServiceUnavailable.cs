/*
 * Handler signature for the _ServiceUnavailable event, receiving ServiceUnavailableEventArgs.
 */
using gardenix.factucert.Negocio.Clases;

namespace gardenix.factucert.Negocio.Interficies
{
    public delegate void ServiceUnavailable(ServiceUnavailableEventArgs e);
}
