/*
 * Reads tabrelnet rows as DTO lists: full TabrelnetDto entries, or slim DTOs carrying only the id
 * or only the key. The visible list and the lookup by id go through ToTabrelnetDto, which also
 * turns the numeric priority into a label, while GetAll and the two slim queries build their DTOs
 * directly inside the query.
 */
using System;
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
    public class TabrelnetRepsository: Repository<tabrelnet>, ITabrelnetRepository
    {
        public TabrelnetRepsository(DbContext context) : base(context)
        {
        }
        public IList<TabrelnetDto> GetTabrelnetsVisibles()
        {
            return Get(t => t.VISIBLE).AsEnumerable().OrderBy(x => x.NOMBRE).Select(x =>
            {
                return ToTabrelnetDto(x);
            }).ToList();
        }

        public IList<TabrelnetDto> GetAll()
        {
            // This projection sets only Id, Clave, Nombre and Visible, so Prioridad and _prioridad
            // stay at their defaults in what it returns.
            return  _dbSet.Select(x => new TabrelnetDto
            {
                Id = x.ID,
                Clave = x.CLAVE,
                Nombre = x.NOMBRE,
                Visible = x.VISIBLE
            }).ToList();
        }

        /// <summary>
        /// Gives the ID of each row with the given CLAVE; an unknown key gives an empty list.
        /// </summary>
        public IList<TabrelnetIdDto> GetIdsByClave(string clave)
        {
            return Get(t => t.CLAVE == clave).Select(x => new TabrelnetIdDto
            {
                Id = x.ID
            }).ToList();
        }
        public IList<TabrelnetClaveDto> GetClavesById(int id)
        {
            return Get(t => t.ID == id).Select(x => new TabrelnetClaveDto
            {
                Clave = x.CLAVE
            }).ToList();
        }
        public IList<TabrelnetDto> GetById(int id)
        {
            return Get(t => t.ID == id).Select(x =>
            {
                return ToTabrelnetDto(x);
            }).ToList();
        }

        #region Conversiones_De_Entidades_A_Objetos---------------------------------------------------------------------
        private TabrelnetDto ToTabrelnetDto(tabrelnet datos)
        {
            return new TabrelnetDto()
            {
                Id = datos.ID,
                Clave = datos.CLAVE,
                Prioridad = (datos.PRIORIDAD).Equals(1) ? "Central" : "Sucursal",
                Nombre = datos.NOMBRE,
                Visible = datos.VISIBLE,
                _prioridad = datos.PRIORIDAD
            };
        }
        #endregion
    }
}
