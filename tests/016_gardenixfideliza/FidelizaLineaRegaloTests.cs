using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using brinoria.db;
using brinoria.@global;
using brinoria.global.Diccionarios;
using Xunit;

namespace Tests.GardenixFideliza
{
    /// <summary>
    /// The loyalty extension of a sales document, linked to the document's article grid (obveVan._Addons_Vincular_Mantegrids):
    /// editing a locked column of a line asks whether its article is a gift (ART_REG) before the edit starts.
    /// </summary>
    public class FidelizaLineaRegaloTests : IDisposable
    {
        private static readonly string[] _aGlobales = { "wo_lotesconfig", "wc_point", "wc_separator", "wl_puntos", "wd_periodoini", "wc_any", "wc_empresa" };
        private static readonly KeyDiccionarioLenCampos[] _aLongitudes = { KeyDiccionarioLenCampos.wn_color, KeyDiccionarioLenCampos.wn_talla, KeyDiccionarioLenCampos.wn_articulo,
            KeyDiccionarioLenCampos.wn_barras, KeyDiccionarioLenCampos.wn_nombrearticulo, KeyDiccionarioLenCampos.wn_vendedor };
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, DB._ModuloSchema> _dicCacheModulos = DB._dicCacheModulos;
        private readonly Dictionary<string, object> _dicAddons = (Dictionary<string, object>)typeof(CallaBex.S50.Addons.AddonsManager)
            .GetField("_addons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(CallaBex.S50.Addons.AddonsController.Instance.AddonsManager);
        private readonly object _oAddon;
        private readonly List<string> _lstSql = new List<string>();

        public FidelizaLineaRegaloTests()
        {
            foreach (string lcVariable in _aGlobales)
                _dicGlobales[lcVariable] = EW_GLOBAL._GetVariable(lcVariable);
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wl_puntos", true);
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodoini", new DateTime(2024, 1, 1));
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            // No company object is loaded here (its till settings come from the database).
            EW_GLOBAL._Empresa = null;
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            new gardenix.fideliza.RegisterTypesAddon().RegisterTypes();
            // A user allowed to change prices and discounts (read from the database once).
            brinoria.usuario.Usuario._This = (brinoria.usuario.Usuario)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(brinoria.usuario.Usuario));
            typeof(brinoria.usuario.Usuario).GetField("_lModificar_Precios_Dtos", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(brinoria.usuario.Usuario._This, true);
            foreach (KeyDiccionarioLenCampos leCampo in _aLongitudes)
                DiccionarioFactory.GetDiccionarioLenCampos().SetValue(leCampo, 15);
            DB._dicCacheModulos = new Dictionary<string, DB._ModuloSchema> { { "tuefid", new DB._ModuloSchema { _Visible = true } } };
            _dicAddons.TryGetValue("TUEFID", out _oAddon);
            _dicAddons["TUEFID"] = new gardenix.fideliza.fideliza { _AliasDB = "TUEFID" };
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            if (_oAddon == null) _dicAddons.Remove("TUEFID"); else _dicAddons["TUEFID"] = _oAddon;
            DB._dicCacheModulos = _dicCacheModulos;
            foreach (KeyDiccionarioLenCampos leCampo in _aLongitudes)
                DiccionarioFactory.GetDiccionarioLenCampos().Remove(leCampo);
            EW_GLOBAL._Moneda = _oMoneda;
            EW_GLOBAL._Empresa = _oEmpresa;
            brinoria.usuario.Usuario._This = _oUsuario;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        [Fact]
        public void CobrarConPuntos_ConRedondeoHaciaArriba_UnImporteExactoNoGastaUnPuntoDeMas()
        {
            var loFideliza = (gardenix.fideliza.fideliza)_dicAddons["TUEFID"];
            // The service's rounding mode 3 (round up), as loading the service configuration sets it.
            var loServicio = (gardenix.fideliza.Negocio.Clases.FidelizaWS)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(gardenix.fideliza.Negocio.Clases.FidelizaWS));
            loServicio._RedondeoPuntos = 3;
            typeof(gardenix.fideliza.fideliza).GetField("_oFidelizaWS", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loFideliza, loServicio);

            // What the payment screen charges for a pending 10 at a point value of 5.
            Assert.Equal(2m, loFideliza._FidelizaFuncs._Redondeo_Puntos(10m, 5m, true));
        }

        [Fact]
        public void EditarElPrecioConIvaDeUnaLinea_PreguntaSiSuArticuloEsDeRegalo()
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try
                {
                    var loAlbaran = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "1" };
                    // Prices with VAT included: the grid shows PrecioIVA/ImporteIVA instead of Precio/Importe.
                    loAlbaran._Cabecera._IvaInc = true;
                    // The tariff as the document loaded it (setting it reads its VAT from the database).
                    typeof(brinoria.docsven.Docsven.obveVanCab).GetField("_cTarifa", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loAlbaran._Cabecera, "1");
                    var loLinea = new brinoria.docventatpv.obveVanLinTPV(loAlbaran);
                    // The line's article as loaded (typing it validates the article against the database).
                    ((brinoria.ewbase.ewCampo)typeof(brinoria.docsven.Docsven.obveVanLin).GetField("_ewCampoArticulo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loLinea))._NewVal = "REGALO";
                    var loExtension = (brinoria.ewbase._ExtensionDocVentaDocumento)((gardenix.fideliza.fideliza)_dicAddons["TUEFID"])._Extension("AlbaranVenta");
                    loExtension._Documento = loAlbaran;
                    loAlbaran._Addons["TUEFID"] = loExtension;
                    // The company, loaded after its documents (their constructor reads its till settings from the database).
                    EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
                    using (var loForm = new brinoria.formul.FormBase())
                    {
                        var loGrid = new brinoria.docsven.UserControls.gridArtDocVenta();
                        loForm.Controls.Add(loGrid);
                        loAlbaran._Lineas.Add(loLinea);
                        loGrid._Documento = loAlbaran;
                        // What the grid's _Refresh shows for VAT-included prices (its resize handler needs WPF, absent under Mono).
                        loGrid._Grid.Columns["PrecioIVA"].Visible = true;
                        IntPtr lnHandle = loGrid._Grid.Handle;
                        loAlbaran._Addons_Vincular_Mantegrids(loGrid);
                        _lstSql.Clear();
                        loGrid._Grid.CurrentCell = loGrid._Grid.Rows[0].Cells["PrecioIVA"];
                        loGrid._Grid.Columns["PrecioIVA"].ReadOnly = false;
                        loGrid._Grid.BeginEdit(false);
                    }
                }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(60000));

            Assert.Null(loError);
            Assert.Contains(_lstSql, s => s.Contains("ART_REG.ARTICULO = 'REGALO'"));
        }

