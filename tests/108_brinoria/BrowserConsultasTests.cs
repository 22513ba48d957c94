using System;
using System.Collections.Generic;
using brinoria.db;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The browser's query built from its configuration (brinoria.formul.Clases.Browser and its
    /// BrowserData). Statements that would reach SQL Server are captured and cancelled through
    /// DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class BrowserConsultasTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();

        public BrowserConsultasTests()
        {
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        // A custom query whose column list holds a subquery with its own ORDER BY (TOP 1 ... ORDER
        // BY) and no ORDER BY of its own: printing the browser (_ExecuteClone, as the print button
        // does) sends the whole query inside the sqlresult wrapper.
        [Fact]
        public void ConsultaPersonalizadaConOrderByEnSubconsulta_SeEnviaEntera()
        {
            const string lcConsulta = "SELECT c.codigo, (SELECT TOP 1 a.fecha FROM albaranes a WHERE a.cliente = c.codigo ORDER BY a.fecha DESC) AS ultima FROM clientes c";
            using (var loBrowser = new brinoria.formul.Clases.Browser())
            {
                loBrowser._Clave = "codigo";
                loBrowser._ClavePrimaria = "codigo";
                loBrowser._ConsultaPersonalizada = lcConsulta;
                loBrowser._Load();

                loBrowser._ExecuteClone(false, 100);
            }

            Assert.Contains(_lstSql, s => s.StartsWith("Select * From (" + lcConsulta + ") as sqlresult"));
        }
    }
}
