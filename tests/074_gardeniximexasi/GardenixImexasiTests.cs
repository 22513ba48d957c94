using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brinoria.interficies;
using CallaBex.S50.Addons;
using gardenix.imexasi.Negocio.Clases;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;
using Xunit;

namespace Tests.GardenixImexasi
{
    /// <summary>
    /// The import/export add-on as the program loads it: 108's add-on manager looks for
    /// &lt;librerias&gt;\gardenix.imexasi.dll and creates gardenix.imexasi.imexasi.
    /// </summary>
    public class GardenixImexasiLoaderTests : IDisposable
    {
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t074_" + Guid.NewGuid().ToString("N"), "librerias");

        public GardenixImexasiLoaderTests()
        {
            // What the program registers at start (main_s50), the add-on manager's type registrar among it.
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(typeof(gardenix.imexasi.imexasi).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.imexasi.dll"));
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
            ltData.GetProperty("Nombre").SetValue(loData, "IMEXASI");
            ltData.GetProperty("Nombre2").SetValue(loData, "Importación/exportación de asientos");
            ltData.GetProperty("NombreConex").SetValue(loData, "IMEXASI");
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
        public void ElGestorDeAddons_CreaLaClaseImexasiDesdeLaCarpetaDeLibrerias()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, _cLibrerias, "gardenix.imexasi", "imexasi", out string lcError);

            Assert.Equal("", lcError);
            Assert.NotNull(loModulo);
            Assert.Equal("gardenix.imexasi.imexasi", loModulo.GetType().FullName);
            Assert.Same(loModulo, loManager.GetAddons()["IMEXASI"]);
        }
    }

    /// <summary>The add-on's entry class hands the accounts screen and the entries their extensions.</summary>
    public class GardenixImexasiExtensionesTests
    {
        [Fact]
        public void LasCuentasYLosAsientosRecibenSuExtension_SinDistinguirMayusculas()
        {
            var loImexasi = new gardenix.imexasi.imexasi();

            Assert.IsType<gardenix.imexasi.Negocio.Mantes.ManteExtCuentasimexasi>(loImexasi._Extension(" Cuentas ", null));
            Assert.IsType<gardenix.imexasi.Negocio.ExtAsientos>(loImexasi._Extension("ASIENTOS"));
            Assert.Null(loImexasi._ExtensionManteTRel("cuentas", null, 0));
        }
    }

    /// <summary>
    /// The import wizard's first step: reading a journal file in the fixed-width text layout
    /// (entry, date, account, counterpart, concept ... debit and credit at columns 238 and 254).
    /// </summary>
    public class GardenixImexasiFicheroAsientosTests : IDisposable
    {
        private readonly string _cCarpeta = Path.Combine(Path.GetTempPath(), "t074_" + Guid.NewGuid().ToString("N"));

        public GardenixImexasiFicheroAsientosTests()
        {
            Directory.CreateDirectory(_cCarpeta);
        }

        public void Dispose()
        {
            try { Directory.Delete(_cCarpeta, true); } catch (IOException) { }
        }

        private static string Campo(string tcLinea, int tnPosicion, string tcValor)
        {
            char[] laLinea = tcLinea.ToCharArray();
            tcValor.CopyTo(0, laLinea, tnPosicion, tcValor.Length);
            return new string(laLinea);
        }

        private static string LineaAsiento(string tcAsiento, string tcFecha, string tcCuenta, string tcConcepto, string tcDebe, string tcHaber)
        {
            // A line of the full layout (1914 characters): the third-party id type, the invoice
            // and rectification types and the SII codes are whole numbers that the reader
            // requires, here 1 (NIF), 1, 1 and 0.
            string lcLinea = new string(' ', 1914);
            lcLinea = Campo(lcLinea, 721, "1");
            lcLinea = Campo(lcLinea, 1410, " 1");
            lcLinea = Campo(lcLinea, 1492, " 1");
            foreach (int lnPos in new[] { 1403, 1404, 1406, 1408, 1511, 1560, 1562 })
                lcLinea = Campo(lcLinea, lnPos, "0");
            lcLinea = Campo(lcLinea, 0, tcAsiento.PadLeft(6));
            lcLinea = Campo(lcLinea, 6, tcFecha);
            lcLinea = Campo(lcLinea, 14, tcCuenta.PadRight(12));
            lcLinea = Campo(lcLinea, 54, tcConcepto.PadRight(25));
            lcLinea = Campo(lcLinea, 238, tcDebe.PadLeft(16));
            lcLinea = Campo(lcLinea, 254, tcHaber.PadLeft(16));
            return lcLinea;
        }

