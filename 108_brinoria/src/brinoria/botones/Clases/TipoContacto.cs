/*
 * Contact kinds: a user or a telephone.
 */
namespace brinoria.botones.Clases;

public enum TipoContacto
{
	User,
	Telephone
}
