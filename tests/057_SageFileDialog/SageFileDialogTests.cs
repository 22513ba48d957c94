using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sage.FileDialog;
using Xunit;

namespace Tests.SageFileDialog
{
    public class SageFileDialogTests : IDisposable
    {
        private readonly string _dir;
        private readonly Sage.Zip.CompressionFolderInfo _zipFolderInfo = Sage.Zip.ZipEntry2.CurrentCompressionFolderInfo;

        public SageFileDialogTests()
        {
            _dir = Path.Combine(Path.GetTempPath(), "t057_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Sage.Zip.ZipEntry2.CurrentCompressionFolderInfo = _zipFolderInfo;
            if (Directory.Exists(_dir)) { Directory.Delete(_dir, true); }
        }

        [Fact]
        public void DirectoryFiles_LocalFolder_ListsMatchingNamesRelativeToTheFolder()
        {
            File.WriteAllText(Path.Combine(_dir, "a.txt"), "a");
            File.WriteAllText(Path.Combine(_dir, "b.csv"), "b");
            string folder = _dir + Path.DirectorySeparatorChar;

            string[] files = new FolderFileClientManager().DirectoryFiles(folder, "*.txt");

            Assert.Equal(new[] { "a.txt" }, files);
        }

        [Fact]
        public void Zip_WholeFolderWithoutSubfolders_HoldsItsFiles()
        {
            string folder = Path.Combine(_dir, "docs");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "a.txt"), "a");

            string zip = new FolderFileClientManager().Zip(folder, new List<string>(), new List<string>(), _dir, "docs.zip", false, false, null);

            using (var archive = new ICSharpCode.SharpZipLib.Zip.ZipFile(zip))
                Assert.Contains("a.txt", archive.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().Select(e => e.Name));
        }

        [Fact]
        public void FilterExtensions_FromLaunchParameter_FiltersByPatternAndFillsDescription()
        {
            var filter = new FilterExtensions("*.txt; *.CSV");

            Assert.True(filter.IsFileFiltered("Report.csv"));
            Assert.False(filter.IsFileFiltered("report.xlsx"));
            Assert.Equal("*.txt;*.CSV", filter.Filter);
            Assert.False(string.IsNullOrWhiteSpace(filter.Description));
        }

        [Fact]
        public void FilterExtensions_AllFiles_AcceptsNamesWithoutExtension()
        {
            Assert.True(new FilterExtensions("*.*", "All").IsFileFiltered("README"));
        }
    }
}
