using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using Xunit;
using Xunit.Abstractions;

namespace Tests.GardenixFactucert
{
    /// <summary>
    /// Classes of the certified-invoicing add-on written since the first commit, against the
    /// program's screens and documents that use them. Statements are
    /// captured and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class FactucertEstadoYBannerTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cComunes = DB.DbComunes;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_empresa", "wc_any", "wl_sii", "wd_periodoini", "wc_usuario", "wl_normal", "wo_lotesconfig", "wc_point", "wc_separator" }.ToDictionary(v => v, v => EW_GLOBAL._GetVariable(v));
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly bool _lMostrarMensajes = EW_GLOBAL._lMostrarMensajes;
        private readonly List<KeyDiccionarioLenCampos> _lstLongitudes = new List<KeyDiccionarioLenCampos>();
        private readonly gardenix.factucert.Negocio.Enums.BannerInformativo _eBanner = gardenix.factucert.factucert.eBanner;

        public FactucertEstadoYBannerTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "FACTUCERT", "[FACT01].dbo." } };
            DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodoini", new DateTime(2024, 1, 1));
            sage._50.main_s50.RegisterTypesDependencyInjector();
            // The session a document is built in (as the document screens' tests give it).
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            EW_GLOBAL.ValorEnClave_VarGlob("wl_normal", true);
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            var loLongitudes = DiccionarioFactory.GetDiccionarioLenCampos();
            foreach (KeyDiccionarioLenCampos leCampo in Enum.GetValues(typeof(KeyDiccionarioLenCampos)))
                if (!loLongitudes.TryGetValue(leCampo, out int lnLongitud))
                {
                    loLongitudes.SetValue(leCampo, 10);
                    _lstLongitudes.Add(leCampo);
                }
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._lMostrarMensajes = _lMostrarMensajes;
            _lstLongitudes.ForEach(l => DiccionarioFactory.GetDiccionarioLenCampos().Remove(l));
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            gardenix.factucert.factucert.eBanner = _eBanner;
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        /// <summary>
        /// The company with certified invoicing active in the Basque territory (3), without the SII;
        /// the company, read from no database, has no period (DateTime.MinValue), which the
        /// registration date falls in.
        /// </summary>
        private static void EmpresaCertificada()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._Empresa._Addons["FACTUCERT"] = new ConfigFactuCert { _Activar = true, _Territorio = 3, _Fec_Alta = DateTime.MinValue };
            EW_GLOBAL.ValorEnClave_VarGlob("wl_sii", false);
        }

        // 1. An entry opened by its number (frmInd -> frmAsientos._Init -> LoadAsiento) is loaded
        // before its form shows: the add-on still puts its submission-state label in place of the
        // form's SII label (inside the form's content panel), on the entry's own form.
        [Fact]
        public void AsientoCargadoAntesDeMostrarSuPantalla_LlevaLaEtiquetaDeEstadoDeEnvio()
        {
            EmpresaCertificada();
            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                using (var loPantalla = new brinoria.formul.FormBase())
                {
                    var loPanel = new Panel { Name = "ewPanelContenido" };
                    var loEtiquetaSII = new brinoria.objetos.lblEstadoSII { Name = "lblEstadoSII" };
                    loPanel.Controls.Add(loEtiquetaSII);
                    loPantalla.Controls.Add(loPanel);
                    var loAsiento = new brinoria.contabilidad.Asientos();
                    loAsiento._oForm = loPantalla;
                    var loExtension = new ExtensionAsientos { _Documento = loAsiento };

                    loExtension._New();

                    return loPanel.Controls.OfType<gardenix.factucert.Visual.UserControls.ewLblEstado_140_240>().Count();
                }
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(1, loResultado.Estado);
        }

        // 14. The invoicing dialog (frmImpAlb with frmImpAlbFactuCert) of an invoice: the panel's data,
        // which its agreements tab edits, are the invoice's own add-on data, which the dialog saves
        // on accepting (frmImpAlbFactuCert.5: loDocumento._Addons["FACTUCERT"]._DatosAdicionales._Save).
        [Fact]
        public void DialogoDeFacturar_ElAcuerdoEntradoEsElQueGuardaLaFactura()
        {
            EW_GLOBAL._Empresa = null;
            var loFactura = new brinoria.docsven.obveVanFRA { _Empresa = "01", _Numero = "1", _Letra = "A" };
            var loExtension = new ExtensionFacturaVenta { _Documento = loFactura };
            loFactura._Addons["FACTUCERT"] = loExtension;
            EmpresaCertificada();
            var loPanel = new gardenix.factucert.Visual.UserControls.DatosFacturarAlbaran();

            loPanel._Documento = loFactura;
            loPanel._DatosAdicionalesFacturarAlbaran._ModAutoriz = "AUT-1";

            Assert.Equal("AUT-1", ((DatosAdicionalesFacturarAlbaran)loExtension._DatosAdicionales)._ModAutoriz);
        }

        // 15. The add-on's banner in the main window: painted again after the add-on cleared its
        // warning (factucert._ClearBannerWarning, then _BannerWarning), there is one, and with no error
        // nor incidence on the terminal (FunctionsFactuCert.EvaluarBanner: eBanner Vacio) it is hidden.
        [Fact]
        public void BannerVerifactu_UnoSoloYOcultoSinIncidencias()
        {
            gardenix.factucert.factucert.eBanner = gardenix.factucert.Negocio.Enums.BannerInformativo.Vacio;
            // Showing the main window finishes the login (After_Login), which the tests after this
            // one must not inherit: with it, the program's messages come in the touch box.
            bool llLogin = brinoria.@global.EW_GLOBAL._lLoginFinalizado;
            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                // The window is left to the step, which disposes the windows it leaves open.
                var loPrincipal = new sage._50.Forms.frmPrincipal(true);
                using (var loTimer = new Timer { Interval = 300 })
                {
                    // The main window shows; what it asks on the way (the session has no user row) is closed.
                    loTimer.Tick += (s, e) =>
                    {
                        foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => f != loPrincipal && f.Visible).ToList())
                            loVentana.Close();
                    };
                    loTimer.Start();
                    // Under Mono its animated logo fails (GDI+ gives the first frame's delay alone),
                    // and its options read the session's user, whose row only the database holds.
                    try { loPrincipal.Show(); } catch (ArgumentOutOfRangeException) { } catch (NullReferenceException) { }
                    loTimer.Stop();
                    Control loMenu = loPrincipal.Controls.Find("ewpanelMenu", true).Single();
                    loMenu.Visible = true;
                    foreach (int i in new[] { 1, 2 })
                    {
                        var loBanner = new gardenix.factucert.PanelAviso(gardenix.factucert.PanelAviso.TipoAviso.Error);
                        loBanner.PintaBanner();
                        loBanner.VisibilidadBanner();
                    }
                    var laBanners = loMenu.Controls.OfType<gardenix.factucert.PanelAviso>().ToList();
                    return new object[] { laBanners.Count, laBanners.Any(b => b.Visible) };
                }
            }, false);
            brinoria.@global.EW_GLOBAL._lLoginFinalizado = llLogin;
            Tests.Brinoria.VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Equal(new object[] { 1, false }, (object[])loResultado.Estado);
        }

        // 17. Loading an invoice (obveVanFRA._Load) runs the add-on's load before its header is read
        // (no date yet): no incidence of the add-on is reported (a document with no screen keeps its
        // messages in _Mensaje_Error).
        [Fact]
        public void CargarUnaFactura_ElAddonNoDaIncidencia()
        {
            EW_GLOBAL._Empresa = null;
            var loFactura = new brinoria.docsven.obveVanFRA { _Empresa = "01" };
            loFactura._Addons["FACTUCERT"] = new ExtensionFacturaVenta { _Documento = loFactura };
            EmpresaCertificada();

            loFactura._Load("01", "1", "A");

            _oSalida.WriteLine("Mensaje: " + loFactura._Mensaje_Error);
            Assert.DoesNotContain("del addon FACTUCERT", loFactura._Mensaje_Error);
        }

        // frmEntregasCuentaFactuCert: the payments on account of a till delivery note certified as a
        // ticket, with no invoice number yet, opened with full access: the grid and the delete
        // button, which the screen locks, are unlocked so the payments can be removed.
        [Fact]
        public void EntregasDeUnAlbaranTpvCertificadoSinFactura_SePuedenBorrar()
        {
            EW_GLOBAL._Empresa = null;
            var loAlbaran = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "1" };
            loAlbaran._Cabecera._Tipo_Doc = 2;
            var loExtension = new ExtensionAlbaranVenta { _Documento = loAlbaran };
            loAlbaran._Addons["FACTUCERT"] = loExtension;
            EmpresaCertificada();
            loExtension._DatosAdicionales._TipoCert = gardenix.factucert.Negocio.Enums.TipoDocCrearFactura.Certificada;
            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                using (var loPantalla = new brinoria.formul.Forms.frmEntregasCuenta { _Documento = loAlbaran })
                {
                    // A user with full access to the screen.
                    loPantalla._NivelAcceso = brinoria.formul._TiposAccesosPantalla.Completo;
                    new gardenix.factucert.Visual.Forms.frmEntregasCuentaFactuCert(loPantalla)._Init();
                    var loBoton = loPantalla._FindControl("ewbuttonBorrarEntregas");
                    var loGrid = (DataGridView)loPantalla._FindControl("ewgridEntregas");
                    // Locked as the screen locks a read-only document (Form_BloquearControles).
                    loBoton.Enabled = false;
                    loGrid.ReadOnly = true;
                    // The screen is shown (its access, read from SQL Server, is the one set above).
                    typeof(Form).GetMethod("OnShown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(loPantalla, new object[] { EventArgs.Empty });
                    return new[] { loBoton.Enabled, loGrid.ReadOnly };
                }
            });
            Tests.Brinoria.VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new[] { true, false }, (bool[])loResultado.Estado);
        }

        // btBrowBorrador (the add-on's tab of a till sale): the user sets the type selector to
        // ticket and then back to delivery note: the drafts lookup lists draft invoices again.
        [Fact]
        public void BorradoresDelTpv_AlVolverDeTicketAAlbaran_SeBuscanFacturas()
        {
            EW_GLOBAL._Empresa = null;
            var loAlbaran = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "1" };
            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                using (var loPantalla = new brinoria.formul.FormBase())
                {
                    var loSelector = new brinoria.tpv.txtSelTipoDoc { Name = "txtSelTipoDoc" };
                    var loBoton = new gardenix.factucert.Visual.UserControls.btBrowBorrador { _Documento = loAlbaran };
                    loPantalla.Controls.Add(loSelector);
                    loPantalla.Controls.Add(loBoton);
                    loAlbaran._Cabecera._Tipo_Doc = 1;
                    loSelector._Codigo = "1";
                    loBoton._Refresh();
                    string lcTabla = loBoton._Tabla;
                    loAlbaran._Cabecera._Tipo_Doc = 2;
                    loSelector._Codigo = "2";
                    loBoton._Refresh();
                    return new[] { lcTabla, loBoton._Tabla };
                }
            });
            Tests.Brinoria.VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new[] { "FCTICKETS", "FCFACTUVEN" }, (string[])loResultado.Estado);
        }
    }
}
