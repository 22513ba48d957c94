using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Runtime.Caching;
using brinoria.contabilidad;
using brinoria.contabilidad.Predefinidos;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Predefined entries' lines and their analytic rows. No SQL Server is
    /// used here. Each statement is captured at DB._SQLEXEC_Before. The accounts a test names are
    /// answered from the query cache, and every other statement is cancelled. The data a step
    /// works on is put in its objects directly.
    /// </summary>
    [Collection("Sesion108")]
    public class PlanContableYProcesosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly List<Tuple<Func<string, bool>, DataTable>> _lstRespuestas = new List<Tuple<Func<string, bool>, DataTable>>();
        private readonly List<string> _lstRespondidas = new List<string>();
        private int? _nDigitos;

        public PlanContableYProcesosTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wa_consolid", new[] { "01" });
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            _nDigitos = DiccionarioFactory.GetDiccionarioLenCampos().TryGetValue(KeyDiccionarioLenCampos.wn_digitos, out int lnDigitos) ? lnDigitos : null;
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_digitos, 8);
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstRespondidas.ForEach(q => MemoryCache.Default.Remove(q));
            if (_nDigitos.HasValue)
                DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_digitos, _nDigitos.Value);
            else
                DiccionarioFactory.GetDiccionarioLenCampos().Remove(KeyDiccionarioLenCampos.wn_digitos);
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
            string lcSql = tcSql;
            _lstSql.Add(lcSql);
            DataTable ldt = _lstRespuestas.Where(r => r.Item1(lcSql)).Select(r => r.Item2).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                _lstRespondidas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        // The statements that meet toSi get one row with these columns and values.
        private void Responder(Func<string, bool> toSi, params string[] taColumnaValor)
        {
            var ldt = new DataTable();
            for (int i = 0; i < taColumnaValor.Length; i += 2)
                ldt.Columns.Add(taColumnaValor[i], typeof(string));
            ldt.Rows.Add(taColumnaValor.Where((v, i) => i % 2 == 1).ToArray<object>());
            _lstRespuestas.Add(Tuple.Create(toSi, ldt));
        }

        private static void Poner(object toObjeto, string tcCampo, object toValor)
        {
            toObjeto.GetType().GetField(tcCampo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(toObjeto, toValor);
        }

        /// <summary>A template's withholding line on account 47510001 (wc_retreper 4751), paid to supplier 40000001.</summary>
        private AsientoPredefinido.LineaAsientoPredefinido LineaRetencion(string tcImporte, string tcBase)
        {
            // Account 47510001 exists and is the output-withholding account of type 01.
            Responder(s => s == "select codigo from [2024AB].dbo.cuentas where codigo='47510001'", "codigo", "47510001");
            Responder(s => s.Contains("tipo_ret") && s.Contains("cta_re_rep = '47510001'"), "codigo", "01", "nombre", "Profesionales");
            Responder(s => s.StartsWith("SELECT TOP 1 RETENCION FROM") && s.Contains("TIPO_RET"), "RETENCION", "19");
            Global("wc_retreper", "47510000");
            var loLinea = new AsientoPredefinido.LineaAsientoPredefinido { _Asiento = 1, _Orden = 1 };
            Poner(loLinea, "_cCuenta", "47510001");
            Poner(loLinea, "_cCta", "40000001");
            Poner(loLinea, "_cTipo_Ret", "01");
            Poner(loLinea, "_cHaber", tcImporte);
            Poner(loLinea, "_cBaseImp", tcBase);
            return loLinea;
        }

        // 1. A template's withholding line turned into an entry line with the default arguments
        // (no date given) no longer throws on the missing date.
        [Fact]
        public void LineaPredefinidaDeRetencion_SinFecha_SeConvierteSinFallar()
        {
            IAsientosLinea loLinea = LineaRetencion("15", "100")._ToAsientoLinea();

            Assert.Equal("47510001", loLinea._Cuenta);
        }

        // 2. The withholding percentage of a rectifying line (negative amount and base) is the
        // amount over its base, as for a normal one: 15 over 100 is 15%.
        [Fact]
        public void LineaPredefinidaDeRetencion_Rectificativa_PorcentajeEsImporteSobreBase()
        {
            IAsientosLinea loLinea = LineaRetencion("-15", "-100")._ToAsientoLinea("F1", new DateTime(2024, 3, 1), false);

            Assert.NotNull(loLinea._DatosRetencion);
            Assert.Equal(15m, loLinea._DatosRetencion._PorcenRetencion);
        }

        /// <summary>A template line's analytic rows: plan P1, level 1 A, level 2 codes as given.</summary>
        private SecundariasPredefinidos Analitica(params string[] taNivel2)
        {
            var loLineas = new AsientoPredefinido.LineasAsientoPredefinido("PRE") { _ewMantePrincipal = new AsientoPredefinido() };
            var loLinea = new AsientoPredefinido.LineaAsientoPredefinido { _Asiento = 1, _Orden = 2, _Parent = loLineas };
            Poner(loLinea, "_cCodigo", "PRE");
            Poner(loLinea, "_cCuenta", "62900001");
            var loAnalitica = new SecundariasPredefinidos(loLinea);
            foreach (string lcNivel2 in taNivel2)
            {
                var loFila = new SecundariasPredefinidos.Secundaria(loAnalitica);
                Poner(loFila, "_cPlancont", "P1");
                Poner(loFila, "_cSecundaria", "A");
                Poner(loFila, "_cSecnivel2", lcNivel2);
                loAnalitica._Items.Add(loFila);
            }
            return loAnalitica;
        }

        // 3. Deleting one analytic row of a template brackets the reserved column name PLAN, so
        // the statement can run.
        [Fact]
        public void FilaAnaliticaDePredefinido_AlBorrarla_LaColumnaPlanVaEntreCorchetes()
        {
            SecundariasPredefinidos.Secundaria loFila = Analitica("B1")._Items.Single();

            loFila._Delete();

            string lcSql = Assert.Single(_lstSql.Where(s => s.Contains("DELETE FROM [2024AB].dbo.ASIDEFAN")));
            Assert.Contains("[PLAN] = 'P1'", lcSql);
        }

        // 4. Saving a template's analytic rows when one row's save fails still writes every later
        // row (the stored rows were all deleted first).
        [Fact]
        public void AnaliticaDePredefinido_UnaFilaFalla_LasSiguientesSeGuardan()
        {
            SecundariasPredefinidos loAnalitica = Analitica("B1", "B2", "B3");
            _lstSql.Clear();

            bool llOk = loAnalitica._Save();

            Assert.False(llOk);
            Assert.Equal(3, _lstSql.Count(s => s.Contains("Insert Into [2024AB].dbo.ASIDEFAN")));
        }
    }
}
