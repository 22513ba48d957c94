using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipelines;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using CallaBex.S50.MCP;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using ModelContextProtocol.Client;
using ModelContextProtocol.Protocol;
using Xunit;

namespace Tests.CallaBexS50MCP
{
    public class McpServerTests
    {
        /// <summary>
        /// The server as Program.Main configures it (JSON options, Sage50Tools, the MCP server with the
        /// tools of its assembly), on in-memory streams instead of stdin/stdout, with an MCP client on
        /// the other end. Program.Main itself first connects to the program's data (108's
        /// main_s50._main_Sage_50_External_Entry), which needs SQL Server: that step is left out here.
        /// </summary>
        private static async Task<T> WithClient<T>(Func<McpClient, Task<T>> talk)
        {
            var toServer = new Pipe();
            var toClient = new Pipe();
            var builder = Host.CreateDefaultBuilder();
            builder.ConfigureLogging(logging => { logging.ClearProviders(); logging.SetMinimumLevel(LogLevel.None); });
            builder.ConfigureServices(services =>
            {
                services.AddSingleton(new JsonSerializerOptions
                {
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                    WriteIndented = true,
                    DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                    PropertyNameCaseInsensitive = true
                });
                services.AddSingleton<Sage50Tools>();
                services.AddMcpServer(options => options.ServerInfo = new Implementation { Name = "Sage50ES-server", Version = "1.0.0" })
                    .WithStreamServerTransport(toServer.Reader.AsStream(), toClient.Writer.AsStream())
                    .WithToolsFromAssembly(typeof(Sage50Tools).Assembly);
            });
            using (var host = builder.Build())
            {
                await host.StartAsync();
                try
                {
                    var client = await McpClient.CreateAsync(new StreamClientTransport(toServer.Writer.AsStream(), toClient.Reader.AsStream()));
                    try
                    {
                        Assert.Equal("Sage50ES-server", client.ServerInfo.Name);
                        return await talk(client);
                    }
                    finally { await client.DisposeAsync(); }
                }
                finally
                {
                    toServer.Writer.Complete();
                    await host.StopAsync(TimeSpan.FromSeconds(5));
                }
            }
        }

        private static async Task<JsonElement> Call(McpClient client, string tool, Dictionary<string, object> arguments)
        {
            var result = await client.CallToolAsync(tool, arguments);
            var text = result.Content.OfType<TextContentBlock>().Single().Text;
            return JsonDocument.Parse(text).RootElement.Clone();
        }

        [Fact]
        public void ListsTheToolsOfSage50Tools()
        {
            var names = WithClient(async client => (await client.ListToolsAsync()).Select(t => t.Name).ToList()).GetAwaiter().GetResult();

            var declared = typeof(Sage50Tools).GetMethods().Count(m => m.GetCustomAttributes(typeof(ModelContextProtocol.Server.McpServerToolAttribute), false).Any());
            Assert.Equal(declared, names.Count);
            Assert.Contains("sales_list_customers", names);
            Assert.Contains("sales_get_customer", names);
        }

        [Fact]
        public void AToolCallReaches108AndAnswersWithItsErrorWithoutSqlServer()
        {
            var answer = WithClient(client => Call(client, "sales_get_customer", new Dictionary<string, object> { ["id"] = "43000001" })).GetAwaiter().GetResult();

            // MCPController.Instance.Sales.GetCustomer reads the customer through brinoria.db.DB, which
            // has no SQL Server here: its query fails, the data layer gives null and 108's MCPCustomerBU
            // answers with its own "not found", which the tool passes on.
            Assert.False(answer.GetProperty("success").GetBoolean());
            Assert.Equal("Customer with id '43000001' not found", answer.GetProperty("message").GetString());
        }

        [Fact]
        public void ACallWithAnUnknownSortFieldIsRefusedBeforeReachingTheData()
        {
            var answer = WithClient(client => Call(client, "sales_list_customers", new Dictionary<string, object> { ["orderByField"] = "price" })).GetAwaiter().GetResult();

            Assert.False(answer.GetProperty("success").GetBoolean());
            Assert.Equal("Order by field must be 'name' or 'created_at'", answer.GetProperty("message").GetString());
        }

        [Fact]
        public void ACallWithoutACustomerIdIsRefused()
        {
            var answer = WithClient(client => Call(client, "sales_get_customer", new Dictionary<string, object> { ["id"] = " " })).GetAwaiter().GetResult();

            Assert.False(answer.GetProperty("success").GetBoolean());
            Assert.Equal("Customer id is required", answer.GetProperty("message").GetString());
        }

        [Fact]
        public void TheServerStartsWithItsGroupAndCompanyAndStopsWhereItConnectsToTheProgramsData()
        {
            string exe = Programs.Path("065_CallaBexS50MCP", "CallaBex.S50.MCP.exe");
            string logs = Path.Combine(Path.GetDirectoryName(exe), "Logs");
            if (Directory.Exists(logs)) Directory.Delete(logs, true);

            int exitCode = Programs.Run(exe, "--grupo=G1", "--empresa", "01");

            // The terminal folder (the parent of the exe's folder) has no config.ini, so 108's
            // main_s50._main_Sage_50_External_Entry answers false and Main ends with its own error.
            string log = File.ReadAllText(Directory.GetFiles(logs).Single());
            Assert.NotEqual(0, exitCode);
            Assert.Contains("Grupo argument: G1", log);
            Assert.Contains("Empresa argument: 01", log);
            Assert.Contains("Error connecting to Sage 50", log);
            Assert.Contains("Sage50 SDK connection could not be established", log);
        }
    }
}
