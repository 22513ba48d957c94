/*
 * Wraps a data query result for MultiUploadContext; the schema and both JSON array properties read
 * straight through to the wrapped Result.
 */
using Sage.Data.Exchange.Model;

namespace Sage.OverDrive.MultiAdapter.Results
{
    class MultiDataQueryResult : MultiResultT<IDataQueryResult>, IDataQueryResult
    {
        public MultiDataQueryResult(MultiUploadContext context, IDataQueryResult result) : base(context, result)
        {
        }

        public ObjectSchema Schema => Result.Schema;

        public string NewJsonArray => Result.NewJsonArray;

        public string ExistingJsonArray => Result.ExistingJsonArray;
    }
}
