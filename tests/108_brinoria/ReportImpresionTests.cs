using System;
using System.Data;
using System.IO;
using brinoria.reports;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// A listing's report run through 045's actions on the report engine stand-in.
    /// </summary>
    public class ReportImpresionTests : IDisposable
    {
        private readonly string _cFichero = Path.Combine(Path.GetTempPath(), "t108rep_" + Guid.NewGuid().ToString("N") + ".report");

        public void Dispose()
        {
            File.Delete(_cFichero);
        }

        [Fact]
        public void Imprimir_QuedaComoImpresionYNoComoExportacionXml()
        {
            File.WriteAllText(_cFichero, "");
            var ldtDatos = new DataTable();
            ldtDatos.Columns.Add("codigo");
            ldtDatos.Rows.Add("A1");
            var loReport = new Report("Listado", "listado", ldtDatos, Report.TipoReport.Dinamico);
            ((ReportDinamicoPath)loReport._Path)._PathFile = _cFichero;
            string lcFichero = "";

            loReport._ExecuteAction(ref lcFichero, Report.ReportAction.prn);

            Assert.Equal(Report.ReportAction.prn, loReport._ReportAction);
        }
    }
}
