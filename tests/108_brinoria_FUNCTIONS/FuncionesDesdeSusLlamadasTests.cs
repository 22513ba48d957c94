using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.objetos.Widgets;
using Tests.Brinoria;
using Xunit;
using Xunit.Abstractions;

namespace Tests.BrinoriaFunctions
{
    /// <summary>
    /// Members of FUNCTIONS followed from their callers: the statements they reach are captured
    /// and cancelled at DB._SQLEXEC_Before (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class FuncionesDesdeSusLlamadasTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();

        public FuncionesDesdeSusLlamadasTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wo_lotesconfig", new LotesConfig());
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            EW_GLOBAL._Empresa = _oEmpresa;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        /// <summary>Gives a session global a value for the test (Dispose puts back the one it had).</summary>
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

        private VentanaPrograma.Resultado Abrir(Func<object> toAbrir)
        {
            var loResultado = VentanaPrograma.Abrir(toAbrir);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            return loResultado;
        }

        [Fact]
        public void PantallaEnUso_SeBuscaPorElCodigoDePantallaComoLoGuardanSusTablas()
        {
            // A custom listing asks whether its screen code is taken (the navigation asks the same
            // tables, in its own order).
            Assert.False(new brinoria.listados.Clases.ListadosPersonalizables()._CheckPantalla("FACTUCOM"));

            // FORMSNET by its FoxPro screen (FORMVFP), LISTADOS and MANTES by PANTALLA; charts and
            // processes are LISTADOS rows of type 3 and 2 (Listados._TipoListadoTabla, btGraficas).
            Assert.Equal(new[]
            {
                "SELECT * FROM [COMU0001].dbo.FORMSNET WHERE FORMVFP = @codigo",
                "SELECT * FROM [COMU0001].dbo.LISTADOS WHERE PANTALLA = @codigo",
                "SELECT * FROM [COMU0001].dbo.LISTADOS WHERE PANTALLA = @codigo AND tipo = 3",
                "SELECT * FROM [COMU0001].dbo.LISTADOS WHERE PANTALLA = @codigo AND tipo = 2",
                "SELECT * FROM [COMU0001].dbo.MANTES WHERE PANTALLA = @codigo"
            }, _lstSql.Where(s => s.Contains("@codigo")));
        }

        [Fact]
        public void NavegarAUnaClaseDeBoton_LaPulsaComoElPrograma()
        {
            // A menu or favourite's CLASE("...") (FORMSNET.FORMNET): the till count button opens
            // its screen on click, after asking where (COMUNES.OBJETOS) that form lives. _Navigate
            // first loads its assemblies, which stops on NuevoEjercicio's missing resources, so its
            // special navigation is taken directly.
            Type loNavegacion = typeof(WidgetsNavigateClass).Assembly.GetType("brinoria.objetos.Widgets.WidgetsNavigateClassImpl");
            object loImpl = Activator.CreateInstance(loNavegacion, true);
            Abrir(() => loNavegacion.GetMethod("ejecutarNavegacionEspecial", BindingFlags.Instance | BindingFlags.NonPublic)
                                    .Invoke(loImpl, new object[] { "CLASE(\"brinoria.tpv.btTPV_Arqueo\")" }));

            Assert.Equal(new[] { "SELECT TABLE_NAME, TABLE_TYPE FROM [COMU0001].INFORMATION_SCHEMA.TABLES" }, _lstSql);
        }

        [Fact]
        public void DireccionDeLosServicios_EsLaDelConfigIniOEsteEquipo()
        {
            string lcInicio = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "t108srv_" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(lcInicio);
            Global("wc_pathinicio", lcInicio);
            try
            {
                // Its caller, the start's global loader, hangs the web services from it
                // (wc_ServicesSage50 + "WS/"); that loader stops before it here, at the company's
                // configuration tables, which only SQL Server holds.
                System.IO.File.WriteAllLines(System.IO.Path.Combine(lcInicio, "config.ini"), new[] { "[SERVICES]", "http://127.0.0.1:8080" });
                Assert.Equal("http://127.0.0.1:8080/", brinoria.functions.FUNCTIONS._GetEntornoServices());
                System.IO.File.WriteAllLines(System.IO.Path.Combine(lcInicio, "config.ini"), new[] { "[EMPRESA]", "01" });
                Assert.Equal("http://127.0.0.1/", brinoria.functions.FUNCTIONS._GetEntornoServices());
            }
            finally
            {
                System.IO.Directory.Delete(lcInicio, true);
            }
        }

