using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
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
    /// accounts deposit's data, followed from the program's callers; statements are captured and
    /// cancelled at DB._SQLEXEC_Before (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class LotesModelosYDepositoTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();

        public LotesModelosYDepositoTests()
        {
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "LOTES", "[LOTE2024].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            Global("wc_any", "2024");
            Global("wc_empresa", "01");
            Global("wo_lotesconfig", new LotesConfig());
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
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
            _lstSql.Add(tcSql);
            tlOk = false;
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
