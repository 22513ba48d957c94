using System;
using System.Data;
using System.IO;
using System.Text;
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

        // A document report's data connection reads back as written after the report file is
        // read and written again, as the data provider does when the designer adds a column.
        [Fact]
        public void LaConexionDelInforme_SeLeeIgualTrasReescribirSuFichero()
        {
            var ldtDatos = new DataTable();
            ldtDatos.Columns.Add("codigo");
            var loConfig = new DataTrasp.Config { _ConnectionString = Convert.ToBase64String(Encoding.Default.GetBytes("Data Source=SERVIDOR")) };
            var loReport = new Report("Factura", "factura", ldtDatos, Report.TipoReport.Dinamico) { _DataTrasp = new DataTrasp { _DataTraspConfig = loConfig, _GlobalVar = new DataTable() } };

            loReport._ResultSerialize();
            Utils._GetReport()._ResultSerialize();

            Assert.Equal(loConfig._ConnectionString, Utils._GetReport()._DataTrasp._DataTraspConfig._ConnectionString);
        }
    }
}
