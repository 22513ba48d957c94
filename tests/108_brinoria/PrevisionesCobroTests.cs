using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Customer collection forecasts: posting checks, returns, splitting and
    /// the returns dialog, each from its caller. Statements are captured at DB._SQLEXEC_Before;
    /// those given an answer are answered from the program's query cache, the rest cancelled (no
    /// SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class PrevisionesCobroTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly Dictionary<string, DB._TableInformationSchema> _dicEsquemas = new Dictionary<string, DB._TableInformationSchema>();

        public PrevisionesCobroTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "TPV", "[TPV2024].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wc_usuario", "SAGESYSTEM");
            Global("wc_moneda", "000");
            Global("wl_divisaventa", false);
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            // The number boxes take the separators from the session.
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
            foreach (KeyValuePair<string, DB._TableInformationSchema> loEsquema in _dicEsquemas)
                if (loEsquema.Value != null)
                    DB._dicCacheSchema[loEsquema.Key] = loEsquema.Value;
                else
                    DB._dicCacheSchema.Remove(loEsquema.Key);
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Moneda = _oMoneda;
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

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            string lcSql = tcSql;
            KeyValuePair<string, DataTable> loRespuesta = _dicRespuestas.FirstOrDefault(r => lcSql.Contains(r.Key));
            if (loRespuesta.Value != null)
            {
                MemoryCache.Default.Set(tcSql, loRespuesta.Value.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstRespuestas) _lstRespuestas.Add(tcSql);
            }
            tlOk = loRespuesta.Value != null;
        }

        // What SQL Server would answer to every statement that holds the key.
        private void Responder(string tcClave, string tcColumnas, params object[] taFila)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(','))
                ldt.Columns.Add(lcColumna, taFila.Length > 0 && taFila[ldt.Columns.Count] != null && taFila[ldt.Columns.Count] != DBNull.Value ? taFila[ldt.Columns.Count].GetType() : typeof(object));
            if (taFila.Length > 0)
                ldt.Rows.Add(taFila);
            _dicRespuestas[tcClave] = ldt;
        }

        // The columns of a table of GESTION ("NAME type length"), as INFORMATION_SCHEMA gives them, in the
        // session's schema cache (what was there before is put back after).
        private void Columnas(string tcTabla, params string[] taColumnas)
        {
            string lcClave = "GESTION" + tcTabla;
            if (!_dicEsquemas.ContainsKey(lcClave))
                _dicEsquemas[lcClave] = DB._dicCacheSchema.TryGetValue(lcClave, out DB._TableInformationSchema loAnterior) ? loAnterior : null;
            var ldt = new DataTable();
            foreach (string lcColumna in new[] { "COLUMN_NAME", "DATA_TYPE", "CHARACTER_MAXIMUM_LENGTH", "NUMERIC_PRECISION", "COLUMN_DEFAULT" })
                ldt.Columns.Add(lcColumna);
            foreach (string[] laColumna in taColumnas.Select(c => c.Split(' ')))
                ldt.Rows.Add(laColumna[0], laColumna[1], laColumna[2], laColumna[2], laColumna[1] == "char" ? "('')" : "((0))");
            DB._dicCacheSchema[lcClave] = new DB._TableInformationSchema("GESTION", tcTabla) { _INFORMATION_SCHEMA = ldt };
        }

        private void Escribir()
        {
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private VentanaPrograma.Resultado Abrir(Func<object> toAbrir)
        {
            var loResultado = VentanaPrograma.Abrir(toAbrir);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            Escribir();
            return loResultado;
        }

        // Customer 43000001's forecast of invoice F1, order 1, of the 2024 year.
        private static PrevisionCobro Prevision()
        {
            return new PrevisionCobro { _Empresa = "01", _Ejercicio = 2024, _Factura = "F1", _Orden = 1, _Impagado = 0, _Pendiente = 0, _Cliente = "43000001" };
        }

        // 1. Returning a payment collected at the till (TPV module on, a till set): the ticket of the
        // collection is looked up by its key as the till stores it, right-aligned in 20 characters
        // with the year's last two digits (PrevisionCobro._Impagar -> Revisar_Tpv_Tikets).
        [Fact]
        public void Impagar_ConTpv_BuscaElTicketPorSuClaveAlineada()
        {
            Global("wc_cajatpv", "C1");
            Responder("MODULOS", "NOMBRE", "TPV");
            var loPrevision = Prevision();
            loPrevision._Asiento = true;
            loPrevision._Asi = "42";
            _lstSql.Clear();

            loPrevision._Impagar(new DateTime(2024, 6, 3));
            Escribir();

            string lcSelect = Assert.Single(_lstSql, s => s.StartsWith("select numero from [TPV2024].dbo.tikets"));
            Assert.Contains(" and numero = '" + "F1/1/0/24".PadLeft(20) + "' and ", lcSelect);
        }

        // 2. A partial collection of 100 on a forecast of 100.50 (the remainder less than one unit,
        // the currency with 2 decimals): the check that refuses a payment equal to the forecast up
        // to its decimals lets it pass (PrevisionCobro._Contabilizar -> Contabilizar_Comprobacion).
        [Fact]
        public void CobroParcial_DeMenosDecimales_PasaLaComprobacion()
        {
            Columnas("MONEDA", "CODIGO char 3", "NOMBRE char 30", "DECIMALES int 10", "GRANTOTAL char 20", "SIMBOLO char 5");
            Responder("dbo.MONEDA Where CODIGO='000'", "CODIGO", "000");
            Responder("dbo.MONEDA WHERE CODIGO = '000'", "CODIGO,NOMBRE,DECIMALES,GRANTOTAL,SIMBOLO", "000", "EURO", 2, "999,999,999.99", "€");
            var loPrevision = Prevision();
            loPrevision._Cambio = 1m;
            loPrevision._Divisa = "000";
            loPrevision._Importe = 100.50m;

            object loOk = typeof(PrevisionCobro).GetMethod("Contabilizar_Comprobacion", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(loPrevision, new object[] { new DateTime(2024, 6, 3), 100m });
            Escribir();

            Assert.Equal(true, loOk);
            Assert.Equal("", loPrevision._Error_Message ?? "");
        }

        // 3. Splitting a forecast: the user takes the count to 4, back to 2, to 3, to 4 and to 3
        // again; the grid keeps 3 instalments numbered 1 to 3 (frmPrevisionDividir's count box).
        [Fact]
        public void Dividir_SubirYBajarElNumero_DejaLosVencimientosPedidos()
        {
            short[] laLineas = null;
            var loResultado = Abrir(() =>
            {
                var loPrevision = Prevision();
                loPrevision._Cambio = 1m;
                loPrevision._Divisa = "000";
                loPrevision._Importe = 120m;
                loPrevision._Fecha_Vencim = new DateTime(2024, 6, 30);
                using (var loForm = new brinoria.cliente.Forms.frmPrevisionDividir(loPrevision))
                {
                    typeof(brinoria.cliente.Forms.frmPrevisionDividir).GetMethod("frmPrevisionDividir_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, new object[] { loForm, EventArgs.Empty });
                    var loNumero = (NumericUpDown)loForm.Controls.Find("ewnudPrevis", true).Single();
                    foreach (int lnVencimientos in new[] { 4, 2, 3, 4, 3 })
                        loNumero.Value = lnVencimientos;
                    laLineas = ((DataTable)VentanaPrograma.Campo(loForm, "_dtPrevCob")).Rows.Cast<DataRow>().Select(r => Convert.ToInt16(r["linea"])).ToArray();
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new short[] { 1, 2, 3 }, laLineas);
        }

        // 4. Cancelling the returns dialog after it generated the bank charges' purchase invoice
        // number (purchase invoice numbering on): the company's counter is given back once, for that
        // number (frmPrevisionCobroImpagos cancel button, then its closing).
        [Fact]
        public void ImpagoCancelado_DevuelveElNumeroDeFacturaDeCompraUnaVez()
        {
            Global("wl_factucom", true);
            Responder("factucom FROM [2024AB].dbo.EMPRESA", "factucom", "123");
            var loResultado = Abrir(() =>
            {
                var loPrevision = Prevision();
                using (var loForm = new frmPrevisionCobroImpagos { _PrevisionCobro = loPrevision })
                {
                    loPrevision._ImpagoNuevaFacturaNumero = "123";
                    _lstSql.Clear();
                    typeof(frmPrevisionCobroImpagos).GetMethod("btDocCancelar1_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, new object[] { loForm, EventArgs.Empty });
                    typeof(frmPrevisionCobroImpagos).GetMethod("frmPrevisionCobroImpagos_FormClosing", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(loForm, new object[] { loForm, new FormClosingEventArgs(CloseReason.UserClosing, false) });
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Single(_lstSql, s => s.StartsWith("UPDATE [2024AB].dbo.EMPRESA SET  factucom = factucom - 1"));
        }

        // 5. Editing a forecast that has a mandate: its currency box (DivisaDocumentos asks
        // PrevisionCobro._PermitirCambioValor) refuses to leave the company's currency for another.
        [Fact]
        public void EditandoConMandato_NoDejaLaDivisaDeLaEmpresa()
        {
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            EW_GLOBAL._Moneda._Codigo = "000";
            bool? llPermitido = null;
            var loResultado = Abrir(() =>
            {
                var loPrevision = Prevision();
                loPrevision._Mandato = "M1";
                loPrevision._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro;
                using (var loDivisa = new brinoria.txtbox.UserControls.cmbDivisa())
                {
                    loDivisa._Codigo = "000";
                    llPermitido = loPrevision._PermitirCambioValor(loDivisa, "001", out string lcMensaje);
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.False(llPermitido);
        }
    }
}
