using System;
using System.Threading;
using System.Windows.Forms;
using brinoria.@global;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The base forms and controls that the add-ons' screens build on read their designer resources
    /// (button images, the preview list's empty lists) from sage.50 as they are created, under Xvfb.
    /// </summary>
    public class ControlesBaseTests
    {
        public ControlesBaseTests()
        {
            // The number separators the program reads from the system on start; the numeric boxes take them.
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
        }

        private static Exception Crear(Func<Control> toCrear)
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try { toCrear(); }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            return loError;
        }

        [Fact]
        public void ElFormularioConBotonSalirSeCrea()
        {
            Assert.Null(Crear(() => new brinoria.formul.Forms.FormSalir()));
        }

        // The maintenance screens' toolbar creates its navigation bar (btNavegacion) with it.
        [Fact]
        public void LaBarraDeMantenimientoConSuNavegacionSeCrea()
        {
            Assert.Null(Crear(() => new brinoria.botones.UserControls.btToolStripMantenimientos()));
        }

        // The maintenance screens' preview list holds the top bar (BarraSuperior) and the browser (BrowserUserControl).
        [Fact]
        public void LaListaPreviaConSuBarraYSuBuscadorSeCrea()
        {
            Assert.Null(Crear(() => new brinoria.formul.UserControls.ListasPreviasMantes()));
        }

        [Fact]
        public void LaRejillaDeMantenimientoSeCrea()
        {
            Assert.Null(Crear(() => new brinoria.objetos.UserControls.Mantegrid()));
        }
    }
}
