using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brinoria.formul.UserControls;
using brinoria.@global;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The browser's column filters (FrameFilter), built as the browser builds one per column of
    /// its result (BrowserUserControl._CargarFiltros), give the condition the browser adds to its
    /// query. Built on an STA thread under Xvfb; no statement is sent.
    /// </summary>
    public class FiltrosBuscadorTests
    {
        public FiltrosBuscadorTests()
        {
            // The number separators the program reads from the system on start; the numeric boxes take them.
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
        }

        // A float column (Double) is filtered by the number typed in its number box: the browser's
        // query gets "PRECIO = 5", not nothing.
        [Fact]
        public void ColumnaDouble_ElNumeroTecleadoLlegaALaCondicion()
        {
            string lcWhere = null;
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try
                {
                    var loVentana = new Form();
                    try
                    {
                        var loFiltro = new FrameFilter();
                        loFiltro.Name = "PRECIO";
                        loFiltro._ConditionsVisible = true;
                        loFiltro._Campo = "PRECIO";
                        loFiltro._Alias = "PRECIO";
                        loFiltro._Tipo = typeof(double).Name;
                        // As the browser places it in its filters panel, on its shown screen.
                        loVentana.Controls.Add(loFiltro);
                        loVentana.Show();
                        // Its condition stays on the list's first row, "=   Es igual a", as Windows Forms
                        // leaves a bound list; Mono leaves it on none.
                        ((ComboBox)typeof(FrameFilter).GetField("ewcomboboxCondicion", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loFiltro)).SelectedIndex = 0;
                        loFiltro.ewcheckboxTitulo.Checked = true;
                        ((Control)typeof(FrameFilter).GetField("ewtextboxNumero", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loFiltro)).Text = "5";
                        lcWhere = loFiltro._Where(false);
                    }
                    finally
                    {
                        loVentana.Close();
                        loVentana.Dispose();
                    }
                }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();

            Assert.Null(loError);
            Assert.Equal("PRECIO = 5", lcWhere);
        }
    }
}
