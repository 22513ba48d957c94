/*
 * Declares two nested delegate types for this partial button class, differing in how the bool is
 * passed.
 */
using brinoria.objetos;
using brinoria.interficies;

namespace brinoria.botones
{
    public partial class btDocObserv : ewbutton, IObjetoDocumento, IObjetoRefresh
    {

        public delegate void _Click_After_Handler(bool tlAceptar);
        /// <summary>
        /// Because tlOk is passed by ref, any handler can overwrite the caller's value.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
    }
}
