using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Tests.Velderen
{
    public class VelderenTests
    {
        [Fact]
        public void DownloadWritesTheBodyOfTheUrlToTheGivenFile()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18077/");
            listener.Start();
            var server = Task.Run(() =>
            {
                var context = listener.GetContext();
                var body = Encoding.UTF8.GetBytes("version=2026.1");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            string file = Path.GetTempFileName();
            try
            {
                Programs.Run(Programs.Path("077_velderen", "velderen.exe"), file + "|http://127.0.0.1:18077/ver|download");
                Assert.True(server.Wait(10000));
                Assert.Equal("version=2026.1", File.ReadAllText(file));
            }
            finally { listener.Stop(); File.Delete(file); }
        }

        [Fact]
        public void WithoutActionItChecksTheConnectionAndWritesOneOrZero()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "old");
            Programs.Run(Programs.Path("077_velderen", "velderen.exe"), file);
            Assert.Contains(File.ReadAllText(file), new[] { "0", "1" });
            File.Delete(file);
        }
    }
}
