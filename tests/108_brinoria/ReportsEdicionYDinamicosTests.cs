using System;
using System.Data;
using System.IO;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Editing a standard report (045's Report, the edit action), under Xvfb. The
    /// designer is looked up under the common program files, which Mono gives as "": a file of
    /// that name stands for it in the current folder (made by touch, as Mono's path mapping would
    /// put it in a folder). Mono has no file ACLs, so the step stops before starting it.
    /// </summary>
    public class ReportsEdicionYDinamicosTests
    {
        // The report of the server's base folder is copied, writable, to its customised folder.
        [Fact]
        public void AlEditarUnReportEstandar_SeCopiaEditableASusPersonalizados()
        {
            string lcServidor = Path.Combine(Path.GetTempPath(), "t108r_" + Guid.NewGuid().ToString("N"));
            string lcReports = Path.Combine(lcServidor, "reports", "brinoria.reports");
            Directory.CreateDirectory(Path.Combine(lcReports, "base"));
            File.WriteAllText(Path.Combine(lcReports, "base", "factura.srptpl"), "<report/>");
            string lcDisenador = @"Sage Report Designer 2007\SageReportDesigner.exe";
            using (var loTouch = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("touch", "\"" + lcDisenador + "\"") { UseShellExecute = false }))
                loTouch.WaitForExit();
            try
            {
                VentanaPrograma.Abrir(() =>
                {
                    new brinoria.reports.Report("factura.srptpl", new DataTable()) { _PathServer = lcServidor }._OpenEditor();
                    return null;
                });

                string lcPersonal = Path.Combine(lcReports, "personalizados", "factura.srptpl");
                Assert.True(File.Exists(lcPersonal));
                Assert.False(new FileInfo(lcPersonal).IsReadOnly);
                Assert.False(File.Exists(Path.Combine(lcReports, "personalizados", "factura(BASE).srptpl")));
            }
            finally
            {
                File.Delete(lcDisenador);
                foreach (string lcFichero in Directory.GetFiles(lcServidor, "*", SearchOption.AllDirectories))
                    File.SetAttributes(lcFichero, FileAttributes.Normal);
                Directory.Delete(lcServidor, true);
            }
        }

        // A dynamic report is created from the base template under the name asked for, not the
        // report's current file name.
        [Fact]
        public void UnInformeDinamicoSeCreaConElNombrePedido()
        {
            string lcServidor = Path.Combine(Path.GetTempPath(), "t045d_" + Guid.NewGuid().ToString("N"));
            string lcBase = Path.Combine(lcServidor, "reports", "brinoria.reports", "base");
            Directory.CreateDirectory(lcBase);
            File.WriteAllText(Path.Combine(lcBase, "template.template"), "<report/>");
            string lcNombre = "t045d_" + Guid.NewGuid().ToString("N") + ".srptpl";
            string lcPath = null;
            try
            {
                var loReport = new brinoria.reports.Report("Ventas", "informe.srptpl", new DataTable(), brinoria.reports.Report.TipoReport.Dinamico) { _PathServer = lcServidor };

                lcPath = loReport._CreateDinamycReport(lcNombre);

                Assert.EndsWith(lcNombre, lcPath);
                Assert.Equal("<report/>", File.ReadAllText(lcPath));
            }
            finally
            {
                if (!string.IsNullOrEmpty(lcPath))
                    File.Delete(lcPath);
                Directory.Delete(lcServidor, true);
            }
        }

        // A value with thousands dots that the culture cannot read at once is still added to the
        // running total.
        [Fact]
        public void AcumulaSumaTambienLosImportesConPuntosDeMillar()
        {
            System.Globalization.CultureInfo loCultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                var loFunciones = new brinoria.reports.Funciones();
                loFunciones.Acumula("10");
                Assert.Equal(1234.56m, loFunciones.Acumula("1.234.56"));

                Assert.Equal(1244.56m, loFunciones.Acumulado());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = loCultura;
            }
        }
    }
}
