using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using CallaBex.S50.Addons;
using CallaBex.S50.Addons.DataAccess;
using gardenix.rgpd;
using Xunit;

namespace Tests.GardenixRgpd
{
    /// <summary>
    /// The add-on list the program reads from its database, here a table made in the test.
    /// </summary>
    class AddonsDARgpd : IAddonsDA
    {
        public DataTable Addons = new DataTable();
        public string Errores = "";

        public AddonsDARgpd()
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

    /// <summary>
    /// The data-protection add-on as the program loads it: 108's add-on manager looks for
    /// &lt;librerias&gt;\gardenix.rgpd.dll and creates gardenix.rgpd.rgpd; the module finds itself
    /// again under the name "RGPD/LOPDGDD" (RGPD._Get_Objeto_Rgpd).
    /// </summary>
    public class GardenixRgpdCargaTests : IDisposable
    {
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t062_" + Guid.NewGuid().ToString("N"), "librerias");

        public GardenixRgpdCargaTests()
        {
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(typeof(rgpd).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.rgpd.dll"));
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
            loFila["NOMBRE"] = RGPD._NombreAddOn;
            loFila["NOMBRE2"] = "RGPD/LOPDGDD";
            loFila["LIBRERIA"] = "gardenix.rgpd";
            loFila["LIBRERIA_MODULO"] = "gardenix.rgpd";
            loFila["CLASE"] = "rgpd";
            loFila["NOM_CONEX"] = "RGPD";
            loFila["TIPO"] = 1;
            loFila["INSTALL"] = false;
            toAddons.Rows.Add(loFila);
        }

        [Fact]
        public void ElCargadorDelPrograma_CreaElModuloDesdeLaCarpetaDeLibrerias()
        {
            var loDA = new AddonsDARgpd();
            Fila(loDA.Addons);
            var loManager = new AddonsManager(loDA);
            AddonsController.Instance.AddonsManager = loManager;

            loManager._CargarAddOns(new FunctionsDependencies { GetSage50PathLibrerias = () => _cLibrerias });

            object loAddon = loManager.GetAddon(RGPD._NombreAddOn);
            Assert.True(loAddon != null, loDA.Errores);
            Assert.Equal("gardenix.rgpd.rgpd", loAddon.GetType().FullName);
            Assert.IsAssignableFrom<IRgpdOperationsProvider>(loAddon);
            Assert.Same(loAddon, RGPD._Get_Objeto_Rgpd());
        }

        [Fact]
        public void SinLaLibreria_ElModuloNoSeCargaYSeRegistraPorQue()
        {
            File.Delete(Path.Combine(_cLibrerias, "gardenix.rgpd.dll"));
            var loDA = new AddonsDARgpd();
            Fila(loDA.Addons);
            var loManager = new AddonsManager(loDA);
            AddonsController.Instance.AddonsManager = loManager;

            loManager._CargarAddOns(new FunctionsDependencies { GetSage50PathLibrerias = () => _cLibrerias });

            Assert.Null(RGPD._Get_Objeto_Rgpd());
            Assert.Contains("Librería no encontrada: " + Path.Combine(_cLibrerias, "gardenix.rgpd.dll"), loDA.Errores);
        }
    }

    /// <summary>The entry class hands the sales and purchase documents of the core their RGPD extension.</summary>
    public class GardenixRgpdExtensionesTests
    {
        [Fact]
        public void CadaDocumentoRecibeSuExtension_SinDistinguirMayusculas()
        {
            var loRgpd = new rgpd();

            Assert.IsType<gardenix.rgpd.Negocio.Clases.ExtDocVentaRgpd>(loRgpd._Extension(" FacturaVenta "));
            Assert.IsType<gardenix.rgpd.Negocio.Clases.ExtDocCompraRgpd>(loRgpd._Extension("pedidocompra"));
            Assert.Null(loRgpd._Extension("ticket"));
        }

        [Fact]
        public void EnElPuntoDeVenta_ElModuloNoExtiendeNada()
        {
            var loRgpd = new rgpd();
            loRgpd._TipoProceso = brinoria.ewbase.ProcesosEnEjecucion.PuntoDeVenta;

            Assert.Null(loRgpd._Extension("facturaventa"));
        }
    }

