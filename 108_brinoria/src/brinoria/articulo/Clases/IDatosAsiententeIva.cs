/*
 * Wizard-style step over DatosIva: validate before moving on, expose an error text, drop bindings.
 */
namespace brinoria.articulo.Clases;

public interface IDatosAsiententeIva
{
	DatosIva _DatosIva { get; set; }

	string _ErrorMessage { get; }

	bool _ValidaSiguiente();

	void _RemoveBinding();
}
