/*
 * Declares two bool checks, for several company groups and for connected users.
 */
using System.Security.Principal;

namespace brinoria.formul.DataAccess
{
    public interface IPasswordSql
    {
        bool _MultiplesGruposEmpresa();

        bool _UsuariosConectados();
    }
}
