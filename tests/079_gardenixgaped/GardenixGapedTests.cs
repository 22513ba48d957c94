using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using CallaBex.S50.Addons;
using gardenix.gaped;
using gardenix.gaped.Negocio.Enums;
using gardenix.gaped.Negocio.Estados;
using gardenix.gaped.Negocio.Interficies;
using Xunit;
using ConfigRelaciones = gardenix.gaped.Negocio.Clases.GAPedConfig.ConfigRelaciones;

namespace Tests.GardenixGaped
{
    /// <summary>
    /// The advanced order management add-on as the program loads it: 108's add-on manager looks for
    /// &lt;librerias&gt;\gardenix.gaped.dll and creates gardenix.gaped.gaped.
    /// </summary>
    public class GardenixGapedLoaderTests : IDisposable
    {
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t079_" + Guid.NewGuid().ToString("N"), "librerias");

        public GardenixGapedLoaderTests()
        {
            // What the program registers at start (main_s50), the add-on manager's type registrar among it.
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(typeof(gardenix.gaped.gaped).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.gaped.dll"));
        }

        public void Dispose()
        {
            AddonsController.Instance.AddonsManager = null;
            try { Directory.Delete(Path.GetDirectoryName(_cLibrerias), true); } catch (IOException) { }
        }

        private static IModulo CargarNuevoAddon(AddonsManager toManager, string tcPathLibrerias, out string tcError)
        {
            Type ltData = typeof(AddonsManager).Assembly.GetType("CallaBex.S50.Addons.AddonData", true);
            object loData = Activator.CreateInstance(ltData, true);
            ltData.GetProperty("PathServerLib").SetValue(loData, tcPathLibrerias);
            ltData.GetProperty("Libreria").SetValue(loData, "gardenix.gaped");
            ltData.GetProperty("LibreriaModulo").SetValue(loData, "gardenix.gaped");
            ltData.GetProperty("Clase").SetValue(loData, "gaped");
            ltData.GetProperty("Nombre").SetValue(loData, "GAPED");
            ltData.GetProperty("Nombre2").SetValue(loData, "Gestión avanzada de pedidos");
            ltData.GetProperty("NombreConex").SetValue(loData, "GAPED");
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
        public void ElGestorDeAddons_CreaLaClaseGapedDesdeLaCarpetaDeLibrerias()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, _cLibrerias, out string lcError);

            Assert.Equal("", lcError);
            Assert.NotNull(loModulo);
            Assert.Equal("gardenix.gaped.gaped", loModulo.GetType().FullName);
            Assert.Equal(GAPED._NombreAddOn, loModulo._Nombre);
            Assert.Same(loModulo, loManager.GetAddons()["GAPED"]);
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
        /// <summary>
        /// With the add-on installed, 108's process that generates sales documents from others
        /// (GENDOCPLA) takes the add-on's check: it refuses to generate orders, and lets the other
        /// kinds pass.
        /// </summary>
        [Fact]
        public void ConElAddonInstalado_ElProcesoDeGenerarDocumentosNoGeneraPedidos()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, _cLibrerias, out string lcError);
            AddonsController.Instance.AddonsManager = loManager;

            IFiltrosOpcionesProcesos loProceso = loModulo._BindFormProceso("GENDOCPLA");
            var loTipo = new brinoria.objetos.ewcombobox();
            loTipo.Items.AddRange(new object[] { "Albaranes", "Pedidos" });
            var ldicOpciones = new Dictionary<string, object> { { "cmbPresupuestosPedid", loTipo } };

            loTipo.SelectedItem = "Pedidos";
            Assert.False(loProceso._Aceptar(null, ldicOpciones));
            Assert.Equal("Tiene instalado el add-on de Gestión avanzada de pedidos. Imposible generar pedidos.", loProceso._ErrorMessage);

