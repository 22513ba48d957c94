using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// What the program does after connecting (update state, SQL engine check), the add-ons'
    /// databases and the admin console's server changes. Statements that would reach SQL Server
    /// are captured and cancelled through DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class InicioYAddonsTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly string _cComunes = DB.DbComunes;

        public InicioYAddonsTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB.DbComunes = _cComunes;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        private static object Invocar(object toObjeto, string tcMetodo)
        {
            try
            {
                return toObjeto.GetType().GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toObjeto, null);
            }
            catch (TargetInvocationException ex)
            {
                return ex.InnerException;
            }
        }

        // Updating an add-on's database goes through the groups under the current group's main
        // group; the current group is the one of the common database (COMU0001 is group 0001).
        // The run stops where it needs the add-on being installed, which the test does not give.
        [Fact]
        public void LaActualizacionDeUnAddon_BuscaLosGruposDelGrupoActual()
        {
            Invocar(new sage._50.SetupInstalAddons(), "CopiarBaseDatos");

            Assert.Contains(_lstSql, s => s.Contains("codpripal") && s.EndsWith("WHERE codigo = '0001'"));
        }

        // "Actualizar base de datos del add-on": the add-on's database gets the structure of the
        // new copy before the copy's system tables are copied into it.
        [Fact]
        public void LaBaseDeDatosDelAddon_TomaLaEstructuraDeLaCopiaNueva()
        {
            var loSetup = new sage._50.SetupInstalAddons();
            typeof(sage._50.SetupInstalAddons).GetField("AddonBdCopia", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loSetup, "ADDON1TMP");
            typeof(sage._50.SetupInstalAddons).GetField("AddonBaseDatos", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loSetup, "ADDON1");

            Invocar(loSetup, "CompararBaseDatos");

            Assert.Contains(_lstSql, s => s.Contains("N'ALTER TABLE [ADDON1].[dbo].'") && s.Contains("FROM [ADDON1TMP].INFORMATION_SCHEMA.COLUMNS o") && s.EndsWith("EXEC (@sql);"));
        }

        // The update state comes from the mark that launching an update sets and the installer
        // clears (ACTUA_S50's "_Actualizando"); the scheduled automatic starts ask it.
        [Fact]
        public void ElEstadoDeLaActualizacion_SeLeeDeLaMarcaDeActualizacion()
        {
            FUNCTIONS._Ejecutando_Actualizacion("sage.50.update");

            Assert.Contains(_lstSql, s => s.Contains("[COMU0001].dbo.VARIABLE") && s.EndsWith("WHERE VARIABLE = 'ACTUA_S50'"));
        }

        // At start (main_s50) an engine older than the minimum is warned of for 7 days, counted
        // from the first warning, which is recorded; only then does the program close. (Mono's
        // message box draws its text, so only its title is seen.)
        [Fact]
        public void UnMotorAntiguo_SeAvisaConLosDiasQueQuedan()
        {
            string lcMinima = (string)typeof(sage._50.main_s50).GetField("SQL_MINIMUM_VERSION", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            string lcVersion = DB._VersionMotor;
            bool llLogin = EW_GLOBAL._lLoginFinalizado;
            DB._VersionMotor = "11.00.7001";
            // The start comes before the login: its messages are the standard message box.
            EW_GLOBAL._lLoginFinalizado = false;
            VentanaPrograma.Resultado loResultado;
            try
            {
                // The start runs the check while its splash window is open.
                loResultado = VentanaPrograma.Abrir(() =>
                {
                    using (var loInicio = new System.Windows.Forms.Form { Text = "Inicio" })
                    {
                        loInicio.Show();
                        FUNCTIONS.EvaluarRequisitosMotorBaseDeDatos(lcMinima, 7, true);
                    }
                    return null;
                });
            }
            finally
            {
                DB._VersionMotor = lcVersion;
                EW_GLOBAL._lLoginFinalizado = llLogin;
            }

            Assert.Contains(_lstSql, s => s.StartsWith("insert into [COMU0001].dbo.variable") && s.Contains("'AVISO_MOTORSQL'"));
            Assert.Contains(_lstSql, s => s.Contains("'" + DateTime.Today.ToString("yyyyMMdd") + "'"));
            Assert.Contains(loResultado.Mensajes, m => m.StartsWith("Requisitos"));
        }

        // An add-on whose addon.xml has no ProductName (a value the install never uses) is read
        // and its installation goes on.
        [Fact]
        public void UnAddonSinProductName_SeLeeSuFichero()
        {
            string lcRuta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lcRuta);
            try
            {
                File.WriteAllText(Path.Combine(lcRuta, "addon.xml"), "<Addon><Nombre>ADDON1</Nombre><NombreVisible>Add-on 1</NombreVisible><NombreClase>Addon1.Main</NombreClase><SqlMotor>0</SqlMotor><SqlUsuario>sa</SqlUsuario><Descripcion>Prueba</Descripcion><Libreria>addon1.dll</Libreria></Addon>");
                var loSetup = new sage._50.SetupInstalAddons();
                typeof(sage._50.SetupInstalAddons).GetField("RutaAddon", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loSetup, lcRuta);

                Assert.Equal(true, Invocar(loSetup, "CargarFicheroXml"));
            }
            finally
            {
                Directory.Delete(lcRuta, true);
            }
        }

        // Connecting from outside (main_s50.Connect) with no server connects nothing: the call
        // fails and loads no profile.
        [Fact]
        public void UnaConexionSinServidor_NoSeDaPorConectada()
        {
            string lcConexion = DB.Conexion;
            string lcPerfil = EW_GLOBAL._CodiPerfilCarregat;
            object loSage50 = EW_GLOBAL._GetVariable("wl_sage50");
            try
            {
                DB.Conexion = "";
                EW_GLOBAL._CodiPerfilCarregat = "";

                Assert.False(sage._50.main_s50.Connect("", "sa", "clave", "COMU0001", "guid", false));
                Assert.Equal("", EW_GLOBAL._CodiPerfilCarregat);
            }
            finally
            {
                DB.Conexion = lcConexion;
                EW_GLOBAL._CodiPerfilCarregat = lcPerfil;
                EW_GLOBAL.ValorEnClave_VarGlob("wl_sage50", loSage50);
            }
        }

        // The admin console lists the licence's server changes from the services; a change with
        // no date still shows.
        [Fact]
        public void LaConsola_MuestraLosCambiosDeServidorSinFecha()
        {
            var loPuerto = new TcpListener(IPAddress.Loopback, 0);
            loPuerto.Start();
            int lnPuerto = ((IPEndPoint)loPuerto.LocalEndpoint).Port;
            loPuerto.Stop();
            using (var loServicios = new HttpListener())
            {
                loServicios.Prefixes.Add("http://localhost:" + lnPuerto + "/");
                loServicios.Start();
                loServicios.BeginGetContext(ar =>
                {
                    HttpListenerContext loPeticion = loServicios.EndGetContext(ar);
                    byte[] laRespuesta = Encoding.UTF8.GetBytes("[{\"Fecha\":null,\"Server\":\"SRV01\",\"Sage50serv\":\"\\\\\\\\SRV01\\\\Sage50Serv\"}]");
                    loPeticion.Response.OutputStream.Write(laRespuesta, 0, laRespuesta.Length);
                    loPeticion.Response.Close();
                }, null);
                brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_ServicesSage50_WS", "http://localhost:" + lnPuerto + "/");

                object loConsola = FormatterServices.GetUninitializedObject(typeof(sage._50.Forms.frmConsolaAdmin));
                var loCambios = (List<sage._50.Clases.CambioServidor>)typeof(sage._50.Forms.frmConsolaAdmin)
                    .GetProperty("_CambiosServidor", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loConsola);

                var loCambio = Assert.Single(loCambios);
                Assert.Null(loCambio.Fecha);
                Assert.Equal("SRV01", loCambio.Server);
            }
        }
    }
}
