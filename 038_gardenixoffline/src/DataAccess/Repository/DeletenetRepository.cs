using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.Repository;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;


namespace gardenix.offline.DataAccess.Repository
{
    /// <summary>
    /// Clase usada para tratar campos
    /// </summary>
    public class DeletenetRepository : Repository<deletenet>, IDeletenetRepository
    {
        /// <summary>
        /// Contructor de la clase que llama al constructor del padre
        /// </summary>
        /// <param name="context"></param>
        public DeletenetRepository(DbContext context) : base(context)
        {
        }

        /// <summary>
        /// Método que obtiene el siguiente orden de una clave dada.
        /// </summary>
        /// <param name="claveTab">OFFLINE</param>
        /// <returns></returns>
        public int NextOrder(string claveTab)
        {
            const int INCREMENTO = 1;

            // The cast to int? makes Max return null on an empty set instead of throwing, so a key
            // with no rows starts at 1. Rows with ORDEN 3 and 7 give 8.
            return Get(d => d.CLAVETAB == claveTab).Max(o => (int?)(o.ORDEN)).GetValueOrDefault() + INCREMENTO;
        }
    }
}
