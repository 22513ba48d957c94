using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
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
    /// The accounting books: general ledger (LibroMayor), journal (LibroDiario), the official
    /// income and expense books and the book legalisation import. No SQL Server here: each
    /// statement is captured and cancelled at DB._SQLEXEC_Before; the rows a step works on are
    /// put in its tables directly, as the books' queries give them.
    /// </summary>
    [Collection("Sesion108")]
    public class LibrosContablesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly bool _lDigitos = DiccionarioFactory.GetDiccionarioLenCampos().ContainsKey(KeyDiccionarioLenCampos.wn_digitos);
        private readonly int _nDigitos = DiccionarioFactory.GetDiccionarioLenCampos().GetValue(KeyDiccionarioLenCampos.wn_digitos, 0);
        private readonly string _cCarpeta = Path.Combine(Path.GetTempPath(), "LibrosContables" + Guid.NewGuid().ToString("N"));

        public LibrosContablesTests()
        {
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wa_consolid", new[] { "01" });
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_digitos, 7);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            if (_lDigitos)
                DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_digitos, _nDigitos);
            else
                DiccionarioFactory.GetDiccionarioLenCampos().Remove(KeyDiccionarioLenCampos.wn_digitos);
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
            if (Directory.Exists(_cCarpeta))
                Directory.Delete(_cCarpeta, true);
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
                if (loCampo != null)
                {
                    loCampo.SetValue(toObjeto, loCampo.FieldType.IsEnum ? Enum.ToObject(loCampo.FieldType, toValor) : toValor);
                    return;
                }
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

        /// <summary>
        /// A book whose constructor is not run: the ledger's and the VAT books' constructors read
        /// the company's settings and VAT periods, which the steps tested here do not use.
        /// </summary>
        private static T Sin<T>(Type toTipo) => (T)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(toTipo);

        private static LibroMayor Mayor() => Sin<LibroMayor>(typeof(LibroMayor));

        /// <summary>A table with the given text columns and decimal columns.</summary>
        private static DataTable Tabla(string[] taTextos, string[] taImportes)
        {
            DataTable ldt = new DataTable();
            foreach (string lcColumna in taTextos)
                ldt.Columns.Add(lcColumna, typeof(string));
            foreach (string lcColumna in taImportes)
                ldt.Columns.Add(lcColumna, typeof(decimal));
            return ldt;
        }

        private static readonly string[] _aNiveles = { "debena1", "haberna1", "divisa_debena1", "divisa_haberna1", "debena2", "haberna2", "divisa_debena2", "divisa_haberna2" };
        private static readonly string[] _aAnaliticas = { "debeanaliticas", "haberanaliticas", "divisa_debeanaliticas", "divisa_haberanaliticas" };

        // Ledger by account with analytic detail, grouped by plan with the prior balance: a plan
        // with no prior balance of its own after one that has it totals only its own amounts.
        [Fact]
        public void LibroMayor_TotalDePlanSinAcumuladoNoSumaElDelPlanAnterior()
        {
            var loLibro = Mayor();
            Poner(loLibro, "_tipoAgrupacion", 2);
            Poner(loLibro, "incluirAcumulados", true);
            DataTable ldtMayor = Tabla(new[] { "GroupSageReports2", "codplan", "plananalitico", "nivelanalitico1", "nivelanalitico2", "codigoanalitico", "nombreanalitico" }, _aNiveles);
            ldtMayor.Columns.Add("acumulable_analitica", typeof(bool));
            ldtMayor.Columns.Add("bold", typeof(bool));
            // The prior-balance row of plan P1, then the account row the totals take the place of.
            ldtMayor.Rows.Add("9", "P1", "", "", "", "", "", 100m, 40m, 0m, 0m, 0m, 0m, 0m, 0m, true, false);
            ldtMayor.Rows.Add("1", "", "", "", "", "", "", 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, false, false);
            DataTable ldtAnalitica = Tabla(new[] { "codplan", "nomplan", "codigona1", "nombrena1", "codigona2", "nombrena2" }, _aNiveles);
            ldtAnalitica.Rows.Add("P1", "Plan 1", "", "", "", "", 10m, 5m, 0m, 0m, 0m, 0m, 0m, 0m);
            ldtAnalitica.Rows.Add("P2", "Plan 2", "", "", "", "", 20m, 8m, 0m, 0m, 0m, 0m, 0m, 0m);
            object[] laArgs = { ldtMayor, ldtAnalitica };

            Llamar(loLibro, "TratamientoInyectarSecundaria", laArgs);

            DataRow[] laTotales = ((DataTable)laArgs[0]).Select("plananalitico LIKE 'TOTAL%'");
            DataRow ldrP1 = laTotales.Single(r => r.Field<string>("plananalitico").StartsWith("TOTAL P1"));
            DataRow ldrP2 = laTotales.Single(r => r.Field<string>("plananalitico").StartsWith("TOTAL P2"));
            Assert.Equal(110m, ldrP1.Field<decimal>("debena1"));
            Assert.Equal(20m, ldrP2.Field<decimal>("debena1"));
            Assert.Equal(8m, ldrP2.Field<decimal>("haberna1"));
        }

        // Analytic subtotals of the journal and the ledger: a level 2 line adds its amounts to the
        // level 1 subtotal of its own plan and level 1 code, also when that group is the first of
        // a new plan (journal) or not the first of its plan (ledger grouped by level 1).
        [Fact]
        public void SubtotalesAnaliticos_Nivel2SumaAlNivel1DeSuGrupo()
        {
            string[] laTextos = { "codplan", "nomplan", "codigona1", "nombrena1", "codigona2", "nombrena2", "codigoanalitico", "nombreanalitico" };
            var loDiario = new LibroDiario();
            Poner(loDiario, "agrupacionAnalitica", 1);
            DataTable ldtDiario = Tabla(laTextos, _aAnaliticas);
            ldtDiario.Rows.Add("P1", "Plan 1", "A", "", "", "", "", "", 10m, 0m, 0m, 0m);
            ldtDiario.Rows.Add("P2", "Plan 2", "B", "", "X", "", "", "", 20m, 0m, 0m, 0m);
            ldtDiario.Rows.Add("P2", "Plan 2", "B", "", "Y", "", "", "", 5m, 0m, 0m, 0m);
            object[] laDiario = { ldtDiario, null };

            Llamar(loDiario, "tratamientoTotalizarSecundarias", laDiario);

            DataTable ldtTotalesDiario = (DataTable)laDiario[1];
            Assert.Equal(10m, ldtTotalesDiario.Rows[0].Field<decimal>("debena1"));
            Assert.Equal(25m, ldtTotalesDiario.Rows[1].Field<decimal>("debena1"));

            var loMayor = Mayor();
            Poner(loMayor, "_tipoAgrupacion", 3);
            DataTable ldtMayor = Tabla(laTextos, _aAnaliticas);
            ldtMayor.Rows.Add("P1", "Plan 1", "A", "", "X", "", "", "", 10m, 0m, 0m, 0m);
            ldtMayor.Rows.Add("P1", "Plan 1", "B", "", "X", "", "", "", 20m, 0m, 0m, 0m);
            ldtMayor.Rows.Add("P1", "Plan 1", "B", "", "Y", "", "", "", 5m, 0m, 0m, 0m);
            object[] laMayor = { ldtMayor, null };

            Llamar(loMayor, "TratamientoTotalizarSecundarias", laMayor);

            DataTable ldtTotalesMayor = (DataTable)laMayor[1];
            Assert.Equal(10m, ldtTotalesMayor.Rows[0].Field<decimal>("debena1"));
            Assert.Equal(25m, ldtTotalesMayor.Rows[1].Field<decimal>("debena1"));
        }

        /// <summary>Rows of a plan-ordered book grouped by year, as the books build them.</summary>
        private static DataTable LibroPorEjercicio(params object[] taPlanEjercicioDebe)
        {
            DataTable ldt = Tabla(new[] { "ejercicio", "plananalitico", "GroupSageReports3" }, new[] { "debe", "haber", "divisa_debe", "divisa_haber" }.Concat(_aNiveles).ToArray());
            ldt.Columns.Add("bold", typeof(bool));
            for (int i = 0; i < taPlanEjercicioDebe.Length; i += 3)
            {
                DataRow ldr = ldt.NewRow();
                ldr["plananalitico"] = taPlanEjercicioDebe[i];
                ldr["ejercicio"] = taPlanEjercicioDebe[i + 1];
                ldr["debena1"] = taPlanEjercicioDebe[i + 2];
                ldt.Rows.Add(ldr);
            }
            return ldt;
        }

        // Plan-ordered books grouped by year: the journal ends with the closing total row of the
        // last year, and the ledger copes with a result that has no plan TOTAL row.
        [Fact]
        public void LibrosPorPlanAgrupadosPorEjercicio_FilaTotalFinalYSinTotales()
        {
            object[] laDiario = { LibroPorEjercicio("TOTAL P1", "2023", 10m, "TOTAL P1", "2024", 7m, "TOTAL P2", "2024", 3m) };

            Llamar(new LibroDiario(), "TratamientoAcumuladosBaseOrdenadoPlan", laDiario);

            DataRow ldrFinal = ((DataTable)laDiario[0]).Rows.Cast<DataRow>().Last();
            Assert.Equal("TOTAL 2024", ldrFinal["ejercicio"]);
            Assert.Equal(10m, ldrFinal.Field<decimal>("debena1"));

            object[] laMayor = { LibroPorEjercicio("Acumulado anterior", "2024", 5m) };

            Llamar(Mayor(), "TratamientoAcumuladosBaseOrdenadoPlan", laMayor);

            Assert.Single(((DataTable)laMayor[0]).Rows.Cast<DataRow>());
        }

        // Journal ordered and grouped by plan: the TOTAL row of a plan followed by another carries
        // that plan's debit and credit, as the last plan's does.
        [Fact]
        public void LibroDiario_AgrupadoPorPlanCadaTotalLlevaSuDebeYHaber()
        {
            DataTable ldtDiario = Tabla(new[] { "codplan", "nomplan", "plananalitico", "cuenta", "asi", "ejercicio", "empresa", "definicion" }, new[] { "debe", "haber", "divisa_debe", "divisa_haber" }.Concat(_aNiveles).ToArray());
            ldtDiario.Columns.Add("asiento", typeof(int));
            foreach (object[] laFila in new[] { new object[] { "P1", "60000000", 1, "debe", "debena1", 100m }, new object[] { "P2", "70000000", 2, "haber", "haberna1", 50m } })
            {
                DataRow ldr = ldtDiario.NewRow();
                foreach (DataColumn loColumna in ldtDiario.Columns)
                    ldr[loColumna] = loColumna.DataType == typeof(string) ? "" : (object)0m;
                ldr["codplan"] = laFila[0]; ldr["cuenta"] = laFila[1]; ldr["asiento"] = laFila[2]; ldr["asi"] = "A" + laFila[2]; ldr["ejercicio"] = "2024";
                ldr[(string)laFila[3]] = laFila[5]; ldr[(string)laFila[4]] = laFila[5];
                ldtDiario.Rows.Add(ldr);
            }
            object[] laArgs = { ldtDiario, new DataTable(), false };

            Llamar(new LibroDiario(), "TratarOrdenadoPlanAgrupadoPlan", laArgs);

            DataRow[] laTotales = ((DataTable)laArgs[0]).Select("plananalitico LIKE 'TOTAL%'");
            Assert.Equal(100m, laTotales.Single(r => r.Field<string>("plananalitico") == "TOTAL P1").Field<decimal>("debe"));
            Assert.Equal(50m, laTotales.Single(r => r.Field<string>("plananalitico") == "TOTAL P2").Field<decimal>("haber"));
        }

        // Journal with an analytic plan filter: only the lines of that plan stay.
        [Fact]
        public void LibroDiario_FiltroDePlanAnaliticoDejaSoloSusLineas()
        {
            var loDiario = new LibroDiario();
            loDiario._Filtros["PlanAnaliticoUnico"] = "P1";
            DataTable ldtDatos = Tabla(new[] { "codplan", "codigona1", "codigona2", "CodigoAnalitico" }, new string[0]);
            ldtDatos.Rows.Add("P1", "A", "", "A");
            ldtDatos.Rows.Add("P2", "B", "", "B");
            object[] laArgs = { ldtDatos };

            Llamar(loDiario, "aplicarFiltrosAnalitica", laArgs);

            Assert.Equal(new[] { "P1" }, ((DataTable)laArgs[0]).Rows.Cast<DataRow>().Select(r => r.Field<string>("codplan")));
        }

        // Official expense and income books: the grouped exempt or reverse-charge heading rows
        // (no invoice) lose their amounts and income-tax concept, so the totals do not count them
        // again; the income book, which has no deductible quota column here, is adjusted too.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void LibroOficial_CabecerasAgrupadasSinImportes(bool tlGastos)
        {
            LibroGastosIngresosBase loLibro = tlGastos ? Sin<LibroGastosIngresosBase>(typeof(LibroGastos)) : Sin<LibroGastosIngresosBase>(typeof(LibroIngresos));
            DataTable ldtPeriodos = new DataTable();
            ldtPeriodos.Columns.Add("periodo", typeof(int));
            ldtPeriodos.Columns.Add("ejercicio", typeof(string));
            Poner(loLibro, "_dtPeriodosIva", ldtPeriodos);
            DataTable ldtDatos = Tabla(new[] { "ID_FISCAL", "PAIS", "CONIRPF", "CUENTA", "FACTURA", "ejercicio_liq" }, new[] { "BASEIMP", "TOTALDOC", "CUOTAIVA" });
            ldtDatos.Columns.Add("IDFISCALNUM", typeof(int));
            ldtDatos.Columns.Add("periodo_liq", typeof(int));
            ldtDatos.Columns.Add("fecha_fac", typeof(DateTime));
            ldtDatos.Columns.Add("fecha_operacion", typeof(DateTime));
            if (tlGastos)
                ldtDatos.Columns.Add("CUOTA_DEDUCIBLE", typeof(decimal));
            ldtDatos.Rows.Add("", "ES", "A01", "4720001", "", "2024", 100m, 121m, 21m, 3, 1);
            if (tlGastos)
                ldtDatos.Rows[0]["CUOTA_DEDUCIBLE"] = 21m;
            object[] laArgs = { ldtDatos };

            Llamar(loLibro, "ModoOficial_OperacionesAjustesFinalesComunes", laArgs);

            DataRow ldr = ((DataTable)laArgs[0]).Rows[0];
            Assert.Equal(0m, ldr.Field<decimal>("CUOTAIVA"));
            Assert.Equal("", ldr.Field<string>("CONIRPF"));
            if (tlGastos)
                Assert.Equal(0m, ldr.Field<decimal>("CUOTA_DEDUCIBLE"));
        }

        // Official income book with invoice series and no point of sale: an invoice with both
        // manual range numbers keeps the number it has, with no series split off.
        [Fact]
        public void LibroIngresos_SeriesSinTpvConRangoManual()
        {
            var loLibro = Sin<LibroIngresos>(typeof(LibroIngresos));
            DataTable ldtDatos = Tabla(new[] { "factura", "siinumini", "siinumfin", "SERIEFACTURA" }, new string[0]);
            ldtDatos.Rows.Add("A1000123", "A1000123", "A1000130", "");

            Llamar(loLibro, "InformarSerieFactura", ldtDatos.Rows[0]);

            Assert.Equal("A1000123", ldtDatos.Rows[0]["factura"]);
            Assert.Equal("", ldtDatos.Rows[0]["SERIEFACTURA"]);
        }

        // Book legalisation: a package whose DATOS.TXT lacks a book's block is refused before the
        // current book lines are deleted, so the document keeps them; and the signature
        // certificate names the owner with both surnames apart.
        [Fact]
        public void Legalizacion_PaqueteIncompletoConservaLosLibrosYCertificadoConApellidos()
        {
            var loLegalizacion = new LegalizacionLibros("");
            loLegalizacion._LineasLegalizacionLibros._NewItem()._NumLibro = "1";
            Directory.CreateDirectory(_cCarpeta);
            File.WriteAllText(Path.Combine(_cCarpeta, "D_1.pdf"), "libro");
            File.WriteAllText(Path.Combine(_cCarpeta, "NOMBRES.TXT"), "D_1.pdf" + Environment.NewLine);
            File.WriteAllText(Path.Combine(_cCarpeta, "DATOS.TXT"), "101" + "01022024" + Environment.NewLine);

            bool llOk = (bool)Llamar(loLegalizacion, "importarCargarLibrosPresentados", Path.Combine(_cCarpeta, "NOMBRES.TXT"), Path.Combine(_cCarpeta, "DATOS.TXT"));

            Assert.False(llOk);
            Assert.Single(loLegalizacion._LineasLegalizacionLibros._Items);

            loLegalizacion._NombreEmpresario = "Ana";
            loLegalizacion._Apellido1Empresario = "García";
            loLegalizacion._Apellido2Empresario = "López";
            loLegalizacion._TipoImpresion = LegalizacionLibros.TipoImpresion.CertificadoFirmas;
            Dictionary<string, object> ldicFiltros = loLegalizacion._Obtener_Filtros_SageReports();

            Assert.Equal("Ana García López", ldicFiltros["wc_nomape1ape2_empresario"]);
        }
    }
}
