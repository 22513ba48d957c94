using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using CallaBex.S50.Addons;
using Xunit;

namespace Tests.GardenixTrazabilidad
{
    /// <summary>
    /// The traceability add-on as the program loads it: 108's add-on manager looks for
    /// &lt;librerias&gt;\gardenix.trazabilidad.dll and creates gardenix.trazabilidad.trazabilidad.
    /// </summary>
    public class GardenixTrazabilidadLoaderTests : IDisposable
    {
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t078_" + Guid.NewGuid().ToString("N"), "librerias");

        public GardenixTrazabilidadLoaderTests()
        {
            // What the program registers at start (main_s50), the add-on manager's type registrar among it.
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(typeof(gardenix.trazabilidad.trazabilidad).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.trazabilidad.dll"));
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
            ltData.GetProperty("Libreria").SetValue(loData, "gardenix.trazabilidad");
            ltData.GetProperty("LibreriaModulo").SetValue(loData, "gardenix.trazabilidad");
            ltData.GetProperty("Clase").SetValue(loData, "trazabilidad");
            ltData.GetProperty("Nombre").SetValue(loData, "LOTES");
            ltData.GetProperty("Nombre2").SetValue(loData, "Trazabilidad");
            ltData.GetProperty("NombreConex").SetValue(loData, "LOTES");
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
        public void ElGestorDeAddons_CreaLaClaseTrazabilidadDesdeLaCarpetaDeLibrerias()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, _cLibrerias, out string lcError);

            Assert.Equal("", lcError);
            Assert.NotNull(loModulo);
            Assert.Equal("gardenix.trazabilidad.trazabilidad", loModulo.GetType().FullName);
            Assert.IsAssignableFrom<IModuloTrazabilidad>(loModulo);
            Assert.Same(loModulo, loManager.GetAddons()[gardenix.trazabilidad.TRAZABILIDAD._NombreAddOn]);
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

    /// <summary>The add-on's entry class: the extensions it hands the core's screens and the lot globals it publishes.</summary>
    public class GardenixTrazabilidadModuloTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();

        public GardenixTrazabilidadModuloTests()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            EW_GLOBAL.ValorEnClave_VarGlob("wl_LotFito", false);
        }

        // No SQL Server here: every statement is captured and cancelled.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        [Fact]
        public void LaPantallaDeEmpresaRecibeLaExtensionDeLaConfiguracion()
        {
            var loModulo = new gardenix.trazabilidad.trazabilidad();

            Assert.IsType<gardenix.trazabilidad.Negocio.Clases.ManteExtEmpresa_Trazabilidad>(loModulo._Extension(" Empresa "));
            Assert.Null(loModulo._Extension("clientes"));
        }

        [Fact]
        public void ElAlbaranDeVenta_SoloTieneExtensionConFitosanitarios()
        {
            var loModulo = new gardenix.trazabilidad.trazabilidad();

            EW_GLOBAL.ValorEnClave_VarGlob("wl_LotFito", false);
            Assert.Null(loModulo._Extension("AlbaranVenta"));

            EW_GLOBAL.ValorEnClave_VarGlob("wl_LotFito", true);
            Assert.IsType<gardenix.trazabilidad.Negocio.Clases.ExtDocVentaTpv>(loModulo._Extension("AlbaranVenta"));
        }

        [Fact]
        public void LaActualizacion_PasaLasUnidadesPrevistasYQuitaIncidencias_ParandoEnElPrimerBorradoFallido()
        {
            var loModulo = new gardenix.trazabilidad.trazabilidad();

            loModulo._Update();

            Assert.Contains(_lstSql, s => s.Contains("UPDATE fl SET fl.uni_previs = conf.uni_previs"));
            Assert.Contains(_lstSql, s => s.Contains("SET UNI_PREVIS = 0"));
            Assert.Contains(_lstSql, s => s.Contains("DELETE FROM") && s.Contains("modulos") && s.Contains("'GES_INCID'"));
            // The cancelled first delete stops the other two (the users' accesses and GESTION's modules).
            Assert.DoesNotContain(_lstSql, s => s.Contains("accesos"));
        }

