/*
 * Dialog over IDocumentoMarca marks: sets values, validates one changed mark, shows modally, with
 * access level and error message.
 */
namespace brinoria.interficies
{
	using System.Collections.Generic;

	using brinoria.enumerations;
	using brinoria.formul;

	public interface IMarcas
	{
		string _ErrorMessage { get; }

		List<IDocumentoMarca> _Marcas { get; }

		_TiposAccesosPantalla _NivelAcceso { get; }

		bool _EstableceValores();
		void _ShowDialog();
		bool _ValidaValores(IDocumentoMarca toDocumentoMarcaCambiado);
	}
}
