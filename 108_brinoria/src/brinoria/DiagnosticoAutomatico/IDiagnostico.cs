/*
 * A diagnosis holds a changeable set of tests and a notifier, runs through Ejecutar, and can list
 * or clear its tests.
 */
using System.Collections.Generic;

namespace brinoria.DiagnosticoAutomatico;

public interface IDiagnostico
{
	INotificadorDiagnostico Notificador { get; set; }

	void Ejecutar();

	void AddPrueba(IPruebaDiagnostica toPrueba);

	void RemovePrueba(IPruebaDiagnostica toPrueba);

	IEnumerable<IPruebaDiagnostica> GetAllPruebas();

	void Clear();
}
