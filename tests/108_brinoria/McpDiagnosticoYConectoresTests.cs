using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using brinoria.db;
using brinoria.@global;
using brinoria.DiagnosticoAutomatico;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;
using CallaBex.S50.S50Update.Classes;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The MCP aggregations, the users' diagnostic, the config file and the update library, each
    /// from its caller: statements are captured and cancelled at DB._SQLEXEC_Before (no SQL Server
    /// here); files go to a folder of their own.
    /// </summary>
    [Collection("Sesion108")]
    public class McpDiagnosticoYConectoresTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly object _oEmpresa = EW_GLOBAL._GetVariable("wc_empresa");
        private readonly string _cRaiz = Path.Combine(Path.GetTempPath(), "h1_" + Guid.NewGuid().ToString("N"));

        public McpDiagnosticoYConectoresTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            DB._SQLEXEC_Before += Capturar;
            Directory.CreateDirectory(_cRaiz);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", _oEmpresa);
            Directory.Delete(_cRaiz, true);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        private string Agregar(string tcEntidad, string tcAgrupar, bool tlFiltroArticulo)
        {
            var loEntrada = new MCPAggregateEntityInputDTO { Entity = tcEntidad, Metric = "total_amount", Aggregation = "sum", DateField = "date", GroupBy = tcAgrupar };
            if (tlFiltroArticulo)
                loEntrada.Filters.Add(new MCPAggregationFilterDTO { Field = "item_id", Operator = "eq", Value = "ART1" });
            new MCPAnalysisDA().AggregateEntity(loEntrada);
            return Assert.Single(_lstSql);
        }

        // With an item filter the lines are joined: the amount is the item's lines, not the
        // header total once per line.
        [Fact]
        public void FacturasCompra_ConFiltroDeArticulo_SumanLasLineas()
        {
            string lcSql = Agregar("purchase_invoice", "none", true);

            Assert.Contains("SUM(d.IMPORTE)", lcSql);
            Assert.DoesNotContain("TOTALDOC", lcSql);
        }

        // Two delivery notes billed on one invoice with equal totals stay two rows.
        [Fact]
        public void FacturasCompra_SinFiltro_CadaAlbaranCuentaUnaVez()
        {
            string lcSql = Agregar("purchase_invoice", "supplier", false);

            Assert.Contains("c.EMPRESA, c.NUMERO, c.FACTURA, c.PROVEEDOR", lcSql);
        }

        [Fact]
        public void PedidosPorCliente_ConFiltroDeArticulo_SumanLasLineas()
        {
            string lcSql = Agregar("sales_order", "customer", true);

            Assert.Contains("SUM(d.IMPORTE)", lcSql);
            Assert.DoesNotContain("SUM(c.TOTALDOC)", lcSql);
        }

        // A users' query that cannot run is no proof that every user was validated.
        [Fact]
        public void UsuariosCreadosExternamente_SinConsulta_NoDaCorrecto()
        {
            var loResultados = new UsuariosCreadosExternamente().Ejecutar().ToList();

            var loResultado = Assert.Single(loResultados);
            Assert.Equal(TipoResultadoPruebaDiagnostica.Warning, loResultado.Resultado);
        }

        // A tag with an empty value fails, and the tags after it are still written.
        [Fact]
        public void ConfigIni_TrasUnaEtiquetaVacia_GuardaLasSiguientes()
        {
            string lcFichero = Path.Combine(_cRaiz, "config.ini");
            File.WriteAllText(lcFichero, "[A]\nuno\n[B]\ndos\n[C]\ntres\n");
            var loConfig = new ConfigINI();
            loConfig._Load(_cRaiz, "config.ini");
            loConfig._Propiedad("[B]", "");
            loConfig._Propiedad("[C]", "nuevo");

            bool lbGuardado = loConfig._Save(_cRaiz, "config.ini");

            Assert.False(lbGuardado);
            Assert.Contains("[C]" + Environment.NewLine + "nuevo", File.ReadAllText(lcFichero));
        }

        // Of two listed delivery notes the user ticks only the first: the in-use lock of the
        // other, which is not deleted, stays.
        [Fact]
        public void DocumentosIncompletos_SoloBorraLosBloqueosDeLosMarcados()
        {
            var loDocumento = new brinoria.Diagnostico.TipoDocumentoAlbaranVenta();
            var ldt = new DataTable();
            foreach (string lcColumna in new[] { "TIPO", "TABLA", "CLAVE", "Key" })
                ldt.Columns.Add(lcColumna);
            ldt.Rows.Add("C_ALBVEN", "C_ALBVEN", "202401MARCADO", "k1");
            ldt.Rows.Add("C_ALBVEN", "C_ALBVEN", "202401NOMARCADO", "k2");
            typeof(brinoria.Diagnostico.TipoDocumento).GetField("_oData", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loDocumento, ldt);
            loDocumento._Keys = new List<string> { "k1" };

            typeof(brinoria.Diagnostico.EliminarDocumentosIncompletos).GetMethod("DeleteEnUso", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new brinoria.Diagnostico.EliminarDocumentosIncompletosVentas(), new object[] { new List<brinoria.Diagnostico.TipoDocumento> { loDocumento } });

            string lcSql = Assert.Single(_lstSql, s => s.Contains("EN_USO"));
            Assert.Contains("202401MARCADO", lcSql);
            Assert.DoesNotContain("NOMARCADO", lcSql);
        }

        private S50UpdateLibrary Servidor(string tcCopiaEnCurso, out string tcCopiaAnterior)
        {
            string lcServidor = Path.Combine(_cRaiz, "servidor");
            string lcLibrerias = Path.Combine(lcServidor, "librerias");
            tcCopiaAnterior = Path.Combine(lcLibrerias, "update.backup.v1");
            Directory.CreateDirectory(tcCopiaAnterior);
            Directory.CreateDirectory(Path.Combine(_cRaiz, "terminal"));
            Directory.CreateDirectory(Path.Combine(lcServidor, "TEMP"));
            File.WriteAllText(Path.Combine(lcServidor, "TEMP", "update.inf"), Path.Combine(lcLibrerias, tcCopiaEnCurso));
            return new S50UpdateLibrary(Path.Combine(_cRaiz, "terminal"), lcServidor);
        }

        // Another process is updating the server (its control file names a backup written just
        // now): this run leaves the backups alone.
        [Fact]
        public void ActualizarServidor_ConOtraActualizacionEnCurso_NoBorraCopias()
        {
            var loLibreria = Servidor("update.backup.v2", out string lcCopiaAnterior);
            Directory.CreateDirectory(Path.Combine(_cRaiz, "servidor", "librerias", "update.backup.v2"));

            loLibreria.UpdateServer();

            Assert.True(Directory.Exists(lcCopiaAnterior));
        }

        // A control file left by an update whose backup no longer exists does not mean an update
        // is running, so it does not block the start.
        [Fact]
        public void ActualizarTerminal_ConFicheroDeControlHuerfano_NoSeDaPorActualizando()
        {
            var loLibreria = Servidor("update.backup.v9", out _);

            bool lbActualizando = (bool)typeof(S50UpdateLibrary)
                .GetMethod("IsUpdating", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(loLibreria, null);

            Assert.False(lbActualizando);
        }
    }
}