        [Fact]
        public void SinConfiguracionDeLotes_LaCargaApagaLasVariablesDeLotes_YNoHayOpciones()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", null);
            EW_GLOBAL.ValorEnClave_VarGlob("wl_modlotes", true);
            EW_GLOBAL.ValorEnClave_VarGlob("wl_LotFito", true);
            var loModulo = new gardenix.trazabilidad.trazabilidad();

            loModulo._Load();

            Assert.False(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_modlotes")));
            Assert.False(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_LotFito")));
            Assert.Empty(loModulo._OpcFlags());
        }
    }

    /// <summary>The history screen's filter (108's own, FiltroInformes, is internal to the core).</summary>
    class FiltroHistorico : IFiltroInforme
    {
        public string Codigo { get; set; }
        public string Lote { get; set; }
        public string Talla { get; set; }
        public string Color { get; set; }
        public DateTime FechaFin { get; set; }
    }

    /// <summary>
    /// The lot reports the core's lot screens ask the add-on for (IModuloTrazabilidad): each one is built with
    /// the screen's filter, and its query carries it. The query is where they stop: SQL Server is not here, so
    /// the statements are captured and cancelled.
    /// </summary>
    public class GardenixTrazabilidadInformesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();

        public GardenixTrazabilidadInformesTests()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            // The company the queries consolidate (EW_GLOBAL._Consolida), as the program sets it on opening one.
            EW_GLOBAL.ValorEnClave_VarGlob("wl_normal", false);
            EW_GLOBAL.ValorEnClave_VarGlob("wa_consolid", new[] { "01" });
            EW_GLOBAL.ValorEnClave_VarGlob("wa_empstock", new[] { "01" });
            // The lot configuration and the period the program publishes when the company opens with the lot module.
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new brinoria.@global.LotesConfig());
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodoini", new DateTime(2024, 1, 1));
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodofin", new DateTime(2024, 12, 31));
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        [Fact]
        public void DetalleDeArticulo_ConsultaLosMovimientosDelArticuloYLote()
        {
            var loFiltro = new sage._50.Core.brinoria.lote.Clases.FiltroInformesArticuloDetalles { Almacen = "A1", Articulo = "ART1", Lote = "L7" };

            var loInforme = (Listados)new gardenix.trazabilidad.trazabilidad().LanzarInformeLotesArticuloDetalle(loFiltro);
            // 108's lot ledger (Lote._Cuenta_Corriente_Lotes) then sorts the rows the server would give back by
            // date: the cancelled queries give back none, so it stops there.
            Record.Exception(() => loInforme._DataTable());

            Assert.Contains(_lstSql, s => s.Contains("lt.articulo = 'ART1'") && s.Contains("lt.lote = 'L7'") && s.Contains("lt.almacen = 'A1'"));
        }

        [Fact]
        public void HistoricoDelLote_ConsultaHastaLaFechaFinal()
        {
            var loFiltro = new FiltroHistorico { Codigo = "ART1", Lote = "L7", FechaFin = new DateTime(2024, 6, 30) };

            var loInforme = (Listados)new gardenix.trazabilidad.trazabilidad().LanzarInformeLotesHistoricoMovimientos(loFiltro);
            loInforme._DataTable();

            Assert.Contains(_lstSql, s => s.Contains("c.articulo = 'ART1'") && s.Contains("c.lote = 'L7'") && s.Contains("c.fecha <="));
        }

        [Fact]
        public void AgrupadoPorArticulo_ConsultaElStockDelArticulo()
        {
            var loFiltro = new sage._50.Core.brinoria.lote.Clases.FiltroInformesArticuloAgrupado { Almacen = "A1", Articulo = "ART1", ConStockStock0Todos = 2 };

            var loInforme = (Listados)new gardenix.trazabilidad.trazabilidad().LanzarInformeLotesArticuloAgrupado(loFiltro);
            loInforme._DataTable();

            Assert.Contains(_lstSql, s => s.Contains("lt.articulo = 'ART1'") && s.Contains("lt.almacen = 'A1'"));
        }

