using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using brinoria.db;
using brinoria.@global;
using Tests.Brinoria;
using Xunit;

namespace Tests.BrinoriaFunctions
{
    /// <summary>
    /// FUNCTIONS.Sistema followed from its first commit's callers: the web services on a server of
    /// this machine (a free port of 127.0.0.1), the images in the folder the program keeps them.
    /// </summary>
    public class RevisionSistemaTests : IDisposable
    {
        private readonly HttpListener _oServicios = new HttpListener();
        private readonly string _cUrl;
        private readonly List<string> _lstPeticiones = new List<string>();
        private readonly Dictionary<string, string> _dicRespuestas = new Dictionary<string, string>();
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly string _cCarpeta = Path.Combine(Path.GetTempPath(), "t108sis_" + Guid.NewGuid().ToString("N"));

        public RevisionSistemaTests()
        {
            var loPuerto = new TcpListener(IPAddress.Loopback, 0);
            loPuerto.Start();
            _cUrl = "http://127.0.0.1:" + ((IPEndPoint)loPuerto.LocalEndpoint).Port + "/";
            loPuerto.Stop();
            _oServicios.Prefixes.Add(_cUrl);
            _oServicios.Start();
            _oServicios.BeginGetContext(Atender, null);
            Directory.CreateDirectory(_cCarpeta);
            DB._SQLEXEC_Before += Cancelar;
        }

        public void Dispose()
        {
            _oServicios.Close();
            DB._SQLEXEC_Before -= Cancelar;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            Directory.Delete(_cCarpeta, true);
        }

        private void Cancelar(ref string tcSql, ref bool tlOk)
        {
            tlOk = false;
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        // Answers each request with the text given for its path (404 otherwise).
        private void Atender(IAsyncResult toResultado)
        {
            HttpListenerContext loPeticion;
            try { loPeticion = _oServicios.EndGetContext(toResultado); _oServicios.BeginGetContext(Atender, null); }
            catch (Exception) { return; }
            string lcRuta = loPeticion.Request.Url.PathAndQuery;
            lock (_lstPeticiones) _lstPeticiones.Add(loPeticion.Request.HttpMethod + " " + lcRuta);
            string lcTexto;
            if (_dicRespuestas.TryGetValue(loPeticion.Request.Url.AbsolutePath, out lcTexto))
            {
                byte[] laTexto = Encoding.UTF8.GetBytes(lcTexto);
                loPeticion.Response.OutputStream.Write(laTexto, 0, laTexto.Length);
            }
            else
                loPeticion.Response.StatusCode = 404;
            loPeticion.Response.Close();
        }

        // The services' settings hang from the services' address in config.ini [SERVICES] plus
        // "WS/", as the start's global loader builds wc_ServicesSage50_WS: the terminals' window
        // of the compatibility check is setting 10.
        [Fact]
        public void AjusteDeLosServicios_SePideASuDireccionWS()
        {
            Global("wc_pathinicio", _cCarpeta);
            File.WriteAllLines(Path.Combine(_cCarpeta, "config.ini"), new[] { "[SERVICES]", _cUrl });
            _dicRespuestas["/WS/configVar/10/"] = "30";
            FieldInfo loCache = typeof(sage._50.ValidaFramework48).GetField("_nDiasMax", BindingFlags.Static | BindingFlags.NonPublic);
            object loAnterior = loCache.GetValue(null);
            loCache.SetValue(null, null);
            try
            {
                Assert.Equal(30, sage._50.ValidaFramework48._DiasMaximoSinAcceder);
            }
            finally
            {
                loCache.SetValue(null, loAnterior);
            }
            Assert.Equal(new[] { "GET /WS/configVar/10/?entorno=PRO" }, _lstPeticiones);
        }

        // A POST's callers take the error first and the answer after it: the onboarding's POST
        // succeeds when the server answers and there is no error, and fails with the error.
        [Fact]
        public void EnvioPost_DaElErrorYDespuesLaRespuesta()
        {
            _dicRespuestas["/nps/"] = "{\"ok\":true}";
            var loHttp = new CallaBex.Onboarding.Clases.HttpRequestOnboardingSage50();
            HttpWebResponse loRespuesta = null;

            Assert.True(loHttp._Post(_cUrl + "nps/", "nota=9", ref loRespuesta));
            Assert.False(loHttp._Post(_cUrl + "otro/", "nota=9", ref loRespuesta));
            Assert.Contains("404", loHttp._Error);
        }

        // Images chosen by name (a company's logo, a colour's image) are kept in the server's
        // COMUNES\FOTOS, as the article, family and brand screens keep theirs: the picture box
        // loads a bare name from there, and the company data control checks that same file before
        // it loads the logo (the company's FOTO itself is read from SQL Server).
        [Fact]
        public void ImagenPorSuNombre_EstaEnComunesFotosDelServidor()
        {
            Global("wc_iniservidor", _cCarpeta + Path.DirectorySeparatorChar);
            string lcLogo = Path.Combine(_cCarpeta, "COMUNES", "FOTOS", "logo.png");
            Directory.CreateDirectory(Path.GetDirectoryName(lcLogo));
            using (var loImagen = new System.Drawing.Bitmap(4, 4))
                loImagen.Save(lcLogo, System.Drawing.Imaging.ImageFormat.Png);

            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loFoto = new brinoria.objetos.ewpicturebox())
                    return loFoto._LoadFromFile("logo.png");
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(true, loResultado.Estado);
            Assert.True(File.Exists(brinoria.functions.FUNCTIONS._GetDefaultFullPathFilenameImage("logo.png", false)));
        }
    }
}
