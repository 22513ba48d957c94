using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using Tests.Brinoria;
using Xunit;

namespace Tests.BrinoriaFunctions
{
    /// <summary>
    /// FUNCTIONS.Cadenas, Conversiones and Servicios followed from their first commit's callers.
    /// Statements are captured and cancelled at DB._SQLEXEC_Before (no SQL Server).
    /// </summary>
    [Collection("Sesion108")]
    public class RevisionCadenasServiciosLlamadoresTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly List<Action> _lstDeshacer = new List<Action>();
        private readonly string _cCarpeta = Path.Combine(Path.GetTempPath(), "t108cad_" + Guid.NewGuid().ToString("N"));

        public RevisionCadenasServiciosLlamadoresTests()
        {
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            Directory.CreateDirectory(Path.Combine(_cCarpeta, "sub"));
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
            {
                if (loGlobal.Value == _oAusente)
                    EW_GLOBAL._DeleteVariable(loGlobal.Key);
                else
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            }
            _lstDeshacer.ForEach(a => a());
            Directory.Delete(_cCarpeta, true);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        // A global the session did not have is taken away again (some are read with a default).
        private static readonly object _oAusente = new object();

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._ContainsKey(tcNombre) ? EW_GLOBAL._GetVariable(tcNombre) : _oAusente;
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        /// <summary>Sets a static or instance member (field or property) for the test; Dispose puts back what it had.</summary>
        private void Poner(Type ttTipo, object toObjeto, string tcNombre, object toValor)
        {
            const BindingFlags lnFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            FieldInfo loCampo = ttTipo.GetField(tcNombre, lnFlags);
            PropertyInfo loPropiedad = loCampo == null ? ttTipo.GetProperty(tcNombre, lnFlags) : null;
            object loAnterior = loCampo != null ? loCampo.GetValue(toObjeto) : loPropiedad.GetValue(toObjeto);
            Action<object> loPoner = v => { if (loCampo != null) loCampo.SetValue(toObjeto, v); else loPropiedad.SetValue(toObjeto, v); };
            loPoner(toValor);
            _lstDeshacer.Insert(0, () => loPoner(loAnterior));
        }

        /// <summary>The program's own user as the session's (screens check its access).</summary>
        private void UsuarioDeSesion()
        {
            brinoria.usuario.Usuario loAnterior = brinoria.usuario.Usuario._This;
            _lstDeshacer.Add(() => brinoria.usuario.Usuario._This = loAnterior);
            Global("wc_usuario", "SAGESYSTEM");
            sage._50.main_s50.RegisterTypesDependencyInjector();
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
        }

        private static object Llamar(object toObjeto, string tcMetodo, params object[] taArgs)
        {
            return toObjeto.GetType().GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(toObjeto, taArgs);
        }

        /// <summary>An interface answered by a function of the method's name and arguments.</summary>
        private sealed class Fake : RealProxy
        {
            private readonly Func<string, object[], object> _oRespuesta;
            public Fake(Type ttInterfaz, Func<string, object[], object> toRespuesta) : base(ttInterfaz) { _oRespuesta = toRespuesta; }

            public override IMessage Invoke(IMessage msg)
            {
                var loLlamada = (IMethodCallMessage)msg;
                return new ReturnMessage(_oRespuesta(loLlamada.MethodName, loLlamada.Args), null, 0, loLlamada.LogicalCallContext, loLlamada);
            }

            public static T De<T>(Func<string, object[], object> toRespuesta) => (T)new Fake(typeof(T), toRespuesta).GetTransparentProxy();
        }

        // 10. An update's notification keeps its log file's path (clAppEW._CrearNotificacion);
        // opening it (FileOpenNotifica) finds the file and tries to open it: with no program to
        // open it on this machine, that attempt's error comes before "none could be opened".
        [Fact]
        public void NotificacionDeActualizacion_AbreElLogPorSuRuta()
        {
            Global("wc_nameproducto", "Notificaciones");
            File.WriteAllText(Path.Combine(_cCarpeta, "sub", "update.log"), "log");
            Notificacion loGuardada = null;
            Poner(typeof(Notifica), Notifica._This, "Repositorio", Fake.De<INotificacionRepository>((m, a) =>
                m == "Add" ? (object)((loGuardada = (Notificacion)a[0]) != null) : m == "GetById" ? loGuardada : null));
            var loUpdate = new brinoria.ewbase.Clases.UpdateBase();
            typeof(brinoria.ewbase.Clases.UpdateBase).GetField("_logFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loUpdate, _cCarpeta + "\\sub\\update.log");
            loUpdate._CrearNotificacion();

            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                // A window of the program stays open, so the messages are shown (and closed).
                using (var loPrograma = new Form { Text = "Programa" })
                {
                    loPrograma.FormClosing += (s, e) => e.Cancel = true;
                    loPrograma.Show();
                    new FileOpenNotifica()._NotifyClick(loGuardada._Id);
                }
                return null;
            });

            Assert.Equal(2, loResultado.Mensajes.Count(m => m.StartsWith("Notificaciones:")));
        }

