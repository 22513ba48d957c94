using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using brinoria.db;
using brinoria.@global;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The cloud services' connection (network log, installation link, connector log, the
    /// service's web) and the cash payments book of the tax books. Statements are
    /// captured and cancelled at DB._SQLEXEC_Before (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class ServiciosCloudYMetalicoTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, string> _oAliasDBEjer = DB._oAliasDBEjer;

        public ServiciosCloudYMetalicoTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2024", "[2024AB].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            DB._oAliasDBEjer = _oAliasDBEjer;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        /// <summary>An interface's calls, recorded by name; each answers null.</summary>
        private sealed class Registro : RealProxy
        {
            public readonly List<IMethodCallMessage> Llamadas = new List<IMethodCallMessage>();

            public Registro(Type toInterfaz) : base(toInterfaz) { }

            public override IMessage Invoke(IMessage msg)
            {
                var loLlamada = (IMethodCallMessage)msg;
                Llamadas.Add(loLlamada);
                return new ReturnMessage(null, null, 0, loLlamada.LogicalCallContext, loLlamada);
            }
        }

        [Fact]
        public void ConexionConLaRed_SeRegistraConUnTipoQueLaListaDeComunicacionesNoDaAOtra()
        {
            // The network onboarding logs a company's connection in SN_SINCLOG (its data access
            // writes the type as TIPOSINC).
            var loDatos = new Registro(typeof(CallaBex.S50.SageNetwork.DataAccess.ISageNetworkOnboardingDA));
            Type loTipoBU = typeof(CallaBex.S50.SageNetwork.DataAccess.ISageNetworkOnboardingDA).Assembly.GetType("CallaBex.S50.SageNetwork.Negocio.SageNetworkOnboardingBU");
            object loBU = Activator.CreateInstance(loTipoBU, BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { new Registro(typeof(brinoria.usuario.IUsuario)).GetTransparentProxy(), loDatos.GetTransparentProxy(), new Registro(typeof(brinoria.ewbase.interficies.IGrupoEmpresa)).GetTransparentProxy() }, null);
            loTipoBU.GetMethod("saveLogDatos").Invoke(loBU, new object[] { "01" });
            int lnTipo = (int)Assert.Single(loDatos.Llamadas, l => l.MethodName == "InsertLogDatos").Args[1];

            // The communications log names each type it knows; this one must not read as another.
            string lcListado = (string)typeof(brinoria.listados.Listados.RegistroComunicacionesSC).GetMethod("GetSqlQuery", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(brinoria.listados.Listados.RegistroComunicacionesSC)), null);
            Assert.Contains("WHEN sinc.tiposinc = 4 THEN 'Desconexión de Automatizar cobros'", lcListado);
            Assert.DoesNotContain("WHEN sinc.tiposinc = " + lnTipo + " THEN", lcListado);
        }

        [Fact]
        public void PaginaDeServiciosCloud_PreguntaSiLaInstalacionEstaConectadaPorElEnlaceDelGrupoPrincipal()
        {
            // A company not connected to the cloud services shows the Sage Home panel only when the
            // installation is: connecting stores the organisation in the main group's gruposemp
            // row (sn_orgid), which the installation check reads.
            var loResultado = VentanaPrograma.Abrir(() => new brinoria.empresa.UserControls.EmpresaPaginaServiciosCloudGeneral(new brinoria.empresa.Empresa()));
            VentanaPrograma.Escribir(_oSalida, loResultado);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));

            Assert.Empty(loResultado.Errores);
            Assert.Contains("SELECT TOP 1 codpripal FROM [zallaviasys].dbo.gruposemp WHERE codigo = '0001'", _lstSql);
            Assert.Equal("SELECT sn_orgid FROM [ZALLAVIASYS].[dbo].[gruposemp] WHERE codigo = @grupo", _lstSql.Last());
        }

        [Fact]
        public void BotonLogServiciosCloud_EnciendeElLogDelConectorYLoMuestra()
        {
            // The admin console's "Log servicios cloud" button switches the connector's log on and
            // shows it; switched off, it would only say that there is no log file.
            object loConsola = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(sage._50.Forms.frmConsolaAdmin));
            try
            {
                var loResultado = VentanaPrograma.Abrir(() => typeof(sage._50.Forms.frmConsolaAdmin).GetMethod("ewbtnLogServiciosCloud_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                                                                 .Invoke(loConsola, new object[] { null, EventArgs.Empty }));
                VentanaPrograma.Escribir(_oSalida, loResultado);

                Assert.True(LoggerHelper.IsLoggingEnabled());
                Assert.Empty(loResultado.Errores);
                Assert.DoesNotContain(loResultado.Mensajes, m => m.Contains("DorneNoConnector.log"));
            }
            finally
            {
                LoggerHelper.ForceDisableLogging();
                LoggerHelper.ResetLogStatus();
            }
        }

        [Fact]
        public void BotonAutomatizarCobros_AbreLaAppDelServicioEnElEntornoDelPrograma()
        {
            // The shell is handed the address to open; Mono first runs it as a program found on the
            // PATH, so a script at that path records that it was asked for (no host is called).
            string lcCarpeta = Path.Combine(Path.GetTempPath(), "t108url_" + Guid.NewGuid().ToString("N"));
            string lcAbierta = Path.Combine(lcCarpeta, "abierta");
            string lcApp = Path.Combine(lcCarpeta, "https:", "portal.vendor.example", "app");
            Directory.CreateDirectory(Path.GetDirectoryName(lcApp));
            File.WriteAllText(lcApp, "#!/bin/sh\necho \"$0\" > '" + lcAbierta + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x '" + lcApp + "'").WaitForExit();
            string lcPath = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", lcCarpeta + Path.PathSeparator + lcPath);
            try
            {
                // The connector checks the internet first: the fixture answers it from this machine.
                using (new Tests.SageDorneNoConnectorOnPremise.DorneNoConnectivity())
                {
                    // (The page's own texts are in a .resx that the tree lacks; the button needs none.)
                    object loPagina = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(CallaBex.S50.SageNetwork.Visual.UserControls.EmpresaPaginaSageNetworkUC));
                    var loResultado = VentanaPrograma.Abrir(() => typeof(CallaBex.S50.SageNetwork.Visual.UserControls.EmpresaPaginaSageNetworkUC)
                        .GetMethod("btSageConnectWeb_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loPagina, new object[] { null, EventArgs.Empty }));
                    VentanaPrograma.Escribir(_oSalida, loResultado);
                }
                for (int i = 0; i < 50 && !File.Exists(lcAbierta); i++)
                    System.Threading.Thread.Sleep(100);

                // No environment set in config.ini: production, whose app address the connector gives.
                Assert.True(File.Exists(lcAbierta), "the environment's app address was not opened");
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", lcPath);
                Directory.Delete(lcCarpeta, true);
            }
        }

        [Fact]
        public void CobrosEnMetalicoDelLibro_TraenLaIdentificacionDelPagador()
        {
            var loDA = new CallaBex.S50.Modelos.DataAccess.Clases.ModeloFiscalLibrosBaseDA();

            // The BATUZ book reads the year's cash collections, with each payer's country...
            DataTable ldtDatos = null;
            loDA.ConsultaCobrosEnMetalico(ref ldtDatos, "2024", "BATUZ");
            string lcLineas = Assert.Single(_lstSql, s => s.Contains("[2024AB].dbo.asientos a"));
            Assert.Contains("AS cod_pais", lcLineas);
            Assert.Contains("AS letra_pais", lcLineas);

            // ...into rows that hold what the book writes into them once earlier sends exist (a
            // year without a database of its own gives no collections, but the same table).
            loDA.ConsultaCobrosEnMetalico(ref ldtDatos, "1999", "BATUZ");
            Assert.All(new[] { "nombre2", "idfiscal", "cod_pais", "letra_pais", "fecha_envio" }, c => Assert.Contains(c, ldtDatos.Columns.Cast<DataColumn>().Select(d => d.ColumnName)));
        }
    }
}
