/*
 * Groups the offline repositories behind one unit of work over OFFLINEEntities, exposed as
 * eighteen get-only properties. Each property is the repository for one table. It also extends
 * IDisposable, so whoever creates it is responsible for disposing it.
 */
using CallaBex.S50.DataAccess.Repository;
using CallaBex.S50.DataAccess.UnitOfWorks;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.Repository;
using System;

namespace gardenix.offline.DataAccess.UnitOfWork
{
    public interface IOfflineUnitOfWork : IBaseUnitOfWork<OFFLINEEntities>, IDisposable
    {
        ISucuralmRepository SucuralmRepository { get; }
        ISucurconfRepository SucurconfRepository { get; }
        ISucurletRepository SucurletRepository { get; }
        ISucurartRepository SucurartRepository { get; }
        ISucurcajaRepository SucurcajaRepository { get; }
        IDeletenetRepository DeleteNetRepository { get; }
        ISucursalesRepository SucursalesRepository { get; }
        ITabnetconfRepository TabnetconfRepository { get; }
        IPrioridadRepository PrioridadRepository { get; }
        IMultconfRepository MultconfRepository { get; }
        IVariablesRepository VariablesRepository { get; }
        /// <summary>
        /// The only repository property typed as the plain generic IRepository&lt;userconf&gt;, so
        /// it exposes just the generic members.
        /// </summary>
        IRepository<userconf> UserconfRepository { get; }
        IGruposRepository GruposRepository { get; }
        ITabrelnetRepository TabrelnetRepository { get; }
        IEmpexcluRepository EmpexcluRepository { get; }
        ILog_comoffRepository Log_comoffRepository { get; }
        ITabrelRepository TabrelRepository { get; }
        ITabrelconfRepository TabrelconfRepository { get; }
    }
}
