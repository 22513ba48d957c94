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

namespace Tests.GardenixAmortiza
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using brinoria.db;
    using brinoria.@global;
    using gardenix.amortiza.DataAccess.Clases;
    using gardenix.amortiza.Negocio.Clases;
    using gardenix.amortiza.Negocio.Interficies;
    using gardenix.amortiza.Negocio.Mantes;

    /// <summary>
    /// The depreciation plan of an inventory item, computed by the module's methods from an item
    /// made here. Its data access (MetodoAmortizaDA) goes through brinoria.db.DB, the program's way
    /// to SQL Server: each statement is captured and cancelled at DB._SQLEXEC_Before, so the plan
    /// is read from the rows the module writes.
    /// </summary>
    public class GardenixAmortizaPlanTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly brinoria.empresa.Empresa _oEmpresaAnterior = EW_GLOBAL._Empresa;
        private readonly Dictionary<string, object> _dicGlobalesAnteriores = new[] { "wc_empresa", "wc_any", "wd_periodoini", "wd_periodofin", "wl_secundar", "wl_normal", "wa_consolid" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));

        public GardenixAmortizaPlanTests()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodoini", new DateTime(2024, 1, 1));
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodofin", new DateTime(2024, 12, 31));
            EW_GLOBAL.ValorEnClave_VarGlob("wl_secundar", false);
            EW_GLOBAL.ValorEnClave_VarGlob("wl_normal", true);
            EW_GLOBAL.ValorEnClave_VarGlob("wa_consolid", new[] { "01" });
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "AMORTIZA", "[AMOR01].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            // The company the program has open.
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasAnterior;
            EW_GLOBAL._Empresa = _oEmpresaAnterior;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobalesAnteriores)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        private static Partidas Partida(decimal tnImporte, decimal tnPorcentaje, DateTime tdInicio)
        {
            var loPartida = new Partidas();
            loPartida._Cuenta = "2160000001";
            loPartida._Referencia = "0000000001";
            loPartida._Importe = tnImporte;
            loPartida._Porcentaje_Contable = tnPorcentaje;
            loPartida._Fecha_Inicio_Amortizacion = tdInicio;
            loPartida._Tipo_Amortizacion = (int)TipoAmortizacion.Mensual;
            return loPartida;
        }

        /// <summary>The rows of the book table written, as the list of values of each INSERT.</summary>
        private List<string[]> FilasTablaContable()
        {
            return _lstSql.Where(s => s.StartsWith("INSERT INTO [AMOR01].dbo.Tabla_Am", StringComparison.OrdinalIgnoreCase))
                .Select(s => Regex.Match(s, @"VALUES \(@Empresa, @Cuenta, @Referencia, @Ejercicio, @Periodo, (.*)\)$").Groups[1].Value
                    .Split(',').Select(v => v.Trim()).ToArray())
                .ToList();
        }

        [Fact]
        public void LinealMensual_RepartePorAnyosYMeses()
        {
            IMetodoAmortizacion loMetodo = new MetodoAmortizacionLineal(Partida(1200m, 10m, new DateTime(2024, 1, 1)), new MetodoAmortizaDA());

            Assert.True(loMetodo.GenerarPlanAmortizacion(TablaAmortizacion.Contable));

            // 10% a year of 1200: ten years of 120, each month 10.
            List<string[]> laFilas = FilasTablaContable();
            Assert.Equal(10, laFilas.Count);
            Assert.All(laFilas, f => Assert.Equal("120", f[0]));
            Assert.All(laFilas, f => Assert.All(f.Skip(1).Take(12), m => Assert.Equal("10", m)));
        }
        [Fact]
        public void LinealEmpezandoAMitadDeAnyo_ElPrimerAnyoSoloLosMesesQueQuedanYElUltimoElResto()
        {
            IMetodoAmortizacion loMetodo = new MetodoAmortizacionLineal(Partida(1200m, 10m, new DateTime(2024, 7, 1)), new MetodoAmortizaDA());

            loMetodo.GenerarPlanAmortizacion(TablaAmortizacion.Contable);

            // July to December of the first year (60), nine full years (120), and the remaining
            // 60 in an eleventh year: the plan always adds up to the item's amount.
            List<string[]> laFilas = FilasTablaContable();
            Assert.Equal(new[] { "60", "120", "120", "120", "120", "120", "120", "120", "120", "120", "60" }, laFilas.Select(f => f[0]).ToArray());
            Assert.Equal(new[] { "0", "0", "0", "0", "0", "0", "10", "10", "10", "10", "10", "10" }, laFilas[0].Skip(1).Take(12).ToArray());
        }

        [Fact]
        public void SinPorcentaje_NoHayPlanYLaPartidaQuedaPendienteEntera()
        {
            Partidas loPartida = Partida(1200m, 0m, new DateTime(2024, 1, 1));
            IMetodoAmortizacion loMetodo = new MetodoAmortizacionLineal(loPartida, new MetodoAmortizaDA());

            Assert.False(loMetodo.GenerarPlanAmortizacion(TablaAmortizacion.Contable));

            Assert.Empty(FilasTablaContable());
            Assert.Contains(_lstSql, s => s.StartsWith("DELETE FROM [AMOR01].dbo.Tabla_Am", StringComparison.OrdinalIgnoreCase));
            Assert.Equal(1200m, loPartida._Pendiente_Contable);
            Assert.Equal(0m, loPartida._Total_Contable);
        }
        [Fact]
        public void ElRecalculoDeUnaPartida_BuscaSoloEsaCuentaYReferencia()
        {
            // The job the import of inventory items (033) calls; here it stops at the SELECT of
            // the items, which the missing server returns empty.
            Assert.True(gardenix.amortiza.amortiza.RecalculoAmortizaciones("2160000001", "0000000001", 2));

            // The account and reference go as parameters, not in the statement's text.
            string lcSelect = Assert.Single(_lstSql, s => s.Contains("[AMOR01].dbo.partinve"));
            Assert.Contains("p.cuenta = @Cuenta", lcSelect);
            Assert.Contains("p.referencia = @Referencia", lcSelect);
            Assert.DoesNotContain("2160000001", lcSelect);
        }

        [Fact]
        public void LaPantallaDePartidasSeConstruye_HastaElUsuarioDeLaSesion()
        {
            // Under Xvfb, with what the program sets at start: the number separators and currency
            // (put back after).
            var laGlobales = new[] { "wc_point", "wc_separator", "wc_moneda" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));
            var loMoneda = EW_GLOBAL._Moneda;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", ",");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", ".");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_moneda", "000");
            Exception loError = null;
            var loHilo = new System.Threading.Thread(() =>
            {
                try { new gardenix.amortiza.Visual.Forms.frmPartidas(new Partidas()).Dispose(); }
                catch (Exception ex) { loError = ex; }
            }) { IsBackground = true };
            loHilo.SetApartmentState(System.Threading.ApartmentState.STA);
            loHilo.Start();
            bool llTermina = loHilo.Join(60000);
            foreach (var loGlobal in laGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            EW_GLOBAL._Moneda = loMoneda;
            Assert.True(llTermina, "the screen did not finish");
            // The screen's access is read from the session's user, whom the login loads from SQL Server.
            Assert.Equal("determinarNivelAccesoDelUsuario", loError?.TargetSite.Name);
        }
    }
}

