/*
 * Combines two notifiers over the same results: the grouped one adds a single summary notification
 * for the run, then the errors-only one adds one notification per failed result.
 */
using System.Collections.Generic;

namespace brinoria.DiagnosticoAutomatico
{
    public class NotificadorDiagnosticoHibrido : INotificadorDiagnostico
    {
        private readonly INotificadorDiagnostico NotificadorAgrupado;
        private readonly INotificadorDiagnostico NotificadorErrores;

        public NotificadorDiagnosticoHibrido()
        {
            NotificadorAgrupado = new NotificadorDiagnosticoAgrupado();
            NotificadorErrores = new NotificadorDiagnosticoDetalladoSoloErrores();
        }

        public void Notificar(IEnumerable<IResultadoPruebaDiagnostica> Resultados)
        {
            // The summary notification is added before the per-error notifications.
            NotificadorAgrupado.Notificar(Resultados);
            NotificadorErrores.Notificar(Resultados);
        }
    }
}
