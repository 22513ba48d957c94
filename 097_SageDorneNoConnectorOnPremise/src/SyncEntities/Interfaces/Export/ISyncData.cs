namespace Sage.DorneNo.Connector.OnPremise.SyncEntities.Interfaces.Export
{
    /// <summary>
    /// A record of an exported data set. BulkSync writes each set to its CSV file from the public
    /// properties of the records.
    /// </summary>
    public interface ISyncData
    {
    }
}