        [Fact]
        public void ElAvisoDeUnAlbaranFacturado_BuscaLosCobrosDeRegaloYValesDeSuFacturaEntreLosDeRegalo()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try
                {
                    var loAlbaran = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "1" };
                    // The note as loaded once invoiced (setting the invoice marks the document modified).
                    typeof(brinoria.docsven.Docsven.obveVanCab).GetField("_cFactura", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loAlbaran._Cabecera, "7");
                    using (var loTarjeta = new gardenix.fideliza.Visual.UserControls.TarjetaFidelizacion { _Documento = loAlbaran })
                    {
                        _lstSql.Clear();
                        loTarjeta._Refresh();
                    }
                }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(60000));

            Assert.Null(loError);
            // The note has no payments of its own, so the invoice's gift-card and voucher collections are read.
            Assert.Contains(_lstSql, s => s.Contains("COBTARJREG") && s.Contains("TIPO = 4") && s.Contains("TIPOTARJ = 0"));
            Assert.Contains(_lstSql, s => s.Contains("COBTARJREG") && s.Contains("TIPO = 4") && s.Contains("TIPOTARJ = 1"));
        }

        [Fact]
        public void DarDeAltaUnaTarjetaDesdeUnAlbaran_GuardaElClienteNuevoEnElAlbaran()
        {
            // The loyalty service on 127.0.0.1: it accepts every request.
            var loPuerto = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            loPuerto.Start();
            string lcUrl = "http://127.0.0.1:" + ((IPEndPoint)loPuerto.LocalEndpoint).Port + "/";
            loPuerto.Stop();
            var loServidor = new HttpListener();
            loServidor.Prefixes.Add(lcUrl);
            loServidor.Start();
            var loAtender = new Thread(() =>
            {
                while (loServidor.IsListening)
                {
                    HttpListenerContext loContexto;
                    try { loContexto = loServidor.GetContext(); } catch (Exception) { return; }
                    byte[] laRespuesta = Encoding.UTF8.GetBytes("<VFPData><estado><Ok>1</Ok><Error>0</Error><MsgError>OK</MsgError></estado></VFPData>");
                    loContexto.Response.OutputStream.Write(laRespuesta, 0, laRespuesta.Length);
                    loContexto.Response.Close();
                }
            }) { IsBackground = true };
            loAtender.Start();
            // The session's token for the service, as its login leaves it.
            EW_GLOBAL.ValorEnClave_VarGlob("wc_" + lcUrl, "token");
            // The note has no occasional-customer row yet (SQL Server answers through the query cache).
            DB._SQLEXEC_Before_Delegate loContadoVacio = (ref string tcSql, ref bool tlOk) =>
            {
                if (!tcSql.StartsWith("SELECT * FROM") || !tcSql.Contains("CONTADO")) return;
                var ldtContado = new System.Data.DataTable();
                ldtContado.Columns.Add("nombre", typeof(string));
                QueryCache.GetObjectFromCache(tcSql, 2, () => ldtContado);
                tlOk = true;
            };
            bool llEsEjecutable = EW_GLOBAL._EsEjecutable;
            Exception loError = null;
            DB._SetTimeCacheTo(2);
            DB._SQLEXEC_Before += loContadoVacio;
            try
            {
                var loFideliza = (gardenix.fideliza.fideliza)_dicAddons["TUEFID"];
                typeof(gardenix.fideliza.fideliza).GetField("_oFidelizaWS", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(loFideliza, new gardenix.fideliza.Negocio.Clases.FidelizaWS(lcUrl, "", "", "", "", ""));
                var loHilo = new Thread(() =>
                {
                    try
                    {
                        // The card window of a delivery note whose occasional customer has no data yet.
                        var loTarjeta = new gardenix.fideliza.Negocio.Clases.TarjetasFideliza { _Documento = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "1" } };
                        // The screen's access level is read from the session's user, which the login loads from SQL Server.
                        EW_GLOBAL._EsEjecutable = false;
                        var loForm = new gardenix.fideliza.Visual.Forms.frmTarjetasFideliza(loTarjeta);
                        EW_GLOBAL._EsEjecutable = llEsEjecutable;
                        using (loForm)
                        {
                            ((System.Windows.Forms.Control)typeof(gardenix.fideliza.Visual.Forms.frmTarjetasFideliza).GetField("ewtxtCodigo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loForm)).Text = "1234";
                            ((System.Windows.Forms.Control)typeof(gardenix.fideliza.Visual.Forms.frmTarjetasFideliza).GetField("ewtxtCif", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loForm)).Text = "12345678Z";
                            ((System.Windows.Forms.Control)typeof(gardenix.fideliza.Visual.Forms.frmTarjetasFideliza).GetField("ewtxtNombre", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loForm)).Text = "ANA";
                            _lstSql.Clear();
                            typeof(gardenix.fideliza.Visual.Forms.frmTarjetasFideliza).GetMethod("cmdAlta_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, new object[] { null, EventArgs.Empty });
                        }
                    }
                    catch (Exception ex) { loError = ex; }
                });
                loHilo.SetApartmentState(ApartmentState.STA);
                loHilo.Start();
                Assert.True(loHilo.Join(60000));
            }
            finally
            {
                DB._SQLEXEC_Before -= loContadoVacio;
                DB._SetTimeCacheTo(0);
                EW_GLOBAL._EsEjecutable = llEsEjecutable;
                EW_GLOBAL.ValorEnClave_VarGlob("wc_" + lcUrl, "");
                loServidor.Close();
            }

            Assert.Null(loError);
            // The new holder is written as the note's occasional customer.
            Assert.Contains(_lstSql, s => s.StartsWith("INSERT INTO") && s.Contains("CONTADO") && s.Contains("'ANA'"));
        }

        [Fact]
        public void ElAvisoDeUnAlbaranCuyaFacturaSeCobroConTarjetaDeFidelizacion_LoDice()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            // The year's invoice collections by loyalty card: one of invoice 7 (SQL Server answers through the query cache).
            DB._SQLEXEC_Before_Delegate loCobrosFacturas = (ref string tcSql, ref bool tlOk) =>
            {
                if (!tcSql.Contains("COBTARJFID") || !tcSql.Contains("TIPO = 4")) return;
                var ldtCobros = new System.Data.DataTable();
                ldtCobros.Columns.Add("NUMERO", typeof(string));
                ldtCobros.Rows.Add("         7");
                QueryCache.GetObjectFromCache(tcSql, 2, () => ldtCobros);
                tlOk = true;
            };
            string lcComentario = null;
            Exception loError = null;
            DB._SetTimeCacheTo(2);
            DB._SQLEXEC_Before += loCobrosFacturas;
            try
            {
                var loHilo = new Thread(() =>
                {
                    try
                    {
                        var loAlbaran = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "1" };
                        typeof(brinoria.docsven.Docsven.obveVanCab).GetField("_cFactura", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loAlbaran._Cabecera, "7");
                        using (var loTarjeta = new gardenix.fideliza.Visual.UserControls.TarjetaFidelizacion { _Documento = loAlbaran })
                        {
                            loTarjeta._Refresh();
                            lcComentario = ((System.Windows.Forms.Control)typeof(gardenix.fideliza.Visual.UserControls.TarjetaFidelizacion).GetField("lblComentario", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loTarjeta)).Text;
                        }
                    }
                    catch (Exception ex) { loError = ex; }
                });
                loHilo.SetApartmentState(ApartmentState.STA);
                loHilo.Start();
                Assert.True(loHilo.Join(60000));
            }
            finally
            {
                DB._SQLEXEC_Before -= loCobrosFacturas;
                DB._SetTimeCacheTo(0);
            }

            Assert.Null(loError);
            Assert.Equal("Albarán con cobros de tarjetas de fidelización.", lcComentario);
        }
    }
}
