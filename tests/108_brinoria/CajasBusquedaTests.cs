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
using brinoria.txtbox.UserControls;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The lookup and filter boxes of 108 read the table, code length, padding and name column that
    /// first-commit code uses for their entity. A code is typed into the box, or handed
    /// to it by its browser, on a window of the program's UI thread. No SQL Server: the box's
    /// look-up of that code is answered through the program's query cache, the rest is cancelled.
    /// </summary>
    public class CajasBusquedaTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wl_designmode", "wo_lotesconfig", "wc_empresa", "wc_any", "wl_Parti", "wd_periodoini", "wd_periodofin" }
            .ToDictionary(c => c, c => DiccionarioFactory.GetDiccionarioGlobal().TryGetValue(c, out object loValor) ? loValor : null);
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();

        public CajasBusquedaTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "AMORTIZA", "[AMOR01].dbo." } };
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            // As the program runs: the boxes load their properties.
            EW_GLOBAL.ValorEnClave_VarGlob("wl_designmode", false);
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
            // The code widths the program reads from the database's schema.
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_notas, 3);
            foreach (var loAncho in new[] { Tuple.Create("INVENTAR", "CODIGO", 2), Tuple.Create("NOTASMEM", "CODIGO", 2), Tuple.Create("ANUALES", "CODIGODC", 5) })
            {
                var ldt = new DataTable();
                ldt.Columns.Add("COLUMN_NAME");
                ldt.Columns.Add("CHARACTER_MAXIMUM_LENGTH", typeof(int));
                ldt.Rows.Add(loAncho.Item2, loAncho.Item3);
                DB._dicCacheSchema["GESTION" + loAncho.Item1] = new DB._TableInformationSchema("GESTION", loAncho.Item1) { _INFORMATION_SCHEMA = ldt };
            }
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            DB._oAliasDB = _oAliasDB;
            foreach (string lcTabla in new[] { "INVENTAR", "NOTASMEM", "ANUALES" })
                DB._DeleteSchema("GESTION", lcTabla);
            DiccionarioFactory.GetDiccionarioLenCampos().Remove(KeyDiccionarioLenCampos.wn_notas);
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
            {
                if (loGlobal.Value == null)
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
                else
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            }
        }

        /// <summary>The statements the test answers (by their start) come from the cache; the rest are cancelled.</summary>
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            _lstSql.Add(lcSql);
            string lcRespuesta = _dicRespuestas.Keys.FirstOrDefault(r => lcSql.StartsWith(r));
            tlOk = lcRespuesta != null;
            if (tlOk)
                MemoryCache.Default.Set(lcSql, _dicRespuestas[lcRespuesta], DateTimeOffset.Now.AddMinutes(1));
        }

        /// <summary>
        /// Builds the box (or the range filter, whose "from" end is used) on a window, and types
        /// tcTexto into it or, with tlElegir, hands it tcTexto as its browser does on accepting a
        /// row. Gives the box's code.
        /// </summary>
        private string Codigo(Type ttCaja, string tcTexto, bool tlElegir = false)
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loVentana = new Form())
                {
                    var loControl = (Control)Activator.CreateInstance(ttCaja);
                    loVentana.Controls.Add(loControl);
                    loVentana.Show();
                    var loCaja = loControl as ewtxtcodlabel ?? ((txtFiltroBase)loControl)._oFiltroDesde;
                    loCaja._Mostrar_Mensaje = false;
                    if (tlElegir)
                    {
                        loCaja._btBrowser._Codigo = tcTexto;
                        ((Delegate)typeof(brinoria.botones.btBrowser).GetField("_Click_After", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loCaja._btBrowser)).DynamicInvoke(true);
                    }
                    else
                    {
                        loCaja._GetTextBox().Text = tcTexto;
                        loCaja.ewtextbox_Validated(loCaja._GetTextBox(), EventArgs.Empty);
                    }
                    return loCaja._Codigo;
                }
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            _lstSql.ForEach(s => _oSalida.WriteLine("sql: " + s));
            Assert.Empty(loResultado.Errores);
            return (string)loResultado.Estado;
        }

        // Items 1-7: the code is looked up in the entity's table, padded as its maintenance pads
        // it and with the table's name column, and a picked code keeps its length. The range's end
        // (item 6) takes any code and reads its name.
        [Theory]
        [InlineData(typeof(txtCuentaSituacion), "1", false, "01", "SELECT CODIGO, nombre FROM [2024AB].dbo.INVENTAR WHERE CODIGO = '01'")]
        [InlineData(typeof(txtAsientoPredefinido), "1", false, "0000000001", "SELECT CODIGO, nombre FROM [2024AB].dbo.ASINOM WHERE CODIGO = '0000000001'")]
        [InlineData(typeof(txtCodPos), "08001", false, "08001", "SELECT CODIGO,LINEA,POBLACION,PROVINCIA, POBLACION FROM [2024AB].dbo.CODPOS WHERE CODIGO = '08001'")]
        [InlineData(typeof(txtNotas), "N01", true, "N01", "SELECT CODIGO, TEXTO FROM [2024AB].dbo.DEFPRES WHERE CODIGO = 'N01'")]
        [InlineData(typeof(txtNotasMen), "01", true, "01", "SELECT CODIGO, nombre FROM [2024AB].dbo.NOTASMEM WHERE CODIGO = '01'")]
        [InlineData(typeof(txtCodigoDC), "11000", true, "11000", "SELECT CODIGODC,DEFINICIO,CODIGOIS, DEFINICIO FROM [2024AB].dbo.ANUALES WHERE CODIGODC = '11000'")]
        [InlineData(typeof(txtReferenciaDesdeHasta), "7", false, "0000000007", "SELECT CONCEPTO FROM [AMOR01].dbo.PARTINVE WHERE REFERENCIA = '0000000007'")]
        [InlineData(typeof(txtPlanAnalitico), "1", false, "01", "SELECT CODIGO, nombre FROM [2024AB].dbo.PLANS WHERE CODIGO = '01'")]
        public void UnCodigoTecleadoOElegido_SeBuscaEnSuTablaYSeAcepta(Type ttCaja, string tcTexto, bool tlElegir, string tcCodigo, string tcBusqueda)
        {
            // The row: the code and its name, in the column the look-up reads.
            var ldtFila = new DataTable();
            ldtFila.Columns.Add("CODIGO");
            ldtFila.Columns.Add(tcBusqueda.Substring(0, tcBusqueda.IndexOf(" FROM ")).Split(' ', ',').Last());
            ldtFila.Rows.Add(tcCodigo, "Nombre");
            _dicRespuestas[tcBusqueda] = ldtFila;

            Assert.Equal(tcCodigo, Codigo(ttCaja, tcTexto, tlElegir));
            Assert.Contains(_lstSql, s => s.StartsWith(tcBusqueda));
        }

        // Item 8: the range's ends list the company's withholding periods (DATA_RET with LLIS_RET),
        // which the retention listings preset into it, not its VAT periods.
        [Fact]
        public void UnPeriodoDeRetencion_SeAceptaEnElRango()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wl_Parti", false);
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodoini", new DateTime(2024, 1, 1));
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodofin", new DateTime(2024, 12, 31));
            // The company withholds monthly (period 12); it keeps no VAT period, so its VAT periods
            // are the quarters the program makes (1 to 4).
            var ldtPeriodos = new DataTable();
            ldtPeriodos.Columns.Add("PERIODO", typeof(int));
            ldtPeriodos.Columns.Add("REPER", typeof(DateTime));
            ldtPeriodos.Columns.Add("SOPOR", typeof(DateTime));
            ldtPeriodos.Columns.Add("LIQUI_RET", typeof(bool));
            ldtPeriodos.Columns.Add("EMPRESA");
            ldtPeriodos.Columns.Add("ASI_RET");
            _dicRespuestas["SELECT d.PERIODO, d.REPER, d.SOPOR, l.LIQUIDADO, l.LIQUI_RET, l.ASI_IVA, d.EMPRESA FROM [2024AB].dbo.DATA_IVA d"] = ldtPeriodos.Clone();
            ldtPeriodos.Rows.Add(12, new DateTime(2024, 12, 31), new DateTime(2024, 12, 31), false, "01", "");
            _dicRespuestas["SELECT d.PERIODO, d.REPER, d.SOPOR, l.LIQUI_RET , d.EMPRESA, l.ASI_RET FROM [2024AB].dbo.DATA_RET d"] = ldtPeriodos;

            Assert.Equal("12", Codigo(typeof(txtPeriodoRetencionDesdeHasta), "12"));
        }
    }

    /// <summary>
    /// The customer box that also takes potential customers, and the order number range filter,
    /// as their screens use them. Statements are captured at DB._SQLEXEC_Before; those a test
    /// answers are served from the program's query cache, the rest cancelled (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class CajasClienteYRangosTests : IDisposable
    {
        private const string CLIENTE = "SELECT TOP 1 * FROM [2024AB].dbo.CLIENTES WHERE CODIGO = '4300099'";
        private const string POTENCIAL = "SELECT TOP 1 * FROM [2024AB].dbo.PRCLIENT WHERE CODIGO = '4300099'";

        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<Tuple<Func<string, bool>, DataTable>> _lstRespuestas = new List<Tuple<Func<string, bool>, DataTable>>();
        private readonly List<string> _lstEnCache = new List<string>();
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly List<KeyDiccionarioLenCampos> _lstLongitudes = new List<KeyDiccionarioLenCampos>();
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;

        public CajasClienteYRangosTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            Global("wl_designmode", false);
            Global("wo_lotesconfig", new LotesConfig());
            var loLongitudes = DiccionarioFactory.GetDiccionarioLenCampos();
            foreach (KeyDiccionarioLenCampos leCampo in Enum.GetValues(typeof(KeyDiccionarioLenCampos)))
                if (!loLongitudes.TryGetValue(leCampo, out int lnLongitud))
                {
                    loLongitudes.SetValue(leCampo, 8);
                    _lstLongitudes.Add(leCampo);
                }
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstEnCache.ForEach(s => MemoryCache.Default.Remove(s));
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            _lstLongitudes.ForEach(l => DiccionarioFactory.GetDiccionarioLenCampos().Remove(l));
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
            {
                if (loGlobal.Value == null)
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
                else
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            }
        }

        // Sets a global of the session for this test; Dispose puts the value it had back.
        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = DiccionarioFactory.GetDiccionarioGlobal().TryGetValue(tcNombre, out object loValor) ? loValor : null;
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            _lstSql.Add(lcSql);
            DataTable ldt = _lstRespuestas.Where(r => r.Item1(lcSql)).Select(r => r.Item2).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                _lstEnCache.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        // The screen shows the customer typed in the box (frmDocumentosPresupuestosPorCliente's
        // _UpdateCodigoCliente). 4300099 is neither a customer nor a potential customer: the box
        // looks it up as both, says so once and stays in customer mode, without looking it up as a
        // customer again. (Were it looked up again, the record is there by then, so the run ends.)
        [Fact]
        public void UnCodigoQueNoEsClienteNiPotencial_SeAvisaSinVolverABuscarlo()
        {
            var ldtCliente = new DataTable();
            ldtCliente.Columns.Add("CODIGO");
            ldtCliente.Rows.Add("4300099");
            _lstRespuestas.Add(Tuple.Create<Func<string, bool>, DataTable>(s => s == CLIENTE && _lstSql.Contains(POTENCIAL), ldtCliente));

            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loVentana = new Form())
                {
                    var loCaja = new ucClienteNormalPotencial();
                    loVentana.Controls.Add(loCaja);
                    loVentana.Show();
                    ((ewtxtcodlabel)VentanaPrograma.Campo(loCaja, "txtCliente1"))._GetTextBox().Text = "4300099";
                    loCaja._ShowCliente("");
                    return loCaja._EsFuturoCliente;
                }
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            _lstSql.ForEach(s => _oSalida.WriteLine("sql: " + s));

            Assert.Empty(loResultado.Errores);
            Assert.Equal(false, loResultado.Estado);
            Assert.Contains(POTENCIAL, _lstSql);
            Assert.True(_lstSql.LastIndexOf(CLIENTE) < _lstSql.IndexOf(POTENCIAL), "the code was looked up as a customer again after the message");
        }

        // An order number range (txtNumeroPEDDesdeHasta) of one series: from 1 (the end "to" takes
        // 1 too), the user types 20 as "to", then corrects "from" to 5. The range 5 to 20 is kept.
        [Fact]
        public void UnRangoDePedidos_AlCorregirElInicio_ConservaElFinal()
        {
            string[] laRango = ((string)RangoDePedidos(loFiltro =>
            {
                loFiltro._oFiltroDesde._Numero = "1";
                loFiltro._oFiltroHasta._Numero = "20";
                loFiltro._oFiltroDesde._Numero = "5";
                return loFiltro._oFiltroDesde._Letra + "|" + loFiltro._Desde + "|" + loFiltro._Hasta;
            })).Split('|');

            Assert.Equal(laRango[0] + "5".PadLeft(8), laRango[1]);
            Assert.Equal(laRango[0] + "20".PadLeft(8), laRango[2]);
        }

        // The same range, 5 to 20; the user then ticks "Todos": the filter takes every order, its
        // ends are emptied and the box stays ticked.
        [Fact]
        public void UnRangoDePedidos_AlMarcarTodos_SeVaciaYQuedaMarcado()
        {
            object loEstado = RangoDePedidos(loFiltro =>
            {
                loFiltro._oFiltroDesde._Numero = "5";
                loFiltro._oFiltroHasta._Numero = "20";
                loFiltro._Todos = true;
                return loFiltro._Todos + "|" + loFiltro._Desde + "|" + loFiltro._Hasta + "|" + loFiltro._oFiltroDesde._Numero + "|" + loFiltro._oFiltroHasta._Numero;
            });

            Assert.Equal("True||||", loEstado);
        }

        // Builds the range on a window, with the series the user works with: "AB", the company's
        // default letter; toTeclear gives what the test reads of it.
        private object RangoDePedidos(Func<txtNumeroPEDDesdeHasta, object> toTeclear)
        {
            Global("wl_serfact", true);
            Global("wl_torbetro", false);
            Global("wc_letratpv", "");
            Global("wc_letra", "AB");
            var ldtLetras = new DataTable();
            ldtLetras.Columns.Add("codigo", typeof(string));
            ldtLetras.Columns.Add("nombre", typeof(string));
            ldtLetras.Rows.Add("AB", "AB    SERIE AB");
            _lstRespuestas.Add(Tuple.Create<Func<string, bool>, DataTable>(s => s.Contains("letras"), ldtLetras));

            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loVentana = new Form())
                {
                    var loFiltro = new txtNumeroPEDDesdeHasta();
                    loVentana.Controls.Add(loFiltro);
                    loVentana.Show();
                    return toTeclear(loFiltro);
                }
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            return loResultado.Estado;
        }
    }
}
