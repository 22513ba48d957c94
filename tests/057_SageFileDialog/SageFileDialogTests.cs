using System;
using System.IO;
using Sage.FileDialog;
using Xunit;

namespace Tests.SageFileDialog
{
    public class SageFileDialogTests : IDisposable
    {
        private readonly string _dir;

        public SageFileDialogTests()
        {
            _dir = Path.Combine(Path.GetTempPath(), "t057_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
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
