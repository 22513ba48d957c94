/*
 * Reads tabrelconf rows as TabrelconfDto lists, either all of them or those with a given IDCONF,
 * mapping each entity through ToTabrelconfDto after the rows are enumerated in memory.
 */
using System.Collections.Generic;
using System.Linq;
using CallaBex.S50.DataAccess.Repository;
using CallaBex.S50.DataAccess;
using System.Data.Entity;
using System.Collections;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.Dto;

namespace gardenix.offline.DataAccess.Repository
{
    public class TabrelconfRepository : Repository<tabrelconf>, ITabrelconfRepository
    {
        public TabrelconfRepository(DbContext context) : base(context)
        {
        }
        /// <summary>
        /// Filters on IDCONF; an IDCONF with no rows gives an empty list, and several rows for it
        /// each become one DTO.
        /// </summary>
        public IList<TabrelconfDto> GetByIdconf(int idconf)
        {
            return Get(t => t.IDCONF == idconf).AsEnumerable().Select(x =>
            {
                return ToTabrelconfDto(x);
            }).ToList();
        }
        public IList<TabrelconfDto> GetAll()
        {
            return _dbSet.AsEnumerable().Select(x =>
            {
                return ToTabrelconfDto(x);
            }).ToList();
        }

        #region Conversiones_De_Entidades_A_Objetos---------------------------------------------------------------------
        /// <summary>
        /// Copies the six columns unchanged, so IDTABREL, the send and receive flags, CARGAINI and
        /// PRIORIDAD stay together for each IDCONF row.
        /// </summary>
        private TabrelconfDto ToTabrelconfDto(tabrelconf datos)
        {
            return new TabrelconfDto()
            {
                IDCONF = datos.IDCONF,
                IDTABREL = datos.IDTABREL,
                SELENVIAR = datos.SELENVIAR,
                SELRECIBIR = datos.SELRECIBIR,
                CARGAINI = datos.CARGAINI,
                PRIORIDAD = datos.PRIORIDAD
            };
        }
        #endregion
    }
}
