/*
 * Adds insertion from a DTO and a method that builds a Log_comoffDto from an
 * OfflineDatosComunicaciones struct, which is passed by value.
 */
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface ILog_comoffRepository : IRepository<log_comoff>
    {
        void Insert(Log_comoffDto logDto);

        Log_comoffDto GetDto(Negocio.Clases.OfflineDatosComunicaciones datos);
    }
}
