using System.IO;
using Xunit;

namespace Tests.LorriTia
{
    /// <summary>An update target as LorriTia loads it: a type with Update and a settable _ArgumentsToLaunch.</summary>
    public class UpdateProbe
    {
        public string _ArgumentsToLaunch { get; set; }
        public void Update() => File.WriteAllText(Path.Combine(Path.GetTempPath(), "lorritia-probe.txt"), "updated " + _ArgumentsToLaunch);
    }

    public class LorriTiaTests
    {
        [Fact]
        public void RunsUpdateOfTheNamedTypeWithTheRestOfTheArguments()
        {
            // A copy of the program, since it moves its own file aside on every start.
            string folder = Path.Combine(Path.GetTempPath(), "lorritia-test");
            Directory.CreateDirectory(folder);
            string exe = Path.Combine(folder, "LorriTia.exe");
            File.Copy(Programs.Path("028_LorriTia", "LorriTia.exe"), exe, true);
            string probe = Path.Combine(Path.GetTempPath(), "lorritia-probe.txt");
            File.Delete(probe);

            Programs.Run(exe, typeof(UpdateProbe).FullName, typeof(UpdateProbe).Assembly.Location, "/silent", "nodomain", "2026");

            Assert.Equal("updated /silent 2026", File.ReadAllText(probe));
        }
    }
}
