using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.Sdi
{
    /// <summary>
    /// Where the verbs of one file of the SDI service stand, kept in the engine's object store
    /// under the dataset: the verbs the file held and the response each one got.
    /// </summary>
    internal class FileProcessingState
    {
        [JsonConstructor]
        private FileProcessingState()
        {
        }

        public FileProcessingState(IDataset dataset, string domain, string scope, string integrationId)
        {
            Dataset = dataset;
            Domain = domain;
            Scope = scope;
            IntegrationId = integrationId;
        }

        [JsonIgnore]
        public IDataset Dataset { get; private set; }

        public string Domain { get; set; }
        public string Scope { get; set; }
        public string IntegrationId { get; set; }
        public string TrackingUrl { get; set; }

        /// <summary>The file's content was no JSON array of verbs.</summary>
        public bool IsInvalid { get; set; }

        /// <summary>The file's outcome was handed back to the service.</summary>
        public bool ResultUploaded { get; set; }

        public Dictionary<Guid, VerbProcessingState> VerbStates { get; set; } = new Dictionary<Guid, VerbProcessingState>();

        /// <summary>Every verb has its response (an invalid file has none to wait for).</summary>
        [JsonIgnore]
        public bool IsComplete => VerbStates.Values.All(v => v.Response != null);

        public static FileProcessingState Get(IObjectStore objectStore, IDataset dataset, string domain, string scope, string integrationId)
        {
            FileProcessingState state;
            if (!objectStore.TryGetValue(dataset.Identifier, GetKey(domain, scope, integrationId), out state) || state == null)
            {
                return null;
            }
            state.Dataset = dataset;
            return state;
        }

        public void Save(IObjectStore objectStore)
        {
            objectStore.SetValue(Dataset.Identifier, GetKey(Domain, Scope, IntegrationId), this);
        }

        private static string GetKey(string domain, string scope, string integrationId)
        {
            return "Sage.Data.Exchange.Sdi#file/" + domain + "/" + scope + "/" + integrationId;
        }
    }

    internal class VerbProcessingState
    {
        public Guid Id { get; set; }

        public VerbEnvelope Request { get; set; }

        /// <summary>The outcome of the verb once applied; null while it waits.</summary>
        public JObject Response { get; set; }
    }
}
