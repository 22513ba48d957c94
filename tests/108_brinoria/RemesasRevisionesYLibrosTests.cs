using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using CallaBex.S50.Modelos;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// SEPA creditor codes and fee mandates, the accounting and VAT reviews,
    /// tax transaction codes, the deposit of accounts' formulas, the profit and loss balance by
    /// analytic plan and the general ledger's query. No SQL Server here: each statement is
    /// captured and cancelled at DB._SQLEXEC_Before, except those a test answers in the program's
    /// query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class RemesasRevisionesYLibrosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstCacheadas = new List<string>();
        private readonly List<Tuple<Func<string, bool>, DataTable>> _lstRespuestas = new List<Tuple<Func<string, bool>, DataTable>>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly int? _nAnchoFactCompra = DiccionarioFactory.GetDiccionarioLenCampos().TryGetValue(KeyDiccionarioLenCampos.wn_factcompra, out int lnAncho) ? lnAncho : null;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();

        public RemesasRevisionesYLibrosTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SetTimeCacheTo(1);
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wa_consolid", new[] { "01" });
            Global("wl_Parti", false);
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            brinoria.ewbase.Periodos._Refresh();
            _lstCacheadas.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasDB;
            EW_GLOBAL._Empresa = _oEmpresa;
            brinoria.usuario.Usuario._This = _oUsuario;
            if (_nAnchoFactCompra.HasValue)
                DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_factcompra, _nAnchoFactCompra.Value);
            else
                DiccionarioFactory.GetDiccionarioLenCampos().Remove(KeyDiccionarioLenCampos.wn_factcompra);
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

        // A statement that a test answers is served by the query cache; any other is cancelled.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _lstRespuestas.Where(r => r.Item1(lcSql)).Select(r => r.Item2).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstCacheadas) _lstCacheadas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        private void Responder(Func<string, bool> toConsulta, DataTable tdtFilas)
        {
            _lstRespuestas.Add(Tuple.Create(toConsulta, tdtFilas));
        }

        private static MemberInfo Miembro(Type toTipo, string tcNombre)
        {
            for (Type loTipo = toTipo; loTipo != null; loTipo = loTipo.BaseType)
            {
                const BindingFlags lnFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                MemberInfo loMiembro = (MemberInfo)loTipo.GetField(tcNombre, lnFlags) ?? loTipo.GetProperty(tcNombre, lnFlags);
                if (loMiembro != null) return loMiembro;
            }
            throw new MissingMemberException(toTipo.Name, tcNombre);
        }

        /// <summary>Sets a field or property; a string given for an enum is taken as the member's name.</summary>
        private static void Poner(object toObjeto, string tcNombre, object toValor)
        {
            MemberInfo loMiembro = Miembro(toObjeto.GetType(), tcNombre);
            Type loTipo = loMiembro is FieldInfo loCampo ? loCampo.FieldType : ((PropertyInfo)loMiembro).PropertyType;
            if (loTipo.IsEnum && toValor is string lcNombre)
                toValor = Enum.Parse(loTipo, lcNombre);
            if (loMiembro is FieldInfo loF) loF.SetValue(toObjeto, toValor);
            else ((PropertyInfo)loMiembro).SetValue(toObjeto, toValor);
        }

        private static object Leer(object toObjeto, string tcNombre)
        {
            MemberInfo loMiembro = Miembro(toObjeto.GetType(), tcNombre);
            return loMiembro is FieldInfo loCampo ? loCampo.GetValue(toObjeto) : ((PropertyInfo)loMiembro).GetValue(toObjeto);
        }

        private static object Llamar(object toObjeto, Type toTipo, string tcMetodo, params object[] taArgs)
        {
            MethodInfo loMetodo = toTipo.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == tcMetodo && m.GetParameters().Length == taArgs.Length);
            try { return loMetodo.Invoke(toObjeto, taArgs); }
            catch (TargetInvocationException loEx) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(loEx.InnerException).Throw(); throw; }
        }

        private static object Llamar(object toObjeto, string tcMetodo, params object[] taArgs) => Llamar(toObjeto, toObjeto.GetType(), tcMetodo, taArgs);

        /// <summary>An object whose constructor is not run (the reports' constructors read the company's settings).</summary>
        private static T Sin<T>() => (T)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(T));

        /// <summary>A table from "name" (text), "name:d" (decimal), "name:i" (int), "name:b" (bool), "name:f" (date) columns and its rows.</summary>
        private static DataTable Tabla(string tcColumnas, params object[][] taFilas)
        {
            DataTable ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(' '))
            {
                string[] laPartes = lcColumna.Split(':');
                Type loTipo = laPartes.Length == 1 ? typeof(string) : laPartes[1] == "d" ? typeof(decimal) : laPartes[1] == "i" ? typeof(int) : laPartes[1] == "b" ? typeof(bool) : typeof(DateTime);
                ldt.Columns.Add(laPartes[0], loTipo);
            }
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            return ldt;
        }

        // Payment forecasts added to a payment remittance as rows of the forecasts table: each
        // forecast keeps its own concept when it is tied to the remittance.
        [Fact]
        public void RemesaDePago_PrevisionesComoFilas_ConservanSuConcepto()
        {
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_usuario", "SAGESYSTEM");
            Global("wc_proveed", "4000000");
            Global("wc_acreed", "4100000");
            Global("wc_remupenpag", "4650000");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            // The purchase invoices' width, which the company's load sets (a payment line pads its invoice to it).
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_factcompra, 10);
            var loRemesa = new RemesaBancariaPago();
            loRemesa._Numero = "5";
            DataTable ldtPrevisiones = Tabla("empresa periodo:i proveedor factura numereb:i pendiente:i emision:f concepto importe:d importediv:d cambio:d divisa vencim:f fecreme:f remesa:i asiento:b asi pagada",
                new object[] { "01", 1, "40000001", "F-7", 1, 0, new DateTime(2024, 3, 1), "ALQUILER MARZO", 500m, 0m, 0m, "", new DateTime(2024, 4, 1), DBNull.Value, 0, false, "", "N" });

            bool llAnadida = loRemesa._AddPrevisiones(ldtPrevisiones.Select(), out DataRow[] laNoAnadidas);

            Assert.True(llAnadida, loRemesa._Error_Message);
            Assert.Contains(_lstSql, s => s.StartsWith("Update [COMU0001].dbo.previs set remesa = ") && s.Contains(", concepto = " + DB.SQLString("ALQUILER MARZO") + " Where "));
        }

        // SEPA creditor code of a company whose tax ID is a long foreign one: the check digits
        // follow Mod 97-10 over the whole string instead of an overflowed Int64.
        [Fact]
        public void Sepa_CodigoAcreedorDeCifExtranjeroLargo()
        {
            Assert.Equal("ES77ZZZFR12345678901", SEPA._CodAcreedorSepaEmpresa("", "FR12345678901"));
        }

        // Mandate given to a client's fee with no start date but an end date: the fee is looked
        // up by an empty start date and the end date, not by an empty end date at once.
        [Fact]
        public void Sepa_MandatoDeCuotaSinFechaInicial()
        {
            SEPA._ActualizarMandatoCuota("4300001", "C1", null, new DateTime(2024, 12, 31), "M1");

            string lcSql = _lstSql.Single(s => s.StartsWith("select linea from [COMU0001].dbo.cuotas"));
            Assert.Contains(" and fecha_ini is null and fecha_fin<=", lcSql);
            Assert.DoesNotContain("fecha_fin is null", lcSql);
        }

        // The reviews' single check type as the listing passes it, an integer: it is read as the
        // two-digit code of its check, which is then run.
        [Fact]
        public void Revisiones_TipoUnicoNumerico_ActivaSuComprobacion()
        {
            Global("wl_normal", true);
            var loDatos = new RevisionDatosContables { _Filtros = new Dictionary<string, object> { { "TipoComprobacionUnico", 2 } } };
            var loIva = new RevisionIVA { _Filtros = new Dictionary<string, object> { { "TipoRevision IVAUnico", 6 } } };
            var loAsientos = new RevisionAsientos { _Filtros = new Dictionary<string, object> { { "TipoRevisionUnico", 2 } } };

            Llamar(loDatos, "_DeterminarQueRevisionesLanzar");
            Llamar(loIva, "_DeterminarQueRevisionesLanzar");
            Llamar(loAsientos, "_DeterminarQueRevisionesLanzar");

            Assert.Equal(new object[] { true, true, true },
                new[] { Leer(loDatos, "_lAsientosDescuadrados"), Leer(loIva, "lbAsientoSinEntradaIva"), Leer(loAsientos, "lbAsientosSinCtaContable") });
        }

        // VAT review, check 06 (entries on an input-VAT account with no book entry): an entry
        // with no input-VAT book row is listed; an ordinary invoice entry whose book row is there
        // (no cash-basis criterion) is not.
        [Fact]
        public void RevisionIva_AsientoSinEntradaEnElLibroDeSoportado()
        {
            Global("wl_normal", true);
            Global("wn_digito3", 3);
            Global("wc_IvaRep", "4770000");
            Global("wc_retreper", "4730000");
            Global("wc_IvaSop", "4720000");
            Global("wc_retsopor", "4751000");
            Responder(s => s.Contains("ivasopor r ON a.asi = r.asi"), Tabla("numero fecha:f cuenta factura factura_iva asi empresa critcaja",
                new object[] { "1", new DateTime(2024, 3, 1), "4720000", "F-1", "", "A1", "01", "" },
                new object[] { "2", new DateTime(2024, 3, 2), "4720000", "F-2", "F-2", "A2", "01", "" }));
            Responder(s => s.StartsWith("SELECT a.numero, a.cuenta, a.empresa FROM") && s.Contains("'" + "2".PadLeft(10) + "'"),
                Tabla("numero cuenta empresa", new object[] { "2".PadLeft(10), "4000001", "01" }));
            var loRevision = new RevisionIVA { _Filtros = new Dictionary<string, object> { { "TipoRevision IVALista", "06" } } };

            DataTable ldt = loRevision._DataTable();

            Assert.Equal(new[] { "1" }, ldt.AsEnumerable().Where(r => Convert.ToString(r["descripcion"]).Contains("libro de IVA Soportado"))
                .Select(r => Convert.ToString(r["asiento"])).ToArray());
        }

        // Transaction codes of imports whose VAT the customs settled and is still to be paid:
        // current goods get code 56 and investment goods code 57.
        [Theory]
        [InlineData("DED_AD", 56)]
        [InlineData("DED_AI", 57)]
        public void CodigoTransaccion_ImportacionPendienteDeLiquidar(string tcTipo303, int tnCodigo)
        {
            var loDatos = new DatosIVABase { _SII_IVA303_417 = tcTipo303 };
            using (var loCodigo = new CodigoTransaccionBase(loDatos, false))
                Assert.Equal(tnCodigo, (int)loCodigo._CodigoTransaccion);
        }

        /// <summary>A deposit of accounts with one formula line "A9" and the ledger balances of both years.</summary>
        private static DepositoCuentas Deposito(string tcFormula, bool tlAnterior, params object[][] taLineasC)
        {
            var loDeposito = new DepositoCuentas("01");
            DataTable ldtAnuales = Tabla("CLAU DESCRIPCION FC CONDICION:i", new object[] { "A9", tcFormula, "F", 1 });
            DataTable ldtDades = Tabla("CLAU ACTUAL:d ANTERIOR:d", new object[] { "A9", 0m, 0m });
            foreach (object[] laLinea in taLineasC)
            {
                ldtAnuales.Rows.Add(laLinea[0], "", "C", 1);
                ldtDades.Rows.Add(laLinea);
            }
            Poner(loDeposito, "_dtAnuales", ldtAnuales);
            Poner(loDeposito, "_dtDades", ldtDades);
            Poner(loDeposito, "_dtCuentas", Tabla("cuenta saldo:d", new object[] { "6000001", 100m }));
            Poner(loDeposito, "_dtCuentasAnt", Tabla("cuenta saldo:d", new object[] { "6000001", 80m }, new object[] { "7000001", 5m }));
            Poner(loDeposito, "_lAnterior", tlAnterior);
            return loDeposito;
        }

        private static decimal[] Importes(DepositoCuentas toDeposito)
        {
            DataRow ldr = ((DataTable)Leer(toDeposito, "_dtDades")).Select("CLAU = 'A9'").Single();
            return new[] { Convert.ToDecimal(ldr["ACTUAL"]), Convert.ToDecimal(ldr["ANTERIOR"]) };
        }

        // Deposit of accounts, a line summing account prefixes: a prefix with no account this
        // year adds nothing instead of stopping the calculation, and the previous year's amount
        // sums the previous year's balances.
        [Fact]
        public void DepositoCuentas_FormulaDePrefijos_SumaCadaEjercicio()
        {
            var loDeposito = Deposito("[600]+[700]", true);

            Llamar(loDeposito, "ResolverFormulas");

            Assert.Equal(new[] { 100m, 85m }, Importes(loDeposito));
        }

        // Deposit of accounts, a ratio of two lines in a company's first year (no previous
        // amount): the previous year's ratio is zero instead of stopping the calculation.
        [Fact]
        public void DepositoCuentas_RatioConAnteriorACero()
        {
            var loDeposito = Deposito("A1/A2", true, new object[] { "A1", 100m, 50m }, new object[] { "A2", 50m, 0m });

            Llamar(loDeposito, "ResolverFormulas");

            Assert.Equal(new[] { 2m, 0m }, Importes(loDeposito));
        }

        /// <summary>A profit and loss balance by analytic plan, ungrouped, over accounts of four digits.</summary>
        private static BalanceDePerdidasYGanancias PerdidasYGananciasPorPlan()
        {
            var loBalance = Sin<BalanceDePerdidasYGanancias>();
            Poner(loBalance, "ordenadoPlanAnalitico", "Plan_analitico");
            Poner(loBalance, "numDigitosDeTrabajo", 4);
            Poner(loBalance, "_Opciones", new Dictionary<string, object> { { "ctxtFiltroAgrupacion", "" } });
            return loBalance;
        }

        private static readonly string[] _aMeses = { "enero", "febrero", "marzo", "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre" };

        /// <summary>Lines of the balance: account, plan, level 1 and level 2 codes, and January's amount (null for none).</summary>
        private static DataTable LineasPerdidasYGanancias(params object[][] taLineas)
        {
            DataTable ldt = Tabla("cuenta codplan nomplan codigona1 nombrena1 codigona2 nombrena2 codigoanalitico nombreanalitico codplannomplan codigona1nombrena1 codigona2nombrena2 GroupSageReports ejercicio "
                + "debe:d haber:d saldodeudor:d saldoacreedor:d debeacu:d haberacu:d saldodeudoracu:d saldoacreedoracu:d " + string.Join(" ", _aMeses.Select(m => m + ":d")));
            foreach (object[] laLinea in taLineas)
            {
                DataRow ldr = ldt.NewRow();
                ldr["cuenta"] = laLinea[0];
                ldr["codplan"] = laLinea[1];
                ldr["codigona1"] = laLinea[2];
                ldr["codigona2"] = laLinea[3];
                ldr["ejercicio"] = "2024";
                foreach (string lcImporte in new[] { "debe", "haber", "saldodeudor", "saldoacreedor" })
                    ldr[lcImporte] = 0m;
                ldr["enero"] = laLinea[4] ?? DBNull.Value;
                ldt.Rows.Add(ldr);
            }
            return ldt;
        }

        // Profit and loss balance by analytic plan: a level 2 group whose first line has no
        // January amount totals only its own lines, and the level 1 total is the sum of its
        // groups.
        [Fact]
        public void PerdidasYGanancias_Nivel2QueEmpiezaSinImporteDelMes()
        {
            var loBalance = PerdidasYGananciasPorPlan();
            object[] laArgs = { LineasPerdidasYGanancias(new object[] { "6000", "P1", "A", "X", 10m }, new object[] { "6001", "P1", "A", "Y", null }) };

            Llamar(loBalance, typeof(BalanceDePerdidasYGanancias), "_TratamientoAgrupar", laArgs);

            DataTable ldt = (DataTable)laArgs[0];
            Assert.Equal(0m, ldt.AsEnumerable().Single(r => Convert.ToString(r["codigona2nombrena2"]).StartsWith("Total Y")).Field<decimal>("enero"));
            Assert.Equal(10m, ldt.AsEnumerable().Single(r => Convert.ToString(r["codigona1nombrena1"]).StartsWith("Total A")).Field<decimal>("enero"));
        }

        // Profit and loss balance by analytic plan where no account has the working digits:
        // each line is listed once.
        [Fact]
        public void PerdidasYGanancias_SinCuentasDelAnchoDeTrabajo_CadaLineaUnaVez()
        {
            var loBalance = PerdidasYGananciasPorPlan();
            object[] laArgs = { LineasPerdidasYGanancias(new object[] { "600", "P1", "A", "X", 10m }, new object[] { "601", "P1", "A", "X", 5m }) };

            Llamar(loBalance, typeof(BalanceDePerdidasYGanancias), "_TratamientoAgrupar", laArgs);

            DataTable ldt = (DataTable)laArgs[0];
            Assert.Equal(new[] { "600", "601" }, ldt.AsEnumerable().Select(r => Convert.ToString(r["cuenta"])).Where(c => c.Length > 0).OrderBy(c => c).ToArray());
        }

        // General ledger ordered by analytic plan without the analytic detail or its filter (the
        // report then runs ungrouped by account): the query names no column of the analytic
        // subquery, which is not joined.
        [Fact]
        public void LibroMayor_OrdenPorPlanSinSecundarias_NoNombraLaAnalitica()
        {
            var loLibro = Sin<LibroMayor>();
            Poner(loLibro, "_tipoOrden", "Plan_analitico");
            var loDivisa = Sin<brinoria.listados.Clases.DivisaConfiguracion>();
            Poner(loDivisa, "_lDivisaTodas", true);
            Poner(loLibro, "_oDivisaConfig", loDivisa);
            object[] laArgs = { "", "" };

            Llamar(loLibro, typeof(LibroMayor), "ObtenerQuerySql", laArgs);

            Assert.Contains("GROUP BY ASIENTOS.EMPRESA, ASIENTOS.CUENTA", (string)laArgs[1]);
            Assert.DoesNotContain("DatosSecundaria", (string)laArgs[1]);
        }
    }
}
