/*
 * Reads tabnetconf rows into TabnetconfDto lists, either one per row or one per IDTABREL with its
 * flags merged, and tells whether the table has any row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using CallaBex.S50.DataAccess.Repository;
using CallaBex.S50.DataAccess;
using System.Data.Entity;
using System.Collections;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.Dto;

namespace gardenix.offline.DataAccess.Repository
{
    public class TabnetconfRepository : Repository<tabnetconf>, ITabnetconfRepository
    {
        public TabnetconfRepository(DbContext context) : base(context)
        {
        }

        public IList<TabnetconfDto> GetTabnetConfsGroupBy()
        {
            // Within each IDTABREL group a flag becomes 1 or 0, so Max acts as a logical OR: rows
            // with SELENVIAR false and true give Max 1, and SELENVIAR comes out true.
            return _dbSet.GroupBy(g => g.IDTABREL).Select(x => new TabnetconfDto
            {
                IDTABREL = x.Key,
                SELENVIAR = x.Max(g => g.SELENVIAR ? 1 : 0) == 1 ? true : false,
                SELRECIBIR = x.Max(g => g.SELRECIBIR ? 1 : 0) == 1 ? true : false
            }).ToList();
        }

        public IList<TabnetconfDto> GetTabnetConfs()
        {
            return _dbSet.Select(x => new TabnetconfDto
            {
                IDTABREL = x.IDTABREL,
                SELENVIAR = x.SELENVIAR,
                SELRECIBIR = x.SELRECIBIR
            }).ToList();
        }

        public bool HayDatos()
        {
            // True as soon as one row exists; an empty table gives false.
            return _dbSet.Any();
        }
    }
}
