using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests.GardenixGestDoc
{
    /// <summary>
    /// ListViewItemComparer, written since the first commit, against the document manager's panel
    /// that sorts its lists with it.
    /// </summary>
    public class GestDocOrdenListasTests : EnElPrograma
    {
        // Clicking the "Fecha de modificación" column of the documents list orders its rows by date
        // (the panel writes them dd/MM/yyyy).
        [Fact]
        public void ListaDeDocumentos_LaColumnaDeFechaOrdenaPorFecha()
        {
            Programa._CargarGestDoc(out _);
            string[] laOrden = null;
            Exception loError = Programa.EnHiloUI(() =>
            {
                using (var loPanel = new gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc())
                {
                    var loLista = (ListView)loPanel.Controls.Find("ewListViewGestDoc", true).Single();
                    // The list's window, which sorting needs, as on the screen.
                    Assert.NotEqual(IntPtr.Zero, loLista.Handle);
                    // Name, modification date, extension and creation date, as the panel adds a document.
                    foreach (string[] laFila in new[] { new[] { "A", "05/03/2024", "pdf", "01/01/2023" }, new[] { "B", "20/01/2024", "pdf", "01/01/2023" }, new[] { "C", "10/12/2023", "pdf", "01/01/2023" } })
                        loLista.Items.Add(new ListViewItem(laFila));
                    typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loLista, new object[] { new ColumnClickEventArgs(1) });
                    laOrden = loLista.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                }
            });

            Assert.Null(loError);
            Assert.Equal(new[] { "C", "B", "A" }, laOrden);
        }
    }
}
