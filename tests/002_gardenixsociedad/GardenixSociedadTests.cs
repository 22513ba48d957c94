using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using CallaBex.S50.Addons;
using CallaBex.S50.Addons.DataAccess;
using gardenix.sociedad;
using Xunit;

namespace Tests.GardenixSociedad
{
    /// <summary>
    /// The add-on list the program reads from its database, here a table made in the test.
    /// </summary>
    class AddonsDAPrueba : IAddonsDA
    {
        public DataTable Addons = new DataTable();
        public string Errores = "";

        public AddonsDAPrueba()
        {
            foreach (string lcColumna in new[] { "NOMBRE", "REVISION", "NOMBRE2", "ACTIVO", "LIBRERIA", "CLASE", "VISIBLE", "INSTALADO", "TIPO", "SOLUCION",
                "SMALLPROF", "DESCRIP", "OBSERVA", "ADDON_VIRTUAL", "LIBRERIA_MODULO", "NOM_CONEX", "INSTALL" })
                Addons.Columns.Add(lcColumna, typeof(object));
        }

        public void Registrar_Error(Exception toEx) { Errores += toEx.Message; }
        public DataTable GetAddons(int asesorContable) { return Addons; }
        public DataTable GetAddonsDisabled(int asesorContable) { return Addons.Clone(); }
        public DataTable GetINFORAUT_OPCEMP(string lcEmpresa) { return new DataTable(); }
        public bool DesmarcaInstall() { return true; }
        public bool DesmarcaInstallModulo(string lcMoculo) { return true; }
        public DataTable GetAddonsVirtuales() { return Addons.Clone(); }
        public bool UpdateChecksumModulos(string checksum, string modulo) { return true; }
    }

    public class GardenixSociedadCargaTests : IDisposable
    {
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t002soc_" + Guid.NewGuid().ToString("N"), "librerias");

        public GardenixSociedadCargaTests()
        {
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(typeof(sociedad).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.sociedad.dll"));
            EW_GLOBAL.ValorEnClave_VarGlob("wn_TimeoutAddons", 60000);
            brinoria.@global.DependencyInjection.DependencyInjector.Instance.Register<IRegisterTypesAddon, RegisterTypesAddon>();
        }

        public void Dispose()
        {
            AddonsController.Instance.AddonsManager = null;
            try { Directory.Delete(Path.GetDirectoryName(_cLibrerias), true); } catch (IOException) { }
        }

        /// <summary>The module's row as the program's add-on table holds it.</summary>
        private static void Fila(DataTable toAddons)
        {
            DataRow loFila = toAddons.NewRow();
            loFila["NOMBRE"] = "SOCIEDAD";
            loFila["NOMBRE2"] = "Impuesto de sociedades";
            loFila["LIBRERIA"] = "gardenix.sociedad";
            loFila["LIBRERIA_MODULO"] = "gardenix.sociedad";
            loFila["CLASE"] = "sociedad";
            loFila["NOM_CONEX"] = "SOCIEDAD";
            loFila["TIPO"] = 1;
            loFila["INSTALL"] = false;
            toAddons.Rows.Add(loFila);
        }

        [Fact]
        public void ElCargadorDelPrograma_CreaElModuloDesdeLaCarpetaDeLibrerias()
        {
            var loDA = new AddonsDAPrueba();
            Fila(loDA.Addons);
            var loManager = new AddonsManager(loDA);
            AddonsController.Instance.AddonsManager = loManager;

            loManager._CargarAddOns(new FunctionsDependencies { GetSage50PathLibrerias = () => _cLibrerias });

            object loAddon = loManager.GetAddon("SOCIEDAD");
            Assert.True(loAddon != null, loDA.Errores);
            Assert.Equal("gardenix.sociedad.sociedad", loAddon.GetType().FullName);
            Assert.IsAssignableFrom<IModuloDepositoCuentas>(loAddon);
            Assert.Equal("Impuesto de sociedades", ((IModulo)loAddon)._Nombre2);
            Assert.Same(loAddon, SOCIEDAD._Get_Objeto_Sociedad());
        }

        [Fact]
        public void SinLaLibreria_ElModuloNoSeCargaYSeRegistraPorQue()
        {
            File.Delete(Path.Combine(_cLibrerias, "gardenix.sociedad.dll"));
            var loDA = new AddonsDAPrueba();
            Fila(loDA.Addons);
            var loManager = new AddonsManager(loDA);
            AddonsController.Instance.AddonsManager = loManager;

            loManager._CargarAddOns(new FunctionsDependencies { GetSage50PathLibrerias = () => _cLibrerias });

            Assert.Null(SOCIEDAD._Get_Objeto_Sociedad());
            Assert.Contains("Librería no encontrada: " + Path.Combine(_cLibrerias, "gardenix.sociedad.dll"), loDA.Errores);
        }
    }

