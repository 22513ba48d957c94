/*
 * Declares one bool test of whether a group code names a demo group.
 */
namespace brinoria.ewbase.Interficies
{
    public interface IGruposEmpFuncs
    {
        bool EsGrupoDemo(string tcCodigoGrupo);
    }
}
