/*
 * Step over DatosAgrupaPrevisiones: validate before moving on, expose an error text, drop
 * bindings.
 */
namespace brinoria.contabilidad;

public interface IDatosAgrupaPrevisiones
{
	DatosAgrupaPrevisiones _DatosAgrupa { get; set; }

	string _ErrorMessage { get; }

	bool _ValidaSiguiente();

	void _RemoveBinding();
}