            loTipo.SelectedItem = "Albaranes";
            Assert.True(loProceso._Aceptar(null, ldicOpciones));
        }
    }

    /// <summary>The add-on's entry class hands the core's documents and processes their order-management extensions.</summary>
    public class GardenixGapedExtensionesTests
    {
        public GardenixGapedExtensionesTests()
        {
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            // The company's batch settings, which the program publishes at login (no batches here).
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
        }

        [Fact]
        public void CadaDocumentoRecibeSuExtension_SinDistinguirMayusculas()
        {
            var loGaped = new gardenix.gaped.gaped();
            // The company's maintenance takes each add-on's company extension when it loads
            // (CargarExtensionesCommand): here the configuration the documents read.
            loGaped._Extension("empresa", null);

            Assert.IsType<gardenix.gaped.Negocio.Clases.ExtPediven_GAPed>(loGaped._Extension(" PedidoVenta "));
            Assert.IsType<gardenix.gaped.Negocio.Clases.ExtPedicom_GAPed>(loGaped._Extension("PEDIDOCOMPRA"));
            Assert.IsType<gardenix.gaped.Negocio.Clases.ExtAlbaven_GAPed>(loGaped._Extension("albaranventa"));
            Assert.IsType<gardenix.gaped.Negocio.Clases.ExtFactuComGAPed>(loGaped._Extension("FacturaCompra"));
            Assert.IsType<gardenix.gaped.Negocio.Clases.ExtStock_GAPed>(loGaped._ExtensionStock());
            Assert.Null(loGaped._BindFormProceso("OTRO"));
        }

        [Fact]
        public void LaEmpresaRecibeLaConfiguracionCompartida()
        {
            var loGaped = new gardenix.gaped.gaped();

            object loExtension = loGaped._Extension("Empresa", null);

            Assert.Same(loGaped._Configuracion, loExtension);
            Assert.Same(loExtension, GAPED._GAPedConfig);
        }
    }

    /// <summary>
    /// The module's business rules that compute from what they are given. Stock figures, orders and
    /// the saved configuration come from SQL Server through brinoria.db.DB, which no machine here
    /// has: there those jobs stop (see README).
    /// </summary>
    public class GardenixGapedReglasTests
    {
        public GardenixGapedReglasTests()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            // The add-on's configuration, as the company's maintenance sets it up (relating by hand).
            new gardenix.gaped.gaped()._Extension("empresa", null);
        }

        [Fact]
        public void NombreDeCadaEstado_YSinEstadoParaUnCodigoDesconocido()
        {
            Assert.Equal("Pedir al proveedor", GAPED._GetEstadoNombre("PP"));
            Assert.Equal("Relacionado con pedido de compra", GAPED._GetEstadoNombre("PC"));
            Assert.Equal("Facturada", GAPED._GetEstadoNombre("FA"));
            Assert.Equal("Sin estado", GAPED._GetEstadoNombre("XX"));
            Assert.Equal("Sin estado", GAPED._GetEstadoNombre(null));
        }

        [Fact]
        public void Optimizacion_NoParaPocasLineas_NiSiLaConsultaDeTamanoFalla()
        {
            Assert.False(GAPED.PuedeUsarOptimizacion(15));
            // Above 15 lines the count of articles and warehouses is asked of SQL Server; without it
            // the optimisation is refused.
            Assert.False(GAPED.PuedeUsarOptimizacion(16));
        }

        [Fact]
        public void EstadosDeLinea_LasTransicionesPermitidasYLasRechazadas()
        {
            var loGestor = new GestorDeEstados();
            Assert.Equal("", loGestor.CodigoEstado);

            loGestor._SetEstadoPorCodigo("PE");
            IResultadoCambioEstado loServida = loGestor._CambiarEstadoA_Servida();
            Assert.True(loServida.Resultado);
            Assert.Equal(Servida.CODIGO, loGestor.CodigoEstado);

            // A served line can neither go back to available stock nor lose its state: it stays
            // and says why.
            Assert.Equal(Servida.CODIGO, loGestor._CambiarEstadoA(StockDisponible.CODIGO).Codigo);
            Assert.Equal(Servida.CODIGO, loGestor._CambiarEstadoA("").Codigo);
            IResultadoCambioEstado loRechazo = new Servida()._CambiarEstadoA_StockDisponible();
            Assert.False(loRechazo.Resultado);
            Assert.Equal("No se puede cambiar del estado 'Servida (SV)' al estado 'Disponible (DI)'.", loRechazo.Motivo);
            Assert.False(loGestor._PuedoCambiarArticulo().Resultado);

            // From a line to order from the supplier a blank code clears the state, and the
            // article can change again.
            loGestor._SetEstadoPorCodigo(PedirAlProveedor.CODIGO);
            Assert.Equal("", loGestor._CambiarEstadoA("").Codigo);
            Assert.True(loGestor._PuedoCambiarArticulo().Resultado);

            loGestor._SetEstadoPorCodigo("NA");
            Assert.IsType<NoCalcularEstado>(GetEstadoActual(loGestor));
        }

        [Fact]
        public void UnaLineaFacturada_AlAnularlaQuedaAnulada()
        {
            var loGestor = new GestorDeEstados();
            loGestor._SetEstadoPorCodigo(Facturada.CODIGO);

            Assert.True(loGestor._CambiarEstadoA_Anulada(null).Resultado);
            Assert.Equal("AN", loGestor.CodigoEstado);
        }

        [Fact]
        public void EstadosDeLinea_SonIgualesPorCodigo()
        {
            Assert.True(new StockDisponible().Equals(new StockDisponible()));
            Assert.False(new StockDisponible().Equals(new PedirAlProveedor()));
            Assert.Equal("Stock disponible (DI)", new StockDisponible().ToString());
            Assert.Equal("Sin estado ", new SinEstado().ToString());
        }

        private static IEstado GetEstadoActual(GestorDeEstados toGestor)
        {
            return (IEstado)typeof(GestorDeEstados).GetField("_oEstadoActual", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(toGestor);
        }

        [Fact]
        public void RelacionesConCompras_PorDefectoLasTresEnSuOrden()
        {
            var loRelaciones = new ConfigRelaciones("");

            Assert.Equal(new[] { TipoRelacion.Reutilizar, TipoRelacion.Crearlineas, TipoRelacion.GenerarPedidos },
                loRelaciones.ToList().Select(r => r._Tipo).ToArray());
        }

        [Fact]
        public void RelacionesConCompras_GuardadasSeLeenEnSuOrdenYConSuCriterio()
        {
            var loGuardadas = new ConfigRelaciones("");
            List<ConfigRelaciones.ConfigRelacion> loLista = loGuardadas.ToList();
            loLista[0]._Orden = 3;
            loLista[2]._Orden = 1;
            loLista[2]._OpcionSeleccionada = OpcionesBusquedaProveedor.MejorPrecio;
            // Generating new orders cannot ask the user: the value is ignored.
            loLista[2]._OpcionSeleccionada = OpcionesBusquedaProveedor.Preguntar;

            var loLeidas = new ConfigRelaciones(loGuardadas.ToString());

            Assert.Equal(new[] { TipoRelacion.GenerarPedidos, TipoRelacion.Crearlineas, TipoRelacion.Reutilizar },
                loLeidas.ToList().Select(r => r._Tipo).ToArray());
            Assert.Equal(OpcionesBusquedaProveedor.MejorPrecio, loLeidas._GetConfigByTipo(TipoRelacion.GenerarPedidos)._OpcionSeleccionada);
            Assert.DoesNotContain(OpcionesBusquedaProveedor.Preguntar, loLeidas._GetConfigByTipo(TipoRelacion.GenerarPedidos)._OpcionesPermitias());
            Assert.DoesNotContain(OpcionesBusquedaProveedor.PreguntarProveedorFijo, loLeidas._GetConfigByTipo(TipoRelacion.Reutilizar)._OpcionesPermitias());
        }
    }

    /// <summary>
    /// The add-on's stock extension (gaped._ExtensionStock, which 108's Stock takes for each add-on):
    /// the sales orders that count against available stock are only the lines in state DI of the
    /// warehouse being asked about. Stock hands it the text of its query; running it needs SQL Server.
    /// </summary>
    public class GardenixGapedStockTests : IDisposable
    {
        private readonly Dictionary<string, string> _oAliasDB = brinoria.db.DB._oAliasDB;

        private const string _cConsulta = "SELECT d.articulo, SUM(d.unidades - d.servidas) AS pendiente FROM [2024AB].dbo.d_pedive d" +
            " INNER JOIN [2024AB].dbo.c_pedive c ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra" +
            " WHERE d.articulo = 'TORNILLO' GROUP BY d.articulo";

        public GardenixGapedStockTests()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            brinoria.db.DB._oAliasDB = new Dictionary<string, string> { { "GAPED", "[GAPED01].dbo." } };
        }

        public void Dispose()
        {
            brinoria.db.DB._oAliasDB = _oAliasDB;
        }

        [Fact]
        public void LosPedidosDeVentaQueReservan_SonLasLineasDIDelAlmacen()
        {
            var loExtension = (gardenix.gaped.Negocio.Clases.ExtStock_GAPed)new gardenix.gaped.gaped()._ExtensionStock();
            loExtension._AlmacenDisponible = "00";

            string lcConsulta = _cConsulta;
            loExtension._ConsultarPedVenta(TipoExecute.After, ref lcConsulta);

            Assert.Equal("SELECT d.articulo, SUM(d.unidades - d.servidas) AS pendiente FROM [2024AB].dbo.d_pedive d" +
                " INNER JOIN [2024AB].dbo.c_pedive c ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " +
                " inner join [GAPED01].dbo.d_pedivees g on g.empresa = d.empresa and g.numero = d.numero and g.letra = d.letra and g.linia = d.linia and g.ejercici = '2024' " +
                "WHERE d.articulo = 'TORNILLO'  and (g.estado = 'DI')  and c.almacen = '00'  and d.unidades > 0  and d.servidas = 0 GROUP BY d.articulo", lcConsulta);
        }

        [Fact]
        public void SinAlmacen_OAntesDeConstruirla_LaConsultaNoCambia()
        {
            var loExtension = new gardenix.gaped.Negocio.Clases.ExtStock_GAPed();
            string lcConsulta = _cConsulta;
            loExtension._ConsultarPedVenta(TipoExecute.After, ref lcConsulta);
            Assert.Equal(_cConsulta, lcConsulta);

            loExtension._AlmacenDisponible = "00";
            loExtension._ConsultarPedVenta(TipoExecute.Before, ref lcConsulta);
            Assert.Equal(_cConsulta, lcConsulta);
        }
    }

    /// <summary>
    /// The manual review of order line states (process ActualizaEstadosVenta with manual selection):
    /// the lines the process read, with their GAPED states, grouped by article for the user to pick.
    /// </summary>
    public class GardenixGapedSeleccionManualTests
    {
        private static readonly Type _tSeleccion = typeof(gaped).Assembly.GetType("gardenix.gaped.Negocio.Clases.ActualizaEstadosVentaSeleccion", true);

        public GardenixGapedSeleccionManualTests()
        {
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wl_OptmStock", false);
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
        }

        internal static DataTable Pedidos()
        {
            var ldt = new DataTable();
            foreach (string lcCol in new[] { "empresa", "documento", "letra", "almacen", "estado", "articulo", "nombre_articulo", "talla", "color" })
                ldt.Columns.Add(lcCol, typeof(string));
            ldt.Columns.Add("linia", typeof(int));
            ldt.Columns.Add("f_entreg", typeof(DateTime));
            foreach (string lcCol in new[] { "unidades", "cajas", "peso", "servidas", "cajaserv" })
                ldt.Columns.Add(lcCol, typeof(decimal));
            ldt.Columns.Add("traspasado", typeof(bool));
            ldt.Columns.Add("cancelado", typeof(bool));

            // empresa, documento, letra, linia, articulo, unidades, servidas, cancelado
            Linea(ldt, "01", "     1", "A", 1, "TORNILLO", 10, 0, false);
            Linea(ldt, "01", "     1", "A", 2, "TUERCA", 5, 0, false);
            Linea(ldt, "01", "     2", "A", 1, "TORNILLO", 8, 3, true);
            Linea(ldt, "01", "     2", "A", 2, "TORNILLO", 4, 0, false);
            Linea(ldt, "01", "     3", "A", 1, "ARANDELA", 2, 0, false);
            return ldt;
        }

        private static void Linea(DataTable tdt, string tcEmpresa, string tcNumero, string tcLetra, int tnLinia, string tcArticulo, decimal tnUnidades, decimal tnServidas, bool tlCancelado)
        {
            tdt.Rows.Add(tcEmpresa, tcNumero, tcLetra, "00", "", tcArticulo, "Art. " + tcArticulo, "", "",
                tnLinia, new DateTime(2024, 5, 10), tnUnidades, 0m, 0m, tnServidas, 0m, false, tlCancelado);
        }

        internal static DataTable Estados()
        {
            var ldt = new DataTable();
            foreach (string lcCol in new[] { "Empresa", "numero", "letra", "estado", "relacion" })
                ldt.Columns.Add(lcCol, typeof(string));
            ldt.Columns.Add("linia", typeof(int));
            ldt.Rows.Add("01", "     1", "A", "PP", "", 1);
            // Already related to a purchase order: not offered again.
            ldt.Rows.Add("01", "     1", "A", "PP", "00000000000000012345", 2);
            ldt.Rows.Add("01", "     2", "A", "DI", "", 2);
            // Served lines are not reviewed.
            ldt.Rows.Add("01", "     3", "A", "SV", "", 1);
            return ldt;
        }

        internal static object Crear(DataTable tdtPedidos, DataTable tdtEstados, string tcFiltro, bool tlIncluirSinEstado)
        {
            try
            {
                return Activator.CreateInstance(_tSeleccion, BindingFlags.Instance | BindingFlags.Public, null,
                    new object[] { tdtPedidos, tdtEstados, tcFiltro, tlIncluirSinEstado }, null);
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        private static List<object> Items(object toGrupo)
        {
            return ((System.Collections.IEnumerable)toGrupo.GetType().GetMethod("GetItems").Invoke(toGrupo, null)).Cast<object>().ToList();
        }

        private static T Prop<T>(object toObj, string tcNombre)
        {
            return (T)toObj.GetType().GetProperty(tcNombre).GetValue(toObj);
        }

        [Fact]
        public void LasLineasPendientesSeAgrupanPorArticulo_ConSuNuevoEstado()
        {
            object loSeleccion = Crear(Pedidos(), Estados(), "", true);

            List<object> loGrupos = ((System.Collections.IEnumerable)_tSeleccion.GetProperty("_Items").GetValue(loSeleccion)).Cast<object>().ToList();
            Assert.Equal(new[] { "TORNILLO" }, loGrupos.Select(g => Prop<string>(g, "Articulo")).ToArray());

            List<object> loLineas = Items(loGrupos[0]);
            Assert.Equal(new[] { "     1", "     2", "     2" }, loLineas.Select(l => Prop<string>(l, "Documento")).ToArray());
            // Without stock (it comes from SQL Server) a selected line is still to be ordered from the
            // supplier; a cancelled line with part served is split into served and cancelled.
            Assert.Equal(new[] { "PP", "SV y AN", "PP" }, loLineas.Select(l => Prop<string>(l, "NuevoEstado")).ToArray());
            Assert.Equal("Desdoblar línea", Prop<string>(loLineas[1], "Accion"));

            DataTable ldtSel = (DataTable)_tSeleccion.GetMethod("GetSeleccionados").Invoke(loSeleccion, null);
            Assert.Equal(3, ldtSel.Rows.Count);
            Assert.Null(_tSeleccion.GetMethod("GetNoSeleccionados").Invoke(loSeleccion, null));
        }

        private static string[] Documentos(object toSeleccion)
        {
            return ((System.Collections.IEnumerable)_tSeleccion.GetProperty("_Items").GetValue(toSeleccion)).Cast<object>()
                .SelectMany(Items).Select(l => Prop<string>(l, "Documento") + "/" + Convert.ToString(((DataRow)l.GetType().GetMethod("GetRow").Invoke(l, null))["linia"])).ToArray();
        }

        [Fact]
        public void SinIncluirLasLineasSinEstado_YConElFiltroDeEstados()
        {
            Assert.Equal(new[] { "     1/1", "     2/2" }, Documentos(Crear(Pedidos(), Estados(), "", false)));
            // The process hands its states filter as the rest of a DataTable.Select expression.
            Assert.Equal(new[] { "     2/2" }, Documentos(Crear(Pedidos(), Estados(), " AND estado = 'DI'", true)));
        }

        [Fact]
        public void UnaLineaEnParteServida_BastaConStockParaLoQueFaltaPorServir()
        {
            DataTable ldtPedidos = Pedidos().Clone();
            // 10 units of which 4 are served: 6 still to serve, and the warehouse has 6.
            Linea(ldtPedidos, "01", "     4", "A", 1, "CLAVO", 10, 4, false);
            object loGrupo = ((System.Collections.IEnumerable)_tSeleccion.GetProperty("_Items").GetValue(Crear(ldtPedidos, Estados(), "", true))).Cast<object>().Single();
            // The stock read per warehouse when the group is built (from SQL Server).
            ((Dictionary<string, decimal>)loGrupo.GetType().GetField("_stockOriginal", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loGrupo))["00"] = 6m;

            loGrupo.GetType().GetMethod("CalcularEstados").Invoke(loGrupo, new object[] { "00", null });

            object loLinea = Items(loGrupo).Single();
            Assert.Equal("DI", Prop<string>(loLinea, "NuevoEstado"));
            Assert.Equal("Actualización de estado", Prop<string>(loLinea, "Accion"));
        }

        [Fact]
        public void SinLineas_NoHayNadaQueSeleccionar()
        {
            DataTable ldtVacia = Pedidos().Clone();
            Assert.Throws<NotSupportedException>(() => Crear(ldtVacia, Estados(), "", true));
            Assert.Throws<NotSupportedException>(() => Crear(Pedidos(), null, "", true));
        }
    }

    /// <summary>The module's screens, built under Xvfb on one UI thread.</summary>
    public class GardenixGapedPantallasTests : IDisposable
    {
        private readonly string _cDbComunes = brinoria.db.DB.DbComunes;

        public void Dispose()
        {
            brinoria.db.DB.DbComunes = _cDbComunes;
        }

        public GardenixGapedPantallasTests()
        {
            // The common database's name, which the program sets at login; the supplier box reads
            // the edition from it.
            brinoria.db.DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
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

        /// <summary>
        /// The page the company screen shows for the add-on (gaped._BindForm "frmempresa"), built
        /// with its choices; binding it to a company reads that company from SQL Server.
        /// </summary>
        [Fact]
        public void LaPaginaDeConfiguracion_SeConstruyeConSusOpciones()
        {
            Exception loError = EnHiloUI(() =>
            {
                var loGaped = new gardenix.gaped.gaped();
                using (var loForm = new Form())
                {
                    UserControl loPagina = loGaped._Configuracion._Visual;
                    loForm.Controls.Add(loPagina);
                    loForm.Show();
                    Application.DoEvents();

                    var loRelacion = (ComboBox)loPagina.Controls.Find("ewCmbRelacionPedidos", true)[0];
                    Assert.Equal(new[] { "Manualmente", "Automáticamente" },
                        loRelacion.Items.Cast<KeyValuePair<string, FormaRelacion>>().Select(i => i.Key).ToArray());
                    var loAlmacen = (ComboBox)loPagina.Controls.Find("ewcCmbAlmacenLinea", true)[0];
                    Assert.Equal(4, loAlmacen.Items.Count);
                    var loGrid = (DataGridView)loPagina.Controls.Find("ewGridPrioridades", true)[0];
                    Assert.Equal(new[] { "Orden", "Tipo", "Proveedor" }, loGrid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name).ToArray());
                    loForm.Close();
                }
            });
            Assert.Null(loError);
        }

        /// <summary>
        /// The two options that exclude units from the pending ones (read by the stock extension)
        /// can be seen and changed on the page; the options no longer offered stay hidden.
        /// </summary>
        [Fact]
        public void LaPaginaDeConfiguracion_MuestraLasOpcionesDeUnidadesAExcluir()
        {
            Exception loError = EnHiloUI(() =>
            {
                var loGaped = new gardenix.gaped.gaped();
                using (var loForm = new Form())
                {
                    UserControl loPagina = loGaped._Configuracion._Visual;
                    loForm.Controls.Add(loPagina);
                    loForm.Show();
                    Application.DoEvents();

                    Assert.True(loPagina.Controls.Find("ckNoTenerEnCuentaUnidadesCalculo", true)[0].Visible);
                    Assert.True(loPagina.Controls.Find("ckTenerEnCuentaUnidadesProducCalc", true)[0].Visible);
                    Assert.False(loPagina.Controls.Find("ckCrearAlbaranesPedidosProduccion", true)[0].Visible);
                    loForm.Close();
                }
            });
            Assert.Null(loError);
        }

        /// <summary>
        /// The options button that gaped._BindForm puts on the sales order screen.
        /// </summary>
        [Fact]
        public void ElBotonDeOpcionesDelPedidoDeVenta_OfreceSusOpciones()
        {
            Exception loError = EnHiloUI(() =>
            {
                new gardenix.gaped.gaped()._Extension("empresa", null);
                using (var loVenta = new gardenix.gaped.Visual.UserControls.btOpcionesPedidoVenta())
                {
                    Assert.Equal(new[] { "ComprobarEstadoLinea", "ComprobarEstadoTodasLineas", "CambiarEstadoAPP", "-",
                                         "DeshacerRelacionPedidoCompra", "RelacionarPedidoCompra", "-", "VerPedidoCompra" },
                        loVenta._OpcionesMenu.Items.Cast<ToolStripItem>().Select(i => i is ToolStripSeparator ? "-" : i.Name).ToArray());
                    Assert.Equal("Relacionar con pedido de compra", loVenta._OpcionesMenu.Items["RelacionarPedidoCompra"].Text);
                }
            });
            Assert.Null(loError);
        }

        [Fact]
        public void LaRevisionManualDeEstados_SeConstruyeConSusRejillas()
        {
            Exception loError = EnHiloUI(() =>
            {
                using (var loForm = new gardenix.gaped.Visual.Forms.frmActualizacionEstadosManual())
                {
                    Assert.Single(loForm.Controls.Find("gridCabecera", true));
                    Assert.Single(loForm.Controls.Find("gridDetalle", true));
                }
            });
            Assert.Null(loError);
        }

        [Fact]
        public void ElSelectorDeProveedor_SeConstruye()
        {
            Exception loError = EnHiloUI(() =>
            {
                using (var loForm = new gardenix.gaped.Visual.Forms.frmSelectorProveedor())
                {
                    Assert.Single(loForm.Controls.Find("txtArticulo", true));
                }
            });
            Assert.Null(loError);
        }
    }

    /// <summary>
    /// The add-on's documents and settings where they read or write SQL Server, which no machine here
    /// has: statements are captured at DB._SQLEXEC_Before and cancelled, and the few reads a test
    /// answers come from the program's query cache (DB._SetTimeCacheTo).
    /// </summary>
    [Collection("Sesion108")]
    public class GardenixGapedSesionTests : IDisposable
    {
        private static readonly string[] _aGlobales = { "wo_lotesconfig", "wc_point", "wc_separator", "wc_any", "wc_empresa", "wc_usuario", "wd_periodoini", "wd_periodofin" };
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly Dictionary<string, string> _oAliasDB = brinoria.db.DB._oAliasDB;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly List<string> _lstSql = new List<string>();
        // The rows SQL Server gives to the read of the company's settings through FACTUCNF.
        private DataTable _dtConfiguracion;

        public GardenixGapedSesionTests()
        {
            foreach (string lcVariable in _aGlobales)
                _dicGlobales[lcVariable] = EW_GLOBAL._GetVariable(lcVariable);
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "ANA");
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodoini", new DateTime(2024, 1, 1));
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodofin", new DateTime(2024, 12, 31));
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            EW_GLOBAL._Empresa = null;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            brinoria.db.DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "GAPED", "[GAPED01].dbo." } };
            brinoria.db.DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            brinoria.db.DB._SQLEXEC_Before -= Capturar;
            brinoria.db.DB._SetTimeCacheTo(0);
            brinoria.db.DB._oAliasDB = _oAliasDB;
            EW_GLOBAL._Moneda = _oMoneda;
            EW_GLOBAL._Empresa = _oEmpresa;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = _dtConfiguracion != null && tcSql.Contains("FACTUCNF");
            if (tlOk)
                System.Runtime.Caching.MemoryCache.Default.Set(tcSql, _dtConfiguracion, DateTimeOffset.Now.AddMinutes(1));
        }

        /// <summary>
        /// Lines the add-on creates in a sales order are stamped with the session's user and the
        /// add-on's suffix.
        /// </summary>
        [Fact]
        public void LaLineaDeVentaCreadaPorElAddon_LlevaElUsuarioDeLaSesion()
        {
            var loPedido = new brinoria.docsven.obveVanPED { _Empresa = "01", _Numero = "1" };
            var loExtension = new gardenix.gaped.Negocio.Clases._Extension_Lin_PV { _LineaDocumento = new brinoria.docsven.obveVanLinPED(loPedido) };

            loExtension._AsignarUsuarioGAPedLinea();

            Assert.Contains(_lstSql, s => s.Contains("D_PEDIVE Set usuario = 'ANA_GAPED' Where"));
        }

        /// <summary>
        /// On a quote, changing the units of a kit component whose main line is gone is left as
        /// typed; and while the quote is transferred, a main kit line (its key as stored, padded)
        /// keeps its extension so its components' prices are worked out again.
        /// </summary>
        [Fact]
        public void EscandallosDelPresupuesto_ComponenteSinPrincipalYPrincipalAlTraspasar()
        {
            var loPresupuesto = new brinoria.docsven.obveVanPRESUP { _Empresa = "01", _Numero = "1" };
            var loPrincipal = new brinoria.docsven.obveVanLinPRESUP(loPresupuesto);
            var loComponente = new brinoria.docsven.obveVanLinPRESUP(loPresupuesto);
            var loSuelto = new brinoria.docsven.obveVanLinPRESUP(loPresupuesto);
            loPrincipal._Escandal = "K1    ";
            loComponente._Escandal = "K1LIN";
            loSuelto._Escandal = "K2LIN";
            loPresupuesto._Lineas.Add(loPrincipal);
            loPresupuesto._Lineas.Add(loComponente);
            loPresupuesto._Lineas.Add(loSuelto);
            var loExtension = new gardenix.gaped.Negocio.Clases.ExtPresuven_GAPed { _Documento = loPresupuesto };

            var loUnidades = new brinoria.ewbase.ewCampo(1m, 3m);
            loExtension._Camps_Lin_Change(brinoria.docsven.CampsDocVentaLin.Unidades, loSuelto, loUnidades);
            Assert.Equal(3m, loUnidades._NewVal);

            loExtension._eBeforeAfter = TipoExecute.Before;
            loExtension._To_Documento(new Dictionary<string, object>(), null, false);
            Assert.NotNull(loExtension._Get_Linea_Ext(loPrincipal));
            Assert.Null(loExtension._Get_Linea_Ext(loComponente));
        }

        /// <summary>
        /// A company whose stock company already has its settings row, while it has none of its
        /// own: its settings are read from the stock company, and saving them must insert its own
        /// row (an update would match nothing).
        /// </summary>
        [Fact]
        public void LaConfiguracionDeUnaEmpresaSinFilaPropia_SeGuardaComoNueva()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "02");
            _dtConfiguracion = new DataTable();
            _dtConfiguracion.Columns.Add("EMPRESA", typeof(string));
            _dtConfiguracion.Rows.Add("01");
            brinoria.db.DB._SetTimeCacheTo(1);

            var loConfig = new gardenix.gaped.Negocio.Clases.GAPedConfig();
            loConfig._Load();

            Assert.Contains(_lstSql, s => s.Contains("FACTUCNF"));
            Assert.True((bool)typeof(gardenix.gaped.Negocio.Clases.GAPedConfig).GetField("_bIsNew", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loConfig));
        }
    }
}
