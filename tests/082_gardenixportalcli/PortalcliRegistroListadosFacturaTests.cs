using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using gardenix.portalcli;
using gardenix.portalcli.Negocio.Documentos;
using gardenix.portalcli.Negocio.Listados;
using gardenix.portalcli.Negocio.Mantes;
using Tests.Brinoria;
using Xunit;

namespace Tests.GardenixPortalcli
{
    /// <summary>
    /// The portal add-on's process record, its listings and its sales invoice extension, with the
    /// statements captured and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class PortalcliRegistroListadosFacturaTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly List<string> _lstEnCache = new List<string>();
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly bool _lPermitirEliminarAsiento = ExtensionAsientos._PermitirEliminarAsiento;
        private readonly bool _lPermitirEliminarEstado = ExtensionAsientos._PermitirEliminarEstado;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();

        public PortalcliRegistroListadosFacturaTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "PORTALCLI", "[PORT0001].dbo." } };
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            // The company's consolidation, which the VAT books read when built.
            Global("wa_consolid", new[] { "01" });
            Global("wl_normal", true);
            // The working year, which the VAT books read when built (another test may leave it null).
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstEnCache.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasAnterior;
            ExtensionAsientos._PermitirEliminarAsiento = _lPermitirEliminarAsiento;
            ExtensionAsientos._PermitirEliminarEstado = _lPermitirEliminarEstado;
            // A global the session lacked is taken out again, as its readers take their default then.
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        /// <summary>A statement that begins as one a test answers is served by the query cache; the rest is cancelled.</summary>
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            _lstSql.Add(lcSql);
            DataTable ldt = _dicRespuestas.Where(r => lcSql.StartsWith(r.Key, StringComparison.OrdinalIgnoreCase)).Select(r => r.Value).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                _lstEnCache.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        // The poll of a task (Alvilia.ValidarResultadoAlvilia) updates the record of its task id,
        // and a record without one updates none.
        [Fact]
        public void GuardarElRegistro_ActualizaSoloElDeSuTarea()
        {
            using (var loRegistro = new RegistroProceso { _IdTask = "" })
                loRegistro._Save();
            Assert.DoesNotContain(_lstSql, s => s.Contains("reg_proceso"));

            using (var loRegistro = new RegistroProceso { _IdTask = "T-7" })
                loRegistro._Save();
            string lcSql = _lstSql.Single(s => s.Contains("reg_proceso"));
            Assert.DoesNotContain("like", lcSql, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("CAST(idtask AS varchar(max)) = 'T-7'", lcSql);
        }

        // The listings built without an export (parameterless constructor): their data and the
        // grid's cell evaluator.
        [Fact]
        public void LosListadosSinExportacion_DanSusDatosYSuEvaluador()
        {
            // The company's VAT periods (DATA_IVA and LLIS_PER), which the VAT books read when built.
            var ldtPeriodos = new DataTable();
            foreach (string lcColumna in new[] { "PERIODO", "REPER", "SOPOR", "LIQUIDADO", "LIQUI_RET", "ASI_IVA", "EMPRESA" })
                ldtPeriodos.Columns.Add(lcColumna, lcColumna == "LIQUIDADO" ? typeof(bool) : typeof(string));
            _dicRespuestas["SELECT d.PERIODO, d.REPER, d.SOPOR"] = ldtPeriodos;
            var ldtPeriodosEmpresa = new DataTable();
            foreach (string lcColumna in new[] { "empresa", "periodo", "reper", "sopor" })
                ldtPeriodosEmpresa.Columns.Add(lcColumna, typeof(string));
            ldtPeriodosEmpresa.Columns.Add("liquidado", typeof(bool));
            _dicRespuestas["SELECT d.empresa,d.periodo, d.reper, d.sopor"] = ldtPeriodosEmpresa;
            var loDiario = new DiarioPortalcli();
            var loEmitidas = new FacturasEmitidasPortalcli();
            var loRecibidas = new FacturasRecibidasPortalcli();

            Exception[] laErrores =
            {
                Record.Exception(() => loDiario._GetEvaluadorCeldaPersonalizado()),
                Record.Exception(() => loEmitidas._GetEvaluadorCeldaPersonalizado()),
                Record.Exception(() => loEmitidas._DataTable()),
                Record.Exception(() => loRecibidas._DataTable()),
            };

            Assert.Equal(new Exception[4], laErrores);
        }

        // A journal row whose entry number is empty, formatted by the grid.
        [Fact]
        public void UnaFilaSinNumeroDeAsiento_QuedaConSuEstilo()
        {
            var loTabla = new DataTable();
            loTabla.Columns.Add("asiento", typeof(int));
            loTabla.Rows.Add(DBNull.Value);

            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loVentana = new Form())
                {
                    var loGrid = new brinoria.objetos.gridViewList();
                    loVentana.Controls.Add(loGrid);
                    loGrid.AutoGenerateColumns = true;
                    loGrid.DataSource = loTabla;
                    var loArgs = new DataGridViewCellFormattingEventArgs(0, 0, null, typeof(string), new DataGridViewCellStyle());
                    new EvalCeldaPortalCli(null, new List<int> { 1 }, "asiento").Evaluar(loGrid, ref loArgs);
                    return loArgs.CellStyle.BackColor;
                }
            });

            Assert.Empty(loResultado.Errores);
            Assert.True(((System.Drawing.Color)loResultado.Estado).IsEmpty);
        }

        // Re-invoicing an exported invoice with the read-only check lifted opens the static
        // permission to delete entries in the Before phase; the After phase closes it again.
        [Fact]
        public void TrasFacturar_ElPermisoDeBorrarAsientosQuedaCerrado()
        {
            ExtensionAsientos._PermitirEliminarAsiento = true;
            ExtensionAsientos._PermitirEliminarEstado = false;

            var loExtension = new ExtensionFacturaVenta { _eBeforeAfter = brinoria.interficies.TipoExecute.After };
            loExtension._Facturar(new List<string>());

            Assert.False(ExtensionAsientos._PermitirEliminarAsiento);
            Assert.True(ExtensionAsientos._PermitirEliminarEstado);
        }
    }
}
