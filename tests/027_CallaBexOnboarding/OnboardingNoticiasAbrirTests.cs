using System;
using System.Collections.Generic;
using System.Reflection;
using brinoria.db;
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.UserControls;
using Xunit;

namespace Tests.CallaBexOnboarding
{
    /// <summary>
    /// Opening a news item from the news page (UserPagesOnBoarding) through 108's onboarding
    /// controller. Statements are captured and cancelled at DB._SQLEXEC_Before; the
    /// step runs on its own UI thread, whose runner closes the notice it shows.
    /// </summary>
    [Collection("Sesion108")]
    public class OnboardingNoticiasAbrirTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly string _cComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAlias = DB._oAliasDB;

        public OnboardingNoticiasAbrirTests()
        {
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB.DbComunes = _cComunes;
            DB._oAliasDB = _oAlias;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        // An update notice written by the updater (its URL points at a NOTIFICA row) opens that
        // notice and is then read.
        [Fact]
        public void UnaNotificacionLocal_AbreSuAviso_YQuedaLeida()
        {
            var loControlador = new OnBoardingControllerSage50(new HttpRequestLocal()) { _Usuario = "ANA" };
            var loAyuda = new AyudaContextual(loControlador) { _Pantalla = "PANTALLA0", _PantallaNoticias = "PANTALLA0" };
            var loNoticia = new Noticia { _Id = 9, _Titulo = "Actualización", _Url = "COMU0001;IDNOTIFICA=12", _Fecha = DateTime.Today };
            loAyuda._Noticias.Add(loNoticia);

            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                using (var loPaginas = new UserPagesOnBoarding("PANTALLA0", loControlador, loAyuda, false))
                    typeof(UserPagesOnBoarding).GetMethod("Noticia_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loPaginas, new object[] { loNoticia });
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Contains(_lstSql, s => s.Contains("[COMU0001].dbo.NOTIFICA WHERE ID = @id"));
            Assert.True(loNoticia._FechaLeida.HasValue);
        }
    }
}
