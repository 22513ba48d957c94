using System.IO;
using CallaBex.LiveUpdate.Plugin.ResolveEntity;
using Xunit;

namespace Tests.CallaBexLiveUpdatePluginResolveE
{
    /// <summary>Asks IsThisOurs from inside a program, since the list is read beside the entry program.</summary>
    public class ResolveProbe
    {
        public string _ArgumentsToLaunch { get; set; }
        public void Update()
        {
            var ids = _ArgumentsToLaunch.Split(' ');
            File.WriteAllText(ids[0], ResolveEntity.IsThisOurs(" " + ids[1].ToLower() + " ", "key") + " " + ResolveEntity.IsThisOurs(ids[2], "key"));
        }
    }

    public class ResolveEntityTests
    {
        [Fact]
        public void AProductIsOursWhenTheListBesideTheProgramNamesIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), "resolve-entity-test");
            Directory.CreateDirectory(folder);
            string exe = Path.Combine(folder, "LorriTia.exe");
            File.Copy(Programs.Path("028_LorriTia", "LorriTia.exe"), exe, true);
            File.Copy(typeof(ResolveEntity).Assembly.Location, Path.Combine(folder, "CallaBex.LiveUpdate.Plugin.ResolveEntity.dll"), true);
            File.WriteAllText(Path.Combine(folder, "ResolveEntityS50.xml"), "<Entities><Entity ProductId=\"S50-CONTA\" /><Entity ProductId=\"S50\" /></Entities>");
            string answer = Path.Combine(folder, "answer.txt");

            Programs.Run(exe, typeof(ResolveProbe).FullName, typeof(ResolveProbe).Assembly.Location, answer, "S50", "OTRO", "nodomain");

            Assert.Equal("True False", File.ReadAllText(answer));
        }
    }
}