    public class GardenixSociedadMenuTests
    {
        /// <summary>The program's menu bar, shown, with its first entry and the "&amp;Modelos" entry.</summary>
        private static ToolStripMenuItem MenuModelos(Form toForm, string tcPrimero)
        {
            var loMenu = new MenuStrip();
            loMenu.Items.Add(new ToolStripMenuItem(tcPrimero));
            var loModelos = new ToolStripMenuItem("Modelos") { Name = "&Modelos" };
            loMenu.Items.Add(loModelos);
            toForm.Controls.Add(loMenu);
            toForm.Show();
            Application.DoEvents();
            return loModelos;
        }

        [Fact]
        public void MenuDeContabilidad_RecibeLaEntradaDelXmlDeDatosContables()
        {
            using (var loForm = new Form())
            {
                ToolStripMenuItem loModelos = MenuModelos(loForm, "Contabilidad");

                new sociedad()._Menu(loModelos);

                var loCarpeta = (ToolStripMenuItem)loModelos.DropDownItems["Impuesto de sociedades"];
                Assert.NotNull(loCarpeta);
                Assert.IsAssignableFrom<ToolStripSeparator>(loModelos.DropDownItems[0]);
                Assert.Equal(new[] { "XML datos contables" }, loCarpeta.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
            }
        }

        [Fact]
        public void OtroMenuModelos_NoRecibeNada()
        {
            using (var loForm = new Form())
            {
                ToolStripMenuItem loModelos = MenuModelos(loForm, "Ventas");

                new sociedad()._Menu(loModelos);

                Assert.Empty(loModelos.DropDownItems);
            }
        }

        [Fact]
        public void ConUnaCarpetaModelosDentro_LaEntradaVaEnElla()
        {
            using (var loForm = new Form())
            {
                ToolStripMenuItem loModelos = MenuModelos(loForm, "Contabilidad");
                var loInterior = new ToolStripMenuItem("Modelos") { Name = "&Modelos" };
                loModelos.DropDownItems.Add(loInterior);

                new sociedad()._Menu(loModelos);

                Assert.Single(loModelos.DropDownItems);
                Assert.Equal(new[] { "XML datos contables" }, loInterior.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
            }
        }
    }

    public class GardenixSociedadPantallasTests
    {
        public GardenixSociedadPantallasTests()
        {
            // The separators the program puts in its globals at start, which the amount boxes read.
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
        }

        /// <summary>
        /// The screen is built with its controls and images; showing it goes on to the user's
        /// screen options in SQL Server (FormBase.LoadOpcionesGenerales), which no machine here has.
        /// </summary>
        [Fact]
        public void PantallaXmlDatosContables_SeConstruyeConSusControles()
        {
            using (var loForm = new gardenix.sociedad.Visual.Forms.frmXMLDatosContables())
            {
                Assert.Equal("Fichero XML Datos contables", loForm.Text);
                Assert.NotNull(loForm._Aceptar.Image);
                Assert.Equal("Ver Depósito de cuentas", loForm.Controls.Find("ewbuttonVerBalancesDeposito", true)[0].Text);
                Assert.Single(loForm.Controls.Find("txtFicheroXml", true));
            }
        }

        [Fact]
        public void PaginasDelDesglose_SeAbrenConSusCasillas()
        {
            using (var loForm = new Form())
            {
                var loNormal = new gardenix.sociedad.Visual.UserControls.Normal();
                var loAbreviado = new gardenix.sociedad.Visual.UserControls.AbreviadoYPyme();
                loForm.Controls.Add(loNormal);
                loForm.Controls.Add(loAbreviado);
                loForm.Show();
                Application.DoEvents();

                var loPaginasNormal = (TabControl)loNormal.Controls.Find("ewtabcontrol2", true)[0];
                Assert.Equal(new[] { "Balance de situación", "Pérdidas y ganancias (I)", "Pérdidas y ganancias (I) bis", "Pérdidas y ganancias (II)" },
                    loPaginasNormal.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
                Assert.Single(loNormal.Controls.Find("txtImp00242N", true));
                var loPaginasAbreviado = (TabControl)loAbreviado.Controls.Find("ewtabcontrol1", true)[0];
                Assert.Equal(3, loPaginasAbreviado.TabPages.Count);
                Assert.Single(loAbreviado.Controls.Find("txtImp00313", true));
                loForm.Close();
            }
        }
    }
}
