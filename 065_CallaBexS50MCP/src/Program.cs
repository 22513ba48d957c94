/*
 * Starts a stdio Model Context Protocol server that exposes the assembly's tools over a Sage50
 * connection. Main silences the console, reads the optional grupo and empresa arguments, and
 * configures a generic host with appsettings.json, no host logging, shared JSON options and the
 * MCP server. The Sage50 connection is opened inside the services callback, so it runs during
 * Build and any failure aborts startup before the server listens. Every fatal error is written
 * through FileLogger and then rethrown.
 */
namespace CallaBex.S50.MCP;

using System;
using System.IO;
using System.Threading.Tasks;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;
using System.Text.Json;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using CallaBex.S50.MCP.Code;

internal class Program
{
    static async Task Main(string[] args)
    {
        // Suppress all console output to avoid interfering with MCP communication
        Console.SetOut(TextWriter.Null);
        Console.SetError(TextWriter.Null);

        try
        {
            FileLogger.Log("Starting ERP MCP Server...");

            // 2️⃣ Parse command line arguments for company selection for Sage50 initialization
            string grupo = ParseArgument(args, "grupo");
            // ParseArgument returns an empty string when an argument is absent, so both values are
            // always non-null when passed to the initializer.
            string empresa = ParseArgument(args, "empresa");

            FileLogger.Log($"Grupo argument: {(string.IsNullOrEmpty(grupo) ? "(not specified)" : grupo)}");
            FileLogger.Log($"Empresa argument: {(string.IsNullOrEmpty(empresa) ? "(not specified)" : empresa)}");

            // 3️⃣ Configure host builder
            var builder = Host.CreateDefaultBuilder(args);

            builder.ConfigureAppConfiguration((hostingContext, config) =>
            {
                config.SetBasePath(AppDomain.CurrentDomain.BaseDirectory);  // Use AppDomain instead of Assembly.Location for single-file exe support
                // The file is optional, so a missing appsettings.json leaves only the default host
                // configuration sources.
                config.AddJsonFile("appsettings.json", optional: true, reloadOnChange: false);
            });

            // 4️⃣ Logging: host logging disabled
            builder.ConfigureLogging(logging =>
            {
                logging.ClearProviders();
                // Clearing providers keeps framework log output off the console streams that carry
                // protocol messages; diagnostics go to FileLogger instead.
                logging.SetMinimumLevel(LogLevel.None);
            });

            // 5️⃣ Configure services
            builder.ConfigureServices((hostContext, services) =>
            {
                // 5.1 JSON serializer
                var options = new JsonSerializerOptions
                {
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                    WriteIndented = true,
                    DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    PropertyNameCaseInsensitive = true
                };
                // A single options instance is registered, so anything resolving
                // JsonSerializerOptions from the container shares these settings.
                services.AddSingleton(options);

                // 5.2 Initialize Sage50
                var initializer = new Sage50Initializer(hostContext.Configuration, grupo, empresa);
                // This callback runs during builder.Build(), so the exception below surfaces from
                // Build and is caught by the outer catch, where it is logged a second time.
                if (!initializer.Initialize())
                {
                    FileLogger.LogError(new InvalidOperationException("Sage50 initialization failed"), "Could not initialize Sage50 SDK connection");
                    throw new InvalidOperationException("Sage50 SDK connection could not be established. Check appsettings.json for S50Obtatro settings.");
                }

                // 5.3 Add Sage50Tools as singleton
                services.AddSingleton<Sage50Tools>();

                // 5.4 Configure MCP server
                services.AddMcpServer(options =>
                {
                    options.ServerInfo = new Implementation
                    {
                        Name = "Sage50ES-server",
                        Version = "1.0.0"
                    };
                })
                .WithStdioServerTransport()
                .WithToolsFromAssembly();
            });

            // 6️⃣ Build host
            var host = builder.Build();

            // 7️⃣ Global error logging
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                // ExceptionObject may be a non-Exception object; such objects are not logged.
                if (e.ExceptionObject is Exception ex)
                {
                    FileLogger.LogError(ex, "Unhandled Exception");
                }
            };

            // Logged before RunAsync, so it marks a successful build, not a started transport.
            FileLogger.Log("Server initialized successfully");

            // 8️⃣ Start MCP server
            await host.RunAsync();
        }
        catch (Exception ex)
        {
            FileLogger.LogError(ex, "Fatal error in Program.Main");
            // Rethrowing keeps the original stack and ends the process with a failure after the
            // error is on disk.
            throw;
        }
    }

    /// <summary>
    /// Parse command line arguments for key-value pairs like --grupo=value or --grupo value
    /// </summary>
    private static string ParseArgument(string[] args, string argumentName)
    {
        // Matching is case-insensitive and the first matching argument wins, e.g. ["--Empresa", "
        // 7 ", "--empresa=9"] yields "7".
        if (args == null || args.Length == 0 || string.IsNullOrEmpty(argumentName))
            return string.Empty;

        string keyPrefix = $"--{argumentName}=";
        string keyOnly = $"--{argumentName}";

        for (int i = 0; i < args.Length; i++)
        {
            string arg = args[i];

            // Handle --key=value format
            if (arg.StartsWith(keyPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return arg.Substring(keyPrefix.Length).Trim();
            }

            // Handle --key value format
            if (arg.Equals(keyOnly, StringComparison.OrdinalIgnoreCase) && i + 1 < args.Length)
            {
                // A bare key in the last position has no value after it and is skipped, so
                // "--grupo" alone yields an empty string.
                return args[i + 1].Trim();
            }
        }

        return string.Empty;
    }
}
