/*
 * Describes an entity by database, table, field list and key names; only _Fields has no setter.
 */
using System.Collections.Generic;

namespace gardenix.offline.DataAccess.Interfaz
{
    public interface IEntity
    {
        string _DataBase { get; set; }
        string _Table { get; set; }
        List<string> _Fields { get; }
        string[] _keys { get; set; }        
    }
}
