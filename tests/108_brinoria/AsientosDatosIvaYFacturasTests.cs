using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// An entry line's VAT and withholding data, the invoice entry generators
    /// and the pending documents' lists, run from their callers. No SQL Server here: each
    /// statement is captured and cancelled at DB._SQLEXEC_Before, except those a test answers in
    /// the program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class AsientosDatosIvaYFacturasTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, string> _oAliasDBEjer = DB._oAliasDBEjer;
        private readonly string _cDbComunes = DB.DbComunes;
        // Read before wc_usuario is set: the first read of Usuario makes the session's user.
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly Dictionary<KeyDiccionarioLenCampos, int?> _dicAnchos = new Dictionary<KeyDiccionarioLenCampos, int?>();

        public AsientosDatosIvaYFacturasTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2024", "[2024AB].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wa_consolid", new[] { "01" });
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            Global("wn_decimales", 2);
            Global("wc_moneda", "");
            EW_GLOBAL._Moneda = null;
            EW_GLOBAL._Empresa = null;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasDB;
            DB._oAliasDBEjer = _oAliasDBEjer;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            foreach (KeyValuePair<KeyDiccionarioLenCampos, int?> loAncho in _dicAnchos)
                if (loAncho.Value.HasValue)
                    DiccionarioFactory.GetDiccionarioLenCampos().SetValue(loAncho.Key, loAncho.Value.Value);
                else
                    DiccionarioFactory.GetDiccionarioLenCampos().Remove(loAncho.Key);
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

        // The width of a code, which the company's load sets.
        private void Ancho(KeyDiccionarioLenCampos teCampo, int tnAncho)
        {
            var loAnchos = DiccionarioFactory.GetDiccionarioLenCampos();
            if (!_dicAnchos.ContainsKey(teCampo))
                _dicAnchos[teCampo] = loAnchos.TryGetValue(teCampo, out int lnAnterior) ? lnAnterior : null;
            loAnchos.SetValue(teCampo, tnAncho);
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

        // The statements captured so far, read under the lock: a finalizer on another thread (an
        // entry's unlocking of its document) may add one while a test reads them.
        private string[] Sentencias()
        {
            lock (_lstSql) return _lstSql.ToArray();
        }

        private static DataTable Tabla(string tcColumna, object toValor)
        {
            var ldt = new DataTable();
            ldt.Columns.Add(tcColumna, toValor.GetType());
            ldt.Rows.Add(toValor);
            return ldt;
        }

        private VentanaPrograma.Resultado Abrir(Func<object> toAbrir)
        {
            var loResultado = VentanaPrograma.Abrir(toAbrir);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            return loResultado;
        }

        private static void PonerTipoAsiento(Asientos toAsiento, eTipoAsiento teTipo)
        {
            typeof(Asientos).GetField("_eTipoAsiento", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(toAsiento, teTipo);
        }

        /// <summary>A line of the entry of the given kind (VAT or withholding).</summary>
        private class LineaDeTipo : AsientosLinea
        {
            public LineaDeTipo(Asientos toAsiento, eTipoCuenta teTipo, int tnLinea) : base(toAsiento)
            {
                _eTipoLinea = teTipo;
                _Linea = tnLinea;
                _llEsIva = teTipo == eTipoCuenta.IVASoportado || teTipo == eTipoCuenta.IVARepercutido;
                _llEsRetencion = teTipo == eTipoCuenta.RetencionSoportada || teTipo == eTipoCuenta.RetencionRepercutida;
            }
        }

        // A withholding whose first save is not written (its statement fails) is inserted again
        // when the user saves once more, instead of being taken as already saved.
        [Fact]
        public void Retencion_TrasFallarLaPrimeraGrabacion_SeVuelveAInsertar()
        {
            bool llPrimera = true, llSegunda = true;
            var loResultado = Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                var loAsiento = new Asientos(eTipoOrigenAsiento.EntradaAsientos) { _oForm = new brinoria.formul.FormBase() };
                loAsiento._Empresa = "01";
                loAsiento._Numero = 7;
                PonerTipoAsiento(loAsiento, eTipoAsiento.AsientoFacturaVenta);
                var loLinea = new LineaDeTipo(loAsiento, eTipoCuenta.RetencionSoportada, 2);
                loAsiento._Lineas.Add(loLinea);
                var loRetencion = (AsientosDatosRetencion)loLinea._DatosRetencion;
                loRetencion._Cuenta = "43000001";
                // Loading the withholding's data looks up the entry's invoices (none) and clears
                // the line's invoice, so the invoice is given after it.
                loLinea._Factura = "F1";
                lock (_lstSql) _lstSql.Clear();
                llPrimera = loRetencion._Save();
                llSegunda = loRetencion._Save();
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.False(llPrimera);
            // The second save sends the insert again (and fails like the first one here).
            Assert.Equal(2, Sentencias().Count(s => s.IndexOf("Retsopor", StringComparison.OrdinalIgnoreCase) >= 0 && s.IndexOf("INSERT", StringComparison.OrdinalIgnoreCase) >= 0));
            Assert.False(llSegunda);
        }

        // The same for an input VAT record of a purchase invoice: saved again after its first
        // save was not written, it is inserted again.
        [Fact]
        public void DatosIva_TrasFallarLaPrimeraGrabacion_SeVuelveAInsertar()
        {
            Ancho(KeyDiccionarioLenCampos.wn_factcompra, 10);
            bool llPrimera = true, llSegunda = true;
            var loResultado = Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                var loAsiento = new Asientos(eTipoOrigenAsiento.EntradaAsientos) { _oForm = new brinoria.formul.FormBase() };
                loAsiento._Empresa = "01";
                loAsiento._Numero = 7;
                PonerTipoAsiento(loAsiento, eTipoAsiento.AsientoFacturaCompra);
                var loLinea = new LineaDeTipo(loAsiento, eTipoCuenta.IVASoportado, 2);
                loAsiento._Lineas.Add(loLinea);
                var loIva = new AsientosDatosIva(loLinea, null, true);
                loLinea._DatosIva = loIva;
                // The record as the VAT dialog leaves it (its account's setter loads the supplier).
                ((brinoria.ewbase.ewCampo)VentanaPrograma.Campo(loIva, "_ewCampoCuenta"))._NewVal = "40000001";
                loIva._Bimpo = 100m;
                loLinea._Factura = "F1";
                lock (_lstSql) _lstSql.Clear();
                llPrimera = loIva._Save();
                llSegunda = loIva._Save();
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.False(llPrimera);
            Assert.Equal(2, Sentencias().Count(s => s.IndexOf("Ivasopor", StringComparison.OrdinalIgnoreCase) >= 0 && s.IndexOf("INSERT", StringComparison.OrdinalIgnoreCase) >= 0));
            Assert.False(llSegunda);
        }

        // The VAT record of an output-VAT line (as the account change deletes it) is deleted from
        // IVAREPER, the table it is saved in, not from IVASOPOR.
        [Fact]
        public void DatosIvaRepercutido_AlBorrarlos_SeBorranDeIvareper()
        {
            var loResultado = Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                var loAsiento = new Asientos { _Empresa = "01" };
                PonerTipoAsiento(loAsiento, eTipoAsiento.AsientoFacturaVenta);
                var loLinea = new LineaDeTipo(loAsiento, eTipoCuenta.IVARepercutido, 2);
                loAsiento._Lineas.Add(loLinea);
                var loIva = new AsientosDatosIva(loLinea, null, true);
                loLinea._DatosIva = loIva;
                lock (_lstSql) _lstSql.Clear();
                loIva._Delete();
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Contains(Sentencias(), s => s.StartsWith("Delete from [2024AB].dbo.Ivareper"));
        }

        // A line with two analytic plans, loaded with distribution by percentage: each plan's
        // percentages (33.33 three times) are squared to 100, not only the last plan's.
        [Fact]
        public void SecundariasDeDosPlanes_ConRepartoPorPorcentaje_CadaPlanSumaCien()
        {
            Global("wl_secundar", true);
            Global("wl_distsec", true);
            Global("wl_solonivdef", false);
            var ldtSecundarias = new DataTable();
            foreach (string lcColumna in "plancont secundaria nombre secnivel2 nombreNA2 asi".Split(' '))
                ldtSecundarias.Columns.Add(lcColumna, typeof(string));
            foreach (string lcColumna in "porcentaje debe haber debeagrup haberagrup debediv haberdiv debeagrupdiv haberagrupdiv".Split(' '))
                ldtSecundarias.Columns.Add(lcColumna, typeof(decimal));
            ldtSecundarias.Columns.Add("exis", typeof(int));
            foreach (string lcPlan in new[] { "P1", "P2" })
                foreach (string lcCodigo in new[] { "A", "B", "C" })
                    ldtSecundarias.Rows.Add(lcPlan, lcCodigo, lcCodigo, "", "", "ASI1", 0m, 33.33m, 0m, 33.33m, 0m, 33.33m, 0m, 33.33m, 0m, 1);
            var ldtLinea = new DataTable();
            foreach (string lcColumna in "CUENTA DEFINICION DEBE HABER PUNTEO ASI LINEA DEBEDIV HABERDIV CAMBIO OBSERVACION PROVEEDOR CONTRAPAR FACTURA CONCICONCEP SUPLIDO MANUAL ENTRADAMAN DIVISA REFERENCIA SECUNDARIA FACTURA_EXEN".Split(' '))
                ldtLinea.Columns.Add(lcColumna);
            ldtLinea.Rows.Add("62900000", "Gasto", "100", "0", "False", "ASI1", "1", "100", "0", "1", "", "", "", "", "", "False", "False", "False", "000", "", "True", DBNull.Value);
            List<decimal> laSumas = null;
            var loResultado = Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                var loAsiento = new Asientos(eTipoOrigenAsiento.EntradaAsientos) { _oForm = new brinoria.formul.FormBase() };
                loAsiento._Empresa = "01";
                var loLinea = new AsientosLinea(loAsiento, ldtLinea.Rows[0]);
                loAsiento._Lineas.Add(loLinea);
                // As the entry's load hands each line its rows (Asientos.LoadLineasSecundarias).
                typeof(AsientosLinea).GetMethod("_LoadSecundariasLinea", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loLinea, new object[] { ldtSecundarias });
                laSumas = loLinea._DatosNivelesAnaliticos.Values.Select(l => l.Sum(d => d._Porcentaje)).ToList();
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new[] { 100m, 100m }, laSumas);
        }

        // Model 190's keys of a withholding with a zero base whose group matches no listed kind
        // (from 2014 on) are the defaults, without a division by the base.
        [Fact]
        public void Retencion_Claves190ConBaseCero_DaLasClavesPorDefecto()
        {
            _dicRespuestas["SELECT TOP 1 TIPO FROM [2024AB].dbo.MODVARIO"] = Tabla("TIPO", "otros");
            string lcClave = null, lcSubclave = null;
            var loRetencion = new AsientosDatosRetencion();

            var loError = Record.Exception(() => loRetencion._ObtenerClaves190(out lcClave, out lcSubclave));

            Assert.Null(loError);
            Assert.Contains(Sentencias(), s => s.StartsWith("SELECT TOP 1 TIPO FROM [2024AB].dbo.MODVARIO"));
            Assert.Equal("G", lcClave);
            Assert.Equal("01", lcSubclave);
        }

        // VAT data that no entry line owns (as the import builds it) reads its account, and takes
        // a supplier account: the supplier is loaded and the data is a supplier's.
        [Fact]
        public void DatosIvaSinLinea_LeeYTomaUnaCuentaDeProveedor()
        {
            Global("wc_proveed", "4000000");
            Global("wc_acreed", "4100000");
            // The supplier's record (a national one) and its table's columns.
            var ldtColumnas = new DataTable();
            foreach (string lcColumna in new[] { "COLUMN_NAME", "DATA_TYPE", "CHARACTER_MAXIMUM_LENGTH", "NUMERIC_PRECISION", "NUMERIC_SCALE", "COLUMN_DEFAULT" })
                ldtColumnas.Columns.Add(lcColumna);
            ldtColumnas.Rows.Add("CODIGO", "char", "10", null, null, null);
            ldtColumnas.Rows.Add("NOMBRE", "char", "40", null, null, null);
            ldtColumnas.Rows.Add("COMUNITARI", "int", null, "10", "0", null);
            _dicRespuestas["SELECT * FROM [2024AB].INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'PROVEED'"] = ldtColumnas;
            var ldtProveedor = new DataTable();
            ldtProveedor.Columns.Add("CODIGO", typeof(string));
            ldtProveedor.Columns.Add("NOMBRE", typeof(string));
            ldtProveedor.Columns.Add("COMUNITARI", typeof(int));
            ldtProveedor.Rows.Add("40000001", "Proveedor Uno", 1);
            _dicRespuestas["SELECT TOP 1 * FROM [2024AB].dbo.PROVEED"] = ldtProveedor;
            var loIva = new AsientosDatosIva();

            var loError = Record.Exception(() =>
            {
                Assert.Equal("", loIva._Cuenta);
                loIva._Cuenta = "40000001";
            });

            Assert.Null(loError);
            Assert.Equal("40000001", loIva._Cuenta);
            Assert.Equal(2, loIva._Tipo);
            Assert.NotNull(loIva._oProveedor);
        }

        // Cloning a VAT line (as the VAT dialog and the entry's copy do) keeps the financing
        // amount in currency of the source, not its net amount.
        [Fact]
        public void DatosIva_AlClonar_CopiaLaFinanciacionEnDivisa()
        {
            decimal lnFinandi = -1, lnLiquido = -1;
            var loResultado = Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                var loAsiento = new Asientos(eTipoOrigenAsiento.EntradaAsientos) { _oForm = new brinoria.formul.FormBase() };
                loAsiento._Empresa = "01";
                var loLinea = new LineaDeTipo(loAsiento, eTipoCuenta.IVASoportado, 1);
                var loOrigen = new AsientosDatosIva(loLinea, null, true) { _Liquido = 121m, _Finandi = 7m };
                loLinea._DatosIva = loOrigen;
                loAsiento._Lineas.Add(loLinea);
                var loCopia = new LineaDeTipo(loAsiento, eTipoCuenta.IVASoportado, 2);
                var loDestino = new AsientosDatosIva(loCopia, null, true);
                loDestino._Clonar(loOrigen);
                lnFinandi = loDestino._Finandi;
                lnLiquido = loDestino._Liquido;
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(7m, lnFinandi);
            Assert.Equal(121m, lnLiquido);
        }

        // Special pro-rata on a purchase invoice with one forced line and two unforced ones (a
        // difference of 1): the review unflags one unforced line, not both.
        [Fact]
        public void ProrrataEspecial_ConUnaLineaDeDiferencia_CambiaUnaSolaLinea()
        {
            Global("wl_prorrata_aplicar", true);
            Global("wl_prorrata_baja", false);
            Global("wd_prorrata_fini", new DateTime(2000, 1, 1));
            Global("wd_prorrata_ffin", new DateTime(2100, 1, 1));
            Global("wn_prorrata_porcen", 50m);
            Global("wn_prorrata_regimen", (int)brinoria.empresa.Empresa.ProrrataTipoRegimen.Especial);
            List<bool> llAplicar = null;
            var loResultado = Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                var loAsiento = new Asientos(eTipoOrigenAsiento.EntradaAsientos) { _oForm = new brinoria.formul.FormBase() };
                loAsiento._Empresa = "01";
                PonerTipoAsiento(loAsiento, eTipoAsiento.AsientoFacturaCompra);
                var laDatos = new List<AsientosDatosIva>();
                for (int i = 1; i <= 3; i++)
                {
                    var loLinea = new LineaDeTipo(loAsiento, eTipoCuenta.IVASoportado, i);
                    // The first line is the forced non-deductible one.
                    var loDatos = new AsientosDatosIva(loLinea, null, true) { _ProrrataAplicar = true, _ProrrataNoDeducible = i == 1 };
                    loLinea._DatosIva = loDatos;
                    loAsiento._Lineas.Add(loLinea);
                    laDatos.Add(loDatos);
                }
                typeof(AsientosDatosIva).GetMethod("RevisarProrrataAsiento", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(laDatos[0], null);
                llAplicar = laDatos.Select(d => d._ProrrataAplicar).ToList();
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.True(llAplicar[0]);
            Assert.Equal(1, llAplicar.Skip(1).Count(a => !a));
        }

        // A quick sales invoice whose counter-entries are all disbursements (suplidos) is refused
        // because its amounts do not match, instead of failing in the check.
        [Fact]
        public void FacturaRapidaVenta_ContrapartidasSoloSuplidos_SeRechazaPorDescuadre()
        {
            Global("wc_iva", "IVA");
            bool llGenerada = true;
            string lcError = null;
            var loResultado = Abrir(() =>
            {
                var loGenerador = new AsientosFacturasVentaGenerador();
                var loParametros = new ParamGenFactVenta();
                loParametros._Cliente = "43000001";
                loParametros._DtTiposIva = new DataTable();
                loParametros._DtTiposIva.Columns.Add("codigo", typeof(string));
                loParametros._DtTiposIva.Columns.Add("importe", typeof(decimal));
                loParametros._DtTiposIva.Rows.Add("03", 100m);
                loParametros._DtContraPartidas = new DataTable();
                loParametros._DtContraPartidas.Columns.Add("cuenta", typeof(string));
                loParametros._DtContraPartidas.Columns.Add("importe", typeof(decimal));
                loParametros._DtContraPartidas.Columns.Add("suplido", typeof(bool));
                loParametros._DtContraPartidas.Rows.Add("55500001", 100m, true);
                llGenerada = loGenerador._GenerarFacturaRapida(loParametros);
                lcError = loGenerador._Error_Message;
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.False(llGenerada);
            Assert.Equal("Los importes de IVA no cuadran con los de las contrapartidas", lcError);
        }

        // The list of invoices pending posting loads with an invoice whose amount is null.
        [Fact]
        public void FacturasSinContabilizar_ConUnImporteNulo_MuestraLaSumaDeLosDemas()
        {
            var ldtFacturas = new DataTable();
            foreach (string lcColumna in new[] { "empresa", "serie", "numero" })
                ldtFacturas.Columns.Add(lcColumna, typeof(string));
            ldtFacturas.Columns.Add("fecha", typeof(DateTime));
            ldtFacturas.Columns.Add("Importe", typeof(decimal));
            ldtFacturas.Rows.Add("01", "A", "1", new DateTime(2024, 3, 1), 100m);
            ldtFacturas.Rows.Add("01", "A", "2", new DateTime(2024, 3, 2), DBNull.Value);
            ldtFacturas.Rows.Add("01", "A", "3", new DateTime(2024, 3, 3), 20m);
            string lcTotal = null;
            var loResultado = Abrir(() =>
            {
                using (var loForm = new brinoria.cliente.Forms.frmFacturasSinContabilizar(false) { _Datos = ldtFacturas })
                {
                    loForm.Show();
                    lcTotal = ((Control)VentanaPrograma.Campo(loForm, "txtTotal")).Text;
                    loForm.Close();
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Contains("120", lcTotal);
        }
    }
}
