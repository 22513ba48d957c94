using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The unattended backup's result mail, the licence's answers for a
    /// module it doesn't hold and for removing it from the supervisor's console, and the add-on
    /// cards' type badges. No SQL Server: statements are captured at DB._SQLEXEC_Before; those the
    /// test answers come from the program's query cache (DB._SetTimeCacheTo), the rest are cancelled.
    /// A licence is put in place of the signed licence file, which can't be had here.
    /// </summary>
    [Collection("Sesion108")]
    public class CopiaLicenciaAddonsTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, DB._TableInformationSchema> _dicCacheSchema = DB._dicCacheSchema;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly bool _lLoginFinalizado = EW_GLOBAL._lLoginFinalizado;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_iniservidor", "wc_usuario", "wc_point", "wc_separator" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));
        private readonly string _cServidor = Path.Combine(Path.GetTempPath(), "t108d_" + Guid.NewGuid().ToString("N"));
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();

        public CopiaLicenciaAddonsTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            Directory.CreateDirectory(_cServidor);
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "ZALLAVIASYS", "[zallaviasys].dbo." } };
            DB._dicCacheSchema = new Dictionary<string, DB._TableInformationSchema>();
            DB.DbComunes = "COMU0001";
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", _cServidor);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            // The session's user as the start builds it (SAGESYSTEM is taken without reading its row).
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            EW_GLOBAL._lLoginFinalizado = false;
        }

        public void Dispose()
        {
            Licencia(null);
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            DB._oAliasDB = _oAliasDB;
            DB._dicCacheSchema = _dicCacheSchema;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._lLoginFinalizado = _lLoginFinalizado;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            try { Directory.Delete(_cServidor, true); } catch (IOException) { }
        }

        /// <summary>The statements the test answers are answered from the cache; the rest are cancelled.</summary>
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            string lcSql = tcSql;
            KeyValuePair<string, DataTable> loRespuesta = _dicRespuestas.FirstOrDefault(r => lcSql.Contains(r.Key));
            if (loRespuesta.Value != null)
                MemoryCache.Default.Set(tcSql, loRespuesta.Value.Copy(), DateTimeOffset.Now.AddMinutes(1));
            tlOk = loRespuesta.Value != null;
        }

        /// <summary>The loaded licence: a document read as the signed licence file would be, or none.</summary>
        private static void Licencia(string tcXml)
        {
            XmlDocument loDoc = null;
            if (tcXml != null)
            {
                loDoc = new XmlDocument();
                loDoc.LoadXml(tcXml);
            }
            typeof(LICENCIAS).GetField("_oSagelic", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, loDoc);
        }

        private const string LICENCIA_SIN_STUDENT = "<sagelic><licencia>L111</licencia><fechaexpiracion>2099-12-31</fechaexpiracion>" +
            "<modulos><modulo><nombre>LOTES</nombre><fechafin>2099-12-31</fechafin></modulo></modulos></sagelic>";

        /// <summary>A mail server on 127.0.0.1 that takes one session and records its commands.</summary>
        private static void ServidorSmtp(TcpListener toListener, List<string> taComandos)
        {
            try
            {
                using (TcpClient loCliente = toListener.AcceptTcpClient())
                using (NetworkStream loFlujo = loCliente.GetStream())
                using (var loLector = new StreamReader(loFlujo))
                using (var loEscritor = new StreamWriter(loFlujo) { NewLine = "\r\n", AutoFlush = true })
                {
                    loEscritor.WriteLine("220 localhost");
                    bool llDatos = false;
                    string lcLinea;
                    while ((lcLinea = loLector.ReadLine()) != null)
                    {
                        if (llDatos)
                        {
                            if (lcLinea == ".") { llDatos = false; loEscritor.WriteLine("250 OK"); }
                            continue;
                        }
                        lock (taComandos) taComandos.Add(lcLinea);
                        string lcVerbo = lcLinea.Split(' ')[0].ToUpperInvariant();
                        if (lcVerbo == "DATA") { llDatos = true; loEscritor.WriteLine("354 Go ahead"); }
                        else if (lcVerbo == "QUIT") { loEscritor.WriteLine("221 Bye"); break; }
                        else loEscritor.WriteLine("250 OK");
                    }
                }
            }
            catch (Exception) { }
        }

        // 10. An unattended local copy (frmCrearCopia builds it so) mails its result through the
        // group's SMTP settings (gruposemp.BCK_CFG): the mail reaches the server they name.
        [Fact]
        public void LaCopiaAutomatica_EnviaElResultadoPorElServidorSmtpDelGrupo()
        {
            var loListener = new TcpListener(IPAddress.Loopback, 0);
            loListener.Start();
            var laComandos = new List<string>();
            var loServidor = new System.Threading.Thread(() => ServidorSmtp(loListener, laComandos)) { IsBackground = true };
            loServidor.Start();
            Exception loError = null;
            try
            {
                var loCfg = new BackupConfig { _EnvioNotificaciones = true, _TipoConexion = 0 };
                loCfg._ConfigSmtp.Smtp = "127.0.0.1";
                loCfg._ConfigSmtp.Port = ((IPEndPoint)loListener.LocalEndpoint).Port;
                loCfg._ConfigSmtp.EmailFrom = "copias@grupo.example";
                loCfg._ConfigSmtp.CifradoSSL = false;
                loCfg._ConfigSmtp.RequiereAutenticacion = false;
                string lcCfg;
                using (var loTexto = new StringWriter())
                {
                    new XmlSerializer(typeof(BackupConfig)).Serialize(loTexto, loCfg);
                    lcCfg = loTexto.ToString();
                }
                var ldtEsquema = new DataTable();
                foreach (string lcColumna in new[] { "COLUMN_NAME", "DATA_TYPE", "CHARACTER_MAXIMUM_LENGTH", "NUMERIC_PRECISION", "COLUMN_DEFAULT" })
                    ldtEsquema.Columns.Add(lcColumna);
                ldtEsquema.Rows.Add("CODIGO", "char", "4", null, null);
                ldtEsquema.Rows.Add("NOMBRE", "char", "40", null, null);
                ldtEsquema.Rows.Add("CODPRIPAL", "char", "4", null, null);
                ldtEsquema.Rows.Add("BCK_CFG", "ntext", "1073741823", null, null);
                _dicRespuestas["INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'GRUPOSEMP'"] = ldtEsquema;
                var ldtGrupo = new DataTable();
                foreach (string lcColumna in new[] { "CODIGO", "NOMBRE", "CODPRIPAL", "BCK_CFG" })
                    ldtGrupo.Columns.Add(lcColumna);
                ldtGrupo.Rows.Add("0001", "GRUPO", "0001", lcCfg);
                _dicRespuestas["SELECT TOP 1 * FROM [zallaviasys].dbo.GRUPOSEMP WHERE CODIGO = '0001'"] = ldtGrupo;
                // The session's user, whose copy addresses (none) each mail adds.
                var ldtUsuarios = ldtEsquema.Clone();
                ldtUsuarios.Rows.Add("CODIGO", "char", "10", null, null);
                ldtUsuarios.Rows.Add("EMAILCO", "char", "200", null, null);
                ldtUsuarios.Rows.Add("EMAILCC", "char", "200", null, null);
                _dicRespuestas["INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'USUARIOS'"] = ldtUsuarios;
                brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);

                var loCopia = new CopiaSeguridad("0001", Path.Combine(_cServidor, "copias"), "", false, false, false, false,
                    (int)BackupConfig.TipoCloud.Local, true, "admin@grupo.example", "", 1, "", "");
                try { loCopia._EjecutarCopia(); }
                catch (Exception ex) { loError = ex; }
                _oSalida.WriteLine("copy: " + loCopia._ErrorMessage);
                loServidor.Join(5000);
            }
            finally
            {
                loListener.Stop();
            }
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            laComandos.ForEach(c => _oSalida.WriteLine("SMTP: " + c));
            _oSalida.WriteLine("DB: " + DB.Error_Message);

            Assert.Null(loError);
            Assert.Contains(laComandos, c => c.StartsWith("MAIL FROM:<copias@grupo.example>"));
            Assert.Contains(laComandos, c => c.StartsWith("RCPT TO:<admin@grupo.example>"));
        }

        // Restoring, on a single group, a copy made without the CLOUDID folder (no linked users'
        // files): after the snapshot of the linked users (CopiaSeguridad._RestaurarCopia), the
        // restore of the links goes through a restored user that was linked and ends.
        [Fact]
        public void RestaurarUnaCopiaSinCarpetaCloudId_TerminaConSusUsuariosVinculados()
        {
            string lcCopia = Path.Combine(_cServidor, "restaurar");
            Directory.CreateDirectory(lcCopia);
            var ldtUsuarios = new DataTable();
            foreach (string lcColumna in new[] { "codigo", "nombre", "idusuario" })
                ldtUsuarios.Columns.Add(lcColumna);
            ldtUsuarios.Columns.Add("cloudid", typeof(bool));
            ldtUsuarios.Rows.Add("ANA", "Ana", "5D1A4F3C-0000-4000-8000-000000000001", true);
            _dicRespuestas["SELECT codigo, nombre, idusuario, cloudid FROM [COMU0001].dbo.USUARIOS"] = ldtUsuarios;
            const BindingFlags lnFlags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            var loCloudId = new brinoria.ewbase.Clases.CopiaSeguridadCloudId();
            typeof(brinoria.ewbase.Clases.CopiaSeguridadCloudId).GetField("_RutaOrigenTempRestauracion", lnFlags).SetValue(loCloudId, lcCopia);

            typeof(brinoria.ewbase.Clases.CopiaSeguridadCloudId).GetMethod("_ObtenerDatosUnificacionUsuariosActual", lnFlags).Invoke(loCloudId, new object[] { "0001" });
            typeof(brinoria.ewbase.Clases.CopiaSeguridadCloudId).GetMethod("RestaurarProcesosUnificacionUsuarios", lnFlags).Invoke(loCloudId, new object[] { "0001" });

            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            Assert.Contains(_lstSql, s => s.StartsWith("SELECT codigo, nombre, idusuario, cloudid FROM [COMU0001].dbo.USUARIOS"));
            // No link of the copy to give the user again.
            Assert.DoesNotContain(_lstSql, s => s.StartsWith("INSERT INTO") && s.Contains("UNIUSERS"));
        }

        // 11. A licence without the STUDENT module is no student licence: the Sage account page of
        // the user's screen hides its "student" option.
        [Fact]
        public void UnaLicenciaSinElModuloStudent_OcultaLaOpcionDeEstudiante()
        {
            Licencia(LICENCIA_SIN_STUDENT);
            bool? llVisible = null;
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loPagina = new brinoria.usuario.UserControls.CuentaSageMante())
                    llVisible = loPagina.Controls.Find("chkEstudiante", true).Single().Visible;
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.False(llVisible);
        }

        // 12. The console's "Desinstalar licencia" asks once; answered Yes, the licence file is
        // removed and the console says so. Quitting the program afterwards is stopped here.
        [Fact]
        public void DesinstalarLaLicenciaDesdeLaConsola_PreguntaUnaVezYLaQuita()
        {
            string lcSagelic = Path.Combine(_cServidor, "sagelic.xml");
            File.WriteAllText(lcSagelic, LICENCIA_SIN_STUDENT);
            Licencia(LICENCIA_SIN_STUDENT);
            var laVentanas = new List<string>();
            bool llSalida = false;
            object loConsola = FormatterServices.GetUninitializedObject(typeof(sage._50.Forms.frmConsolaAdmin));
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                // Quitting the program (Application.Exit) closes its windows: this one notices.
                var loCentinela = new Form();
                loCentinela.FormClosing += (s, e) =>
                {
                    if (e.CloseReason == CloseReason.ApplicationExitCall)
                    {
                        llSalida = true;
                        e.Cancel = true;
                    }
                };
                // The first box (the console's question) is answered Yes, the others closed.
                var loTimer = new Timer { Interval = 300 };
                loTimer.Tick += (s, e) =>
                {
                    foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => f != loCentinela && f.Visible).ToList())
                    {
                        FieldInfo loTexto = loVentana.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        laVentanas.Add(Convert.ToString(loTexto?.GetValue(loVentana)));
                        loVentana.DialogResult = laVentanas.Count == 1 ? DialogResult.Yes : DialogResult.Cancel;
                    }
                };
                loCentinela.Show();
                loTimer.Start();
                try
                {
                    typeof(sage._50.Forms.frmConsolaAdmin).GetMethod("btLicDesinstalar_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(loConsola, new object[] { null, EventArgs.Empty });
                }
                finally
                {
                    loTimer.Dispose();
                    loCentinela.Dispose();
                }
                return null;
            }, false);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            laVentanas.ForEach(v => _oSalida.WriteLine("box: " + v));

            Assert.Empty(loResultado.Errores);
            Assert.False(File.Exists(lcSagelic));
            Assert.Equal(2, laVentanas.Count);
            Assert.True(llSalida);
        }

        // 13. The add-ons screen's cards show the type of the add-on table's code: 1 included,
        // 2 contractable, 3 customisable, 6 complementary (4 and 5 count as included).
        [Fact]
        public void LasFichasDeAddons_MuestranElTipoDeSuCodigo()
        {
            var laTipos = new Dictionary<string, string>();
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loSetup = (sage._50.SetupAddons)FormatterServices.GetUninitializedObject(typeof(sage._50.SetupAddons));
                var ldtAddons = new DataTable();
                foreach (string lcColumna in new[] { "bd", "nombre", "articulo", "versiomin" })
                    ldtAddons.Columns.Add(lcColumna);
                foreach (string lcColumna in new[] { "id", "tipo", "destacado" })
                    ldtAddons.Columns.Add(lcColumna, typeof(int));
                ldtAddons.Columns.Add("instalado", typeof(bool));
                ldtAddons.Columns.Add("activo", typeof(bool));
                foreach (int lnTipo in new[] { 1, 2, 3, 4, 6 })
                    ldtAddons.Rows.Add("AD" + lnTipo, "Tipo " + lnTipo, "", "", 10 + lnTipo, lnTipo, 1, false, false);
                typeof(sage._50.SetupAddons).GetField("_dtAddons", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loSetup, ldtAddons);
                loSetup._lCargaFinalizada = true;
                loSetup._ComprobacionesPrevias = true;
                using (var loPantalla = new sage._50.UserControls.oSetupAddons { _ModoSeleccion = true, _oControlAddons = loSetup })
                {
                    loPantalla._Refresh();
                    foreach (var loFicha in Controles(loPantalla).OfType<sage._50.UserControls.ctAddon>())
                        laTipos[loFicha._Addon] = Controles(loFicha).OfType<sage._50.UserControls.lblTipoAddon>().Single().Controls.Find("labelTipo", true).Single().Text;
                }
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new Dictionary<string, string> { { "AD1", "Incluido" }, { "AD2", "Contratable" }, { "AD3", "Personalizable" }, { "AD4", "Incluido" }, { "AD6", "Complementario" } }, laTipos);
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
