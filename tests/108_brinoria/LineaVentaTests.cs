using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Caching;
using brinoria.db;
using brinoria.docsven;
using brinoria.@global;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Saving a sales document's line: the statement is captured and cancelled before SQL Server.
    /// </summary>
    [Collection("Sesion108")]
    public class LineaVentaTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        // The quotation lines' columns (D_PRESUV), which the line writes only where its table has them.
        private const string _cEsquema = "SELECT * FROM [2024AB].INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'D_PRESUV' ORDER BY ORDINAL_POSITION";

        public LineaVentaTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
            // No company object is loaded here (its till settings come from the database).
            EW_GLOBAL._Empresa = null;
            var ldtColumnas = new DataTable();
            foreach (string lcColumna in new[] { "COLUMN_NAME", "DATA_TYPE", "CHARACTER_MAXIMUM_LENGTH", "NUMERIC_PRECISION", "COLUMN_DEFAULT" })
                ldtColumnas.Columns.Add(lcColumna);
            foreach (string lcColumna in new[] { "EMPRESA", "NUMERO", "LETRA", "LINIA", "ARTICULO", "UNIDADES", "CODAGRUP", "UNIAGRUP", "GUID_ID", "CREATED", "MODIFIED" })
                ldtColumnas.Rows.Add(lcColumna, "char", "10", null, null);
            DB._DeleteSchema("GESTION", "D_PRESUV");
            DB._SetTimeCacheTo(1);
            MemoryCache.Default.Set(_cEsquema, ldtColumnas, DateTimeOffset.Now.AddMinutes(1));
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            MemoryCache.Default.Remove(_cEsquema);
            DB._DeleteSchema("GESTION", "D_PRESUV");
            EW_GLOBAL._Empresa = _oEmpresa;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = tcSql == _cEsquema;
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

        // An invoice line cloned into its note without stock checking (SaveLineaAlbaran) keeps
        // the source's stock calculation type, not the one its new article started with.
        [Fact]
        public void ClonarSinStock_ConservaElTipoDeCalculoDelOrigen()
        {
            var loPresupuesto = new obveVanPRESUP { _Empresa = "01", _Numero = "1" };
            loPresupuesto.GetType().BaseType.GetField("_llSinControlStockClonar", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loPresupuesto, true);
            var loOrigen = new obveVanLinPRESUP(loPresupuesto);
            loOrigen._oArticulo._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Series;
            var loLinea = new obveVanLinPRESUP(loPresupuesto);

            typeof(Docsven.obveVanLin).GetMethod("_Clonar", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loLinea, new object[] { loOrigen, false });

            Assert.Equal(velnetor.Stock.TipoCalculo.Series, loLinea._oArticulo._Stock._TipoCalculo);
        }
    }
}
