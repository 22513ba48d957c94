/*
 * Whether to generate or view a remittance's SEPA file.
 */
namespace brinoria.contabilidad;

public enum AccionGenerarVisualizarSepaRemesa
{
	Generar,
	Visualizar
}
