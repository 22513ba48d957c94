using System;
using System.Collections.Generic;
using System.IO;
using Instalador.Clases;
using Xunit;

namespace Tests.Instalador
{
    /// <summary>The installer's statements on COMUNES, captured and cancelled at brinoria.db.DB._SQLEXEC_Before (issue 101).</summary>
    public class VariablesComunesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly string _cAssemblyName = Params._AssemblyName, _cRutaServidor = Params._Rutaservidor;
        private readonly List<GrupoDetalle> _lstGrupos = Params._GruposDetalle;
        private readonly string _cCarpeta = Path.Combine(Path.GetTempPath(), "t021_" + Guid.NewGuid().ToString("N"));

        public VariablesComunesTests()
        {
            Directory.CreateDirectory(_cCarpeta);
            brinoria.db.DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            brinoria.db.DB._SQLEXEC_Before -= Capturar;
            Params._AssemblyName = _cAssemblyName;
            Params._Rutaservidor = _cRutaServidor;
            Params._GruposDetalle = _lstGrupos;
            try { Directory.Delete(_cCarpeta, true); } catch (IOException) { }
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        // Item 1: the update's release step removes the MIDP variable from each group's COMUNES,
        // whose VARIABLE table is keyed by its column VARIABLE (InstalarServerDemo, ProcesoTablas).
        [Fact]
        public void LaActualizacionBorraLaVariableDeCadaGrupoPorSuColumnaVariable()
        {
            Params._AssemblyName = "ActualizarPrivolia";
            Params._GruposDetalle = new List<GrupoDetalle> { new GrupoDetalle { _comunes = "COMU0001" } };
            Params._Rutaservidor = _cCarpeta;

            new UpdateRelease(_cCarpeta, _cCarpeta, _cCarpeta)._Execute();

            Assert.Contains(_lstSql, s => s.StartsWith("DELETE FROM") && s.Contains("COMU0001") && s.Contains("VARIABLE WHERE variable = @"));
        }
    }
}
