/*
 * One test outcome: name, description, category, result, query text and an optional corrective
 * action.
 */
namespace brinoria.DiagnosticoAutomatico;

public interface IResultadoPruebaDiagnostica
{
	string Nombre { get; set; }

	string Descripcion { get; set; }

	TipoCategoriaPruebaDiagnostica Categoria { get; set; }

	TipoResultadoPruebaDiagnostica Resultado { get; set; }

	string Query { get; set; }

	IAccionCorrectora AccionCorrectora { get; set; }
}
