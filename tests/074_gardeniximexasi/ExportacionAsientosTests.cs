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
    /// <summary>The journal export as the program opens a process by its class name.</summary>
    [Collection("Sesion108")]
    public class ExportacionAsientosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, string> _oAlias = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;

        public ExportacionAsientosTests()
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

        // The export asks for the folder in its dialog (accepted here with an existing folder) and then
        // reads the company's entries of the chosen dates not yet exported; it stops there, where
        // SQL Server must answer.
        [Fact]
        public void LaExportacion_PideLaCarpetaYLeeLosAsientosNoExportadosDeLasFechas()
        {
            // The add-on's library, which the program loads at its start.
            System.Runtime.CompilerServices.RuntimeHelpers.RunModuleConstructor(typeof(gardenix.imexasi.Visual.Forms.frmISVExportacion).Module.ModuleHandle);
            Type loClase = FUNCTIONS._GetType("gardenix.imexasi.Negocio.Listados.ExportacionAsientos", false);
            Assert.NotNull(loClase);
            var loProceso = (brinoria.listados.Clases.Procesos)Activator.CreateInstance(loClase);
            loProceso._Filtros = new Dictionary<string, object> { { "FechaDesde", new DateTime(2024, 1, 1) }, { "FechaHasta", new DateTime(2024, 3, 31) } };
            loProceso._Opciones = new Dictionary<string, object> { { "lSolonoexportados", true } };
            var laVentanas = new List<string>();

            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                var loTimer = new Timer { Interval = 100 };
                loTimer.Tick += (s, e) =>
                {
                    foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        laVentanas.Add(loVentana.Name);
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
            Assert.Contains("frmISVExportacion", laVentanas);
            Assert.Contains(_lstSql, s => s.StartsWith("SELECT NUMERO, FECHA, CUENTA, DEFINICION, DEBE, HABER FROM [2024AB].dbo.ASIENTOS WHERE EMPRESA = @EMPRESA AND FECHA >= @DESDE AND FECHA <= @HASTA AND ISV = 0"));
        }
    }
}
