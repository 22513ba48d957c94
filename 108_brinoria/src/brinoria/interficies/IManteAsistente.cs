/*
 * IAsistente that reports whether to use the listas previas wizard.
 */
namespace brinoria.interficies
{
	public interface IManteAsistente : IAsistente
    {
		bool _UtilizarAsistenteListasPrevias { get; }
	}
}
