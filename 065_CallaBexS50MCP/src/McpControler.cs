/*
 * Exposes one lazily built, process-wide instance that owns a config manager and a method manager,
 * both created with it.
 */
using System;

namespace CallaBex.S50.MCP
{
    public sealed class McpControler
    {
        public static McpControler Instance => _instance.Value;

        /// <summary>
        /// Lazy's default mode is thread-safe, so concurrent first reads get the same instance.
        /// </summary>
        private static Lazy<McpControler> _instance = new Lazy<McpControler>(() => new McpControler());

        private McpControler()
        {
            // Its JsonOptions stays unreadable until Initialize is called.
            Config = new McpConfigManager();
            Methods = new McpMethodManager();
        }

        public McpMethodManager Methods { get; }
        public McpConfigManager Config { get; }
    }
}
