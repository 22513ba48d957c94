using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Jam.Shell;
using Sage.DriveManagement.Interfaces;
using Sage.FileDialog;
using Xunit;

namespace Tests.SageFileDialog
{
    // The dialogs as a caller opens them through the launcher: each runs on its own UI thread, and
    // a timer works the dialog once it shows. An error inside the dialog shows a message box that
    // never closes, so the thread's time limit fails the test.
    public class FileDialogTests : IDisposable
    {
        private readonly string _dir;

        public FileDialogTests()
        {
            _dir = Path.Combine(Path.GetTempPath(), "t057d_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            File.WriteAllText(Path.Combine(_dir, "a.txt"), "a");
            File.WriteAllText(Path.Combine(_dir, "b.csv"), "b");
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        private static string[] Listed(Form form)
        {
            return Find<ShellListView>(form, "FileViewJam").Items.Cast<ShellListItem>().Select(x => x.Text).ToArray();
        }

        /// <summary>Runs launch on a UI thread; once the dialog shows, work gets it on that thread.</summary>
        private static int Launch(Func<int> launch, Action<FileDialogForm> work)
        {
            int result = -1;
            Exception error = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 500 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    try { work(Application.OpenForms.OfType<FileDialogForm>().Single()); }
                    catch (Exception ex) { error = ex; Application.OpenForms.OfType<FileDialogForm>().FirstOrDefault()?.Dispose(); }
                };
                timer.Start();
                try { result = launch(); }
                catch (Exception ex) { error = ex; }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(60000), "the dialog did not close");
            if (error != null) { throw new Exception("in the dialog", error); }
            return result;
        }

        [Fact]
        public void OpenDialog_OpensOnTheFolderWithTheFilterAndReturnsThePickedFile()
        {
            var launcher = new FileDialogLauncher { Path = _dir };
            string[] listed = null;

            int result = Launch(
                () => launcher.LaunchFileDialog(null, new[] { new FilterExtensions("*.txt", "Text") }, DialogTypes.OpenDialog),
                form =>
                {
                    listed = Listed(form);
                    Find<ShellListView>(form, "FileViewJam").Items.Cast<ShellListItem>().Single(x => x.Text == "a.txt").Selected = true;
                    Find<Button>(form, "BtnOk").PerformClick();
                });

            Assert.Equal(new[] { "a.txt" }, listed);
            Assert.Equal((int)DialogResult.OK, result);
            Assert.Equal(_dir, launcher.Path);
            Assert.Equal(new[] { "a.txt" }, launcher.Files);
        }

        [Fact]
        public void SaveDialog_OffersTheGivenNameAndReturnsIt()
        {
            var launcher = new FileDialogLauncher { Path = _dir, Files = new[] { "nuevo.txt" } };

            int result = Launch(
                () => launcher.LaunchFileDialog(null, new[] { new FilterExtensions("*.txt", "Text") }, DialogTypes.SaveDialog),
                form => Find<Button>(form, "BtnOk").PerformClick());

            Assert.Equal((int)DialogResult.OK, result);
            Assert.Equal(_dir, launcher.Path);
            Assert.Equal(new[] { "nuevo.txt" }, launcher.Files);
        }

        [Fact]
        public void ChoosingAnotherFilterListsItsFiles()
        {
            var launcher = new FileDialogLauncher { Path = _dir };
            string[] listed = null;

            int result = Launch(
                () => launcher.LaunchFileDialog(null, new[] { new FilterExtensions("*.txt", "Text"), new FilterExtensions("*.csv", "CSV") }, DialogTypes.OpenDialog),
                form =>
                {
                    Find<ComboBox>(form, "CmbFilter").SelectedIndex = 1;
                    listed = Listed(form);
                    Find<Button>(form, "BtnCancel").PerformClick();
                });

            Assert.Equal(new[] { "b.csv" }, listed);
            Assert.Equal((int)DialogResult.Cancel, result);
            Assert.Equal("", launcher.Path);
        }
    }
}
