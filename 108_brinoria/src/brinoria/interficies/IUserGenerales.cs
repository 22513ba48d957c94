/*
 * General options for a user and screen. The options appear twice, once as the _OpcionesJSON
 * string and once as a BindingList of UserGeneralesOpcion. _Deleted and _Modified flags sit beside
 * the persistence calls. _Load takes a DataRow, while _Save and _Delete take nothing and return a
 * bool.
 */
using System.ComponentModel;
using System.Data;
using System.Web.Script.Serialization;
using brinoria.ewbase.Clases;

namespace brinoria.interficies
{
    public interface IUserGenerales
    {
        string                         _Usuario { get; set; }
        string                         _Pantalla { get; set; }
        string                         _OpcionesJSON { get; set; }
        
        BindingList<UserGeneralesOpcion> _Opciones { get; set; }
        
        bool                           _Deleted { get; set; }
        bool                           _Modified { get; set; }

        bool                           _Load(DataRow toRowMsg);
        bool                           _Save();
        bool                           _Delete();
    }
}
