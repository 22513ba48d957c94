using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.global.Diccionarios;
using Xunit;

namespace Tests.GardenixGaped
{
    /// <summary>
    /// The order-management add-on on the transfer dialog of a sales order (gaped._BindForm("frmTraspaso")): once shown,
    /// the units to transfer of a kit component's line can't be changed.
    /// </summary>
    [Collection("Sesion108")]
    public class TraspasoEscandalloTests : IDisposable
    {
        private static readonly string[] _aGlobales = { "wo_lotesconfig", "wc_point", "wc_separator", "wc_any", "wc_empresa", "wc_usuario", "wd_periodoini", "wd_periodofin" };
        private static readonly KeyDiccionarioLenCampos[] _aLongitudes = { KeyDiccionarioLenCampos.wn_digitos, KeyDiccionarioLenCampos.wn_almacen, KeyDiccionarioLenCampos.wn_vendedor };
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly gardenix.gaped.Negocio.Clases.GAPedConfig _oConfig = gardenix.gaped.GAPED._GAPedConfig;

        public TraspasoEscandalloTests()
        {
            foreach (string lcVariable in _aGlobales)
                _dicGlobales[lcVariable] = EW_GLOBAL._GetVariable(lcVariable);
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            // No company object is loaded here (its till settings come from the database).
            EW_GLOBAL._Empresa = null;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodoini", new DateTime(2024, 1, 1));
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodofin", new DateTime(2024, 12, 31));
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            DB.DbComunes = "COMU0001";
            sage._50.main_s50.RegisterTypesDependencyInjector();
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            foreach (KeyDiccionarioLenCampos leCampo in _aLongitudes)
                DiccionarioFactory.GetDiccionarioLenCampos().SetValue(leCampo, 8);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            foreach (KeyDiccionarioLenCampos leCampo in _aLongitudes)
                DiccionarioFactory.GetDiccionarioLenCampos().Remove(leCampo);
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            gardenix.gaped.GAPED._GAPedConfig = _oConfig;
            EW_GLOBAL._Moneda = _oMoneda;
            EW_GLOBAL._Empresa = _oEmpresa;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        // SQL Server is absent: every statement is cancelled.
        private static void Capturar(ref string tcSql, ref bool tlOk) => tlOk = false;

        [Fact]
        public void LasUnidadesATraspasarDeUnComponenteDeEscandallo_NoSePuedenCambiar()
        {
            bool? llSoloLectura = null;
            // On a UI thread of its own that closes any box the form shows and disposes the form whatever happens.
            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                var loPedido = new brinoria.docsven.obveVanPED { _Empresa = "01", _Numero = "1" };
                var loLinea = new brinoria.docsven.obveVanLinPED(loPedido);
                loLinea._Escandal = "K1LIN";
                // The component's article and units as loaded (typing them validates them against the database).
                foreach (var loCampo in new[] { Tuple.Create("_ewCampoArticulo", (object)"K1C"), Tuple.Create("_nUnidades", (object)2m) })
                    ((brinoria.ewbase.ewCampo)typeof(brinoria.docsven.Docsven.obveVanLin).GetField(loCampo.Item1, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loLinea))._NewVal = loCampo.Item2;
                loPedido._Lineas.Add(loLinea);
                var loGaped = new gardenix.gaped.gaped();
                // The configuration the company's maintenance hands the documents, then the order's extension.
                loGaped._Extension("empresa", null);
                var loExtension = (gardenix.gaped.Negocio.Clases.ExtPediven_GAPed)loGaped._Extension("PedidoVenta");
                loExtension._Documento = loPedido;
                loExtension._AddLinea(loLinea);
                loPedido._Addons["GAPED"] = loExtension;
                using (var loForm = new brinoria.formul.Forms.frmTraspaso())
                {
                    loForm._Documento = loPedido;
                    loGaped._BindForm("frmTraspaso", (brinoria.interficies.IFormBase)loForm);
                    // Loaded and shown as Show does (Show closes it here: with no licence the screen's access is BajaSuscripcion).
                    typeof(Form).GetMethod("OnLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, new object[] { EventArgs.Empty });
                    var loGrid = (DataGridView)loForm._FindControl("ewgridDetalle");
                    // Mono's grid reads the lines' values only when the list resets (the columns are bound after the list), so
                    // until then the line looks fully served and its row locked.
                    ((dynamic)loGrid.DataSource).ResetBindings();
                    typeof(Form).GetMethod("OnShown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, new object[] { EventArgs.Empty });
                    llSoloLectura = loGrid.Rows[0].Cells["_Traspasar_Unidades"].ReadOnly;
                    loForm.Close();
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.True(llSoloLectura);
        }
    }
}