        [Fact]
        public void TareaProgramadaAlIniciar_AbreLaPantallaDeSuCodigo()
        {
            // A scheduled backup starts the program with the screen code BACKUP and its group:
            // after the login, the main window opens that screen (After_Login).
            Type loPrincipal = typeof(sage._50.Forms.frmPrincipal);
            Type loPrograma = loPrincipal.Assembly.GetType("sage._50.Program");
            loPrograma.GetField("_cFormZallavia").SetValue(null, "BACKUP");
            loPrograma.GetField("_cParamsFormZallavia").SetValue(null, "0001");
            Global("ConfigINI", null);
            // After_Login marks the login finished: the mark is put back, so later messages are not touch ones.
            bool llLogin = EW_GLOBAL._lLoginFinalizado;
            try
            {
                Abrir(() =>
                {
                    var loVentana = new sage._50.Forms.frmPrincipal(true);
                    foreach (string lcCampo in new[] { "_lEjecucionProyectoNET", "_lFormAutomatico", "_lIntegracionOk" })
                        loPrincipal.GetField(lcCampo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loVentana, true);
                    return loPrincipal.GetMethod("After_Login", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loVentana, null);
                });
            }
            finally
            {
                EW_GLOBAL._lLoginFinalizado = llLogin;
                loPrograma.GetField("_cFormZallavia").SetValue(null, "");
                loPrograma.GetField("_cParamsFormZallavia").SetValue(null, "");
            }

            Assert.Contains("SELECT * FROM [COMU0001].dbo.FORMSNET WHERE FORMVFP = @codigo", _lstSql);
        }

