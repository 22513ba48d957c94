using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.Serialization;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using Xunit;
using Xunit.Abstractions;

namespace Tests.GardenixFactucert
{
    /// <summary>
    /// The certified-invoicing jobs that the edits made to compile had changed, run
    /// from their callers. Statements are captured at DB._SQLEXEC_Before; those the test answers go
    /// on to the query cache, the rest are cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class FactucertDeclaracionesYEnviosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<KeyValuePair<string, DataTable>> _lstRespuestas = new List<KeyValuePair<string, DataTable>>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB, _oAliasDBEjer = DB._oAliasDBEjer;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.usuario.Usuario _oSesion = brinoria.usuario.Usuario._This;
        private readonly string _cComunes = DB.DbComunes;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_empresa", "wc_any", "wa_consolid", "wa_empstock", "wc_usuario", "wc_IniServidor", "wd_periodofin", "wc_defestcer", "wc_point", "wc_separator" }.ToDictionary(v => v, v => EW_GLOBAL._GetVariable(v));
        private readonly ConfigFactuCert _oConfig = (ConfigFactuCert)FormatterServices.GetUninitializedObject(typeof(ConfigFactuCert));
        private readonly ConfigFactuCert.ConfigFactuCertModelo _oModelos = (ConfigFactuCert.ConfigFactuCertModelo)FormatterServices.GetUninitializedObject(typeof(ConfigFactuCert.ConfigFactuCertModelo));