    /// <summary>
    /// The listing of processing authorisations, grouped by action and state, from rows made here
    /// (its query, in _DataTable, is what reaches SQL Server).
    /// </summary>
    public class GardenixRgpdListadosTests
    {
        private static DataTable Filas()
        {
            var ldt = new DataTable();
            ldt.Columns.Add("codigo", typeof(string));
            ldt.Columns.Add("nombre", typeof(string));
            ldt.Columns.Add("tratamientoautorizado", typeof(DateTime));
            ldt.Columns.Add("limitevigencia", typeof(DateTime));
            ldt.Columns.Add("publicid", typeof(string));
            ldt.Columns.Add("cesidat", typeof(string));
            ldt.Columns.Add("internac", typeof(string));
            ldt.Rows.Add("C1", "Ana", new DateTime(2024, 5, 2), DBNull.Value, "Sí", "No", "No");
            ldt.Rows.Add("C2", "Luis", DBNull.Value, new DateTime(2025, 1, 31), "No", "No", "Sí");
            return ldt;
        }

        [Fact]
        public void AutorizacionesAgrupadasPorAccionYEstado()
        {
            var loListado = new gardenix.rgpd.Negocio.AutorizacionesTratamiento();
            loListado._Opciones["lTratamientoautoriz"] = true;
            loListado._Opciones["lVigenciadeltratami"] = true;
            MethodInfo loAgrupar = typeof(gardenix.rgpd.Negocio.AutorizacionesTratamiento).GetMethod("AgruparPorEstado", BindingFlags.Instance | BindingFlags.NonPublic);

            var ldt = (DataTable)loAgrupar.Invoke(loListado, new object[] { Filas() });

            var laFilas = ldt.AsEnumerable().Select(r => $"{r["accion"]}|{r["estado"]}|{r["codigo"]}|{r["bold"]}").ToArray();
            Assert.Equal(new[] {
                "Tratamiento autorizado|||True", "|Autorizado||True", "||C1|", "|No autorizado||True", "||C2|",
                "Vigencia tratamiento|||True", "|Informada||True", "||C2|", "|No informada||True", "||C1|" }, laFilas);
        }
    }

    /// <summary>
    /// The yes/no/all combos of the RGPD listings, with no date range given: "yes" (received,
    /// issued, blocked, authorised) keeps only the treatments that have that date.
    /// </summary>
    public class GardenixRgpdListadosSiNoTests
    {
        private static string Condicion(object toListado, string tcMetodo, params object[] toOpciones)
        {
            var loOpciones = (Dictionary<string, object>)toListado.GetType().GetProperty("_Opciones").GetValue(toListado);
            for (int i = 0; i < toOpciones.Length; i += 2)
                loOpciones[(string)toOpciones[i]] = toOpciones[i + 1];
            return (string)toListado.GetType().GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toListado, null);
        }

        [Fact]
        public void ConLaOpcionSi_SoloEntranLosTratamientosConFecha()
        {
            var loAcceso = new gardenix.rgpd.Negocio.DerechoAcceso();
            Assert.Equal(" And tra.fsolacce is not NULL ", Condicion(loAcceso, "SolicitudRecibidas", "lSolicitudesrecibid", true, "nSiNoTodascombo", 0));
            Assert.Equal(" And tra.fconacce is not NULL ", Condicion(loAcceso, "EmisionesRealizadas", "lEmisionesrealizada", true, "nSiNoTodascombo1", 0));

            var loSupresion = new gardenix.rgpd.Negocio.SupresionBloqueoDatos();
            Assert.Equal(" And tra.fsolsupr is not NULL ", Condicion(loSupresion, "SolicitudSupresion", "lSolicitudsupresion", true, "nRecibidaNorecibid", 0));
            Assert.Equal(" And tra.frecsols is not NULL ", Condicion(loSupresion, "AcuseRecibo", "lAcusederecibo", true, "nEmitidoNoemitidoT", 0));
            Assert.Equal(" And tra.fbloqini is not NULL ", Condicion(loSupresion, "InicioBloqueo", "lIniciobloqueodedat", true, "nSiNoTodoscombo", 0));

            var loAutorizaciones = new gardenix.rgpd.Negocio.AutorizacionesTratamiento();
            Assert.Equal(" And tra.fauttrat is not NULL ", Condicion(loAutorizaciones, "TratamientoAutorizado", "lTratamientoautoriz", true, "nSiNoTodoscombo", 0));
        }
    }

