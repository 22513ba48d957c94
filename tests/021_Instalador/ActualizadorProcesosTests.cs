using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using Instalador;
using Instalador.Clases;
using Xunit;

namespace Tests.Instalador
{
    /// <summary>
    /// The updater's logs and notices, the migration's post-processes, the final processes, the
    /// previous-instance check, starting .msi files and command lines, the add-ons it updates. SQL Server is absent:
    /// statements are captured and cancelled, and the queries a chain needs are answered.
    /// </summary>
    public class ActualizadorProcesosTests : IDisposable
    {
        readonly string _carpeta = Path.Combine(Path.GetTempPath(), "h120-" + Guid.NewGuid().ToString("N"));
        readonly List<string> _sql = new List<string>();
        readonly Dictionary<string, DataTable> _respuestas = new Dictionary<string, DataTable>();
        readonly Dictionary<string, string> _aliasDB = brinoria.db.DB._oAliasDB;
        readonly string _rutaInstall = Params._Rutainstall, _rutaLogs = Params._RutaLogs, _licencia = Params._Licencia, _versionCd = Params._versionCd, _versionInstalacion = Params._versionInstalacion;
        readonly string _logFile = Params._LogFile, _logFileError = Params._LogFileError, _logFileSql = Params._LogFileSql;
        readonly TipoOrigen _origen = Params._Origen;
        readonly bool _copiaSeguridad = Params._CopiaSeguridad;
        readonly TipoAplicacionActualizacion _tipoAplicacion = Params._TipoAplicacionActualizacion;
        readonly List<GrupoDetalle> _grupos = Params._GruposDetalle;

        public ActualizadorProcesosTests()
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
            Params._Rutainstall = _rutaInstall; Params._RutaLogs = _rutaLogs; Params._Licencia = _licencia; Params._Origen = _origen;
            Params._versionCd = _versionCd; Params._versionInstalacion = _versionInstalacion; Params._CopiaSeguridad = _copiaSeguridad;
            Params._LogFile = _logFile; Params._LogFileError = _logFileError; Params._LogFileSql = _logFileSql;
            Params._TipoAplicacionActualizacion = _tipoAplicacion; Params._GruposDetalle = _grupos;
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

        string Carpeta(string nombre) { string ruta = Path.Combine(_carpeta, nombre); Directory.CreateDirectory(ruta); return ruta; }

