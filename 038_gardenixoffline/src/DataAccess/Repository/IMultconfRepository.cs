/*
 * Adds id generation and a DTO listing to the multconf repository. NextId returns an int here,
 * unlike ISucursalesRepository.NextId.
 */
using System.Collections.Generic;
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface IMultconfRepository : IRepository<multconf>
    {
        int NextId();
        IList<MultiConfDto> GetMultiConf();
    }
}