        private string Fichero(params string[] taLineas)
        {
            string lcFichero = Path.Combine(_cCarpeta, Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(lcFichero, taLineas);
            return lcFichero;
        }

        [Fact]
        public void ElDiarioSeLeeLineaALineaEnSuOrden()
        {
            var loFuente = new FuenteOrigenDatosTXT();
            List<ILineaAsiento> loLineas = loFuente._LoadFicheroAsientos(Fichero(
                LineaAsiento("1", "20240131", "4300001", "FRA. 1 CLIENTE", "121.00", "0.00"),
                LineaAsiento("1", "20240131", "7000001", "FRA. 1 CLIENTE", "0.00", "100.00"),
                LineaAsiento("1", "20240131", "4770001", "FRA. 1 CLIENTE", "0.00", "21.00")));

            Assert.Equal("", loFuente._Mensaje_Error);
            Assert.Equal(3, loLineas.Count);
            Assert.Equal(new[] { "4300001", "7000001", "4770001" }, loLineas.ConvertAll(l => l._Cuenta));
            Assert.Equal(1, loLineas[0]._Asiento);
            Assert.Equal(new DateTime(2024, 1, 31), loLineas[0]._Fecha);
            Assert.Equal("FRA. 1 CLIENTE", loLineas[0]._Concepto);
            Assert.Equal(121.00m, loLineas[0]._Debe);
            Assert.Equal(100.00m, loLineas[1]._Haber);
            Assert.Empty(loFuente._ErroresImportacion);
            Assert.All(loLineas, l => Assert.Equal(TipoValidacion.Ok, l._Validacion));
        }

        [Fact]
        public void ElFicheroDeSubcuentasSeLeeConSusDatos()
        {
            // Account layout: code (12), name (40), tax id (15) ... the tax id type at column 382.
            string lcLinea = new string(' ', 400);
            lcLinea = Campo(lcLinea, 0, "4300001".PadRight(12));
            lcLinea = Campo(lcLinea, 12, "CLIENTE UNO SL".PadRight(40));
            lcLinea = Campo(lcLinea, 52, "B12345678".PadRight(15));
            lcLinea = Campo(lcLinea, 382, "1");

            var loFuente = new FuenteOrigenDatosTXT();
            List<ILineaCuenta> loCuentas = loFuente._LoadFicheroCuentas(Fichero(lcLinea));

            Assert.Equal("", loFuente._Mensaje_Error);
            Assert.Empty(loFuente._ErroresImportacion);
            ILineaCuenta loCuenta = Assert.Single(loCuentas);
            Assert.Equal("4300001", loCuenta._Codigo.Trim());
            Assert.Equal("CLIENTE UNO SL", loCuenta._Nombre);
            Assert.Equal("B12345678", loCuenta._CIF);
        }

        // The rates of a VAT account sit side by side: VAT at 208-212, surcharge at 213-217, the fax
        // from 218 on.
        [Fact]
        public void ElRecargoDeLaSubcuentaSeLeeEnSuColumna()
        {
            string lcLinea = new string(' ', 400);
            lcLinea = Campo(lcLinea, 0, "4770001".PadRight(12));
            lcLinea = Campo(lcLinea, 12, "IVA REPERCUTIDO".PadRight(40));
            lcLinea = Campo(lcLinea, 207, "21.00");
            lcLinea = Campo(lcLinea, 212, " 5.20");
            lcLinea = Campo(lcLinea, 217, "912345678");
            lcLinea = Campo(lcLinea, 382, "1");

            var loFuente = new FuenteOrigenDatosTXT();
            ILineaCuenta loCuenta = Assert.Single(loFuente._LoadFicheroCuentas(Fichero(lcLinea)));

            Assert.Empty(loFuente._ErroresImportacion);
            Assert.Equal(21.00m, loCuenta._PorcenIVA);
            Assert.Equal(5.20m, loCuenta._PorcenRec);
        }

        // Amounts are parsed in the culture the parse itself uses, whatever the screens' language,
        // and an amount without decimals is whole: under a Spanish culture with English screens
        // "121.00" is 121, and a base of "100" is 100 with the line valid.
        [Fact]
        public void LosImportesSeLeenEnLaCulturaDelProceso_YSinDecimalesSonEnteros()
        {
            CultureInfo loCultura = Thread.CurrentThread.CurrentCulture, loCulturaUI = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                var loFuente = new FuenteOrigenDatosTXT();
                List<ILineaAsiento> loLineas = loFuente._LoadFicheroAsientos(Fichero(
                    Campo(LineaAsiento("5", "20240501", "6000001", "COMPRA", "121.00", "0.00"), 270, "100".PadLeft(16))));

                ILineaAsiento loLinea = Assert.Single(loLineas);
                Assert.Equal(121.00m, loLinea._Debe);
                Assert.Equal(100m, loLinea._BaseImporte);
                Assert.Equal(TipoValidacion.Ok, loLinea._Validacion);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = loCultura;
                Thread.CurrentThread.CurrentUICulture = loCulturaUI;
            }
        }

