using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Caching;
using brinoria.db;
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.Interfaces;
using Xunit;
using Xunit.Abstractions;

namespace Tests.CallaBexOnboarding
{
    /// <summary>
    /// AyudaContextual, written since the first commit, against 108's onboarding controller, which
    /// reads it while loading a screen's help. Statements are captured at
    /// DB._SQLEXEC_Before; the user's help row is answered from the program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class OnboardingAyudaContextualTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAlias = DB._oAliasDB;

        public OnboardingAyudaContextualTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            DB.DbComunes = _cComunes;
            DB._oAliasDB = _oAlias;
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        // The user's help row of the screen (COMUNES.USRHELP): the help was hidden.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
            if (tcSql.Contains("USRHELP") && tcSql.Contains("'PANTALLA0'"))
            {
                var ldt = new DataTable();
                foreach (string lcColumna in new[] { "idkey", "usuario", "propied", "detalle", "noticias" })
                    ldt.Columns.Add(lcColumna, typeof(string));
                ldt.Columns.Add("visible", typeof(bool));
                ldt.Rows.Add("PANTALLA0", "ANA", "", "", "", false);
                MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
                tlOk = true;
            }
        }

        private static void Campo(object toObjeto, string tcNombre, object toValor)
        {
            toObjeto.GetType().GetField(tcNombre, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(toObjeto, toValor);
        }

        // A screen whose help the user hid shows it again while it has new news unread.
        [Fact]
        public void AyudaOcultaConNoticiasNuevasSinLeer_VuelveAMostrarse()
        {
            var loControlador = new OnBoardingControllerSage50(new HttpRequestLocal()) { _Usuario = "ANA" };
            // What the controller holds from earlier in the session: the screen's news, one new and
            // unread of the category "Fiscal", and the user's news settings, which show that category.
            Campo(loControlador, "_cGrupo", "0001");
            Campo(loControlador, "_cUsuario", "ANA");
            Campo(loControlador, "_dicNoticias", new Dictionary<string, List<INoticia>> { { "PANTALLA0", new List<INoticia> { new Noticia { _Id = 7, _IdCategoria = 2, _Fecha = DateTime.Today, _DiasNueva = 3 } } } });
            Campo(loControlador, "_oNotCatUsr", new NoticiaCategoriasConfiguracion { _Categorias = new List<INoticiaCategoria> { new NoticiaCategoria { _Id = 2, _Nombre = "Fiscal" } } });
            var loAyuda = new AyudaContextual(loControlador);

            loAyuda._Load("PANTALLA0");

            Assert.Contains(_lstSql, s => s.Contains("USRHELP"));
            Assert.Equal(Presentacion.Si, loAyuda._PresentacionAyuda);
        }
    }
}
