/*
 * Extends the generic grupos repository with four queries that each return a GrupoDto list. Only
 * GetGrupos takes an argument, an int named lcTabEnviar.
 */
using System.Collections.Generic;
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface IGruposRepository : IRepository<grupos>
    {
        IList<GrupoDto> GetGrupos(int lcTabEnviar);

        IList<GrupoDto> GetGruposVisiCarga();

        IList<GrupoDto> GetGruposOrdenAddons();

        IList<GrupoDto> GetGruposOrdenGen();
    }
}
