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
            // Run as the programs run it, with its own message loop, on a thread that must end. Mono keeps one
            // WindowsFormsSynchronizationContext for the whole process, bound to the first thread that made a
            // control (another test's), so the wizard's worker reports back through a context of this thread's own.
            DialogResult resultado = DialogResult.None;
            System.Exception error = null;
            var hilo = new System.Threading.Thread(() =>
            {
                WindowsFormsSynchronizationContext.AutoInstall = false;
                System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Threading.SynchronizationContext());
                try
                {
                    using (var asistente = new Asistente())
                    {
                        asistente._ListaPaginas.Add(Pagina("uno"));
                        asistente._ListaPaginas.Add(Pagina("dos"));
                        // Siguiente and Finalizar clicked as the wizard shows.
                        asistente.Shown += (s, e) => { asistente._ClickBotones("siguiente"); asistente._ClickBotones("siguiente"); };
                        Application.Run(asistente);
                        resultado = asistente.DialogResult;
                    }
                }
                catch (System.Exception ex) { error = ex; }
                finally { WindowsFormsSynchronizationContext.AutoInstall = true; }
            }) { IsBackground = true };
            hilo.Start();

            Assert.True(hilo.Join(30000), "Finalizar did not end the wizard");
            Assert.Null(error);
            Assert.Equal(DialogResult.OK, resultado);
        }

        [Fact]
        public void AWizardWithoutPagesDoesNotLoad()
        {
            using (var asistente = new Asistente())
                Assert.False(asistente.Cargar());
        }
    }
}
