/*
 * Merges the verb downloads of each verb-enabled contained adapter into one JSON array string.
 * Each inner DownloadVerbs result is read as JSON and its array elements are copied into a single
 * writer, in adapter order.
 */
using Newtonsoft.Json;
using Sage.Data.Exchange;
using Sage.Data.Exchange.Model;
using System;
using System.IO;
using System.Threading.Tasks;
using IServiceProvider = Sage.Data.Exchange.Model.IServiceProvider;

namespace Sage.OverDrive.MultiAdapter
{
    class MultiDownloadContext : MultiContext<IDataSyncDownloadContext>, IDataSyncDownloadContext, IDisposableAsync
    {
        public MultiDownloadContext(MultiConnectivityAdapter adapter, Data.Exchange.DataContext context) : base(adapter, context)
        {
        }

        public async Task<string> DownloadVerbs()
        {
            return await DownloadVerbs(null);
        }

        /// <summary>
        /// If every inner context returns null or empty text, nothing is copied and the result is
        /// just "[]". The source argument is passed unchanged to each inner context; the
        /// parameterless overload passes null.
        /// </summary>
        public async Task<string> DownloadVerbs(string source)
        {
            using (var writer = new StringWriter())
            using (var jsonWriter = new JsonTextWriter(writer))
            {
                jsonWriter.WriteStartArray();
                await IterateVerbContexts(async download =>
                {
                    var elements = await download.DownloadVerbs(source);
                    if (!string.IsNullOrEmpty(elements))
                    {
                        using (var stringReader = new StringReader(elements))
                        using (var jsonReader = new JsonTextReader(stringReader))
                        {
                            JsonCopier.CopyArrayElements(jsonReader, jsonWriter, null);
                        }
                    }
                });
                jsonWriter.WriteEndArray();
                return writer.ToString();
            }
        }

        /// <summary>
        /// Inner download contexts are created with the shared DataContext and are not initialised
        /// any further here.
        /// </summary>
        protected override async Task<IDataSyncDownloadContext> GetInitializedContext(IConnectivityAdapter connectivityAdapter, IServiceProvider serviceProvider)
        {
            return await connectivityAdapter.CreateDownload(Context);
        }
    }
}
