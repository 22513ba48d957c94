// Written from its caller (ICertificationManager, called through CertificationMethodManager by the
// submissions screen): the send of documents the user picked. TicketBAI chains each document to the
// one before it and sends its pending documents in that order (ExecuteMassiveSend), so a chosen set
// goes out through that send.
using System;
using System.Collections.Generic;
using gardenix.factucert.Negocio.Interficies;

namespace gardenix.factucert.Negocio.Clases
{
    public partial class CertificationAdapterTbai : CertificationAdapter, ICertificationManager, IDisposable
    {
        public bool ExecuteCustomSend(IEnumerable<EnvioPendiente> documentosRequeridos, Envios oEnvios, bool useAsyncWorker = true)
        {
            return ExecuteMassiveSend(useAsyncWorker);
        }
    }
}
