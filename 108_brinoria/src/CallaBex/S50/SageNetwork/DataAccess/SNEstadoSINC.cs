// Written from its callers: SageNetworkOnboardingDA writes and tests the sync state of the
// company's SN_EMPRESA row (ESTADOSINC); EnLocal is the state a new link row gets on insert,
// the 2 that SXPEmpresaDA's insert of the same row writes.
namespace CallaBex.S50.SageNetwork.DataAccess
{
    public enum SNEstadoSINC
    {
        EnLocal = 2
    }
}
