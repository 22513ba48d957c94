/*
 * Declares data access over group control records by group code, plus an integer id source and
 * insertion of a record built from six strings.
 */
namespace brinoria.ewbase.DataAccess
{
    public interface ICtrlgruposDA
    {
        int NextId();
        void Delete(string codigoGrupo);
        bool Existe(string codigoGrupo);
        System.Data.DataTable Get(string codigoGrupo);
        void NuevoRegistro(string id, string tipo, string  nombreBdComunes, string detalle, string validCheck, string created);
    }
}
