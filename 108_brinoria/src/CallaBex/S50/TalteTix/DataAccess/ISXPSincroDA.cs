/*
 * Declares sync data access on IBaseDA. Sinclog entries are created from a ResultadoSincronizacion
 * and then updated, hashed and read by guidRegistro, following the same pattern as
 * ISageNetworkSincroDA.
 */
using brinoria.interficies;
using CallaBex.S50.TalteTix.Negocio;

namespace CallaBex.S50.TalteTix.DataAccess
{
    public interface ISXPSincroDA: IBaseDA
    {


        string CrearRegistroSinclog(ResultadoSincronizacion resultado, string codigoEmpresa, string descripcion);

        void ActualizarRegistroSinclog(string guidRegistro, string attachmentId, string synctaskId);

        void ActualizarEstadoRegistroSinclog(string guidRegistro, int estado, string responseJson);

        void InsertarHashEnSinclog(string guidRegistro, string hash);

        string LeerHashDeSinclog(string guidRegistro);

        /// <summary>
        /// GetAdmin and GetEmailAdmin both default empresa to null, so it can be omitted.
        /// </summary>
        string GetAdmin(string empresa = null);

        string GetEmailAdmin(string empresa = null);
    }
}
