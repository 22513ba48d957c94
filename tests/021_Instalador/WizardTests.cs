using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Instalador;
using Instalador.Clases;
using Instalador.Forms;
using Instalador.UserControls;
using Xunit;

namespace Tests.Instalador
{
    /// <summary>The two wizards as the executable's name picks them: their pages, first page and the install's end.</summary>
    public class WizardTests
    {
        class Actualizacion : frmActuaAsistente
        {
            public Actualizacion() : base(new string[0]) { }
            public bool Cargar() => _Load();
        }

        class Instalacion : frmInstaladorAsistente
        {
            public Instalacion() : base(new string[0]) { }
            public bool Cargar() => _Load();
            public bool Guardar(string pagina, object control)
            {
                var paso = _ListaPaginas.First(x => x._NombrePagina == pagina);
                paso._ControlPagina = control;
                return _SaveWizardPage(paso, new BackgroundWorker { WorkerReportsProgress = true });
            }
            public bool CargarPagina(string pagina, object control) => _LoadWizardPage(_ListaPaginas.First(x => x._NombrePagina == pagina), control);
        }

        class Fin : InstaladorTerminar { public string Texto => lblResultado.Text; }

        [Fact]
        public void TheUpdateWizardOpensOnItsWelcomePageWithTheContractNotYetAccepted()
        {
            using (var asistente = new Actualizacion())
            {
                Assert.True(asistente.Cargar());

                Assert.Equal(new[] { "pgWelcome", "pgConfigura", "pgNotificaciones", "pgProgreso", "pgFinalizar" },
                             asistente._ListaPaginas.Select(x => x._NombrePagina));
                var bienvenida = Assert.IsType<ActuaWelcome>(asistente._ListaPaginas[0]._ControlPagina);
                Assert.False(bienvenida.chCondiciones.Checked);
                Assert.Equal(0, asistente._PaginaActiva);
            }
        }

        [Fact]
        public void TheInstallWizardOpensOnItsWelcomePage()
        {
            using (var asistente = new Instalacion())
            {
                Assert.True(asistente.Cargar());

                Assert.Equal("pgWelcome", asistente._ListaPaginas[0]._NombrePagina);
                Assert.Equal(new[] { "pgInstalar", "pgFinalizar" }, asistente._ListaPaginas.Skip(asistente._ListaPaginas.Count - 2).Select(x => x._NombrePagina));
                Assert.IsType<InstaladorWelcome>(asistente._ListaPaginas[0]._ControlPagina);
            }
        }

        [Fact]
        public void TheInstallsEndPageSaysWhenTheInstallEndedWithIncidences()
        {
            using (var asistente = new Instalacion())
            {
                Assert.True(asistente.Cargar());
                // Here the install stops at its minimum requirements (Windows version, Internet).
                Assert.True(asistente.Guardar("pgInstalar", new InstaladorProgress()));
                var fin = new Fin();
                Assert.True(asistente.CargarPagina("pgFinalizar", fin));

                Assert.True(asistente._ProcesoFinalizadoConIncidencias);
                Assert.StartsWith("El proceso ha finalizado con incidencias: No ", fin.Texto);
            }
        }

        [Fact]
        public void TheInstallWorksInItsTemporaryFolderAndLeavesItsResultInTheCommonDataFolder()
        {
            var instalar = new Instalar();
            Assert.False(instalar.Start(new BackgroundWorker { WorkerReportsProgress = true }));

            Assert.Equal(Path.Combine(Path.GetTempPath(), "Sage50Install"), Path.GetDirectoryName(instalar._logFile));
            string resultado = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Sage", "Callevan", "instalar.xml");
            Assert.Contains("resultado=1", File.ReadAllText(resultado));
        }

        [Theory]
        [InlineData("ActualizarPrivolia", TipoProceso.Actualizar)]
        [InlineData("actualizarprivolia_v2", TipoProceso.Actualizar)]
        [InlineData("InstalarSage50_trial_e", TipoProceso.Instalar)]
        public void TheExecutablesNamePicksTheWizard(string nombre, TipoProceso esperado)
        {
            string anterior = Params._AssemblyName;
            try
            {
                Params._AssemblyName = nombre;
                Assert.Equal(esperado, Params._AssemblyTipo);
            }
            finally { Params._AssemblyName = anterior; }
        }
    }
}
