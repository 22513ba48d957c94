using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using Xunit;
using Xunit.Abstractions;

namespace Tests.brinoriadb
{
    /// <summary>
    /// DB's shared members as their first-commit callers use them: statements are
    /// captured and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class MiembrosCompartidosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB, _oAliasDBEjer = DB._oAliasDBEjer;
        private readonly string _cEjercicio = DB.Ejercicio_EW;
        private readonly brinoria.usuario.Usuario _oSesion = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_usuario", "wc_empresa", "wc_any", "wl_normal", "wa_consolid" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));
        private static readonly string[] _aAlias = { "GESTION", "COMUNES", "ZALLAVIASYS", "2024AB" };

        public MiembrosCompartidosTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "ZALLAVIASYS", "[ZALLAVIASYS].dbo." } };
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2023", "[2023AB].dbo." }, { "2024", "[2024AB].dbo." } };
            DB.Ejercicio_EW = "2024";
            foreach (string lcAlias in _aAlias)
                DB._RefreshShema(lcAlias);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wl_normal", false);
            EW_GLOBAL.ValorEnClave_VarGlob("wa_consolid", new[] { "01" });
            sage._50.main_s50.RegisterTypesDependencyInjector();
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            foreach (string lcAlias in _aAlias)
                DB._RefreshShema(lcAlias);
            DB._oAliasDB = _oAliasDB;
            DB._oAliasDBEjer = _oAliasDBEjer;
            DB.Ejercicio_EW = _cEjercicio;
            brinoria.usuario.Usuario._This = _oSesion;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        // 1. The customers' ranking over several years leaves out the invoices of sundry customers
        // with a sub-select marked @SEL, which SQLExecEjer turns into a plain SELECT (the year's
        // column goes on the outer select list only); the monthly comparison's pivot likewise.
        [Fact]
        public void RankingYComparativoDeVariosEjercicios_ElSubselectMarcadoLlegaComoSelect()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
            foreach (brinoria.listados.Clases.Listados loListado in new brinoria.listados.Clases.Listados[] { new brinoria.listados.Listados.ClientesRanking(), new brinoria.listados.Listados.ComparativoMensual() })
            {
                loListado._ConvertVisualFiltersOptionsToObjects(new Dictionary<string, object>(), new Dictionary<string, object>());
                loListado._Ejercicios = new[] { "2023", "2024" };
                Record.Exception(() => loListado._DataTable());
            }

            Assert.Contains(_lstSql, s => s.Contains("AND c.factura NOT IN (SELECT factura FROM [2024AB].dbo.ENTRE_CL WHERE n_factura <> '')"));
            Assert.Contains(_lstSql, s => s.Contains("AND c.factura NOT IN (SELECT factura FROM [2023AB].dbo.entre_cl WHERE factura <> '' AND n_factura <> '')"));
            Assert.DoesNotContain(_lstSql, s => s.Contains("@SEL"));
        }

        // 2. An error the program logs (EWException) goes to the console's incident log
        // (ZALLAVIASYS!LOG_ERROR); when that row is not written, _Log goes on to the log file and
        // the system's event log.
        [Fact]
        public void ErrorNoEscritoEnLaBaseDeDatos_SeEscribeEnElFichero()
        {
            var loError = new brinoria.ewbase.Clases.EWException("Prueba de incidencia");

            Assert.False(loError._LogDB());
            Assert.Contains(_lstSql, s => s.StartsWith("INSERT INTO [ZALLAVIASYS].dbo.[log_error]"));
        }

        // 3. More than 500 serials are checked through the work table _TEMPSER, made in the
        // company's database by SELECT INTO (no cached list knows it yet).
        [Fact]
        public void MasDe500Series_SeCompruebanEnLaTablaDeTrabajo()
        {
            brinoria.serie.Serie._Disponibles(Enumerable.Range(1, 501).Select(n => "S" + n));

            Assert.Contains("SELECT SERIE INTO[2024AB].dbo._TEMPSER FROM [COMU0001].dbo.COMPRAS WHERE 1=2 ", _lstSql);
            Assert.Contains(_lstSql, s => s.Contains(" COMPRAS INNER JOIN [2024AB].dbo._TEMPSER TMP ON COMPRAS.SERIE = TMP.SERIE"));
        }
    }
}
