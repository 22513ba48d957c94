/*
 * Internal URL kinds with explicit values 0 to 5, which fix the integer behind each kind.
 */
namespace gardenix.factucert.Negocio.Clases
{
    internal enum URLType
    {
        Send_URL=0,
        Anullation_URL=1,
        QR_URL=2,
        CorrectSend_URL=3,
        CorrectAnullation_URL=4,
        SendCustomCert_URL=5
    }
}
