using System;
using System.IO;
using System.Reflection;
using System.Threading;
using brinoria.interficies;
using CallaBex.S50.Addons;
using Xunit;

namespace Tests.GardenixOffline
{
    /// <summary>
    /// The offline add-on as the program loads it: 108's add-on manager looks for
    /// &lt;librerias&gt;\gardenix.offline.dll and creates gardenix.offline.offline.
    /// </summary>
    public class GardenixOfflineLoaderTests : IDisposable
    {
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t038_" + Guid.NewGuid().ToString("N"), "librerias");

        public GardenixOfflineLoaderTests()
        {
            // What the program registers at start (main_s50), the add-on manager's type registrar among it.
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(typeof(gardenix.offline.offline).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.offline.dll"));
        }

        public void Dispose()
        {
            try { Directory.Delete(Path.GetDirectoryName(_cLibrerias), true); } catch (IOException) { }
        }

        private static IModulo CargarNuevoAddon(AddonsManager toManager, string tcPathLibrerias, string tcLibreria, string tcClase, out string tcError)
        {
            Assembly loCore = typeof(AddonsManager).Assembly;
            Type ltData = loCore.GetType("CallaBex.S50.Addons.AddonData", true);
            object loData = Activator.CreateInstance(ltData, true);
            ltData.GetProperty("PathServerLib").SetValue(loData, tcPathLibrerias);
            ltData.GetProperty("Libreria").SetValue(loData, tcLibreria);
            ltData.GetProperty("LibreriaModulo").SetValue(loData, tcLibreria);
            ltData.GetProperty("Clase").SetValue(loData, tcClase);
            ltData.GetProperty("Nombre").SetValue(loData, "OFFLINE");
            ltData.GetProperty("Nombre2").SetValue(loData, "Comunicaciones offline");
            ltData.GetProperty("NombreConex").SetValue(loData, "OFFLINE");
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
        public void ElGestorDeAddons_CreaLaClaseOfflineDesdeLaCarpetaDeLibrerias()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, _cLibrerias, "gardenix.offline", "offline", out string lcError);

            Assert.Equal("", lcError);
            Assert.NotNull(loModulo);
            Assert.Equal("gardenix.offline.offline", loModulo.GetType().FullName);
            Assert.Equal("OFFLINE", loModulo._Nombre);
            Assert.Same(loModulo, loManager.GetAddons()["OFFLINE"]);
        }

        [Fact]
        public void SinLaLibreriaEnLaCarpeta_ElAddonNoSeCargaYLoDice()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, Path.GetDirectoryName(_cLibrerias), "gardenix.offline", "offline", out string lcError);

            Assert.Null(loModulo);
            Assert.Contains("Librería no encontrada", lcError);
            Assert.Empty(loManager.GetAddons());
        }
    }

    /// <summary>The add-on's entry class hands each screen and document of the core its offline extension.</summary>
    public class GardenixOfflineExtensionesTests
    {
        public GardenixOfflineExtensionesTests()
        {
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            new gardenix.offline.RegisterTypesAddon().RegisterTypes();
        }

        [Fact]
        public void CadaDocumentoRecibeSuExtension()
        {
            var loOffline = new gardenix.offline.offline();

            Assert.IsType<gardenix.offline.Negocio.Documentos.ExtensionDocPresuVenta>(loOffline._Extension(" PresupuestoVenta "));
            Assert.Null(loOffline._Extension("clientes"));
        }

        [Fact]
        public void LaFichaDeGruposDeEmpresaRecibeLaPestanaOffline()
        {
            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wc_Grupo", "G1");
            var loOffline = new gardenix.offline.offline();

            Assert.IsType<gardenix.offline.Negocio.Mantes.ManteExtGruposEmpoffline>(loOffline._ExtensionManteTRel("GrupoEmp", null, 0));
            Assert.Null(loOffline._ExtensionManteTRel("clientes", null, 0));
        }

        [Fact]
        public void UnMantenimientoRecibeSuExtension()
        {
            var loOffline = new gardenix.offline.offline();

            Assert.IsType<gardenix.offline.Negocio.Mantes.ManteExtCaracteristicas>(loOffline._Extension("CARAC", null));
        }
    }
}
