/*
 * Owner of discount input: tells when it is loading and shows validation errors.
 */
namespace brinoria.articulo;

public interface IDescuento
{
	bool _IsLoading { get; }

	void Descuentos__Error_Validar_Valor(string tcErrorMessage);
}
