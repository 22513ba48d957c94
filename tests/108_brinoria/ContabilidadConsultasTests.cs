using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Accounting enquiries and the entry line's zoom. No SQL Server here: each statement a job
    /// reaches the database with is captured and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class ContabilidadConsultasTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, string> _oAliasDBEjer = DB._oAliasDBEjer;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_empresa", "wc_any", "wa_consolid", "wa_empstock", "wc_moneda", "wc_clidudco" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));

        public ContabilidadConsultasTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2023", "[2023AB].dbo." }, { "2024", "[2024AB].dbo." } };
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wa_consolid", new[] { "01" });
            EW_GLOBAL.ValorEnClave_VarGlob("wa_empstock", new string[0]);
            // No currency of the company is read yet: an entry in it reads none of its fields
            // (a currency's field would be read from SQL Server).
            EW_GLOBAL.ValorEnClave_VarGlob("wc_moneda", "");
            EW_GLOBAL._Moneda = null;
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB._oAliasDBEjer = _oAliasDBEjer;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        // The analytic-plan balance sorts each year's rows by EJERCICIO in its own SQL: every
        // year's statement selects that year as EJERCICIO (after its own columns).
        [Fact]
        public void BalancePlanAnalitico_CadaEjercicioSeleccionaSuEjercicio()
        {
            var loBalance = new BalancePlanAnalitico();
            loBalance._Ejercicios = new[] { "2023", "2024" };
            loBalance._DataTable();

            var laBalance = _lstSql.Where(s => s.Contains("OTRASIEN") && s.Contains("ORDER BY ejercicio")).ToList();
            Assert.Equal(4, laBalance.Count);
            Assert.All(laBalance, s => Assert.Matches(@"^\s*SELECT\s+[^@]+, @\w+ AS EJERCICIO\s+FROM\b", s));
        }

        /// <summary>An output-VAT line of the entry screen once its VAT dialog was accepted.</summary>
        private class LineaIvaRepercutido : AsientosLinea
        {
            public LineaIvaRepercutido(Asientos toAsiento) : base(toAsiento)
            {
                _eTipoLinea = eTipoCuenta.IVARepercutido;
                _llEsIva = true;
            }
        }

        // The entry line's account zoom shows an output-VAT line's invoice in the issued book.
        [Fact]
        public void ZoomCuenta_LineaDeIvaRepercutidoMuestraSuFacturaDelLibroDeEmitidas()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            var loAsiento = new Asientos(eTipoOrigenAsiento.EntradaAsientos) { _oForm = new brinoria.formul.FormBase() };
            var loLinea = new LineaIvaRepercutido(loAsiento);
            loLinea._DatosIva = new AsientosDatosIva(loLinea, null, false) { _Bimpo = 100 };

            var loZoom = new ZoomCuenta { _AsientoLinea = loLinea };
            loZoom.CargarDatosFactura();

            Assert.Equal(1, loZoom.TipoLibro);
            Assert.Equal(100, loZoom.BaseImponible);
        }

        // The customers' forecasts-against-ledger comparison run for company 01: a forecast is
        // left out for a promissory note that company 01 posted as an effect, not another one's.
        [Fact]
        public void ComparativoContableCobros_DescartaPagaresDeLaEmpresaDelListado()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_clidudco", "");
            new ComparaPreviCoContable()._DataTable();

            Assert.Matches(@"PAGARE_C\s+WHERE\s+\( empresa in ", _lstSql.Single(s => s.Contains("PAGARE_C")));
        }
    }
}
