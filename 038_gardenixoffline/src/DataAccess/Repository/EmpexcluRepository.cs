using gardenix.offline.DataAccess.Clases;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;
using brinoria.db;
using CallaBex.S50.DataAccess.Repository;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;

namespace gardenix.offline.DataAccess.Repository
{
    /// <summary>
    /// Clase EmpexcluRepository del repositorio de empresas excluidas
    /// </summary>
    public class EmpexcluRepository : Repository<empexclu>, IEmpexcluRepository
    {
        #region Constructor
        /// <summary>
        /// Constructor de la clase EmpexcluRepository
        /// </summary>
        /// <param name="context"></param>
        public EmpexcluRepository(DbContext context) : base(context)
        {
        }
        #endregion

        #region IEmpexcluRepository Members

        public IList<EmpexcluDto> GetEmpresas()
        {
            // SQL 
            System.Data.DataTable tabla = new System.Data.DataTable();
            // Reads straight through SQL and not through _dbSet, so removals or additions not yet
            // saved in the context are not seen.
            DB.SQLExec("SELECT empresa as Empresa FROM " + DB.SQLDatabase("OFFLINE", "EMPEXCLU"), ref tabla);
            return tabla.ToLista<EmpexcluDto>();
        }
        #endregion

        /// <summary>
        /// proceso de limpieza de empresas exluidas
        /// </summary>
        public void Clear()
        {
            // Only marks every row for deletion in the context. Nothing is removed until
            // SaveChanges is called on the unit of work.
            this._dbSet.RemoveRange(this._dbSet);
        }

        /// <summary>
        /// recuperamos el nombre de la empresa dado su código
        /// </summary>
        /// <param name="tcEmpresa">código de empresa</param>
        /// <returns>nombre de empresa</returns>
        public string GetNombreEmpresa(string tcEmpresa)
        {
            System.Data.DataTable rows = new System.Data.DataTable();
            DB.SQLExec(" SELECT NOMBRE as Nombre  FROM " + brinoria.db.DB.SQLDatabase("GESTION", "EMPRESA") + " WHERE CODIGO = " + DB.SQLString(tcEmpresa), ref rows);
            // Returns an empty string when the code is not found, and also if more than one row
            // matches.
            if (rows.Rows.Count == 1)
            {
                return rows.Rows[0]["Nombre"].ToString();
            }
            return string.Empty;
        }
    }
}
