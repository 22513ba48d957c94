using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using Xunit;

namespace Tests.GardenixImexasi
{
    /// <summary>
    /// ExportacionAsientos._Process, written since the first commit, against its dialog's notes
    /// (frmISVExportacion) and the import's layouts. Statements are captured and
    /// cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class ImexasiExportacionAsientosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, string> _oAlias = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;

        public ImexasiExportacionAsientosTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "IMEXASI", "[IMEXASI].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Cancelar;
            foreach (var loGlobal in new Dictionary<string, object> { { "wc_empresa", "01" }, { "wc_usuario", "SAGESYSTEM" }, { "wl_normal", true } })
            {
                _dicGlobales[loGlobal.Key] = EW_GLOBAL._GetVariable(loGlobal.Key);
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            }
            sage._50.main_s50.RegisterTypesDependencyInjector();
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Cancelar;
            DB._oAliasDB = _oAlias;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Cancelar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        // Exporting a range of entries (accepted in the dialog with an existing folder) reads them
        // without the VAT settlements (lines marked LIQUIDAR) nor the withholding settlements
        // (TIPO_MOV 10), which the dialog's notes leave out; the export stops there, where SQL Server
        // must answer.
        [Fact]
        public void LaExportacion_DejaFueraLasLiquidacionesDeIvaEIrpf()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunModuleConstructor(typeof(gardenix.imexasi.Visual.Forms.frmISVExportacion).Module.ModuleHandle);
            var loProceso = (brinoria.listados.Clases.Procesos)Activator.CreateInstance(FUNCTIONS._GetType("gardenix.imexasi.Negocio.Listados.ExportacionAsientos", false));
            loProceso._Filtros = new Dictionary<string, object> { { "AsientoDesde", "10" }, { "AsientoHasta", "20" } };
            loProceso._Opciones = new Dictionary<string, object> { { "lSolonoexportados", false } };

            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                var loTimer = new Timer { Interval = 100 };
                loTimer.Tick += (s, e) =>
                {
                    foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        if (loVentana is gardenix.imexasi.Visual.Forms.frmISVExportacion loExportacion)
                        {
                            loExportacion.RutaExportacion = Path.GetTempPath();
                            loExportacion.DialogResult = DialogResult.OK;
                        }
                        else
                            loVentana.Close();
                    }
                };
                loTimer.Start();
                try { return loProceso._Process(); }
                finally { loTimer.Stop(); }
            }, false);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(false, loResultado.Estado);
            Assert.Contains("SELECT NUMERO, FECHA, CUENTA, DEFINICION, DEBE, HABER FROM [2024AB].dbo.ASIENTOS WHERE EMPRESA = @EMPRESA AND NUMERO >= @ASIDESDE AND NUMERO <= @ASIHASTA AND PROVEEDOR <> 'LIQUIDAR' AND TIPO_MOV <> 10 ORDER BY NUMERO, LINEA", _lstSql);
        }
    }
}
