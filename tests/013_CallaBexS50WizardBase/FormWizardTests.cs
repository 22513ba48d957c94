using System.Collections.Generic;
using System.Windows.Forms;
using CallaBex.S50.WizardBase.Clases;
using CallaBex.S50.WizardBase.Forms;
using CallaBex.S50.WizardBase.UserControls;
using Xunit;

namespace Tests.CallaBexS50WizardBase
{
    public class PaginaPrueba : WizardBaseUserControl { }

    public class FormWizardTests
    {
        class Asistente : FormWizard
        {
            public List<string> Cargadas = new List<string>();
            public bool Cargar() => _Load();
            protected override bool _LoadWizardPage(PaginaPasoWizard tPaginaPaso, object toControl)
            {
                Cargadas.Add(tPaginaPaso._NombrePagina);
                return base._LoadWizardPage(tPaginaPaso, toControl);
            }
        }

        static PaginaPasoWizard Pagina(string nombre) =>
            new PaginaPasoWizard { _NombrePagina = nombre, _DescripcionPaso = nombre, _ClasePagina = typeof(PaginaPrueba).FullName };

        [Fact]
        public void TheWizardBuildsEachPageFromItsClassNameAsItMovesOn()
        {
            using (var asistente = new Asistente())
            {
                asistente._ListaPaginas.Add(Pagina("uno"));
                asistente._ListaPaginas.Add(Pagina("dos"));
                Assert.True(asistente.Cargar());
                Assert.Equal(new[] { "uno" }, asistente.Cargadas);

                asistente.GotoNextPage();

                Assert.Equal(1, asistente._PaginaActiva);
                Assert.Equal(new[] { "uno", "dos" }, asistente.Cargadas);
                Assert.IsType<PaginaPrueba>(asistente._ListaPaginas[1]._ControlPagina);
                Assert.Equal(PasoWizard.Estado.Terminado, asistente._ListaPaginas[0]._Paso._Estado);
            }
        }

        [Fact]
        public void FinalizarOnTheLastPageEndsTheWizardWithItsResult()
        {
            using (var asistente = new Asistente())
            using (var espera = new Timer { Interval = 10000 })
            {
                asistente._ListaPaginas.Add(Pagina("uno"));
                asistente._ListaPaginas.Add(Pagina("dos"));
                bool terminado = true;
                espera.Tick += (s, e) => { terminado = false; espera.Stop(); Application.Exit(); };
                // Siguiente and Finalizar clicked as the wizard shows, run as the programs run it.
                asistente.Shown += (s, e) => { espera.Start(); asistente._ClickBotones("siguiente"); asistente._ClickBotones("siguiente"); };
                Application.Run(asistente);

                Assert.True(terminado, "Finalizar did not end the wizard");
                Assert.Equal(DialogResult.OK, asistente.DialogResult);
            }
        }

        [Fact]
        public void AWizardWithoutPagesDoesNotLoad()
        {
            using (var asistente = new Asistente())
                Assert.False(asistente.Cargar());
        }
    }
}
