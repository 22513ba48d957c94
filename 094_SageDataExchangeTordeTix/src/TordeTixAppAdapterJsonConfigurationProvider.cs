/*
 * Converts the adapter's config to and from JSON. Reading returns the stored, sanitized config as
 * JSON, and writing deserializes the JSON, rejects it if the stored copy has changed since it was
 * read, then saves it through the adapter, which cleans, validates and stamps it. The adapter
 * passed in must be a TordeTixAppAdapter, since both methods cast it directly.
 */
using Newtonsoft.Json;
using System;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.TordeTix
{
	/// <summary>
	/// Provides configuration of the TordeTix app adapter.
	/// </summary>
	[JsonConfiguresAdapter(typeof(TordeTixAppAdapter))]
    public class TordeTixAppAdapterJsonConfigurationProvider : IJsonAdapterConfigurationProvider
    {
        /// <inheritdoc />
        public string GetConfig(IAdapter adapter)
        {
            var c = (TordeTixAppAdapter)adapter;
            var config = c.GetConfig();
            return JsonSerializerHelper.Serialize(config);
        }

        /// <inheritdoc />
        public void SetConfig(IAdapter adapter, string configJson)
        {
            var c = (TordeTixAppAdapter)adapter;
            var config = JsonSerializerHelper.Deserialize<Config>(configJson);

            // The check must run before SaveConfig, because saving overwrites the stored
            // LastModified that the check compares against.
            ThrowIfModifiedElsewhere(c, config);

            c.SaveConfig(config);
        }

        private void ThrowIfModifiedElsewhere(TordeTixAppAdapter tordeTixAppAdapter, Config newConfig)
        {
            var existingConfig = tordeTixAppAdapter.GetConfig();
            // The check applies only when both configs carry a timestamp, so incoming JSON without
            // lastModified always overwrites the stored config.
            if (existingConfig?.LastModified != null && newConfig.LastModified != null)
            {
                if (existingConfig.LastModified != newConfig.LastModified)
                    throw new InvalidOperationException(Properties.Resources.ConfigModifiedSinceRead);
            }
        }
    }
}
