// Written from its caller (CertificationAdapterVerifactu.CodigosRespuestaYTimer.cs): the fault code an answer carries
// when the whole send was refused with a SOAP fault (IErrorInfo.FaultCode), which the adapter
// treats as an incident and never as a rejection of one record.
namespace gardenix.factucert.Negocio.Enums
{
    public static class TipoError
    {
        public const string SoapFault = "SoapFault";
    }
}
