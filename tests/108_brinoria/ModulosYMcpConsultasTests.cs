using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using CallaBex.S50.Features.Features;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The SII module's removal check and the MCP aggregation, each from its own class: statements
    /// are captured and cancelled at DB._SQLEXEC_Before (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class ModulosYMcpConsultasTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly object _oEmpresa = EW_GLOBAL._GetVariable("wc_empresa");

        public ModulosYMcpConsultasTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", _oEmpresa);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        // Removal is refused once any VAT ledger, the two cash-basis ones included, was sent.
        [Fact]
        public void SII_AntesDeDesinstalar_MiraLosDosLibrosDeCriterioDeCaja()
        {
            new SIIFeature()._CanUninstall();

            string lcSql = Assert.Single(_lstSql);
            Assert.Contains("FROM [COMU0001].dbo.IVACJSOPOR WHERE", lcSql);
            Assert.Contains("FROM [COMU0001].dbo.IVACJREPER WHERE", lcSql);
        }

        // A date that does not parse is refused before any query, for either bound.
        [Fact]
        public void Agregacion_ConUnaFechaQueNoEsFecha_SeRechaza()
        {
            var loDA = new MCPAnalysisDA();
            var loEntrada = new MCPAggregateEntityInputDTO { Entity = "sales_invoice", Metric = "total_amount", Aggregation = "sum", DateField = "date" };

            loEntrada.DateRangeFrom = "ayer";
            var loDesde = loDA.AggregateEntity(loEntrada);
            loEntrada.DateRangeFrom = "2024-01-01";
            loEntrada.DateRangeTo = "2024-13-45";
            var loHasta = loDA.AggregateEntity(loEntrada);

            Assert.False(loDesde.Success);
            Assert.Equal("Invalid date_range.from 'ayer'", loDesde.ErrorMessage);
            Assert.False(loHasta.Success);
            Assert.Equal("Invalid date_range.to '2024-13-45'", loHasta.ErrorMessage);
            Assert.Empty(_lstSql);
        }
    }
}
