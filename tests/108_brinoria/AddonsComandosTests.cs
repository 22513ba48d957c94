using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using CallaBex.S50.Addons;
using Tests.GardenixSociedad;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The host's general commands hand every loaded add-on module its part: two modules loaded as
    /// the program loads them, from a librerias folder through AddonsManager._CargarAddOns.
    /// </summary>
    public class AddonsComandosTests : IDisposable
    {
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t108cmd_" + Guid.NewGuid().ToString("N"), "librerias");

        /// <summary>A sales document as CargarExtensionesDocumento sees it.</summary>
        private class Documento : IAddons
        {
            public Dictionary<string, object> _Addons { get; } = new Dictionary<string, object>();
        }

        public AddonsComandosTests()
        {
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            EW_GLOBAL.ValorEnClave_VarGlob("wn_TimeoutAddons", 60000);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(typeof(gardenix.sociedad.sociedad).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.sociedad.dll"));
            File.Copy(typeof(gardenix.gaped.gaped).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.gaped.dll"));
        }

        public void Dispose()
        {
            try { Directory.Delete(Path.GetDirectoryName(_cLibrerias), true); } catch (IOException) { }
        }

        private static void Fila(DataTable toAddons, string tcNombre, string tcLibreria, string tcClase)
        {
            DataRow loFila = toAddons.NewRow();
            loFila["NOMBRE"] = loFila["NOM_CONEX"] = loFila["NOMBRE2"] = tcNombre;
            loFila["LIBRERIA"] = loFila["LIBRERIA_MODULO"] = tcLibreria;
            loFila["CLASE"] = tcClase;
            loFila["TIPO"] = 1;
            loFila["INSTALL"] = false;
            toAddons.Rows.Add(loFila);
        }

        [Fact]
        public void ElMenuYLasExtensionesDeLosModulosCargados_LleganAlPrograma()
        {
            var loDA = new AddonsDAPrueba();
            Fila(loDA.Addons, "SOCIEDAD", "gardenix.sociedad", "sociedad");
            Fila(loDA.Addons, "GAPED", "gardenix.gaped", "gaped");
            var loManager = new AddonsManager(loDA);
            loManager._CargarAddOns(new FunctionsDependencies { GetSage50PathLibrerias = () => _cLibrerias });
            Assert.True(loManager.Count() == 2, loDA.Errores);

            using (var loForm = new Form())
            {
                var loMenu = new MenuStrip();
                loMenu.Items.Add(new ToolStripMenuItem("Contabilidad"));
                var loModelos = new ToolStripMenuItem("Modelos") { Name = "&Modelos" };
                loMenu.Items.Add(loModelos);
                loForm.Controls.Add(loMenu);
                loForm.Show();
                Application.DoEvents();

                new MethodManager(loManager).CargarMenus(loMenu.Items);

                Assert.NotNull(loModelos.DropDownItems["Impuesto de sociedades"]);
            }

            // The program's command manager (AddonsController.Commands) on this manager.
            var loComandos = (CommandManager)Activator.CreateInstance(typeof(CommandManager), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { loManager }, null);
            // The company's maintenance, opened first, gives the module its configuration.
            ((IModulo)loManager.GetAddon("GAPED"))._Extension("empresa", null);
            var loDocumento = new Documento();
            loComandos.CargarExtensionesDocumento(loDocumento, "PedidoVenta");

            Assert.IsType<gardenix.gaped.Negocio.Clases.ExtPediven_GAPed>(loDocumento._Addons["GAPED"]);
        }
    }
}
