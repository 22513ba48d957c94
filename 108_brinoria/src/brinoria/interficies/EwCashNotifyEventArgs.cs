// Written from its callers (the cash drawer raises it, the waiting window reads it): no file
// held it.
using System;

namespace brinoria.interficies
{
    /// <summary>
    /// Whether the waiting message is to be shown or closed, and whether the operation went well.
    /// </summary>
    public class EwCashNotifyEventArgs : EventArgs
    {
        public bool _MostrarNotificacion { get; }
        public bool _Ok { get; }

        public EwCashNotifyEventArgs(bool tlMostrar, bool tlOk)
        {
            _MostrarNotificacion = tlMostrar;
            _Ok = tlOk;
        }
    }
}
