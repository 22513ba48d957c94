using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Caching;
using System.Threading;
using System.Windows.Forms;
using Instalador;
using Instalador.Clases;
using Instalador.ClasesInstalar;
using Instalador.Forms;
using Instalador.UserControls;
using Xunit;

namespace Tests.Instalador
{
    /// <summary>
    /// The installer's and updater's classes written since the first commit (Functions, ClassLongitud,
    /// Actualizar.ActualizarGrupos, DB's table and value helpers, AddonsMigrar), driven from their first-commit callers.
    /// SQL Server is absent: statements are captured and cancelled, and the queries a chain needs are answered.
    /// </summary>
    public class InstaladorInstalacionYActualizacionTests : IDisposable
    {
        readonly string _carpeta = Path.Combine(Path.GetTempPath(), "h108-" + Guid.NewGuid().ToString("N"));
        readonly List<string> _sql = new List<string>();
        readonly Dictionary<string, DataTable> _respuestas = new Dictionary<string, DataTable>();
        readonly Dictionary<string, string> _aliasDB = brinoria.db.DB._oAliasDB;
        readonly string _rutaInstall = Params._Rutainstall, _rutaServidor = Params._Rutaservidor, _rutaTerminal = Params._Rutaterminal, _msgError = Functions._MsgError;
        readonly Functions.OpcionInstal _modo = Params._Modo;
        readonly Params.InstalarParams _instalar = Params._Instalar;

