using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CallaBex.S50.S50Update.Classes;
using Xunit;

namespace Tests.CallaBexS50UpdateRelease
{
    public class S50UpdateReleaseTests : IDisposable
    {
        private readonly string _cRaiz = Path.Combine(Path.GetTempPath(), "t073_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(_cRaiz, true);
        }

        /// <summary>
        /// 108's update library, after copying a release to the server, loads
        /// CallaBex.S50.UpdateRelease.dll from the server's version folder (here the plain
        /// "librerias" one), runs the release step it holds with its own log, and removes the file.
        /// </summary>
        [Fact]
        public void LaLibreriaDeActualizacionCargaYEjecutaElPasoDeLaRelease()
        {
            string lcTerminal = Path.Combine(_cRaiz, "terminal");
            string lcServidor = Path.Combine(_cRaiz, "servidor");
            string lcLibrerias = Path.Combine(lcServidor, "librerias");
            Directory.CreateDirectory(lcTerminal);
            Directory.CreateDirectory(lcLibrerias);
            string lcDll = Path.Combine(lcLibrerias, "CallaBex.S50.UpdateRelease.dll");
            File.Copy(Programs.Path("073_CallaBexS50UpdateRelease", "CallaBex.S50.UpdateRelease.dll"), lcDll);

            var loLibreria = new S50UpdateLibrary(lcTerminal, lcServidor);
            var loLog = (S50UpdateLog)loLibreria.Log;
            var loMensajes = new List<string>();
            loLog.OnInfoMessage += loMensajes.Add;

            bool lbSalida = (bool)typeof(S50UpdateLibrary)
                .GetMethod("ExecuteSage50UpdateRelease", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(loLibreria, null);

            Assert.True(lbSalida, loLog._LastError);
            Assert.Equal("", loLog._LastError);
            int lnInicio = loMensajes.IndexOf("UpdateRelease - Inicio");
            Assert.True(lnInicio > 0, string.Join(Environment.NewLine, loMensajes));
            Assert.Equal("UpdateRelease - Fin", loMensajes[lnInicio + 1]);
            Assert.Contains(loMensajes, m => m.StartsWith("Ejecutado correctamente _UpdateRelease"));
            Assert.False(File.Exists(lcDll));
        }
    }
}
