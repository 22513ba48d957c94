/*
 * Exposes a group's _Codigo and _CodPripal codes as read-only strings.
 */
namespace brinoria.ewbase.interficies
{
    public interface IGrupoEmpresa
    {
        string _CodPripal { get; }
        string _Codigo { get; }
    }
}
