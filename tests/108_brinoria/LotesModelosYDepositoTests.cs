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
using CallaBex.S50.Modelos;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Lot stock of a company whose stock lives in another, the tax returns' period and the
    /// accounts deposit's data, followed from the program's callers; statements are captured at
    /// DB._SQLEXEC_Before, those given an answer answered from the program's query cache
    /// (DB._SetTimeCacheTo), the rest cancelled (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class LotesModelosYDepositoTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly List<string> _lstRespuestas = new List<string>();

        public LotesModelosYDepositoTests()
        {
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "LOTES", "[LOTE2024].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            Global("wc_any", "2024");
            Global("wc_empresa", "01");
            Global("wo_lotesconfig", new LotesConfig());
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
            EW_GLOBAL._ConsolidaEmp.Clear();
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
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
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = MemoryCache.Default.Contains(tcSql);
        }

        // What SQL Server would answer to a query of a deposit line's rows of lot L1 (LTDEPCO,
        // LTDEPVE): one row per {units, weight, TRASPAS}.
        private void Respuesta(string tcSql, params object[][] taFilas)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in "EMPRESA,PROVEEDOR,LETRA,NUMERO,ARTICULO,LOTE,PERIODO,ALMACEN,UBICA,TALLA,COLOR,ASI".Split(','))
                ldt.Columns.Add(lcColumna).DefaultValue = "";
            foreach (string lcColumna in "FECHA,CADUCIDAD,FECHA2".Split(','))
                ldt.Columns.Add(lcColumna, typeof(DateTime));
            ldt.Columns.Add("LINIA", typeof(int)).DefaultValue = 0;
            ldt.Columns.Add("UNIDADES", typeof(decimal));
            ldt.Columns.Add("PESO", typeof(decimal));
            ldt.Columns.Add("TRASPAS", typeof(int));
            foreach (object[] laFila in taFilas)
            {
                DataRow loFila = ldt.NewRow();
                loFila["EMPRESA"] = "01";
                loFila["LOTE"] = "L1";
                loFila["UNIDADES"] = laFila[0];
                loFila["PESO"] = laFila[1];
                loFila["TRASPAS"] = laFila[2];
                ldt.Rows.Add(loFila);
            }
            _lstRespuestas.Add(tcSql);
            MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
        }

        // A company that keeps its own stock, as the stock refresh after a lot transfer reads it.
        private void EmpresaDeStock()
        {
            Global("wl_normal", true);
            Global("wa_consolid", new[] { "01" });
            Global("wa_empstock", new[] { "01" });
            EW_GLOBAL._ConsolidaEmp.Clear();
        }

        // A purchase deposit line holding lot L1 in two open rows (3 and 7 units) passes 4 units
        // to a delivery note (LoteTraspasoDepCompra, as TraspasoComprasExtendido runs it): the
        // remaining 6 units go back as one open row.
        [Fact]
        public void TraspasoParcialDeDepositoDeCompra_DejaUnSoloResto()
        {
            const string lcFiltro = " SELECT * FROM [LOTE2024].dbo.LTDEPCO  WHERE PERIODO = '2024' AND EMPRESA   = '01' AND NUMERO    = '         3' AND LINIA     = 0 AND TALLA     = '' AND COLOR     = '' AND LOTE      = 'L1' AND UBICA     = ''";
            EmpresaDeStock();
            Respuesta(lcFiltro, new object[] { 3m, 6m, 0 }, new object[] { 7m, 14m, 0 });
            Respuesta(lcFiltro + " AND TRASPAS   = 0", new object[] { 3m, 6m, 0 }, new object[] { 7m, 14m, 0 });
            var loDeposito = new brinoria.docscompra.DocsCompra.ewDocCompraLin(new brinoria.docscompra.ewDocCompraDEPOSITO { _Numero = "3", _Empresa = "01" });
            var loAlbaran = new brinoria.docscompra.DocsCompra.ewDocCompraLin(new brinoria.docscompra.ewDocCompraALBARAN { _Numero = "7", _Empresa = "01" });

            new brinoria.lote.Clases.LoteTraspasoDepCompra()._Traspasar(loDeposito, loAlbaran, new List<brinoria.lote.Clases.oLotesDepositoTraspaso> { new brinoria.lote.Clases.oLotesDepositoTraspaso { _Codigo = "L1", _Unidades = 4m, _Peso = 8m } });

            Assert.Contains("'L1', 6, ", Assert.Single(_lstSql, s => s.StartsWith("INSERT INTO [LOTE2024].dbo.LTDEPCO")));
        }

        // The same on a sales deposit line (LoteTraspasoDepVenta, as TraspasoVentasExtendido runs
        // it) passing 4 units to a delivery note: the first row goes whole, the second is cut to the
        // 1 unit still due and its 6 units go back as one open row.
        [Fact]
        public void TraspasoParcialDeDepositoDeVenta_RepartePorFilasYDejaUnSoloResto()
        {
            const string lcFiltro = " FROM [LOTE2024].dbo.LTDEPVE  WHERE PERIODO = '2024' AND EMPRESA   = '01' AND NUMERO    = '5' AND LETRA     = '' AND LINIA     = 0 AND TALLA     = '' AND COLOR     = '' AND LOTE      = 'L1' AND UBICA     = ''";
            EmpresaDeStock();
            Respuesta(" SELECT TRASPAS" + lcFiltro, new object[] { 3m, 6m, 0 }, new object[] { 7m, 14m, 0 });
            Respuesta(" SELECT *" + lcFiltro + " AND TRASPAS   = 0", new object[] { 3m, 6m, 0 }, new object[] { 7m, 14m, 0 });
            brinoria.empresa.Empresa loEmpresa = EW_GLOBAL._Empresa;
            // No company loaded: obveVan's constructor reads the company's till settings.
            EW_GLOBAL._Empresa = null;
            try
            {
                var loDeposito = new brinoria.docsven.obveVanLinDEPOSITO(new brinoria.docsven.obveVanDEPOSITO { _Empresa = "01", _Numero = "5" });
                var loAlbaran = new brinoria.docventatpv.obveVanLinTPV(new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "9" });
                new brinoria.lote.Clases.LoteTraspasoDepVenta()._Traspasar(loDeposito, loAlbaran, new List<brinoria.lote.Clases.oLotesDepositoTraspaso> { new brinoria.lote.Clases.oLotesDepositoTraspaso { _Codigo = "L1", _Unidades = 4m, _Peso = 8m } });
            }
            finally
            {
                EW_GLOBAL._Empresa = loEmpresa;
            }

            Assert.Contains(_lstSql, s => s.StartsWith(" UPDATE [LOTE2024].dbo.LTDEPVE") && s.Contains(" ,UNIDADES = 1, PESO = 2 "));
            Assert.DoesNotContain(_lstSql, s => s.Contains("UNIDADES = 4"));
            Assert.Contains("'L1', 6, ", Assert.Single(_lstSql, s => s.StartsWith("INSERT INTO [LOTE2024].dbo.LTDEPVE")));
        }

        [Fact]
        public void StockDeLotes_SeLeeEnLaEmpresaDeStock()
        {
            // Company 01 keeps its stock in company 02 (wa_empstock), where the stock
            // calculation writes STOCKLOTES.
            Global("wl_normal", true);
            Global("wa_consolid", new[] { "01" });
            Global("wa_empstock", new[] { "02" });
            // The widths of the codes, which the company's load sets.
            var loAnchos = brinoria.global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos();
            var laCampos = new[] { KeyDiccionarioLenCampos.wn_articulo, KeyDiccionarioLenCampos.wn_talla, KeyDiccionarioLenCampos.wn_color, KeyDiccionarioLenCampos.wn_almacen,
                                   KeyDiccionarioLenCampos.wn_familias, KeyDiccionarioLenCampos.wn_subfamilia, KeyDiccionarioLenCampos.wn_marcas };
            foreach (KeyDiccionarioLenCampos leCampo in laCampos)
                loAnchos.SetValue(leCampo, 5);
            EW_GLOBAL._ConsolidaEmp.Clear();
            try
            {
                velnetor.StockArt.GetCalculatedStockArt(Guid.NewGuid(), null, "A1", "ART1", "", "", velnetor.Stock.TipoCalculo.Lotes);
            }
            finally
            {
                EW_GLOBAL._ConsolidaEmp.Clear();
                foreach (KeyDiccionarioLenCampos leCampo in laCampos)
                    loAnchos.Remove(leCampo);
            }

            Assert.Contains(_lstSql, s => s.Contains("FROM [LOTE2024].dbo.STOCKLOTES  WHERE ( EMPRESA in ('02') ) "));
        }

        [Fact]
        public void DatosGeneralesDelDeposito_SeGuardanEnDC_DBI()
        {
            // The deposit loads its general data (report I) on first use.
            Assert.NotNull(new brinoria.contabilidad.DepositoCuentas("01")._DepositoCuentas_DBI);

            Assert.Contains(_lstSql, s => s.Contains("[2024AB].dbo.DC_DBI WHERE codigo = @codigo"));
        }

        /// <summary>
        /// A Canary Islands quarterly return (420) whose periods, as the model loads them
        /// (_ConsultarPeriodos), are the four quarters of 2024 with the first two settled; the model
        /// keeps them and starts on the last settled one, as LoadPeriodos leaves it.
        /// </summary>
        private static Modelo420 Modelo420ConSusTrimestres()
        {
            var ldtPeriodos = new DataTable();
            ldtPeriodos.Columns.Add("empresa", typeof(string));
            ldtPeriodos.Columns.Add("periodo", typeof(int));
            ldtPeriodos.Columns.Add("ejercicio", typeof(int));
            ldtPeriodos.Columns.Add("periodoejer", typeof(string));
            foreach (string lcFecha in new[] { "reper", "sopor", "fechaini", "fechafin" })
                ldtPeriodos.Columns.Add(lcFecha, typeof(DateTime));
            ldtPeriodos.Columns.Add("liquidado", typeof(bool));
            ldtPeriodos.Columns.Add("ejercicioanterior", typeof(string));
            ldtPeriodos.Columns.Add("periodofiscal", typeof(string));
            ldtPeriodos.Columns.Add("mensual", typeof(bool));
            for (int i = 1; i <= 4; i++)
            {
                DateTime ldFin = new DateTime(2024, 3 * i, 1).AddMonths(1).AddDays(-1);
                ldtPeriodos.Rows.Add("01", i, 2024, "24/" + i, ldFin, ldFin, new DateTime(2024, 3 * i - 2, 1), ldFin, i <= 2, "", i + "T", false);
            }
            var loModelo = new Modelo420();
            typeof(ModeloFiscal).GetField("_dtPeriodos", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loModelo, ldtPeriodos);
            loModelo._NumeroPeriodo = "2";
            return loModelo;
        }

        [Fact]
        public void ModeloFiscal_SuPantallaOfreceLosPeriodosLiquidadosYPresentaElElegido()
        {
            Global("wl_Parti", false);
            Modelo420 loModelo = Modelo420ConSusTrimestres();
            string[] laPeriodos = null;
            // The generation tab's control, given the loaded model as FormModelo's constructor gives
            // it (the screen itself first checks the models' updates, which needs the program's
            // folder and its update server); the 1st quarter is chosen.
            Assert.Equal("", Pantallas.Construir(() =>
            {
                var loDeclaracion = new CallaBex.S50.Modelos.UserControls.UserDeclaracion();
                loDeclaracion._Modelo = loModelo;
                var loPeriodo = (ComboBox)VentanaPrograma.Campo(loDeclaracion, "ewcmbPeriodo");
                laPeriodos = loPeriodo.Items.Cast<object>().Select(o => o + (loPeriodo.SelectedItem == o ? "*" : "")).ToArray();
                loPeriodo.SelectedIndex = 0;
                return loDeclaracion;
            }));

            Assert.Equal(new[] { "1T", "2T*" }, laPeriodos);
            Assert.Equal("1", loModelo._NumeroPeriodo);
            Assert.Equal(new DateTime(2024, 1, 1), typeof(ModeloFiscal).GetField("_dFechaIni", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loModelo));
        }

        [Fact]
        public void ModeloFiscal_AlGenerarEnviaSuUsoAlServicioDeDatosDeUso()
        {
            // The web services on this machine, which answer any request and note its request line.
            var loServidor = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            loServidor.Start();
            string lcPeticion = null;
            var loAtender = System.Threading.Tasks.Task.Run(() =>
            {
                using (var loCliente = loServidor.AcceptTcpClient())
                using (var loLector = new System.IO.StreamReader(loCliente.GetStream()))
                {
                    lcPeticion = loLector.ReadLine();
                    int lnLongitud = 0;
                    for (string lcLinea = loLector.ReadLine(); !string.IsNullOrEmpty(lcLinea); lcLinea = loLector.ReadLine())
                        if (lcLinea.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                            lnLongitud = int.Parse(lcLinea.Substring(15).Trim());
                    loLector.Read(new char[lnLongitud], 0, lnLongitud);
                    byte[] laRespuesta = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    loCliente.GetStream().Write(laRespuesta, 0, laRespuesta.Length);
                }
            });
            Global("wc_ServicesSage50_WS", "http://127.0.0.1:" + ((System.Net.IPEndPoint)loServidor.LocalEndpoint).Port + "/WS/");
            Global("wl_Parti", false);
            // A consolidated company's model (wl_normal off) stops at its first check, after the
            // usage data is sent (the checks past it read the company, loaded from SQL Server).
            Global("wl_normal", false);
            try
            {
                // Generated from its screen (_Show marks the model as opened from it).
                Modelo420 loModelo = Modelo420ConSusTrimestres();
                typeof(ModeloFiscal).GetField("_lLinkForm", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loModelo, true);
                loModelo._Execute();
                loAtender.Wait(10000);
            }
            finally
            {
                loServidor.Stop();
            }

            Assert.Equal("POST /WS/datosUsoModelos/ HTTP/1.1", lcPeticion);
            Assert.DoesNotContain(_lstSql, s => s.Contains("USO_PANT"));
        }
    }
}
