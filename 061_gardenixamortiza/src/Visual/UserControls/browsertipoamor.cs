/*
 * Configures a lookup list of amortisation types, read from the tipoamor table in the AMORTIZA
 * database, showing Code and Name columns.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;
using brinoria.botones;
using brinoria.@global;
using brinoria.objetos;

namespace gardenix.amortiza.Visual.UserControls
{
    /// <summary>
    /// Browser de Tipos de Amortizacion
    /// </summary>
    public class browsertipoamor : btBrowser
    {
        public browsertipoamor()
        {
            _Campos = "Codigo,Nombre";
            // Nombre is the default field, and Codigo is the key that is returned.
            _Campo_Predet = "Nombre";
            _Clave = "Codigo";
            _DataBase = "AMORTIZA";
            _Tabla = "tipoamor";
            _Titulo = "Listado de mantenimiento de tipoamor";
            _Titulos_Campos = "Código,Nombre";

        }
    }
    
}
