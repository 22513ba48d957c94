using System.Diagnostics.CodeAnalysis;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Interfaces.Export;

namespace Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export
{
    /// <summary>
    /// A financial year setting of the export. Only the set is named by BulkSync; no caller fills a field of it yet.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FinancialYearSettingSync : ISyncData
    {
    }
}
