/*
 * Pairs an error message with the name of the table it concerns, both kept in public fields.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using Instalador;
using Instalador.Clases;
using Newtonsoft.Json.Linq;


namespace Instalador.Clases
{
    public class Incidencia
    {
        public string _Error;
        public string _Tabla;

        public Incidencia(string tcError)
        {
            _Error = tcError;
            // Set to an empty string rather than null when no table is given.
            _Tabla = "";
        }
        public Incidencia(string tcError, string tcTabla)
        {
            _Error = tcError;
            _Tabla = tcTabla;
        }
    }
}
