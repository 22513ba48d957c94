// Written from its callers (Empresa._ValidaContadores): the company-compatibility slots that
// decide whether the production (36) and point-of-sale (5) counters take part in the counter
// check. Nothing in this program holds the compatibility data these slots would come from, so
// every slot answers "not compatible".
namespace brinoria.empresa
{
    internal static class EW_WEBSERVICES_API_TOKEN
    {
        internal static readonly CompanyCompatibility _company_compatibility = new CompanyCompatibility();

        internal sealed class CompanyCompatibility
        {
            internal bool this[int tnSlot] => false;
        }
    }
}
