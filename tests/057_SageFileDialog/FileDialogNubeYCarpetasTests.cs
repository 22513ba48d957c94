using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sage.DriveManagement.Interfaces;
using Sage.FileDialog;
using Sage.FileDialog.UI.Controls;
using Xunit;

namespace Tests.SageFileDialog
{
    /// <summary>
    /// CloudControl and FolderManagementForm, written since the first commit, against the new file
    /// dialog (FileDialogForm3) that uses them.
    /// </summary>
    public class FileDialogNubeYCarpetasTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "t057c_" + Guid.NewGuid().ToString("N"));

        public FileDialogNubeYCarpetasTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "viejo"));
            Directory.CreateDirectory(Path.Combine(_dir, "nuevo"));
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        // 6. The new dialog, as its load prepares it (SetInitializeData, which LoadData runs on the
        // UI thread): its drive list (a OneDrive or Microsoft 365 folder's contents) has the columns
        // its items' sub-items are named after and drawn by (AddFileViewDriveItem,
        // FileViewDrive_DrawSubItem). The dialog is not shown: under Mono its load on a worker
        // thread can leave a toast owned by that thread, and the window then waits for ever.
        [Fact]
        public void DialogoNuevo_LaListaDeUnaUnidadEnLaNubeTieneSusColumnas()
        {
            using (var loDialogo = new FileDialogForm3(DialogTypes.OpenDialog) { Path = _dir })
            {
                typeof(FileDialogForm3).GetMethod("SetInitializeData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loDialogo, null);
                var loVista = (ListView)typeof(FileDialogForm3).GetProperty("FileViewDrive", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loDialogo);

                Assert.Equal(new[] { "Column_Name", "Column_Type" }, loVista.Columns.Cast<ColumnHeader>().Select(c => c.Name).ToArray());
            }
        }

        // 7. Renaming a folder of the list (ShowFolderManagement_Rename: ParentPath is the folder the
        // list shows, FolderName the item's name) to the name of another folder in it is refused.
        [Fact]
        public void RenombrarEnLaLista_ConElNombreDeOtraCarpetaDeLaLista_NoSeAcepta()
        {
            var laMensajes = new List<string>();
            DialogResult leResultado = DialogResult.None;
            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new FolderManagementForm { ParentPath = _dir, FolderName = "viejo" })
                {
                    typeof(FolderManagementForm).GetProperty("FolderManagementType", BindingFlags.Instance | BindingFlags.NonPublic)
                        .SetValue(loForm, Enum.Parse(typeof(FolderManagementForm).Assembly.GetType("Sage.FileDialog.FolderManagementTypes"), "Rename"));
                    loForm.Show();
                    loForm.Controls.OfType<TextBox>().Single(t => !t.ReadOnly).Text = "nuevo";
                    // The warning is a message box over the form: it is noted and closed.
                    var loTimer = new Timer { Interval = 200 };
                    loTimer.Tick += (s, e) =>
                    {
                        foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => f != loForm && f.Visible).ToList())
                        {
                            laMensajes.Add(loVentana.Text);
                            loVentana.Close();
                        }
                    };
                    loTimer.Start();
                    loForm.AcceptButton.PerformClick();
                    loTimer.Dispose();
                    leResultado = loForm.DialogResult;
                }
                return null;
            }, false);

            Assert.Empty(loResultado.Errores);
            Assert.NotEqual(DialogResult.OK, leResultado);
            Assert.NotEmpty(laMensajes);
        }
    }
}
