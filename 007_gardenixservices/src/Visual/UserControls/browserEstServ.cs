using System.Windows.Forms;
using brinoria.botones;

namespace gardenix.services.Visual.UserControls
{
    /// <summary>
    /// Lookup button over the estserv table of the SERVICES database, listing service statuses by
    /// code and name.
    /// </summary>
    public class browserEstServ : btBrowser
    {
        /// <summary>
        /// _Titulos_Campos must give one heading per field in _Campos, in the same order. Adding a
        /// column to one string without the other misaligns the headings.
        /// </summary>
        public browserEstServ()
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
            _Tabla = "estserv";
            //Titulo que mostrara el dialogo
            _Titulo = "Listado de mantenimiento de estado del servicio";
            //Nombre de los campos separados por "," o ";"
            _Titulos_Campos = "Código,Nombre";            
        }
    }
}
