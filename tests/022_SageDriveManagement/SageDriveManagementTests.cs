using System.Linq;
using Newtonsoft.Json;
using Sage.DriveManagement;
using Sage.DriveManagement.Interfaces;
using Sage.DriveManagement.JsonConverters;
using Xunit;

namespace Tests.SageDriveManagement
{
    public class SageDriveManagementTests
    {
        [Fact]
        public void ListingResponseIsReadWithTypeFromFacetKeys()
        {
            string json = "{\"value\":[" +
                "{\"id\":\"1\",\"name\":\"Docs\",\"folder\":{\"childCount\":2},\"webUrl\":\"http://127.0.0.1/Docs\"}," +
                "{\"id\":\"2\",\"name\":\"a.txt\",\"size\":12,\"file\":{},\"eTag\":\"e2\"}]}";

            var content = JsonConvert.DeserializeObject<OneDriveContent>(json, new ContentInterfacesJsonConverter());

            var items = content.Data.ToList();
            Assert.Equal(2, items.Count);
            Assert.Equal("folder", items[0].Type);
            Assert.Equal("http://127.0.0.1/Docs", items[0].Link);
            Assert.Equal("file", items[1].Type);
            Assert.Equal("e2", items[1].eTag);
            Assert.Equal(12, ((Item)items[1]).Size);
        }

        [Fact]
        public void SingleItemResponseIsWrappedAndFileBeatsFolder()
        {
            string json = "{\"id\":\"9\",\"name\":\"x.jpg\",\"folder\":{},\"file\":{}}";

            IContent content = JsonConvert.DeserializeObject<OneDriveContent>(json, new ContentInterfacesJsonConverter());

            IItem item = Assert.Single(content.Data);
            Assert.Equal("9", item.Id);
            Assert.Equal("file", item.Type);
        }

        [Fact]
        public void FileDialogStructureListsFoldersFirstThenByName()
        {
            IFileDialogStructure root = new FileDialogStructure();
            root.FileDialogStructureList.Add(new FileDialogStructure { Type = "file", Name = "a.txt" });
            root.FileDialogStructureList.Add(new FileDialogStructure { Type = "Folder", Name = "zeta" });
            root.FileDialogStructureList.Add(new FileDialogStructure { Type = "folder", Name = "beta" });

            Assert.Equal(new[] { "beta", "zeta", "a.txt" }, root.FileDialogStructureList.Select(s => s.Name).ToArray());
        }

        // The splitting into drive and directories goes through System.IO.Path, which on Mono under
        // Linux does not take '\\' as a separator; these rules hold on both.
        [Fact]
        public void PathInformationTakesExtensionAfterTheLastDot()
        {
            IPathInformation pi = new PathInformation("report.tar.gz", true);

            Assert.Equal("report.tar.gz", pi.FileNameWithExtension);
            Assert.Equal("gz", ((PathInformation)pi).Extension);
            Assert.Equal("report.tar", ((PathInformation)pi).FileNameWithoutExtension);
            Assert.False(((PathInformation)pi).IsNetwork());
        }

        [Fact]
        public void PathInformationReadsNetworkMachine()
        {
            var pi = new PathInformation(@"\\srv\share\dir", false);

            Assert.True(pi.IsNetwork());
            Assert.StartsWith(@"\\srv\", pi.DirectoriesToString);
        }

        [Fact]
        public void CredentialsToStringShowsTokenAndClientOnlyWhenGiven()
        {
            Assert.Equal("OneDrive,", new Credentials { Name = "OneDrive" }.ToString());
            Assert.Equal("Office365,[tok|cid]", new Credentials { Name = "Office365", ClientId = "cid", Credential = "tok" }.ToString());
        }
    }
}
