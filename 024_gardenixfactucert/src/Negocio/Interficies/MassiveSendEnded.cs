/*
 * End-of-send handler taking event data. lMensaje becomes true when an invoker omits it.
 */
using gardenix.factucert.Negocio.Clases;

namespace gardenix.factucert.Negocio.Interficies
{
    public delegate void MassiveSendEnded(MassiveSendEndedEventArgs e, bool lMensaje = true);
}
