/*
 * Tells the query engine that this data provider returns flattened results, through the single
 * capability value FlattenDataResult.
 */
using Sage.Query.Engine.Model.DataProvider;

namespace brinoria.reports
{
    public class ReportDataProviderCapabilities : IDataProviderCapabilities 
    {
        public Capabilities Capabilities
        {
            get { return Capabilities.FlattenDataResult; }
        }
    }
}