    /// <summary>
    /// The consent listing at its authorisations stage, under Xvfb: ticking an authorisation in
    /// the result grid selects that row's entity for "Marcar Autorizaciones", whatever order the
    /// grid shows (the grid shows a copy of the result, as the listing form does).
    /// </summary>
    public class GardenixRgpdGestionConsentimientosTests
    {
        [Fact]
        public void MarcarUnaAutorizacionEnLaRejillaOrdenada_SeleccionaEsaEntidad()
        {
            var ldt = new DataTable();
            ldt.Columns.Add("codigo", typeof(string));
            ldt.Columns.Add("publicid_CheckSelec", typeof(bool));
            ldt.Columns.Add("CheckSelec", typeof(bool));
            ldt.Columns.Add("_ids50", typeof(int));
            ldt.Rows.Add("C1", false, false, 0);
            ldt.Rows.Add("C2", false, false, 1);
            ldt.Rows.Add("C3", false, false, 2);
            var loListado = new gardenix.rgpd.Negocio.GestionConsents { _ResultadoOriginal = ldt };
            var loForm = new Form();
            try
            {
                var loRejilla = new DataGridView { DataSource = new DataView(ldt.Copy()) { Sort = "codigo DESC" } };
                loForm.Controls.Add(loRejilla);
                loForm.Show();
                Application.DoEvents();

                typeof(gardenix.rgpd.Negocio.GestionConsents).GetMethod("logrid_CellValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(loListado, new object[] { loRejilla, new DataGridViewCellEventArgs(loRejilla.Columns["publicid_CheckSelec"].Index, 0) });

                Assert.Equal(new[] { "C3" }, ldt.AsEnumerable().Where(r => (bool)r["CheckSelec"]).Select(r => (string)r["codigo"]).ToArray());
            }
            finally
            {
                loForm.Close();
                loForm.Dispose();
            }
        }
    }

    /// <summary>
    /// The categories and treatments table of the RGPD letters (RgpdConfig._HtmlFromTrataInfo),
    /// from rows as SQL Server returns them: codes of a fixed-width column, padded with blanks.
    /// </summary>
    public class GardenixRgpdCartasTests
    {
        [Fact]
        public void CategoriasConCodigoRelleno_UnaTablaPorCategoria()
        {
            var ldt = new DataTable();
            foreach (string lcColumna in new[] { "codcateg", "desc_categ", "codtrata", "desc_trata", "plazo_trata" })
                ldt.Columns.Add(lcColumna, typeof(string));
            ldt.Rows.Add("01   ", "Identificativos", "T1", "Clientes", "5");
            ldt.Rows.Add("01   ", "Identificativos", "T2", "Facturación", "6");
            ldt.Rows.Add("02   ", "Económicos", "T2", "Facturación", "6");
            MethodInfo loHtml = typeof(RgpdConfig).GetMethod("_HtmlFromTrataInfo", BindingFlags.Static | BindingFlags.NonPublic);

            var loTarea = System.Threading.Tasks.Task.Run(() => (string)loHtml.Invoke(null, new object[] { ldt, false }));

            Assert.True(loTarea.Wait(20000), "_HtmlFromTrataInfo no termina");
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(loTarea.Result, "<table").Count);
            Assert.Contains("Clientes", loTarea.Result);
        }
    }

    /// <summary>
    /// The document manager add-on (GESTDOC, 067, not in the build yet) as the module finds it among
    /// the loaded add-ons: here one made in the test, which keeps its folders in memory.
    /// </summary>
    class GestdocRgpdPrueba : IRgpdGestdocOperationProvider
    {
        public readonly Dictionary<string, int> Carpetas = new Dictionary<string, int>();
        public readonly List<IRgpdFileInfo> Subidos = new List<IRgpdFileInfo>();
        public readonly List<IRgpdFileInfo> Mostrados = new List<IRgpdFileInfo>();

        public void RgpdGarantizarDirectorio(ref string tnNombre, ref int tnIdCarperta, int tnParentId = 0)
        {
            string lcClave = tnParentId + "/" + tnNombre;
            if (!Carpetas.ContainsKey(lcClave))
                Carpetas.Add(lcClave, 100 + Carpetas.Count);
            tnIdCarperta = Carpetas[lcClave];
        }

        public int RgpdUploadFile(object sender, IRgpdFileInfo toInfoFichero) { Subidos.Add(toInfoFichero); return 555; }
        public void RgpdShowFile(object sender, IRgpdFileInfo toInfoFichero) { Mostrados.Add(toInfoFichero); }
    }

