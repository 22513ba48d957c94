using System;
using System.IO;
using System.Reflection;
using brinoria.interficies;
using CallaBex.S50.Addons;
using Xunit;

namespace Tests.GardenixAmortiza
{
    /// <summary>
    /// The depreciation add-on as the program loads it: 108's add-on manager looks for
    /// &lt;librerias&gt;\gardenix.amortiza.dll and creates gardenix.amortiza.amortiza.
    /// </summary>
    public class GardenixAmortizaLoaderTests : IDisposable
    {
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t061_" + Guid.NewGuid().ToString("N"), "librerias");

        public GardenixAmortizaLoaderTests()
        {
            // What the program registers at start (main_s50), the add-on manager's type registrar among it.
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            // The add-ons load once a company and year are open: the module reads the year and the
            // start of its period as it is created.
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wd_periodoini", new DateTime(2024, 1, 1));
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wd_periodofin", new DateTime(2024, 12, 31));
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(typeof(gardenix.amortiza.amortiza).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.amortiza.dll"));
        }

        public void Dispose()
        {
            try { Directory.Delete(Path.GetDirectoryName(_cLibrerias), true); } catch (IOException) { }
        }

        private static IModulo CargarNuevoAddon(AddonsManager toManager, string tcPathLibrerias, out string tcError)
        {
            Assembly loCore = typeof(AddonsManager).Assembly;
            Type ltData = loCore.GetType("CallaBex.S50.Addons.AddonData", true);
            object loData = Activator.CreateInstance(ltData, true);
            ltData.GetProperty("PathServerLib").SetValue(loData, tcPathLibrerias);
            ltData.GetProperty("Libreria").SetValue(loData, "gardenix.amortiza");
            ltData.GetProperty("LibreriaModulo").SetValue(loData, "gardenix.amortiza");
            ltData.GetProperty("Clase").SetValue(loData, "amortiza");
            ltData.GetProperty("Nombre").SetValue(loData, "AMORTIZA");
            ltData.GetProperty("Nombre2").SetValue(loData, "Amortizaciones");
            ltData.GetProperty("NombreConex").SetValue(loData, "AMORTIZA");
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
        public void ElGestorDeAddons_CreaLaClaseAmortizaDesdeLaCarpetaDeLibrerias()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, _cLibrerias, out string lcError);

            Assert.Equal("", lcError);
            Assert.NotNull(loModulo);
            Assert.Equal("gardenix.amortiza.amortiza", loModulo.GetType().FullName);
            Assert.Same(loModulo, loManager.GetAddons()["AMORTIZA"]);
        }
    }
}
