using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.Forms;
using CallaBex.Onboarding.Interfaces;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The login's cloud identity and the onboarding, from their callers.
    /// Statements are captured and cancelled at DB._SQLEXEC_Before (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class LoginYBienvenidaTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly string _cInicio = Path.Combine(Path.GetTempPath(), "t108_" + Guid.NewGuid().ToString("N"));
        private static readonly FieldInfo _oControlador = typeof(brinoria.functions.FUNCTIONS).GetField("_oOnBoardingController", BindingFlags.Static | BindingFlags.NonPublic);

        public LoginYBienvenidaTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "ZALLAVIASYS", "[ZALLAVIASYS].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Directory.CreateDirectory(_cInicio);
            Global("wc_pathinicio", _cInicio);
            _oControlador.SetValue(null, null);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            brinoria.usuario.Usuario._This = _oUsuario;
            _oControlador.SetValue(null, null);
            try { Directory.Delete(_cInicio, true); } catch (IOException) { }
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        // The sign-in keeps the tokens in the program's cid_credentials folder and takes the
        // identity server of the environment config.ini chooses; here the interactive sign-in
        // stops at its browser window (no WebView2), as CloudIdSignInTests shows.
        [Fact]
        public async Task LaCuentaSage_GuardaLosTokensEnLaCarpetaDelProgramaYUsaElEntornoDelConfigIni()
        {
            File.WriteAllLines(Path.Combine(_cInicio, "config.ini"), new[] { "[SAGENETWORK_ENV]", "SANDBOX_INTERNAL" });
            CallaBex.S50.CloudId.AuthorizeSage50.Instance._baseTokenStoragePath = string.Empty;

            Assert.False(await brinoria.usuario.CloudIDSage50.Instance.LoginCloudId("ana@example.com", "Ana", "Ruiz"));

            Assert.Equal(Path.Combine(_cInicio, "cid_credentials"), CallaBex.S50.CloudId.SageIdServiceHelper._baseTokenStoragePath);
            Assert.False(brinoria.usuario.CloudIDSage50.Instance.UseProductionServer());
        }

        // The screens' help (FormBase's worker) takes the shared controller, which is initialised
        // before anything is loaded: it first checks its tables (ONBORDCAT ...).
        [Fact]
        public void LaAyudaDeUnaPantalla_UsaElControladorInicializado()
        {
            using (var loForm = new brinoria.formul.Forms.FormDialog())
                typeof(brinoria.formul.FormBase).GetMethod("_ExecuteRunWorkerAyuda", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(loForm, new object[] { null, new System.ComponentModel.DoWorkEventArgs(null) });

            Assert.Contains(_lstSql, s => s.ToUpper().Contains("ONBORDCAT"));
        }

        // Closing the main window offers the satisfaction survey ([ENCUESTAS]=SI) only when the
        // onboarding has a poll to show (_MustSHowNPSPoll): none is loaded here.
        [Fact]
        public void AlCerrar_SinEncuestaPendienteNoSeAbreLaEncuesta()
        {
            File.WriteAllLines(Path.Combine(_cInicio, "config.ini"), new[] { "[ENCUESTAS]", "SI" });
            var loResultado = VentanaPrograma.Abrir(() => new sage._50.Forms.frmPrincipal(true)._CanClose(false));
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Equal(true, loResultado.Estado);
            Assert.Empty(loResultado.Errores);
            Assert.DoesNotContain(loResultado.Mensajes, m => m.StartsWith("Ayúdanos a mejorar"));
        }

        // A screen's help whose presentation was never loaded (PrimeraVez) is presented; only help
        // postponed until there is something new waits for new unread news (FormBase's completion
        // of the help load).
        [Fact]
        public void LaAyudaSePresenta_SalvoSiEstaPospuestaHastaQueHayaNovedades()
        {
            using var loForm = new brinoria.formul.Forms.FormDialog();
            var loAyuda = new AyudaContextual(new OnBoardingController());
            FieldInfo loCampo = typeof(brinoria.formul.FormBase).GetField("_oResultadoAyuda", BindingFlags.Instance | BindingFlags.NonPublic);
            var loResultado = new brinoria.formul.FormBase.oResultadoAyuda { _Ayuda = true, _AyudaContextual = loAyuda };
            loCampo.SetValue(loForm, loResultado);
            MethodInfo loPresentar = typeof(brinoria.formul.FormBase).GetMethod("PresentarAyudaNuevasNoticias", BindingFlags.Instance | BindingFlags.NonPublic);

            Assert.True((bool)loPresentar.Invoke(loForm, new object[] { loResultado }));
            loAyuda._PresentacionAyuda = Presentacion.PosponerPresentacionAyuda;
            Assert.False((bool)loPresentar.Invoke(loForm, new object[] { loResultado }));
        }
    }

    /// <summary>
    /// The notifications panel (027's FormPanelNotificaciones) and its pages under Xvfb: the news
    /// page, and the events the panel waits for.
    /// </summary>
    [Collection("Sesion108")]
    public class PaginasOnBoardingTests
    {
        private class ControladorDePrueba : OnBoardingController
        {
            public int Guardadas;
            public override bool _OnClickNoticiasURL(INoticia toNoticia) => true;
            public override bool _SaveNoticias(IAyudaContextual toAyudaContextual) { Guardadas++; return true; }
        }

        private static IEnumerable<Control> Todos(Control toControl)
        {
            foreach (Control loHijo in toControl.Controls)
            {
                yield return loHijo;
                foreach (Control loNieto in Todos(loHijo))
                    yield return loNieto;
            }
        }

        private static void Pulsar(Control toEnlace)
        {
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(toEnlace, new object[] { new LinkLabelLinkClickedEventArgs(((LinkLabel)toEnlace).Links[0]) });
        }

        [Fact]
        public void ElPanel_MuestraLasNoticiasOUserNoNewsYAtiendeASusPaginas()
        {
            var loControlador = new ControladorDePrueba();
            var loAyuda = new AyudaContextual(loControlador) { _PantallaNoticias = "PANTALLA1" };
            var loNoticia = new Noticia { _Id = 1, _Titulo = "Novedad" };
            int lnPendientes = 0;
            Exception loError = null;
            var loHilo = new System.Threading.Thread(() =>
            {
                try
                {
                    // A screen without news shows UserNoNews; hiding the panel until there is
                    // something new closes it, postponing the help.
                    var loPanel = new FormPanelNotificaciones("PANTALLA1", "Pantalla", loControlador, loAyuda);
                    loPanel.Show();
                    Assert.Contains(Todos(loPanel), c => c.GetType().Name == "UserNoNews");
                    Pulsar(Todos(loPanel).First(c => c.Name == "linkLabelPosponer"));
                    Assert.Equal(Presentacion.PosponerPresentacionAyuda, loAyuda._PresentacionAyuda);
                    Assert.True(loPanel.IsDisposed || !loPanel.Visible);

                    // Opening an unread news item saves it as read and tells the panel.
                    var loConNoticias = new AyudaContextual(loControlador) { _PantallaNoticias = "PANTALLA1" };
                    loConNoticias._Noticias.Add(loNoticia);
                    loPanel = new FormPanelNotificaciones("PANTALLA1", "Pantalla", loControlador, loConNoticias);
                    loPanel._RefreshNoticiasPendientes += () => lnPendientes++;
                    loPanel.Show();
                    Pulsar(Todos(loPanel).OfType<LinkLabel>().First(c => c.Text == "Novedad"));
                    loPanel.Close();
                }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(System.Threading.ApartmentState.STA);
            loHilo.IsBackground = true;
            loHilo.Start();
            Assert.True(loHilo.Join(120000), "the panel did not close");

            Assert.Null(loError);
            Assert.NotNull(loNoticia._FechaLeida);
            Assert.Equal(1, loControlador.Guardadas);
            Assert.Equal(1, lnPendientes);
        }
    }
}
