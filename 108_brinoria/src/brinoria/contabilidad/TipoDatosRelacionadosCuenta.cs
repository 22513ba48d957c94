/*
 * What a ledger account is linked to; SinDefinir is the default value 0.
 */
namespace brinoria.contabilidad;

public enum TipoDatosRelacionadosCuenta
{
	SinDefinir,
	Cliente,
	Proveedor,
	Banco,
	Cuenta465,
	DeudaCortoLargoPlazo
}
