/*
 * Wraps a file query result for MultiUploadContext, exposing the wrapped Result's FileUploadItem
 * unchanged.
 */
using Sage.Data.Exchange.Model;

namespace Sage.OverDrive.MultiAdapter.Results
{
    class MultiFileQueryResult : MultiResultT<IFileQueryResult>, IFileQueryResult
    {
        public MultiFileQueryResult(MultiUploadContext context, IFileQueryResult result) : base(context, result)
        {
        }

        public IFileUploadItem FileUploadItem => Result.FileUploadItem;
    }
}
