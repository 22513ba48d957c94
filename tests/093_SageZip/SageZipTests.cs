using System;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Sage.Zip;
using Xunit;

namespace Tests.SageZip
{
    // One class, so that the process-wide ZipEntry2.CurrentCompressionFolderInfo is set by one test at a time.
    public class SageZipTests : IDisposable
    {
        private readonly string _dir;

        public SageZipTests()
        {
            _dir = Path.Combine(Path.GetTempPath(), "sagezip_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(_dir, "in"));
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private string Input(string name, string text)
        {
            string path = Path.Combine(_dir, "in", name);
            File.WriteAllText(path, text);
            return path;
        }

        private string Zip(bool showProgressForm, params string[] files)
        {
            string zipFile = Path.Combine(_dir, "out.zip");
            Sage.Zip.SageZip zip = new Sage.Zip.SageZip(zipFile);
            zip.CompressionFolderInfo = CompressionFolderInfo.DontSavePath;
            zip.ShowProgressForm = showProgressForm;
            foreach (string file in files)
            {
                zip.AddFile(file);
            }
            zip.Compress();
            return zipFile;
        }

        [Fact]
        public void CompressedFilesComeBackOnExtract()
        {
            string zipFile = Zip(false, Input("a.txt", "uno"), Input("b.txt", "dos dos"));

            Sage.Zip.SageZip zip = new Sage.Zip.SageZip(zipFile);
            int extracted = zip.Extract(Path.Combine(_dir, "out"), (byte)FastZip.Overwrite.Always, "", "");

            Assert.Equal(2, extracted);
            Assert.Empty(zip.Errors);
            Assert.Equal("uno", File.ReadAllText(Path.Combine(_dir, "out", "a.txt")));
            Assert.Equal("dos dos", File.ReadAllText(Path.Combine(_dir, "out", "b.txt")));
        }

        [Fact]
        public void CompressWithTheProgressWindowWritesTheArchive()
        {
            string zipFile = Zip(true, Input("a.txt", "uno"), Input("b.txt", "dos"));

            Sage.Zip.SageZip zip = new Sage.Zip.SageZip(zipFile);
            Assert.Equal(2, zip.GetList());
            Assert.True(zip.VerifyFiles());
        }

        [Fact]
        public void GetListFillsFilesWithTheArchiveEntries()
        {
            string zipFile = Zip(false, Input("a.txt", "uno"), Input("b.txt", "dos"));

            Sage.Zip.SageZip zip = new Sage.Zip.SageZip(zipFile);
            Assert.Equal(2, zip.GetList());
            Assert.Equal(new[] { "a.txt", "b.txt" }, zip.Files.Select(f => f.Name).ToArray());
            Assert.Equal(3, zip.GetFile(0).Size);
            Assert.Null(zip.GetFile(2));
        }

        [Fact]
        public void AlreadyCompressedFilesAreStoredAndTheRestDeflated()
        {
            string zipFile = Zip(false, Input("a.txt", "texto texto texto"), Input("b.zip", "no es un zip"));

            Sage.Zip.SageZip zip = new Sage.Zip.SageZip(zipFile);
            zip.GetList();
            Assert.Equal(CompressionMethod.Deflated, zip.GetFile(0).CompressionMethod);
            Assert.Equal(CompressionMethod.Stored, zip.GetFile(1).CompressionMethod);
        }

        [Fact]
        public void VerifyFilesReportsADamagedEntry()
        {
            string zipFile = Zip(false, Input("a.txt", new string('x', 200)));

            // Flips one byte of the deflated data, after the 30-byte local header and the name.
            byte[] bytes = File.ReadAllBytes(zipFile);
            bytes[30 + "a.txt".Length + 1] ^= 0xFF;
            File.WriteAllBytes(zipFile, bytes);

            Sage.Zip.SageZip zip = new Sage.Zip.SageZip(zipFile);
            Assert.False(zip.VerifyFiles());
            Assert.Single(zip.Errors);
            Assert.StartsWith("Error comprobando archivo a.txt.", zip.Errors[0]);
        }

        [Fact]
        public void ExtractRejectsAnUnknownOverwriteValue()
        {
            string zipFile = Zip(false, Input("a.txt", "uno"));

            Sage.Zip.SageZip zip = new Sage.Zip.SageZip(zipFile);
            Exception ex = Assert.Throws<Exception>(() => zip.Extract(Path.Combine(_dir, "out"), 7, "", ""));
            Assert.Contains("0 (Prompt), 1 (Never), 2 (Always)", ex.Message);
        }

        [Fact]
        public void AddingTheSameFileTwiceThrows()
        {
            string file = Input("a.txt", "uno");
            Sage.Zip.SageZip zip = new Sage.Zip.SageZip(Path.Combine(_dir, "out.zip"));
            zip.CompressionFolderInfo = CompressionFolderInfo.DontSavePath;
            zip.AddFile(file);

            Exception ex = Assert.Throws<Exception>(() => zip.AddFile(file));
            Assert.StartsWith("Ya existe el elemento", ex.Message);
            Assert.Equal(1, zip.CountFiles);
        }

        [Fact]
        public void AFolderAddedWithItsFilesIsStoredFromTheFolderOn()
        {
            string folder = Path.Combine(_dir, "in", "pack");
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "listado.xml"), "<a/>");
            File.WriteAllText(Path.Combine(folder, "sub", "b.txt"), "b");
            string zipFile = Path.Combine(_dir, "out.zip");
            Sage.Zip.SageZip zip = new Sage.Zip.SageZip(zipFile);
            zip.CompressionFolderInfo = CompressionFolderInfo.SaveRelativePath;
            zip.AddPath(folder, true);
            zip.Compress();

            zip = new Sage.Zip.SageZip(zipFile);
            zip.GetList();
            Assert.Contains("pack/listado.xml", zip.Files.Select(f => f.Name));
            Assert.Contains("pack/sub/b.txt", zip.Files.Select(f => f.Name));
            zip.Extract(Path.Combine(_dir, "out"), (byte)FastZip.Overwrite.Always, "", "");
            Assert.Equal("<a/>", File.ReadAllText(Path.Combine(_dir, "out", "pack", "listado.xml")));
        }
    }
}
