using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using brinoria.contabilidad;
using brinoria.contabilidad.Procesos;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Analytic plans and budgets: the analytic-plan extract's totals, the budget's plan lines and
    /// listing, the account levels and the analytic move. No SQL Server here: each statement is
    /// captured and cancelled at DB._SQLEXEC_Before, so every save or delete the base classes run
    /// fails; the rows a step works on are put in its tables directly.
    /// </summary>
    [Collection("Sesion108")]
    public class AnaliticaYPresupuestosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;

        public AnaliticaYPresupuestosTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            Global("wc_empresa", "01");
            Global("wl_secundar", false);
            Global("wo_Nivel3Clientes", null);
            Global("wo_Nivel3Proveedores", null);
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_secundarias, 5);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            EW_GLOBAL._Empresa = _oEmpresa;
            DiccionarioFactory.GetDiccionarioLenCampos().Remove(KeyDiccionarioLenCampos.wn_secundarias);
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
                if (loCampo != null) { loCampo.SetValue(toObjeto, loCampo.FieldType.IsEnum ? Enum.ToObject(loCampo.FieldType, toValor) : toValor); return; }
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

        /// <summary>A table with the given columns (a trailing '$' makes a decimal column) and rows.</summary>
        private static DataTable Tabla(string tcColumnas, params object[][] taFilas)
        {
            DataTable ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(','))
                ldt.Columns.Add(lcColumna.TrimEnd('$'), lcColumna.EndsWith("$") ? typeof(decimal) : typeof(string));
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            return ldt;
        }

        /// <summary>
        /// The extract with its grouping (eTipoAgrupacion) and order (eTipoOrden) as its options
        /// set them; built without its constructor, whose company-settings read (IMPUTAR_AN) gives
        /// "" with no server.
        /// </summary>
        private static ExtractoPlanesAnaliticos Extracto(int tnAgrupacion, int tnOrden)
        {
            var loExtracto = (ExtractoPlanesAnaliticos)FormatterServices.GetUninitializedObject(typeof(ExtractoPlanesAnaliticos));
            Poner(loExtracto, "_tipoAgrupacion", tnAgrupacion);
            Poner(loExtracto, "_tipoOrden", tnOrden);
            return loExtracto;
        }

        // Deleting a level whose base delete fails reports the failure, for each of the four levels.
        [Theory]
        [InlineData(typeof(Nivel1), "7")]
        [InlineData(typeof(Nivel2), "70")]
        [InlineData(typeof(Nivel3), "700")]
        [InlineData(typeof(Nivel4), "7000")]
        public void Niveles_BorradoQueFallaDevuelveFalse(Type toNivel, string tcCodigo)
        {
            object loNivel = Activator.CreateInstance(toNivel, tcCodigo);

            Assert.False((bool)Llamar(loNivel, "_Delete"));
            Assert.Contains(_lstSql, s => s.ToUpperInvariant().Contains("DELETE"));
        }

        // A budget cell's plan line takes its plan, codes and percentage before it has a parent
        // (each setter used to reach the missing parent), and the cell's lines report a failed
        // save instead of success.
        [Fact]
        public void PresupuestoPlanes_LineaSinPadreYGuardadoQueFalla()
        {
            var loPlanes = new ContabilidadPresupuestaria.ContabilidadPresupuestariaPlanes("01", "P1", "70000000", 3, 50m);
            var loLinea = new ContabilidadPresupuestaria.ContabilidadPresupuestariaPlanes.ContabilidadPresupuestariaPlan
            {
                _Plancont = "P1", _Secundaria = "A1", _Secnivel2 = "01", _Porcentaje = 100m, _Importe = 50m
            };
            Assert.Equal(new[] { "P1", "A1", "01" }, new[] { loLinea._Plancont, loLinea._Secundaria, loLinea._Secnivel2 });
            loLinea._Parent = loPlanes;
            loPlanes._Items.Add(loLinea);

            Assert.False(loPlanes._Save());
            Assert.Contains(_lstSql, s => s.ToUpperInvariant().Contains("INSERT") && s.ToUpperInvariant().Contains("CONTAPRE3"));
        }

        // Ordered by account and grouped by plan: an account whose first plan is followed by
        // another keeps the TOTAL PLAN row of both, and a last row with no analytic amount still
        // lets the last account close.
        [Fact]
        public void Extracto_CadaCuentaCierraTodosSusPlanesAunqueLaUltimaFilaSeaCero()
        {
            var loExtracto = Extracto(1, 0);
            const string lcColumnas = "ejercicio,cuenta,denominacion,definicion,asiento,asientohide,fecha,linea,codplan,nomplan,plananalitico,codigona1,nombrena1,codigona2,nombrena2,GroupSageReports,debe$,haber$,saldo$,debena1$,haberna1$,saldona1$";
            DataTable ldt = Tabla(lcColumnas,
                new object[] { "2024", "60000000", "Compras", "", "1", "", null, "1", "P1", "Plan 1", "", "", "", "", "", "", 10m, 0m, 10m, 10m, 0m, 10m },
                new object[] { "2024", "70000000", "Ventas", "", "2", "", null, "1", "P1", "Plan 1", "", "", "", "", "", "", 0m, 20m, -20m, 0m, 20m, -20m },
                new object[] { "2024", "70000000", "Ventas", "", "2", "", null, "1", "P2", "Plan 2", "", "", "", "", "", "", 0m, 30m, -30m, 0m, 30m, -30m },
                new object[] { "2024", "70000000", "Ventas", "", "3", "", null, "1", "P2", "Plan 2", "", "", "", "", "", "", 0m, 0m, 0m, 0m, 0m, 0m });
            object[] laArgs = { ldt };

            Llamar(loExtracto, "tratamientoSecundariasPlan", laArgs);

            List<string> llTotales = ((DataTable)laArgs[0]).AsEnumerable().Select(r => Convert.ToString(r["plananalitico"]))
                .Where(s => s.StartsWith("TOTAL PLAN")).Select(s => s.Substring(10).Trim()).ToList();
            Assert.Equal(new[] { "P1", "P1", "P2" }, llTotales);
        }

        // Grouped by plan: the total that closes a plan carries that plan's code (ordered by
        // account) and that plan's year (ordered by plan), not those of the row that opens the next.
        [Fact]
        public void Extracto_TotalDePlanLlevaElCodigoYElEjercicioDelPlanCerrado()
        {
            var loPorCuenta = Extracto(1, 0);
            DataTable ldtCuenta = Tabla("cuenta,codplan,nomplan,plananalitico,debe$,haber$,saldo$",
                new object[] { "70000000", "P1", "Plan 1", "", 10m, 0m, 10m },
                new object[] { "70000000", "P2", "Plan 2", "", 20m, 0m, 20m });
            object[] laCuenta = { ldtCuenta };
            Llamar(loPorCuenta, "tratarOrdenadoCuentaAgrupadoPlan", laCuenta);
            DataRow[] laTotalesCuenta = ((DataTable)laCuenta[0]).Select("plananalitico LIKE 'TOTAL PLAN%'");
            Assert.Equal(new[] { "TOTAL PLAN P1", "TOTAL PLAN P2" }, laTotalesCuenta.Select(r => Convert.ToString(r["plananalitico"])).ToArray());
            Assert.Equal(10m, Convert.ToDecimal(laTotalesCuenta[0]["debe"]));

            var loPorPlan = Extracto(1, 1);
            DataTable ldtPlan = Tabla("codplan,nomplan,plananalitico,asiento,asientohide,ejercicio,ejerciciohide,debe$,haber$,saldodeudor$,saldoacreedor$",
                new object[] { "P1", "Plan 1", "", "1", "", "2023", "", 10m, 0m, 10m, 0m },
                new object[] { "P2", "Plan 2", "", "2", "", "2024", "", 20m, 0m, 20m, 0m });
            object[] laPlan = { ldtPlan, null };
            Llamar(loPorPlan, "tratarOrdenadoPlanAgrupadoPlan", laPlan);
            DataRow[] laTotalesPlan = ((DataTable)laPlan[0]).Select("plananalitico LIKE 'TOTAL PLAN%'");
            Assert.Equal(new[] { "2023", "2024" }, laTotalesPlan.Select(r => Convert.ToString(r["ejerciciohide"])).ToArray());
        }

        // The plan's previous balance adds two level-2 codes of one entry with equal amounts, and
        // the final total of a non-plan grouping adds the analytic-code amounts of every group.
        [Fact]
        public void Extracto_TotalesSumanCadaImporteDeNivel2YDeCodigoAnalitico()
        {
            var loExtracto = Extracto(4, 0);
            DataTable ldtAnterior = Tabla("codplan,codigona1,cuenta,asiento,debena1$,haberna1$,saldona1$,debena2$,haberna2$,saldona2$",
                new object[] { "P1", "A1", "70000000", "5", 100m, 0m, 100m, 50m, 0m, 50m },
                new object[] { "P1", "A1", "70000000", "5", 100m, 0m, 100m, 50m, 0m, 50m });
            object[] laArgs = { ldtAnterior, 0m, 0m, 0m, 0m, 0m, 0m, "P1" };
            Llamar(loExtracto, "TotalizarPlanEx", laArgs);
            Assert.Equal(100m, (decimal)laArgs[1]);
            Assert.Equal(100m, (decimal)laArgs[4]);

            var ldicFinal = new Dictionary<string, object>();
            foreach (decimal lnImporte in new[] { 10m, 25m })
            {
                var ldicGrupo = new Dictionary<string, object>();
                foreach (string lcCampo in new[] { "debena1", "haberna1", "saldona1", "debena2", "haberna2", "saldona2", "debeCA", "haberCA", "saldoCA" })
                    ldicGrupo[lcCampo] = lcCampo.StartsWith("debe") || lcCampo.StartsWith("saldo") ? lnImporte : 0m;
                Llamar(loExtracto, "AlimentarTotalFinal", ldicGrupo, ldicFinal);
            }
            Assert.Equal(35m, Convert.ToDecimal(ldicFinal["debeCA"]));
            Assert.Equal(35m, Convert.ToDecimal(ldicFinal["saldoCA"]));
        }

        // Ordered by plan, ungrouped, with the previous balance (the same lines again): a level-1
        // total counts an entry line's level-1 amount once however many level-2 codes it is split
        // over (A), and once per line when two lines of the same account and level-2 code carry
        // equal amounts (B); a level-2 code's previous balance covers all its accounts, as its
        // total does; the plan's previous balance reads the entry number as the query gives it.
        [Fact]
        public void Extracto_TotalNivel1CuentaCadaLineaDeAsientoUnaVez()
        {
            var loExtracto = Extracto(0, 1);
            const string lcColumnas = "ejercicio,ejerciciohide,cuenta,linea,codplan,nomplan,plananalitico,codigona1,nombrena1,codigona2,nombrena2,GroupSageReports,debena1$,haberna1$,saldona1$,debena2$,haberna2$,saldona2$";
            DataTable ldt = Tabla(lcColumnas,
                new object[] { "2024", "", "60000000", "L1", "P1", "Plan 1", "", "A", "", "X", "", "", 100m, 0m, 100m, 60m, 0m, 60m },
                new object[] { "2024", "", "60000000", "L1", "P1", "Plan 1", "", "A", "", "Y", "", "", 100m, 0m, 100m, 40m, 0m, 40m },
                new object[] { "2024", "", "60000000", "L2", "P1", "Plan 1", "", "B", "", "X", "", "", 100m, 0m, 100m, 100m, 0m, 100m },
                new object[] { "2024", "", "62900000", "L3", "P1", "Plan 1", "", "B", "", "X", "", "", 100m, 0m, 100m, 100m, 0m, 100m });
            ldt.Columns.Add("codigoanalitico");
            ldt.Columns.Add("asiento", typeof(int));
            foreach (DataRow ldr in ldt.Rows)
                ldr["asiento"] = int.Parse(ldr.Field<string>("linea").Substring(1));
            object[] laArgs = { ldt, ldt.Copy() };

            Llamar(loExtracto, "tratamientoPlanSinAgrupar", laArgs);

            List<DataRow> llFilas = ((DataTable)laArgs[0]).AsEnumerable().ToList();
            Assert.Equal(new[] { 200m, 400m }, llFilas.Where(r => Convert.ToString(r["codigona1"]).StartsWith("Total")).Select(r => r.Field<decimal>("debena1")).ToArray());
            Assert.Equal(400m, llFilas.Last(r => Convert.ToString(r["codigona2"]).StartsWith("Total")).Field<decimal>("debena2"));
        }

        // Moving analytics by code: a current and a new code typed without a dot are taken as
        // level 1 only, instead of aborting the move.
        [Fact]
        public void MoverAnalitica_CodigosSinPuntoSonSoloNivel1()
        {
            // Built as the extract is, in code mode (IMPUTAR_AN = 0), with the options unticked.
            var loMover = (MoverAnalitica)FormatterServices.GetUninitializedObject(typeof(MoverAnalitica));
            Poner(loMover, "_lImputarPorCodigoAnalitico", true);
            Poner(loMover, "_opcionesMoverAnalitica", new OpcionesMoverAnalitica());
            Poner(loMover, "_Opciones", new[] { "lAlmacenes", "lAmortizaciones", "lCuentas", "lAsientos", "lContabilidadpresup", "lAsientospredefinid" }.ToDictionary(c => c, c => (object)false));
            Poner(loMover, "_Filtros", new Dictionary<string, object> { { "CodigoAnaliticoUnico", "A1" }, { "CodigoAnalitico1Unico", "B2" } });

            Llamar(loMover, "InicializarFiltros");

            var loOpciones = (OpcionesMoverAnalitica)typeof(MoverAnalitica).GetField("_opcionesMoverAnalitica", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loMover);
            Assert.Equal(new[] { "A1", "", "B2", "" }, new[] { loOpciones.Nivel1Actual, loOpciones.Nivel2Actual, loOpciones.Nivel1Nuevo, loOpciones.Nivel2Nuevo }.Select(c => c.Trim()).ToArray());
        }
    }
}