        /// <summary>A group (COMU0001, one year 2024AB) whose databases the update's step ActualizarGrupo updates, with these add-ons.</summary>
        Actualizar ActualizarGrupo(ProcesosAdicionales toProcesos, params DB._ModuloSchema[] taAddons)
        {
            var ldtEjercicios = new DataTable();
            ldtEjercicios.Columns.Add("any"); ldtEjercicios.Columns.Add("conexion"); ldtEjercicios.Columns.Add("predet", typeof(bool));
            ldtEjercicios.Rows.Add("2024", "2024AB", true);
            var loDetalle = new GrupoDetalle { _codigo = "0001", _comunes = "COMU0001", _ejercicios = ldtEjercicios };
            foreach (DB._ModuloSchema loAddon in taAddons) loDetalle._dicAddonsInicial[loAddon._Nombre.ToLower()] = loAddon;
            Params._GruposDetalle = new List<GrupoDetalle> { loDetalle };
            var loActualizar = new Actualizar();
            // VerificarGrupos finds the groups with parameterised queries, which SQL Server alone answers: the step for
            // one group is driven with the group it finds, as ActualizarGrupos does.
            typeof(Actualizar).GetMethod("ActualizarGrupo", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(loActualizar, new object[] { toProcesos, new VerificarGrupos.Grupo("COMU0001"), loDetalle });
            return loActualizar;
        }

        ProcesosAdicionales Procesos(string tcJson)
        {
            File.WriteAllText(Path.Combine(Carpeta("version"), "actprocesos.json"), tcJson);
            Params._Rutainstall = _carpeta;
            return new ProcesosAdicionales(new List<VerificarGrupos.Grupo> { new VerificarGrupos.Grupo("COMU0001") });
        }

        // 120, 1: an update that fails writes its log, its errors also in the error log that GestionResultados reads, and
        // on the tenth failed attempt the notice GestionResultados adds reaches NOTIFICA.
        [Fact]
        public void LaActualizacion_EscribeSusLogsYGuardaElAvisoDelDecimoIntento()
        {
            Params._RutaLogs = Carpeta("logs");
            Params._Rutainstall = Carpeta("cd"); // no version\actfiles.json: the files' step fails
            Params._Origen = TipoOrigen.Local; Params._CopiaSeguridad = false;
            Params._Licencia = "**DEMO**"; // nothing is sent to the web service
            Params._versionCd = "2025.1.0.0"; Params._versionInstalacion = "2024.1.0.0"; // as _CargarInformacion reads them
            Params._GruposDetalle = new List<GrupoDetalle> { new GrupoDetalle { _codigo = "0001", _comunes = "COMU0001", _pripal = "Si" } };
            var ldt = new DataTable();
            ldt.Columns.Add("intentos", typeof(int)); ldt.Columns.Add("mensaje");
            ldt.Rows.Add(9, "");
            _respuestas["select * from [ZALLAVIASYS].dbo.actresult"] = ldt;

            Assert.False(new Actualizar()._Actualizar(null));

            Assert.StartsWith(Path.Combine(Params._RutaLogs, "update_sql_"), Params._LogFileSql);
            Assert.Contains("Actualizando ficheros", Functions._ReadFile(Params._LogFile));
            Assert.Contains("(ERROR) No se ha encontrado el json", Functions._ReadFile(Params._LogFileError));
            Assert.Contains(_sql, s => s.StartsWith("INSERT INTO") && s.Contains("NOTIFICA") && s.Contains("10 veces"));
        }

        // 120, 2: a migration runs the DTS post-processes beside the additional ones (here ProcesoDTSPostTerritorios,
        // after the common database: the territories of the tax model's postal codes).
        [Fact]
        public void LaMigracion_EjecutaLosPostprocesosDTS()
        {
            Params._TipoAplicacionActualizacion = TipoAplicacionActualizacion.Zallavia;

            ActualizarGrupo(Procesos("[]"));

            Assert.Contains(_sql, s => s.StartsWith("UPDATE [COMU0001].dbo.MODREFEC SET TERRITORIO"));
        }

        // 127: the migration's currency check empties the customers' and suppliers' unknown currencies, not their languages.
        [Fact]
        public void LaMigracion_VaciaLasDivisasDesconocidasNoLosIdiomas()
        {
            Params._TipoAplicacionActualizacion = TipoAplicacionActualizacion.Zallavia;

            ActualizarGrupo(Procesos("[]"));

            Assert.Contains(_sql, s => s.Contains("CLIENTES") && s.Contains(" Set divisa = '' Where (divisa) Not in"));
            Assert.Contains(_sql, s => s.Contains("PROVEED") && s.Contains(" Set divisa = '' Where (divisa) Not in"));
            Assert.DoesNotContain(_sql, s => s.Contains(" Set idioma = ''"));
        }

        // 127: the migration's system conversion runs on every update; once the 9001 options were moved to 10500, a
        // new run deletes the 10500 options only while 9001 ones are left to take their place.
        [Fact]
        public void LaMigracionRepetida_ConservaLasOpcionesYaPasadasA10500()
        {
            Params._TipoAplicacionActualizacion = TipoAplicacionActualizacion.Zallavia;

            ActualizarGrupo(Procesos("[]"));

            string lcBorrado = _sql.Single(s => s.StartsWith("DELETE FROM [COMU0001].dbo.OPCEMP WHERE TIPO_OPC = 10500")).Split(';')[0];
            Assert.Contains("TIPO_OPC = 9001", lcBorrado);
        }

        // 120, 3: after the groups' databases, the final steps of the version processes run (Version7810: the
        // installation's VALIDCHECK in GRUPOSEMP).
        [Fact]
        public void TrasLasBasesDeDatos_SeEjecutanLosProcesosFinales()
        {
            Params._TipoAplicacionActualizacion = TipoAplicacionActualizacion.Sage50;
            ProcesosAdicionales loProcesos = Procesos("[{\"Nombre\":\"Version7810\",\"CheckSum\":\"1\"}]");
            Actualizar loActualizar = ActualizarGrupo(loProcesos);
            MethodInfo loFinales = typeof(Actualizar).GetMethod("ProcesosFinales", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.NotNull(loFinales); // ActualizarGrupos calls it once its groups are done

            loFinales.Invoke(loActualizar, new object[] { loProcesos, new List<InfoGrupo> { loProcesos._InfoGrupo } });

            Assert.Contains(_sql, s => s.Contains("UPDATE [ZALLAVIASYS].dbo.GRUPOSEMP") && s.ToUpper().Contains("VALIDCHECK"));
        }

        // 127: a process of actprocesos.json without a checksum runs as one with a blank checksum.
        [Fact]
        public void UnProcesoSinCheckSum_SeEjecutaComoUnoEnBlanco()
        {
            Params._TipoAplicacionActualizacion = TipoAplicacionActualizacion.Sage50;
            ProcesosAdicionales loProcesos = Procesos("[{\"Nombre\":\"Version7810\"}]");
            Actualizar loActualizar = ActualizarGrupo(loProcesos);

            typeof(Actualizar).GetMethod("ProcesosFinales", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(loActualizar, new object[] { loProcesos, new List<InfoGrupo> { loProcesos._InfoGrupo } });

            Assert.Contains(_sql, s => s.Contains("UPDATE [ZALLAVIASYS].dbo.GRUPOSEMP") && s.ToUpper().Contains("VALIDCHECK"));
        }

        // 120, 4: a process whose name holds dots (as the migration wizard's) is counted.
        [Fact]
        public void UnProcesoConPuntosEnSuNombre_SeCuenta()
        {
            string lcPrograma = Path.Combine(_carpeta, "a.b.c");
            File.Copy("/bin/sleep", lcPrograma);
            Process.Start("chmod", "+x '" + lcPrograma + "'").WaitForExit();
            using (Process loProceso = Process.Start(new ProcessStartInfo(lcPrograma, "30") { UseShellExecute = false }))
            {
                // The new process takes its name once it has started its program.
                int lnProcesos = 0;
                for (int i = 0; i < 50 && (lnProcesos = Functions._CheckPrevInstance("a.b.c")) == 0; i++) System.Threading.Thread.Sleep(100);
                try { Assert.Equal(1, lnProcesos); }
                finally { loProceso.Kill(); loProceso.WaitForExit(); }
            }
        }

        // 120, 5: a .msi starts through msiexec with its switches, and a command line given as the file starts its
        // program with its arguments (msiexec and netsh stand-ins on the PATH write what they got).
        [Fact]
        public void UnMsiYUnaLineaDeOrdenes_SeEjecutan()
        {
            string lcBin = Carpeta("bin"), lcSalida = Path.Combine(_carpeta, "salida.txt"), lcPath = Environment.GetEnvironmentVariable("PATH");
            foreach (string lcNombre in new[] { "msiexec.exe", "netsh" })
            {
                File.WriteAllText(Path.Combine(lcBin, lcNombre), "#!/bin/sh\necho \"" + lcNombre + " $*\" >> '" + lcSalida + "'\n");
                Process.Start("chmod", "+x '" + Path.Combine(lcBin, lcNombre) + "'").WaitForExit();
            }
            File.WriteAllText(Path.Combine(_carpeta, "msxml6.msi"), "");
            Environment.SetEnvironmentVariable("PATH", lcBin + ":" + lcPath);
            try
            {
                Assert.True(Functions._Execute(_carpeta, "msxml6.msi", " /qb /norestart /qn"), Functions._MsgError);
                Assert.True(Functions._Execute(_carpeta, "netsh firewall set portopening TCP 8845 ENABLE", "", 0), Functions._MsgError);
            }
            finally { Environment.SetEnvironmentVariable("PATH", lcPath); }

            string[] laLineas = File.ReadAllLines(lcSalida);
            Assert.Equal("msiexec.exe /i " + Path.Combine(_carpeta, "msxml6.msi") + " /qb /norestart /qn", laLineas[0]);
            Assert.Equal("netsh firewall set portopening TCP 8845 ENABLE", laLineas[1]);
        }

        // 127: after the comparison (_UpdateTables), whose connection closes and takes its ## table with it, the record of
        // the updated tables loads that table again before it deletes their rows from ACTTABLES.
        [Fact]
        public void ElRegistroDeLasTablasActualizadas_VuelveACargarSuTablaTemporal()
        {
            File.WriteAllText(Path.Combine(Carpeta("version"), "acttables.json"), "[{\"DBAlias\":\"comunes\",\"Tabla\":\"codcom\",\"Estructura\":\"1\",\"Indices\":\"1\",\"Contenido\":\"1\"}]");
            Params._Rutainstall = _carpeta;
            var loVerificar = new VerificarTablas();
            loVerificar._UpdateTables("comunes", "COMU0001");
            _sql.Clear();

            loVerificar._UpdateSageSYS("comunes", "COMU0001", new List<Tabla> { new Tabla("", "codcom", true, false, false, true) });

            Assert.StartsWith("CREATE TABLE", _sql.First().Trim());
            Assert.DoesNotContain(_sql, s => s.StartsWith("DELETE FROM"));
        }

        // 117, 2: the update takes only the installed add-ons with a connection.
        [Fact]
        public void SoloSeActualizanLosAddonsInstalados()
        {
            ProcesosAdicionales loProcesos = Procesos("[]");
            ActualizarGrupo(loProcesos,
                new DB._ModuloSchema("FACTUCERT", "", "FACTU01", true, true, true, 0, 0, "", "", 0, ""),
                new DB._ModuloSchema("NOINST", "", "NOINST01", false, true, true, 0, 0, "", "", 0, ""),
                new DB._ModuloSchema("SINCONEX", "", "", true, true, true, 0, 0, "", "", 0, ""));

            Assert.Equal(new[] { "factucert" }, loProcesos._InfoGrupo._dicAddons.Keys);
        }
    }
}
