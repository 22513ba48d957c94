using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using brinoria.db;
using brinoria.@global;
using CallaBex.S50.Modelos;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The tax forms: their pre-validation, the pro-rata record, the settlement entries'
    /// query, the deductible refunds and the saved configuration of the forms' tax types. Statements
    /// are captured at DB._SQLEXEC_Before and cancelled (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class ModelosFiscalesYSiiTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB, _oAliasDBEjer = DB._oAliasDBEjer;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();

        public ModelosFiscalesYSiiTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2024", "[2024AB].dbo." } };
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wl_Parti", false);
            Global("wl_normal", true);
            Global("wa_consolid", new[] { "01" });
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB._oAliasDBEjer = _oAliasDBEjer;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._ConsolidaEmp.Clear();
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        private static object Llamar(ModeloFiscal toModelo, string tcMetodo, params object[] taArgumentos)
        {
            return typeof(ModeloFiscal).GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toModelo, taArgumentos);
        }

        // Model 425 of a consolidated company: the base pre-validation refuses it, so generating
        // (ModeloFiscal._Execute) stops there with its message.
        [Fact]
        public void Modelo425_DeUnaEmpresaConsolidada_NoPasaLaValidacion()
        {
            Global("wl_normal", false);
            var loModelo = new Modelo425();

            Assert.False((bool)Llamar(loModelo, "_PreValidateModel", true));
            Assert.Equal("Opción no disponible en empresas consolidadas.", loModelo._Mensaje_Error);
        }

        // Model 417's last period with pro-rata: 800 deductible and 200 non-deductible give a
        // total of 1000 and a deductible part of 800.
        [Fact]
        public void Modelo417_Prorrata_LlevaElTotalYLaParteDeducible()
        {
            Global("wl_prorrata_aplicar", true);
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            var loModelo = new Modelo417 { _Business = new Business() };
            typeof(ModeloFiscal).GetField("_lUltimoPeriodo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loModelo, true);
            loModelo._RegistrosFiscales.Add(new RegistroFiscal { _TaxUID = "T1", _ProrrataAplicar = true, _ProrrataNoDeducible = false, _Bimpo = 800 });
            loModelo._RegistrosFiscales.Add(new RegistroFiscal { _TaxUID = "T2", _ProrrataAplicar = true, _ProrrataNoDeducible = true, _Bimpo = 200 });

            Llamar(loModelo, "_BusinessProrrata");

            var loProrrata = loModelo._Business._Prorrata.Single();
            Assert.Equal(1000m, loProrrata._TotalTaxAmount);
            Assert.Equal(800m, loProrrata._TotalOtherTaxAmount);
        }

        // A company with only investment-goods settlement accounts: the settlement entries' query
        // joins their condition to the company filter with AND.
        [Fact]
        public void AsientosDeLiquidacion_SoloConCuentasDeBienesDeInversion_UnenSuCondicionConAnd()
        {
            Global("wc_prtrganiac", "");
            Global("wc_prtrgapiac", "");
            Global("wc_prtrganii", "4720001");
            Global("wc_prtrgapii", "4770001");
            var loModelo = new Modelo420();
            typeof(ModeloFiscal).GetField("_cEjercicios", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loModelo, new[] { "2024" });

            Llamar(loModelo, "_AsientosLiquidaciones");

            string lcSql = _lstSql.Single(s => s.Contains("'Prorrata' As t_registro"));
            Assert.Matches(@"\(\s*a\.Empresa in \('01'\)\s*\)\s+AND\s+a\.cuenta IN \('4720001','4770001'\)", lcSql);
        }

        // A deductible exempt refund of a community operation without national treatment is no
        // refund on the deductible side, as the VAT one is (a model with no configured types).
        [Fact]
        public void DevolucionDeducible_ExentaComunitaria_DejaDeSerDevolucion()
        {
            var loModelo = new Modelo111();
            var loRegistro = new RegistroFiscal { _TipoRegistro = "EXEN_DED", _Devolucion = true, _Comunitario = true, _LiquidacionOperacion = 2, _LiquidacionFacturaOrigen = 1 };
            loModelo._RegistrosFiscales.Add(loRegistro);

            Llamar(loModelo, "_DevolucionDeducible");

            Assert.False(loRegistro._Devolucion);
        }

        // The company's tax types of model 303, one added and saved while the database refuses the
        // statements: the save says it failed.
        [Fact]
        public void TiposModelo_GuardarSinPoderBorrarLosAnteriores_NoDaPorGuardado()
        {
            var loTipos = new CallaBex.S50.Modelos.Clases.TiposModelo303("01");
            loTipos._AddTipo(new CallaBex.S50.Modelos.Clases.TipoOperacionModelo("303", "SER_01", "Servicios"), "21");

            Assert.False(loTipos._Save());
            Assert.Contains(_lstSql, s => s.StartsWith("DELETE FROM [2024AB].dbo.MODTIPO"));
        }

        // An issued invoice whose first line is reverse charge (S2) and whose next line is a
        // service without it: the services' breakdown is typed S3 (both), as the goods' is.
        [Fact]
        public void FacturaEmitidaSii_ServicioSinInversionTrasUnaLineaS2_EsS3()
        {
            var loAdaptador = new CallaBex.S50.Modelos.ModelosFiscalLibros.SII.AdaptadorComponenteSII();
            CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida loFactura = new CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas.Alta.FacturaEmitida();
            var loLinea = new DatosIVABase { _PorcenIVA = 21, _Base = 100, _IVA = 21 };
            typeof(DatosIVABase).GetField("_lIvaServ", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loLinea, true);
            object[] laArgumentos = { loFactura, "S2", loLinea };

            typeof(CallaBex.S50.Modelos.ModelosFiscalLibros.SII.AdaptadorComponenteSII)
                .GetMethod("GenerarEmitidasDetalleDesgloseTipoOperacionNacionalSujetaNoExentaTratamientoNacional", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(loAdaptador, laArgumentos);

            Assert.Equal(CallaBex.SII.Interfaces.Enum.TipoOperacionSujetaNoExentaType.S3,
                         loFactura.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.NoExenta.TipoNoExenta);
            Assert.Equal("S3", laArgumentos[1]);
        }
    }
}
