/*
 * Loads tabrel rows and hands them out as TabrelDto lists, filtered by visibility, key or id, or
 * unfiltered. Each public query fetches the matching entities, switches to in-memory enumeration
 * and maps each one through ToTabrelDto, so callers never get the entities themselves.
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
    public class TabrelRepsository: Repository<tabrel>, ITabrelRepository
    {
        public TabrelRepsository(DbContext context) : base(context)
        {
        }
        public IList<TabrelDto> GetVisibles()
        {
            // Only rows with VISIBLE set are kept; sorting by NOMBRE comes after AsEnumerable, so
            // it uses the in-memory string comparer rather than the database's ordering.
            return Get(t => t.VISIBLE).AsEnumerable().OrderBy(x => x.NOMBRE).Select(x =>
            {
                return ToTabrelDto(x);
            }).ToList();
        }

        public IList<TabrelDto> GetAll()
        {
            return _dbSet.AsEnumerable().Select(x =>
            {
                return ToTabrelDto(x);
            }).ToList();
        }

        public IList<TabrelDto> GetByClave(string clave)
        {
            return Get(t => t.CLAVE == clave).AsEnumerable().Select(x =>
            {
                return ToTabrelDto(x);
            }).ToList();
        }

        /// <summary>
        /// Returns a list, not a single item: no match gives an empty list.
        /// </summary>
        public IList<TabrelDto> GetById(int id)
        {
            return Get(t => t.ID == id).AsEnumerable().Select(x =>
            {
                return ToTabrelDto(x);
            }).ToList();
        }

        #region Conversiones_De_Entidades_A_Objetos---------------------------------------------------------------------
        /// <summary>
        /// Copies the five fields one to one, with no conversion.
        /// </summary>
        private TabrelDto ToTabrelDto(tabrel datos)
        {
            return new TabrelDto()
            {
                Id = datos.ID,
                Clave = datos.CLAVE,
                Nombre = datos.NOMBRE,
                Visible = datos.VISIBLE,
                Prioridad = datos.PRIORIDAD
            };
        }
        #endregion
    }
}
