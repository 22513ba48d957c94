using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.Caching;
using System.Text.RegularExpressions;
using System.Threading;
using brinoria.cliente;
using brinoria.cliente.Clases;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// A customer's credit limit, bank accounts, holidays and mandates:
    /// statements are captured at DB._SQLEXEC_Before, those given an answer answered from the
    /// program's query cache (DB._SetTimeCacheTo), a customer's or supplier's sub-tables answered
    /// with no lines, the rest cancelled (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class ClienteLimiteCreditoYMandatosTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly List<KeyValuePair<string, DataTable>> _lstTablas = new List<KeyValuePair<string, DataTable>>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly CultureInfo _oCultura = Thread.CurrentThread.CurrentCulture;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly int? _nDigitos;

        public ClienteLimiteCreditoYMandatosTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            // The holidays are stored as day/month text and read with the session's culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wc_usuario", "SAGESYSTEM");
            Global("wc_moneda", "000");
            Global("wa_consolid", new[] { "01" });
            _nDigitos = DiccionarioFactory.GetDiccionarioLenCampos().TryGetValue(KeyDiccionarioLenCampos.wn_digitos, out int lnAncho) ? lnAncho : null;
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_digitos, 8);
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstRespuestas.ForEach(s => MemoryCache.Default.Remove(s));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            if (_nDigitos.HasValue)
                DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_digitos, _nDigitos.Value);
            else
                DiccionarioFactory.GetDiccionarioLenCampos().Remove(KeyDiccionarioLenCampos.wn_digitos);
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
            Thread.CurrentThread.CurrentCulture = _oCultura;
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        /// <summary>A statement that holds tcTexto (any case) is answered with tdt.</summary>
        private void Responder(string tcTexto, DataTable tdt)
        {
            _lstTablas.Add(new KeyValuePair<string, DataTable>(tcTexto, tdt));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _lstTablas.Where(r => lcSql.IndexOf(r.Key, StringComparison.OrdinalIgnoreCase) >= 0).Select(r => r.Value).FirstOrDefault();
            // The lines of a customer's or supplier's sub-tables, which the program loads by their
            // columns: none.
            Match loTRel = Regex.Match(lcSql, @"^Select (\w+\.\w+(, \w+\.\w+)*) From .* Order By ");
            if (ldt == null && loTRel.Success)
            {
                ldt = new DataTable();
                foreach (string lcColumna in loTRel.Groups[1].Value.Split(','))
                    ldt.Columns.Add(lcColumna.Split('.')[1]);
            }
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                _lstRespuestas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        private static DataTable Tabla(params object[] taColumnas)
        {
            var ldt = new DataTable();
            for (int i = 0; i < taColumnas.Length; i += 2)
                ldt.Columns.Add((string)taColumnas[i], (Type)taColumnas[i + 1]);
            return ldt;
        }

        // The invoices pending to be posted asked for one currency are read in that currency
        // only, through the customer's own recalculation.
        [Fact]
        public void FacturasPendientesDeContabilizar_EnUnaDivisa_SoloLeenEsaDivisa()
        {
            using (var loLimite = new clsLimiteCredito())
            {
                loLimite._CodigoCliente = "43000001";
                loLimite._Idioma = "USD";
                loLimite._CalcularFacturasPendientesContabilizar();
            }

            Assert.Contains("b.Divisa= 'USD'", Assert.Single(_lstSql, s => s.Contains("C_FACTUVEN")));
        }

        // The detail of the remittances at risk (the credit-limit screen's and the report's
        // format) keeps each row's type 5 marker.
        [Fact]
        public void RemesasEnRiesgo_EnDetalle_LlevanElTipo5()
        {
            DataTable ldt = Tabla("Cliente", typeof(string), "Divisa", typeof(string), "Empresa", typeof(string), "Factura", typeof(string),
                "Numero", typeof(string), "vencim", typeof(DateTime), "vencim2", typeof(DateTime), "cobro", typeof(DateTime), "asiento", typeof(bool),
                "f_pago", typeof(string), "Importe", typeof(decimal), "ImporteDiv", typeof(decimal), "Orden", typeof(int), "Emision", typeof(DateTime),
                "Impagado", typeof(bool), "Pendiente", typeof(bool), "fecha", typeof(DateTime), "Periodo", typeof(string), "Remesa", typeof(int),
                "Pagare", typeof(string), "fechades", typeof(DateTime), "Banco", typeof(string), "nombanc", typeof(string), "f_ingreso", typeof(DateTime),
                "asipagare", typeof(string), "asiefecob", typeof(string), "asiefedesc", typeof(string), "dias_riesgo", typeof(decimal));
            // A discounted remittance not yet collected.
            ldt.Rows.Add("43000001", "000", "01", "FV1", "FV1", new DateTime(2024, 6, 30), DBNull.Value, DBNull.Value, false,
                "", 100m, 100m, 1, new DateTime(2024, 5, 1), false, false, new DateTime(2024, 5, 1), "2024", 15,
                "", new DateTime(2024, 5, 10), "57200001", "Banco", DBNull.Value, "", "", "", 0m);
            Responder("pc.f_ingreso", ldt);

            DataTable ldtRemesas;
            using (var loLimite = new clsLimiteCredito())
                ldtRemesas = loLimite._FacturasPendientesCobrosRemesas("43000001", "", "D", "", "", false);

            Assert.Equal("5", Convert.ToString(Assert.Single(ldtRemesas.Rows.Cast<DataRow>())["tipo"]));
        }

        // A delivery note with shipping billed on the invoice whose lines carry two VAT rates
        // (so two rows, one per rate) counts its shipping with tax once, with or without the
        // early-payment discount applied to the shipping.
        [Theory]
        [InlineData("False")]
        [InlineData("True")]
        public void AlbaranConPortesYDosTiposDeIva_CuentaLosPortesUnaVez(string tcPortesConProntoPago)
        {
            DataTable ldt = Tabla("cliente", typeof(string), "divisa", typeof(string), "empresa", typeof(string), "numero", typeof(string),
                "letra", typeof(string), "fecha", typeof(DateTime), "recargo", typeof(bool), "linia", typeof(int), "cambio", typeof(decimal),
                "pronto", typeof(decimal), "finan", typeof(decimal), "iva_inc", typeof(bool), "grantotal", typeof(string), "decimales", typeof(int),
                "retencion", typeof(decimal), "iva", typeof(decimal), "recarg", typeof(decimal), "clifinal", typeof(string), "modo_ret", typeof(bool),
                "inc_fra", typeof(bool), "p_inc_pp", typeof(string), "p_importe", typeof(decimal), "p_iva_inc", typeof(string), "p_iva", typeof(decimal),
                "p_recarg", typeof(decimal), "Importe", typeof(decimal), "ImporteIva", typeof(decimal), "ImporteDiv", typeof(decimal), "ImpDivIva", typeof(decimal));
            // Goods of 100 at 21% and 100 at 10%, and 10 of shipping at 21% (12.10 with tax).
            foreach (var loLinea in new[] { new { Linia = 1, Iva = 21m, ConIva = 121m }, new { Linia = 2, Iva = 10m, ConIva = 110m } })
                ldt.Rows.Add("43000001", "000", "01", "   1", "", new DateTime(2024, 5, 10), false, loLinea.Linia, 1m,
                    0m, 0m, false, "", 2, 0m, loLinea.Iva, 0m, "43000001", false,
                    true, tcPortesConProntoPago, 10m, "False", 21m, 0m, 100m, loLinea.ConIva, 100m, loLinea.ConIva);
            Responder("D_Albven", ldt);
            Responder("Entregas", Tabla("Empresa", typeof(string), "Numero", typeof(string), "Letra", typeof(string), "fecha", typeof(DateTime),
                "Entrega", typeof(decimal), "EntregaDiv", typeof(decimal)));
            DataTable ldtCme = Tabla("CME", typeof(bool));
            ldtCme.Rows.Add(true);
            Responder("CME", ldtCme);

            DataTable ldtAlbaranes;
            using (var loLimite = new clsLimiteCredito())
                ldtAlbaranes = loLimite._AlbaranesPendientesFacturar("43000001", false, "", "D", "", "", false);

            Assert.Equal(243.10m, Convert.ToDecimal(Assert.Single(ldtAlbaranes.Rows.Cast<DataRow>())["ImporteIva"]));
        }

        // Listing every mandate with no customer given (the mandates field of the collections
        // screen) reads the mandates in force with a valid statement.
        [Fact]
        public void MandatosVigentes_SinCliente_LaSentenciaLlevaWhere()
        {
            var loCliente = new Cliente();
            loCliente._TodosLosMandatosSiClienteVacio = true;
            _lstSql.Clear();

            loCliente._Consultar_Mandato_Vigente();

            Assert.Matches(@"\bWhere\s+mand\.estpro = 0 ORDER BY", Assert.Single(_lstSql, s => s.Contains("MANDATOS")));
        }

        // The default bank's formatted account of a Spanish IBAN (20 characters after the
        // country and check digits), for a customer and for a supplier.
        [Fact]
        public void CuentaDelBancoPredeterminado_IbanDe24_SeFormatea()
        {
            var loCliente = new Cliente("43000001");
            loCliente._BancoPredet_TipoCta = "IBAN";
            loCliente._BancoPredet_Iban = "ES91";
            loCliente._BancoPredet_CuentaIban = "21000418450200051332";
            var loProveedor = new brinoria.docscompra.Proveedor("40000001");
            loProveedor._BancoPredet_TipoCta = "IBAN";
            loProveedor._BancoPredet_Iban = "ES91";
            loProveedor._BancoPredet_CuentaIban = "21000418450200051332";

            Assert.Equal("ES91 2100 0418 4502 0005 1332", loCliente._BancoPredet_Cuenta.TrimEnd());
            Assert.Equal("ES91 2100 0418 4502 0005 1332", loProveedor._BancoPredet_Cuenta.TrimEnd());
        }

        // A customer's holiday from 20 December to 10 January covers New Year's Day and the
        // 28th of December, through both of the customer's holiday checks.
        [Theory]
        [InlineData(2025, 1, 1)]
        [InlineData(2024, 12, 28)]
        public void VacacionesQueCruzanElAnio_CubrenLasFechasDeDentro(int tnAnio, int tnMes, int tnDia)
        {
            DataTable ldt = Tabla("inicio", typeof(string), "final", typeof(string));
            ldt.Rows.Add("20/12", "10/01");
            Responder("VACA_CLI", ldt);
            var loCliente = new Cliente("43000001");
            var ldFecha = new DateTime(tnAnio, tnMes, tnDia);
            DateTime ldDesde = DateTime.Today, ldHasta = DateTime.Today;

            Assert.True(loCliente._Vacaciones(ldFecha, ref ldDesde, ref ldHasta));
            Assert.True(ldDesde <= ldFecha && ldFecha <= ldHasta);
            Assert.True(loCliente._Vacaciones(ldFecha));
        }

        // A mandate asked for by a customer and code with no stored row is not found (a SEPA
        // direct debit remittance then reports the line as having no mandate).
        [Fact]
        public void Mandato_SinFilaGuardada_NoSeCarga()
        {
            Responder("MANDATOS", Tabla("cliente", typeof(string), "mandato", typeof(string)));

            Assert.False(new Mandatos.Mandato()._Load("43000001", "M1"));
        }
    }
}
