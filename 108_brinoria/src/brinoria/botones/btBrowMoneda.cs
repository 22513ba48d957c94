/*
 * Configures the inherited browser over MONEDA in GESTION with code and name columns. Its
 * maintenance name MONMANTE differs from the table name.
 */
using brinoria.ewbase;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowMoneda : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        _Campo_Predet = "NOMBRE";
        _Campos = "CODIGO,NOMBRE";
        _Clave = "CODIGO";
        _DataBase = "GESTION";
        _Tabla = "MONEDA";
        _Titulo = "Listado de monedas";
        _Titulos_Campos = "Código,Nombre";
        _Campo_Imagen = "";
        NombreMantenimiento = "MONMANTE";
        _Codigo = "";
    }
}
