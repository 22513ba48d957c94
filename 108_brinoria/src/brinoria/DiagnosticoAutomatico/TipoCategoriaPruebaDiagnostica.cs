/*
 * Categories for diagnostic tests, each with a display text in its Description attribute, which UI
 * code can read to show a label. Indeterminada comes first, so it is the default value 0. Members
 * take implicit values in declaration order, so inserting or reordering members changes their
 * integer values.
 */
using System.ComponentModel;

namespace brinoria.DiagnosticoAutomatico;

public enum TipoCategoriaPruebaDiagnostica
{
	[Description("Indeterminada")]
	Indeterminada,
	[Description("Entorno")]
	Entorno,
	[Description("Configuración")]
	Configuracion,
	[Description("Compras")]
	Compras,
	[Description("Ventas")]
	Ventas,
	[Description("Contabilidad")]
	Contabilidad,
	[Description("Tpv")]
	Tpv,
	[Description("Series")]
	Series,
	[Description("Trazabilidad")]
	Trazabilidad,
	[Description("Add-ons")]
	Addons,
	[Description("Terminal")]
	Terminal,
	[Description("Base de datos")]
	Basededatos,
	[Description("Val. datos Sage 50")]
	ValidDatos,
	[Description("Servidor")]
	Servidor,
	[Description("SII")]
	SII
}
