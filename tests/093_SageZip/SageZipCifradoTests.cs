using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Tests.Brinoria;
using Xunit;

namespace Tests.SageZip
{
    /// <summary>The file dialog's unzip (057's FolderFileClientManager.Unzip, PromptPassword) of an encrypted zip, under Xvfb.</summary>
    public class SageZipCifradoTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "t093z_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        // The zip's password is asked (FormPassword) and its files come out.
        [Fact]
        public void UnZipCifrado_PideLaContrasenaYSeExtrae()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "in"));
            File.WriteAllText(Path.Combine(_dir, "in", "a.txt"), "uno");
            new FastZip { Password = "clave" }.CreateZip(Path.Combine(_dir, "c.zip"), Path.Combine(_dir, "in"), false, null);

            VentanaPrograma.Abrir(() =>
            {
                var loTimer = new Timer { Interval = 200 };
                loTimer.Tick += (s, e) =>
                {
                    Form loPedir = Application.OpenForms.OfType<Sage.Zip.Forms.FormPassword>().FirstOrDefault();
                    if (loPedir == null)
                        return;
                    loTimer.Stop();
                    loPedir.Controls.Find("textBoxPassword", true)[0].Text = "clave";
                    loPedir.DialogResult = DialogResult.OK;
                };
                loTimer.Start();
                new Sage.FileDialog.FolderFileClientManager().Unzip(Path.Combine(_dir, "c.zip"), Path.Combine(_dir, "out"), false, false, null);
                loTimer.Dispose();
                return null;
            }, false);

            Assert.Equal("uno", File.ReadAllText(Path.Combine(_dir, "out", "a.txt")));
        }
    }
}
