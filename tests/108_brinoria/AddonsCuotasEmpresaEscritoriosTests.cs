using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Through the screens: the add-ons screen's cards, the fee concept screen, the
    /// company's stock and e-invoice pages and the desktop selector. Statements that would reach
    /// SQL Server are cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class AddonsCuotasEmpresaEscritoriosTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly string _cComunesAnterior = DB.DbComunes;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_point", "wc_separator", "wc_usuario", "wc_venta", "wc_envventas" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));

        public AddonsCuotasEmpresaEscritoriosTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Cancelar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            // The session's user as the start builds it (SAGESYSTEM, the program's own user, is
            // taken without reading its row).
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Cancelar;
            DB._oAliasDB = _oAliasAnterior;
            DB.DbComunes = _cComunesAnterior;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private static void Cancelar(ref string tcSql, ref bool tlOk)
        {
            tlOk = false;
        }

        private List<Exception> Abrir(Action toAbrir)
        {
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() => { toAbrir(); return null; });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            return loResultado.Errores;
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

        // 1. The add-ons screen (oSetupAddons) puts a card per add-on of its SetupAddons, whose list
        // is read behind the licence check (given here). In the new-company wizard (selection mode)
        // the card's badge chooses the add-on, which frmEmpresaAsistente installs; on the add-ons
        // screen it installs it through the setup, whose first check (only SUPERVISOR installs)
        // reads that user's row from SQL Server.
        [Fact]
        public void LaFichaDeUnAddon_LoEligeOLoInstalaConLaConfiguracionDeAddons()
        {
            var laSetups = new List<sage._50.SetupAddons>();
            List<Exception> laErrores = Abrir(() =>
            {
                foreach (bool llSeleccion in new[] { true, false })
                {
                    var loSetup = (sage._50.SetupAddons)FormatterServices.GetUninitializedObject(typeof(sage._50.SetupAddons));
                    var ldtAddons = new DataTable();
                    foreach (string lcColumna in new[] { "bd", "nombre", "articulo", "versiomin" })
                        ldtAddons.Columns.Add(lcColumna);
                    foreach (string lcColumna in new[] { "id", "tipo", "destacado" })
                        ldtAddons.Columns.Add(lcColumna, typeof(int));
                    ldtAddons.Columns.Add("instalado", typeof(bool));
                    ldtAddons.Columns.Add("activo", typeof(bool));
                    ldtAddons.Rows.Add("CRM", "Gestión de clientes", "", "", 7, 2, 1, false, false);
                    typeof(sage._50.SetupAddons).GetField("_dtAddons", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loSetup, ldtAddons);
                    loSetup._lCargaFinalizada = true;
                    loSetup._ComprobacionesPrevias = true;
                    laSetups.Add(loSetup);
                    using (var loPantalla = new sage._50.UserControls.oSetupAddons { _ModoSeleccion = llSeleccion, _oControlAddons = loSetup })
                    {
                        loPantalla._Refresh();
                        Controles(loPantalla).OfType<sage._50.UserControls.ctAddon>().Single()._Instalar();
                    }
                }
            });

            Assert.Equal(new Dictionary<int, string> { { 7, "Gestión de clientes" } }, laSetups[0]._DicAddonsSeleccionados);
            Assert.Contains("sage._50.SetupAddons.Control_Usuario", Assert.Single(laErrores).StackTrace);
        }

        // 2. The fee concept screen (frmConceptoCuota) binds its article, account, VAT type and
        // successive-tract boxes both ways to the concept, which fee invoicing reads (the article
        // box reads the article from SQL Server, so the other three are typed here).
        [Fact]
        public void LaPantallaDeConceptosDeCuotas_GuardaEnElConceptoLoQueSeEscribe()
        {
            // The company's sales accounts, which the login leaves in globals (the account box offers them).
            EW_GLOBAL.ValorEnClave_VarGlob("wc_venta", "7000000");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_envventas", "7050000");
            var loConcepto = new brinoria.cliente.ConceptoCuota();
            Assert.Empty(Abrir(() =>
            {
                loConcepto._InicializarFormMante();
                using (var loForm = (Form)loConcepto._FormMante)
                {
                    loForm.Show();
                    foreach (var loValor in new[] { ("txtCuenta", "7050000"), ("txtTipoIva", "03") })
                    {
                        var loCaja = (brinoria.txtbox.UserControls.ewtxtcodlabel)loForm.Controls.Find(loValor.Item1, true)[0];
                        loCaja._Codigo = loValor.Item2;
                        loCaja.DataBindings["_Codigo"].WriteValue();
                    }
                    var loTracto = (CheckBox)loForm.Controls.Find("ckOperacionTractoSucesivo", true)[0];
                    loTracto.Checked = true;
                    loTracto.DataBindings["Checked"].WriteValue();
                }
            }));

            Assert.Equal(new object[] { "7050000", "03", true }, new object[] { loConcepto._Cuenta, loConcepto._TipoIva, loConcepto._OperacionTractoSucesivo });
        }

        // Shows a page of the company screen on a window and binds it, as frmEmpresa does, to the
        // company with the settings given ("table.FIELD", read from SQL Server when it loads);
        // toUsar works on the page's controls, by name, while it is shown.
        private brinoria.empresa.Empresa PaginaEmpresa(Func<brinoria.empresa.Empresa, brinoria.formul.UserControls.PaginaManteBase> toPagina, Dictionary<string, object> tdicCampos, Action<Func<string, Control>> toUsar)
        {
            brinoria.empresa.Empresa loEmpresa = null;
            Assert.Empty(Abrir(() =>
            {
                loEmpresa = new brinoria.empresa.Empresa("01");
                loEmpresa._Load();
                foreach (KeyValuePair<string, object> loCampo in tdicCampos)
                {
                    string[] laCampo = loCampo.Key.Split('.');
                    var ldicCampos = (Dictionary<string, brinoria.ewbase.ewCampo>)typeof(brinoria.empresa.Empresa).GetField("_lisCampos" + laCampo[0], BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loEmpresa);
                    ldicCampos[laCampo[1]] = new brinoria.ewbase.ewCampo { _OldVal = loCampo.Value, _NewVal = loCampo.Value };
                }
                using (var loVentana = new Form())
                {
                    brinoria.formul.UserControls.PaginaManteBase loPagina = toPagina(loEmpresa);
                    loVentana.Controls.Add(loPagina);
                    loVentana.Show();
                    loPagina._Binding();
                    toUsar(c => loPagina.Controls.Find(c, true)[0]);
                }
            }));
            return loEmpresa;
        }

        // 3. The company's stock page shows and sets the stock settings the documents read
        // (selling without stock, productive escandallo, maximum type, default valuation) and
        // binds the manufacturing warehouse (whose box checks the warehouse in SQL Server).
        [Fact]
        public void LaPaginaDeStocks_EnlazaLaConfiguracionDeStockDeLaEmpresa()
        {
            var laValores = new List<object>();
            brinoria.empresa.Empresa loEmpresa = PaginaEmpresa(e => new brinoria.empresa.UserControls.EmpresaPaginaStocks(e),
                new Dictionary<string, object> { { "FLAGS.STOCK", true }, { "FLAGS.ESCAN_PRODUC", true }, { "FLAGS.TIPO_MAX", 2 }, { "FLAGS.VALORA", 3 } }, c =>
                {
                    laValores.AddRange(new object[] { ((CheckBox)c("ewcheckboxNoVenderNoStock")).Checked, ((CheckBox)c("ewcheckboxCalculoStockEscandall")).Checked,
                        ((NumericUpDown)c("spTipoMax")).Value, c("cmbValoracion").Text, c("txtAlmacenFabricacion").DataBindings["_Codigo"].BindingMemberInfo.BindingField });
                    var loValoracion = (ComboBox)c("cmbValoracion");
                    loValoracion.SelectedValue = 2;
                    loValoracion.DataBindings[0].WriteValue();
                });

            Assert.Equal(new object[] { true, true, 2m, "P.M. Compra", "_AlmacenFabricacion" }, laValores);
            Assert.Equal(2, loEmpresa._StValoracion);
        }

        // 4. The company's e-invoice page shows and sets the defaults that signing, printing and
        // payment read: format, platform, .xsig, the e-mail text and the bank account.
        [Fact]
        public void LaPaginaDeFacturaElectronica_EnlazaLosValoresPorDefectoDeLaEmpresa()
        {
            var laValores = new List<object>();
            brinoria.empresa.Empresa loEmpresa = PaginaEmpresa(e => new brinoria.empresa.UserControls.EmpresaPaginaFacturacionFacturae(e),
                new Dictionary<string, object> { { "CFGFACT.EF_FORMAT", "4" }, { "CFGFACT.EF_PLATAFO", 3 }, { "CFGFACT.EF_XSIG", true }, { "CFGFACT.EF_EMAIL", "Adjuntamos la factura." }, { "CFGFACT.IBAN", "ES91" }, { "CFGFACT.CUENTAIBAN", "21000418450200051332" } }, c =>
                {
                    laValores.AddRange(new object[] { c("cmbEFFormat").Text, c("cmbEFPlataforma").Text, ((CheckBox)c("ewcheckboxEXsig")).Checked, c("txtEFMail").Text, c("txtIban").Text, c("txtCuentaIban").Text });
                    foreach (var loValor in new[] { ("cmbEFFormat", (object)"3"), ("cmbEFPlataforma", 4) })
                    {
                        var loCombo = (ComboBox)c(loValor.Item1);
                        loCombo.SelectedValue = loValor.Item2;
                        loCombo.DataBindings[0].WriteValue();
                    }
                });

            Assert.Equal(new object[] { "FacturaE 3.2.2", "Propia", true, "Adjuntamos la factura.", "ES91", "21000418450200051332" }, laValores);
            Assert.Equal(("3", 4), (loEmpresa._EFFormat, loEmpresa._EFPlataforma));
        }

        // 5. The desktop selector (SelectorDesktop) lists the user's desktops (Desktop._GetDesktops,
        // whose rows SQL Server gives: one is added here) and the desktop's capture writes each one's
        // thumbnail into them (_RefreshImage), which its items show.
        [Fact]
        public void ElSelectorDeEscritorios_GuardaLaMiniaturaQueMuestranSusElementos()
        {
            string lcImagen = null;
            Assert.Empty(Abrir(() =>
            {
                var loPrincipal = (sage._50.Forms.frmPrincipal)FormatterServices.GetUninitializedObject(typeof(sage._50.Forms.frmPrincipal));
                typeof(sage._50.Forms.frmPrincipal).GetField("_nId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loPrincipal, 5);
                using (var loSelector = new brinoria.objetos.SelectorDesktop { _ControladorDesktop = new brinoria.objetos.ControladorDesktop(loPrincipal) })
                {
                    loSelector._OnRefresh();
                    var ldtEscritorios = (DataTable)VentanaPrograma.Campo(loSelector, "_dtDesktops");
                    ldtEscritorios.Columns.Add("id", typeof(int));
                    ldtEscritorios.Columns.Add("nombre");
                    DataRow loFila = ldtEscritorios.NewRow();
                    loFila["id"] = 5;
                    loFila["nombre"] = "Ventas";
                    ldtEscritorios.Rows.Add(loFila);
                    loSelector._RefreshImage(5, "iVBORw0KGgo=");
                    using (var loElemento = new brinoria.objetos.ItemSelectorDesktop(loFila, 5))
                        lcImagen = loElemento._ImageBase64;
                }
            }));

            Assert.Equal("iVBORw0KGgo=", lcImagen);
        }
    }
}
