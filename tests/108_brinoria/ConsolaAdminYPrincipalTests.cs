using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The admin console's start, and the main window's hourly library check and desktop image.
    /// Statements are captured and cancelled at DB._SQLEXEC_Before (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class ConsolaAdminYPrincipalTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly object _oIniServidor = EW_GLOBAL._GetVariable("wc_iniservidor");
        private readonly object _oCodUsuario = EW_GLOBAL._GetVariable("wc_usuario");
        private readonly bool _lLogin = EW_GLOBAL._lLoginFinalizado;

        public ConsolaAdminYPrincipalTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", _oIniServidor);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", _oCodUsuario);
            EW_GLOBAL._lLoginFinalizado = _lLogin;
        }

        // With a window of the program open and the login not finished, messages come in the
        // standard box, which the step closes.
        private static object ConVentanaAbierta(Func<object> toPaso)
        {
            EW_GLOBAL._lLoginFinalizado = false;
            using (var loAbierta = new Form { Text = "Principal" })
            {
                loAbierta.Show();
                return toPaso();
            }
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        // Only SUPERVISOR enters the console: for another user it says so and closes, and reads
        // nothing more (no start-up tags of CONFIGINI, no browser over them).
        [Fact]
        public void Consola_OtroUsuarioQueSupervisor_SeCierraSinLeerLaConfiguracion()
        {
            // The session's user is the program's own, SAGESYSTEM.
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            _lstSql.Clear();

            var loResultado = VentanaPrograma.Abrir(() => ConVentanaAbierta(() => new sage._50.Forms.frmConsolaAdmin().IsDisposed));
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(true, loResultado.Estado);
            Assert.DoesNotContain(_lstSql, s => s.Contains("CONFIGINI"));
        }

        // The hourly library check runs in a worker; when it fails (no server folder), the window
        // shows no restart warning and goes on.
        [Fact]
        public void ComprobacionDeLibrerias_QueFalla_NoRompeLaVentana()
        {
            object loVentana = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(sage._50.Forms.frmPrincipal));
            var loFallo = new RunWorkerCompletedEventArgs(null, new DirectoryNotFoundException(), false);

            var loResultado = VentanaPrograma.Abrir(() => typeof(sage._50.Forms.frmPrincipal).GetMethod("_oCheckLibrerias_RunWorkerCompleted", BindingFlags.Instance | BindingFlags.NonPublic)
                                                             .Invoke(loVentana, new object[] { null, loFallo }));
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
        }

        // A desktop image is copied into the user's graphics folder (UserGraf) under its own name;
        // where a different image already has that name there, the user is asked before it is
        // overwritten.
        [Fact]
        public void ImagenDelEscritorio_ConOtraDistintaDelMismoNombre_PreguntaSiSobreescribir()
        {
            string lcCarpeta = Path.Combine(Path.GetTempPath(), "h1img" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(lcCarpeta, "UserGraf"));
            Directory.CreateDirectory(Path.Combine(lcCarpeta, "nueva"));
            try
            {
                using (var loAntigua = new Bitmap(2, 2))
                using (var loNueva = new Bitmap(2, 2))
                {
                    loAntigua.SetPixel(0, 0, Color.Red);
                    loNueva.SetPixel(0, 0, Color.Blue);
                    // The copy is named "<server>/UserGraf\fondo.png": Mono's file layer (MONO_IOMAP) finds it
                    // in the folder, its GDI+ opens the name as written; it stands under both.
                    loAntigua.Save(Path.Combine(lcCarpeta, "UserGraf", "fondo.png"));
                    loAntigua.Save(Path.Combine(lcCarpeta, "UserGraf\\fondo.png"));
                    loNueva.Save(Path.Combine(lcCarpeta, "nueva", "fondo.png"));
                }
                EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", lcCarpeta);
                object loPropiedades = Activator.CreateInstance(typeof(sage._50.Forms.frmPrincipal).GetNestedType("FormularioDesktopSerialize", BindingFlags.NonPublic), true);

                var loResultado = VentanaPrograma.Abrir(() => ConVentanaAbierta(() =>
                {
                    loPropiedades.GetType().GetProperty("_Imagen").SetValue(loPropiedades, Path.Combine(lcCarpeta, "nueva", "fondo.png"));
                    return null;
                }));
                VentanaPrograma.Escribir(_oSalida, loResultado);

                Assert.Empty(loResultado.Errores);
                Assert.Contains(loResultado.Mensajes, m => m.StartsWith("Gestión de perfiles"));
            }
            finally
            {
                Directory.Delete(lcCarpeta, true);
            }
        }
    }
}
