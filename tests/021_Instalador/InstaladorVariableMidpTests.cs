using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Instalador;
using Instalador.Clases;
using Xunit;

namespace Tests.Instalador
{
    /// <summary>The install's update step (Instalar.UpdateRelease); statements are captured and cancelled.</summary>
    public class InstaladorVariableMidpTests
    {
        // An install (the only process that runs the step) removes the MIDP variable from each group's common database,
        // whose VARIABLE table is keyed by its column VARIABLE (InstalarServerDemo, ProcesoTablas).
        [Fact]
        public void LaInstalacion_QuitaLaVariableMIDPDeCadaGrupo()
        {
            var laSql = new List<string>();
            brinoria.db.DB._SQLEXEC_Before_Delegate loCapturar = (ref string tcSql, ref bool tlOk) => { laSql.Add(tcSql); tlOk = false; };
            TipoProceso leTipo = Params._AssemblyTipo;
            List<GrupoDetalle> loGrupos = Params._GruposDetalle;
            string lcServidor = Params._Rutaservidor, lcTerminal = Params._Rutaterminal;
            string lcCarpeta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "t021i_" + System.Guid.NewGuid().ToString("N"))).FullName;
            brinoria.db.DB._SQLEXEC_Before += loCapturar;
            try
            {
                Params._AssemblyTipo = TipoProceso.Instalar;
                Params._GruposDetalle = new List<GrupoDetalle> { new GrupoDetalle { _comunes = "COMU0001" } };
                Params._Rutaservidor = Params._Rutaterminal = lcCarpeta;
                typeof(Instalar).GetMethod("UpdateRelease", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new Instalar(), null);
            }
            finally
            {
                brinoria.db.DB._SQLEXEC_Before -= loCapturar;
                Params._AssemblyTipo = leTipo;
                Params._GruposDetalle = loGrupos;
                Params._Rutaservidor = lcServidor;
                Params._Rutaterminal = lcTerminal;
                Directory.Delete(lcCarpeta, true);
            }

            Assert.Contains(laSql, s => s.StartsWith("DELETE FROM [COMU0001].dbo.VARIABLE WHERE variable = @"));
        }
    }
}
