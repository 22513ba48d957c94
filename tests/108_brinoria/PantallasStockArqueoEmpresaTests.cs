using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
