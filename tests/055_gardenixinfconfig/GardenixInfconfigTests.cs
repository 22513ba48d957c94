using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brinoria.interficies;
using CallaBex.S50.Addons;
using gardenix.infconfig.Negocio.Clases;
using Xunit;

namespace Tests.GardenixInfconfig
{
    /// <summary>
    /// The configurable reports add-on (INFORAUT) as the program loads it: 108's add-on manager looks
    /// for &lt;librerias&gt;\gardenix.infconfig.dll and creates gardenix.infconfig.infconfig.
    /// </summary>
    public class GardenixInfconfigLoaderTests : IDisposable
    {
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t055_" + Guid.NewGuid().ToString("N"), "librerias");

        public GardenixInfconfigLoaderTests()
        {
            // What the program registers at start (main_s50), the add-on manager's type registrar among it.
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(typeof(gardenix.infconfig.infconfig).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.infconfig.dll"));
        }

        public void Dispose()
        {
            try { Directory.Delete(Path.GetDirectoryName(_cLibrerias), true); } catch (IOException) { }
        }

        [Fact]
        public void ElGestorDeAddons_CreaLaClaseInfconfigDesdeLaCarpetaDeLibrerias()
        {
            var loManager = new AddonsManager();
            Assembly loCore = typeof(AddonsManager).Assembly;
            Type ltData = loCore.GetType("CallaBex.S50.Addons.AddonData", true);
            object loData = Activator.CreateInstance(ltData, true);
            ltData.GetProperty("PathServerLib").SetValue(loData, _cLibrerias);
            ltData.GetProperty("Libreria").SetValue(loData, "gardenix.infconfig");
            ltData.GetProperty("LibreriaModulo").SetValue(loData, "gardenix.infconfig");
            ltData.GetProperty("Clase").SetValue(loData, "infconfig");
            ltData.GetProperty("Nombre").SetValue(loData, gardenix.infconfig.INFCONFIG._NombreAddOn);
            ltData.GetProperty("Nombre2").SetValue(loData, "Informes configurables");
            ltData.GetProperty("NombreConex").SetValue(loData, "INFORAUT");
            ltData.GetProperty("Tipo").SetValue(loData, 1);
            ltData.GetProperty("Checksum").SetValue(loData, "");

            MethodInfo loCargar = typeof(AddonsManager).GetMethod("_CargarNuevoAddon", BindingFlags.Instance | BindingFlags.NonPublic);
            object[] laArgs = { loData, "", false, true, false };
            var loModulo = (IModulo)loCargar.Invoke(loManager, laArgs);

            Assert.Equal("", (string)laArgs[1]);
            Assert.Equal("gardenix.infconfig.infconfig", loModulo.GetType().FullName);
            Assert.Equal("INFORAUT", loModulo._Nombre);
            Assert.Same(loModulo, loManager.GetAddons()["INFORAUT"]);
        }
    }

    /// <summary>The add-on's entry class: its menu in the Tools menus and its extensions.</summary>
    public class GardenixInfconfigModuloTests
    {
        private static ToolStripMenuItem MenuHerramientas(string tcArea)
        {
            var loStrip = new MenuStrip();
            loStrip.Items.Add(new ToolStripMenuItem(tcArea));
            var loHerramientas = new ToolStripMenuItem("Herramientas") { Name = "&Herramientas" };
            loStrip.Items.Add(loHerramientas);
            // As on the main window: the strip lays its items out, which makes it their current parent.
            loStrip.CreateControl();
            loStrip.PerformLayout();
            return loHerramientas;
        }

        [Fact]
        public void ElMenuDeHerramientasDeVentas_RecibeLosInformesConfigurables()
        {
            ToolStripMenuItem loHerramientas = MenuHerramientas("Ventas");

            new gardenix.infconfig.infconfig()._Menu(loHerramientas);

            var loCarpeta = (ToolStripMenuItem)loHerramientas.DropDownItems["Informes configurables"];
            Assert.NotNull(loCarpeta);
            Assert.Equal("Listado de programaciones", loCarpeta.DropDownItems[0].Text);
        }

        [Fact]
        public void ElMenuDeHerramientasDeOtraArea_NoCambia()
        {
            ToolStripMenuItem loHerramientas = MenuHerramientas("Tesorería");

            new gardenix.infconfig.infconfig()._Menu(loHerramientas);

            Assert.Empty(loHerramientas.DropDownItems);
        }

        [Fact]
        public void SoloLaPantallaDeEmpresaTieneExtension()
        {
            Assert.Null(new gardenix.infconfig.infconfig()._Extension("clientes"));
        }
    }

    /// <summary>The date rules the reports' date filters are resolved by.</summary>
    public class GardenixInfconfigFiltrosFechaTests
    {
        // _GetDateTimeFiltroFecha is protected: reached as the add-on's own subclasses would.
        private class Informe : InformesConfigurables
        {
            public static bool Fecha(ref DateTime toFecha, string tcFiltro, string tcTipo, string tcModificador, string tcValor = "")
                => _GetDateTimeFiltroFecha(ref toFecha, tcFiltro, tcTipo, tcModificador, tcValor);
        }

        [Fact]
        public void DiaFinalDeMes_MenosUnMes()
        {
            DateTime ldFecha = DateTime.MinValue;
            Assert.True(Informe.Fecha(ref ldFecha, "Día final mes", "Meses", "-1"));
            DateTime ldFinMes = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddDays(-1);
            Assert.Equal(ldFinMes.AddMonths(-1), ldFecha);
        }

        [Fact]
        public void DiaInicialDeMes_MasDias()
        {
            DateTime ldFecha = DateTime.MinValue;
            Assert.True(Informe.Fecha(ref ldFecha, "Día inicial mes", "Días", "3"));
            Assert.Equal(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 4), ldFecha);
        }

        [Fact]
        public void FechaListadoSinFecha_NoSeResuelve()
        {
            DateTime ldFecha = DateTime.MinValue;
            Assert.False(Informe.Fecha(ref ldFecha, "Fecha listado", "Días", "0"));
        }

        [Fact]
        public void ReglaDesconocida_NoSeResuelve()
        {
            DateTime ldFecha = new DateTime(2024, 5, 1);
            Assert.False(Informe.Fecha(ref ldFecha, "Otra", "Días", "5"));
            Assert.Equal(new DateTime(2024, 5, 1), ldFecha);
        }
    }
}
