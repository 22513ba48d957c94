using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Balances by analytic plan, the balance sheet and the statement designs: the filters
    /// and totals they build and the design rows they keep. No SQL Server here: each statement is
    /// captured and cancelled at DB._SQLEXEC_Before; the data a step works on is put in its tables
    /// directly.
    /// </summary>
    [Collection("Sesion108")]
    public class BalancesSituacionYMemoriaTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;

        public BalancesSituacionYMemoriaTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wa_consolid", new[] { "01" });
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            EW_GLOBAL._Empresa = _oEmpresa;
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

        private static FieldInfo Campo(Type toTipo, string tcNombre)
        {
            for (Type loTipo = toTipo; loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loCampo != null) return loCampo;
            }
            throw new MissingMemberException(toTipo.Name, tcNombre);
        }

        private static void Poner(object toObjeto, string tcNombre, object toValor)
        {
            Campo(toObjeto.GetType(), tcNombre).SetValue(toObjeto, toValor);
        }

        /// <summary>The balance sheet reads the company's settings when it is created.</summary>
        private static BalanceSituacion NuevaSituacion(Dictionary<string, object> toFiltros)
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            return new BalanceSituacion { _Filtros = toFiltros };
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

        // Balance by analytic plan filtered by an analytic code range whose start is a level-1
        // code alone: level 2 keeps only the end bound; with no dot in either bound level 2 gets
        // no clause at all, and the filter is built without an exception.
        [Theory]
        [InlineData("A01", "A02.B05", " And A.SECNIVEL2 <= 'B05'")]
        [InlineData("A01", "A03", "")]
        public void PlanAnalitico_RangoDeCodigoAnaliticoEnNivel2(string tcDesde, string tcHasta, string tcNivel2)
        {
            var loBalance = new BalancePlanAnalitico();
            loBalance._Filtros = new Dictionary<string, object> { { "CodigoAnaliticoDesde", tcDesde }, { "CodigoAnaliticoHasta", tcHasta } };

            string lcFiltro = (string)Llamar(loBalance, "recuperacionFiltrosBalance", false);

            int lnNivel2 = lcFiltro.IndexOf("SECNIVEL2", StringComparison.Ordinal);
            string lcNivel2 = lnNivel2 < 0 ? "" : lcFiltro.Substring(lcFiltro.LastIndexOf(" And ", lnNivel2, StringComparison.Ordinal));
            Assert.Equal(tcNivel2.Replace("'B05'", DB.SQLString("B05")), lcNivel2.TrimEnd());
            Assert.Contains("A.SECUNDAR <= " + DB.SQLString(tcHasta.Split('.')[0]), lcFiltro);
        }

        // Balance by analytic plan, ordered by plan and grouped by year over two years: each
        // year's plan total feeds a year subtotal and the final total.
        [Fact]
        public void PlanAnalitico_TotalesPorEjercicioDelListadoPorPlan()
        {
            var loBalance = new BalancePlanAnalitico();
            FieldInfo loTipo = Campo(typeof(BalancePlanAnalitico), "tipoListado");
            loTipo.SetValue(loBalance, Enum.Parse(loTipo.FieldType, "OrdenadoPlanAnalitico"));
            DataTable ldt = new DataTable();
            foreach (string lcColumna in new[] { "ejercicio", "cuenta", "codplannomplan" })
                ldt.Columns.Add(lcColumna, typeof(string));
            ldt.Columns.Add("bold", typeof(bool));
            foreach (string lcColumna in new[] { "debe", "haber", "saldodeudor", "saldoacreedor" })
                ldt.Columns.Add(lcColumna, typeof(decimal));
            ldt.Rows.Add("2023", "6000001", "P1 Plan uno", false, 100m, 0m, 100m, 0m);
            ldt.Rows.Add("", null, "TOTAL P1", true, 100m, 0m, 100m, 0m);
            ldt.Rows.Add("2024", "6000001", "P1 Plan uno", false, 40m, 10m, 30m, 0m);
            ldt.Rows.Add("", null, "TOTAL P1", true, 40m, 10m, 30m, 0m);
            object[] laArgs = { ldt };

            Llamar(loBalance, "tratamientoTotalizarYears", laArgs);

            DataTable ldtResul = (DataTable)laArgs[0];
            Assert.Equal(new[] { "TOTAL 2023", "TOTAL 2024" }, ldtResul.AsEnumerable().Select(r => r.Field<string>("ejercicio")).Where(e => e != null && e.StartsWith("TOTAL")));
            DataRow ldrFinal = ldtResul.AsEnumerable().Single(r => r.Field<string>("cuenta") == "TOTAL FINAL");
            Assert.Equal(140m, ldrFinal.Field<decimal>("debe"));
            Assert.Equal(130m, ldrFinal.Field<decimal>("saldodeudor"));
        }

        // Balance sheet with analytic detail, where no listed account has the working length: the
        // account restriction is a valid IN list that matches nothing.
        [Fact]
        public void Situacion_SecundariasSinCuentasDelNivelNoDejanListaVacia()
        {
            var loBalance = NuevaSituacion(new Dictionary<string, object>());

            Llamar(loBalance, "_ConstruirQuerySecun", new List<string> { "43" }, false, 3);

            string lcSql = _lstSql.Single(s => s.Contains("OTRASIEN.CODCUEN, 3) IN"));
            Assert.DoesNotContain("IN () ", lcSql);
            Assert.Contains("LEFT(OTRASIEN.CODCUEN, 3) IN (NULL) ", lcSql);
            Assert.Contains("LEFT(ASIENTOS.CUENTA, 3) IN (NULL) ", lcSql);
        }

        // Balance sheet run on one report object with an analytic plan filter and then again
        // without it: the second run reads the entries themselves, not the analytic lines.
        [Fact]
        public void Situacion_SinFiltroAnaliticoDejaDeLeerLasLineasAnaliticas()
        {
            var loBalance = NuevaSituacion(new Dictionary<string, object> { { "PlanAnaliticoUnico", "P1" } });
            Llamar(loBalance, "Buscar_inventar", 4, 4);
            Assert.Contains("DatosSecundaria", _lstSql.Last());

            loBalance._Filtros = new Dictionary<string, object>();
            _lstSql.Clear();
            Llamar(loBalance, "Buscar_inventar", 4, 4);

            Assert.NotEmpty(_lstSql);
            Assert.DoesNotContain(_lstSql, s => s.Contains("DatosSecundaria"));
        }

        // Statement design rows: a sibling of a row whose subtree ends the list goes after that
        // subtree, and moving up a last child that has children moves it with them, before its
        // previous sibling, leaving the rows of other branches where they were.
        [Fact]
        public void Diseno_NodosNuevosYSubidosConservanElArbol()
        {
            var loTabla = new DisenoBalances_TablaAnuales("B01", "T");
            Func<string, string, DisenoBalances_Anuales> Nodo = (c, p) => new DisenoBalances_Anuales(loTabla) { _Clau = c, _Pare = p };
            loTabla._Filas = new List<DisenoBalances_Anuales> { Nodo("A", ""), Nodo("A1", "A"), Nodo("A2", "A"), Nodo("A21", "A2"), Nodo("B", ""), Nodo("B1", "B"), Nodo("B11", "B1") };
            Func<string, DisenoBalances_Anuales> Fila = c => loTabla._Filas.Single(f => f._Clau == c);

            var loNuevo = (DisenoBalances_Anuales)Llamar(loTabla, "CrearNuevoNodo", Fila("B1"));
            Llamar(loTabla, "NodoSubir", Fila("A2"));

            Assert.Equal(new[] { "A", "A2", "A21", "A1", "B", "B1", "B11", loNuevo._Clau }, loTabla._Filas.Select(f => f._Clau));
            Assert.Equal("B", loNuevo._Pare);
        }

        // Cash flow statement design (EFE): a column row keeps every stored condition bit when
        // one of its flags changes, both a column loaded from the table and one just created
        // before the column list was ever read.
        [Fact]
        public void DisenoEfe_ColumnaConservaLasCondicionesAlCambiarUnaMarca()
        {
            var loTabla = new DisenoBalances_TablaAnuales("EFE1", "F");
            DataTable ldt = new DataTable();
            foreach (string lcColumna in new[] { "DEFINICIO", "PARE", "CLAU", "FC", "DESCRIPCION", "AP", "PB", "NOTAS", "FORMULA", "CODIGOIS", "CODIGODC" })
                ldt.Columns.Add(lcColumna, typeof(string));
            foreach (string lcColumna in new[] { "CONDICION", "GF", "NIVEL", "POSICION" })
                ldt.Columns.Add(lcColumna, typeof(int));
            foreach (string lcColumna in new[] { "FET", "VISTA" })
                ldt.Columns.Add(lcColumna, typeof(bool));
            ldt.Columns.Add("ANTERIOR", typeof(decimal));
            ldt.Columns.Add("ACTUAL", typeof(decimal));
            // Debe (2) and solo ajuste (8).
            ldt.Rows.Add("Ajustes", "", "AB", "C", "", "1", "L", "", "", "", "", 10, 0, 0, 1, false, true, 0m, 0m);

            var loCargada = new DisenoBalances_Anuales(loTabla, ldt.Rows[0]);
            loCargada._AperturaColumna = true;
            var loNueva = (DisenoBalances_Anuales)Llamar(loTabla, "ColumnaCrear");
            loNueva._DebeColumna = true;

            Assert.Equal(11, loCargada._Condicion);
            Assert.Equal(6, loNueva._Condicion);
        }
    }
}
