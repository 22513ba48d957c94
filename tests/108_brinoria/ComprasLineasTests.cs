using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.db;
using brinoria.docscompra;
using brinoria.@global;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Saving a purchase document's line. No SQL Server here: each statement is captured and
    /// cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class ComprasLineasTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();

        public ComprasLineasTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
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

        // A new line is inserted with its id and creation date, which reopening the document reads.
        [Fact]
        public void LineaNueva_SeInsertaConSuIdYFechaDeCreacion()
        {
            var loDocumento = new ewDocCompraDEPOSITO();
            loDocumento._Numero = "7";
            new DocsCompra.ewDocCompraLin(loDocumento)._Save(true);

            string lcInsert = _lstSql.Single(s => s.StartsWith("INSERT INTO [2024AB].dbo.D_DEPCOM"));
            Assert.Contains(", guid_id, created,", lcInsert);
            Assert.Contains(", @guid_id, @created,", lcInsert);
        }
    }
}
