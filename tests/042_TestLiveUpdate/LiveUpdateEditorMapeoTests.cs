using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TestLiveUpdate;
using Xunit;

namespace Tests.TestLiveUpdate
{
    /// <summary>FrmEditFileMapping, written since the first commit, against FrmLiveUpdate, its caller.</summary>
    public class LiveUpdateEditorMapeoTests
    {
        // The mapping's editor (FrmLiveUpdate.btnEditFileMapping_Click) edits the multi-line mapping
        // text: Enter in its box starts a new line and does not press Accept.
        [Fact]
        public void EditorDelMapeo_IntroEnElTextoNoAcepta()
        {
            DialogResult leResultado = DialogResult.None;
            bool llEntrada = false;
            string lcTexto = null;
            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                using (var loPrincipal = new FrmLiveUpdate())
                {
                    loPrincipal.Show();
                    var loTimer = new Timer { Interval = 200 };
                    loTimer.Tick += (s, e) =>
                    {
                        var loEditor = Application.OpenForms.OfType<FrmEditFileMapping>().FirstOrDefault();
                        if (loEditor == null) return;
                        loTimer.Stop();
                        var loTexto = loEditor.Controls.OfType<TextBox>().Single();
                        loTexto.Focus();
                        // The key as the form's message loop hands it to the focused box.
                        llEntrada = (bool)typeof(Control).GetMethod("IsInputKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loTexto, new object[] { Keys.Enter });
                        var loMensaje = Message.Create(loTexto.Handle, 0x100, (IntPtr)(int)Keys.Enter, IntPtr.Zero);
                        loTexto.PreProcessMessage(ref loMensaje);
                        leResultado = loEditor.DialogResult;
                        lcTexto = loEditor.GetText();
                        loEditor.DialogResult = DialogResult.Cancel;
                    };
                    loTimer.Start();
                    ((RadioButton)loPrincipal.Controls.Find("rbCreateEntityByFileMapping", true).Single()).Checked = true;
                    ((Button)loPrincipal.Controls.Find("btnEditFileMapping", true).Single()).PerformClick();
                    loTimer.Dispose();
                }
                return null;
            }, false);

            Assert.Empty(loResultado.Errores);
            Assert.NotNull(lcTexto);
            Assert.True(llEntrada);
            Assert.Equal(DialogResult.None, leResultado);
        }
    }
}
