/*
 * Adds two TabnetconfDto listings, one of them grouped, and a HayDatos check. The list type
 * matches what IPrioridadRepository.UpdatePrioridades takes.
 */
using System.Collections.Generic;
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface ITabnetconfRepository : IRepository<tabnetconf>
    {
        IList<TabnetconfDto> GetTabnetConfsGroupBy();

        IList<TabnetconfDto> GetTabnetConfs();

        bool HayDatos();
    }
}
