using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using brinoria.db;
using brinoria.@global;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Saving an additional field's definition (CamposAdicionales._Save, then its list's
    /// _AfterSaveCampoAdicional). Statements are captured at DB._SQLEXEC_Before; those a
    /// test answers come from the program's query cache, the rest are cancelled (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class CamposAdicionalesGuardarTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<Tuple<Func<string, bool>, DataTable>> _lstRespuestas = new List<Tuple<Func<string, bool>, DataTable>>();
        private readonly List<string> _lstEnCache = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();

        public CamposAdicionalesGuardarTests()
        {
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "LOTES", "[LOTES2024AB].dbo." } };
            sage._50.main_s50.RegisterTypesDependencyInjector();
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstEnCache.ForEach(s => MemoryCache.Default.Remove(s));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _lstRespuestas.Where(r => r.Item1(lcSql)).Select(r => r.Item2).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstEnCache) _lstEnCache.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        // A lots field already filled for lot L1: saving its definition refreshes the lots
        // database's MULTICAM, and leaves the general database's MULTICAM (where a field of the
        // same code holds the customers' and items' values) untouched.
        [Fact]
        public void CampoDeLotes_AlGuardarRefrescaLaMulticamDeLotesYNoLaDeGestion()
        {
            Global("wo_lotesconfig", new LotesConfig());
            var ldtMulticam = new DataTable();
            foreach (string lcColumna in new[] { "FICHERO", "CODIGO", "CAMPO", "VALOR" })
                ldtMulticam.Columns.Add(lcColumna, typeof(string));
            ldtMulticam.Rows.Add("ARTLOTES", "L1", "C1", "ROJO");
            _lstRespuestas.Add(Tuple.Create<Func<string, bool>, DataTable>(s => s.Contains("FROM [LOTES2024AB].dbo.MULTICAM") && s.Contains("CAMPO = 'C1'"), ldtMulticam));

            var loCampo = new brinoria.ewbase.Clases.CamposAdicionales();
            loCampo._Modulo = "LOTES";
            loCampo._Codigo = "C1";
            _lstSql.Clear();

            loCampo._ListCamposAdicionales._AfterSaveCampoAdicional(loCampo, true);

            Assert.Contains("DELETE FROM [LOTES2024AB].dbo.MULTICAM WHERE campo = 'C1' ", _lstSql);
            Assert.DoesNotContain(_lstSql, s => s.Contains("[2024AB].dbo.MULTICAM"));
        }
    }
}
