using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Document, serial, lot, scale and VAT-type classes written from their callers, run
    /// from those callers. Statements are captured at DB._SQLEXEC_Before; those SQL Server would
    /// answer are answered from the program's query cache (DB._SetTimeCacheTo), the rest cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class DocumentosSeriesLotesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly bool _lMostrarMensajes = EW_GLOBAL._lMostrarMensajes;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly Dictionary<KeyDiccionarioLenCampos, int?> _dicAnchos = new Dictionary<KeyDiccionarioLenCampos, int?>();
        private readonly List<DB._SQLEXEC_Before_Delegate> _lstResponden = new List<DB._SQLEXEC_Before_Delegate>();

        public DocumentosSeriesLotesTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "LOTES", "[LOTE2024].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wo_lotesconfig", new LotesConfig());
            // No company loaded: one another test leaves may lack its POS settings (obveVan's constructor reads them).
            EW_GLOBAL._Empresa = null;
            // The session's user as the start builds it (SAGESYSTEM is taken without reading its row).
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            // The number separators the program reads from the system on start; the numeric boxes take them.
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            _lstResponden.ForEach(r => DB._SQLEXEC_Before -= r);
            DB._SetTimeCacheTo(0);
            // The answers and the TIPO_IVA columns given here are forgotten.
            lock (_lstRespuestas) _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
            DB._DeleteSchema("GESTION", "TIPO_IVA");
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._lMostrarMensajes = _lMostrarMensajes;
            foreach (KeyValuePair<KeyDiccionarioLenCampos, int?> loAncho in _dicAnchos)
            {
                if (loAncho.Value.HasValue)
                    DiccionarioFactory.GetDiccionarioLenCampos().SetValue(loAncho.Key, loAncho.Value.Value);
                else
                    DiccionarioFactory.GetDiccionarioLenCampos().Remove(loAncho.Key);
            }
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        // The width of a code, which the company's load sets.
        private void Ancho(KeyDiccionarioLenCampos teCampo, int tnAncho)
        {
            var loAnchos = DiccionarioFactory.GetDiccionarioLenCampos();
            if (!_dicAnchos.ContainsKey(teCampo))
                _dicAnchos[teCampo] = loAnchos.TryGetValue(teCampo, out int lnAnterior) ? lnAnterior : null;
            loAnchos.SetValue(teCampo, tnAncho);
        }

        private static DataTable Tabla(string tcColumnas, params object[] taFila)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(','))
                ldt.Columns.Add(lcColumna);
            if (taFila.Length > 0)
                ldt.Rows.Add(taFila);
            return ldt;
        }

        // What SQL Server would answer to the statement.
        private DataTable Respuesta(string tcSql, string tcColumnas, params object[] taFila)
        {
            DataTable ldt = Tabla(tcColumnas, taFila);
            _lstRespuestas.Add(tcSql);
            MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
            return ldt;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = MemoryCache.Default.Contains(tcSql);
        }

        // What SQL Server would answer to every statement that holds the key, whatever the rest of
        // its text (the serial operations send their reads from a task, too).
        private void Responder(string tcClave, DataTable tdtRespuesta)
        {
            DB._SQLEXEC_Before_Delegate lResponder = (ref string tcSql, ref bool tlOk) =>
            {
                if (tcSql.Contains(tcClave))
                {
                    lock (_lstRespuestas) _lstRespuestas.Add(tcSql);
                    MemoryCache.Default.Set(tcSql, tdtRespuesta, DateTimeOffset.Now.AddMinutes(1));
                    tlOk = true;
                }
            };
            DB._SQLEXEC_Before += lResponder;
            _lstResponden.Add(lResponder);
        }

        private static void Pulsar(Form toForm, string tcBoton)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toForm.Controls.Find(tcBoton, true).Single(), new object[] { EventArgs.Empty });
        }

        // Supplier 400000001's purchase delivery note, as it is once loaded.
        private static brinoria.docscompra.ewDocCompraALBARAN AlbaranDeCompra()
        {
            var loAlbaran = new brinoria.docscompra.ewDocCompraALBARAN { _Numero = "7", _Empresa = "01" };
            ((brinoria.ewbase.ewCampo)VentanaPrograma.Campo(loAlbaran._Cabecera, "_ewCampoProveedor"))._NewVal = "400000001";
            return loAlbaran;
        }

        // 1. The sales quote button opens a new quote's screen, whose constructor asks its
        // document for the company's default series; the screen then stops at the company check
        // that follows (a consolidated company enters no quotes).
        [Fact]
        public void PresupuestoNuevo_PideASuDocumentoLaSerieDeLaEmpresa()
        {
            Global("wl_factser", false);
            Global("wl_normal", false);
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            EW_GLOBAL._Empresa._ConfigTPV = new brinoria.empresa.Empresa.ConfigTPV("01");

            var loResultado = VentanaPrograma.Abrir(() => { new brinoria.botones.Clases.btPresupuesto().PerformClick(); return null; });

            Assert.Contains("En una empresa consolidada no se puede entrar presupuesto de venta", Assert.Single(loResultado.Errores).Message);
        }

        // 2. A supplier's payment on account is invoiced with the number typed in the invoice date
        // dialog (ProveedorPaginaEntregas): the invoice generator takes it without the purchase
        // invoice counter and goes on to read the supplier of the invoice.
        [Fact]
        public void FacturaDeEntregaDeProveedor_LlevaSuNumeroAlGenerador()
        {
            Global("wl_factucom", false);
            Global("wn_decimales", 2);
            Global("wc_moneda", "EUR");
            Ancho(KeyDiccionarioLenCampos.wn_factcompra, 12);
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            Respuesta("SELECT TOP 1 CLIENTE FROM [2024AB].dbo.NIVEL3 WHERE CODIGO = '400'", "CLIENTE", "False");
            Respuesta("SELECT TOP 1 PROVEEDOR FROM [2024AB].dbo.NIVEL3 WHERE CODIGO = '400'", "PROVEEDOR", "True");
            Respuesta("SELECT TOP 1 RECARGO FROM [2024AB].dbo.PROVEED WHERE CODIGO = '400000001'", "RECARGO", "False");
            Respuesta("Select Codigo From [2024AB].dbo.cuentas Where Codigo='407000001'", "Codigo", "407000001");
            Respuesta("SELECT TOP 1 * FROM [2024AB].dbo.CUENTAS WHERE CODIGO = '407000001'", "CODIGO,NOMBRE", "407000001", "ANTICIPOS");

            VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new brinoria.docscompra.Forms.frmFechaFacturaCompra { _Proveedor = "400000001" })
                {
                    ((brinoria.contabilidad.txtNumfactCompraAsiento)loForm.Controls.Find("txtFactura", true).Single())._Factura = "F-77";
                    Pulsar(loForm, "btDocAceptar1");
                    var loEntregas = new brinoria.docscompra.Proveedor.EntregasProveedor("400000001") { _ewMantePrincipal = new brinoria.docscompra.Proveedor() };
                    var loEntrega = new brinoria.ewbase.EntregasFactura.Entrega { _Parent = loEntregas };
                    loEntrega._Codigo = "400000001";
                    loEntrega._Cuenta = "407000001";
                    loEntrega._Entrega = 121m;
                    loEntrega._Concepto = "ANTICIPO";
                    return loEntregas._FacturarEntrega(loEntrega, loForm._EntregaFacturaImpresion);
                }
            });

            Assert.Contains(_lstSql, s => s.Contains("from [2024AB].dbo.ret_emp  where empresa='01'  and cuenta='400000001'"));
        }

        // 3. A purchase line's serial bought, returned and moved to another supplier
        // (SerieDocCompra, as the purchase documents call it), and a purchase deposit's serial
        // transferred to the delivery note (SerieTraspasoDepCompra): each writes COMUNES.COMPRAS.
        [Fact]
        public void SeriesDeCompra_EscribenProveedorBajaYCompraDelDeposito()
        {
            Ancho(KeyDiccionarioLenCampos.wn_articulo, 5);
            Respuesta("SELECT TOP 1 VENTA FROM [COMU0001].dbo.COMPRAS WHERE SERIE = 'S1'", "VENTA", "0");
            Respuesta("SELECT TOP 1 COSTE FROM [COMU0001].dbo.COMPRAS WHERE SERIE = 'S1'", "COSTE", "0");
            Respuesta("SELECT cs.EMPRESA, cs.ALBARAN, cs.PROVEEDOR, cs.SERIE, cs.ARTICULO, cs.LINEA, cs.NUMERO, cs.MODELO, cs.COMPRA, ca.GARANTIA  FROM [2024AB].dbo.COMSER cs LEFT JOIN [COMU0001].dbo.COMPRAS ca ON cs.SERIE = ca.SERIE AND cs.EMPRESA = ca.CODEMPCOM AND cs.ALBARAN = ca.ALBARAN  WHERE cs.EMPRESA = '01'  AND cs.ALBARAN  = '         7'  AND cs.PROVEEDOR   = '400000009'  AND cs.LINEA   = 0 ", "serie", "S1");
            var loSeries = new brinoria.serie.SerieDocCompra();

            var loAlbaran = AlbaranDeCompra();
            var loCompra = new brinoria.docscompra.ewDocCompraLinALBARAN(loAlbaran) { _Unidades = 1 };
            loSeries._Save_NullToValue("S1", loCompra);
            loSeries._Save_NullToValue("S1", new brinoria.docscompra.ewDocCompraLinALBARAN(AlbaranDeCompra()) { _Unidades = -1 });
            loSeries._Update(loAlbaran._Cabecera, new[] { loCompra }, brinoria.docscompra.CampsDocCompraCab.Proveedor, new brinoria.ewbase.ewCampo("400000009", "400000001"));
            var loDeposito = new brinoria.docscompra.DocsCompra.ewDocCompraLin(new brinoria.docscompra.ewDocCompraDEPOSITO { _Numero = "3", _Empresa = "01" });
            new brinoria.serie.SerieTraspasoDepCompra()._Traspasar(loDeposito, loCompra, new List<string> { "S1" });

            Func<string, bool> lCompra = s => s.Contains(",CODEMP,ALMAINI,PROVEEDOR) Values(") && s.Contains(", '01', '', '400000001');");
            Assert.Contains(_lstSql, s => s.StartsWith("INSERT INTO [COMU0001].dbo.COMPRAS") && lCompra(s));
            Assert.Contains(_lstSql, s => s.StartsWith("UPDATE [COMU0001].dbo.COMPRAS SET BAJA = 'S', VENTA = 0.0, FBAJA = "));
            Assert.Contains(_lstSql, s => s.StartsWith("UPDATE [COMU0001].dbo.COMPRAS SET PROVEEDOR = '400000001' WHERE SERIE = 'S1';"));
            Assert.Contains(_lstSql, s => s.Contains("DEPCSER  SET TRASPASO = 1") && lCompra(s));
        }

        // 4. A terminal's scale set up on its screen (tabTerminal_TPV) saves where its frame holds
        // the weight, which Bascula reads back from TERMINAL.bascula.
        [Fact]
        public void BasculaConfigurada_GuardaDondeLaTramaLlevaElPeso()
        {
            VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new brinoria.tpv.Forms.frmBasculaConfig("T1"))
                {
                    ((NumericUpDown)VentanaPrograma.Campo(loForm, "numPesoDesde")).Value = 2;
                    ((NumericUpDown)VentanaPrograma.Campo(loForm, "numPesoHasta")).Value = 8;
                    Pulsar(loForm, "btDocAceptar1");
                }
                return null;
            });

            string lcGuardado = _lstSql.Single(s => s.StartsWith("update [COMU0001].dbo.TERMINAL set bascula = "));
            Assert.Contains("<pesoposdesde>2</pesoposdesde>", lcGuardado);
            Assert.Contains("<pesoposhasta>8</pesoposhasta>", lcGuardado);
        }

        // 5. A purchase return's lots taken from the delivery note it returns (LoteDocCompra._Show
        // with the note's restrictions) are proposed in the order the lots configuration keeps
        // (078 Configtrazabilidad: field 1 lot code, direction 1 ascending).
        [Fact]
        public void LotesDeUnaDevolucion_SeProponenEnElOrdenConfigurado()
        {
            Ancho(KeyDiccionarioLenCampos.wn_articulo, 5);
            var loConfig = new LotesConfig();
            var ldicConfig = (Dictionary<string, object>)VentanaPrograma.Campo(loConfig, "_lisCamposLOTES");
            ldicConfig["ord_campo"] = 1;
            ldicConfig["ord_tipo"] = 1;
            Global("wo_lotesconfig", loConfig);
            Respuesta("SELECT TOP 1 SOLOPESO FROM [LOTE2024].dbo.ARTLOT WHERE ARTICULO = ''", "SOLOPESO", "False");
            DataTable ldtLotes = Respuesta("SELECT *,   0.00000000000 AS UNIASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PESASIG, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM [LOTE2024].dbo.LTALBCO  WHERE 1=1  AND EMPRESA = '01' AND NUMERO = '         5' AND PROVEEDOR = '400000001' AND LINIA = '1' AND PERIODO = '2024' AND TRASPAS   = 0",
                                           "LOTE,UBICA,TALLA,COLOR,ASI,ORIGEN");
            foreach (string lcColumna in new[] { "UNIDADES", "PESO", "UNIASIG", "UNI2", "PESASIG", "PES2", "COSTE" })
                ldtLotes.Columns.Add(lcColumna, typeof(decimal));
            foreach (string lcColumna in new[] { "SEL", "AJENO", "REGULA" })
                ldtLotes.Columns.Add(lcColumna, typeof(bool));
            ldtLotes.Columns.Add("CADUCIDAD", typeof(DateTime));
            ldtLotes.Rows.Add("L2", "", "", "", "", "", 5m, 0m, 0m, 0m, 0m, 0m, 0m, false, false, false, new DateTime(2025, 1, 1));
            ldtLotes.Rows.Add("L1", "", "", "", "", "", 5m, 0m, 0m, 0m, 0m, 0m, 0m, false, false, false, new DateTime(2025, 2, 1));
            var loLote = new brinoria.lote.Clases.LoteDocCompra { _Almacen = "A1" };
            var ldicAlbaran = new Dictionary<string, string> { { "Empresa", "01" }, { "Numero", "         5" }, { "Proveedor", "400000001" }, { "Linia", "1" }, { "Periodo", "2024" } };
            string lcMensaje = "";

            loLote._Show(new brinoria.docscompra.ewDocCompraLinALBARAN(AlbaranDeCompra()) { _Unidades = -2 }, brinoria.docscompra.CampsDocCompraLin.Unidades, true, ldicAlbaran, ref lcMensaje);

            var loLotes = ((System.Collections.IEnumerable)((dynamic)VentanaPrograma.Campo(loLote, "_oLinVenDetLotes"))._lisCodigos).Cast<brinoria.lote.Clases.LinVenDetLotes>();
            Assert.Equal(new[] { "L1 1", "L2 2" }, loLotes.Select(l => l._Codigo.Trim() + " " + l._Posicion).OrderBy(l => l));
        }

        // 6. An order's deposits screen (frmEntregasCuenta, as btVerEntregasACuenta opens it) marks
        // only deposits carried from another document: one taken on the order needs no legend.
        // The screen stops later on the deposit's breakdown, whose till rows only SQL Server gives.
        [Fact]
        public void EntregaTomadaEnElPedido_NoSeMarcaDeOtroDocumento()
        {
            DataTable ldtEntregas = Tabla("empresa,numero,letra,concepto,pr_num", "01", "         1", "A", "ENTREGA", "");
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loPedido = new brinoria.docsven.obveVanPED { _Empresa = "01", _Numero = "1" };
                loPedido._Entregas = new System.ComponentModel.BindingList<brinoria.interficies.IEntregasDoc> { new brinoria.docsven.EntregaPedido(ldtEntregas.Rows[0]) };
                var loForm = new brinoria.formul.Forms.frmEntregasCuenta { _Documento = loPedido };
                try { loForm.Show(); } catch (NullReferenceException) { }
                return ((Control)VentanaPrograma.Campo(loForm, "lblleyenda")).Visible;
            });

            Assert.Equal(false, loResultado.Estado);
        }

        // 7. The serial information screen opened without a serial (Serie._Show_Info, as the
        // serial button and screens open it) looks up the serial typed in its box.
        [Fact]
        public void InformacionDeSerieSinSerie_BuscaLaSerieEscrita()
        {
            VentanaPrograma.Abrir(() =>
            {
                using (var loTimer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    loTimer.Tick += (s, e) =>
                    {
                        var loForm = Application.OpenForms.OfType<brinoria.serie.Forms.frmSeries>().FirstOrDefault(f => f.Visible);
                        var loCaja = (TextBox)loForm?.Controls.Find("ewtbSERIE", true).Single();
                        if (loCaja != null && loCaja.Text == "" && !loCaja.ReadOnly)
                        {
                            loCaja.Text = "S1";
                            typeof(Control).GetMethod("OnValidated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loCaja, new object[] { EventArgs.Empty });
                        }
                        loForm?.Close();
                    };
                    loTimer.Start();
                    return new brinoria.serie.Serie()._Show_Info(null, null);
                }
            }, false);

            Assert.Contains("SELECT * FROM [COMU0001].dbo.COMPRAS WHERE SERIE = @serie", _lstSql);
        }

        // 8. The VAT type wizard's summary page (its "0% sujeto" box checked for a VAT type) and
        // its last step, which creates the type: TIPO_IVA.CERO is written.
        [Fact]
        public void AsistenteDeIva_GuardaElCeroSujetoDelResumen()
        {
            DataTable ldtColumnas = Respuesta("SELECT * FROM [2024AB].INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'TIPO_IVA' ORDER BY ORDINAL_POSITION", "COLUMN_NAME,DATA_TYPE,CHARACTER_MAXIMUM_LENGTH,NUMERIC_PRECISION,COLUMN_DEFAULT");
            ldtColumnas.Rows.Add("CODIGO", "char", "2", null, null);
            ldtColumnas.Rows.Add("NOMBRE", "char", "30", null, null);
            ldtColumnas.Rows.Add("CERO", "bit", null, null, "((0))");
            ldtColumnas.Rows.Add("CTA_IV_SOP", "char", "9", null, null);
            ldtColumnas.Rows.Add("CTA_IV_REP", "char", "9", null, null);
            Respuesta("SELECT TOP 1 CODIGO FROM [2024AB].dbo.CUENTAS WHERE CODIGO = '472000099'", "CODIGO", "472000099");
            Respuesta("SELECT TOP 1 CODIGO FROM [2024AB].dbo.CUENTAS WHERE CODIGO = '477000099'", "CODIGO", "477000099");
            var loDatos = new brinoria.articulo.Clases.DatosIva { _Tipo = brinoria.articulo.TipoIVA.TipoImpuesto.IVA, _Codigo = "T9", _Nombre = "EXPORT", _CuentaSoportado = "472000099", _CuentaRepercutido = "477000099" };

            VentanaPrograma.Abrir(() =>
            {
                using (var loVentana = new Form())
                {
                    var loResumen = new brinoria.articulo.UserControls.TipoIvaAsistenteResumenDatos();
                    loVentana.Controls.Add(loResumen);
                    loVentana.Show();
                    loResumen._DatosIva = loDatos;
                    ((CheckBox)VentanaPrograma.Campo(loResumen, "ewCkIGIC0")).Checked = true;
                    loResumen.ValidateChildren();
                }
                return loDatos._Finalizar();
            });

            // The database is the default year's, which DB.Ejercicio_EW names ([multiples_ejercicios] with none).
            Assert.Contains(".dbo.TIPO_IVA (CODIGO, NOMBRE, CERO, CTA_IV_SOP, CTA_IV_REP) VALUES ('T9', 'EXPORT', 1, '472000099', '477000099');", _lstSql.Where(s => s.StartsWith(" INSERT INTO [") && s.Contains(".TIPO_IVA (")).Select(s => s.Substring(s.IndexOf(".dbo.")).TrimEnd()));
        }

        // 9. A lot's ledger (Lote._Cuenta_Corriente_Lotes, as 078's lot detail listing reads it)
        // with its opening stock of 10 and an inventory count of 7, both on the period's first
        // day: the count replaces the balance, so its row takes 3 out and leaves 7.
        [Fact]
        public void RecuentoDelPrimerDia_DejaElSaldoEnLoContado()
        {
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            // Company 01 keeps its own stock.
            Global("wl_normal", true);
            Global("wc_empstock", "01");
            DataTable Movimiento(string tcTipo, string tcOrden, decimal tnUnidades)
            {
                DataTable ldt = Tabla("tipo,orden,numero,proveedor");
                foreach (string lcColumna in new[] { "unient", "unisal", "pesoent", "pesosal", "total", "totalpeso" })
                    ldt.Columns.Add(lcColumna, typeof(decimal));
                ldt.Columns.Add("fecha", typeof(DateTime));
                ldt.Columns.Add("linia", typeof(int));
                ldt.Columns.Add("traspas", typeof(int));
                ldt.Rows.Add(tcTipo, tcOrden, "", "", tnUnidades, 0m, 0m, 0m, 0m, 0m, new DateTime(2024, 1, 1), 1, 0);
                return ldt;
            }
            // What SQL Server answers to the opening stock and inventory count queries, which the
            // ledger sends from several threads at once.
            var ldicMovimientos = new Dictionary<string, DataTable> { { ".ltstini lt ", Movimiento("SI", "01", 10m) }, { ".ltregul lt ", Movimiento("R", "13", 7m) } };
            DB._SQLEXEC_Before_Delegate lResponder = (ref string tcSql, ref bool tlOk) =>
            {
                foreach (KeyValuePair<string, DataTable> loMovimiento in ldicMovimientos)
                {
                    if (tcSql.IndexOf(loMovimiento.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        lock (_lstRespuestas) _lstRespuestas.Add(tcSql);
                        MemoryCache.Default.Set(tcSql, loMovimiento.Value, DateTimeOffset.Now.AddMinutes(1));
                        tlOk = true;
                    }
                }
            };
            DB._SQLEXEC_Before += lResponder;
            DataTable ldtCuenta;
            try
            {
                ldtCuenta = new brinoria.lote.Clases.Lote()._Cuenta_Corriente_Lotes(" AND lt.articulo = 'ART1' AND lt.lote = 'L1'");
            }
            finally
            {
                DB._SQLEXEC_Before -= lResponder;
            }

            DataRow ldrRecuento = ldtCuenta.Rows.Cast<DataRow>().Single(r => Convert.ToString(r["tipo"]) == "R");
            Assert.Equal(new[] { 0m, 3m, 7m }, new[] { "unient", "unisal", "total" }.Select(c => Convert.ToDecimal(ldrRecuento[c])));
        }

        // 10. A delivery note's line with serial S1 deleted (SerieDocVenta._Delete, as the line's
        // deletion calls it) when S1 was sold before on note 5 A: the serial goes back to that
        // sale, with its number, customer and company.
        [Fact]
        public void VentaCanceladaDeUnaSerieVendidaAntes_VuelveALaVentaAnterior()
        {
            var loAlbaran = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "7", _Letra = "A " };
            var loLinea = new brinoria.docventatpv.obveVanLinTPV(loAlbaran);
            Respuesta("SELECT TOP 1 COSTE FROM [COMU0001].dbo.COMPRAS WHERE SERIE = 'S1'", "COSTE", "10");
            Responder(" FROM [2024AB].dbo.VENSER ", Tabla("serie", "S1"));
            DataTable ldtAnterior = Tabla("SERIE,DOCUMENTO,NUMERO,CUENTA,MOVIMIENTO,OBSERVA,EMPRESA");
            ldtAnterior.Columns.Add("FECHAHORA", typeof(DateTime));
            ldtAnterior.Columns.Add("COSTE", typeof(decimal));
            ldtAnterior.Columns.Add("PRECIO", typeof(decimal));
            ldtAnterior.Rows.Add("S1", "VENTA", "         5A ", "430000001", "B", "", "01", new DateTime(2024, 3, 1), 10m, 20m);
            Responder("SELECT * FROM (SELECT TOP(1) SERIE, DOCUMENTO, NUMERO, CUENTA, MOVIMIENTO, OBSERVA, EMPRESA, FECHA + CAST(HORA AS DATETIME) FECHAHORA", ldtAnterior);

            new brinoria.serie.SerieDocVenta()._Delete(loLinea, false);

            string lcRestitucion;
            lock (_lstSql) lcRestitucion = _lstSql.Single(s => s.StartsWith("UPDATE [COMU0001].dbo.COMPRAS SET BAJA = 'S', VENTA = 0, ALB_DEPO = '', FEC_DEPO = null, ALB_VENTA = "));
            Assert.Contains("ALB_VENTA = '         5A', FEC_VENTA = '2024-03-01T00:00:00', CLIENTE = '430000001', CODEMP = '01'", lcRestitucion);
        }

        // 11. A serial of the opening stock taken off its line (SerieDocStockInicial._Save_ValueToNull,
        // as the serials screen saves it) when the opening stock is its only movement: nothing
        // is restored, so none of its history is set aside as ignored.
        [Fact]
        public void SerieSinMovimientoAnteriorQuitadaDelStockInicial_NoApartaSuHistorico()
        {
            var loLineaInicial = new velnetor.StockINI.ArticuloStockINI(new velnetor.StockINI()) { _Linea = 1 };
            Respuesta("SELECT TOP 1 COSTE FROM [COMU0001].dbo.COMPRAS WHERE SERIE = 'S1'", "COSTE", "10");
            Responder("SELECT * FROM (SELECT TOP(1) SERIE, DOCUMENTO, NUMERO, CUENTA, MOVIMIENTO, OBSERVA, EMPRESA, FECHA + CAST(HORA AS DATETIME) FECHAHORA", Tabla("SERIE,DOCUMENTO,NUMERO,CUENTA,MOVIMIENTO,OBSERVA,EMPRESA,FECHAHORA,COSTE,PRECIO"));

            new brinoria.serie.SerieDocStockInicial()._Save_ValueToNull("S1", loLineaInicial);

            lock (_lstSql)
            {
                Assert.Contains(_lstSql, s => s.Contains("IF(1 = ( SELECT COUNT(*) FROM [COMU0001].dbo.HISSERIE HISSERIE LEFT JOIN "));
                Assert.DoesNotContain(_lstSql, s => s.Contains("SET A.IGNORAR = CAST(1 as BIT)"));
            }
        }

        // 12. Units typed on a sales order's line of an item with serials (SerieDocVenta._Show, as
        // the line's units call it): the line's serials are shown (none yet here) and the units
        // are taken.
        [Fact]
        public void UnidadesDeUnaLineaDePedido_SeTomanConSusSeries()
        {
            var loPedido = new brinoria.docsven.obveVanPED { _Empresa = "01", _Numero = "1" };
            var loLinea = new brinoria.docsven.obveVanLinPED(loPedido);
            string lcMensaje = "";

            var loResultado = VentanaPrograma.Abrir(() => new brinoria.serie.SerieDocVenta()._Show(loLinea, brinoria.docsven.CampsDocVentaLin.Unidades, 2m, null, ref lcMensaje));

            Assert.Empty(loResultado.Errores);
            Assert.Equal(true, loResultado.Estado);
        }
    }
}
