/*
 * Declares a void pair that generates and deletes menu-access records.
 */
namespace CallaBex.S50.SageNetwork.DataAccess
{
    public interface ISageNetworkMenusDA
    {
        void GenerarRegistrosAccesoMenus();
        void BorrarRegistrosAccesoMenus();
    }
}
