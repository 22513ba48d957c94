using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.Interfaces;
using Xunit;

namespace Tests.CallaBexOnboarding
{
    // Help and news server on 127.0.0.1: answers each path with the JSON given, 404 otherwise.
    internal sealed class OnboardingTestServer : IDisposable
    {
        private readonly HttpListener _oListener = new HttpListener();
        private readonly Thread _oThread;
        public readonly Dictionary<string, string> Respuestas = new Dictionary<string, string>();
        public readonly List<string> Peticiones = new List<string>();
        public readonly string Url;

        public OnboardingTestServer()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Url = "http://127.0.0.1:" + port;
            _oListener.Prefixes.Add(Url + "/");
            _oListener.Start();
            _oThread = new Thread(Atender) { IsBackground = true };
            _oThread.Start();
        }

        private void Atender()
        {
            while (_oListener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _oListener.GetContext(); } catch { return; }
                string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
                lock (Peticiones) Peticiones.Add(path);
                string body;
                if (path.EndsWith("/check/"))
                    body = "";
                else if (!Respuestas.TryGetValue(Respuestas.Keys.FirstOrDefault(k => path.StartsWith(k)) ?? "", out body))
                {
                    ctx.Response.StatusCode = 404;
                    ctx.Response.Close();
                    continue;
                }
                byte[] b = Encoding.UTF8.GetBytes(body);
                ctx.Response.ContentType = "application/json";
                if (ctx.Request.HttpMethod != "HEAD")
                    ctx.Response.OutputStream.Write(b, 0, b.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            _oListener.Close();
        }
    }

    // IHttpRequestOnboarding over plain WebClient for the local server (the part's own
    // HttpRequestOnboarding first probes fixed internet hosts).
    internal sealed class HttpRequestLocal : IHttpRequestOnboarding
    {
        public int _TimeOut { get; set; } = 5000;
        public string _User { get; set; } = "";
        public string _Pass { get; set; } = "";
        public string _Error { get; set; } = "";

        public bool _CheckUrl(string tcUri)
        {
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(tcUri);
                req.Method = "HEAD";
                req.Timeout = _TimeOut;
                using (var resp = (HttpWebResponse)req.GetResponse())
                    return resp.StatusCode == HttpStatusCode.OK;
            }
            catch (Exception ex) { _Error = ex.Message; return false; }
        }

        public bool _Get(string tcUri, ref string tcResponse, string tcTipo = "WebClient")
        {
            try
            {
                using (var wc = new WebClient { Encoding = Encoding.UTF8 })
                    tcResponse = wc.DownloadString(tcUri);
                return true;
            }
            catch (Exception ex) { _Error = ex.Message; return false; }
        }

        public bool _Post(string tcURL, string tcParameters, ref HttpWebResponse toRespuesta)
        {
            return false;
        }
    }

    internal sealed class OnBoardingControllerLocal : OnBoardingController
    {
        private readonly string _cUrl;
        public OnBoardingControllerLocal(string tcUrl) : base(new HttpRequestLocal()) { _cUrl = tcUrl; }
        public override string _UrlBase() { return _cUrl; }
        public override string _UrlBaseAyuda() { return _cUrl; }
    }

    public class CallaBexOnboardingNoticiasTests
    {
        private static OnboardingTestServer Servidor()
        {
            var s = new OnboardingTestServer();
            s.Respuestas["/categorias/"] = "[{\"_Id\":1,\"_Descripcion\":\"Ventas\"}]";
            s.Respuestas["/nodos/"] = "[]";
            s.Respuestas["/sabores/"] = "[]";
            s.Respuestas["/discovery/noticias/LIC-9/"] = "[{\"_Id\":7,\"_Titulo\":\"Nuevo modelo 303\",\"_IdCategoria\":2,\"_IdGuia\":5},{\"_Id\":8,\"_Titulo\":\"Cierre\",\"_IdCategoria\":2}]";
            s.Respuestas["/discovery/categorias/"] = "[{\"_Id\":2,\"_Nombre\":\"Fiscal\",\"_Obligatorio\":true}]";
            s.Respuestas["/discovery/guia/"] = "[{\"_Id\":5}]";
            s.Respuestas["/discovery/guiapasos/"] = "[]";
            return s;
        }

        [Fact]
        public void ObtenerInformacionJSON_DescargaNoticiasDeLaLicencia()
        {
            using (var s = Servidor())
            {
                var c = new OnBoardingControllerLocal(s.Url) { _Licencia = " LIC-9 " };
                Dictionary<TipoInformacion, object> ldic;

                Assert.True(c._ObtenerInformacionJSON(new DateTime(2024, 1, 2, 3, 4, 5), out ldic), c._Mensaje_Error);

                var noticias = (List<INoticia>)ldic[TipoInformacion.Noticia];
                Assert.Equal(new[] { 7, 8 }, noticias.Select(n => n._Id));
                Assert.Equal("Nuevo modelo 303", noticias[0]._Titulo);
                Assert.Equal(FormatoNoticia.Walkthrough, noticias[0]._TipoNoticia);
                Assert.Equal(FormatoNoticia.Notificacion, noticias[1]._TipoNoticia);
                Assert.Equal("Fiscal", ((List<INoticiaCategoria>)ldic[TipoInformacion.NoticiaCategoria]).Single()._Nombre);
                Assert.Single((List<INoticiaGuia>)ldic[TipoInformacion.NoticiaGuia]);
                Assert.Equal("Ventas", ((List<ICategoria>)ldic[TipoInformacion.Categoria]).Single()._Descripcion);
                Assert.Contains("/discovery/noticias/LIC-9/2024-01-02 03:04:05/", s.Peticiones);
                Assert.Equal("S0", c._HttpRequest._User);
            }
        }

        [Fact]
        public void ObtenerInformacionJSON_UnaDescargaDeNoticiasFallida_NoDevuelveNada()
        {
            using (var s = Servidor())
            {
                s.Respuestas.Remove("/discovery/guiapasos/");
                var c = new OnBoardingControllerLocal(s.Url) { _Licencia = "LIC-9" };
                Dictionary<TipoInformacion, object> ldic;

                Assert.False(c._ObtenerInformacionJSON(DateTime.Now, out ldic));
                Assert.Empty(ldic);
            }
        }

        [Fact]
        public void ObtenerInformacionJSON_SinDescargarNoticias_NoPideNoticias()
        {
            using (var s = Servidor())
            {
                var c = new OnBoardingControllerLocal(s.Url) { _Licencia = "LIC-9", _DescargarNoticias = false };
                Dictionary<TipoInformacion, object> ldic;

                Assert.True(c._ObtenerInformacionJSON(DateTime.Now, out ldic), c._Mensaje_Error);
                Assert.Empty((List<INoticia>)ldic[TipoInformacion.Noticia]);
                Assert.DoesNotContain(s.Peticiones, p => p.StartsWith("/discovery/"));
            }
        }

        [Fact]
        public void DescargarJSON_SinServidor_DevuelveNullYMensaje()
        {
            string lcUrl;
            using (var s = new OnboardingTestServer()) lcUrl = s.Url;
            var c = new OnBoardingControllerLocal(lcUrl);

            Assert.Null(c._DescargarJSON(DateTime.Now));
            Assert.Contains("No se ha podido conectar", c._Mensaje_Error);
        }
    }
}
