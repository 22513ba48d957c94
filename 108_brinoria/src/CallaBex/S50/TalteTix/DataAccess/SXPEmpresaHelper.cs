// Written from its caller: SageExpensesEmpresaBU.DesconectarYBorrarEmpresa passes
// TipoDesconexionSXP.TokenInvalido as the disconnection type when a lapsed licence disconnects a
// company by itself. SageExpensesEmpresaDA.Desconectar reads 4 as the manual disconnection, which
// deletes the company's link rows, and any other value as a cancelled subscription, which only
// logs it, so the company can be reconnected once the licence is renewed. TokenInvalido takes 5,
// the first value after the types 0 to 4 that the services' disconnection numbering uses.
namespace CallaBex.S50.TalteTix.DataAccess
{
    public static class SXPEmpresaHelper
    {
        /// <summary>Tipo de desconexión de la empresa de los servicios cloud.</summary>
        public enum TipoDesconexionSXP
        {
            TokenInvalido = 5
        }
    }
}
