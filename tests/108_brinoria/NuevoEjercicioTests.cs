using System;
using System.Reflection;
using CallaBex.S50.NuevoEjercicio;
using brinoria.ewbase.Forms;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    public class NuevoEjercicioTests
    {
        private readonly ITestOutputHelper _oSalida;

        public NuevoEjercicioTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
        }

        [Fact]
        public void Main_CreaElAsistenteYSeDetieneAlCargarSusDatosDeLaBaseDeDatos()
        {
            MethodInfo loMain = typeof(frmAsistente).Assembly.GetType("CallaBex.S50.NuevoEjercicio.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);

            // The program's server folder, which the start leaves in wc_iniservidor (config.ini's [SERVIDOR]).
            string lcServidor = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "t108nej_" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(lcServidor);
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", lcServidor);

            var loResultado = VentanaPrograma.Abrir(() => loMain.Invoke(null, null));
            System.IO.Directory.Delete(lcServidor, true);
            VentanaPrograma.Escribir(_oSalida, loResultado);

            // The wizard's window is built (its base wizard and form); its own set-up then loads the
            // group, companies and years from the common database, whose name the connection gives.
            Assert.Single(loResultado.Errores);
            Assert.Contains("CallaBex.S50.NuevoEjercicio.Config.CargarDatos", loResultado.Errores[0].StackTrace);
            Assert.Equal("", brinoria.db.DB.DbComunes.Trim());
        }
    }
}
