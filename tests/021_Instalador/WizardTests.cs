using System.Linq;
using Instalador;
using Instalador.Clases;
using Instalador.Forms;
using Instalador.UserControls;
using Xunit;

namespace Tests.Instalador
{
    /// <summary>The two wizards as the executable's name picks them: their pages and first page.</summary>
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
        }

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
