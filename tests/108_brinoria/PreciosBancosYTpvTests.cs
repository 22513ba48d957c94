using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Prices and rates, bank accounts, the till and the documents' printing, each
    /// followed from its caller: statements are captured and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class PreciosBancosYTpvTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly brinoria.interficies.Diccionario.IDiccionarioTabla _dicCfgFact = EW_GLOBAL._diccionarioCfgFact;

        public PreciosBancosYTpvTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "TPV", "[TPV2024AB].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Global("wo_lotesconfig", new LotesConfig());
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            // The session's user (the program's own one: no row of it is read here).
            Global("wc_usuario", "SAGESYSTEM");
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            // No currency of the company is read yet: an entry reads none of its fields.
            Global("wc_moneda", "");
            EW_GLOBAL._Moneda = null;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            EW_GLOBAL._diccionarioCfgFact = _dicCfgFact;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        /// <summary>
        /// Runs a step on a UI thread under Xvfb; the messages it shows are answered with the button
        /// given (or closed), and their texts kept.
        /// </summary>
        private List<string> EnPantalla(Action toPaso, string tcBoton = "")
        {
            var loMensajes = new List<string>();
            var loHilo = new Thread(() =>
            {
                var loTimer = new System.Windows.Forms.Timer { Interval = 300 };
                loTimer.Tick += (s, e) =>
                {
                    foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        loMensajes.Add(string.Join(" ", Textos(loVentana)));
                        Button loBoton = Botones(loVentana).FirstOrDefault(b => b.Text.Replace("&", "") == tcBoton);
                        if (loBoton != null) loBoton.PerformClick(); else loVentana.Close();
                    }
                };
                loTimer.Start();
                try { toPaso(); }
                catch (Exception ex) { loMensajes.Add("error: " + (ex is TargetInvocationException ? ex.InnerException : ex)); }
                loTimer.Stop();
                // The windows the step left open on this thread are closed, so no later test finds one open.
                foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList())
                    loVentana.Dispose();
            });
            loHilo.IsBackground = true;
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(120000));
            loMensajes.ForEach(m => _oSalida.WriteLine("message: " + m));
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            return loMensajes;
        }

        private static IEnumerable<string> Textos(Control toControl)
        {
            foreach (Control loHijo in toControl.Controls)
            {
                if (!string.IsNullOrWhiteSpace(loHijo.Text) && !(loHijo is Button))
                    yield return loHijo.Text.Trim();
                foreach (string lcTexto in Textos(loHijo))
                    yield return lcTexto;
            }
        }

        private static IEnumerable<Button> Botones(Control toControl)
        {
            foreach (Control loHijo in toControl.Controls)
            {
                if (loHijo is Button) yield return (Button)loHijo;
                foreach (Button loBoton in Botones(loHijo)) yield return loBoton;
            }
        }

        private static object Llamar(object toObjeto, string tcMetodo, params object[] taArgumentos)
        {
            return toObjeto.GetType().GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(toObjeto, taArgumentos);
        }

        private static object Campo(object toObjeto, string tcCampo)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcCampo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (loCampo != null) return loCampo.GetValue(toObjeto);
            }
            return null;
        }

        [Fact]
        public void CambiosDePvpPendientesYRecalculoDeTarifas_SonLosDeComunesYLosDeLaTarifa()
        {
            EnPantalla(() =>
            {
                // The price update dialog looks for the rate's pending set, the manual rates'
                // listing for the rates with pending sets (COMUNES C_ACT_PVP and D_ACT_PVP).
                var loDialogo = new brinoria.formul.Forms.frmAcualizacionPvp(new List<string> { "01" }, 1);
                Llamar(loDialogo, "cnfControlesSegunTarifa", "01");
                new brinoria.listados.Listados.ModifPvpTarifasManuales()._DataTable();
            });
            Assert.Contains("SELECT TOP 1 codigo FROM [COMU0001].dbo.C_ACT_PVP WHERE tarifa = @tarifa ORDER BY fecha DESC", _lstSql);
            Assert.Contains(_lstSql, s => s.StartsWith("SELECT DISTINCT c.codigo, c.tarifa FROM [COMU0001].dbo.C_ACT_PVP c INNER JOIN [COMU0001].dbo.D_ACT_PVP d"));

            // Applying a pending set ("No": without the related rates) loads it and applies its
            // lines through CambiosPvpPendientes, then deletes it.
            EnPantalla(() =>
            {
                var loPendientes = new brinoria.formul.Forms.frmModifPvpPendientes();
                loPendientes.Show();
                _lstSql.Clear();
                Llamar(loPendientes, "actualizarConjuntoCambiosProceso", "         7", "01");
                loPendientes.Close();
            }, "No");
            // (Errors met on the way also go to the incident log, ZALLAVIASYS!LOG_ERROR.)
            Assert.Equal(" Delete  From [COMU0001].dbo.C_ACT_PVP WHERE CODIGO = '         7'", _lstSql.Last(s => !s.Contains("[log_error]")));
            Assert.DoesNotContain(_lstSql, s => s.Contains("CAMBPVP"));

            // Updating suppliers' prices recalculates the automatic and semi-automatic rates
            // (TARIFAS.TIPOCALC 2 and 1) of the articles.
            EnPantalla(() =>
            {
                var ldtReferencias = new DataTable();
                foreach (string lcColumna in new[] { "articulo", "talla", "color", "cod_divisa" })
                    ldtReferencias.Columns.Add(lcColumna);
                ldtReferencias.Rows.Add("ART1", "", "", "EUR");
                Llamar(new brinoria.listados.Listados.ModificarTarifasProveedor(), "ActualizarReferencias", new object[] { ldtReferencias.Select() });
            });
            Assert.Contains("SELECT codigo FROM [2024AB].dbo.TARIFAS WHERE tipocalc = 2 ", _lstSql);
            Assert.Contains("SELECT codigo FROM [2024AB].dbo.TARIFAS WHERE tipocalc = 1 ", _lstSql);
        }

        [Fact]
        public void Subfamilias_SuPantallaGuardaTarifaAutomaticaYAspectoTpv()
        {
            // The subfamily screen binds, as the family screen does for a family, the automatic
            // rate and margin and the look in the point of sale.
            var loCampos = new List<string>();
            EnPantalla(() =>
            {
                using (var loPantalla = new brinoria.articulo.Forms.frmSubfamilias { _ewMante = new brinoria.articulo.Subfamilia() })
                {
                    Llamar(loPantalla, "_Binding");
                    var loPendientes = new List<Control> { loPantalla };
                    for (int i = 0; i < loPendientes.Count; i++)
                    {
                        loPendientes.AddRange(loPendientes[i].Controls.Cast<Control>());
                        loCampos.AddRange(loPendientes[i].DataBindings.Cast<Binding>().Select(b => b.BindingMemberInfo.BindingField));
                    }
                }
            });
            Assert.Superset(new HashSet<string> { "_Familia", "_TCP", "_Margen", "_BackColor", "_ForeColor", "_FontTpv" }, new HashSet<string>(loCampos));
        }

        [Fact]
        public void CuentasBancarias_SeCompruebanYSeLeenComoLasGuardaElPrograma()
        {
            // The account dialog refuses wrong IBAN check digits (with a message, which closes) and
            // takes the right ones; the import of accounts (033) checks them the same way.
            var loBanco = new Dictionary<string, object> { { "tipocta", "IBAN" }, { "iban", "ES  " }, { "cuentaiban", "" }, { "swift", "" } };
            var loResultados = new List<string>();
            EnPantalla(() =>
            {
                var loDialogo = new brinoria.formul.Forms.frmIBAN(ref loBanco, true);
                loDialogo.Show();
                ((Control)Campo(loDialogo, "ewtxtCuentaIban")).Text = "21000418450200051332";
                foreach (string lcIban in new[] { "ES00", "ES91" })
                {
                    ((Control)Campo(loDialogo, "ewtxtIban")).Text = lcIban;
                    ((Button)Campo(loDialogo, "btDocAceptar1")).PerformClick();
                    loResultados.Add(loDialogo.DialogResult + " " + loBanco["iban"]);
                }
                loDialogo.Close();
            });
            Assert.Equal(new[] { "None ES  ", "OK ES91" }, loResultados);
            string lcError = "";
            Assert.True(new gardenix.idatos.Negocio.Clases.ImportacionBase().ValidarIBAN("ES9121000418450200051332", ref lcError), lcError);

            // A document prints the customer's default account (BANC_CLI.ORDEN = 1); an invoice's
            // collections are looked for among the forecasts (COMUNES PREVI_CL).
            EW_GLOBAL._Empresa = null;
            EnPantalla(() =>
            {
                var loPresupuesto = new brinoria.docsven.obveVanPRESUP { _Empresa = "01", _Numero = "1" };
                loPresupuesto._Cabecera._FormaPago = "01";
                var ldicFiltros = new Dictionary<string, object>();
                loPresupuesto._Obtener_Filtros_SageReports_Banco(ref ldicFiltros);
                Llamar(new brinoria.docsven.obveVanFRA { _Empresa = "01", _Numero = "1" }, "Validar_Contabilizar_Cobro", "01", "         1", "A ");
            });
            Assert.Contains("SELECT * FROM [2024AB].dbo.BANC_CLI WHERE cliente = @cliente AND orden = 1", _lstSql);
            Assert.Contains("SELECT COUNT(*) FROM [COMU0001].dbo.PREVI_CL WHERE empresa = @empresa AND factura = @factura AND ISNULL(remesa, 0) <> 0", _lstSql);
        }

        [Fact]
        public void Caja_DescuentaSuContadorYLeeSuSerieRectificativaDondeLosGuardaElTPV()
        {
            Global("wc_empresa", "01");
            Global("wc_cajatpv", "01");
            Global("wl_Serfact", true);
            Global("wc_any", "2024");
            EnPantalla(() =>
            {
                // A card payment closed without approval gives its operation number back
                // (TPV!CONFTPV, kept by company as the counter is stepped up).
                var loDatafono = new brinoria.tpv.Forms.frmCobroDatafonoPayTef(new brinoria.tpv.Clases.DatafonoPayTef.DatafonoPayTefFormaCob { _NumeroOperacionS50 = "5" });
                Llamar(loDatafono, "OnFormClosing", new FormClosingEventArgs(CloseReason.UserClosing, false));
                loDatafono.Dispose();
            });
            EnPantalla(() =>
            {
                // A credit note's series: the till's own (TPV!CAJAS.LETRARECT).
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
                typeof(brinoria.contabilidad.CONTABILIDAD).GetMethod("ObtenerDatosAbono", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { null, null, null, false, false });
            });
            Assert.Contains("SELECT CONT_OPER FROM [TPV2024AB].dbo.CONFTPV WHERE empresa = @empresa", _lstSql);
            Assert.Contains("SELECT letrarect FROM [TPV2024AB].dbo.CAJAS WHERE codigo = @caja", _lstSql);

            // With the certified invoicing module and its add-on, but certification not switched
            // on (no company settings of the add-on), the VAT browser keeps to the SII's states.
            var loAddons = (Dictionary<string, object>)typeof(CallaBex.S50.Addons.AddonsManager).GetField("_addons", BindingFlags.Instance | BindingFlags.NonPublic)
                                                           .GetValue(CallaBex.S50.Addons.AddonsController.Instance.AddonsManager);
            DB._dicCacheModulos["factucert"] = new DB._ModuloSchema { _Nombre = "FACTUCERT", _Visible = true };
            loAddons["FACTUCERT"] = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(gardenix.factucert.factucert));
            string lcConsulta = null;
            try
            {
                EnPantalla(() =>
                {
                    var loBoton = new brinoria.botones.btBrowDevengoSII { _Asiento = new brinoria.contabilidad.Asientos() };
                    lcConsulta = (string)Llamar(loBoton, "Consulta", "", "");
                });
            }
            finally
            {
                loAddons.Remove("FACTUCERT");
                DB._dicCacheModulos.Remove("factucert");
            }
            Assert.Contains("(ivareper.siiestado = 1 OR ivareper.siiestado=2) AND", lcConsulta);
        }

        [Fact]
        public void Ticket_SeImprimeComoInformeDeImpresora()
        {
            Exception loError = null;
            EnPantalla(() =>
            {
                EW_GLOBAL._Empresa = null;
                var loCobro = new brinoria.tpv.Clases.CobrosCaja { _Documento = new brinoria.docventatpv.obveVanTPV() };
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
                try { new brinoria.tpv.Clases.DocPrintVentaTicket(loCobro)._CrearReport(); }
                catch (Exception ex) { loError = ex; }
            });
            // The report takes the till's ticket printer and goes on to the ticket's filters,
            // which stop at the company's point-of-sale settings (loaded from SQL Server).
            Assert.Equal("_Configurar_obtencion_filtros", loError.TargetSite.Name);
        }

        [Fact]
        public void DialogoDeImpresion_TieneSuDocumentoEImprimePorDefecto()
        {
            object loAlbaran = null, loDocumentoDatos = null, loAccion = null;
            EnPantalla(() =>
            {
                EW_GLOBAL._Empresa = null;
                loAlbaran = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "1" };
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
                EW_GLOBAL._diccionarioCfgFact = brinoria.global.Diccionarios.DiccionarioTablaFactory.CreateDiccionarioTabla(brinoria.global.Diccionarios.DiccionarioTablaFactory.KeyDiccionarioTabla.CfgFact, "01");
                var loDialogo = new brinoria.docsven.frmImpAlb(loAlbaran, brinoria.docsven.frmImpAlb.CargaTipoFormulario.AlbaranVentaTPV);
                loDocumentoDatos = ((brinoria.contabilidad.UserControls.DatosFacturaContabilizacion)Campo(loDialogo, "datosFacturaContabilizacionImp"))._Documento;
                // Its combos and defaults, as its load sets them (the company prints no invoices).
                Llamar(loDialogo, "_Cargar_Combos");
                Llamar(loDialogo, "_Opciones_Defecto");
                loAccion = ((ComboBox)Campo(loDialogo, "ewComboActionAfter")).SelectedValue;
                loDialogo.Dispose();
            });
            // The accounting data control works on the dialog's document.
            Assert.NotNull(loAlbaran);
            Assert.Same(loAlbaran, loDocumentoDatos);
            Assert.Equal("Imprimir", Convert.ToString(loAccion));
        }

        [Fact]
        public void FacturaElectronica_SeAdjuntaDesdeLaCarpetaDeLaEmpresa()
        {
            // The company's sales e-invoice folder (CFGFACT.EF_PATHVEN, loaded as wc_rutafactventa).
            string lcRuta = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "t108fe_" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(lcRuta);
            System.IO.File.WriteAllText(System.IO.Path.Combine(lcRuta, "F1.xml"), "<Facturae/>");
            Global("wc_rutafactventa", lcRuta);
            List<string> loFicheros = null;
            try
            {
                EnPantalla(() =>
                {
                    EW_GLOBAL._Empresa = null;
                    var loFactura = new brinoria.docsven.obveVanFRA { _Empresa = "01", _Numero = "1" };
                    EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
                    var loImpresion = new brinoria.docsven.DocPrintVentaFRA(loFactura) { _FacturaElectronica = "F1.xml" };
                    loFicheros = (List<string>)Llamar(loImpresion, "_GetFilesFacturaE", "F1.xml");
                });
            }
            finally
            {
                System.IO.Directory.Delete(lcRuta, true);
            }
            Assert.Equal(new[] { System.IO.Path.Combine(lcRuta, "F1.xml") }, loFicheros);
        }

        // A till without config.ini in its start folder (wc_pathinicio): the card payment takes the
        // PayTef server's port from the company's TPV settings (CONFTPV.PL_PORT); port 0 would
        // refuse every card payment as unconfigured.
        [Fact]
        public void CobroConDatafonoPayTefSinConfigIni_UsaElPuertoDeLaConfiguracionTpv()
        {
            string lcCarpeta = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "paytef_" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(lcCarpeta);
            Global("wc_pathinicio", lcCarpeta);
            brinoria.tpv.Clases.DatafonoPayTef loDatafono;
            try
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
                EW_GLOBAL._Empresa._ConfigTPV = new brinoria.empresa.Empresa.ConfigTPV("01");
                var ldicCampos = (Dictionary<string, brinoria.ewbase.ewCampo>)typeof(brinoria.empresa.Empresa.ConfigTPV).GetField("_lisCamposConfTpv", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(EW_GLOBAL._Empresa._ConfigTPV);
                ldicCampos["PL_PORT"] = new brinoria.ewbase.ewCampo(8887);
                loDatafono = new brinoria.tpv.Clases.DatafonoPayTef();
            }
            finally
            {
                System.IO.Directory.Delete(lcCarpeta, true);
            }
            Assert.Equal(8887, loDatafono._PayTefServPuerto);
        }

        // The offers screen holds lines 1, 2 and 4 (line 3 was deleted). OFERTAS is keyed by LINEA
        // and ARTICULO, so a new line numbered by the count (4) would be saved over offer 4 of its
        // article.
        [Fact]
        public void OfertaNueva_TomaLaLineaSiguienteALaMayor()
        {
            var loLineas = new List<int>();
            EnPantalla(() =>
            {
                EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
                // The screen writes and reads back its dates as the program's Spanish culture does.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
                using (var loPantalla = new brinoria.formul.Forms.frmOfertas())
                {
                    // Its load binds the offers of the period (none are read here); three are then shown.
                    loPantalla.Show();
                    foreach (int lnLinea in new[] { 1, 2, 4 })
                        loPantalla._Ofertas._Ofertas.Add(new brinoria.articulo.Clases.ArticulosOfertas.Ofertas { _Linea = lnLinea });
                    // The grid's add-row event, as when the user adds a line below the last one.
                    Llamar(loPantalla, "mantegrid1__DataSource_Row_New_Event", -1);
                    loLineas.AddRange(loPantalla._Ofertas._Ofertas.Select(o => o._Linea));
                }
            });
            Assert.Equal(new[] { 1, 2, 4, 5 }, loLineas);
        }

        // A printer saved from its screen (Impresora._Save writes the till's printer file,
        // EWPRNSET.INF in the start folder wc_pathinicio, with the file object its load made)
        // while its local printer was not looked at: the file keeps the mappings it held.
        [Fact]
        public void ImpresoraGuardada_ConservaLasEquivalenciasDelFichero()
        {
            string lcCarpeta = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prnset_" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(lcCarpeta);
            string lcFichero = System.IO.Path.Combine(lcCarpeta, "EWPRNSET.INF");
            System.IO.File.WriteAllText(lcFichero, "[Printers]\r\nTICKET=EPSON TM-T20\r\n");
            Global("wc_pathinicio", lcCarpeta);
            string lcTexto;
            try
            {
                var loImpresora = new brinoria.tpv.Impresora();
                Assert.True(new brinoria.tpv.Impresora.ewPrinterFile(loImpresora)._WriteFile());
                lcTexto = System.IO.File.ReadAllText(lcFichero);
            }
            finally
            {
                System.IO.Directory.Delete(lcCarpeta, true);
            }
            Assert.Contains("TICKET=EPSON TM-T20", lcTexto);
        }
    }
}
