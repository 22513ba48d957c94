/*
 * Carries one base currency code as an ISyncData export record, with no logic or validation.
 */
using System.Diagnostics.CodeAnalysis;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Interfaces.Export;

namespace Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export
{
    [ExcludeFromCodeCoverage]
    public class BaseCurrencySync : ISyncData
    {
        public string BaseCurrencyCode { get; set; }
    }
}
