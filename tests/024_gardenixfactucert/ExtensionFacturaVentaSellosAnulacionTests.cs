using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using Tests.Brinoria;
using Xunit;
using Xunit.Abstractions;

namespace Tests.GardenixFactucert
{
    /// <summary>
    /// Certified invoicing's sales invoice: the invoicing
    /// dialog's panel, the invoice's stamps, a cancelled invoice's print, the void of a certified
    /// invoice, the certification log of its modification and re-certification, and the banner's
    /// place. Statements are captured and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class ExtensionFacturaVentaSellosAnulacionTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstEnCache = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cComunes = DB.DbComunes;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly brinoria.interficies.Diccionario.IDiccionarioTabla _dicCfgFact = EW_GLOBAL._diccionarioCfgFact;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_empresa", "wc_any", "wd_periodoini", "wl_sii", "wl_serFact", "wc_usuario", "wl_normal", "wo_lotesconfig", "wc_point", "wc_separator" }.ToDictionary(v => v, v => EW_GLOBAL._GetVariable(v));
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly bool _lMostrarMensajes = EW_GLOBAL._lMostrarMensajes;
        private readonly gardenix.factucert.Negocio.Enums.BannerInformativo _eBanner = gardenix.factucert.factucert.eBanner;
        private readonly List<KeyDiccionarioLenCampos> _lstLongitudes = new List<KeyDiccionarioLenCampos>();
        // The add-on's installed systems, which it keeps once read for the company group.
        private static readonly FieldInfo[] _aCacheSistemas = new[] { "_eSistemasCertiticacionInstalados", "_cGrupo" }
            .Select(c => typeof(gardenix.factucert.FACTUCERT).GetField(c, BindingFlags.Static | BindingFlags.NonPublic)).ToArray();
        private readonly object[] _aSistemas = _aCacheSistemas.Select(f => f.GetValue(null)).ToArray();

        public ExtensionFacturaVentaSellosAnulacionTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "FACTUCERT", "[FACT01].dbo." } };
            DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodoini", new DateTime(2024, 1, 1));
            sage._50.main_s50.RegisterTypesDependencyInjector();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            EW_GLOBAL.ValorEnClave_VarGlob("wl_normal", true);
            EW_GLOBAL.ValorEnClave_VarGlob("wl_serFact", true);
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            EW_GLOBAL._lMostrarMensajes = false;
            EW_GLOBAL._Empresa = null;
            // The field lengths a document is built with.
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
            EW_GLOBAL._diccionarioCfgFact = _dicCfgFact;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._lMostrarMensajes = _lMostrarMensajes;
            _lstLongitudes.ForEach(l => DiccionarioFactory.GetDiccionarioLenCampos().Remove(l));
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            gardenix.factucert.factucert.eBanner = _eBanner;
            for (int i = 0; i < _aCacheSistemas.Length; i++) _aCacheSistemas[i].SetValue(null, _aSistemas[i]);
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = DB._UsamosCache() && tcSql.StartsWith("SELECT TOP 1 no_cert FROM [FACT01].dbo.fcletras");
            if (tlOk)
            {
                var ldt = new System.Data.DataTable();
                ldt.Columns.Add("no_cert", typeof(bool));
                ldt.Rows.Add(false);
                System.Runtime.Caching.MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
                _lstEnCache.Add(tcSql);
            }
        }

        /// <summary>The company with certified invoicing active (TicketBai: active whatever the date).</summary>
        private static void EmpresaCertificada()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._Empresa._Addons["FACTUCERT"] = new ConfigFactuCert { _Activar = true, _Sistema = 1, _Territorio = 3, _Fec_Alta = DateTime.MinValue };
            EW_GLOBAL.ValorEnClave_VarGlob("wl_sii", false);
        }

        /// <summary>An invoice with the add-on's extension, as the add-on gives it (built before the company).</summary>
        private static ExtensionFacturaVenta Factura(brinoria.docsven.obveVanFRA toFactura = null)
        {
            var loFactura = toFactura ?? new brinoria.docsven.obveVanFRA { _Empresa = "01", _Numero = "       1", _Letra = "A " };
            var loExtension = new ExtensionFacturaVenta { _Documento = loFactura };
            loFactura._Addons["FACTUCERT"] = loExtension;
            EmpresaCertificada();
            return loExtension;
        }

        private bool LogCertificacion()
        {
            lock (_lstSql) return _lstSql.Any(s => s.Contains("insert into [FACT01].dbo.fcregcert"));
        }

        // 117.3: invoicing a delivery note with certified invoicing on, the dialog (frmImpAlb with
        // frmImpAlbFactuCert) takes the certification panel as an add-on tab, and the add-on finds
        // its kind-of-invoice box.
        [Fact]
        public void DialogoDeFacturar_AcogeElPanelDeCertificacion()
        {
            var loAlbaran = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "1" };
            loAlbaran._Addons["FACTUCERT"] = new ExtensionAlbaranVenta { _Documento = loAlbaran };
            EmpresaCertificada();
            EW_GLOBAL._diccionarioCfgFact = brinoria.@global.Diccionarios.DiccionarioTablaFactory.CreateDiccionarioTabla(brinoria.@global.Diccionarios.DiccionarioTablaFactory.KeyDiccionarioTabla.CfgFact, "01");

            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loDialogo = new brinoria.docsven.frmImpAlb(loAlbaran, brinoria.docsven.frmImpAlb.CargaTipoFormulario.AlbaranVentaTPV))
                using (var loComplemento = new gardenix.factucert.Visual.Forms.frmImpAlbFactuCert(loDialogo))
                    return VentanaPrograma.Campo(loComplemento, "_txtTipoCrearFactura") != null;
            }, false);
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(true, loResultado.Estado);
        }

        // 117.4: a modified certified invoice (frmModifDocuCertifVerifactu, the terminal-withdrawal
        // notice) leaves its entry in the certification log, here its failure (no signing certificate).
        [Fact]
        public void ModificacionDeFacturaCertificada_QuedaEnElRegistroDeCertificacion()
        {
            ExtensionFacturaVenta loExtension = Factura();
            var loRegistro = new RegistroModFactura();
            foreach (string lcCampo in new[] { "_ModifDocuCertifVerifactu", "_ModifDocuCertifVerifactuDatosIniciales" })
                typeof(RegistroModFactura).GetField(lcCampo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loRegistro, new ModifDocuCertifVerifactu { Documento = "A        1" });

            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() => loExtension._CertificarModificacionFactura(loRegistro, false));
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Equal(false, loResultado.Estado);
            Assert.True(LogCertificacion());
        }

        // 121.1: a batch send that ends with the open invoice among those sent refreshes its stamps
        // as frmDocVentaTpvFactuCert does (through dynamic): the invoice's data are read again.
        [Fact]
        public void EnvioTerminado_RefrescaLosSellosDeLaFactura()
        {
            ExtensionFacturaVenta loExtension = Factura();
            object loLeidos = loExtension._DatosAdicionales;
            lock (_lstSql) _lstSql.Clear();

            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                ((dynamic)loExtension)._RefrescarSellos("01", "A        1", "A ");
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            lock (_lstSql) Assert.Contains(_lstSql, s => s.Contains("FCFACTUVEN"));
        }

        // 121.2: a cancelled invoice's print (obveVanFraAnulada carries the invoice's extension)
        // gets the certification variables and the ANULADA mark.
        [Fact]
        public void FacturaAnulada_SeImprimeConLaMarcaDeAnulada()
        {
            ExtensionFacturaVenta loExtension = Factura(new obveVanFraAnulada { _Empresa = "01" });

            Dictionary<string, object> loFiltros = loExtension._Obtener_Filtros_SageReports();

            Assert.Contains(loFiltros.Values, f => f is AnuladaFilter);
        }

        // 121.3: a certified invoice voided from the sales screen ("Anular": its void XML signed, the
        // flags set as frmDocVentaTpvFactuCert sets them) and then removed: the extension acts on it.
        // With no invoice lines here the cancelled invoice's record can't be built: the removal
        // stops and the failed void is logged.
        [Fact]
        public void FacturaAnulada_AlBorrarlaSeRegistraLaAnulacion()
        {
            ExtensionFacturaVenta loExtension = Factura();
            var loFactura = (brinoria.docsven.obveVanFRA)loExtension._Documento;
            loExtension._lAnularFacturaCertificada = true;
            loExtension._oParametrosGenerarXmlAnulacionFirmar = new gardenix.fendezo.Negocio.Clases.ParamGenerarXmlAnulacionFirmar { _Huella = "H", _Firma = "F" };

            // The cancelled invoice is a document built in the session (its company's till settings).
            EW_GLOBAL._Empresa._ConfigTPV = new brinoria.empresa.Empresa.ConfigTPV("01");

            // Its series is a certified one (FCLETRAS.NO_CERT), answered from the program's query cache.
            DB._SetTimeCacheTo(1);
            VentanaPrograma.Resultado loResultado;
            try { loResultado = VentanaPrograma.Abrir(() => loFactura._Delete()); }
            finally
            {
                DB._SetTimeCacheTo(0);
                _lstEnCache.ForEach(c => System.Runtime.Caching.MemoryCache.Default.Remove(c));
            }
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Equal(false, loResultado.Estado);
            Assert.True(LogCertificacion());
            lock (_lstSql) Assert.DoesNotContain(_lstSql, s => s.Contains("c_factvana"));
        }

        // 121.4: re-certifying an invoice after its additional data change (frmDatosModificacionFactura)
        // leaves its entry in the certification log, here its failed validation.
        [Fact]
        public void ReCertificarFactura_QuedaEnElRegistroDeCertificacion()
        {
            ExtensionFacturaVenta loExtension = Factura();
            string lcMensaje = null;

            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() => loExtension._ReCertificar(out lcMensaje));
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Equal(false, loResultado.Estado);
            Assert.True(LogCertificacion());
        }

        // 121.5: the add-on's banner in the main window leaves the visible title-menu items (exit,
        // help, user) uncovered, as the main window's own warnings do (its height follows its
        // contents here: the warning panel sizes itself).
        [Fact]
        public void BannerVerifactu_NoTapaElMenuDelTitulo()
        {
            gardenix.factucert.factucert.eBanner = gardenix.factucert.Negocio.Enums.BannerInformativo.Error;
            EmpresaCertificada();
            bool llLogin = EW_GLOBAL._lLoginFinalizado;
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                var loPrincipal = new sage._50.Forms.frmPrincipal(true);
                using (var loTimer = new Timer { Interval = 300 })
                {
                    loTimer.Tick += (s, e) =>
                    {
                        foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => f != loPrincipal && f.Visible).ToList())
                            loVentana.Close();
                    };
                    loTimer.Start();
                    try { loPrincipal.Show(); } catch (ArgumentOutOfRangeException) { } catch (NullReferenceException) { }
                    loTimer.Stop();
                    Control loPanel = loPrincipal.Controls.Find("ewpanelMenu", true).Single();
                    var loMenu = (MenuStrip)loPanel.Controls.Find("ewmenuTitulo", true).Single();
                    loPanel.Visible = loMenu.Visible = true;
                    var loBanner = new gardenix.factucert.PanelAviso(gardenix.factucert.PanelAviso.TipoAviso.Error);
                    loBanner.PintaBanner();
                    int lnMenu = loMenu.Items.Cast<ToolStripItem>().Where(i => i.Visible).Min(i => loMenu.Left + i.Bounds.Left);
                    return loBanner.Right <= lnMenu;
                }
            }, false);
            EW_GLOBAL._lLoginFinalizado = llLogin;
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Equal(true, loResultado.Estado);
        }
    }
}
