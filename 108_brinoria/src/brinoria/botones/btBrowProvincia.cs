/*
 * Configures the browser over PROVINCIAS in COMUNES with code and name columns. It clears Text and
 * sets no NombreMantenimiento.
 */
using brinoria.ewbase;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowProvincia : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        Text = "";
        _Campo_Predet = "NOMBRE";
        _Campos = "CODIGO,NOMBRE";
        _Clave = "CODIGO";
        _DataBase = "COMUNES";
        _Tabla = "PROVINCIAS";
        _Titulo = "Listado de provincias";
        _Titulos_Campos = "Código,Nombre";
        _Campo_Imagen = "";
        _Codigo = "";
    }
}
