using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.contabilidad.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.objetos.UserControls;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Budgets' analytic plans, withholding types, receipts,
    /// received and issued promissory notes and the supplier payment dialog, run from their callers
    /// under Xvfb. No SQL Server here: each statement is captured and cancelled at
    /// DB._SQLEXEC_Before, except those a test answers in the program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class ContabilidadCobrosPagosTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        // Read before wc_usuario is set: the first read of Usuario makes the session's user.
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();

        public ContabilidadCobrosPagosTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wc_moneda", "000");
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            // No company loaded: a screen built by an earlier test may leave a blank one (FormBase).
            EW_GLOBAL._Empresa = null;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            // A global the session lacked is taken out again, as its readers take their default then.
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        // A statement that begins as one a test answers is served by the query cache.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _dicRespuestas.Where(r => lcSql.StartsWith(r.Key, StringComparison.OrdinalIgnoreCase)).Select(r => r.Value).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstRespuestas) _lstRespuestas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        private VentanaPrograma.Resultado Abrir(Func<object> toAbrir)
        {
            var loResultado = VentanaPrograma.Abrir(toAbrir);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            return loResultado;
        }

        private static object Llamar(object toObjeto, Type ttTipo, string tcMetodo, params object[] taArgs)
        {
            return ttTipo.GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(toObjeto, taArgs);
        }

        // 14. With analytic plans on, the plan lines typed for a budget cell are saved under its
        // account and month when another cell is chosen; a deleted account's lines leave CONTAPRE3
        // and cancelling puts back the lines read at load.
        [Fact]
        public void Presupuesto_GuardaLosPlanesDeLaCeldaQueSeDejaYBorraOReponeLosDeCONTAPRE3()
        {
            Global("wl_secundar", true);
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            // March's plan line of account 70000000, as CONTAPRE3 holds it.
            var ldtPlanes = new DataTable();
            foreach (string lcColumna in new[] { "Empresa", "Presup", "Cuenta", "Plancont", "Secundaria", "Secnivel2" })
                ldtPlanes.Columns.Add(lcColumna, typeof(string));
            ldtPlanes.Columns.Add("Mes", typeof(int));
            ldtPlanes.Columns.Add("Importe", typeof(decimal));
            ldtPlanes.Columns.Add("Porcen", typeof(decimal));
            ldtPlanes.Rows.Add("01", "P1", "70000000", "PL1", "S1", "", 3, 50m, 100m);
            _dicRespuestas["Select Contapre3.Empresa, Contapre3.Presup, Contapre3.Cuenta, Contapre3.Mes, Contapre3.Plancont, Contapre3.Secundaria, Contapre3.Secnivel2, Contapre3.Importe, Contapre3.Porcen From [2024AB].dbo.Contapre3 Contapre3  Where Contapre3.Empresa = '01' And Contapre3.Presup = 'P1' And Contapre3.Cuenta = '70000000' And Contapre3.Mes = 3 "] = ldtPlanes;
            List<string> laCambioCelda = null, laBorrado = null, laCancelado = null;
            var loResultado = Abrir(() =>
            {
                var loPresupuesto = new ContabilidadPresupuestaria("P1");
                // The budget's company, as its row holds it.
                loPresupuesto._Campo("EMPRESA", "01");
                using (var loForm = new frmContabilidadPresupuestaria())
                {
                    typeof(brinoria.formul.Forms.FormMante).GetField("_oewMante", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loForm, loPresupuesto);
                    loPresupuesto._FormMante = loForm;
                    loForm._Refresh();
                    loPresupuesto._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro;
                    var loGrid = (Mantegrid)loForm.Controls.Find("mntGridCuentas", true)[0];
                    loPresupuesto._ContabilidadPresupuestariaCuentas._Items.Add(
                        new ContabilidadPresupuestaria.ContabilidadPresupuestariaCuentas.ContabilidadPresupuestariaCuenta { _Cuenta = "70000000", _Marzo = 50, _Abril = 80 });
                    loGrid._Grid.CurrentCell = loGrid._Grid.Rows[0].Cells["_Marzo"];

                    lock (_lstSql) _lstSql.Clear();
                    loGrid._Grid.CurrentCell = loGrid._Grid.Rows[0].Cells["_Abril"];
                    lock (_lstSql) { laCambioCelda = _lstSql.ToList(); _lstSql.Clear(); }

                    loGrid._Fila_Delete();
                    lock (_lstSql) { laBorrado = _lstSql.ToList(); _lstSql.Clear(); }

                    try { Llamar(loForm, typeof(frmContabilidadPresupuestaria), "_Cancelar"); }
                    finally { lock (_lstSql) laCancelado = _lstSql.ToList(); }
                }
                return null;
            });

            // March's lines are saved under March's key (the save replaces the rows it read).
            Assert.Contains(laCambioCelda, s => s.StartsWith("Delete From [2024AB].dbo.Contapre3 Where Empresa = '01' and Presup = 'P1' and Cuenta = '70000000' and Mes = 3 and Plancont = 'PL1'"));
            Assert.Contains(" Delete From [2024AB].dbo.CONTAPRE3 Where Empresa = '01' And Presup = 'P1' And Cuenta = '70000000'", laBorrado);
            Assert.Contains(" Delete From [2024AB].dbo.CONTAPRE3 Where Empresa = '01' And Presup = 'P1'", laCancelado);
        }

        // 18. The withholding types' maintenance opens its screen, frmTiposRetencion.
        [Fact]
        public void TipoRetencion_SuMantenimientoAbreLaPantallaDeTiposDeRetencion()
        {
            Type ltPantalla = null;
            var loResultado = Abrir(() =>
            {
                var loTipo = new TipoRetencion();
                loTipo._InicializarFormMante();
                using (var loForm = (Form)loTipo._FormMante)
                    ltPantalla = loForm.GetType();
                return null;
            });

            Assert.Equal(typeof(brinoria.formul.Forms.frmTiposRetencion), ltPantalla);
        }

        // 22. A receipt's print gives its amount and dates to the report as text filters.
        [Fact]
        public void Recibo_AlImprimirPasaElImporteYLasFechasComoFiltrosDeTexto()
        {
            // The company, loaded at login (its row is in the database).
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            brinoria.reports.Report loReport = null;
            var ldVencimiento = new DateTime(2024, 4, 1);
            var loResultado = Abrir(() =>
            {
                var loRecibo = new brinoria.cliente.Recibo { _Empresa = "01", _Recibo = "R1", _Importe = 1234m, _Fecha_Expedicion = new DateTime(2024, 3, 1), _Fecha_Vencimiento = ldVencimiento };
                loReport = new brinoria.cliente.DocPrintRecibo(loRecibo)._CrearReport();
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(ldVencimiento.ToShortDateString(), loReport._Filtros.Single(f => f._Key == "wc_FechaVencimiento")._Value);
            Assert.Contains("1234", loReport._Filtros.Single(f => f._Key == "wc_Importe")._Value.Replace(".", "").Replace(",", ""));
        }

        // 23. Adding received notes to a collection remittance copies each note's remittance date
        // (PAGARE_C.FECREME) to its line.
        [Fact]
        public void RemesaDeCobro_AlAnadirPagaresLleVaLaFechaDeRemesaDelPagare()
        {
            Global("wc_cliente", "4300000");
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            var ldRemesa = new DateTime(2024, 5, 10);
            object loFecha = null;
            var loResultado = Abrir(() =>
            {
                var loRemesa = new RemesaBancariaCobro();
                loRemesa._Numero = "7";
                loRemesa._TipoDocumentoRemesa = TipoDocumentoRemesa.Pagares;
                // The note as read from PAGARE_C (its row's columns).
                var loPagare = new PagareCobro();
                foreach (var loCampo in new Dictionary<string, object> { { "EMPRESA", "01" }, { "CLIENTE", "43000001" }, { "PAGARE", "P-1" }, { "IMPORTE", 100m }, { "REMESA", 0 }, { "ASIENTO", "" }, { "F_VTO", new DateTime(2024, 6, 1) }, { "FECREME", ldRemesa } })
                    loPagare._Campo(loCampo.Key, loCampo.Value);
                List<PagareCobro> llNoAnadidos;
                Assert.True(loRemesa._AddPagares(new List<PagareCobro> { loPagare }, out llNoAnadidos), loRemesa._Error_Message);
                var loDetalle = (RemesaBancariaCobro.RemesaBancariaDetallePagares)typeof(RemesaBancariaCobro).GetField("remesaBancariaDetallePagares", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loRemesa);
                loFecha = loDetalle._Items.Single(l => l._Pagare.Trim() == "P-1")._FecReme;
                return null;
            });

            Assert.Equal(ldRemesa, loFecha);
        }

        // 24. The issued note's screen edits its issue and due dates.
        [Fact]
        public void PagarePago_LaPantallaEditaLasFechasDeEmisionYVencimiento()
        {
            // The company's supplier accounts, which the start leaves in globals.
            Global("wc_proveed", "4000000");
            Global("wc_acreed", "4100000");
            Global("wc_remupenpag", "4650000");
            var ldEmision = new DateTime(2024, 3, 1);
            var ldVencim = new DateTime(2024, 6, 1);
            brinoria.docscompra.PagarePago loPagare = null;
            var loResultado = Abrir(() =>
            {
                loPagare = new brinoria.docscompra.PagarePago();
                using (var loForm = new brinoria.docscompra.frmPagarePagoMante())
                {
                    typeof(brinoria.formul.Forms.FormMante).GetField("_oewMante", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loForm, loPagare);
                    loPagare._FormMante = loForm;
                    loForm._Refresh();
                    foreach (var loFecha in new[] { Tuple.Create("txtFecha", ldEmision), Tuple.Create("txtVencim", ldVencim) })
                    {
                        var loTexto = (TextBox)VentanaPrograma.Campo(loForm, loFecha.Item1);
                        // The binding takes the text once the box exists, as on screen.
                        Assert.NotEqual(IntPtr.Zero, loTexto.Handle);
                        loTexto.Text = loFecha.Item2.ToShortDateString();
                        loTexto.DataBindings["Text"].WriteValue();

                    }
                }
                return null;
            });

            Assert.Equal(ldEmision, loPagare._Fecha_Emision);
            Assert.Empty(loResultado.Errores);
            Assert.Equal(ldVencim, loPagare._Fecha_Vencim);
        }

        // 25. A supplier payment with no bank given takes the supplier's bank, and the bank lookup
        // takes the suppliers' advances accounts (wc_CtaEntP).
        [Fact]
        public void PagoDeProveedor_TomaElBancoDelProveedorYSusCuentasDeAnticipos()
        {
            Global("wc_cajatpv", "");
            Global("wc_caja", "5700000");
            Global("wc_ctacobroefec", "5700001");
            Global("wc_CtaEnt", "4380000");
            Global("wc_CtaEntP", "4070000");
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa("000");
            // The supplier's bank (PROVEED.BANCO), and the accounts the bank box accepts.
            var ldtBanco = new DataTable();
            ldtBanco.Columns.Add("BANCO", typeof(string));
            ldtBanco.Rows.Add("5720009");
            _dicRespuestas["SELECT TOP 1 BANCO FROM [2024AB].dbo.PROVEED WHERE CODIGO = '4000001'"] = ldtBanco;
            var ldtCuenta = new DataTable();
            ldtCuenta.Columns.Add("codigo", typeof(string));
            ldtCuenta.Columns.Add("nombre", typeof(string));
            ldtCuenta.Rows.Add("5720009", "Banco");
            _dicRespuestas["SELECT , nombre FROM"] = ldtCuenta;
            string lcBanco = null, lcCondicion = null;
            var loResultado = Abrir(() =>
            {
                using (var loForm = new brinoria.formul.Forms.frmPago("4000001", false, new brinoria.docscompra.PrevisionPago { _Proveedor = "4000001", _Pagada = "N" }))
                {
                    var loBanco = (brinoria.txtbox.UserControls.ewtxtcodlabel)VentanaPrograma.Campo(loForm, "txtBanco");
                    // Read as the window closes: the step closes it itself if it stays up past its tick.
                    loForm.FormClosing += (s, e) => { lcBanco = loBanco._Codigo; lcCondicion = loBanco._Browser_Condicion; };
                    loForm.Show();
                    Application.DoEvents();
                    loForm.Close();
                }
                return null;
            });

            Assert.Equal("5720009", lcBanco);
            Assert.Contains("'407%'", lcCondicion);
        }

        // An invoice's instalments spread with the Repartir button are saved at once;
        // Cancel then puts back the instalments read at opening (it deletes the current ones).
        [Fact]
        public void Vencimientos_CancelarTrasRepartirDevuelveLasPrevisionesLeidas()
        {
            Global("wl_divisaventa", false);
            Global("wn_decimales", 2);
            List<string> laCancelado = null;
            var loResultado = Abrir(() =>
            {
                // Two instalments of invoice F1 that add up to 100, as PREVI_CL holds them.
                var laPrevisiones = new List<brinoria.cliente.PrevisionCobro>();
                foreach (var loDatos in new[] { Tuple.Create(1, 70m), Tuple.Create(2, 30m) })
                {
                    laPrevisiones.Add(new brinoria.cliente.PrevisionCobro { _Empresa = "01", _Ejercicio = 2024, _Factura = "F1", _Orden = loDatos.Item1,
                        _Importe = loDatos.Item2, _Fecha_Vencim = new DateTime(2024, 3, loDatos.Item1) });
                }
                using (var loForm = new brinoria.docsven.Forms.frmVencimientos(null, false, laPrevisiones))
                {
                    Llamar(loForm, typeof(brinoria.docsven.Forms.frmVencimientos), "ewbRepartirImporte_Click", loForm, EventArgs.Empty);
                    Assert.Equal(50m, laPrevisiones[0]._Importe);
                    lock (_lstSql) _lstSql.Clear();
                    try { Llamar(loForm, typeof(brinoria.docsven.Forms.frmVencimientos), "btDocCancelar1_Click", loForm, EventArgs.Empty); }
                    finally { lock (_lstSql) laCancelado = _lstSql.ToList(); }
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            // Each spread instalment is deleted (its _Delete reads its returns first).
            Assert.Contains(laCancelado, s => s.StartsWith("SELECT * FROM [COMU0001].dbo.PREVI_CL WHERE PERIODO = 2024 AND EMPRESA = '01' AND FACTURA = 'F1' AND ORDEN = 1 AND IMPAGADO > 0"));
        }
    }
}