        // 11. An e-invoice template's date field reads the invoice's date as the program's culture
        // writes it (05/03/2024 0:00:00) and sends it as yyyy-MM-dd.
        [Fact]
        public void PlantillaFacturae_LaFechaDeLaFacturaSaleComoFechaIso()
        {
            CultureInfo loCultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            try
            {
                // Its documents' data (PLEFACT) as _Generar_XML loads it from the invoice.
                var loFirma = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(brinoria.docsven.FirmaElectronica));
                var loDatos = new DataSet();
                typeof(brinoria.docsven.FirmaElectronica).GetField("PLEFACT", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loFirma, loDatos);
                DataTable ldtCabecera = loDatos.Tables.Add("C_FACTUVEN");
                ldtCabecera.Columns.Add("FECHA", typeof(DateTime));
                ldtCabecera.Rows.Add(new DateTime(2024, 3, 5));

                Llamar(loFirma, "PlantillaObtenerValor", "issuedate", "{C_FACTUVEN.FECHA}", false, 0, null);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = loCultura;
            }
            Assert.Contains(_lstSql, s => s.StartsWith("SELECT '2024-03-05' AS valor"));
        }

        // 12. A customer's code typed as a number takes the customers' prefix, the first three
        // characters of wc_cliente (a full account), as Cliente.BuscarCrearCodigo takes it.
        [Fact]
        public void CodigoDeClienteTecleadoComoNumero_LlevaElPrefijoDeClientes()
        {
            Global("wc_cliente", "43000000");
            var loLongitudes = brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos();
            int lnDigitos;
            if (loLongitudes.TryGetValue(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos, out lnDigitos))
                _lstDeshacer.Add(() => loLongitudes.SetValue(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos, lnDigitos));
            else
                _lstDeshacer.Add(() => loLongitudes.Remove(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            loLongitudes.SetValue(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos, 8);

            var loCliente = new brinoria.cliente.Cliente { _Codigo = "5" };

            Assert.Equal("43000005", loCliente._Codigo);
        }

        // 13. The Sage Network page of a connected company shows the saved frequency; minutes no
        // option has fall back to 30 minutes. (The page's designer resources are not in the tree:
        // its step is run on a page with only the frequency's combo.)
        [Fact]
        public void PaginaSageNetwork_FrecuenciaSinOpcion_Muestra30Minutos()
        {
            var loEmpresa = new brinoria.empresa.Empresa();
            var loDatos = Fake.De<CallaBex.S50.SageNetwork.DataAccess.ISageNetworkEmpresaDA>((m, a) => m == "Get"
                ? new List<CallaBex.S50.SageNetwork.DataAccess.SageNetworkEmpresaDTO> { new CallaBex.S50.SageNetwork.DataAccess.SageNetworkEmpresaDTO { ErpKey = loEmpresa._Guid_Id, FreqSinc = 45 } } : null);
            var loNegocio = new CallaBex.S50.SageNetwork.Negocio.SageNetworkEmpresaBU(loEmpresa, loDatos);
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                Type loTipo = typeof(CallaBex.S50.SageNetwork.Visual.UserControls.EmpresaPaginaSageNetworkUC);
                object loPagina = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(loTipo);
                loTipo.GetField("Negocio", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loPagina, loNegocio);
                loTipo.GetField("cmbSincronizacion1", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loPagina, new CallaBex.S50.SageNetwork.Visual.UserControls.cmbSincronizacion());
                return Llamar(loPagina, "ObtenerFrecuenciaSincroAutomatica");
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal("minutos30", loNegocio._TimerSincronizacion);
        }

        // 14. The phone prefix of a customer's contacts is its country's: the customer keeps
        // PAISES.CODIGO ("351"), whose letters (LETRA) name the country.
        [Fact]
        public void PrefijoTelefonicoDelCliente_BuscaLasLetrasDeSuPais()
        {
            var loCliente = new brinoria.cliente.Cliente();
            loCliente._Campo("PAIS", "351");

            _ = loCliente._PrefijoTelefonico;

            Assert.Contains("SELECT letra FROM [COMU0001].dbo.PAISES WHERE codigo = @codigo", _lstSql);
        }

        // 16. The Intrastat file editor loads a file the generator wrote: no header line, 13
        // fields a line (before 2022), named by position.
        [Fact]
        public void EditorDeFicheroIntrastat_CargaTodasLasLineas()
        {
            Global("wl_Parti", false);
            UsuarioDeSesion();
            Poner(typeof(DB), null, "Ejercicio_EW", "2021");
            string lcFichero = Path.Combine(_cCarpeta, "VENTAS_UE.CSV");
            File.WriteAllLines(lcFichero, new[] { "FR;08;EXW;11;3;;84713000;FR;;1,000;2,000;100,00;100,00", "DE;08;EXW;11;3;;84713000;DE;;2,000;4,000;200,00;200,00" });
            DataTable ldtFichero = null;
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new brinoria.contabilidad.Forms.frmListImportExport())
                {
                    Llamar(loForm, "frmListImportExport_Shown", loForm, EventArgs.Empty);
                    ((Control)VentanaPrograma.Campo(loForm, "txtFichero")).Text = lcFichero;
                    Llamar(loForm, "CargarFichero");
                    ldtFichero = (DataTable)VentanaPrograma.Campo(loForm, "dtResult");
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new[] { "FR", "DE" }, ldtFichero.Rows.Cast<DataRow>().Select(r => r["cod_intra"]));
        }

        // 17. A listing's saved settings (Listados._SerializeFiltrosOpciones) load back with their
        // filters and the checked lists of their options.
        [Fact]
        public void ConfiguracionGuardadaDeListado_RecuperaFiltrosYOpciones()
        {
            var loListado = new brinoria.listados.Listados.Facturas(new brinoria.listados.DataAccess.FacturasVentaDA());
            loListado._Filtros = new Dictionary<string, object> { { "ClienteLista", new List<string> { "43000001", "43000002" } } };
            loListado._Opciones = new Dictionary<string, object> { { "ewchklistListaSeries", "A|B" }, { "ewchklistListaSeriesindices", "0,1" }, { "ewchklistListaSeries_listindices", new List<int> { 0, 1 } } };
            string lcFiltros = "", lcOpciones = "";
            loListado._SerializeFiltrosOpciones(ref lcFiltros, ref lcOpciones);

            var loGuardado = new brinoria.listados.Listados.Facturas(new brinoria.listados.DataAccess.FacturasVentaDA());
            loGuardado._DeserializeFiltrosOpciones(lcFiltros, lcOpciones);

            Assert.Equal(new List<string> { "43000001", "43000002" }, loGuardado._Filtros["ClienteLista"]);
            Assert.Equal(new List<int> { 0, 1 }, loGuardado._Opciones["ewchklistListaSeries_listindices"]);
            Assert.Equal(new List<string> { "A", "B" }, loGuardado._Opciones["ewchklistListaSeries"]);
        }

        // 18. An add-on's desktops installed before, read back from the common database's
        // variable (SetupInstalAddons.ObtenerDesktops), are found by their id when the update
        // marks them to be modified.
        [Fact]
        public void EscritoriosDelAddonGuardados_SeBuscanPorSuId()
        {
            var ldtGuardados = new DataTable();
            ldtGuardados.Columns.Add("id", typeof(int));
            ldtGuardados.Columns.Add("nombre", typeof(string));
            ldtGuardados.Columns.Add("idorigen", typeof(int));
            ldtGuardados.Columns.Add("instalar", typeof(bool));
            ldtGuardados.Columns.Add("modificar", typeof(bool));
            ldtGuardados.Rows.Add(1000, "Ventas", 1, true, false);
            var loSetup = new sage._50.SetupInstalAddons();
            typeof(sage._50.SetupInstalAddons).GetField("_dtDesktopsInstal", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loSetup, FUNCTIONS._JsonToDataTable(FUNCTIONS._DataTableToJson(ldtGuardados)));

            Llamar(loSetup, "GuardarDesktopInstal", 1000, new sage._50.SetupInstalAddons._Desktops(), false);

            var ldtInstalados = (DataTable)typeof(sage._50.SetupInstalAddons).GetField("_dtDesktopsInstal", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loSetup);
            Assert.True((bool)Assert.Single(ldtInstalados.Rows.Cast<DataRow>())["modificar"]);
        }

        // 19. A direct invoice keeps its VAT breakdown (C_FACTUVEN.IVA) as the invoices' listing
        // and the certification read it: _Codigo, _Base, _PrcIva... and the currency amounts.
        [Fact]
        public void FacturaDirecta_GuardaSuDesgloseDeIvaComoLoLeen()
        {
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wo_lotesconfig", new LotesConfig());
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            // No company object is loaded here (its till settings come from the database).
            Poner(typeof(EW_GLOBAL), null, "_Empresa", null);
            Poner(typeof(EW_GLOBAL), null, "_Moneda", new brinoria.ewbase.Divisa());
            var loFactura = new brinoria.docsven.obveVanFRA { _Empresa = "01", _Numero = "1" };
            loFactura._Lineas.Add(new brinoria.docsven.obveVanLinFRA(loFactura));
            // In the company's currency.
            EW_GLOBAL._Moneda._Codigo = loFactura._Divisa;
            var ldtIva = new DataTable();
            foreach (string lcColumna in new[] { "baseiva", "iva_tan", "impiva", "rec_tan", "imprec" })
                ldtIva.Columns.Add(lcColumna, typeof(decimal));
            ldtIva.Columns.Add("codigo", typeof(string));
            ldtIva.Rows.Add(100m, 21m, 21m, 0m, 0m, "03");
            loFactura._Pie._Iva = ldtIva;
            object[] laCadenas = { "", "", "" };

            Llamar(loFactura, "getCadenasFraDirectaPropAdic", laCadenas);

            var loDesglose = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<List<brinoria.listados.Clases.DesgloseIVAnoContabilizado>>(
                System.Text.RegularExpressions.Regex.Match((string)laCadenas[0], @"IVA = '([^']*)'").Groups[1].Value);
            Assert.Equal("03", Assert.Single(loDesglose)._Codigo);
            Assert.Equal(new[] { 100m, 21m, 21m, 100m, 21m }, new[] { loDesglose[0]._Base, loDesglose[0]._PrcIva, loDesglose[0]._ImpIva, loDesglose[0]._BaseDivisa, loDesglose[0]._ImpIvaDivisa });
        }

        // 20. A picture added to an item keeps the name it was copied with in the pictures'
        // folder (the row's _Imagen), not a path.
        [Fact]
        public void ImagenAnadida_GuardaSuNombre()
        {
            string lcOrigen = Path.Combine(_cCarpeta, "foto.png");
            using (var loImagen = new System.Drawing.Bitmap(4, 4))
                loImagen.Save(lcOrigen, System.Drawing.Imaging.ImageFormat.Png);
            var loFila = new brinoria.ewbase.Clases.Imagenes.Imagen();
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loSelector = new brinoria.objetos.UserControls.ewImageManteSelector { _PathDestino = Path.Combine(_cCarpeta, "sub") })
                using (var loGrid = new DataGridView { BindingContext = new BindingContext(), DataSource = new List<brinoria.ewbase.Clases.Imagenes.Imagen> { loFila } })
                {
                    ((brinoria.txtbox.UserControls.txtSelFichero)VentanaPrograma.Campo(loSelector, "txtSelFicheroImages"))._OpenFileDialog.FileName = lcOrigen;
                    Llamar(loSelector, "mtgImagenes__Row_New_After", loGrid.Rows[0], true);
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal("foto.png", loFila._Imagen);
        }

        // 22. At the start the global loader asks for the features' state (CloudIdActivo,
        // FeatureSageNetworkActiva), which the features controller keeps installed: they set the
        // features' flags, read after by the user's checks. The loader reaches that step only past
        // the company's row (SQL Server), so it is run as the loader runs it; the stored features
        // and the server's list are given here (read from SQL Server and the web services).
        [Fact]
        public void CaracteristicasInstaladas_PonenSusVariablesAlIniciar()
        {
            Type loControlador = typeof(CallaBex.S50.Features.FeaturesController);
            Poner(loControlador, null, "_oFeaturesServer", new List<CallaBex.S50.Features.FeatureServer>());
            Poner(loControlador, null, "_oFeaturesData", new List<brinoria.interficies.IFeatureData>
            {
                new CallaBex.S50.Features.FeatureData { _Id = "CLOUDID", _Enabled = true, _InstallDate = DateTime.Now },
                new CallaBex.S50.Features.FeatureData { _Id = "EINVOICE", _Enabled = true, _InstallDate = DateTime.Now }
            });
            Global("wl_cloudid", false);
            Global("wl_einvoice", false);
            UsuarioDeSesion();

            FUNCTIONS.FeatureSageNetworkActiva();

            Assert.True(brinoria.usuario.Usuario._This.CloudIdActivo());
            Assert.True(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cloudid")));
            Assert.True(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_einvoice")));
        }

        // 23. The export dialog offers the mailing templates when the mailings' virtual add-on is
        // loaded and visible, as the listings look it up (Listados._GetComunicados). The dialog
        // asks first whether its subscription has ended, which without a licence it has: the
        // check that follows is run as the dialog runs it.
        [Fact]
        public void ExportarDocumentos_ComunicadosVisiblesComoLosMiranLosListados()
        {
            var loAddons = (Dictionary<string, object>)typeof(CallaBex.S50.Addons.AddonsManager).GetField("_addons", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(CallaBex.S50.Addons.AddonsController.Instance.AddonsManager);
            loAddons["COMUNICADOS"] = new CallaBex.S50.AddonsVirtuales.Comunicados { Visible = true };
            _lstDeshacer.Add(() => loAddons.Remove("COMUNICADOS"));

            Assert.True(FUNCTIONS._AddonVirtualVisible("COMUNICADOS"));
        }

        // 24. An add-on of several articles (certified invoicing: TicketBAI, its own, and
        // VeriFactu, its related add-on) keeps its installed state by the article's licence.
        [Fact]
        public void AddonDeVariosArticulos_EstaActivoPorLaVigenciaDeSuArticulo()
        {
            Func<string, bool, brinoria.nortatro.Modulo> loModulo = (p, v) => new brinoria.nortatro.Modulo("", "", "FACTUCERT", 0, true, v, null, null, "", p, false, 0, new List<string>(), "", "");
            brinoria.nortatro.Modulo loFactucert = loModulo("TBAI", true);
            loFactucert._AddonsRelacionados = new List<brinoria.nortatro.Modulo> { loModulo("VERIFACTU", false) };
            Poner(typeof(brinoria.ewbase.LICENCIAS), null, "_Modulos", new Dictionary<string, brinoria.nortatro.Modulo> { { "FACTUCERT", loFactucert } });
            var ldtAddons = new DataTable();
            ldtAddons.Columns.Add("bd");
            ldtAddons.Columns.Add("articulo");
            ldtAddons.Columns.Add("instalado", typeof(bool));
            ldtAddons.Rows.Add("FACTUCERT", "TBAI", true);
            ldtAddons.Rows.Add("FACTUCERT", "VERIFACTU", true);
            // The add-ons' set-up as it reviews the add-ons it read (their rows come from SQL Server).
            object loSetup = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(sage._50.SetupAddons));

            foreach (DataRow loFila in ldtAddons.Rows)
                Llamar(loSetup, "EstadoActivacionAddonMultiple", loFila);

            Assert.Equal(new object[] { true, false }, ldtAddons.Rows.Cast<DataRow>().Select(r => r["instalado"]));
        }

        // 25. Installing an add-on from its desktop portal opens the add-ons' screen on the
        // featured page for it (then asks for the restart and quits, as SelectorModuloMenu50):
        // the screen stops here at the installed add-ons, which it reads from SQL Server.
        [Fact]
        public void InstalarDesdeElPortal_AbreLaPantallaDeAddons()
        {
            UsuarioDeSesion();
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                // Quitting the program would close its windows: this one stays.
                using (var loPrograma = new Form { Text = "Programa" })
                {
                    loPrograma.FormClosing += (s, e) => e.Cancel = true;
                    loPrograma.Show();
                    using (var loPortal = new brinoria.objetos.DesktopPortal())
                    {
                        FieldInfo loAccion = typeof(brinoria.objetos.DesktopPortal).GetField("_eAccionPortal", BindingFlags.Instance | BindingFlags.NonPublic);
                        loAccion.SetValue(loPortal, Enum.Parse(loAccion.FieldType, "Instalar"));
                        Llamar(loPortal, "RunWorkerCompleted", null, new System.ComponentModel.RunWorkerCompletedEventArgs(new brinoria.objetos.WidgetResultadoBackgroundWorker(), null, false));
                    }
                }
                return null;
            });

            Assert.Contains("sage._50.Forms.frmSetupAddons..ctor", Assert.Single(loResultado.Errores).StackTrace);
        }

        // 26. A browser panel that cannot show the web shows the published notice instead of its
        // design-time text.
        [Fact]
        public void PanelDeAviso_MuestraElMensajePublicado()
        {
            var loPuerto = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            loPuerto.Start();
            string lcUrl = "http://localhost:" + ((System.Net.IPEndPoint)loPuerto.LocalEndpoint).Port + "/";
            loPuerto.Stop();
            using (var loServicios = new System.Net.HttpListener())
            {
                loServicios.Prefixes.Add(lcUrl);
                loServicios.Start();
                loServicios.BeginGetContext(r =>
                {
                    var loPeticion = loServicios.EndGetContext(r);
                    byte[] laTexto = System.Text.Encoding.UTF8.GetBytes(loPeticion.Request.Url.AbsolutePath == "/WS/configVar/mensaje/" ? "Instale WebView2" : "");
                    loPeticion.Response.OutputStream.Write(laTexto, 0, laTexto.Length);
                    loPeticion.Response.Close();
                }, null);
                Global("wc_pathinicio", _cCarpeta);
                Global("wl_designmode", false);
                File.WriteAllLines(Path.Combine(_cCarpeta, "config.ini"), new[] { "[SERVICES]", lcUrl });

                using (var loPanel = new brinoria.objetos.UserControls.PanelAviso())
                    Assert.Equal("Instale WebView2", ((Control)VentanaPrograma.Campo(loPanel, "labelAviso")).Text);
            }
        }

        // 27. The notice of computers that are not compatible opens the list of the installation's
        // computers (ValidaFramework48._GetTerminalesNoCompatibles, from FWORK).
        [Fact]
        public void NotificacionOrdenadoresNoCompatibles_ListaLosDeLaInstalacion()
        {
            var loNotificacion = new Notificacion { _Id = 7, _Datos = "<form>ordenadoresnocompatibles</form>" };
            Poner(typeof(Notifica), Notifica._This, "Repositorio", Fake.De<INotificacionRepository>((m, a) => m == "GetById" ? loNotificacion : null));

            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() => { new FileFormNotifica()._NotifyClick(7); return null; });

            Assert.Contains(loResultado.Mensajes, m => m.StartsWith("Ordenadores no compatibles"));
            Assert.Contains(_lstSql, s => s.Contains("FROM [zallaviasys].dbo.FWORK FWORK"));
        }

        // 28. Sending a listing by e-mail without sending it straight away opens the mail with
        // the exported file for the user (with no direct mail set up, the mail client's .eml).
        [Fact]
        public void EnviarListadoPorCorreo_AbreElCorreoConElFichero()
        {
            UsuarioDeSesion();
            // The user's mail fields as its row loads them (empty).
            var loCampos = (Dictionary<string, brinoria.ewbase.ewCampo>)typeof(brinoria.ewbase.ewEntidad).GetField("_lisCampos", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(brinoria.usuario.Usuario._This);
            foreach (string lcCampo in new[] { "EMAILCO", "EMAILCC", "FIRMA" })
                loCampos[lcCampo] = new brinoria.ewbase.ewCampo { _NewVal = "" };
            Global("wl_dirmail", false);
            var ldtDatos = new DataTable();
            ldtDatos.Columns.Add("codigo");
            var loBoton = new brinoria.botones.Clases.btImprimir { _Title = "Listado", _Report = "listado", _DataTable = ldtDatos, _TipoReport = brinoria.reports.Report.TipoReport.Dinamico };
            string[] laAntes = Directory.GetFiles(Path.GetTempPath(), "*.eml");

            loBoton._SendEmail(Path.Combine(_cCarpeta, "listado.pdf"), brinoria.reports.Report.ReportAction.pdf, "ana@example.com", "Listado", "", false);

            // The mail is left in a .eml file for the mail client (not started under the tests).
            File.Delete(Assert.Single(Directory.GetFiles(Path.GetTempPath(), "*.eml").Except(laAntes)));
        }

        // 29. The tax models' certificate is the one whose holder and issuer have the names saved
        // in the settings; another holder's is not taken because its issuer matches.
        [Fact]
        public void CertificadoDeModelos_PorNombreDeTitularYEmisor()
        {
            var loCertificado = new System.Security.Cryptography.X509Certificates.X509Certificate2(Convert.FromBase64String(Tests.CallaBexERPSignXAdES.SignXAdESTests.Pfx), "1234",
                System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.Exportable);
            // Mono's user store keeps a certificate's private key apart, in a key container named
            // by the hash of the certificate's signed part (as its certmgr imports a .pfx).
            byte[] laCertificado = loCertificado.RawData;
            int lnInicio = 2 + (laCertificado[1] & 0x7f), lnLongitud = laCertificado[lnInicio + 1] & 0x7f, lnCabecera = 2 + (laCertificado[lnInicio + 1] > 0x80 ? lnLongitud : 0);
            if (laCertificado[lnInicio + 1] > 0x80)
                lnLongitud = laCertificado.Skip(lnInicio + 2).Take(lnLongitud).Aggregate(0, (t, b) => t * 256 + b);
            string lcContenedor = string.Concat(System.Security.Cryptography.SHA256.Create().ComputeHash(laCertificado, lnInicio, lnCabecera + lnLongitud).Select(b => b.ToString("X2")));
            var loClave = new System.Security.Cryptography.RSACryptoServiceProvider(new System.Security.Cryptography.CspParameters { KeyContainerName = lcContenedor });
            loClave.ImportParameters(((System.Security.Cryptography.RSA)loCertificado.PrivateKey).ExportParameters(true));
            loClave.PersistKeyInCsp = true;
            var loAlmacen = new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreName.My, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
            loAlmacen.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadWrite);
            loAlmacen.Add(loCertificado);
            _lstDeshacer.Add(() => { loAlmacen.Remove(loCertificado); loAlmacen.Close(); loClave.PersistKeyInCsp = false; loClave.Clear(); });
            var loConfig = (gardenix.factucert.Negocio.Clases.ConfigFactuCert)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(gardenix.factucert.Negocio.Clases.ConfigFactuCert));
            var loModelos = (gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo));
            typeof(gardenix.factucert.Negocio.Clases.ConfigFactuCert).GetField("_oConfigFactuCertModelo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loConfig, loModelos);
            var loEmpresa = new brinoria.empresa.Empresa();
            loEmpresa._Addons["FACTUCERT"] = loConfig;
            Poner(typeof(EW_GLOBAL), null, "_Empresa", loEmpresa);
            string lcError = "";

            loModelos._CNom = "Otro titular";
            loModelos._CEmi = "Firma Prueba";
            Assert.False(gardenix.factucert.Negocio.Clases.FunctionsFactuCert._CertificadoValidoModelos(ref lcError));
            loModelos._CNom = "Firma Prueba";
            Assert.True(gardenix.factucert.Negocio.Clases.FunctionsFactuCert._CertificadoValidoModelos(ref lcError));
        }
    }
}