        [Fact]
        public void ElDiarioSeReconoceComoTal_YNoComoFicheroDeObservaciones()
        {
            var loFuente = new FuenteOrigenDatosTXT();
            string lcFichero = Fichero(LineaAsiento("4", "20240401", "4300001", "VENTA", "10.00", "0.00"));

            Assert.Equal(TipoFicheroEstructura.DiarioCPlus, loFuente._TipoFicheroEstructura(lcFichero, TipoFichero.Asientos));
            Assert.Equal(TipoFicheroEstructura.Desconocido, loFuente._TipoFicheroEstructura(lcFichero, TipoFichero.Observaciones));
            Assert.Contains("corresponde a línea de fichero de asientos", loFuente._Mensaje_Error);
        }

        [Fact]
        public void UnaSubcuentaNoValida_MarcaLaLineaConErrorYLoGuardaPorLinea()
        {
            var loFuente = new FuenteOrigenDatosTXT();
            List<ILineaAsiento> loLineas = loFuente._LoadFicheroAsientos(Fichero(
                LineaAsiento("2", "20240201", "4300001", "COBRO", "50.00", "0.00"),
                LineaAsiento("2", "20240201", "0000001", "COBRO", "0.00", "50.00")));

            Assert.Equal(2, loLineas.Count);
            Assert.Equal(TipoValidacion.Ok, loLineas[0]._Validacion);
            Assert.Equal(TipoValidacion.Error, loLineas[1]._Validacion);
            Assert.Contains("La subcuenta es incorrecta (0000001)", loFuente._ErroresImportacion[1]);
            Assert.False(loFuente._ErroresImportacion.ContainsKey(0));
        }

        [Fact]
        public void UnaLineaMasCortaQueElFormato_NoDevuelveNadaYLoDice()
        {
            var loFuente = new FuenteOrigenDatosTXT();
            List<ILineaAsiento> loLineas = loFuente._LoadFicheroAsientos(Fichero(
                LineaAsiento("3", "20240301", "4300001", "PAGO", "10.00", "0.00"),
                "     3202403015720001"));

            Assert.Null(loLineas);
            Assert.Contains("no tiene la longitud mínima", loFuente._Mensaje_Error);
        }

        [Fact]
        public void UnFicheroQueNoExiste_NoDevuelveNadaYLoDice()
        {
            var loFuente = new FuenteOrigenDatosTXT();
            string lcFichero = Path.Combine(_cCarpeta, "no_existe.txt");

            Assert.Null(loFuente._LoadFicheroAsientos(lcFichero));
            Assert.Equal("El fichero " + lcFichero + " no existe en la ruta especificada.", loFuente._Mensaje_Error);
        }
    }
    /// <summary>The export dialog (folder, options and the notes on what the export adapts), under Xvfb.</summary>
    public class GardenixImexasiPantallasTests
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
        public void ElDialogoDeExportacionSeCreaConSusNotasYAdaptandoLosAsientos()
        {
            Exception loError = EnHiloUI(() =>
            {
                using (var loForm = new gardenix.imexasi.Visual.Forms.frmISVExportacion())
                {
                    Control[] laInfo = loForm.Controls.Find("ewtextboxInformacion", true);
                    Assert.Single(laInfo);
                    Assert.StartsWith("Comprobaciones:", laInfo[0].Text);
                    Assert.True(loForm._Adap_AsiC);
                    Assert.Equal("", loForm.RutaExportacion);
                }
            });
            Assert.Null(loError);
        }
    }
}