    /// <summary>
    /// The file box of an entity's RGPD page (GestdocRgpdFile), under Xvfb: it stores and shows the
    /// RGPD documents in the document manager, in the module's folders there.
    /// </summary>
    public class GardenixRgpdFicherosTests : IDisposable
    {
        // The module keeps the document manager and its folder ids once found, as the program does.
        private static readonly GestdocRgpdPrueba _oGestdoc = new GestdocRgpdPrueba();
        private readonly Form _oForm = new Form();
        private readonly gardenix.rgpd.Visual.UserControls.GestdocRgpdFile _oFichero = new gardenix.rgpd.Visual.UserControls.GestdocRgpdFile();

        public GardenixRgpdFicherosTests()
        {
            var loManager = new AddonsManager(new AddonsDARgpd());
            loManager.GetAddons()["GESTDOC"] = _oGestdoc;
            AddonsController.Instance.AddonsManager = loManager;
            _oForm.Controls.Add(_oFichero);
            _oForm.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            _oForm.Close();
            _oForm.Dispose();
            AddonsController.Instance.AddonsManager = null;
        }

        private Button Boton(string tcNombre) => (Button)_oFichero.Controls.Find(tcNombre, true).Single();

        [Fact]
        public void AdjuntarLaConcesionDelConsentimiento_LaGuardaEnLaCarpetaDeSolicitudes()
        {
            _oFichero._ModoFuncionamiento = gardenix.rgpd.Visual.UserControls.eTipoFichero.ConcesionConsentimiento;
            Assert.False(Boton("btShowFile").Enabled);

            Boton("btUploadFile").PerformClick();

            IRgpdFileInfo loSubido = _oGestdoc.Subidos.Last();
            int lnRaiz = _oGestdoc.Carpetas["1/RGPD"];
            Assert.Equal(_oGestdoc.Carpetas[lnRaiz + "/Solicitudes"], loSubido._IdCarpeta);
            Assert.Equal(555, _oFichero._IdFichero);
            Assert.True(Boton("btShowFile").Enabled);
        }

        [Fact]
        public void VerElDocumentoDeAcceso_LoPideEnSuCarpeta_YSoloSiHayFicheroYSePuedeEditar()
        {
            _oFichero._ModoFuncionamiento = gardenix.rgpd.Visual.UserControls.eTipoFichero.DerechoAcceso;
            _oFichero._IdFichero = 12;
            _oFichero._ReadOnly = true;
            Assert.False(Boton("btShowFile").Enabled);
            _oFichero._ReadOnly = false;

            Boton("btShowFile").PerformClick();

            IRgpdFileInfo loMostrado = _oGestdoc.Mostrados.Last();
            Assert.Equal(12, loMostrado._IdFichero);
            Assert.Equal(_oGestdoc.Carpetas[_oGestdoc.Carpetas["1/RGPD"] + "/Derecho de acceso"], loMostrado._IdCarpeta);
        }
    }

    /// <summary>
    /// The portability file handed to the data subject: one "field;value" line a filled field, from
    /// rows made here (RgpdFileExportManager reads them from SQL Server).
    /// </summary>
    public class GardenixRgpdPortabilidadTests
    {
        [Fact]
        public void LosDatosPortablesSeExportanEnCsv_SinLosCamposVacios()
        {
            Assembly loModulo = typeof(rgpd).Assembly;
            Type ltOperaciones = loModulo.GetType("gardenix.rgpd.IRgpdFileExportOperations", true);
            object loCsv = Activator.CreateInstance(loModulo.GetType("gardenix.rgpd.RgpdFileExportToCSV", true), true);
            var ldt = new DataTable();
            ldt.Columns.Add("DESCRIPCIONCAMPO", typeof(string));
            ldt.Columns.Add("VALORCAMPO", typeof(string));
            ldt.Rows.Add("Nombre   ", "Ana López   ");
            ldt.Rows.Add("Teléfono", "   ");
            ldt.Rows.Add("Email", "ana@example.com");

            bool llExportado = (bool)ltOperaciones.GetMethod("_Exportar").Invoke(loCsv, new object[] { ldt, false });

            string lcRuta = (string)ltOperaciones.GetProperty("_RutaFicheroGenerado").GetValue(loCsv);
            Assert.True(llExportado);
            Assert.Equal(new[] { "Nombre;Ana López", "Email;ana@example.com" }, File.ReadAllLines(lcRuta));
            File.Delete(lcRuta);
        }
    }
}
