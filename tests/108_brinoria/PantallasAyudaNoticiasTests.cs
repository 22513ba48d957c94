using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.Interfaces;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The production notes' cost-parts tab, the communications' print
    /// window, the help window, the news pop-up, the notices panel and the print-templates
    /// selector, under Xvfb; statements are captured and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class PantallasAyudaNoticiasTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cComunes = DB.DbComunes;
        private readonly brinoria.usuario.Usuario _oSesion = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_usuario", "wc_empresa", "wc_any", "wl_normal", "wo_lotesconfig", "wc_point", "wc_separator" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));
        private static readonly FieldInfo _oControlador = typeof(brinoria.functions.FUNCTIONS).GetField("_oOnBoardingController", BindingFlags.Static | BindingFlags.NonPublic);
        private readonly object _oControladorAnterior = _oControlador.GetValue(null);

        public PantallasAyudaNoticiasTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            sage._50.main_s50.RegisterTypesDependencyInjector();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cComunes;
            brinoria.usuario.Usuario._This = _oSesion;
            _oControlador.SetValue(null, _oControladorAnterior);
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        private VentanaPrograma.Resultado Abrir(Func<object> toAbrir)
        {
            var loResultado = VentanaPrograma.Abrir(toAbrir);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            return loResultado;
        }

        private static void Lanzar(object toControl, string tcMetodo, EventArgs toArgs)
        {
            Type loTipo = toControl.GetType();
            MethodInfo loMetodo = null;
            while (loMetodo == null && loTipo != null)
            {
                loMetodo = loTipo.GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                loTipo = loTipo.BaseType;
            }
            loMetodo.Invoke(toControl, new object[] { toArgs });
        }

        /// <summary>
        /// Records what the pop-up and the panel ask of the onboarding controller.
        /// </summary>
        private class ControladorDePrueba : OnBoardingController
        {
            public readonly List<INoticia> Abiertas = new List<INoticia>();
            public readonly List<INoticiaParam> Pospuestas = new List<INoticiaParam>();
            public override bool _OnClickNoticiasURL(INoticia toNoticia) { Abiertas.Add(toNoticia); return true; }
            public override bool _OnClickRememberLater(INoticiaParam toNoticiaParam) { Pospuestas.Add(toNoticiaParam); return true; }
        }

        // Item 4: entering the cost-parts tab of a read-only production or transformation note
        // (not finished, not new) leaves its grid locked, as the notes lock it by _ReadOnly. The
        // forms' designers and the notes need a company and resources the build lacks, so the tab's
        // handler is reached on each form with just the fields it reads.
        [Fact]
        public void AlbaranSoloLectura_ElTabDePartesNoDesbloqueaLosPartes()
        {
            var laBloqueados = new List<bool>();
            var loResultado = Abrir(() =>
            {
                var loProduccion = Formulario<CallaBex.S50.Fabricacion.Visual.Forms.frmAlbaranProduccion>();
                loProduccion.albaranProduccion = Nota<CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion>();
                loProduccion.manteProduccionPartes = new CallaBex.S50.Fabricacion.Visual.UserControls.manteProduccionPartes();
                loProduccion.manteProduccionPartes._BloquearControles(loProduccion._ReadOnly);
                var loTransformacion = Formulario<CallaBex.S50.Fabricacion.Visual.Forms.frmAlbaranTransformacion>();
                loTransformacion.albaranTransformacion = Nota<CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion>();
                loTransformacion.manteTransformacionPartes = new CallaBex.S50.Fabricacion.Visual.UserControls.manteTransformacionPartes();
                loTransformacion.manteTransformacionPartes._BloquearControles(loTransformacion._ReadOnly);
                try
                {
                    foreach (object loForm in new object[] { loProduccion, loTransformacion })
                        loForm.GetType().GetMethod("tabPagePartes_Enter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, new object[] { null, EventArgs.Empty });
                    laBloqueados.Add(loProduccion.manteProduccionPartes.mantegridPartes._ReadOnly);
                    laBloqueados.Add(loTransformacion.manteTransformacionPartes.mantegridPartes._ReadOnly);
                }
                finally
                {
                    loProduccion.manteProduccionPartes.Dispose();
                    loTransformacion.manteTransformacionPartes.Dispose();
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new[] { true, true }, laBloqueados);
        }

        private static T Nota<T>()
        {
            return (T)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(T));
        }

        /// <summary>
        /// A read-only form of type T whose document state is "a note is loaded", not built.
        /// </summary>
        private static T Formulario<T>() where T : brinoria.formul.FormBaseDocumento
        {
            var loForm = (T)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(T));
            GC.SuppressFinalize(loForm);
            typeof(brinoria.formul.FormBase).GetField("_oReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loForm, true);
            typeof(brinoria.formul.FormBaseDocumento).GetField("_oEstadosDocumento", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loForm, brinoria.formul.EstadosDocumento.HayDocumento);
            return loForm;
        }

        // Item 5: a communication printed straight away to one recipient keeps the window's title;
        // the recipient's code goes to the printed document's title (Mono's WebBrowser has no
        // document, so only the caption is seen here).
        [Fact]
        public void ComunicadoImpreso_ElTituloDelDestinatarioNoVaAlaVentana()
        {
            var laTitulos = new List<string>();
            Abrir(() =>
            {
                using (var loForm = new CallaBex.S50.Comunicados.Visual.Forms.frmPreview("Impresión de Carta", "<p>Hola</p>", null))
                {
                    loForm._ImprimirComunicado = true;
                    loForm._ImprimirTitulo = "4300001";
                    try { loForm._ShowDialog(); }
                    finally { laTitulos.Add(loForm.Text); }
                }
                return null;
            });

            Assert.NotEmpty(laTitulos);
            Assert.All(laTitulos, t => Assert.DoesNotContain("4300001", t));
        }

        // Item 6: the help window's own page is not handed to the help buttons' handler (which
        // opens every address in the system browser); a link followed from it is.
        [Fact]
        public void VentanaInformativa_SuPropiaPaginaNoSeAbreFuera()
        {
            var laPasadas = new List<string>();
            var loResultado = Abrir(() =>
            {
                using (var loForm = new brinoria.formul.Forms.frmInformativo(true))
                {
                    loForm.NavigatingWebBrowser += (s, e) => { laPasadas.Add(e.Url.ToString()); e.Cancel = true; };
                    loForm._Web = "https://descargas.example/help/factucert_TipoEncadenamiento.html";
                    // Mono's browser has no engine: the navigations are raised as the browser
                    // raises them.
                    object loNavegador = VentanaPrograma.Campo(loForm, "ewWebBrowser");
                    Lanzar(loNavegador, "OnNavigating", new WebBrowserNavigatingEventArgs(new Uri("https://descargas.example/help/factucert_TipoEncadenamiento.html"), ""));
                    Lanzar(loNavegador, "OnNavigating", new WebBrowserNavigatingEventArgs(new Uri("https://otra.example/"), ""));
                }
                return null;
            });

            // Disposing the browser calls into kernel32, which Mono lacks.
            Assert.DoesNotContain(loResultado.Errores, e => !(e is EntryPointNotFoundException));
            Assert.Equal(new[] { "https://otra.example/" }, laPasadas);
        }

        // Item 7: the news pop-up's "Ver más" opens the item through the onboarding controller
        // (which records the opening) and closing it postpones the item through it as the pop-up.
        [Fact]
        public void PopUpDeNoticias_AbreYPosponeAtravesDelControlador()
        {
            var loControlador = new ControladorDePrueba();
            _oControlador.SetValue(null, loControlador);
            var loNoticia = new Noticia { _Id = 7, _Titulo = "Novedad", _Url = "https://noticias.example/7" };
            var loResultado = Abrir(() =>
            {
                using (var loVentana = new Form())
                {
                    var loPopUp = new brinoria.ewbase.UserControls.UserControlNewsPopUP(
                        new List<brinoria.ewbase.Clases.NewsRemember._NewPopUp> { new brinoria.ewbase.Clases.NewsRemember._NewPopUp(0, loNoticia) }, null);
                    loVentana.Controls.Add(loPopUp);
                    loVentana.Show();
                    var loEnlace = (LinkLabel)VentanaPrograma.Campo(loPopUp, "linkVerMas");
                    Lanzar(loEnlace, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(loEnlace.Links[0]));
                    Lanzar(VentanaPrograma.Campo(loPopUp, "btCerrar"), "OnClick", EventArgs.Empty);
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Same(loNoticia, Assert.Single(loControlador.Abiertas));
            INoticiaParam loPospuesta = Assert.Single(loControlador.Pospuestas);
            Assert.Same(loNoticia, loPospuesta._Noticia);
            Assert.Equal(eRememberPantalla.Popup, loPospuesta._Pantalla);
        }

        // Item 8: pressing the notices button again while the panel is shown leaves it where it
        // is (it went to the top-left corner until it was first hidden).
        [Fact]
        public void PanelDeNotificaciones_VisibleNoSeRecolocaAlPulsarOtraVez()
        {
            var loAyuda = new AyudaContextual(new ControladorDePrueba()) { _PantallaNoticias = "PANTALLA1" };
            var laPosiciones = new List<Point>();
            var loResultado = Abrir(() =>
            {
                using (var loForm = new brinoria.formul.Forms.FormDialog())
                {
                    typeof(brinoria.formul.FormBase).GetField("_oResultadoAyuda", BindingFlags.Instance | BindingFlags.NonPublic)
                        .SetValue(loForm, new brinoria.formul.FormBase.oResultadoAyuda { _Ayuda = true, _OnBoardingController = new ControladorDePrueba(), _AyudaContextual = loAyuda });
                    loForm.Show();
                    loForm._MostrarAyuda();
                    var loPanel = (Form)typeof(brinoria.formul.FormBase).GetField("_oFormAyuda", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loForm);
                    try
                    {
                        laPosiciones.Add(loPanel.Location);
                        loForm._MostrarAyuda();
                        laPosiciones.Add(loPanel.Location);
                    }
                    finally { loPanel.Dispose(); }
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(2, laPosiciones.Count);
            Assert.NotEqual(Point.Empty, laPosiciones[0]);
            Assert.Equal(laPosiciones[0], laPosiciones[1]);
        }

        // Item 9: the company's print-templates selector, cleared as the company page clears it
        // when no company is loaded, no longer lists the previous company's templates.
        [Fact]
        public void SelectorDePlantillas_SinPlantillasQuedaVacio()
        {
            var loPlan = new DataTable();
            foreach (string lcColumna in new[] { "ID", "NOMBRE", "TIPO", "PREDET", "ID_PARENT" })
                loPlan.Columns.Add(lcColumna, lcColumna == "NOMBRE" ? typeof(string) : lcColumna == "PREDET" ? typeof(bool) : typeof(int));
            loPlan.Rows.Add(11, "Factura empresa 01", 4, true, 0);
            var loPlantillas = new brinoria.ewbase.ReportTemplates("01");
            typeof(brinoria.ewbase.ReportTemplatesBase).GetField("_oPlan", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loPlantillas, loPlan);
            var laElementos = new List<int>();
            var loResultado = Abrir(() =>
            {
                using (var loVentana = new Form())
                {
                    var loSelector = new brinoria.ewbase.UserControls.txtReportSelector { _TipoReport = 4 };
                    loVentana.Controls.Add(loSelector);
                    loVentana.Show();
                    loSelector._ReportTemplates = loPlantillas;
                    laElementos.Add(loSelector._GetComboBox().Items.Count);
                    loSelector._ReportTemplates = null;
                    laElementos.Add(loSelector._GetComboBox().Items.Count);
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new[] { 1, 0 }, laElementos);
        }
    }
}
