using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Instalador.Clases;
using Xunit;

namespace Tests.Instalador
{
    /// <summary>The checks the wizards' Clases make on files and versions, and where the update needs SQL Server.</summary>
    public class ClasesTests : IDisposable
    {
        readonly string _carpeta = Path.Combine(Path.GetTempPath(), "instalador-" + Guid.NewGuid().ToString("N"));

        public ClasesTests() { Directory.CreateDirectory(_carpeta); }

        public void Dispose() { try { Directory.Delete(_carpeta, true); } catch (IOException) { } }

        string Carpeta(string nombre) { string ruta = Path.Combine(_carpeta, nombre); Directory.CreateDirectory(ruta); return ruta; }

        [Fact]
        public void AConfigValueIsTheLineAfterItsLabelAndSavingReplacesIt()
        {
            File.WriteAllLines(Path.Combine(_carpeta, "config.ini"), new[] { "[SERVIDOR]", "  C:\\Sage50\\Servidor  ", "[ultima]" });

            Assert.Equal("C:\\Sage50\\Servidor", Functions.LeerConfigIni("[servidor]", _carpeta, "config.ini"));
            Assert.Equal("", Functions.LeerConfigIni("[ULTIMA]", _carpeta, "config.ini"));
            Assert.Equal("", Functions.LeerConfigIni("[COMUNES]", _carpeta, "config.ini"));

            Assert.True(Functions.GuardarConfigIni("[SERVIDOR]", "D:\\Otro", _carpeta, "config.ini"));
            Assert.True(Functions.GuardarConfigIni("[COMUNES]", "COMU0001", _carpeta, "config.ini"));
            Assert.Equal("D:\\Otro", Functions.LeerConfigIni("[SERVIDOR]", _carpeta, "config.ini"));
            Assert.Equal("COMU0001", Functions.LeerConfigIni("[COMUNES]", _carpeta, "config.ini"));
        }

        [Fact]
        public void VersionsCompareByTheirNumbersNotTheirText()
        {
            Assert.Equal(3, Functions._GetVersionPart("2026.3.0.0", 1));
            Assert.Equal(0, Functions._GetVersionPart("2026.3", 3));
            Assert.True(Functions.CompareVersion("2026.9.0.0", "2026.10.0.0"));
            Assert.False(Functions.CompareVersion("2026.10.0.0", "2026.9.5.0"));
            Assert.Equal("2026.3", Functions._GetVersionList("2026.3.1.7", 2));
        }

        [Fact]
        public void ATerminalFolderHoldsTheProgramAndItsConfig()
        {
            string terminal = Carpeta("terminal");
            File.WriteAllText(Path.Combine(terminal, "config.ini"), "");
            Assert.False(Functions._CheckRutaTerminalFicheros(terminal));

            File.WriteAllText(Path.Combine(terminal, Params._NombreSage50Exe), "");
            Assert.True(Functions._CheckRutaTerminalFicheros(terminal));
        }

        [Fact]
        public void ConnectingToAnInstallationSaysWhichOfItsFilesIsWrong()
        {
            string terminal = Carpeta("sinconfig");
            Assert.False(main_s50._Connect_Sage50(terminal));
            Assert.Equal("No se ha encontrado el fichero de configuración en el directorio actual.", main_s50._ErrorString);

            File.WriteAllLines(Path.Combine(terminal, "config.ini"), new[] { "[COMUNES]", "COMU0001" });
            Assert.False(main_s50._Connect_Sage50(terminal));
            Assert.Equal("El fichero de configuración no tiene la estructura esperada. No contiene el tag [SERVIDOR].", main_s50._ErrorString);

            File.WriteAllLines(Path.Combine(terminal, "config.ini"), new[] { "[SERVIDOR]", Carpeta("servidor"), "[COMUNES]", "COMU0001" });
            Assert.False(main_s50._Connect_Sage50(terminal));
            Assert.Equal("No se ha encontrado el fichero de configuración del servidor.", main_s50._ErrorString);
        }

        [Fact]
        public void TheUpdateStopsWithItsMessageWhereItNeedsSqlServer()
        {
            // A server that accepts and closes at once: there is no SQL Server behind it.
            var servidorSql = new TcpListener(IPAddress.Loopback, 0);
            servidorSql.Start();
            var hilo = new Thread(() => { try { while (true) servidorSql.AcceptTcpClient().Close(); } catch (SocketException) { } catch (ObjectDisposedException) { } }) { IsBackground = true };
            hilo.Start();
            try
            {
                string terminal = Carpeta("terminal"), servidor = Carpeta("servidor");
                File.WriteAllLines(Path.Combine(terminal, "config.ini"), new[] { "[SERVIDOR]", servidor, "[COMUNES]", "COMU0001" });
                File.WriteAllText(Path.Combine(terminal, Params._NombreSage50Exe), "");
                int puerto = ((IPEndPoint)servidorSql.LocalEndpoint).Port;
                File.WriteAllText(Path.Combine(servidor, "cfgclisrv.xml"),
                    "<VFPData><cfgclisrv><comunes>COMU0001</comunes><ip>127.0.0.1," + puerto + "</ip><user>sa</user><password>x</password></cfgclisrv></VFPData>");
                string terminalAnterior = Params._Rutaterminal;
                Params._Rutaterminal = terminal;
                try
                {
                    Assert.False(new Actualizar()._CargarInformacion());
                    Assert.Equal("No ha sido posible realizar la conexión con el servidor de datos.", main_s50._ErrorString);
                }
                finally { Params._Rutaterminal = terminalAnterior; }
            }
            finally { servidorSql.Stop(); }
        }
    

        [Fact]
        public void TheUpdateReadsTheInstalledVersionAndTheSourcesVersionFromTheirPrograms()
        {
            // Programs with a version stand for sage50.exe: xunit's in the terminal, the installer's own in the source (CD).
            string instalado = typeof(Assert).Assembly.Location, nuevo = typeof(Params).Assembly.Location;
            string terminal = Carpeta("terminal"), origen = Carpeta("cd");
            File.Copy(instalado, Path.Combine(terminal, Params._NombreSage50Exe));
            File.Copy(nuevo, Path.Combine(Carpeta(Path.Combine("cd", "terminal")), Params._NombreSage50Exe));
            string terminalAnterior = Params._Rutaterminal, origenAnterior = Params._Rutainstall, cdAnterior = Params._versionCd, instalacionAnterior = Params._versionInstalacion;
            Params._Rutaterminal = terminal; Params._Rutainstall = origen;
            try
            {
                Assert.False(new Actualizar()._CargarInformacion()); // no config.ini: it stops at the connection
                Assert.Equal(System.Diagnostics.FileVersionInfo.GetVersionInfo(instalado).FileVersion, Params._versionInstalacion);
                Assert.Equal(System.Diagnostics.FileVersionInfo.GetVersionInfo(nuevo).FileVersion, Params._versionCd);
            }
            finally { Params._Rutaterminal = terminalAnterior; Params._Rutainstall = origenAnterior; Params._versionCd = cdAnterior; Params._versionInstalacion = instalacionAnterior; }
        }
    }
}