namespace Tests.GardenixAmortiza
{
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>The add-on's configuration page (the page the company screen shows for it), under Xvfb.</summary>
    public class GardenixAmortizaPantallasTests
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
        public void LaPaginaDeConfiguracion_EnSoloLecturaNoDejaCambiarPrefijoNiContador()
        {
            // The decimal point and separator the program has set at start, which its numeric boxes read.
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_point", ",");
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", ".");
            Exception loError = EnHiloUI(() =>
            {
                using (var loConfig = new gardenix.amortiza.Visual.UserControls.amortizaConfig())
                {
                    Control loPrefijo = loConfig.Controls.Find("ewtxtPrefijo", true)[0];
                    // The counter is a numeric box, whose Enabled is its read-only state.
                    var loContador = (brinoria.objetos.ewnumericupdown)loConfig.Controls.Find("ewtxtContador", true)[0];

                    loConfig._BloquearControles(true);
                    Assert.False(loPrefijo.Enabled);
                    Assert.False(loContador.Enabled);

                    loConfig._BloquearControles(false);
                    Assert.True(loPrefijo.Enabled);
                    Assert.True(loContador.Enabled);
                }
            });
            Assert.Null(loError);
        }

        // Its other screens read their designer resources (blank images, empty code lists) as they are built.
        [Fact]
        public void SeConstruyenSusPantallas()
        {
            Assert.Equal("", Tests.Brinoria.Pantallas.Construir(
                () => new gardenix.amortiza.Visual.Forms.frmCambioCuenta(),
                () => new gardenix.amortiza.Visual.UserControls.PartidasPaginaCuentas(),
                () => new gardenix.amortiza.Visual.UserControls.PartidasPaginaGeneral(),
                () => new gardenix.amortiza.Visual.UserControls.amortizaCUENTASCONTABLES()));
        }
    }
}

