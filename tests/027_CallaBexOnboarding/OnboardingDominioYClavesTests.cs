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
    /// 108's onboarding controller reading a screen's news with their guide, searching help nodes
    /// and saving a screen's help. Statements are captured at DB._SQLEXEC_Before; the screen's news
    /// are answered from the program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class OnboardingDominioYClavesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAlias = DB._oAliasDB;

        public OnboardingDominioYClavesTests(ITestOutputHelper toSalida)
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

        // The news of the screen FACTURAS: one, with guide 5 of one step, 31.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
            if (tcSql.Contains("ONBORDNOT") && tcSql.Contains("UPPER(noti.idkey) = 'FACTURAS'"))
            {
                var ldt = new DataTable();
                var loFila = new List<object>();
                Action<string, Type, object> Columna = (n, t, v) => { ldt.Columns.Add(n, t); loFila.Add(v); };
                Columna("noti_id", typeof(int), 7);
                foreach (string lcColumna in new[] { "titulo", "descrip", "icono", "imagen", "url", "fecha_min", "fecha_max", "idkey", "version", "created", "tematica",
                    "nombre_cat", "descrip_cat", "icono_cat", "html_guia_d", "descrip_guia_d", "url_guia_d" })
                    Columna(lcColumna, typeof(string), "");
                foreach (string lcColumna in new[] { "notidparent", "notdiasval", "notdiasant", "diasnueva", "idcat", "alto", "ancho", "alto_guia", "ancho_guia" })
                    Columna(lcColumna, typeof(int), 0);
                foreach (string lcColumna in new[] { "visible", "formacion", "popup", "obligatorio_cat", "visible_cat" })
                    Columna(lcColumna, typeof(bool), true);
                foreach (string lcColumna in new[] { "modified", "modified_cat", "modified_guia", "modified_guia_d" })
                    Columna(lcColumna, typeof(DateTime), DateTime.Today);
                Columna("idguia", typeof(int), 5);
                Columna("nombre_guia", typeof(string), "Modelo 303");
                Columna("id_guia_d", typeof(int), 31);
                Columna("orden_guia_d", typeof(int), 1);
                ldt.Rows.Add(loFila.ToArray());
                MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
                tlOk = true;
            }
        }

        // A news item's guide steps are joined within its domain, and each step carries its own id
        // and its guide's.
        [Fact]
        public void NoticiaConGuia_SusPasosSonDelMismoDominioYLlevanSuIdYElDeSuGuia()
        {
            var loControlador = new OnBoardingControllerSage50(new HttpRequestLocal()) { _Usuario = "ANA" };

            new AyudaContextual(loControlador)._Load("FACTURAS");

            Assert.Contains(_lstSql, s => s.Contains("ONBORDNOT") && s.Contains("guia_d On guia.dominio = guia_d.dominio and guia.id = guia_d.idguia"));
            var ldicNoticias = (Dictionary<string, List<INoticia>>)typeof(OnBoardingControllerSage50).GetField("_dicNoticias", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loControlador);
            INoticiaGuiaPasos loPaso = Assert.Single(Assert.Single(ldicNoticias["FACTURAS"])._Guia._Pasos);
            Assert.Equal(31, loPaso._Id);
            Assert.Equal(5, loPaso._IdGuia);
        }

        // The search joins each node's tags of its own domain, in both of its selects.
        [Fact]
        public void Busqueda_UneLasEtiquetasDelDominioDeCadaNodo()
        {
            var loControlador = new OnBoardingControllerSage50(new HttpRequestLocal()) { _Usuario = "ANA" };

            string lcSql = (string)typeof(OnBoardingControllerSage50).GetMethod("ConsultaFind", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(loControlador, new object[] { "factura", null });

            Assert.DoesNotContain("nod.dominio = cat.dominio and nod.id = eti.idnodo", lcSql);
            Assert.Equal(3, lcSql.Split(new[] { "On nod.dominio = eti.dominio and nod.id = eti.idnodo" }, StringSplitOptions.None).Length - 1);
        }

        // A screen's help is saved under the screen's key, also when no news screen is named.
        [Fact]
        public void GuardarAyuda_SinPantallaDeNoticias_GuardaLaFilaDeLaPantalla()
        {
            var loControlador = new OnBoardingControllerSage50(new HttpRequestLocal()) { _Usuario = "ANA" };
            var loAyuda = new AyudaContextual(loControlador) { _Pantalla = "FACTURAS", _PantallaNoticias = null };

            loControlador._SaveAyudaContextual(loAyuda);

            Assert.Contains(_lstSql, s => s.Contains("UPDATE [COMU0001].dbo.USRHELP") && s.Contains("WHERE UPPER(IDKEY) = @idkey"));
        }
    }
}
