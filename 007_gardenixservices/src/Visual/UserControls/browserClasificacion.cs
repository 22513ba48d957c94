using System.Windows.Forms;
using brinoria.botones;

namespace gardenix.services.Visual.UserControls
{
    /// <summary>
    /// Lookup button over the clasificacion table of the SERVICES database; its whole setup is
    /// fixed in the constructor below.
    /// </summary>
    public class browserClasificacion : btBrowser
    {
        /// <summary>
        /// _Clave names Codigo, which is also listed in _Campos. _Titulos_Campos needs one heading
        /// per field in _Campos, in the same order: "Código" heads Codigo and "Nombre" heads
        /// Nombre.
        /// </summary>
        public browserClasificacion()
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
            _Tabla = "clasificacion";
            //Titulo que mostrara el dialogo
            _Titulo = "Listado de mantenimiento de clasificación";
            //Nombre de los campos separados por "," o ";"
            _Titulos_Campos = "Código,Nombre";            
        }
    }
}
