/*
 * Plain holder of six string fields, each starting empty.
 */
namespace Instalador.Clases
{
    public class Registro
    {
        public string DBAlias = "", DB = "", Tabla = "", Estructura = "", Indices = "", Contenido = "";
        public Registro()
        {
        }
    }
}
