/*
 * Contract types, each with a display text in its Description attribute. Vacio comes first, so it
 * is the default value 0.
 */
using System.ComponentModel;

namespace brinoria.contabilidad;

public enum TipoContrato
{
	[Description("")]
	Vacio,
	[Description("De carácter general")]
	Genral,
	[Description("Duración inferior al año")]
	InferiorAnyo,
	[Description("Especial de carácter dependiente")]
	EspecialIndependiente,
	[Description("Relación esporádica propia de los trabajadores manuales")]
	Esporadica
}
