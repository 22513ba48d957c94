/*
 * Keeps the list of registered tests, runs them in order and passes their combined results, sorted
 * by category, to a notifier. Progress goes out through two instance events: an initialization
 * before the run and after each test, and a change as each test starts. A test's own progress
 * events are forwarded while that test runs. The notifier defaults to
 * NotificadorDiagnosticoAgrupado.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.DiagnosticoAutomatico
{
    public class Diagnostico : IDiagnostico, IProcessBarDiagnostico
    {
        /// <summary>
        /// Number of tests in the current run, used as the progress maximum.
        /// </summary>
        private int _nMaxProgressBar;

        public event OnProcessInitilize _OnProcessInitilize;
        public event OnProcessChange _OnProcessChange;

        private List<IPruebaDiagnostica> pruebasDeDiagnostico = new List<IPruebaDiagnostica>();

        private INotificadorDiagnostico oNotificador;
        /// <summary>
        /// Creates the grouped notifier on first read; assign another notifier before Ejecutar to
        /// report results differently.
        /// </summary>
        public INotificadorDiagnostico Notificador
        {
            get
            {
                if (oNotificador == null)
                    this.oNotificador = new NotificadorDiagnosticoAgrupado() as INotificadorDiagnostico;

                return this.oNotificador;
            }
            set
            {
                this.oNotificador = value;
            }
        }

        public void Ejecutar()
        {
            int lnCont = 0;
            List<IResultadoPruebaDiagnostica> resultados = new List<IResultadoPruebaDiagnostica>();

            // With no tests registered, no event is raised and the notifier is not called.
            if (pruebasDeDiagnostico.Any())
            {
                _nMaxProgressBar = pruebasDeDiagnostico.Count();

                _OnProcessInitilize?.Invoke(_nMaxProgressBar, "Ejecutando pruebas", 0);

                pruebasDeDiagnostico.ForEach((prueba) =>
                {
                     _OnProcessChange?.Invoke(lnCont++, "Ejecutando \"" + prueba.GetNombre() + "\"");

                    // Subscribed only around the test's own Ejecutar call and removed right after,
                    // so the test's progress reaches this instance's listeners only while that
                    // test runs.
                    if (prueba is IProcessBarPruebaDiagnostica)
                        ((IProcessBarPruebaDiagnostica)prueba)._OnTestProcessChange += Prueba__OnTestProcessChange;

                    resultados.AddRange(prueba.Ejecutar());

                    if (prueba is IProcessBarPruebaDiagnostica)
                        ((IProcessBarPruebaDiagnostica)prueba)._OnTestProcessChange -= Prueba__OnTestProcessChange;

                    // Re-initializes the bar with the overall maximum and the completed count,
                    // restoring the outer progress after the test may have changed it through
                    // Prueba__OnTestProcessChange. For example, after the second of 5 tests this
                    // raises (5, text, 2).
                    _OnProcessInitilize?.Invoke(_nMaxProgressBar, "Ejecutando \"" + prueba.GetNombre() + "\"", lnCont);
                });

                // Picks singular or plural: 1 test gives "Se ha ejecutado 1 prueba", and 3 give
                // "Se han ejecutado 3 pruebas".
                _OnProcessChange?.Invoke(_nMaxProgressBar, String.Format("Se ha{0} ejecutado {1} prueba{2}", _nMaxProgressBar > 1 ? "n" : "", _nMaxProgressBar, _nMaxProgressBar > 1 ? "s" : ""));

                // OrderBy is stable, so within each category the results keep the order in which
                // the tests ran.
                resultados = resultados.OrderBy(r => r.Categoria).ToList();

                Notificador.Notificar(resultados);
            }
        }

        /// <summary>
        /// Forwards a test's progress. A positive tnContMax restarts the bar at 0 with that
        /// maximum; zero or less only moves the current value.
        /// </summary>
        private void Prueba__OnTestProcessChange(int tnCont, int tnContMax, string tcText)
        {
            if (tnContMax > 0)
                _OnProcessInitilize?.Invoke(tnContMax, tcText, 0);

            _OnProcessChange?.Invoke(tnCont, tcText);
        }

        public void AddPrueba(IPruebaDiagnostica toPrueba)
        {
            // Contains uses the test's Equals, which compares references unless the class
            // overrides it, so the same instance is registered only once.
            if (!pruebasDeDiagnostico.Contains(toPrueba))
                pruebasDeDiagnostico.Add(toPrueba);

        }

        public void RemovePrueba(IPruebaDiagnostica toPrueba)
        {
            if (pruebasDeDiagnostico.Contains(toPrueba))
                pruebasDeDiagnostico.Remove(toPrueba);
        }

        /// <summary>
        /// Returns the internal list itself, so a sequence obtained earlier reflects later
        /// AddPrueba, RemovePrueba or Clear calls.
        /// </summary>
        public IEnumerable<IPruebaDiagnostica> GetAllPruebas()
        {
            return pruebasDeDiagnostico;
        }

        public void Clear()
        {
            pruebasDeDiagnostico.Clear();
        }
    }
}
