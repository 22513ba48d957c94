using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The accounting balances (annual statements, trial balance, profit and loss, equity
    /// changes): their formula evaluation, accumulated amounts, date limits and the statements
    /// they send. No SQL Server here: each statement is captured and cancelled at
    /// DB._SQLEXEC_Before; the data a step works on is put in its tables directly.
    /// </summary>
    [Collection("Sesion108")]
    public class BalancesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly CultureInfo _oCultura = Thread.CurrentThread.CurrentCulture;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;

        public BalancesTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wa_consolid", new[] { "01" });
            Global("wc_perdi", "1290000");
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            EW_GLOBAL._Empresa = _oEmpresa;
            Thread.CurrentThread.CurrentCulture = _oCultura;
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
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        private static void Poner(object toObjeto, string tcNombre, object toValor)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loCampo != null) { loCampo.SetValue(toObjeto, toValor); return; }
                PropertyInfo loPropiedad = loTipo.GetProperty(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loPropiedad != null) { loPropiedad.SetValue(toObjeto, toValor); return; }
            }
            throw new MissingMemberException(toObjeto.GetType().Name, tcNombre);
        }

        private static object Llamar(object toObjeto, string tcMetodo, params object[] taArgs)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                MethodInfo loMetodo = loTipo.GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loMetodo != null)
                {
                    try { return loMetodo.Invoke(toObjeto, taArgs); }
                    catch (TargetInvocationException loEx) { throw loEx.InnerException; }
                }
            }
            throw new MissingMethodException(toObjeto.GetType().Name, tcMetodo);
        }

        /// <summary>Account balances as the annual statements read them (cuenta, nombre, saldo).</summary>
        private static DataTable Saldos(params object[] taCuentaSaldo)
        {
            DataTable ldt = new DataTable();
            ldt.Columns.Add("cuenta", typeof(string));
            ldt.Columns.Add("nombre", typeof(string));
            ldt.Columns.Add("saldo", typeof(decimal));
            for (int i = 0; i < taCuentaSaldo.Length; i += 2)
                ldt.Rows.Add(taCuentaSaldo[i], "Cuenta " + taCuentaSaldo[i], Convert.ToDecimal(taCuentaSaldo[i + 1]));
            return ldt;
        }

        // An annual statement line's account formula: an item list with a trailing comma (an empty
        // item) is summed without aborting, and a negated parenthesised item typed after a space
        // ("430, (-470)") adds the negative balance turned positive, as without the space.
        [Theory]
        [InlineData("430,", 100)]
        [InlineData("430, (-470)", 300)]
        public void BalanceAnual_FormulaDeCuentasSumaCadaElemento(string tcFormula, int tnEsperado)
        {
            var loBalance = new BalanceEcpnb();
            Poner(loBalance, "_dtCuentas", Saldos("4300001", 100m, "4700001", -200m, "5700001", 999m));
            object[] laArgs = { tcFormula, 1, 0m, 0m };

            Llamar(loBalance, "CalcularFormula", laArgs);

            Assert.Equal(tnEsperado, (decimal)laArgs[2]);
        }

        // The ratio column: bracketed account groups are summed over their own accounts (with
        // "([-x])" negated and kept only when positive), written so that a comma-decimal culture
        // still evaluates them; line names may be subtracted with no spaces around the minus.
        [Fact]
        public void BalanceAnual_RatiosCalculanGruposDeCuentasYLineas()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            var loBalance = new BalanceEcpnb();
            Poner(loBalance, "_dtCuentas", Saldos("4300001", 100.5m, "4700001", -200m, "5700001", 999m));
            DataTable ldtAnuales = new DataTable();
            ldtAnuales.Columns.Add("clau", typeof(string));
            ldtAnuales.Columns.Add("formula", typeof(string));
            ldtAnuales.Columns.Add("fc", typeof(string));
            ldtAnuales.Columns.Add("condicion", typeof(int));
            ldtAnuales.Rows.Add("A", "", "C", 1);
            ldtAnuales.Rows.Add("B", "", "C", 1);
            ldtAnuales.Rows.Add("G", "[430]+([-470])", "F", 1);
            ldtAnuales.Rows.Add("R", "A-B", "F", 1);
            Poner(loBalance, "_dtAnuales", ldtAnuales);
            DataTable ldtDades = new DataTable();
            ldtDades.Columns.Add("clau", typeof(string));
            ldtDades.Columns.Add("actual", typeof(decimal));
            ldtDades.Rows.Add("A", 100m);
            ldtDades.Rows.Add("B", 30m);
            ldtDades.Rows.Add("G", 0m);
            ldtDades.Rows.Add("R", 0m);
            Poner(loBalance, "_dtDades", ldtDades);

            Llamar(loBalance, "MostrarFormulas");

            Assert.Equal(300.5m, ldtDades.Select("clau = 'G'")[0].Field<decimal>("formula"));
            Assert.Equal(70m, ldtDades.Select("clau = 'R'")[0].Field<decimal>("formula"));
        }

        // Trial balance with the accumulated option over two exercises: each exercise's account
        // row gets that exercise's accumulated amounts.
        [Fact]
        public void SumasYSaldos_AcumuladoDeCadaEjercicioVaASuFila()
        {
            DataTable ldtResul = new DataTable();
            foreach (string lcColumna in new[] { "EJERCICIO", "cuenta", "definicion" })
                ldtResul.Columns.Add(lcColumna, typeof(string));
            foreach (string lcColumna in new[] { "saldoini", "debe", "haber", "saldodeudor", "saldoacreedor", "debeacu", "haberacu", "saldodeudoracu", "saldoacreedoracu" })
                ldtResul.Columns.Add(lcColumna, typeof(decimal));
            ldtResul.Rows.Add("2023", "4300001", "Cliente", 0m, 10m, 0m, 10m, 0m);
            ldtResul.Rows.Add("2024", "4300001", "Cliente", 0m, 20m, 0m, 20m, 0m);
            DataTable ldtAcumulado = new DataTable();
            foreach (string lcColumna in new[] { "EJERCICIO", "cuenta", "definicion" })
                ldtAcumulado.Columns.Add(lcColumna, typeof(string));
            ldtAcumulado.Columns.Add("debe", typeof(decimal));
            ldtAcumulado.Columns.Add("haber", typeof(decimal));
            ldtAcumulado.Rows.Add("2023", "4300001", "Cliente", 100m, 0m);
            ldtAcumulado.Rows.Add("2024", "4300001", "Cliente", 50m, 80m);
            object[] laArgs = { ldtResul, ldtAcumulado };
            // The trial balance reads the company's settings when it is created.
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");

            Llamar(new BalanceDeSumasYSaldos(), "tratamientoAcumulados", laArgs);

            Assert.Equal(2, ldtResul.Rows.Count);
            DataRow ldr2023 = ldtResul.Select("EJERCICIO = '2023'").Single();
            DataRow ldr2024 = ldtResul.Select("EJERCICIO = '2024'").Single();
            Assert.Equal(100m, ldr2023.Field<decimal>("saldodeudoracu"));
            Assert.Equal(80m, ldr2024.Field<decimal>("haberacu"));
            Assert.Equal(30m, ldr2024.Field<decimal>("saldoacreedoracu"));
        }

        // Profit and loss, accumulated up to a date: a to date alone is the limit, and a from
        // date alone leaves the period end as the limit.
        [Theory]
        [InlineData("FechaHasta", "15/06/2024", 2024, 6, 15)]
        [InlineData("FechaDesde", "01/03/2024", 2024, 12, 31)]
        public void PerdidasYGanancias_FechaMaximaDelAcumulado(string tcFiltro, string tcFecha, int tnAnyo, int tnMes, int tnDia)
        {
            // The date filters hold the dates as the Spanish screens type them.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            var loBalance = new BalanceDePerdidasYGanancias();
            loBalance._Filtros = new Dictionary<string, object> { { tcFiltro, tcFecha } };
            object[] laArgs = { "", "A", "fecha" };

            Llamar(loBalance, "recuperarFiltroFechaMaxima", laArgs);

            string lcFiltro = (string)laArgs[0];
            Assert.Contains(DB.SQLString(new DateTime(tnAnyo, tnMes, tnDia), 0, ' ', false), lcFiltro);
        }

        // Equity changes (ECPN B): the type-2 profit and loss entries are added inside the same
        // bracket as groups 1 and 5, so the company, date and account filters still apply to them.
        [Fact]
        public void EcpnB_AsientosDePerdidasYGananciasDentroDeLosFiltros()
        {
            var loBalance = new BalanceEcpnb();

            Llamar(loBalance, "ObtenerDatosEjercicioActual");

            string lcSql = _lstSql.Single(s => s.Contains("OR ( ASIENTOS.TIPO = 2 AND"));
            string lcWhere = lcSql.Substring(lcSql.IndexOf(" WHERE ", StringComparison.Ordinal));
            string lcHastaOr = lcWhere.Substring(0, lcWhere.IndexOf("OR ( ASIENTOS.TIPO = 2", StringComparison.Ordinal));
            Assert.True(lcHastaOr.Count(c => c == '(') > lcHastaOr.Count(c => c == ')'), lcSql);
        }

        // Annual statement with analytic detail and a secondary filter: the balance per account
        // keeps each entry line once (EXISTS) instead of joining it to every analytic line.
        [Fact]
        public void BalanceAnual_SaldoConFiltroSecundarioNoRepiteLineas()
        {
            var loBalance = new BalanceEcpnb();
            Poner(loBalance, "cfiltroSecundarias", " AND OTRASIEN.PLANCONT = 'P1' ");

            string lcSql = (string)Llamar(loBalance, "ObtenerQueryDatosDeSecundarias", new List<string> { "430" }, new List<string>());

            string lcSaldos = lcSql.Substring(lcSql.IndexOf("LEFT JOIN ( SELECT LEFT(ASIENTOS.CUENTA", StringComparison.Ordinal));
            lcSaldos = lcSaldos.Substring(0, lcSaldos.IndexOf(") SALDOASIENTOS", StringComparison.Ordinal));
            Assert.DoesNotContain("INNER JOIN", lcSaldos);
            Assert.Contains("EXISTS (SELECT 1 FROM", lcSaldos);
        }
    }
}
