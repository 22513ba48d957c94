/*
 * Receives the results of diagnostic tests as one sequence to report.
 */
using System.Collections.Generic;

namespace brinoria.DiagnosticoAutomatico;

public interface INotificadorDiagnostico
{
	void Notificar(IEnumerable<IResultadoPruebaDiagnostica> Resultados);
}
