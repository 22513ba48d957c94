/*
 * Declares generic row operations for any IEntity: insert, update, delete, lookup, id generation,
 * and conversion to DataTable or BindingList. Each method receives the entity instance, whose
 * IEntity members name its database, table, fields and keys.
 */
#region USING

using System.ComponentModel;
using System.Data;

#endregion USING

namespace gardenix.offline.DataAccess.Interfaz
{
    public interface IRepositoryDA<TEntity> where TEntity : IEntity
    {
        bool Insert(TEntity entity);
        bool InsertOrUpdate(TEntity entity);
        int NewId(TEntity entity, string field, int inc =1, string where = "");
        bool Delete(TEntity entity);
        bool Delete(TEntity entity, string where);
        bool Update(TEntity entity);
        void Load(TEntity entity, DataRow row);
        bool Find(TEntity entity, string where = "");
        DataTable GetDataTable(TEntity entity, string[] columns, string where = "", System.String joins = "", string orderby = "");
        BindingList<TEntity> ToBindingList(TEntity entity, string[] columns = null, string where = "", string join = "");
    }
}