namespace Tests.GardenixAmortiza
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;
    using brinoria.db;
    using brinoria.@global;
    using gardenix.amortiza.DataAccess.Clases;
    using gardenix.amortiza.Negocio.Clases;
    using gardenix.amortiza.Negocio.Interficies;
    using gardenix.amortiza.Negocio.Mantes;
    using gardenix.amortiza.Negocio.Validations;

    /// <summary>
    /// Plans of items with a negative amount, the delete check of an item and the depreciation
    /// types' years, months and percentage. Statements are captured and cancelled at
    /// DB._SQLEXEC_Before, as in GardenixAmortizaPlanTests.
    /// </summary>
    [Collection("Sesion108")]
    public class GardenixAmortizaPartidasTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly brinoria.empresa.Empresa _oEmpresaAnterior = EW_GLOBAL._Empresa;
        private readonly Dictionary<string, object> _dicGlobalesAnteriores = new[] { "wc_empresa", "wc_any", "wd_periodoini", "wd_periodofin", "wl_secundar", "wl_normal", "wa_consolid" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));

        public GardenixAmortizaPartidasTests()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodoini", new DateTime(2024, 1, 1));
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodofin", new DateTime(2024, 12, 31));
            EW_GLOBAL.ValorEnClave_VarGlob("wl_secundar", false);
            EW_GLOBAL.ValorEnClave_VarGlob("wl_normal", true);
            EW_GLOBAL.ValorEnClave_VarGlob("wa_consolid", new[] { "01" });
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "AMORTIZA", "[AMOR01].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasAnterior;
            EW_GLOBAL._Empresa = _oEmpresaAnterior;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobalesAnteriores)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        private static Partidas Partida(decimal tnImporte, decimal tnPorcentaje)
        {
            var loPartida = new Partidas();
            loPartida._Cuenta = "2160000001";
            loPartida._Referencia = "0000000001";
            loPartida._Importe = tnImporte;
            loPartida._Porcentaje_Contable = tnPorcentaje;
            loPartida._Fecha_Inicio_Amortizacion = new DateTime(2024, 1, 1);
            loPartida._Tipo_Amortizacion = (int)TipoAmortizacion.Mensual;
            return loPartida;
        }

        /// <summary>The yearly amounts of the book table written, one per INSERT.</summary>
        private string[] ImportesAnuales()
        {
            return _lstSql.Where(s => s.StartsWith("INSERT INTO [AMOR01].dbo.Tabla_Am", StringComparison.OrdinalIgnoreCase))
                .Select(s => Regex.Match(s, @"VALUES \(@Empresa, @Cuenta, @Referencia, @Ejercicio, @Periodo, ([^,]*),").Groups[1].Value.Trim())
                .ToArray();
        }

        // A negative item (a grant, say) over four years by the sum of the years' digits: each
        // year takes its parts of the amount with the sign of the amount, and nothing is left over.
        [Fact]
        public void DecrecienteConImporteNegativo_CadaAnyoLlevaSusPartes()
        {
            IMetodoAmortizacion loMetodo = new MetodoAmortizacionDecreciente(Partida(-1000m, 4m), new MetodoAmortizaDA());

            loMetodo.GenerarPlanAmortizacion(TablaAmortizacion.Contable);

            Assert.Equal(new[] { "-400", "-300", "-200", "-100" }, ImportesAnuales());
        }

        [Fact]
        public void CrecienteConImporteNegativo_CadaAnyoLlevaSusPartes()
        {
            IMetodoAmortizacion loMetodo = new MetodoAmortizacionCreciente(Partida(-1000m, 4m), new MetodoAmortizaDA());

            loMetodo.GenerarPlanAmortizacion(TablaAmortizacion.Contable);

            Assert.Equal(new[] { "-100", "-200", "-300", "-400" }, ImportesAnuales());
        }

        // An item whose depreciation is posted in full (nothing pending) is not deleted: the delete
        // is refused before any statement reaches the database.
        [Fact]
        public void PartidaAmortizadaDelTodo_NoSeBorra()
        {
            Partidas loPartida = Partida(1200m, 10m);
            loPartida._Total_Contable = 1200m;
            loPartida._Importe = 1200m;

            Assert.False(loPartida._Delete());
            Assert.DoesNotContain(_lstSql, s => s.TrimStart().StartsWith("DELETE", StringComparison.OrdinalIgnoreCase));
        }

        // The item's analytic plan spread evenly: plan P1 gives half to code A (split between its
        // two lines) and half to code B; plan P2, whose only line has a second level, is left as it
        // is.
        [Fact]
        public void PlanesAnaliticosDeLaPartida_SeRepartenAlCien()
        {
            Partidas.PartidasInventarioPlanes loPlanes = Partida(1200m, 10m)._PartidasInventarioPlanes;
            Func<string, string, string, Partidas.PartidasInventarioPlanes.PartidaInventarioPlan> Linea = (p, n1, n2) =>
            {
                var loLinea = loPlanes._NewItem();
                foreach (var loCampo in new[] { Tuple.Create("_cPlancont", p), Tuple.Create("_cSecnivel1", n1), Tuple.Create("_cSecnivel2", n2) })
                    loLinea.GetType().GetField(loCampo.Item1, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(loLinea, loCampo.Item2);
                return loLinea;
            };
            var laLineas = new[] { Linea("P1", "A", ""), Linea("P1", "A", "A1"), Linea("P1", "B", ""), Linea("P2", "C", "C1") };

            loPlanes._RepartirPorcentaje();

            Assert.Equal(new[] { 25m, 25m, 50m, 0m }, laLineas.Select(l => l._Porcentaje).ToArray());
        }

        // The depreciation type's screen: months typed beyond a year go to the years, and a
        // percentage gives its years and months whatever the number format of the culture.
        [Fact]
        public void TipoDeAmortizacion_AnyosMesesYPorcentaje()
        {
            CultureInfo loCultura = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
                var loTipo = new TipoAmor();
                loTipo._Anyos = 2m;
                new TipoAmortizacionAttribute(TipoAmortizacionAttribute.Attribute.Meses).GetValidationResult(15m, new ValidationContext(loTipo) { MemberName = "_Meses" });
                Assert.Equal(3m, loTipo._Anyos);
                Assert.Equal(3m, loTipo._Meses);
                Assert.Equal(30.77m, loTipo._Porcentaje);

                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                loTipo = new TipoAmor();
                ValidationResult loResultado = new TipoAmortizacionAttribute(TipoAmortizacionAttribute.Attribute.Porcentaje).GetValidationResult(12m, new ValidationContext(loTipo) { MemberName = "_Porcentaje" });
                Assert.Equal(ValidationResult.Success, loResultado);
                Assert.Equal(8m, loTipo._Anyos);
                Assert.Equal(4m, loTipo._Meses);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = loCultura;
            }
        }
    }
}