        [Fact]
        public void CambiarEmpresaYGrupo_AbrenLasPantallasDeSeleccionDelPrograma()
        {
            object loUsuario = brinoria.usuario.Usuario._This;
            // The session's user (the program's own one: no row of it is read here).
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            try
            {
                // The status bar's company and group labels (its desktop set-up is not needed).
                object loBarra = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(brinoria.objetos.BarraInferior));
                GC.SuppressFinalize(loBarra);
                // The statements of the click; a window's help loads on its own thread and may add more.
                Func<string, string[]> loPulsar = tcClick =>
                {
                    lock (_lstSql) _lstSql.Clear();
                    Abrir(() => typeof(brinoria.objetos.BarraInferior).GetMethod(tcClick, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loBarra, new object[] { null, EventArgs.Empty }));
                    lock (_lstSql) return _lstSql.ToArray();
                };

                // SEL_EMP lists the user's other companies (Usuario._GetEmpresasUsuario) and changes
                // by Usuario._Cambiar_Empresa; SEL_GRUPOSEMP (GrupoEmpresaSel) first finds the main
                // group, then lists its groups and changes by GrupoEmpresaSel._CambiarGrupo.
                Assert.Contains(loPulsar("ewlblEmpresa_Click"), s => s.StartsWith("SELECT e.CODIGO,e.NOMBRE, e.ACRONIMO"));
                Assert.Equal("SELECT TOP 1 codpripal FROM [zallaviasys].dbo.gruposemp WHERE codigo = '0001'", loPulsar("ewlblGrupo_Click").First());
            }
            finally
            {
                brinoria.usuario.Usuario._This = (brinoria.usuario.Usuario)loUsuario;
            }
        }

        [Fact]
        public void AsistenteDeEmpresa_EsElDelPrograma()
        {
            Global("wc_usuario", "SUPERVISOR");
            var loResultado = Abrir(() =>
            {
                var loVentana = new sage._50.Forms.frmPrincipal(true);
                return typeof(sage._50.Forms.frmPrincipal).GetMethod("ShowWizard", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loVentana, null);
            });

            // The program's wizard is built; it stops at the session's user, which only SQL Server
            // holds.
            Assert.Contains("brinoria.ewbase.Forms.frmEmpresaAsistente..ctor", Assert.Single(loResultado.Errores).StackTrace);
        }

        [Fact]
        public void CopiaProgramada_SeCreaConLosDatosDeSuTareaYSeBuscaPorSuNombre()
        {
            // Windows' task scheduler is not here: a schtasks.exe on the PATH writes down its
            // arguments, one per line, and answers whether the task exists.
            string lcCarpeta = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "t108tar_" + Guid.NewGuid().ToString("N"));
            string lcLlamadas = System.IO.Path.Combine(lcCarpeta, "llamadas.txt");
            System.IO.Directory.CreateDirectory(lcCarpeta);
            System.IO.File.WriteAllText(System.IO.Path.Combine(lcCarpeta, "sage50.exe"), "");
            System.IO.File.WriteAllText(System.IO.Path.Combine(lcCarpeta, "schtasks.exe"),
                "#!/bin/sh\nprintf '%s\\n' \"$@\" \"\" >> '" + lcLlamadas + "'\n[ \"$1\" = /Create ] && touch '" + lcCarpeta + "/creada'\n[ \"$1\" != /Query ] || [ -f '" + lcCarpeta + "/creada' ]\n");
            System.Diagnostics.Process.Start("chmod", "+x " + System.IO.Path.Combine(lcCarpeta, "schtasks.exe")).WaitForExit();
            string lcPath = Environment.GetEnvironmentVariable("PATH");
            object loUsuario = brinoria.usuario.Usuario._This;
            Environment.SetEnvironmentVariable("PATH", lcCarpeta + ":" + lcPath);
            Global("wc_pathinicio", lcCarpeta);
            Global("wc_usuario", "SAGESYSTEM");
            try
            {
                // As GrupoEmpresa schedules the group's local copy: Mondays at 21:30, as SYSTEM.
                brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
                brinoria.usuario.Usuario._This._CrearTareaAutomaticaCustomService("Copia de seguridad programada para el Grupo de Empresas 0001", "Copia", "BACKUP", null, null,
                    new List<bool> { true, false, false, false, false, false, false }, "21:30", new List<string> { "0001" }, 0, true, null, false, true);
                brinoria.functions.FUNCTIONS._ComprobarNotificacionCopiaProgramada();

                string lcComando = System.IO.Path.Combine(lcCarpeta, "sage50.exe");
                string[] laLlamadas = System.IO.File.ReadAllText(lcLlamadas).Split(new[] { "\n\n" }, StringSplitOptions.None);
                Assert.Contains(laLlamadas, l => System.Text.RegularExpressions.Regex.IsMatch(l, "^/Create\n/TN\nCopia de seguridad programada para el Grupo de Empresas 0001\n/TR\n\"" +
                    System.Text.RegularExpressions.Regex.Escape(lcComando) + "\" /SAGESYSTEM\\|[0-9A-F]+\\|BACKUP\\|0001\n/SC\nWEEKLY\n/D\nMON\n/ST\n21:30\n/RU\nSYSTEM\n/F$"));
                Assert.Equal(string.Join("\n", "/Query", "/TN", "Copia de seguridad programada para el Grupo de Empresas 0001"), laLlamadas[laLlamadas.Length - 2]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", lcPath);
                brinoria.usuario.Usuario._This = (brinoria.usuario.Usuario)loUsuario;
                System.IO.Directory.Delete(lcCarpeta, true);
            }
        }

        [Fact]
        public void CorreoDirecto_UsaLaCuentaDeSusClavesYLaViaDeSuTipoDeConexion()
        {
            // An SMTP server on this machine that accepts whatever it is sent and notes it down.
            var loServidor = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            loServidor.Start();
            var loConversacion = new List<string>();
            var loAtender = System.Threading.Tasks.Task.Run(() =>
            {
                using (var loCliente = loServidor.AcceptTcpClient())
                using (var loLector = new System.IO.StreamReader(loCliente.GetStream()))
                using (var loEscritor = new System.IO.StreamWriter(loCliente.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    loEscritor.WriteLine("220 local");
                    string lcLinea, lcEstado = "";
                    while ((lcLinea = loLector.ReadLine()) != null && !lcLinea.StartsWith("QUIT"))
                    {
                        loConversacion.Add(lcLinea);
                        if (lcEstado == "DATA") { if (lcLinea == ".") { lcEstado = ""; loEscritor.WriteLine("250 ok"); } }
                        else if (lcLinea.StartsWith("EHLO")) loEscritor.WriteLine("250-local\r\n250 AUTH LOGIN");
                        else if (lcLinea.StartsWith("AUTH") || lcEstado == "USER") { lcEstado = lcEstado == "" ? "USER" : "PASS"; loEscritor.WriteLine("334 ok"); }
                        else if (lcEstado == "PASS") { lcEstado = ""; loEscritor.WriteLine("235 ok"); }
                        else if (lcLinea == "DATA") { lcEstado = "DATA"; loEscritor.WriteLine("354 go"); }
                        else loEscritor.WriteLine("250 ok");
                    }
                    loEscritor.WriteLine("221 bye");
                }
            });
            var loCuenta = new Dictionary<string, object>
            {
                { "email", "cuenta@empresa.example" }, { "nombremail", "Empresa" }, { "smtp", "127.0.0.1" }, { "puertosmtp", ((System.Net.IPEndPoint)loServidor.LocalEndpoint).Port },
                { "usuariosmtp", "usuario" }, { "passwordsmtp", "clave" }, { "ssl", false }, { "tipoconexion", 0 }, { "almacentokens", "Offline" }
            };
            Func<string> loEnviar = () =>
            {
                var loCorreo = new brinoria.ewbase.Clases.SendMail { _EnvioDirecto = true, _ShowEmailForm = false, _CCUsuarioActivo = false, _CCOUsuarioActivo = false,
                                                                     _ConfigDirectEmail = loCuenta, _Subject = "Aviso", _Body = "Hola" };
                loCorreo._AddEmail("cliente@cliente.example");
                return loCorreo._Send() ? "" : loCorreo._Error_Message;
            };

            // The account of the offline module's (038) or the reports' (055) settings.
            Assert.Equal("", Abrir(loEnviar).Estado);
            loServidor.Stop();
            loAtender.Wait(10000);
            Assert.Contains("MAIL FROM:<cuenta@empresa.example>", loConversacion);
            Assert.Contains(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("usuario")), loConversacion);

            // A Microsoft account (type 1) sends through Microsoft's mail with the sign-in its
            // configuration saved, with the program's key for it: none here.
            loCuenta["tipoconexion"] = 1;
            Assert.StartsWith("No se han podido enviar los correos electrónicos de forma automática.", (string)Abrir(loEnviar).Estado);
            Assert.Contains(_lstSql, s => s.Contains("[COMU0001].dbo.OAUTHKEYS"));
        }

        [Fact]
        public void TerritoriosSII_ConstruyenSusTerritoriosNumeradosComoLaEmpresa()
        {
            var loTerritorios = CallaBex.S50.Modelos.ModeloFiscalLibrosBase._GetListaTerritoriosSII();

            // 0 is the state agency, 5 Canarias, as the company's _SIITerri and TipoTerritorio.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, loTerritorios.Select(t => t._Codigo));
            Assert.Equal("AEAT", loTerritorios[0]._Sigla);
            Assert.Equal("Canarias", loTerritorios[5]._Descripcion);
        }

        [Fact]
        public void MesCerradoYPeriodoLiquidado_SeLeenDondeLosGuardaElPrograma()
        {
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            Global("wl_Parti", false);
            // MesesCerrados keeps the company's months by calendar month (NUMMES).
            Global("wo_Meses", new Dictionary<int, bool> { { 3, true }, { 4, false } });

            Assert.True(new brinoria.cliente.Clases.PrevisionCobro_CobrarPrevisiones("EUR") { _FechaAsiento = new DateTime(2024, 3, 10) }.FechaEnMesCerrado());

            // A calendar-year company keeps the settled flag of its periods in GESTION.LLIS_PER.
            var loTickets = new brinoria.listados.Procesos.FacturacionTickets();
            typeof(brinoria.listados.Procesos.FacturacionTickets).GetField("_dFechaFact", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loTickets, new DateTime(2024, 3, 10));
            typeof(brinoria.listados.Procesos.FacturacionTickets).GetMethod("Validacion_Fecha_Facturacion", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loTickets, null);

            Assert.Contains(_lstSql, s => s.Contains("[2024AB].dbo.LLIS_PER") && s.Contains("liquidado = 1"));
        }

        [Fact]
        public void EjercicioPartido_ElTrimestreDeSusUltimosMesesSeCuentaDesdeSuInicio()
        {
            Global("wd_periodoini", new DateTime(2024, 4, 1));
            Global("wd_periodofin", new DateTime(2025, 3, 31));
            Global("wc_any", "2024");
            Global("wl_Parti", true);
            // A desktop label takes the quarter of its day (EtiquetaBase._CalcularIntervaloFechas).
            new DateTime(2025, 2, 10).__Calcular_Intervalo_Fechas(brinoria.functions.eTipoPeriodicidad.trimestre, out DateTime ldIni, out DateTime ldFin);
            Assert.Equal(new DateTime(2025, 1, 1), ldIni);
            Assert.Equal(new DateTime(2025, 3, 31), ldFin);

            // A year from November: its first quarter ends in January.
            Global("wd_periodoini", new DateTime(2024, 11, 1));
            new DateTime(2024, 12, 10).__Calcular_Intervalo_Fechas(brinoria.functions.eTipoPeriodicidad.trimestre, out ldIni, out ldFin);
            Assert.Equal(new DateTime(2025, 1, 31), ldFin);
        }
    }
}