        // The add-on's installed systems, which it keeps once read for the company group.
        private static readonly FieldInfo[] _aCacheSistemas = new[] { "_eSistemasCertiticacionInstalados", "_cGrupo" }
            .Select(c => typeof(gardenix.factucert.FACTUCERT).GetField(c, BindingFlags.Static | BindingFlags.NonPublic)).ToArray();
        private readonly object[] _aSistemas = _aCacheSistemas.Select(f => f.GetValue(null)).ToArray();
        private readonly System.Globalization.CultureInfo _oCultura = System.Threading.Thread.CurrentThread.CurrentCulture;
        private readonly object _oAddon;
        private readonly Dictionary<string, object> _dicAddons = (Dictionary<string, object>)typeof(CallaBex.S50.Addons.AddonsManager)
            .GetField("_addons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(CallaBex.S50.Addons.AddonsController.Instance.AddonsManager);

        public FactucertDeclaracionesYEnviosTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            // The program's culture (dates written dd/MM/yyyy) and the add-on as the add-on manager holds it once loaded.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
            _dicAddons.TryGetValue("FACTUCERT", out _oAddon);
            _dicAddons["FACTUCERT"] = FormatterServices.GetUninitializedObject(typeof(gardenix.factucert.factucert));
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "FACTUCERT", "[FACT01].dbo." }, { "AMORTIZA", "[AMOR01].dbo." } };
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2024", "[2024AB].dbo." }, { "2023", "[2023AB].dbo." } };
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wa_consolid", new[] { "01" });
            EW_GLOBAL.ValorEnClave_VarGlob("wa_empstock", new string[0]);
            DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            sage._50.main_s50.RegisterTypesDependencyInjector();
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
            new gardenix.factucert.RegisterTypesAddon().RegisterTypes();
            typeof(ConfigFactuCert).GetField("_oConfigFactuCertModelo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_oConfig, _oModelos);
            _oModelos._Modelo = "240";
            _oModelos._Plazo = PlazoEnvio.Trimestral;
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._Empresa._Addons["FACTUCERT"] = _oConfig;
            // The company's VAT types of the 303 (read from its data, here none).
            typeof(brinoria.empresa.Empresa).GetField("_oTiposModelo303", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(EW_GLOBAL._Empresa, new TiposModelo303("01"));
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_factcompra, 12);
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            if (_oAddon == null) _dicAddons.Remove("FACTUCERT"); else _dicAddons["FACTUCERT"] = _oAddon;
            System.Threading.Thread.CurrentThread.CurrentCulture = _oCultura;
            DB._oAliasDB = _oAliasDB;
            DB._oAliasDBEjer = _oAliasDBEjer;
            EW_GLOBAL._Empresa = _oEmpresa;
            brinoria.usuario.Usuario._This = _oSesion;
            DB.DbComunes = _cComunes;
            DiccionarioFactory.GetDiccionarioLenCampos().Remove(KeyDiccionarioLenCampos.wn_factcompra);
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            EW_GLOBAL._ConsolidaEmp.Clear();
            for (int i = 0; i < _aCacheSistemas.Length; i++) _aCacheSistemas[i].SetValue(null, _aSistemas[i]);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        /// <summary>A statement containing tcTexto gets these rows (columns typed as the first row's values).</summary>
        private void Responder(string tcTexto, string tcColumnas, params object[][] taFilas)
        {
            var ldt = new DataTable();
            string[] laColumnas = tcColumnas.Split(',');
            for (int i = 0; i < laColumnas.Length; i++)
                ldt.Columns.Add(laColumnas[i], taFilas.Length == 0 ? typeof(string) : taFilas[0][i].GetType());
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            _lstRespuestas.Add(new KeyValuePair<string, DataTable>(tcTexto, ldt));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            string lcSql = tcSql;
            DataTable ldt = _lstRespuestas.FirstOrDefault(r => lcSql.Contains(r.Key)).Value;
            if (ldt != null)
                MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
            tlOk = ldt != null;
        }

        /// <summary>Model 240 (or 140) as its books see it (the model's own set-up reads the company's data).</summary>
        private static ModeloFiscalLibrosBase Modelo240(bool tl140 = false)
        {
            var loModelo = (ModeloFiscalLibrosBase)FormatterServices.GetUninitializedObject(tl140 ? typeof(gardenix.factucert.Negocio.ModelosFiscalLibros._140.ModeloFiscal140)
                                                                                                   : typeof(gardenix.factucert.Negocio.ModelosFiscalLibros._240.ModeloFiscal240));
            loModelo._Modelo = tl140 ? "140" : "240";
            return loModelo;
        }

        /// <summary>A VAT row of the book as it loads it (selected), invoice F1 of account 4000001 of 2024, with these columns too.</summary>
        private static IDatosIVA Fila(LibroBase toLibro, string tcColumnas = "", params object[] taValores)
        {
            var ldt = new DataTable();
            var loValores = new List<object> { "F1", "4000001", 2024, new DateTime(2024, 3, 1) };
            loValores.AddRange(taValores);
            string[] laColumnas = ("factura,cuenta,ejercicio,fecha" + (tcColumnas == "" ? "" : "," + tcColumnas)).Split(',');
            for (int i = 0; i < laColumnas.Length; i++)
                ldt.Columns.Add(laColumnas[i], loValores[i].GetType());
            IDatosIVA loFila = toLibro._AddDatosIVABase(InformacionModelos.IVASoportado, ldt.Rows.Add(loValores.ToArray()));
            loFila._Seleccion = true;
            toLibro._Filas.Add(loFila);
            return loFila;
        }

        /// <summary>The model's XML generator, which keeps what the book hands it.</summary>
        private sealed class Generador : CallaBex.S50.Modelos.ModelosFiscalLibros.GenerarXMLBase
        {
            public readonly Dictionary<string, object> _Datos = new Dictionary<string, object>();
            public override bool _GenerarXML(ILibro libro, bool isSend, Dictionary<string, object> parametros)
            {
                foreach (var loDato in parametros) _Datos[loDato.Key] = loDato.Value;
                return true;
            }
        }

        private static Generador ConGenerador(ModeloFiscalLibrosBase toModelo)
        {
            var loGenerador = new Generador();
            typeof(ModeloFiscalLibrosBase).GetField("_generadorXml", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(toModelo, loGenerador);
            return loGenerador;
        }

        [Fact]
        public void FacturaRecibida_DeBienDeInversion_SeDeclaraComoTal()
        {
            var loModelo = Modelo240();
            Generador loGenerador = ConGenerador(loModelo);
            var loLibro = new CallaBex.S50.Modelos._240.LibroRecibidas(loModelo);
            // (An invoice with no supplier account: the book's total per invoice, "TotalFactura", is a column
            // its totals table lacks, so a total is only read as 0.)
            Fila(loLibro, "modclave", ((int)TipoCompraClave.AdquisicionBienesInversion).ToString())._Codigo = "";
            loLibro._TerritorioGeneracion = "AEAT";

            Assert.True(loLibro._CreateXML());

            var loFacturas = (CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasRecibidasCom)loGenerador._Datos["LibroAltas"];
            Assert.Equal(CallaBex.Batuz.Interfaces.Entities.TipoCompraGastoBienEnum.BienesDeInversion, loFacturas.FacturasRecibidas[0].IVA[0].CompraBienesCorrientesGastosBienesInversion);
        }

        [Fact]
        public void FacturaEmitida_SinNifDelDestinatario_SeDeclaraSimplificadaYFueraDeRecargo()
        {
            var loModelo = Modelo240();
            Generador loGenerador = ConGenerador(loModelo);
            var loLibro = new CallaBex.S50.Modelos._240.LibroEmitidasNoCertificadas(loModelo);
            // An ordinary 21% sale (no surcharge) to a customer without a tax ID.
            Fila(loLibro, "porcen_iva,bimpo,iva,cif", 21m, 100m, 21m, "")._Codigo = "43000001";
            loLibro._TerritorioGeneracion = "AEAT";

            Assert.True(loLibro._CreateXML());

            var loFactura = ((CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasEmitidas_SinSGCom)loGenerador._Datos["LibroAltas"]).FacturasEmitidas[0];
            Assert.Equal(CallaBex.Batuz.Interfaces.Entities.SiNoEnum.Yes, loFactura.CabeceraFactura.FacturaSimplificada);
            object loTipoDesglose = loFactura.TipoDesglose.Item;
            var loDesglose = loTipoDesglose as CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDesgloseFacturaCom
                             ?? ((CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.IDesgloseOperacionCom)loTipoDesglose).Entrega;
            Assert.Equal(CallaBex.Batuz.Interfaces.Entities.SiNoEnum.No, loDesglose.Sujeta.NoExenta[0].DesgloseIVA[0].OperacionEnRecargoDeEquivalenciaORegimenSimplificado);
        }

        [Fact]
        public void BienDeInversion_LaAmortizacionAnteriorSeSumaEnCadaEjercicio()
        {
            var loModelo = Modelo240(true);
            ConGenerador(loModelo);
            var loLibro = new CallaBex.S50.Modelos._140.LibroBienesInversion(loModelo);
            Fila(loLibro, "titulobien,tipobienpa", "Propiedad", "Inmueble");
            loLibro._TerritorioGeneracion = "AEAT";

            loLibro._CreateXML();

            // The years are those of the company's last ten (read from SQL Server, here none), each in its own database.
            Assert.Contains("SELECT [any] FROM [COMU0001].dbo.EJERCICI ORDER BY [any] DESC", _lstSql);
            Assert.DoesNotContain(_lstSql, s => s.Contains("[multiples_ejercicios]"));
        }

        [Fact]
        public void BajaDelSistema_BuscaLasFacturasCertificadasPosteriores()
        {
            _oConfig._Sistema = (int)SistemasFacturacionCertificada.Requerido;
            _oConfig._Fec_Alta = new DateTime(2024, 1, 1);

            Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new gardenix.factucert.Visual.Forms.frmOpcionesEmpresaBaja(_oConfig))
                {
                    loForm.Show();
                    ((DateTimePicker)Tests.Brinoria.VentanaPrograma.Campo(loForm, "ewdateFechaBaja")).Value = DateTime.Today.AddDays(1);
                    ((ComboBox)Tests.Brinoria.VentanaPrograma.Campo(loForm, "ewcmbNuevoSistema")).SelectedValue = (int)NuevoSistema_Baja.SII;
                    ((Button)Tests.Brinoria.VentanaPrograma.Campo(loForm, "btSi")).PerformClick();
                }
                return null;
            });

            Assert.Contains("TIPO_CERT = 2", _lstSql.First(s => s.Contains("FCFACTUVEN") && s.Contains("fecha_fac >=")));
        }

        /// <summary>The sales document the add-XML control is shown for (its series, number and add-ons).</summary>
        public sealed class Documento
        {
            public string _Letra = "A", _Numero = "        12";
            public Dictionary<string, object> _Addons = new Dictionary<string, object> { { "FACTUCERT", null } };
        }

        [Fact]
        public void TicketBai_ElXmlAdjuntadoSeGuardaComoElDelDocumento()
        {
            string lcCarpeta = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "t024x_" + Guid.NewGuid().ToString("N"));
            string lcFichero = System.IO.Path.Combine(lcCarpeta, "ticketbai.xml");
            System.IO.Directory.CreateDirectory(lcCarpeta);
            System.IO.File.WriteAllText(lcFichero, Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(
                "<T:TicketBai><CabeceraFactura><SerieFactura>A</SerieFactura><NumFactura>12</NumFactura><FechaExpedicionFactura>01-03-2024</FechaExpedicionFactura></CabeceraFactura></T:TicketBai>")));
            EW_GLOBAL.ValorEnClave_VarGlob("wc_IniServidor", lcCarpeta);
            _oConfig._Sistema = (int)SistemasFacturacionCertificada.TicketBai;
            _oConfig._Territorio = (int)TerritoriosFactuCert.Vizcaya;
            try
            {
                Tests.Brinoria.VentanaPrograma.Abrir(() =>
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
                    using (var loForm = new Form())
                    using (var loControl = new gardenix.factucert.Visual.UserControls.UserControlAnadirXml { _Documento = new Documento(), _FechaExpedicion = new DateTime(2024, 3, 1) })
                    using (var loTimer = new Timer { Interval = 200 })
                    {
                        loForm.Controls.Add(loControl);
                        loForm.Show();
                        // The dialog opens in the file's folder, as the control keeps the folder last chosen
                        // (its first one, "c:\\", doesn't exist here: Mono would open the last folder it saved).
                        typeof(gardenix.factucert.Visual.UserControls.UserControlAnadirXml).GetField("_DirInicial", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loControl, lcCarpeta);
                        // The user picks the file in the open dialog; the messages that follow are closed.
                        var loDialogo = (FileDialog)Tests.Brinoria.VentanaPrograma.Campo(loControl, "_openFileDialog");
                        Func<string, object> loDeDialogo = c => typeof(FileDialog).GetField(c, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loDialogo);
                        loTimer.Tick += (s, e) =>
                        {
                            if (((Form)loDeDialogo("form")).Visible)
                            {
                                ((ComboBox)loDeDialogo("fileNameComboBox")).Text = lcFichero;
                                ((Button)loDeDialogo("openSaveButton")).PerformClick();
                            }
                            else
                                Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != loForm).ToList().ForEach(f => f.Close());
                        };
                        loTimer.Start();
                        ((Button)Tests.Brinoria.VentanaPrograma.Campo(loControl, "ewbtAnadirXML")).PerformClick();
                    }
                    return null;
                }, false);

                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(lcCarpeta, "MODULOS", "FACTUCERT", "0001", "01", "A12-01032024.xml")));
            }
            finally
            {
                System.IO.Directory.Delete(lcCarpeta, true);
            }
        }

        [Fact]
        public void SegurosIndemnizaciones_ElHistorialSeBuscaConLaClaveA()
        {
            var loLibro = new CallaBex.S50.Modelos._240.LibroOperacionesSeguros(Modelo240());

            var loFila = (ILibroFila)Fila(loLibro, "operacion", (int)brinoria.contabilidad.eOperacionesAsientos.SegurosContraprestaciones);
            // With no history the book says so in a box, which is closed on its own UI thread.
            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() => { loLibro._OnClick(NavegacionModelos.Historial, loFila, ""); return null; });

            Assert.Empty(loResultado.Errores);

            Assert.Contains("claveop = 'A'", _lstSql.Single(s => s.Contains("HISANUAL")));
        }

        [Fact]
        public void PagoRECC_DeFacturaAceptada_SeEnvia()
        {
            Responder("HISIVASOP", "EJERCICIO,ESTADO,FACTURA,CUENTA", new object[] { "2024", (int)EstadoAEATModelos.Aceptada, "F1", "4000001" });
            var loLibro = new CallaBex.S50.Modelos._240.LibroPagosRECC(Modelo240());
            var loFila = (ILibroFila)Fila(loLibro);

            List<IRespuestaFactura> loRespuestas = loLibro._ValidarEnvio();

            Assert.DoesNotContain(loRespuestas, r => r._Error._Descripcion.StartsWith("No se puede enviar el pago"));
            Assert.True(loFila._Seleccion);
        }

        [Fact]
        public void AutofacturaNoVerifactu_ConSerieCertificable_SeImpide()
        {
            Responder("MODIDFIS", "CUENTA,ID_FISCAL", new object[] { "43000001", (int)brinoria.contabilidad.TipoIdentificacionFiscal.NIF });
            Responder("dbo.CLIENTES WHERE", "CODIGO,CIF", new object[] { "43000001", "B12345678" });
            Responder("fcletras", "no_cert", new object[] { false });
            _oConfig._Sistema = (int)SistemasFacturacionCertificada.Requerido;
            _oConfig._Activar = true;
            _oConfig._Fec_Alta = new DateTime(2024, 1, 1);
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodofin", DateTime.Today);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", ",");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", ".");
            // The company's period and its customer for self-billed invoices (Empresa/Documentos/Compras).
            var loCampos = (Dictionary<string, brinoria.ewbase.ewCampo>)Tests.Brinoria.VentanaPrograma.Campo(EW_GLOBAL._Empresa, "_lisCampos");
            loCampos["PERIODOINI"] = new brinoria.ewbase.ewCampo(new DateTime(2024, 1, 1));
            loCampos["PERIODOFIN"] = new brinoria.ewbase.ewCampo(DateTime.Today);
            ((Dictionary<string, brinoria.ewbase.ewCampo>)Tests.Brinoria.VentanaPrograma.Campo(EW_GLOBAL._Empresa, "_lisCamposFACTUCNF"))["CLIENTEAUT"] = new brinoria.ewbase.ewCampo((object)"43000001");

            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new brinoria.docscompra.Forms.frmFacturaCompraCalculoVencimientos())
                {
                    // (The screen's pieces hold no constructor that runs its designer code.)
                    typeof(brinoria.docscompra.Forms.frmFacturaCompraCalculoVencimientos).GetMethod("InitializeComponent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, null);
                    // As the add-on binds it to the screen (factucert._BindForm).
                    new gardenix.factucert.Visual.Forms.frmFacturaCompraCalculoVencimientosFactuCert(loForm);
                    ((CheckBox)loForm._FindControl("ewchkCrearAutofactura")).Checked = true;
                    ((brinoria.txtbox.txtSerieAutoFacturaCompras)loForm._FindControl("txtSerieAutoFactura"))._Codigo = "A";
                    // The accept button's checks, which the add-on's handler joins.
                    return typeof(brinoria.objetos.ewbutton).GetMethod("_Validaciones_ewButton", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(loForm._FindControl("btDocAceptar1"), null);
                }
            });

            // Stopped by the NO VERI*FACTU check (its message goes to the log with no window open).
            Assert.Equal(false, loResultado.Estado);
        }

        [Fact]
        public void PlazoSII_LosLibrosDel240SePresentanPorMes()
        {
            _oModelos._Plazo = PlazoEnvio.SII;

            var loLibro = new CallaBex.S50.Modelos._240.LibroDetOperIntracomunitarias(Modelo240());

            Assert.Equal(TipoPresentacionLibro.Mensual, loLibro._PresentacionLibro);
        }
    }
}
