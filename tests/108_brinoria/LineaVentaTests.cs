using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.docsven;
using brinoria.@global;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Saving a sales document's line: the statement is captured and cancelled before SQL Server.
    /// </summary>
    public class LineaVentaTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;

        public LineaVentaTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
            // No company object is loaded here (its till settings come from the database).
            EW_GLOBAL._Empresa = null;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            EW_GLOBAL._Empresa = _oEmpresa;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        [Fact]
        public void LaLineaGuardaSuCodigoYUnidadesDeAgrupacion()
        {
            var loPresupuesto = new obveVanPRESUP { _Empresa = "01", _Numero = "1" };
            var loLinea = new obveVanLinPRESUP(loPresupuesto);

            loLinea._Save();

            string lcInsert = Assert.Single(_lstSql, s => s.StartsWith("INSERT INTO [2024AB].dbo.D_PRESUV"));
            Assert.Contains("codagrup", lcInsert);
            Assert.Contains("uniagrup", lcInsert);
        }
    }
}
