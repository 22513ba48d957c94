using System;
using System.IO;
using System.Reflection;
using System.Threading;
using brinoria.interficies;
using CallaBex.S50.Addons;
using Xunit;

namespace Tests.GardenixServices
{
    /// <summary>
    /// The services add-on as the program loads it: 108's add-on manager looks for
    /// &lt;librerias&gt;\gardenix.services.dll and creates gardenix.services.services.
    /// </summary>
    public class GardenixServicesLoaderTests : IDisposable
    {
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t007_" + Guid.NewGuid().ToString("N"), "librerias");

        public GardenixServicesLoaderTests()
        {
            // What the program registers at start (main_s50), the add-on manager's type registrar among it.
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(typeof(gardenix.services.services).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.services.dll"));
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
            ltData.GetProperty("Nombre").SetValue(loData, "SERVICES");
            ltData.GetProperty("Nombre2").SetValue(loData, "Servicios");
            ltData.GetProperty("NombreConex").SetValue(loData, "SERVICES");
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
        public void ElGestorDeAddons_CreaLaClaseServicesDesdeLaCarpetaDeLibrerias()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, _cLibrerias, "gardenix.services", "services", out string lcError);

            Assert.Equal("", lcError);
            Assert.NotNull(loModulo);
            Assert.Equal("gardenix.services.services", loModulo.GetType().FullName);
            Assert.Equal("SERVICES", loModulo._Nombre);
            Assert.Same(loModulo, loManager.GetAddons()["SERVICES"]);
        }

        [Fact]
        public void SinLaLibreriaEnLaCarpeta_ElAddonNoSeCargaYLoDice()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, Path.GetDirectoryName(_cLibrerias), "gardenix.services", "services", out string lcError);

            Assert.Null(loModulo);
            Assert.Contains("Librería no encontrada", lcError);
            Assert.Empty(loManager.GetAddons());
        }
    }

    /// <summary>The add-on's entry class hands each screen of the core its services extension.</summary>
    public class GardenixServicesExtensionesTests
    {
        [Fact]
        public void CadaPantallaRecibeSuExtension_SinDistinguirMayusculas()
        {
            var loServices = new gardenix.services.services();

            Assert.IsType<gardenix.services.Negocio.Mantes.ManteExtServ_Cliente>(loServices._Extension(" Clientes ", null));
            Assert.IsType<gardenix.services.Negocio.Mantes.ManteExtServ_Rutas>(loServices._Extension("RUTAS", null));
            Assert.IsType<gardenix.services.Negocio.Documentos.ExtensionPresupuestoVenta>(loServices._Extension("PresupuestoVenta"));
            Assert.Null(loServices._ExtensionManteTRel("clientes", null, 0));
        }

        [Fact]
        public void LaListaPrevia_SoloParaLaPantallaDeServicios()
        {
            var loServices = new gardenix.services.services();

            Assert.Null(loServices._GetListaPrevia("brinoria.cliente.Forms.frmClientes", typeof(object), "clientes"));
        }
    }

    /// <summary>The add-on's configuration page (the page the company screen shows for it), under Xvfb.</summary>
    public class GardenixServicesPantallasTests
    {
        private static Exception EnHiloUI(Action toAccion)
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try { toAccion(); }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            return loError;
        }

        [Fact]
        public void LaPaginaDeConfiguracionDelAddonSeCrea()
        {
            Exception loError = EnHiloUI(() =>
            {
                using (var loConfig = new gardenix.services.Visual.UserControls.ServicesConfig())
                {
                    Assert.NotNull(loConfig);
                }
            });
            Assert.Null(loError);
        }
    }
}
