using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using Tests.Brinoria;
using Xunit;
using Xunit.Abstractions;

namespace Tests.GardenixFactucert
{
    /// <summary>
    /// The add-on's screens (Visual/Forms) on plain input, as the add-on binds them to the
    /// program's screens (factucert._BindForm). Statements are captured at DB._SQLEXEC_Before;
    /// those the test answers go on to the query cache, the rest are cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class FactucertFormulariosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<KeyValuePair<string, DataTable>> _lstRespuestas = new List<KeyValuePair<string, DataTable>>();
        private readonly List<string> _lstEnCache = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cComunes = DB.DbComunes;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly bool _lMostrarMensajes = EW_GLOBAL._lMostrarMensajes;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        // The add-on's installed systems, which it keeps once read for the company group.
        private static readonly FieldInfo[] _aCacheSistemas = new[] { "_eSistemasCertiticacionInstalados", "_cGrupo" }
            .Select(c => typeof(gardenix.factucert.FACTUCERT).GetField(c, BindingFlags.Static | BindingFlags.NonPublic)).ToArray();
        private readonly object[] _aSistemas = _aCacheSistemas.Select(f => f.GetValue(null)).ToArray();
        private readonly ConfigFactuCert _oConfig = new ConfigFactuCert { _Activar = true, _Sistema = (int)SistemasFacturacionCertificada.Requerido, _Fec_Alta = DateTime.MinValue };

        public FactucertFormulariosTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "FACTUCERT", "[FACT01].dbo." }, { "TPV", "[TPV2024].dbo." } };
            DB.DbComunes = "COMU0001";
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wc_usuario", "SAGESYSTEM");
            Global("wo_lotesconfig", new LotesConfig());
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            Global("wc_moneda", "EUR");
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", DateTime.Today);
            // The company works without invoice series (Empresa/Documentos: series de facturas).
            Global("wl_serfact", false);
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            // Certified invoicing (NO VERI*FACTU) active; the company, read from no database, has no
            // period (DateTime.MinValue), which the registration date falls in.
            new gardenix.factucert.RegisterTypesAddon().RegisterTypes();
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._Empresa._Addons["FACTUCERT"] = _oConfig;
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstEnCache.ForEach(s => MemoryCache.Default.Remove(s));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Moneda = _oMoneda;
            EW_GLOBAL._lMostrarMensajes = _lMostrarMensajes;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            for (int i = 0; i < _aCacheSistemas.Length; i++) _aCacheSistemas[i].SetValue(null, _aSistemas[i]);
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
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
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _lstRespuestas.FirstOrDefault(r => lcSql.Contains(r.Key)).Value;
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
                lock (_lstEnCache) _lstEnCache.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        // The configuration's "use the Sage certificate?" dialog (FactuCerUserControlConfig:
        // ewcheckboxCert_Sage_CheckedChanged reads _Acciones) closed with its window's close box,
        // which answers Cancel: the answer is No, so the certificate is not taken as accepted.
        [Fact]
        public void CertificadoSage_CerradoConLaCruz_RespondeNo()
        {
            // The step's timer closes the dialog as the close box does (DialogResult Cancel).
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loDialogo = new gardenix.factucert.Visual.Forms.frmCertificadoSage())
                {
                    loDialogo._ShowDialog();
                    return loDialogo._Acciones;
                }
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal("No", loResultado.Estado);
        }

        // A customer's delivery on account invoiced from its invoice-date dialog, in a company
        // without invoice series (so the add-on keeps no certification data for it): the dialog
        // opens with the add-on bound and its OK goes through.
        [Fact]
        public void FechaFacturaVenta_SinSeriesDeFactura_SeAbreYSeAcepta()
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new brinoria.docsven.Forms.frmFechaFacturaVenta())
                {
                    loForm._Entrega = new brinoria.ewbase.EntregasFactura.Entrega();
                    loForm._FechaFactura = DateTime.Today;
                    loForm._SerieDefecto = "";
                    // As the add-on binds it to the screen while it loads (factucert._BindForm).
                    new gardenix.factucert.Visual.Forms.frmFechaFacturaVentaFactuCert(loForm);
                    loForm.Show();
                    Application.DoEvents();
                    ((Button)loForm.Controls.Find("btDocAceptar1", true).Single()).PerformClick();
                    return null;
                }
            }, false);
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
        }

        // A voucher opened on its own (Vales._Show, from the vouchers' maintenance), with no ticket
        // behind it: the voucher form opens with the add-on bound.
        [Fact]
        public void Vale_SinTicket_SeAbre()
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new brinoria.tpv.Forms.frmVales())
                {
                    loForm._Vales = new brinoria.tpv.Vales();
                    loForm.Show();
                    Application.DoEvents();
                    new gardenix.factucert.Visual.Forms.frmValesFactuCert(loForm);
                    return null;
                }
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
        }

        // Posting a purchase invoice of 1/3/2024 with a self-billed invoice in a non-certifiable
        // series, under NO VERI*FACTU (the add-on's accept checks, frmFacturaCompraCalculoVencimientosFactuCert):
        // the self-billed invoice is not certified, so its date need not be today's.
        [Fact]
        public void AutofacturaNoCertificada_DeOtraFecha_SeContabiliza()
        {
            Responder("MODIDFIS", "CUENTA,ID_FISCAL", new object[] { "43000001", (int)brinoria.contabilidad.TipoIdentificacionFiscal.NIF });
            Responder("dbo.CLIENTES WHERE", "CODIGO,CIF", new object[] { "43000001", "B12345678" });
            Responder("fcletras", "no_cert", new object[] { true });
            // The company's period and its customer for self-billed invoices (Empresa/Documentos/Compras).
            var loCampos = (Dictionary<string, brinoria.ewbase.ewCampo>)VentanaPrograma.Campo(EW_GLOBAL._Empresa, "_lisCampos");
            loCampos["PERIODOINI"] = new brinoria.ewbase.ewCampo(new DateTime(2024, 1, 1));
            loCampos["PERIODOFIN"] = new brinoria.ewbase.ewCampo(DateTime.Today);
            ((Dictionary<string, brinoria.ewbase.ewCampo>)VentanaPrograma.Campo(EW_GLOBAL._Empresa, "_lisCamposFACTUCNF"))["CLIENTEAUT"] = new brinoria.ewbase.ewCampo((object)"43000001");
            var loFactura = new brinoria.docscompra.ewDocCompraFACTURA();
            loFactura._Cabecera._FechaFac = new DateTime(2024, 3, 1);

            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new brinoria.docscompra.Forms.frmFacturaCompraCalculoVencimientos())
                {
                    // (The screen's pieces hold no constructor that runs its designer code.)
                    typeof(brinoria.docscompra.Forms.frmFacturaCompraCalculoVencimientos).GetMethod("InitializeComponent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, null);
                    loForm._Documento = loFactura;
                    new gardenix.factucert.Visual.Forms.frmFacturaCompraCalculoVencimientosFactuCert(loForm);
                    ((CheckBox)loForm._FindControl("ewchkCrearAutofactura")).Checked = true;
                    ((brinoria.txtbox.txtSerieAutoFacturaCompras)loForm._FindControl("txtSerieAutoFactura"))._Codigo = "N";
                    // The accept button's checks, which the add-on's handler joins.
                    return typeof(brinoria.objetos.ewbutton).GetMethod("_Validaciones_ewButton", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(loForm._FindControl("btDocAceptar1"), null);
                }
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(true, loResultado.Estado);
        }
    }
}
