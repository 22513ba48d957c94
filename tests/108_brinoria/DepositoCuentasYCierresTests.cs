using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using brinoria.contabilidad;
using brinoria.contabilidad.Clases;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The annual accounts filing, the closing and opening entries, the VAT
    /// and withholding periods, the closed months and the accounting helpers, run from their
    /// callers. No SQL Server here: each statement is captured and cancelled at
    /// DB._SQLEXEC_Before, except those a test answers in the program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class DepositoCuentasYCierresTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstRespondidas = new List<string>();
        private readonly List<Tuple<Func<string, bool>, DataTable>> _lstRespuestas = new List<Tuple<Func<string, bool>, DataTable>>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly List<Action> _lstRestaurar = new List<Action>();

        public DepositoCuentasYCierresTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wa_consolid", new[] { "01" });
            Global("wl_Parti", false);
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            brinoria.ewbase.Periodos._Refresh();
            _lstRespondidas.ForEach(q => MemoryCache.Default.Remove(q));
            _lstRestaurar.ForEach(a => a());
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

        // A statement a test answers is served by the query cache; the rest are cancelled.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _lstRespuestas.Where(r => r.Item1(lcSql)).Select(r => r.Item2).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstRespondidas) _lstRespondidas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        private void Responder(Func<string, bool> toSi, DataTable tdtFilas)
        {
            _lstRespuestas.Add(Tuple.Create(toSi, tdtFilas));
        }

        private static void Poner(object toObjeto, string tcNombre, object toValor)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loCampo != null) { loCampo.SetValue(toObjeto, toValor); return; }
            }
            throw new MissingMemberException(toObjeto.GetType().Name, tcNombre);
        }

        // The add-ons as the program's start leaves them (main_s50: AddonsManager._CargarAddOns with
        // its libraries folder), none installed here, so every add-on check answers yes.
        private void AddonsCargados()
        {
            var loAddons = (CallaBex.S50.Addons.AddonsManager)typeof(CallaBex.S50.Addons.MethodManager)
                .GetField("oAddons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(CallaBex.S50.Addons.AddonsController.Instance.Methods);
            FieldInfo loFunciones = typeof(CallaBex.S50.Addons.AddonsManager).GetField("oFunctions", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object loAnteriores = loFunciones.GetValue(loAddons);
            _lstRestaurar.Add(() => loFunciones.SetValue(loAddons, loAnteriores));
            loFunciones.SetValue(loAddons, new CallaBex.S50.Addons.FunctionsDependencies { GetSage50PathLibrerias = () => System.IO.Path.GetTempPath() });
        }

        private static object Leer(object toObjeto, string tcNombre)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loCampo != null) return loCampo.GetValue(toObjeto);
                PropertyInfo loPropiedad = loTipo.GetProperty(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loPropiedad != null) return loPropiedad.GetValue(toObjeto);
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

        private static DataTable Tabla(string tcColumnas, params object[][] taFilas)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(' '))
            {
                string[] laPartes = lcColumna.Split(':');
                ldt.Columns.Add(laPartes[0], laPartes.Length == 1 ? typeof(string) : laPartes[1] == "d" ? typeof(decimal) : typeof(int));
            }
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            return ldt;
        }

        private static DataTable Ejercicios()
        {
            var ldt = new DataTable();
            ldt.Columns.Add("ejer", typeof(string));
            ldt.Columns.Add("periodoini", typeof(DateTime));
            ldt.Columns.Add("periodofin", typeof(DateTime));
            ldt.Columns.Add("anterior", typeof(string));
            ldt.Rows.Add("2024", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), "2023");
            return ldt;
        }

        // A split year from July 2023 to June 2024 rebuilt with February closed: February, in the
        // second calendar year, is written back closed, as the months of the first year are.
        [Fact]
        public void MesesDeEjercicioPartido_AlRehacerse_ConservanElCierreDelSegundoAnyo()
        {
            MesesCerrados._Create("01", true, new DateTime(2023, 7, 1), new DateTime(2024, 6, 30), new List<int> { 2, 8 });

            string lcLote = _lstSql.Single(s => s.Contains("INSERT INTO"));
            Assert.Contains("VALUES ('01', 2, 'AGOSTO', 8, " + DB.SQLTrue() + ")", lcLote);
            Assert.Contains("VALUES ('01', 8, 'FEBRERO', 2, " + DB.SQLTrue() + ")", lcLote);
            Assert.Contains("VALUES ('01', 9, 'MARZO', 3, " + DB.SQLFalse() + ")", lcLote);
        }

        // The counter of received invoices cannot be raised or read (here: no server): the
        // number comes back as 0, the caller's "no number", instead of an exception.
        [Fact]
        public void NumeroDeOrdenSoportado_SinContadorLeido_DevuelveCero()
        {
            Assert.Equal(0, CONTABILIDAD._Suma_Numero_Orden_Soportado("01"));
            Assert.Equal(0, CONTABILIDAD._Suma_Numero_Orden_Soportado("01", "02"));
        }

        // A collection and a payment remittance with no detail lines for the company: SQL's SUM
        // answers one row holding NULL, and the amount is 0.
        [Fact]
        public void ImporteDeRemesas_SinLineasDeDetalle_EsCero()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            var ldtNulo = Tabla("total:d", new object[] { DBNull.Value });
            Responder(s => s.Contains("select sum(importe) as total"), ldtNulo);

            Assert.Equal(0m, CONTABILIDAD._ImporteRemesaCobro(7));
            Assert.Equal(0m, CONTABILIDAD._ImporteRemesaPago(7));
            Assert.Contains(_lstSql, s => s.Contains("[COMU0001].dbo.previ_cl") && s.Contains("remesa="));
            Assert.Contains(_lstSql, s => s.Contains("[COMU0001].dbo.previs") && s.Contains("remesa="));
        }

        // Settled withholding periods of a calendar year, not by company: only the periods that
        // LLIS_RET marks settled are asked for, as VAT's are in LLIS_PER.
        [Fact]
        public void PeriodosLiquidados_DeRetencionesEIva_FiltranLosLiquidados()
        {
            CONTABILIDAD._PeriodosRetencionLiquidados();
            CONTABILIDAD._PeriodosIVALiquidados();

            Assert.Contains(_lstSql, s => s.Contains("[2024AB].dbo.DATA_RET d") && s.Contains("[2024AB].dbo.LLIS_RET p") && s.Contains("p.liqui_ret = " + DB.SQLTrue()));
            Assert.Contains(_lstSql, s => s.Contains("[2024AB].dbo.DATA_IVA d") && s.Contains("[2024AB].dbo.LLIS_PER p") && s.Contains("p.liquidado = " + DB.SQLTrue()));
        }

        // The closing of groups 8 and 9 whose balance query fails: the account lists come back
        // empty and the error of the query is kept for the user, instead of an exception.
        [Fact]
        public void CierreGrupos8y9_SinSaldosPorFalloDeConsulta_DejaElErrorSinFallar()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            // The program's years (COMUNES.EJERCICI), read again for this test and after it.
            Responder(s => s.Contains("FROM [COMU0001].dbo.EJERCICI"), Ejercicios());
            brinoria.ewbase.Periodos._Refresh();
            var loCierre = new AsientoCierreGrupo89();

            Assert.Empty(loCierre._GetItems(AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste.SinConfiguracion));
            Assert.Empty(loCierre._GetInfoCierre());
            Assert.Equal("Se ha producido un error durante la recuparacion de datos de la BBDD.", loCierre._MensajeError);
        }

        // A row of the equity-changes statement whose inserts fail: every column is still tried
        // and the save reports the failure.
        [Fact]
        public void EstadoCambiosPatrimonioB_InsercionesFallidas_LoDiceAlGuardar()
        {
            var loFila = new DepositoCuentas_ECPNB();

            Assert.False((bool)Llamar(loFila, "_Save"));
            Assert.Equal(12, _lstSql.Count(s => s.StartsWith("Insert Into [2024AB].dbo.DC_ECPNB")));
        }

        // The filing's instance-P data built for company 02 while 01 is open: its default row is
        // looked up and created for 02.
        [Fact]
        public void DatosInstanciaP_DeOtraEmpresa_CreanSuFilaParaEsaEmpresa()
        {
            new DepositoCuentas_InsP("02");

            Assert.Contains(_lstSql, s => s.StartsWith("SELECT * FROM [2024AB].dbo.DC_INSP WHERE codigo = '02'"));
            Assert.Contains(_lstSql, s => s.StartsWith("INSERT INTO [2024AB].dbo.DC_INSP") && s.Contains("VALUES('02', "));
            Assert.DoesNotContain(_lstSql, s => s.Contains("DC_INSP") && s.Contains("'01'"));
        }

        // A cash-flow column formula with a trailing comma ("430,"): the empty term adds nothing
        // and the 430 accounts are summed, instead of the formula aborting.
        [Fact]
        public void FlujosDeEfectivo_FormulaConComaFinal_SumaSusCuentas()
        {
            var loDeposito = new DepositoCuentas("01");
            DataTable ldtColumnas = Tabla("AP CONDICION:i FC VALORACT:d VALORANT:d", new object[] { "0", 2, "C", 0m, 0m });
            Poner(loDeposito, "_dtAnuales", Tabla("AP CONDICION:i", new object[] { "0", 0 }));
            Poner(loDeposito, "_dtColumnas", ldtColumnas);
            Poner(loDeposito, "_dtCuentas", Tabla("cuenta debe:d haber:d", new object[] { "4300001", 150m, 20m }, new object[] { "5700001", 999m, 0m }));
            Poner(loDeposito, "_dtApertura", Tabla("cuenta saldo:d", new object[] { "4300001", 5m }));
            Poner(loDeposito, "_nIndice", 0);

            Llamar(loDeposito, "CalcularFormulaColumnasEFE", "430,");

            Assert.Equal(150m, Convert.ToDecimal(ldtColumnas.Rows[0]["VALORACT"]));
        }

        // The balance sheet and the profit and loss account generated while the previous year's
        // filed rows are kept (the stored rows are put where the user's "keep them" answer leaves
        // them): each line takes its current amount from the statement and its previous amount
        // from the stored row of its filing code.
        [Fact]
        public void BalanceYPerdidasGanancias_ConservandoElEjercicioAnterior_SeGeneran()
        {
            AddonsCargados();
            var loDeposito = new DepositoCuentas("01");
            DataTable ldtDades = Tabla("empresa clau definicio codigodc codigois notas actual:d anterior:d fc pare ap",
                new object[] { "01", "A1", "Inmovilizado", "11000", "", "", 300m, 0m, "F", "", "1" });
            foreach (string lcColumna in new[] { "fet", "coloractual", "coloranterior" })
                ldtDades.Columns.Add(lcColumna, typeof(bool));
            ldtDades.Rows[0].ItemArray = ldtDades.Rows[0].ItemArray.Take(11).Concat(new object[] { true, false, false }).ToArray();
            DataTable ldtGuardadas = Tabla("codigodis codigodc codigois ejercicio:d", new object[] { "A1", "11000", "", 250m });

            Poner(loDeposito, "_dtDades", ldtDades);
            Poner(loDeposito, "_dtDC_BS", ldtGuardadas.Copy());
            bool llBalance = loDeposito._GenerarSituacion();
            Poner(loDeposito, "_dtDC_PYG", ldtGuardadas.Copy());
            bool llPyG = loDeposito._GenerarPerdidasGanancias();
            Assert.Equal(new[] { true, true }, new[] { llBalance, llPyG });

            var loBalance = ((IEnumerable<DepositoCuentas_BS>)Leer(loDeposito, "_DepositoCuentasSituacion")).Single();
            Assert.Equal(new object[] { "01", "A1", 300m, 250m }, new object[] { loBalance._Empresa, loBalance._CodigoDiseno, loBalance._SaldoActual, loBalance._SaldoAnterior });
            var loPyG = ((IEnumerable<DepositoCuentas_PYG>)Leer(loDeposito, "_DepositoCuentasPerdidasGanancias")).Single();
            Assert.Equal(new object[] { "01", "A1", 300m, 250m }, new object[] { loPyG._Empresa, loPyG._CodigoDiseno, loPyG._SaldoActual, loPyG._SaldoAnterior });
        }

        // A line of each statement as its loader reads it (DC_BS/DC_PYG/DC_ECPNA/DC_EFE).
        private static DataRow LineaGuardada()
        {
            DataTable ldt = Tabla("codigo codigodis definicion codigodc codigois memoria ejercicio:d ejercicioa:d fc pare ap",
                new object[] { "01", "A1", "Inmovilizado", "11000", "", "Nota 5", 300m, 120m, "F", "", "1" });
            foreach (string lcColumna in new[] { "fet", "coloractual", "coloranterior" })
                ldt.Columns.Add(lcColumna, typeof(bool));
            ldt.Rows[0].ItemArray = ldt.Rows[0].ItemArray.Take(11).Concat(new object[] { true, false, false }).ToArray();
            return ldt.Rows[0];
        }

        // The balance sheet and the profit and loss account generated with no stored rows of the
        // previous year: each line keeps both amounts of the statement.
        [Fact]
        public void BalanceYPerdidasGanancias_SinFilasGuardadas_SeGeneranConSusDosImportes()
        {
            AddonsCargados();
            var loDeposito = new DepositoCuentas("01");
            DataTable ldtDades = Tabla("empresa clau definicio codigodc codigois notas actual:d anterior:d fc pare ap",
                new object[] { "01", "A1", "Inmovilizado", "11000", "", "Nota 5", 300m, 120m, "F", "", "1" });
            foreach (string lcColumna in new[] { "fet", "coloractual", "coloranterior" })
                ldtDades.Columns.Add(lcColumna, typeof(bool));
            ldtDades.Rows[0].ItemArray = ldtDades.Rows[0].ItemArray.Take(11).Concat(new object[] { true, false, false }).ToArray();

            Poner(loDeposito, "_dtDades", ldtDades);
            Assert.True(loDeposito._GenerarSituacion());
            Assert.True(loDeposito._GenerarPerdidasGanancias());

            var loBalance = ((IEnumerable<DepositoCuentas_BS>)Leer(loDeposito, "_DepositoCuentasSituacion")).Single();
            Assert.Equal(new object[] { "01", "A1", "Nota 5", 300m, 120m }, new object[] { loBalance._Empresa, loBalance._CodigoDiseno, loBalance._Memoria, loBalance._SaldoActual, loBalance._SaldoAnterior });
            var loPyG = ((IEnumerable<DepositoCuentas_PYG>)Leer(loDeposito, "_DepositoCuentasPerdidasGanancias")).Single();
            Assert.Equal(new object[] { "01", "A1", "Nota 5", 300m, 120m }, new object[] { loPyG._Empresa, loPyG._CodigoDiseno, loPyG._Memoria, loPyG._SaldoActual, loPyG._SaldoAnterior });
        }

        // The screens' "recalculate" of each statement: the lines shown go through the formulas
        // and come back as lines of the same statement with their codes, note and amounts.
        [Theory]
        [InlineData(typeof(DepositoCuentas_BS), "_DepositoCuentasSituacion", "CalcularFormulasSituacion")]
        [InlineData(typeof(DepositoCuentas_PYG), "_DepositoCuentasPerdidasGanancias", "CalcularFormulasPerdidasGanancias")]
        [InlineData(typeof(DepositoCuentas_ECPNA), "_DepositoCuentasECPNA", "CalcularFormulasECPNA")]
        [InlineData(typeof(DepositoCuentas_EFE), "_DepositoCuentasEFE", "CalcularFormulasEFE")]
        public void Estados_AlRecalcularFormulas_ConservanSusLineas(Type toTipo, string tcLista, string tcCalcular)
        {
            var loDeposito = new DepositoCuentas("01");
            var loLista = (System.Collections.IList)Activator.CreateInstance(typeof(System.ComponentModel.BindingList<>).MakeGenericType(toTipo));
            loLista.Add(Activator.CreateInstance(toTipo, LineaGuardada()));
            Poner(loDeposito, tcLista, loLista);

            Llamar(loDeposito, tcCalcular);

            object loLinea = ((System.Collections.IEnumerable)Leer(loDeposito, tcLista)).Cast<object>().Single();
            Assert.Equal(new object[] { "01", "A1", "Nota 5", 300m, 120m },
                new[] { "_Empresa", "_CodigoDiseno", "_Memoria", "_SaldoActual", "_SaldoAnterior" }.Select(c => Leer(loLinea, c)).ToArray());
        }

        // The equity-changes statement (B) with its twelve columns: recalculated and then generated
        // from the lines shown, each column keeps its amount and its design column.
        [Fact]
        public void EstadoCambiosPatrimonioB_RecalculadoYGenerado_ConservaSusColumnas()
        {
            AddonsCargados();
            var loDeposito = new DepositoCuentas("01");
            typeof(DepositoCuentas).GetProperty("_PbColumna", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loDeposito, "C");
            Poner(loDeposito, "_dtColumnas", Tabla("CLAU", Enumerable.Range(1, 12).Select(i => new object[] { "C" + i }).ToArray()));
            DataTable ldtFila = Tabla("codigo codigodis definicion codigodc codigois columna memoria saldo:d fc pare ap",
                new object[] { "01", "A1", "Capital", "21000", "", "C1", "Nota 5", 10m, "F", "", "1" });
            ldtFila.Columns.Add("fet", typeof(bool));
            ldtFila.Columns.Add("color", typeof(bool));
            ldtFila.Rows[0].ItemArray = ldtFila.Rows[0].ItemArray.Take(11).Concat(new object[] { true, false }).ToArray();
            // Its twelve columns, each with its design code (C1 to C12) and amount (10 to 120).
            var loLinea = new DepositoCuentas_ECPNB(ldtFila.Rows[0]);
            for (int i = 0; i < 12; i++)
            {
                typeof(DepositoCuentas_ECPNB).GetProperty("_CodigoColumna" + i).SetValue(loLinea, "C" + (i + 1));
                typeof(DepositoCuentas_ECPNB).GetProperty("_SaldoColumna" + i).SetValue(loLinea, 10m * (i + 1));
            }
            Poner(loDeposito, "_DepositoCuentasECPNB", new System.ComponentModel.BindingList<DepositoCuentas_ECPNB> { loLinea });

            Llamar(loDeposito, "CalcularFormulasECPNB");
            var loRecalculada = ((IEnumerable<DepositoCuentas_ECPNB>)Leer(loDeposito, "_DepositoCuentasECPNB")).Single();
            Assert.True(loDeposito._GenerarECPNB());
            var loGenerada = ((IEnumerable<DepositoCuentas_ECPNB>)Leer(loDeposito, "_DepositoCuentasECPNB")).Single();

            foreach (DepositoCuentas_ECPNB loEstado in new[] { loRecalculada, loGenerada })
                Assert.Equal(new object[] { "01", "A1", "Nota 5", 10m, "C1", 120m, "C12" },
                    new object[] { loEstado._Empresa, loEstado._CodigoDiseno, loEstado._Memoria, loEstado._SaldoColumna0, loEstado._CodigoColumna0, loEstado._SaldoColumna11, loEstado._CodigoColumna11 });
        }

        // The customers' accounts subquery with 431 as customer prefix: of the ledger accounts
        // outside CLIENTES, one under 431 is a customer's and a bank account is not.
        [Fact]
        public void CuentasClientes_TomaSoloLasCuentasDeSusPrefijos()
        {
            Responder(s => s.Contains("nivel3") && s.Contains("where cliente="), Tabla("codigo", new object[] { "431" }));
            string lcFiltro = System.Text.RegularExpressions.Regex.Match(CONTABILIDAD._CuentasClientes("codigo"), @"\)\s+AND\s+(\(.*\))\s*\)\s*$").Groups[1].Value;
            DataTable ldtCuentas = Tabla("codigo", new object[] { "4310001" }, new object[] { "5720001" });

            Assert.Equal(new[] { "4310001" }, ldtCuentas.Select(lcFiltro).Select(r => r.Field<string>("codigo")));
        }

        // The equity-changes statement (B) of a year with 500 credited to capital (100): the
        // column whose accounts name 100 takes its period balance, instead of failing.
        [Fact]
        public void EstadoCambiosPatrimonioB_SaldoDelPeriodo_VaASuColumna()
        {
            var loDeposito = new DepositoCuentas("01");
            Responder(s => s.Contains(" as pergan") && s.Contains("asientos.fecha >="), Tabla("cuenta nombre acpas tdebe:d thaber:d pergan:d", new object[] { "1000001", "Capital", "P", 0m, 500m, -500m }));
            Llamar(loDeposito, "CalcularEjercicioActualECPNB");
            DataTable ldtColumnas = Tabla("DESCRIPCION FC VALORACT:d VALORANT:d", new object[] { "100", "C", 0m, 0m });
            Poner(loDeposito, "_dtAnuales", Tabla("AP CONDICION:i", new object[] { "1", 4 }));
            Poner(loDeposito, "_dtColumnas", ldtColumnas);
            Poner(loDeposito, "_nIndice", 0);

            Llamar(loDeposito, "CalcularFormulaColumnasECPNB", "100");

            Assert.Equal(500m, Convert.ToDecimal(ldtColumnas.Rows[0]["VALORACT"]));
        }
    }
}
