using System.Windows.Forms;
using brinoria.botones;

namespace gardenix.services.Visual.UserControls
{
    /// <summary>
    /// Lookup button over the serattec table of the SERVICES database, listing technical assistance
    /// services by code and name.
    /// </summary>
    public class browserSerAtTec : btBrowser
    {
        /// <summary>
        /// Rows open sorted by Nombre, while Codigo is the key. The two entries of _Titulos_Campos
        /// pair, in order, with the two fields of _Campos.
        /// </summary>
        public browserSerAtTec()
        {
            //Campos a mostrar en el browser separados por  ;
            _Campos = "Codigo,Nombre";
            //Campo inicial por el que se ordenara el browser, si no Existe , se ordenara por el campo clave.
            _Campo_Predet = "Nombre";
            //Campo que se devuelve al cerrar el browser
            _Clave = "Codigo";
            //Base de datos donde se ejecutara la consulta
            _DataBase = "SERVICES";
            //Tabla donde se realiza la consulta del browser
            _Tabla = "serattec";
            //Titulo que mostrara el dialogo
            _Titulo = "Listado de mantenimiento de servicios de asistencia técnica";
            //Nombre de los campos separados por "," o ";"
            _Titulos_Campos = "Código,Nombre";            
        }
    }
}
