/*
 * Adds priority updates and a PrioridadDto listing to the prioridad repository.
 */
using System.Collections.Generic;
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface IPrioridadRepository : IRepository<prioridad>
    {
        void UpdatePrioridades(IList<TabnetconfDto> tabnetconfs, bool esCentral);

        /// <summary>
        /// Updates from one TabrelnetDto and an int value, whereas the previous overload takes a
        /// TabnetconfDto list and an esCentral flag.
        /// </summary>
        void UpdatePrioridades(TabrelnetDto tabrelnetDto, int value);

        IList<PrioridadDto> GetPrioridades();
    }
}
