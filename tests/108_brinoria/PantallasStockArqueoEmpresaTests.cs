using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Screens of 108 under Xvfb: the stock documents, the till count, the collections forecast, the
    /// company's tax-model and sales-documents pages and the screen-access dialog. Where naming a
    /// screen reads the session's user (which the login loads from SQL Server) the screen is built
    /// up to there; statements that would reach SQL Server are cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class PantallasStockArqueoEmpresaTests : IDisposable
    {
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly string _cComunesAnterior = DB.DbComunes;
        private readonly brinoria.ewbase.Divisa _oMonedaAnterior = EW_GLOBAL._Moneda;
        private readonly Dictionary<string, object> _dicGlobalesAnteriores = new[] { "wc_point", "wc_separator", "wl_normal", "wc_moneda", "wc_empresa", "wc_any", "wc_pathinicio" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));

        public PantallasStockArqueoEmpresaTests()
        {
            // What the program publishes at start and login: number separators, a normal (not
            // consolidated) company, its currency, year and start folder.
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wl_normal", true);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_moneda", "EUR");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_pathinicio", AppDomain.CurrentDomain.BaseDirectory);
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Cancelar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Cancelar;
            DB._oAliasDB = _oAliasAnterior;
            DB.DbComunes = _cComunesAnterior;
            EW_GLOBAL._Moneda = _oMonedaAnterior;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobalesAnteriores)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private static void Cancelar(ref string tcSql, ref bool tlOk)
        {
            tlOk = false;
        }

        private static Exception EnHiloUI(Action toAccion)
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try { toAccion(); }
                catch (TargetInvocationException ex) { loError = ex.InnerException; }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            return loError;
        }

        /// <summary>
        /// Runs the screen's constructor as its caller does, keeping hold of the screen when the
        /// constructor stops at the session's user, so what it built before can be looked at.
        /// </summary>
        private static Exception ConstruirHastaElUsuario<T>(out T toPantalla, params object[] taArgumentos)
        {
            T loPantalla = (T)FormatterServices.GetUninitializedObject(typeof(T));
            toPantalla = loPantalla;
            ConstructorInfo loConstructor = typeof(T).GetConstructor(taArgumentos.Select(a => a.GetType()).ToArray());
            return EnHiloUI(() => loConstructor.Invoke(loPantalla, taArgumentos));
        }

        private static object Campo(object toObjeto, string tcNombre)
        {
            return toObjeto.GetType().GetField(tcNombre, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(toObjeto);
        }

        private static IEnumerable<Control> Controles(Control toControl)
        {
            foreach (Control loHijo in toControl.Controls)
            {
                yield return loHijo;
                foreach (Control loNieto in Controles(loHijo))
                    yield return loNieto;
            }
        }

        // The stock documents' designer code sets up the controls of their base FormDocumentStock
        // (ewpanel1, the stock boxes, the item buttons) before naming the screen.
        [Theory]
        [InlineData(typeof(velnetor.Forms.frmAlbaranRegularizacion))]
        [InlineData(typeof(velnetor.Forms.frmAlbaranTraspaso))]
        [InlineData(typeof(velnetor.Forms.frmStockInventario))]
        public void LosDocumentosDeStockSeConstruyen_HastaElUsuarioDeLaSesion(Type ttPantalla)
        {
            Exception loError = EnHiloUI(() => Activator.CreateInstance(ttPantalla).ToString());

            Assert.IsType<NullReferenceException>(loError);
            Assert.Equal("determinarNivelAccesoDelUsuario", loError.TargetSite.Name);
        }

        // btTPV_Arqueo -> ArqueoTpv._Show -> new frmArqueo(): the count's controls are built and
        // wired before the screen is named.
        [Fact]
        public void ElArqueoDeCajaSeConstruyeConLosControlesDeSuCodigo_HastaElUsuarioDeLaSesion()
        {
            Exception loError = ConstruirHastaElUsuario(out brinoria.tpv.Forms.frmArqueo loArqueo);

            Assert.Equal("determinarNivelAccesoDelUsuario", loError.TargetSite.Name);
            foreach (string lcControl in new[] { "ewAvisoAparcado", "ewPanelFiltro", "txtFechaFin", "txtCajaFin", "ewchkTodas", "btDesarquear", "btIVATickets", "btImprimirNet", "btListados", "Menu_Listados", "ewTabUserControls" })
                Assert.NotNull(Campo(loArqueo, lcControl));
            var loGrid = (DataGridView)Campo(loArqueo, "gridCierreCaja");
            Assert.Equal(new[] { "descripcion", "total" }, loGrid.Columns.Cast<DataGridViewColumn>().Where(c => c.Name == "cDescripcion" || c.Name == "total").Select(c => c.DataPropertyName));
            Assert.Contains(loGrid.Columns.Cast<DataGridViewColumn>(), c => c.Name == "cNav");
        }

        // Printing the count shows its DocPrint's print dialog (frmReportAction), which, as every
        // screen, is shown up to the session's user. (The count's constructor reads the till's
        // settings from SQL Server, so it is not run.)
        [Fact]
        public void ImprimirElArqueo_MuestraElDialogoDeImpresion_HastaElUsuarioDeLaSesion()
        {
            var loArqueo = (brinoria.interficies.IDocumentoImprimible)FormatterServices.GetUninitializedObject(typeof(brinoria.tpv.ArqueoTpv));

            Exception loError = EnHiloUI(() => loArqueo._Show_Print());

            Assert.Contains("frmReportAction._ShowDialog", loError?.StackTrace);
        }

        // frmArqueo's "Observaciones" stays enabled after a final count whose close was refused
        // (parked tickets): the count has no number and no count is picked, so the notes typed
        // there have no stored count to go to and nothing is written.
        [Fact]
        public void ObservacionesDeUnArqueoSinCerrar_NoSeGuardan()
        {
            var loArqueo = (brinoria.tpv.ArqueoTpv)FormatterServices.GetUninitializedObject(typeof(brinoria.tpv.ArqueoTpv));
            loArqueo._Numeros = new Dictionary<string, string>();

            Assert.False(loArqueo._Save_Observaciones());
        }

        // The scale's frame as the serial port hands it to Bascula (DataReceivedHandler ->
        // parseReceivedData): one cut short before the end of the weight is a failed reading, not
        // an exception on the port's thread.
        [Fact]
        public void TramaDeBasculaCortadaAntesDelPeso_EsUnaLecturaFallida()
        {
            var loBascula = new brinoria.tpv.Bascula();
            loBascula._Todas_Variables["idp"] = "true";
            loBascula._Todas_Variables["idpeso"] = "P";
            loBascula._Todas_Variables["pesoposdesde"] = "1";
            loBascula._Todas_Variables["pesoposhasta"] = "7";
            object[] laArgumentos = { "P0012", 0m };

            Assert.False((bool)typeof(brinoria.tpv.Bascula).GetMethod("parseReceivedData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loBascula, laArgumentos));
        }

        // A scale that sends the weight in grams without leading zeros and has the decimal point
        // put in at three decimals: 50 g reads as 0.050 kg.
        [Fact]
        public void PesoDeBasculaConMenosCifrasQueDecimales_SeLeeConCerosDelante()
        {
            var loBascula = new brinoria.tpv.Bascula();
            loBascula._Todas_Variables["pesoposdesde"] = "0";
            loBascula._Todas_Variables["pesoposhasta"] = "2";
            loBascula._Todas_Variables["insptodecimal"] = "true";
            loBascula._Todas_Variables["cantdecimal"] = "3";
            object[] laArgumentos = { "50", 0m };

            typeof(brinoria.tpv.Bascula).GetMethod("parseReceivedData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loBascula, laArgumentos);

            Assert.Equal(0.05m, (decimal)laArgumentos[1]);
        }

        // The till's count (frmArqueo -> ArqueoTpv._Load -> _Obtener_DataTable_Arqueo_Caja) of a
        // company that keeps its books in euros: 100 USD taken in cash (90 EUR) and 10 USD
        // withdrawn (9 EUR) leave 90 USD in the drawer, worth 81 EUR.
        [Fact]
        public void ArqueoConCobroYRetiradaEnDivisa_SumaCadaImporteConSuMoneda()
        {
            var laRespuestas = new Dictionary<string, DataTable>
            {
                { "SELECT TOP 1 DECIMALES FROM [2024AB].dbo.moneda WHERE codigo = 'EUR'", Tabla("DECIMALES", 2) },
                { "select tikets.forma_cob as fcobro, tikets.moneda, Sum(tikets.entrega-tikets.cambio_e) as importediv,  max(ISNULL(fcobros.efectivo, 0)) as efectivo, ISNULL(Sum(Round(CASE WHEN moneda.cme=1 THEN (tikets.entrega-tikets.cambio_e)/tikets.cotizacion ELSE (tikets.entrega-tikets.cambio_e)*tikets.cotizacion END,2)), 0)  as importe from (([tpv].dbo.tikets inner join [2024AB].dbo.moneda on tikets.moneda=moneda.codigo) left join [tpv].dbo.f_cobros fcobros on tikets.forma_cob = fcobros.codigo) where tikets.ejercicio='2024           ' and tikets.empresa='01' and tikets.arqueo=0 and tikets.fecha<='2024-03-01T00:00:00' and tikets.caja='C1' group by tikets.forma_cob,tikets.moneda",
                  Cobros("02", "USD", 100m, 90m) },
                { "select ISNULL(f_cobros.codigo, space(2)) as fcobro, reposi.moneda, max(ISNULL(f_cobros.efectivo, 0)) as efectivo, Sum(reposi.reposicion) as importediv, ISNULL(Sum(CASE WHEN moneda.cme=1 THEN reposi.reposicion/reposi.cambio ELSE reposi.reposicion*reposi.cambio END), 0) as importe from (([tpv].dbo.reposi inner join [2024AB].dbo.moneda on reposi.moneda=moneda.codigo) left  join [tpv].dbo.f_cobros  on f_cobros.moneda = reposi.moneda and f_cobros.efectivo=1)  where reposi.ejercicio='2024           ' and reposi.empresa='01' and reposi.arqueo=0 and reposi.fecha<='2024-03-01T00:00:00' and reposi.caja='C1' group by f_cobros.codigo, reposi.moneda",
                  Cobros() },
                { "select ISNULL(f_cobros.codigo, space(2)) as fcobro, cob_pago.moneda, max(ISNULL(f_cobros.efectivo, 0)) as efectivo, Sum(cob_pago.importediv)*-1 as importediv, Sum(cob_pago.importe)*-1 as importe from ([tpv].dbo.cob_pago left  join [tpv].dbo.f_cobros  on f_cobros.moneda = cob_pago.moneda and f_cobros.efectivo=1  ) where cob_pago.ejercicio='2024           ' and cob_pago.empresa='01' and cob_pago.operacion='R'  and cob_pago.arqueo=0 and cob_pago.fecha<='2024-03-01T00:00:00' and cob_pago.caja='C1' group by f_cobros.codigo,cob_pago.moneda",
                  Cobros("02", "USD", -10m, -9m) }
            };
            DB._SQLEXEC_Before_Delegate lResponder = (ref string tcSql, ref bool tlOk) => tlOk = laRespuestas.ContainsKey(tcSql);
            foreach (KeyValuePair<string, DataTable> loRespuesta in laRespuestas)
                MemoryCache.Default.Set(loRespuesta.Key, loRespuesta.Value, DateTimeOffset.Now.AddMinutes(1));
            brinoria.empresa.Empresa loEmpresaAnterior = EW_GLOBAL._Empresa;
            DB._SQLEXEC_Before += lResponder;
            DB._SetTimeCacheTo(1);
            try
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                // The count as frmArqueo loads it for till C1 on 1 March (its settings need SQL Server).
                var loArqueo = (brinoria.tpv.ArqueoTpv)FormatterServices.GetUninitializedObject(typeof(brinoria.tpv.ArqueoTpv));
                foreach (var loCampo in new (string, object)[] {
                    ("<_Addons>k__BackingField", new Dictionary<string, object>()), ("_lcMoneda_Empresa", "EUR"), ("_lcEmpresaActiva", "01"),
                    ("_lcEjercicioActivo", "2024"), ("_lcCajaActiva", "C1"), ("_dFecha", new DateTime(2024, 3, 1)),
                    ("_dicMonedas", new Dictionary<string, Dictionary<string, object>> { { "USD", new Dictionary<string, object> { { "grantotal", "#,##0.00" } } } }),
                    ("_dicCotizacion", new Dictionary<string, decimal> { { "USD", 1.1m } }) })
                    typeof(brinoria.tpv.ArqueoTpv).GetField(loCampo.Item1, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loArqueo, loCampo.Item2);
                loArqueo._Cajas = new Dictionary<string, string>();
                loArqueo._Numeros = new Dictionary<string, string>();
                loArqueo._dtOperCaja_Vales_Efectuados = Tabla("importe", 0m);

                loArqueo._Obtener_DataTable_Arqueo_Caja();

                Assert.Equal(90m, loArqueo._dtArqueo_Caja.Rows.Cast<DataRow>().Single(r => (string)r["moneda"] == "USD")["importediv"]);
                Assert.Equal(81m, loArqueo._ImporteArqueo);
            }
            finally
            {
                DB._SQLEXEC_Before -= lResponder;
                DB._SetTimeCacheTo(0);
                foreach (string lcSql in laRespuestas.Keys)
                    MemoryCache.Default.Remove(lcSql);
                EW_GLOBAL._Empresa = loEmpresaAnterior;
            }
        }

        private static DataTable Tabla(string tcColumna, object toValor)
        {
            var ldt = new DataTable();
            ldt.Columns.Add(tcColumna, toValor.GetType());
            ldt.Rows.Add(toValor);
            return ldt;
        }

        // The payment method's totals per currency that the count's queries answer.
        private static DataTable Cobros(params object[] taFila)
        {
            var ldt = new DataTable();
            ldt.Columns.Add("fcobro");
            ldt.Columns.Add("moneda");
            ldt.Columns.Add("efectivo", typeof(int));
            ldt.Columns.Add("importediv", typeof(decimal));
            ldt.Columns.Add("importe", typeof(decimal));
            if (taFila.Length > 0)
                ldt.Rows.Add(taFila[0], taFila[1], 1, taFila[2], taFila[3]);
            return ldt;
        }

        // "Cobrar" in the plain search mode (the enum's default, which the form starts in) goes to
        // the collecting branch of a normal company. The form is not built here (naming it reads
        // the session's user), so collecting stops at the currency box its designer makes.
        [Fact]
        public void CobrarEnLaBusquedaPorDefecto_VaAlCobro()
        {
            var loForm = (brinoria.cliente.frmPrevisionCobro)FormatterServices.GetUninitializedObject(typeof(brinoria.cliente.frmPrevisionCobro));
            typeof(brinoria.cliente.frmPrevisionCobro).GetField("_lEmpresaNormal", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loForm, true);
            loForm._TipoFormBusqueda = brinoria.docscompra.TipoBusquedaPrevisiones.Busqueda;

            Exception loError = EnHiloUI(() => typeof(brinoria.cliente.frmPrevisionCobro).GetMethod("BtDocAceptar1_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, new object[] { null, EventArgs.Empty }));

            Assert.Equal("FrmPrevisionCobro_CobrarPrevisiones_Click", loError.TargetSite.Name);
        }

        // The company's tax-model page creates its configuration controls by name from sage.50 and
        // places them in their tabs and panels as it locks them.
        [Fact]
        public void LaPaginaDeModelosCreaSusControlesDeConfiguracion()
        {
            // The user's certificate store under the name the certificate list opens it by.
            using (var loAlmacen = new X509Store()) loAlmacen.Open(OpenFlags.ReadWrite);
            Control loPagina = null;

            Exception loError = EnHiloUI(() =>
            {
                var loEmpresa = new brinoria.empresa.Empresa("01");
                loEmpresa._Load();
                var loModelos = new brinoria.empresa.UserControls.EmpresaPaginaContabilidadModelosIVA(loEmpresa);
                loModelos._BloquearControles(true);
                loPagina = loModelos;
            });

            Assert.Null(loError);
            var loControles = Controles(loPagina).Where(c => c.GetType().Namespace == "CallaBex.S50.Modelos.UserControls").ToDictionary(c => c.Parent.Name, c => c.GetType().Name);
            Assert.Equal("ConfiguracionModelos111", loControles["ewTabConfigModelo111"]);
            Assert.Equal("ConfiguracionModelos115", loControles["ewTabConfigModelo115"]);
            Assert.Equal("ConfiguracionActividadesModelo", loControles["ewpanelActividades"]);
            Assert.Equal("ConfiguracionCertificadoModelo", loControles["ewpanelCertificadoPersonalPresentacion"]);
        }

        // The stops and the maximum line amount of the sales documents page are the company's TPV
        // settings; binding goes on to the options the company reads from SQL Server.
        [Fact]
        public void LaPaginaDeDocumentosDeVentaEnlazaLasParadasConLaConfiguracionTPV()
        {
            brinoria.empresa.Empresa loEmpresa = null;
            Control loPagina = null;

            Exception loError = EnHiloUI(() =>
            {
                loEmpresa = new brinoria.empresa.Empresa("01");
                loEmpresa._Load();
                var loDocumentos = new brinoria.empresa.UserControls.EmpresaPaginaDocumentosVentas(loEmpresa);
                loPagina = loDocumentos;
                loDocumentos._Binding();
            });

            Assert.Contains("_GetOpcEmpMemory", loError.StackTrace);
            foreach (var loControl in new[] { ("spImpMaxLin", "Value"), ("chParaCant", "Checked"), ("chParaPrecio", "Checked"), ("chParaDescuen", "Checked") })
                Assert.Same(loEmpresa._ConfigTPV, ((Control)Campo(loPagina, loControl.Item1)).DataBindings[loControl.Item2].DataSource);
        }

        // Usuario._Show_Gestion_Accesos -> new frmAccesosPantalla(screen, description): the access
        // levels offered are the four of the enum, once each, before the users are read.
        [Fact]
        public void LosAccesosDeUnaPantallaOfrecenCadaNivelUnaVez()
        {
            Exception loError = ConstruirHastaElUsuario(out brinoria.usuario.Forms.frmAccesosPantalla loAccesos, "ARTICULO", "Artículos");

            Assert.IsType<NullReferenceException>(loError);
            var loNiveles = (System.Collections.IEnumerable)((DataGridViewComboBoxColumn)Campo(loAccesos, "colAcceso")).DataSource;
            Assert.Equal(new[] { "0 Denegado", "1 SoloLectura", "2 Completo", "3 BajaSuscripcion" },
                loNiveles.Cast<object>().Select(o => o.GetType().GetProperty("Valor").GetValue(o) + " " + o.GetType().GetProperty("Nombre").GetValue(o)));
        }
    }
}
