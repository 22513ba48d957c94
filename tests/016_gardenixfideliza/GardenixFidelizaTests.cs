using System;
using System.IO;
using System.Reflection;
using brinoria.interficies;
using CallaBex.S50.Addons;
using Xunit;

namespace Tests.GardenixFideliza
{
    /// <summary>
    /// The loyalty add-on as the program loads it: 108's add-on manager looks for
    /// &lt;librerias&gt;\gardenix.fideliza.dll and creates gardenix.fideliza.fideliza.
    /// </summary>
    public class GardenixFidelizaLoaderTests : IDisposable
    {
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t016_" + Guid.NewGuid().ToString("N"), "librerias");

        public GardenixFidelizaLoaderTests()
        {
            // What the program registers at start (main_s50), the add-on manager's type registrar among it.
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            // The points option already set up (wl_puntos): its first setup reads OPCFLAG from SQL Server.
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wl_puntos", true);
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(typeof(gardenix.fideliza.fideliza).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.fideliza.dll"));
        }

        public void Dispose()
        {
            try { Directory.Delete(Path.GetDirectoryName(_cLibrerias), true); } catch (IOException) { }
        }

        private static IModulo CargarNuevoAddon(AddonsManager toManager, string tcPathLibrerias, out string tcError)
        {
            Type ltData = typeof(AddonsManager).Assembly.GetType("CallaBex.S50.Addons.AddonData", true);
            object loData = Activator.CreateInstance(ltData, true);
            ltData.GetProperty("PathServerLib").SetValue(loData, tcPathLibrerias);
            ltData.GetProperty("Libreria").SetValue(loData, "gardenix.fideliza");
            ltData.GetProperty("LibreriaModulo").SetValue(loData, "gardenix.fideliza");
            ltData.GetProperty("Clase").SetValue(loData, "fideliza");
            ltData.GetProperty("Nombre").SetValue(loData, "TUEFID");
            ltData.GetProperty("Nombre2").SetValue(loData, "Tu eFideliza");
            ltData.GetProperty("NombreConex").SetValue(loData, "TUEFID");
            ltData.GetProperty("Tipo").SetValue(loData, 1);
            ltData.GetProperty("Checksum").SetValue(loData, "");

            MethodInfo loCargar = typeof(AddonsManager).GetMethod("_CargarNuevoAddon", BindingFlags.Instance | BindingFlags.NonPublic);
            object[] laArgs = { loData, "", false, true, false };
            try
            {
                object loModulo = loCargar.Invoke(toManager, laArgs);
                tcError = (string)laArgs[1];
                return (IModulo)loModulo;
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        [Fact]
        public void ElGestorDeAddons_CreaLaClaseFidelizaDesdeLaCarpetaDeLibrerias()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, _cLibrerias, out string lcError);

            Assert.NotNull(loModulo);
            Assert.Equal("gardenix.fideliza.fideliza", loModulo.GetType().FullName);
            Assert.Equal("TUEFID", loModulo._Nombre);
            Assert.Same(loModulo, loManager.GetAddons()["TUEFID"]);
        }

        [Fact]
        public void SinLaLibreriaEnLaCarpeta_ElAddonNoSeCargaYLoDice()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, Path.GetDirectoryName(_cLibrerias), out string lcError);

            Assert.Null(loModulo);
            Assert.Contains("Librería no encontrada", lcError);
            Assert.Empty(loManager.GetAddons());
        }
    }

    /// <summary>The add-on's entry class hands each screen of the core its loyalty extension.</summary>
    public class GardenixFidelizaExtensionesTests
    {
        [Fact]
        public void CadaPantallaRecibeSuExtension_SinDistinguirMayusculas()
        {
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wl_puntos", true);
            var loFideliza = new gardenix.fideliza.fideliza();

            Assert.IsType<gardenix.fideliza.Negocio.Clases.ManteExtEmpresa_Fideliza>(loFideliza._Extension(" Empresa "));
            Assert.Null(loFideliza._Extension("rutas"));
        }

        [Fact]
        public void TraspasarUnPedidoSinAlbaranDestino_SeRechazaConSuMensaje()
        {
            var loExtension = new gardenix.fideliza.Negocio.Clases.ExtPediven_Fideliza();

            Assert.False(loExtension._To_Documento(new System.Collections.Generic.Dictionary<string, object>(), null, false));
            Assert.Equal("Debe estar situado en un documento.", loExtension._Error_Message);
        }
    }
}