        public InstaladorInstalacionYActualizacionTests()
        {
            Directory.CreateDirectory(_carpeta);
            brinoria.db.DB._oAliasDB = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "COMUNES", "[COMU0001].dbo." }, { "ZALLAVIASYS", "[ZALLAVIASYS].dbo." } };
            brinoria.db.DB._SetTimeCacheTo(1);
            brinoria.db.DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            brinoria.db.DB._SQLEXEC_Before -= Capturar;
            brinoria.db.DB._SetTimeCacheTo(0);
            brinoria.db.DB._oAliasDB = _aliasDB;
            Params._Rutainstall = _rutaInstall; Params._Rutaservidor = _rutaServidor; Params._Rutaterminal = _rutaTerminal;
            Params._Modo = _modo; Params._Instalar = _instalar; Functions._MsgError = _msgError;
            try { Directory.Delete(_carpeta, true); } catch (IOException) { }
        }

        /// <summary>A query whose text holds a registered key is answered with its table (through the query cache); the rest is cancelled.</summary>
        void Capturar(ref string tcSql, ref bool tlOk)
        {
            _sql.Add(tcSql);
            string lcSql = tcSql;
            var loRespuesta = _respuestas.FirstOrDefault(r => lcSql.Contains(r.Key));
            tlOk = loRespuesta.Value != null;
            if (tlOk) MemoryCache.Default.Set(tcSql, loRespuesta.Value.Copy(), DateTimeOffset.Now.AddMinutes(1));
        }

        void Responder(string tcClave, string tcColumnas, params object[][] taFilas)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(',')) ldt.Columns.Add(lcColumna);
            foreach (object[] laFila in taFilas) ldt.Rows.Add(laFila);
            _respuestas[tcClave] = ldt;
        }

        string Carpeta(string nombre) { string ruta = Path.Combine(_carpeta, nombre); Directory.CreateDirectory(ruta); return ruta; }

        static object Privado(object toObjeto, string tcMetodo, params object[] taArgs) => PrivadoDe(toObjeto.GetType(), toObjeto, tcMetodo, taArgs);

        static object PrivadoDe(Type ttTipo, object toObjeto, string tcMetodo, params object[] taArgs)
            => ttTipo.GetMethod(tcMetodo, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toObjeto, taArgs);

        /// <summary>Runs the action on an STA thread while a timer answers the message boxes it opens; gives their texts.</summary>
        static List<string> ConAvisos(Action toAccion)
        {
            var laAvisos = new List<string>();
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                var loTimer = new System.Windows.Forms.Timer { Interval = 200 };
                loTimer.Tick += (s, e) =>
                {
                    foreach (Form loAviso in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        laAvisos.Add(Convert.ToString(loAviso.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(loAviso) ?? loAviso.Text));
                        loAviso.Close();
                    }
                };
                loTimer.Start();
                try { toAccion(); } catch (Exception ex) { loError = ex; } finally { loTimer.Dispose(); }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(60000));
            if (loError != null) throw new Exception("La acción ha fallado", loError);
            return laAvisos;
        }

        class Instalacion : frmInstaladorAsistente
        {
            public Instalacion() : base(new string[0]) { }
            public bool Cargar() => _Load();
            public bool Guardar(string pagina, object control)
            {
                var paso = _ListaPaginas.First(x => x._NombrePagina == pagina);
                paso._ControlPagina = control;
                return _SaveWizardPage(paso, new BackgroundWorker { WorkerReportsProgress = true });
            }
        }

        /// <summary>The install wizard's type page saved with the control's mode and folders (SavePaginaTipoInstalar).</summary>
        static bool GuardarTipoInstalacion(Functions.OpcionInstal teModo, string tcInstall, string tcServidor, string tcTerminal, out List<string> tlsAvisos)
        {
            bool llOk = false;
            tlsAvisos = ConAvisos(() =>
            {
                using (var loAsistente = new Instalacion())
                using (var loTipo = new InstaladorTipo { _Modo = teModo, _Rutainstall = tcInstall, _Rutaservidor = tcServidor, _Rutaterminal = tcTerminal })
                {
                    Assert.True(loAsistente.Cargar());
                    llOk = loAsistente.Guardar("pgTipoInstalar", loTipo);
                }
            });
            return llOk;
        }

        // Item 1: a new terminal's config.ini (InstalarTerminal.CrearConfigIni, two-argument _SaveLog lines) holds a bare
        // [SERVIDOR] line with the server folder after it, as the program's connection reads it.
        [Fact]
        public void ElConfigIniDeUnTerminalNuevo_LlevaSuServidor()
        {
            string lcTerminal = Carpeta("terminal"), lcServidor = Carpeta("servidor");
            Params._Rutaterminal = lcTerminal; Params._Rutaservidor = lcServidor;
            Params._Instalar = new Params.InstalarParams { _BdComunes = "comu0001", _Empresa = "01" };

            Privado(new InstalarTerminal(), "CrearConfigIni");

            Assert.False(main_s50._Connect_Sage50(lcTerminal));
            Assert.Equal("No se ha encontrado el fichero de configuración del servidor.", main_s50._ErrorString);
            Assert.Equal("COMU0001", Functions.LeerConfigIni("[COMUNES]", lcTerminal, "config.ini"));
        }

        // Item 2: the server install's folder is the new folder to install into, not an installation CD.
        [Fact]
        public void LaInstalacionDelServidor_AceptaUnaCarpetaNueva()
        {
            string lcNueva = Path.Combine(_carpeta, "Sage50");
            List<string> llsAvisos;

            bool llOk = GuardarTipoInstalacion(Functions.OpcionInstal.Servidor, lcNueva, "", "", out llsAvisos);

            Assert.Empty(llsAvisos);
            Assert.True(llOk);
            Assert.Equal(lcNueva, Params._Rutainstall);
        }

        // Item 3: the downloaded installation CD is the size the server gives (both in MB, to 2 places).
        [Fact]
        public void LaDescargaDelCd_TieneElTamañoDelServidor()
        {
            byte[] laDatos = new byte[1572864];
            int lnPuerto;
            var loPuerto = new TcpListener(IPAddress.Loopback, 0);
            loPuerto.Start(); lnPuerto = ((IPEndPoint)loPuerto.LocalEndpoint).Port; loPuerto.Stop();
            var loServidor = new HttpListener();
            loServidor.Prefixes.Add("http://127.0.0.1:" + lnPuerto + "/");
            loServidor.Start();
            var loHilo = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext loPeticion = loServidor.GetContext();
                        loPeticion.Response.ContentLength64 = laDatos.Length;
                        if (loPeticion.Request.HttpMethod != "HEAD") loPeticion.Response.OutputStream.Write(laDatos, 0, laDatos.Length);
                        loPeticion.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true };
            loHilo.Start();
            try
            {
                var loDescarga = new DownloadFiles();
                var loDownload = (Download)typeof(DownloadFiles).GetField("_oDownload", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loDescarga);
                loDownload._FtpServer = "127.0.0.1:" + lnPuerto;
                // Not the cloud storage (no web services are asked for its settings).
                typeof(Download).GetField("loConfigAzure", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loDownload, new ConfigCDDTO { _Url = "" });
                string lcFicheroCd = "";

                bool llOk = loDescarga._DownloadCd(Params._NombreSage50Zip, Carpeta("descarga"), ref lcFicheroCd);

                Assert.Empty(loDescarga._Incidencias.Select(x => x._Error));
                Assert.True(llOk);
                Assert.Equal(laDatos.Length, new FileInfo(lcFicheroCd).Length);
            }
            finally { loServidor.Close(); }
        }

        // Item 4: the install creates a group's tables with the standard widths of its keys (CONFIG's DEFECTO is the
        // padding value, "0" for accounts).
        [Fact]
        public void LaInstalacionCreaLasTablasConLasAnchurasEstandar()
        {
            Params._Rutainstall = _carpeta;
            File.WriteAllText(Path.Combine(Carpeta(Path.Combine("version", "sql", "comunes")), "codcom.sql"), "CREATE TABLE [{dbalias}].dbo.codcom ([CUENTA] CHAR({LEN_CUENTAS}) NOT NULL)");
            Responder(".CONFIG WHERE PRINCIPAL", "CLAVE,DEFECTO", new object[] { "CUENTAS", "0" });
            var llsTablas = new List<Tabla> { new Tabla("", "codcom", true, false, false, true) };

            new CreateBd("comunes", "COMU0009", llsTablas, new InstalarServer()._GrupoVerif, true)._CrearBaseDatos();

            Assert.Contains(_sql, s => s.StartsWith("CREATE TABLE [comu0009].dbo.codcom ([CUENTA] CHAR(8) NOT NULL)"));
        }
        // Item 5 (_CuentaRellenarConCeros): the standard surcharge accounts of an update (Version7690, year step) keep
        // their first 4 digits and are padded with zeros on the left up to the accounts' width.
        [Fact]
        public void LasCuentasDeRecargoSeAmplianPorLaIzquierda()
        {
            var loGrupo = new VerificarGrupos.Grupo("COMU0001");
            loGrupo._Campos.Add(new VerificarGrupos.Campo("LEN_CUENTAS", 10));
            var loInfo = new InfoGrupo { _ComunesInfo = new InfoBd("comunes", "COMU0001", TipoBd.Comunes) };
            loInfo._dicEjer["2024"] = new InfoBd("gestion", "2024AB", TipoBd.Ejercicio) { _actual = true };
            Responder("SELECT c.recsop, c.recrep", "recsop,recrep,cuentarecsop,cuentarecrep", new object[] { "", "", "", "" });

            new global::Instalador.ProcesosAdicionales.Version7690 { _Grupos = new List<VerificarGrupos.Grupo> { loGrupo } }._Execute(loInfo, AccionProcesoAdicional.Gestion);

            Assert.Contains(_sql, s => s.StartsWith("UPDATE [COMU0001].dbo.CODCOM") && s.Contains("recrep = '4770000002', recsop = '4720000002'"));
        }

        // Version7690, RevisarFechasBisiesto: a leap-year February row whose reper is on the 28th gets reper
        // moved to the 29th; its sopor, in January, keeps its own date.
        [Fact]
        public void LaFechaBisiestaDeReper_NoCambiaElSoporDeOtroMes()
        {
            var loInfo = new InfoGrupo { _ComunesInfo = new InfoBd("comunes", "COMU0001", TipoBd.Comunes) };
            loInfo._dicEjer["2024"] = new InfoBd("gestion", "2024AB", TipoBd.Ejercicio) { _actual = true };
            Responder("sopor, reper", "empresa,periodo,sopor,reper", new object[] { "01", "02", new DateTime(2024, 1, 31), new DateTime(2024, 2, 28) });

            new global::Instalador.ProcesosAdicionales.Version7690 { _Grupos = new List<VerificarGrupos.Grupo> { new VerificarGrupos.Grupo("COMU0001") } }._Execute(loInfo, AccionProcesoAdicional.Gestion);

            string lcUpdate = _sql.Single(s => s.StartsWith("UPDATE [2024AB].dbo.data_iva"));
            Assert.Contains("reper = ", lcUpdate);
            Assert.DoesNotContain("sopor = ", lcUpdate);
        }

        // Versionv2026dot1, ActualizarMenusSageConnect: each user of each company gets its SAGE CONNECT menu
        // row with the company in EMPRESA and the user in USUARIO.
        [Fact]
        public void ElMenuDeSageConnect_LlevaLaEmpresaYElUsuarioEnSusColumnas()
        {
            var loInfo = new InfoGrupo { _ComunesInfo = new InfoBd("comunes", "COMU0001", TipoBd.Comunes), _codigoGrupo = "0001" };
            loInfo._dicEjer["2024"] = new InfoBd("gestion", "2024AB", TipoBd.Ejercicio) { _actual = true };
            Responder("ORDER BY codigo", "codigo", new object[] { "01" });
            Responder("u.codigo as usuario", "empresa,usuario", new object[] { "01", "ADMIN" });

            new global::Instalador.ProcesosAdicionales.Versionv2026dot1()._Execute(loInfo, AccionProcesoAdicional.Gestion);

            Assert.Contains(_sql, s => s.Contains("INSERT INTO [2024AB].dbo.MENUS") && s.Contains("VALUES('01', 'ADMIN', 'SAGE CONNECT', 1)"));
        }

        // Item 5 (_GetEjecutablePath): an update whose install.ini names a terminal folder that doesn't hold the
        // program takes the executable's folder when it does.
        [Fact]
        public void LaActualizacionTomaLaCarpetaDelEjecutableComoTerminal()
        {
            string lcCarpetaExe = Functions._GetFolderName();
            string[] laFicheros = { Path.Combine(lcCarpetaExe, Params._FileInterno), Path.Combine(lcCarpetaExe, Params._NombreSage50Exe), Path.Combine(lcCarpetaExe, "config.ini") };
            Assert.DoesNotContain(laFicheros, File.Exists);
            string lcNombre = Params._AssemblyName;
            TipoOrigen leOrigen = Params._Origen;
            bool llCopia = Params._CopiaSeguridad;
            try
            {
                File.WriteAllLines(laFicheros[0], new[] { "[rutaterminal]", Path.Combine(_carpeta, "otro") });
                File.WriteAllText(laFicheros[1], "");
                File.WriteAllLines(laFicheros[2], new[] { "[SERVIDOR]", Carpeta("servidor") });
                Params._AssemblyName = "ActualizarPrivolia";

                PrivadoDe(typeof(Params), null, "CargarDatosActualizar");

                Assert.Equal(lcCarpetaExe, Params._Rutaterminal);
            }
            finally
            {
                foreach (string lcFichero in laFicheros) File.Delete(lcFichero);
                Params._AssemblyName = lcNombre; Params._Origen = leOrigen; Params._CopiaSeguridad = llCopia;
            }
        }

        // Item 5 (_Execute): the update service's helper is given 10 seconds (LiveUpdate.ExecuteHelper passes 10000 ms).
        [Fact]
        public void ElAyudanteDeLiveUpdate_SeEsperaDiezSegundos()
        {
            string lcAyuda = Carpeta(Path.Combine("servidor", "escritorio", "liveupdate")), lcPid = Path.Combine(_carpeta, "pid");
            File.WriteAllText(Path.Combine(lcAyuda, "callabex.liveupdate.helper.exe"), "#!/bin/sh\necho $$ > " + lcPid + "\nexec sleep 60\n");
            Process.Start("chmod", "+x " + Path.Combine(lcAyuda, "callabex.liveupdate.helper.exe")).WaitForExit();
            Params._Rutaservidor = Path.Combine(_carpeta, "servidor");
            var loReloj = Stopwatch.StartNew();
            try
            {
                Privado(new global::Instalador.Servicios.LiveUpdate(), "EliminarEntidad", "sage50.exe");
                loReloj.Stop();
            }
            finally { if (File.Exists(lcPid)) try { Process.GetProcessById(int.Parse(File.ReadAllText(lcPid).Trim())).Kill(); } catch (ArgumentException) { } }

            Assert.True(File.Exists(lcPid));
            Assert.InRange(loReloj.Elapsed.TotalSeconds, 9, 40);
        }

        // Item 5 (_GetEmptyFolder): the install into a folder that already holds files keeps them.
        [Fact]
        public void LaInstalacionNoVaciaLaCarpetaElegida()
        {
            string lcInstall = Carpeta("Sage50"), lcPrevio = Path.Combine(lcInstall, "previo.txt");
            File.WriteAllText(lcPrevio, "");
            Params._Modo = Functions.OpcionInstal.Servidor;
            Params._Rutainstall = lcInstall;

            Assert.True((bool)Privado(new global::Instalador.Clases.Instalar(), "GetRutaInstall"));

            Assert.True(File.Exists(lcPrevio));
            Assert.Equal(Path.Combine(lcInstall + "\\", Params._Carpetaservidor), Params._Rutaservidor);
        }

        // Item 5 (_CheckRutaServidor): an additional terminal needs an existing server folder.
        [Fact]
        public void UnTerminalAdicional_PideUnaCarpetaDelServidorQueExista()
        {
            string lcServidor = Path.Combine(_carpeta, "noexiste");
            List<string> llsAvisos;

            bool llOk = GuardarTipoInstalacion(Functions.OpcionInstal.Terminal, "", lcServidor, Path.Combine(_carpeta, "terminal"), out llsAvisos);

            Assert.False(llOk);
            Assert.Equal(new[] { "No existe la carpeta del servidor " + lcServidor + "." }, llsAvisos);
            Assert.False(Directory.Exists(lcServidor));
        }

        // Item 5 (_GetLabelConfig): the update's terminal page says why a terminal without [SERVIDOR] is refused.
        [Fact]
        public void LaActualizacionDiceQueAlTerminalLeFaltaElServidor()
        {
            string lcTerminal = Carpeta("terminal");
            File.WriteAllText(Path.Combine(lcTerminal, Params._NombreSage50Exe), "");
            File.WriteAllLines(Path.Combine(lcTerminal, "config.ini"), new[] { "[COMUNES]", "COMU0001" });
            Functions._MsgError = "";
            bool? llOk = null;

            List<string> llsAvisos = ConAvisos(() => { using (var loPagina = new ActuaConfigura()) llOk = (bool)Privado(loPagina, "ComprobarRutaTerminal", lcTerminal); });

            Assert.False(llOk);
            Assert.Equal(new[] { "El fichero de configuración no tiene la estructura esperada. No contiene el tag [SERVIDOR]." }, llsAvisos);
        }

        // ActuaConfigura: the update's configuration page opens with the update type already chosen
        // (Params._TipoActualizacion) and keeps it.
        [Fact]
        public void LaPaginaDeConfiguracion_ConservaElTipoDeActualizacionElegido()
        {
            TipoActualizacion leTipo = Params._TipoActualizacion;
            TipoAplicacionActualizacion leAplicacion = Params._TipoAplicacionActualizacion;
            try
            {
                Params._TipoAplicacionActualizacion = TipoAplicacionActualizacion.Sage50;
                Params._TipoActualizacion = TipoActualizacion.Total;

                ConAvisos(() => { using (new ActuaConfigura()) { } });

                Assert.Equal(TipoActualizacion.Total, Params._TipoActualizacion);
            }
            finally { Params._TipoActualizacion = leTipo; Params._TipoAplicacionActualizacion = leAplicacion; }
        }
        // Item 7a, 7f: the update wizard's check of terminals without .NET Framework 4.8 (NoCompatible) creates FWORK
        // with the columns it reads and writes, and joins each group's USUARIOS (the server's databases are read
        // when first asked for).
        [Fact]
        public void LosTerminalesNoCompatibles_UsanFworkYLosUsuariosDeCadaGrupo()
        {
            FieldInfo loDias = typeof(NoCompatible).GetField("_nDiasMax", BindingFlags.Static | BindingFlags.NonPublic);
            FieldInfo loBasesDatos = typeof(DB).GetField("_lstBaseDatos", BindingFlags.Static | BindingFlags.NonPublic);
            object loDiasAnterior = loDias.GetValue(null), loBasesDatosAnterior = loBasesDatos?.GetValue(null), loInfoAnterior = DB._listaBaseDatosInfo;
            string lcCd = Params._versionCd, lcInstalada = Params._versionInstalacion;
            try
            {
                loDias.SetValue(null, 90);
                Params._versionCd = "2026.7810.0.0"; Params._versionInstalacion = "2020.7800.0.0";
                Responder("FROM sys.databases", "name,collation_name", new object[] { "COMU0001", "Modern_Spanish_CI_AS" });
                Responder("SELECT codigo FROM [ZALLAVIASYS].dbo.GRUPOSEMP", "codigo", new object[] { "0001" });

                Assert.False(new NoCompatible()._ShowTerminalesCompatibles());
            }
            finally
            {
                loDias.SetValue(null, loDiasAnterior); Params._versionCd = lcCd; Params._versionInstalacion = lcInstalada;
                loBasesDatos?.SetValue(null, loBasesDatosAnterior); DB._listaBaseDatosInfo = (Dictionary<string, DB.InfoBaseDatos>)loInfoAnterior;
            }

            string lcCrear = Assert.Single(_sql, s => s.Contains("CREATE TABLE [ZALLAVIASYS].dbo.FWORK"));
            foreach (string lcColumna in new[] { "TERMINAL", "VALOR", "MESSAGE", "MANUAL", "GUID_ID", "CREATED", "MODIFIED", "SOVERSION", "TERMVERSION", "SONUMVERSION" })
                Assert.Matches("[(,] *" + lcColumna + " ", lcCrear.ToUpper());
            Assert.Contains(_sql, s => s.Contains("FROM [COMU0001].dbo.USUARIOS USUARIOS"));
        }

        // Item 7b: the update's result table (GestionResultados) holds the columns its insert and update name, the
        // attempts with a default.
        [Fact]
        public void ElResultadoDeLaActualizacion_TieneSusColumnas()
        {
            List<GrupoDetalle> llsGrupos = Params._GruposDetalle;
            try
            {
                Params._GruposDetalle = new List<GrupoDetalle> { new GrupoDetalle { _codigo = "0001", _comunes = "COMU0001", _pripal = "Si" } };
                Privado(new GestionResultados(), "ActualizarResultado");
            }
            finally { Params._GruposDetalle = llsGrupos; }

            string lcCrear = Assert.Single(_sql, s => s.Contains("CREATE TABLE [ZALLAVIASYS].dbo.ACTRESULT")).ToUpper();
            string lcInsert = Assert.Single(_sql, s => s.Contains("insert into [ZALLAVIASYS].dbo.actresult"));
            string lcColumnas = lcInsert.Substring(lcInsert.IndexOf('(') + 1, lcInsert.IndexOf(')') - lcInsert.IndexOf('(') - 1);
            foreach (string lcColumna in lcColumnas.Split(',').Select(x => x.Trim().ToUpper()).Concat(new[] { "MODIFIED" }))
                Assert.Matches("[(,] *" + lcColumna + " ", lcCrear);
            Assert.Contains("INTENTOS INT NOT NULL DEFAULT 0", lcCrear);
        }

        // Item 7c: the users' checksums of a group (InstalarBase._ActualizarValidCheckUsuarios) go into the VALIDCHECK
        // column it first adds to USUARIOS.
        [Fact]
        public void ElValidcheckDeLosUsuarios_SeGuardaEnSuColumna()
        {
            Responder("SELECT * FROM [COMU0001].dbo.USUARIOS", "codigo,created", new object[] { "SUPERVISOR", "2024-01-01" });

            Assert.True(new InstalarServer()._ActualizarValidCheckUsuarios("0001"));

            int lnColumna = _sql.FindIndex(s => s.Contains("ALTER TABLE [COMU0001].dbo.USUARIOS ADD VALIDCHECK"));
            Assert.InRange(lnColumna, 0, _sql.FindIndex(s => s.Contains("UPDATE [COMU0001].dbo.USUARIOS  SET  VALIDCHECK")) - 1);
        }

        // Item 7d: the company groups' table (ProcesoDTSMultiEmpresa) has the columns the install and the updates read.
        [Fact]
        public void LaTablaDeGruposDeEmpresa_TieneLasColumnasQueSeLeen()
        {
            List<GrupoDetalle> llsGrupos = Params._GruposDetalle;
            try
            {
                Params._GruposDetalle = new List<GrupoDetalle> { new GrupoDetalle { _codigo = "0001", _comunes = "COMU0001", _nombre = "GRUPO", _pripal = "Si" } };
                new ProcesoDTSMultiEmpresa()._Execute(new InfoGrupo { _ComunesInfo = new InfoBd("comunes", "COMU0001", TipoBd.Comunes) }, AccionProcesoAdicional.Comunes);
            }
            finally { Params._GruposDetalle = llsGrupos; }

            string lcCrear = Assert.Single(_sql, s => s.Contains("CREATE TABLE [ZALLAVIASYS].dbo.GRUPOSEMP")).ToUpper();
            foreach (string lcColumna in new[] { "CREATED", "VALIDCHECK", "COPIA", "COPIATODOS", "SXPLOGIN" })
                Assert.Matches("[(,] *" + lcColumna + " ", lcCrear);
        }
        // Item 6: the update's database step runs each group's processes with the group's InfoGrupo, for its common
        // database and for each year (here Version7870: the special options in COMUNES, the postal codes in each year).
        [Fact]
        public void LaActualizacionEjecutaLosProcesosDeCadaBaseDeDatosDelGrupo()
        {
            File.WriteAllText(Path.Combine(Carpeta("version"), "actprocesos.json"), "[{\"Nombre\":\"Version7870\",\"CheckSum\":\"1\"}]");
            Params._Rutainstall = _carpeta;
            var ldtEjercicios = new DataTable();
            ldtEjercicios.Columns.Add("any"); ldtEjercicios.Columns.Add("conexion"); ldtEjercicios.Columns.Add("predet", typeof(bool));
            ldtEjercicios.Rows.Add("2024", "2024AB", true);
            ldtEjercicios.Rows.Add("2023", "2023AB", false);
            var loDetalle = new GrupoDetalle { _codigo = "0001", _comunes = "COMU0001", _ejercicios = ldtEjercicios };
            var loGrupo = new VerificarGrupos.Grupo("COMU0001");
            // VerificarGrupos finds the group's databases with parameterised queries, which SQL Server alone answers:
            // the step for one group is driven with the group it finds.
            MethodInfo loPaso = typeof(Actualizar).GetMethod("ActualizarGrupo", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.NotNull(loPaso);

            loPaso.Invoke(new Actualizar(), new object[] { new ProcesosAdicionales(new List<VerificarGrupos.Grupo> { loGrupo }), loGrupo, loDetalle });

            Assert.Contains(_sql, s => s.StartsWith("INSERT INTO [COMU0001].dbo.opcespus"));
            Assert.Contains(_sql, s => s.StartsWith("select codigo from [2024AB].dbo.CODPOS"));
            Assert.Contains(_sql, s => s.StartsWith("select codigo from [2023AB].dbo.CODPOS"));
        }
    }
}