        // The screen runs the same report again after the user changes the article: the second query
        // asks only for the new article, not for both.
        [Fact]
        public void AlRepetirElInformeConOtroArticulo_LaConsultaNoArrastraElFiltroAnterior()
        {
            var loModulo = new gardenix.trazabilidad.trazabilidad();
            foreach (Listados loInforme in new[] {
                (Listados)loModulo.LanzarInformeLotesArticuloDetalle(new sage._50.Core.brinoria.lote.Clases.FiltroInformesArticuloDetalles { Almacen = "A1", Articulo = "REP1", Lote = "L7" }),
                (Listados)loModulo.LanzarInformeLotesArticuloAgrupado(new sage._50.Core.brinoria.lote.Clases.FiltroInformesArticuloAgrupado { Almacen = "A1", Articulo = "REP1", ConStockStock0Todos = 2 }) })
            {
                Record.Exception(() => loInforme._DataTable());
                loInforme._Filtros["ArticuloUnico"] = "REP2";
                int lnAntes;
                lock (_lstSql) lnAntes = _lstSql.Count;
                Record.Exception(() => loInforme._DataTable());

                List<string> lstSegunda;
                lock (_lstSql) lstSegunda = _lstSql.Skip(lnAntes).ToList();
                Assert.Contains(lstSegunda, s => s.Contains("lt.articulo = 'REP2'"));
                Assert.DoesNotContain(lstSegunda, s => s.Contains("'REP1'"));
            }
        }
    }

    /// <summary>
    /// The add-on's listings, as the program's listing screen runs them (Listados._DataTable): each one reaches its
    /// lot tables, where it stops, as no SQL Server is here; the statements are captured and cancelled. Some stop
    /// a step later, sorting the empty tables the cancelled queries give back.
    /// </summary>
    [Collection("Sesion108")]
    public class GardenixTrazabilidadListadosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_any", "wc_empresa", "wl_normal", "wa_consolid", "wa_empstock", "wo_lotesconfig", "wd_periodoini", "wd_periodofin" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));

        public GardenixTrazabilidadListadosTests()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wl_normal", false);
            EW_GLOBAL.ValorEnClave_VarGlob("wa_consolid", new[] { "01" });
            EW_GLOBAL.ValorEnClave_VarGlob("wa_empstock", new[] { "01" });
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new brinoria.@global.LotesConfig());
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodoini", new DateTime(2024, 1, 1));
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodofin", new DateTime(2024, 12, 31));
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        // The lot stock runs its queries in parallel (Lote._Stocklote), so the capture is locked.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        [Theory]
        [InlineData(typeof(gardenix.trazabilidad.Negocio.Listados.Formulas), "C_FORMUL")]
        [InlineData(typeof(gardenix.trazabilidad.Negocio.Listados.LotesCompras), "LTALBCO")]
        [InlineData(typeof(gardenix.trazabilidad.Negocio.Listados.LotesVentas), "LTALBVE")]
        [InlineData(typeof(gardenix.trazabilidad.Negocio.Listados.LotesVentasCaducidad), "LTALBVE")]
        [InlineData(typeof(gardenix.trazabilidad.Negocio.Listados.LotesMovimientos), "LTALBCO")]
        [InlineData(typeof(gardenix.trazabilidad.Negocio.Listados.LotesInventario), "LTSTINI")]
        [InlineData(typeof(gardenix.trazabilidad.Negocio.Listados.LotesCamposAdicionales), "LTALBCO")]
        [InlineData(typeof(gardenix.trazabilidad.Negocio.Listados.LotesDocsSinMov), "ARTLOT")]
        [InlineData(typeof(gardenix.trazabilidad.Negocio.Listados.Regularizacion), "LTDEPCO")]
        [InlineData(typeof(gardenix.trazabilidad.Negocio.Listados.ActualizacionCostesEspecificos), "LTALBCO")]
        [InlineData(typeof(gardenix.trazabilidad.Negocio.Listados.TransaccionesProductosFitosanitarios), "D_ALBVEN2")]
        public void ElListadoConsultaSusTablasDeLotes(Type ttListado, string tcTabla)
        {
            var loListado = (Listados)Activator.CreateInstance(ttListado);
            loListado._Filtros["FechaDesde"] = new DateTime(2024, 1, 1);
            loListado._Filtros["FechaHasta"] = new DateTime(2024, 12, 31);

            Record.Exception(() => loListado._DataTable());

            Assert.Contains(_lstSql, s => s.IndexOf("[LOTES].dbo." + tcTabla, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private static object Invocar(object toObjeto, string tcMetodo, params object[] taArgs)
        {
            try
            {
                return toObjeto.GetType().GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toObjeto, taArgs);
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        private static System.Data.DataTable TablaMovimientos(params string[] taColumnas)
        {
            var ldt = new System.Data.DataTable();
            foreach (string lcColumna in taColumnas)
            {
                Type ltTipo = lcColumna.StartsWith("unidades") || lcColumna.StartsWith("peso") || lcColumna.StartsWith("comuni") || lcColumna.StartsWith("compeso") ? typeof(decimal)
                    : lcColumna == "fecha" || lcColumna == "caducidad" || lcColumna == "comcad" ? typeof(DateTime)
                    : lcColumna == "bold" ? typeof(bool) : typeof(string);
                ldt.Columns.Add(lcColumna, ltTipo);
            }
            return ldt;
        }

        // The lot history lists a regularisation note's exits and entries as two blocks: each block's
        // total adds up its own rows only.
        [Fact]
        public void HistoricoDelLote_CadaBloqueDeRegularizacionSumaSoloSusFilas()
        {
            var loListado = new gardenix.trazabilidad.Negocio.Listados.LotesHistoricoMovimientos();
            string[] laColumnas = { "fecha", "letra", "tipo", "periodo", "cuenta", "nomcuen", "empresa", "numero", "articulo", "nombre", "lote", "caducidad", "unidades", "peso", "talla", "color", "almacen" };
            var ldtDades = TablaMovimientos(laColumnas.Concat(new[] { "bold" }).ToArray());
            typeof(gardenix.trazabilidad.Negocio.Listados.LotesHistoricoMovimientos).GetField("_dtDades", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loListado, ldtDades);
            var ldtRegul = TablaMovimientos(laColumnas);
            foreach (decimal lnUnidades in new[] { 5m, 3m, -2m })
            {
                System.Data.DataRow ldr = ldtRegul.NewRow();
                ldr["fecha"] = new DateTime(2024, 3, 1);
                ldr["articulo"] = "ART1";
                ldr["lote"] = "L7";
                ldr["unidades"] = lnUnidades;
                ldr["peso"] = 0m;
                ldtRegul.Rows.Add(ldr);
            }

            Invocar(loListado, "_Insertar_Dades_Regularitzacio_Albara", ldtRegul, "ALBARÁN DE REGULARIZACIÓN");

            Assert.Equal(new[] { 8m, -2m }, ldtDades.AsEnumerable().Where(r => Convert.ToString(r["nombre"]).StartsWith("TOTAL")).Select(r => r.Field<decimal>("unidades")));
        }

        // A production order that consumed a component lot: the history's production step lists the
        // produced lot and the component lot.
        [Fact]
        public void HistoricoDelLote_LaProduccionListaElLoteProducidoYElDelComponente()
        {
            var loListado = new gardenix.trazabilidad.Negocio.Listados.LotesHistoricoMovimientos();
            string[] laColumnas = { "fecha", "letra", "tipo", "cuenta", "nomcuen", "periodo", "empresa", "numero", "articulo", "lote", "caducidad", "unidades", "peso", "talla", "color", "nombre",
                "componente", "comnombre", "comlot", "comcad", "almacen", "comuni", "compeso", "comtalla", "comcolor",
                "componente2", "comnombre2", "comlot2", "comuni2", "compeso2", "comtalla2", "comcolor2" };
            var ldtEntrada = TablaMovimientos(laColumnas);
            System.Data.DataRow ldr = ldtEntrada.NewRow();
            foreach (System.Data.DataColumn ldc in ldtEntrada.Columns)
                ldr[ldc] = ldc.DataType == typeof(decimal) ? 0m : ldc.DataType == typeof(DateTime) ? new DateTime(2024, 3, 1) : "";
            ldr["empresa"] = "01";
            ldr["numero"] = "1";
            ldr["articulo"] = "PAN";
            ldr["lote"] = "LP1";
            ldr["unidades"] = 10m;
            ldr["componente"] = "HARINA";
            ldr["comlot"] = "LH1";
            ldr["comuni"] = 4m;
            ldtEntrada.Rows.Add(ldr);

            var ldtAgrupado = (System.Data.DataTable)Invocar(loListado, "_Produccio_Agrupar", ldtEntrada, ldtEntrada.Clone());

            Assert.Equal(new[] { "PAN/LP1", "HARINA/LH1" }, ldtAgrupado.AsEnumerable().Select(r => r.Field<string>("pk1") + "/" + r.Field<string>("pk2")));
        }

        // The phytosanitary transactions, yearly, from 15 March: the opening stock counts the lot
        // movements up to 14 March, the day before the range starts, not up to the range's end.
        [Fact]
        public void Fitosanitarios_ElStockInicialLlegaHastaElDiaAntesDelInicio()
        {
            var loListado = new gardenix.trazabilidad.Negocio.Listados.TransaccionesProductosFitosanitarios();
            Type ltListado = loListado.GetType();
            ltListado.GetField("ldFechaDesde", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loListado, (DateTime?)new DateTime(2024, 3, 15));
            ltListado.GetField("ldFechaHasta", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loListado, (DateTime?)new DateTime(2024, 6, 30));

            Record.Exception(() => Invocar(loListado, "inventarioLotes", new object[] { null }));

            List<string> lstSql;
            lock (_lstSql) lstSql = _lstSql.ToList();
            Assert.Contains(lstSql, s => s.Contains("lt.fecha <= " + DB.SQLString(new DateTime(2024, 3, 14).ToString())));
            Assert.DoesNotContain(lstSql, s => s.Contains("lt.fecha <= " + DB.SQLString(new DateTime(2024, 6, 29).ToString())));
        }
    }

    /// <summary>The formula maintenance (Negocio.Mantes.Formula): each component line costs its share of the formula.</summary>
    public class GardenixTrazabilidadFormulaTests
    {
        [Fact]
        public void CadaLineaCuestaSuCantidadPorElUltimoCoste_EnUnidadesOEnPorcentaje()
        {
            var loLineas = new gardenix.trazabilidad.Negocio.Mantes.Formula.LineasFormula();
            var loUnidades = new gardenix.trazabilidad.Negocio.Mantes.Formula.LineasFormula.LineaDeFormula { _Articulo = "A1", _Cost_ult1 = 8m, _Parent = loLineas };
            var loPorcentaje = new gardenix.trazabilidad.Negocio.Mantes.Formula.LineasFormula.LineaDeFormula { _Articulo = "A2", _Cost_ult1 = 8m, _Parent = loLineas };

            loUnidades._TipoDescripcion = "Unidades";
            loUnidades._Cantidad = 3m;
            loPorcentaje._Cantidad = 25m;

            Assert.Equal(24m, loUnidades._Importe);
            Assert.Equal(2m, loPorcentaje._Importe);

            // A new last cost of the article reprices the line.
            loPorcentaje.AplicarNuevoUltimoCoste(12m);
            Assert.Equal(3m, loPorcentaje._Importe);

            // Without a quantity the line costs nothing.
            loUnidades._Cantidad = 0m;
            Assert.Equal(0m, loUnidades._Importe);
        }
    }

    /// <summary>The add-on's screens, under Xvfb.</summary>
    public class GardenixTrazabilidadPantallasTests
    {
        public GardenixTrazabilidadPantallasTests()
        {
            // The number separators the program reads from the system on start; the numeric boxes take them.
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
        }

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
                using (var loConfig = new gardenix.trazabilidad.Visual.UserControls.Configtrazabilidad())
                {
                    Assert.NotNull(loConfig);
                }
            });
            Assert.Null(loError);
        }

        [Fact]
        public void ElDialogoDeRegularizacionSeCrea()
        {
            Exception loError = EnHiloUI(() =>
            {
                using (var loForm = new gardenix.trazabilidad.Visual.Forms.frmRegularizacion())
                {
                    Assert.NotNull(loForm);
                }
            });
            Assert.Null(loError);
        }

        [Fact]
        public void ElPanelDeComponentesDelBuscadorDeFormulasSeCrea()
        {
            Exception loError = EnHiloUI(() =>
            {
                using (var loPanel = new gardenix.trazabilidad.Visual.UserControls.FormulaBrowserExtension())
                {
                    Assert.NotNull(loPanel);
                }
            });
            Assert.Null(loError);
        }
    }
}
