/*
 * Holds JSON serializer options supplied through Initialize; reading JsonOptions before then
 * throws InvalidOperationException.
 */
using System;
using System.Text.Json;
using Microsoft.Extensions.Configuration;

namespace CallaBex.S50.MCP
{
    public class McpConfigManager
    {
        private JsonSerializerOptions _jsonOptions;

        public JsonSerializerOptions JsonOptions => _jsonOptions ?? throw new InvalidOperationException("McpConfigManager not initialized. Call Initialize() first.");

        public void Initialize(JsonSerializerOptions jsonOptions)
        {
            // A null argument keeps JsonOptions throwing, and a later call replaces the options.
            _jsonOptions = jsonOptions;
        }
    }
}
