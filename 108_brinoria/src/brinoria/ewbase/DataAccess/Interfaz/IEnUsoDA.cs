/*
 * Declares lock and unlock of in-use records keyed by type, key and timestamp, and a DataTable
 * read of them.
 */
using brinoria.interficies;
using System.Data;

namespace brinoria.ewbase.DataAccess.Interfaz
{
    public interface IEnUsoDA : IBaseDA
    {
        bool _CambiarBloqueo_Bloquear(string tcTipo, string tcClave, string tcUsuario, string tcTerminal, string tcTs, string tcKeyCopy);
        bool _CambiarBloqueo_DesBloquear(string tcTipo, string tcClave, string tcTs);
        DataTable _GetDataTableEnUso(string tcTipo, string tcClave);
    }
}
