using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Runs a step of the program on its own UI thread under Xvfb, as the program runs it, and
    /// closes each window it shows on the way (keeping its title and texts).
    /// </summary>
    static class VentanaPrograma
    {
        public class Resultado
        {
            public readonly List<string> Mensajes = new List<string>();
            public readonly List<Exception> Errores = new List<Exception>();
            public object Estado;
        }

        public static Resultado Abrir(Func<object> abrir, bool tlCerrarVentanas = true)
        {
            var loResultado = new Resultado();
            var loHilo = new Thread(() =>
            {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                ThreadExceptionEventHandler loManejador = (s, e) => loResultado.Errores.Add(e.Exception);
                Application.ThreadException += loManejador;
                var loTimer = new System.Windows.Forms.Timer { Interval = 500 };
                loTimer.Tick += (s, e) =>
                {
                    foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        loResultado.Mensajes.Add(loVentana.Text + ": " + string.Join(" ", Textos(loVentana)));
                        // Closing a modal window answers Cancel, as on Windows (Mono leaves None, which
                        // some dialogs' FormClosing refuse).
                        if (loVentana.Modal && loVentana.DialogResult == DialogResult.None)
                            loVentana.DialogResult = DialogResult.Cancel;
                        loVentana.Close();
                    }
                };
                // A step that answers its own dialogs asks that they be left open for it.
                if (tlCerrarVentanas)
                    loTimer.Start();
                try { loResultado.Estado = abrir(); }
                catch (TargetInvocationException ex) { loResultado.Errores.Add(ex.InnerException); }
                catch (Exception ex) { loResultado.Errores.Add(ex); }
                loTimer.Stop();
                // The windows the step left open on this thread are closed, so no later test finds one open.
                foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList())
                    loVentana.Dispose();
                Application.ThreadException -= loManejador;
            }) { IsBackground = true };
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(120000), "the window did not close");
            return loResultado;
        }

        private static IEnumerable<string> Textos(Control toControl)
        {
            foreach (Control loHijo in toControl.Controls)
            {
                if (!string.IsNullOrWhiteSpace(loHijo.Text) && !(loHijo is Button))
                    yield return loHijo.Text.Trim();
                foreach (string lcTexto in Textos(loHijo))
                    yield return lcTexto;
            }
        }

        public static object Campo(object toObjeto, string tcNombre)
        {
            return toObjeto.GetType().GetField(tcNombre, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(toObjeto);
        }

        public static void Escribir(ITestOutputHelper toSalida, Resultado toResultado)
        {
            foreach (string lcMensaje in toResultado.Mensajes)
                toSalida.WriteLine("message: " + lcMensaje);
            foreach (Exception loError in toResultado.Errores)
                toSalida.WriteLine("exception: " + loError);
            toSalida.WriteLine("DB: " + brinoria.db.DB.Error_Message);
        }
    }

    // Run one at a time with the other tests that set the session's statics (user, common database).
    [Collection("Sesion108")]
    public class DesktopTests
    {
        private readonly ITestOutputHelper _oSalida;

        public DesktopTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
        }

        [Fact]
        public void VentanaPrincipal_SeCreaYSeDetieneAlLeerElUsuarioDeLaBaseDeDatos()
        {
            // After the licence, main_s50 registers the program's types and shows the main window,
            // which loads the company and its currency (put back after).
            var loEmpresa = brinoria.@global.EW_GLOBAL._Empresa;
            var loMoneda = brinoria.@global.EW_GLOBAL._Moneda;
            VentanaPrograma.Resultado loResultado;
            try
            {
                loResultado = VentanaPrograma.Abrir(() =>
                {
                    sage._50.main_s50.RegisterTypesDependencyInjector();
                    sage._50.main_s50._Show();
                    return null;
                });
            }
            finally
            {
                brinoria.@global.EW_GLOBAL._Empresa = loEmpresa;
                brinoria.@global.EW_GLOBAL._Moneda = loMoneda;
            }
            VentanaPrograma.Escribir(_oSalida, loResultado);

            // The window is built; showing it reads the user's saved options for the session's user,
            // whose row (COMUNES.USUARIOS) only the database holds: there is none, so no user.
            Exception loParada = loResultado.Errores.Last();
            Assert.IsType<NullReferenceException>(loParada);
            Assert.Contains("brinoria.formul.FormBase.LoadOpcionesGenerales", loParada.StackTrace);
            Assert.Null(brinoria.usuario.Usuario._This);
            // Before it, only the animated logo fails: Mono's GDI+ gives the delay of the first frame alone.
            Assert.All(loResultado.Errores.Take(loResultado.Errores.Count - 1), e => Assert.Contains("LogoGif", e.StackTrace));
        }

        // After the login the window prepares its desktop (After_Login -> PrepareDesktop) while a
        // window of the program is open: Mono reports no interactive user, so with none open a
        // message only goes to the log. The login is not marked finished, so the messages come in
        // the standard box, which the step closes.
        private static VentanaPrograma.Resultado PrepararEscritorio(Func<sage._50.Forms.frmPrincipal, object> toDespues)
        {
            bool llLogin = brinoria.@global.EW_GLOBAL._lLoginFinalizado;
            brinoria.@global.EW_GLOBAL._lLoginFinalizado = false;
            try
            {
                return VentanaPrograma.Abrir(() =>
                {
                    sage._50.main_s50.RegisterTypesDependencyInjector();
                    var loVentana = new sage._50.Forms.frmPrincipal(true);
                    using (var loAbierta = new Form { Text = "Principal" })
                    {
                        loAbierta.Show();
                        typeof(sage._50.Forms.frmPrincipal).GetMethod("PrepareDesktop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loVentana, null);
                        return toDespues(loVentana);
                    }
                });
            }
            finally
            {
                brinoria.@global.EW_GLOBAL._lLoginFinalizado = llLogin;
            }
        }

        [Fact]
        public void Escritorio_SePreparaHastaElCatalogoDeObjetosDeLaBaseDeDatos()
        {
            var loResultado = PrepararEscritorio(v => VentanaPrograma.Campo(v, "_oDesktop"));
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.IsType<sage._50.Desktop>(loResultado.Estado);
            // The desktop's widget classes come from the object catalogue in the database: without it
            // the program says so ("Se ha producido un error al consultar los diferentes controles del
            // escritorio") and loads no element.
            Assert.Contains(loResultado.Mensajes, m => m.StartsWith("Consulta de objetos del escritorio"));
        }

        // A user is loaded by the session's user code (wc_usuario), whose row only the database
        // holds; the program's own SAGESYSTEM user needs none. The group is the common database's.
        private static List<string> SqlDe(Action toAccion)
        {
            object loUsuario = brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario");
            // Read before wc_usuario is set: the first read of Usuario makes the session's user
            // from it (SAGESYSTEM with the types registered would give one to the rest of the run).
            brinoria.usuario.Usuario loSesion = brinoria.usuario.Usuario._This;
            string lcComunes = brinoria.db.DB.DbComunes;
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.db.DB.DbComunes = "COMU0001";
            var laSql = new List<string>();
            brinoria.db.DB._SQLEXEC_Before_Delegate loCapturar = (ref string tcSql, ref bool tlOk) => { lock (laSql) laSql.Add(tcSql); tlOk = false; };
            brinoria.db.DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            brinoria.db.DB._SQLEXEC_Before += loCapturar;
            try { toAccion(); }
            finally
            {
                brinoria.db.DB._SQLEXEC_Before -= loCapturar;
                brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", loUsuario);
                brinoria.usuario.Usuario._This = loSesion;
                brinoria.db.DB.DbComunes = lcComunes;
            }
            return laSql;
        }

        // The desktop the user chooses (frmPrincipal's LoadDesktop, once the design is read from
        // the database) is kept as the user's last one in USRDESKACC (ultimo), which the desktop
        // opens at the next login (Desktop._GetDesktop).
        [Fact]
        public void ElEscritorioElegido_QuedaComoElUltimoDelUsuario()
        {
            brinoria.usuario.Usuario loSesion = brinoria.usuario.Usuario._This;
            List<string> laSql;
            try
            {
                sage._50.main_s50.RegisterTypesDependencyInjector();
                laSql = SqlDe(() =>
                {
                    brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
                    brinoria.functions.FUNCTIONS._SaveUsrDeskAcc("JUAN", 1001);
                });
            }
            finally
            {
                brinoria.usuario.Usuario._This = loSesion;
            }

            Assert.Contains(laSql, s => s.StartsWith("insert into [COMU0001].dbo.usrdeskacc") && s.Contains("values ( 1001,'JUAN', 1, 2)"));
        }

        // Whether a desktop still holds a widget (asked before switching off the previous lists or
        // uninstalling an add-on) is read in the desktops' widgets, kept as JSON in USRDESKTOP.desktop.
        [Fact]
        public void LosEscritoriosConUnWidget_SeBuscanEnSusDisenos()
        {
            List<string> laSql = SqlDe(() => brinoria.functions.FUNCTIONS.EscritoriosConWidget("WidgetFormTabs", out string lcEscritorios));

            Assert.Contains("SELECT nombre FROM [COMU0001].dbo.USRDESKTOP WHERE desktop LIKE @widget ORDER BY id", laSql);
        }

        // A user with no desktop of their own gets the first base desktop that the desktop menu
        // offers: only with access to the base desktops (5003) and never desktop 5 (Menu50).
        [Fact]
        public void SinEscritorioPropio_SeAbreElPrimerEscritorioBaseQueOfreceElMenu()
        {
            sage._50.main_s50.RegisterTypesDependencyInjector();
            string lcDesktop = "", lcDeskProp = "";
            int lnId = 0;
            List<string> laSql = SqlDe(() => new sage._50.Desktop()._GetDesktop(ref lcDesktop, ref lcDeskProp, "SAGESYSTEM", ref lnId));

            Assert.Contains(laSql, s => s.Contains("OPCESP") && s.Contains("5003"));
            Assert.Contains(laSql, s => s.StartsWith("SELECT id FROM [COMU0001].dbo.USRDESKTOP WHERE usuario = '' AND id <> 5"));
        }

        // In edit mode the desktop shows its palette, which lists the object catalogue as widget
        // cards (WidgetPanel), the item the desktop takes when one is dropped on it
        // (frmPrincipal_DragDrop); the catalogue's rows come from the database, so the list is empty here.
        [Fact]
        public void EnEdicion_LaPaletaOfreceLosWidgetsComoFichas()
        {
            var loResultado = PrepararEscritorio(v =>
            {
                SqlDe(() => typeof(sage._50.Forms.frmPrincipal).GetMethod("ChangeStateEdition", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, new object[] { true }));
                return VentanaPrograma.Campo(v, "_oPanelWidgets");
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            var loPaleta = Assert.IsType<brinoria.objetos.Widgets.PanelWidgets>(loResultado.Estado);
            Assert.Empty(Controles(loPaleta).OfType<ComboBox>());
            Assert.Contains(Controles(loPaleta), c => c is FlowLayoutPanel);
        }

        private static IEnumerable<Control> Controles(Control toControl)
        {
            foreach (Control loHijo in toControl.Controls)
            {
                yield return loHijo;
                foreach (Control loNieto in Controles(loHijo))
                    yield return loNieto;
            }
        }
    }
}
