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

        public static Resultado Abrir(Func<object> abrir)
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
                        loVentana.Close();
                    }
                };
                loTimer.Start();
                try { loResultado.Estado = abrir(); }
                catch (TargetInvocationException ex) { loResultado.Errores.Add(ex.InnerException); }
                catch (Exception ex) { loResultado.Errores.Add(ex); }
                loTimer.Stop();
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
            // After the licence, main_s50 registers the program's types and shows the main window.
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                sage._50.main_s50.RegisterTypesDependencyInjector();
                sage._50.main_s50._Show();
                return null;
            });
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

        [Fact]
        public void Escritorio_SePreparaHastaElCatalogoDeObjetosDeLaBaseDeDatos()
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                sage._50.main_s50.RegisterTypesDependencyInjector();
                var loVentana = new sage._50.Forms.frmPrincipal(true);
                // After the login the window prepares its desktop (After_Login -> PrepareDesktop).
                typeof(sage._50.Forms.frmPrincipal).GetMethod("PrepareDesktop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loVentana, null);
                return VentanaPrograma.Campo(loVentana, "_oDesktop");
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.IsType<sage._50.Desktop>(loResultado.Estado);
            // The desktop's widget classes come from the object catalogue in the database: without it
            // the program says so ("Se ha producido un error al consultar los diferentes controles del
            // escritorio") and loads no element.
            Assert.Contains(loResultado.Mensajes, m => m.StartsWith("Consulta de objetos del escritorio"));
        }
    }
}
