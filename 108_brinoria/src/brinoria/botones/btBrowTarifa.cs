/*
 * Configures the inherited browser over TARIFAS in GESTION with code and name columns. Its
 * maintenance name is set to an empty string.
 */
using brinoria.ewbase;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowTarifa : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        _Campo_Predet = "NOMBRE";
        _Campos = "CODIGO,NOMBRE";
        _Clave = "CODIGO";
        _DataBase = "GESTION";
        _Tabla = "TARIFAS";
        _Titulo = "Listado de tarifas";
        _Titulos_Campos = "Código,Nombre";
        _Campo_Imagen = "";
        NombreMantenimiento = "";
        _Codigo = "";
    }
}
