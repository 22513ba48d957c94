using System.Windows.Forms;
using brinoria.botones;

namespace gardenix.services.Visual.UserControls
{
    /// <summary>
    /// Lookup button over the gruptipgas table of the SERVICES database, listing cost-type groups
    /// by code and name.
    /// </summary>
    public class browserGrupTipGas : btBrowser
    {
        /// <summary>
        /// Rows open sorted by Nombre, while Codigo is the key. The two entries of _Titulos_Campos
        /// pair, in order, with the two fields of _Campos.
        /// </summary>
        public browserGrupTipGas()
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
            _Tabla = "gruptipgas";
            //Titulo que mostrara el dialogo
            _Titulo = "Listado de mantenimiento de grupo tipo coste";
            //Nombre de los campos separados por "," o ";"
            _Titulos_Campos = "Código,Nombre";            
        }
    }
}
